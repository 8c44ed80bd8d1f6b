/*
 * Stand-in for Unity's UI (UnityEngine.UI): Button, Text and Slider. A host clicks a Button as
 * the event system does, through OnPointerClick.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Behaviour, IPointerClickHandler
    {
        public bool interactable { get; set; } = true;

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled && interactable && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }

        /// <summary>
        /// Listeners added by scripts are not copied, as in Unity.
        /// </summary>
        internal override Component Clone()
        {
            var copy = (Button)base.Clone();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Slider : Behaviour
    {
        private float _value;

        public float minValue { get; set; }

        public float maxValue { get; set; } = 1;

        public float value
        {
            get => _value;
            set => _value = value < minValue ? minValue : value > maxValue ? maxValue : value;
        }
    }
}
