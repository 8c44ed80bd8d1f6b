/*
 * Keeps a registry of running PodProcess objects keyed by app id, so a caller can record a
 * launched process, check whether an app is running, fetch it, and drop it.
 */
using System.Collections.Generic;
using Launcher.Scripts.Tools;

namespace Launcher.Scripts.Domain.Lobby.Launcher.Controller.Entity
{
    public class ProcessHandler
    {
        private readonly Dictionary<int, PodProcess> _processes;

        public ProcessHandler()
        {
            _processes = new Dictionary<int, PodProcess>();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for an appId already present, so check Contains
        /// first.
        /// </summary>
        public void Add(int appId, PodProcess process)
        {
            _processes.Add(appId, process);
        }
        
        public void Remove(int appId)
        {
            _processes.Remove(appId);
        }

        public bool Contains(int appId)
        {
            return _processes.ContainsKey(appId);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an unknown appId, so pair it with Contains.
        /// </summary>
        public PodProcess Get(int appId)
        {
            return _processes[appId];
        }
        
    }
}
