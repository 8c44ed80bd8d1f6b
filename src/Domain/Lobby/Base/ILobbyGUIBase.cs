/*
 * Marks a lobby screen built on LobbyGUIBase.
 */
namespace Launcher.Scripts.Domain.Lobby.Base
{
    public interface ILobbyGUIBase
    {
    }
}
