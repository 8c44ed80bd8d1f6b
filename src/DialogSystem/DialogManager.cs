/*
 * Singleton front for two kinds of on-screen message: a bubble that does not interrupt and a
 * dialog that needs confirmation. Each request first hides both handlers and disables the canvas.
 * It then turns the canvas back on and shows only the handler asked for, so one message is visible
 * at a time. A bare HideAll leaves the canvas off.
 */
using System.Collections.Generic;
using Launcher.Scripts.DialogSystem.Handler;
using Fenranor.Infrastructure.Singleton;
using UnityEngine;
using UnityEngine.Serialization;

namespace Launcher.Scripts.DialogSystem
{
    public class DialogManager : FNSingletonBehaviorBase<DialogManager>
    {
        [FormerlySerializedAs("bubbleHandler")]
        [Header("Handlers")]
        [Tooltip("泡泡訊息不會影響使用者在進行遊戲，往往只是一般訊息告知")]
        [SerializeField] private PopHandler popHandler;
        
        [Tooltip("此訊息會影響使用者，會彈跳出訊息確認框，使用者必須要確認或取消將取訊息關閉")]
        [SerializeField] private DialogHandler dialogHandler;
        
        [Header("UI")]
        [SerializeField] private Canvas canvas;

        private List<IDialogHandler> _handlers;
        
        protected override void DoAwake()
        {
            base.DoAwake();
            // The list order is the order in which DoStart and DoHide reach the handlers.
            _handlers = new List<IDialogHandler>
            {
                popHandler,
                dialogHandler
            };
        }

        /// <summary>
        /// DoStart builds the dialog's action table and hides the pop view, so a dialog request
        /// made before this Start has run finds no table.
        /// </summary>
        private void Start()
        {
            foreach (var handler in _handlers)
            {
                handler.DoStart();
            }
        }

        public void DoDialogMessage(DialogHandler.EViewId viewId, string message)
        {
            // HideAll disables the canvas, so SetEnableDraw(true) has to follow it or nothing
            // would be drawn.
            HideAll();
            SetEnableDraw(true);
            dialogHandler.DoUpdate(viewId, message);
            dialogHandler.DoShow();
        }

        public void DoBubbleMessage(string message)
        {
            HideAll();
            SetEnableDraw(true);
            popHandler.Show(message);
        }

        public void HideAll()
        {
            foreach (var handler in _handlers)
            {
                handler.DoHide();
            }
            SetEnableDraw(false);
        }

        private void SetEnableDraw(bool value)
        {
            canvas.enabled = value;
        }
    }
}
