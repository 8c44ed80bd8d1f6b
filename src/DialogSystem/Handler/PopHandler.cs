/*
 * Shows a bubble message by writing its text, moving the handler to the origin and activating the
 * pop view. DoStart moves the handler away and deactivates the view.
 */
using Launcher.Scripts.DialogSystem.Bubble.Views;
using UnityEngine;

namespace Launcher.Scripts.DialogSystem.Handler
{
    public class PopHandler : DialogBaseHandler
    {
        [SerializeField] private PopView view;

        public override void DoStart()
        {
            DoHide();
            view.gameObject.SetActive(false);
        }

        public void Show(string message)
        {
            view.SetMessage(message);
            DoShow();
            view.gameObject.SetActive(true);
        }
    }
}
