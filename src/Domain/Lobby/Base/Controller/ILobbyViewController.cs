/*
 * Lifecycle calls that LobbyGUIBase passes to each of its view controllers.
 */
namespace Launcher.Scripts.Domain.Lobby.Base.Controller
{
    public interface ILobbyViewController
    {
        void DoAwake();
        void DoStart();
    }
}
