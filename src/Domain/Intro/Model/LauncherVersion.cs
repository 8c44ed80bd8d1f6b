/*
 * Launcher version record. IntroMain compares version with Application.version, shows url and code
 * in the update prompt, and passes addressable to AddressableBridge.
 */
using System;

namespace Launcher.Scripts.Domain.Intro.Model
{
    [Serializable]
    public class LauncherVersion
    {
        public string version;
        public int code;
        public string url;
        public string addressable;
        public string platform;
    }
}
