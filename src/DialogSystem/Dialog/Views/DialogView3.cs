/*
 * Dialog with confirm and cancel buttons that forward to ConfirmAction and CancelAction. Both
 * delegates are read on every click, so DialogView3Controller can assign them after Start, and an
 * unset delegate makes its button do nothing.
 */
using System;
using Launcher.Scripts.DialogSystem.Dialog.Views.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.DialogSystem.Dialog.Views
{
    public class DialogView3 : DialogView
    {
        public Action ConfirmAction;
        public Action CancelAction;
        
        [SerializeField] private Button btnConfirm;
        [SerializeField] private Button btnCancel;

        private void Start()
        {
            btnConfirm.onClick.AddListener(() =>
            {
                ConfirmAction?.Invoke();
            });
            
            btnCancel.onClick.AddListener(() =>
            {
                CancelAction?.Invoke();
            });
        }
    }
}
