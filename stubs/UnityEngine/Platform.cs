/*
 * Stand-in for the Unity engine's player services: Application, Screen, Time, Debug (printed to
 * the console) and PlayerPrefs (kept in memory for the run). There is no window or browser here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        ChineseSimplified,
        ChineseTraditional,
        Unknown
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// The player's build setting; the host sets it.
        /// </summary>
        public static string version { get; set; } = "0.1";

        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "en":
                        return SystemLanguage.English;
                    case "ja":
                        return SystemLanguage.Japanese;
                    case "zh":
                        return culture.Name.Contains("Hant") || culture.Name is "zh-TW" or "zh-HK" or "zh-MO"
                            ? SystemLanguage.ChineseTraditional
                            : culture.Name == "zh" ? SystemLanguage.Chinese : SystemLanguage.ChineseSimplified;
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url)
        {
            // Unity hands the URL to the system's default browser, but this stub only writes it to
            // standard output, which is where the tests look for the "OpenURL: " line.
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        /// <summary>
        /// The display's resolution; there is no display here, so the host may set it.
        /// </summary>
        public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080 };

        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        public static void LogError(object message)
        {
            // Unity's LogError logs the message as an error with no added text, but this stub
            // prints it to standard output with an "Error: " prefix, the form the tests' log
            // assertions match.
            Console.WriteLine("Error: " + message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => Ints.ContainsKey(key);

        public static int GetInt(string key) => Ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => Ints[key] = value;

        public static void DeleteAll() => Ints.Clear();
    }
}
