/*
 * Update prompt view. It fills its message Text with one of three Inspector strings chosen by
 * system language. A code label appears when a number is given, and button clicks go to onClick,
 * which LauncherVersionController assigns.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.Domain.Intro.View
{
    public class LauncherVersionView : MonoBehaviour
    {
        public Action onClick;
        
        [SerializeField] private string messageLanTw;
        [SerializeField] private string messageLanEn;
        [SerializeField] private string messageLanJp;
        [SerializeField] private Text message;
        [SerializeField] private Text code;
        [SerializeField] private Button btn;
        
        public void SetCode(int value)
        {
            code.enabled = true;
            code.text = value.ToString();
        }
        
        private void Start()
        {
            message.text = GetLan();
            // The lambda reads onClick when clicked, so a handler assigned after Start still runs,
            // and an unset one does nothing.
            btn.onClick.AddListener(() =>
            {
                onClick?.Invoke();
            });
        }

        /// <summary>
        /// For example, SystemLanguage.Japanese returns messageLanJp. ChineseSimplified, Chinese
        /// and any other unlisted language fall back to messageLanEn.
        /// </summary>
        private string GetLan()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    return messageLanEn;
                case SystemLanguage.Japanese:
                    return messageLanJp;
                case SystemLanguage.ChineseTraditional:
                    return messageLanTw;
                default:
                    return messageLanEn;
            }
        }
        
    }
}
