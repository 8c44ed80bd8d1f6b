/*
 * ScriptableObject asset, created from the ScriptableObjects/F1001 menu, that holds the pod list
 * and the id of the pod selected by default.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Launcher.Scripts.Dataset
{
    [CreateAssetMenu(fileName = "PodDataProvider", menuName = "ScriptableObjects/F1001/PodDatasetProvider", order = 1)]
    public class PodDatasetProvider : ScriptableObject
    {
        [Header("預設應用程式編號，用來決定預設啟動的應用程式")]
        [Tooltip("預設編號，初始化完成後會選取此 pod")]
        [SerializeField] private int defaultPodId;

        [SerializeField] private List<PodDataset> podsDataset;

        public int DefaultPodId => defaultPodId;
        /// <summary>
        /// Returns the serialized list itself, so changes made through it alter the list held by
        /// the asset.
        /// </summary>
        public List<PodDataset> PodsDataset => podsDataset;
    }
}
