/*
 * Plays a named sound effect through the AudioManager singleton when a press that started on this
 * button is released. Start checks that a name is set and the singleton exists, and throws
 * otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Audio.Component
{
    [RequireComponent(typeof(Button))]
    public class SoundEffectButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// 播放音效名稱
        /// </summary>
        [Tooltip("播放音效名稱")]
        [SerializeField]
        private string soundName;

        private bool _down;

        private void Start()
        {
            if (string.IsNullOrEmpty(soundName))
            {
                throw new System.ArgumentNullException("音效名稱不可以為空");
            }

            // Unity runs every Awake before Start for objects loaded together, so a manager in the
            // same or an earlier scene has set Instance by now.
            if (AudioManager.Instance == null)
            {
                throw new System.ArgumentNullException("AudioManager 不存在");
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _down = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Unity sends pointer-up to the object that got pointer-down, so the effect plays even
            // when the release lands outside the button.
            if (!_down)
            {
                return;
            }

            _down = false;
            // AudioManager.Init must already have run, or this call throws.
            AudioManager.Instance.PlaySoundEffect(soundName);
        }
    }
}
