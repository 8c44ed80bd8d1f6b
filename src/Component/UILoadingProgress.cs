/*
 * A passive download view: callers push preformatted text for the expected size and progress, plus
 * a number for the slider.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.Component
{
    public class UILoadingProgress : MonoBehaviour
    {
        /// <summary>
        /// 預計下載檔案大小
        /// </summary>
        [Tooltip("預計下載檔案大小")]
        [SerializeField]
        private TextMeshProUGUI txtDownloadSize;

        /// <summary>
        /// 下載進度
        /// </summary>
        [Tooltip("下載進度")]
        [SerializeField]
        private TextMeshProUGUI txtDownloadProgress;

        [SerializeField]
        private Slider downloadProgressSlider;


        public void SetDownloadSize(string value)
        {
            txtDownloadSize.text = value;
        }

        public void SetDownloadProgress(string value)
        {
            txtDownloadProgress.text = value;
        }

        /// <summary>
        /// This overload is chosen by a float argument and moves the slider instead of the text;
        /// Unity's Slider clamps the value to its min and max.
        /// </summary>
        public void SetDownloadProgress(float value)
        {
            downloadProgressSlider.value = value;
        }
    }
}
