/*
 * Dialog with one confirm button whose click calls ConfirmAction. The field is read at click time,
 * so the controller can set it after Start, and a null action does nothing.
 */
using System;
using Launcher.Scripts.DialogSystem.Dialog.Views.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.DialogSystem.Dialog.Views
{
    public class DialogView2 : DialogView
    {
        public Action ConfirmAction;
        [SerializeField] private Button btnConfirm;

        private void Start()
        {
            btnConfirm.onClick.AddListener(() =>
            {
                ConfirmAction?.Invoke();
            });
        }
    }
}
