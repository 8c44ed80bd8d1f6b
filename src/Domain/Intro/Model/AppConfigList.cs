/*
 * Generic wrapper that exposes a public list of entries named apps.
 */
using System.Collections.Generic;

namespace Launcher.Scripts.Domain.Intro.Model
{
    public class AppConfigList<T>
    {
        public List<T> apps;
    }
}
