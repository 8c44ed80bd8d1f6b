/*
 * Generic container that pairs a default app id with a list of launcher entries named launcher.
 */
using System.Collections.Generic;

namespace Launcher.Scripts.Domain.Intro.Model
{
    public class LauncherVersionList<T>
    {
        public int defaultAppId;
        public List<T> launcher; 
    }
}
