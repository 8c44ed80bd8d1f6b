/*
 * Keeps the user's screen settings in PlayerPrefs: the resolution as two ints and the full-screen
 * flag as 0 or 1. The Has methods tell whether a value was ever saved.
 */
using UnityEngine;

namespace Launcher.Scripts.Saving
{
    public static class UserSaving
    {
        private const string ResolutionWidthKey = "ResolutionWidth";
        private const string ResolutionHeightKey = "ResolutionHeight";
        private const string FullScreenKey = "FullScreen";

        public static bool HasResolution()
        {
            return PlayerPrefs.HasKey(ResolutionWidthKey) && PlayerPrefs.HasKey(ResolutionHeightKey);
        }

        public static void SetResolution(Vector2Int value)
        {
            PlayerPrefs.SetInt(ResolutionWidthKey, value.x);
            PlayerPrefs.SetInt(ResolutionHeightKey, value.y);
        }

        public static Vector2Int GetResolution()
        {
            return new Vector2Int(PlayerPrefs.GetInt(ResolutionWidthKey), PlayerPrefs.GetInt(ResolutionHeightKey));
        }

        public static bool HasFullScreen()
        {
            return PlayerPrefs.HasKey(FullScreenKey);
        }

        public static void SetFullScreen(bool value)
        {
            PlayerPrefs.SetInt(FullScreenKey, value ? 1 : 0);
        }

        public static bool GetFullScreen()
        {
            return PlayerPrefs.GetInt(FullScreenKey) == 1;
        }
    }
}
