/*
 * Lifecycle calls that LobbyGUIBase passes to its screen's handler.
 */
namespace Launcher.Scripts.Domain.Lobby.Handler
{
    public interface IGUIHandler
    {
        void DoAwake();
        void DoStart();
    }
}
