/*
 * Sends a confirm-dialog request to one of three DialogView objects by id. It builds a matching
 * controller for each request, which binds the message and button actions. The id-to-action table
 * is built in DoStart, so DoUpdate needs DoStart to have run first.
 */
using System;
using System.Collections.Generic;
using Launcher.Scripts.DialogSystem.Dialog.Controllers;
using Launcher.Scripts.DialogSystem.Dialog.Views;
using Launcher.Scripts.DialogSystem.Dialog.Views.Base;
using Launcher.Utils;
using Fenranor.Infrastructure.Event;
using UnityEngine;

namespace Launcher.Scripts.DialogSystem.Handler
{
    public class DialogHandler : DialogBaseHandler
    {
        public enum EViewId
        {
            /// <summary>
            /// Values start at 1, so the value minus one indexes views, and Id03 is implicitly 3.
            /// </summary>
            Id01 = 1,
            Id02 = 2,
            Id03
        }
        
        /// <summary>
        /// Must be ordered so views[id - 1] is the subclass that id's action casts to, for example
        /// views[2] a DialogView3, or the cast throws InvalidCastException.
        /// </summary>
        [SerializeField] private DialogView[] views;

        private Dictionary<EViewId, Action<DialogView, string>> _actions;

        public override void DoStart()
        {
            _actions = new Dictionary<EViewId, Action<DialogView, string>>
            {
                { EViewId.Id01, DoView1 },
                { EViewId.Id02, DoView2 },
                { EViewId.Id03, DoView3 },
            };
        }

        /// <summary>
        /// An id missing from the table throws ArgumentOutOfRangeException. A known id whose index
        /// lies past the array end throws IndexOutOfRangeException. For example, Id02 gives index
        /// 1, and views[1] goes to DoView2.
        /// </summary>
        public void DoUpdate(EViewId viewId, string message)
        {
            if (!_actions.ContainsKey(viewId))
            {
                throw new ArgumentOutOfRangeException($"not found by viewId:{viewId}");
            }

            var index = (int)viewId - 1;
            var view = views[index];
            _actions[viewId].Invoke(view, message);
        }

        /// <summary>
        /// A new controller is made on every call and is not kept, so the view keeps only what
        /// Execute set on it.
        /// </summary>
        private void DoView1(DialogView view, string message)
        {
            var controller = new DialogView1Controller((DialogView1)view, message);
            controller.Execute();
        }
        
        private void DoView2(DialogView view, string message)
        {
            var controller = new DialogView2Controller((DialogView2)view, message);
            controller.Execute();
        }
        
        private void DoView3(DialogView view, string message)
        {
            var controller = new DialogView3Controller((DialogView3)view, message);
            controller.Execute();
        }
    }
}
