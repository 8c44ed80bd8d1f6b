/*
 * Shared base for the dialog handlers. It shows or hides a handler by moving its transform to the
 * origin or to Constants.HidePosition, leaving the GameObject active. Subclasses supply DoStart.
 */
using UnityEngine;

namespace Launcher.Scripts.DialogSystem.Handler
{
    public abstract class DialogBaseHandler : MonoBehaviour, IDialogHandler
    {
        public abstract void DoStart();
        public void DoShow()
        {
            transform.localPosition = Vector3.zero;
        }

        public void DoHide()
        {
            transform.localPosition = Launcher.Utils.Constants.HidePosition;
        }

    }
}
