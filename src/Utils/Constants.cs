/*
 * Shared values: the platform name that the config's launcher and app entries are keyed by, and
 * the position far outside the screen where hidden views are parked.
 */
using UnityEngine;

namespace Launcher.Utils
{
    public static class Constants
    {
        public static readonly Vector3 HidePosition = new Vector3(10000, 10000, 0);

        public static string PlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsPlayer:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                    return "Mac";
                default:
                    return "Linux";
            }
        }
    }
}
