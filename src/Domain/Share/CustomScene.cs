/*
 * Names of the scenes that the launcher loads by name.
 */
namespace Launcher.Scripts.Domain.Share
{
    public static class CustomScene
    {
        public const string PreloadScene = "Preload";
    }
}
