/*
 * Shrinks a button while it is pressed and springs it back with a DOTween scale tween on release.
 * Start computes the shrink factor once from the rect's larger side. A button bigger than the
 * 150-unit base loses the same absolute amount as a base-sized one instead of the same fraction.
 * With sync set, presses are ignored while the Button is disabled or not interactable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Launcher.Scripts.Component
{
    [RequireComponent(typeof(Button))]
    public class ButtonScaling : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// 持續播放時間
        /// </summary>
        [Tooltip("持續播放時間")]
        [SerializeField]
        private float duration = 0.2F;

        /// <summary>
        /// 縮小範圍值
        /// </summary>
        [Tooltip("縮小範圍值")]
        [SerializeField]
        private float size = 0.8F;
        
        /// <summary>
        /// 同步按鈕狀態
        /// </summary>
        [Tooltip("同步按鈕狀態")]
        [SerializeField]
        private bool sync;

        private Vector3 _originalScale;
        private Vector3 _scaleCache;

        /// <summary>
        /// 縮放倍率
        /// </summary>
        private float _scaleRate;

        /// <summary>
        /// 目標按鈕
        /// </summary>
        private Button _targetButton;

        /// <summary>
        /// 基準設計解析度
        /// </summary>
        private const float BaseDesignResolution = 150F;

        private void Awake()
        {
            // The Button is fetched only when sync is on; IsEnabled never reads it otherwise.
            if (sync)
            {
                _targetButton = gameObject.GetComponent<Button>();
            }
        }

        private void Start()
        {
            // The scale is captured once, so later outside changes to localScale are not restored
            // on release.
            _originalScale = transform.localScale;

            Rect rect = GetComponent<RectTransform>().rect;
            float width = Mathf.Max(rect.width, rect.height);
            float diff = BaseDesignResolution * (1 - size);
            // With size 0.8, diff is 30: a 100-unit button scales by 0.8, while a 300-unit one
            // scales by (300-30)/300 = 0.9, losing 30 units like a 150-unit button.
            _scaleRate = width <= BaseDesignResolution ? size : (width - diff) / width;
            _scaleCache = _originalScale * _scaleRate;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!IsEnabled())
            {
                return;
            }

            transform.localScale = _scaleCache;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!IsEnabled())
            {
                return;
            }

            // The tween scales back toward the captured original scale with an OutBack overshoot;
            // when it completes, that scale is set exactly.
            transform.DOScale(_originalScale, duration).SetEase(Ease.OutBack).onComplete = () =>
            {
                transform.localScale = _originalScale;
            };
        }

        private bool IsEnabled()
        {
            // && binds tighter than ||, so with sync off the method returns true without touching
            // the null _targetButton.
            return !sync || this._targetButton.enabled && this._targetButton.interactable;
        }
    }
}
