/*
 * Base dialog view. It holds a message Text and an Inspector-set viewId, and it shows or hides
 * itself by moving its transform to the origin or to Constants.HidePosition.
 */
using Launcher.Scripts.DialogSystem.Handler;
using Launcher.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.DialogSystem.Dialog.Views.Base
{
    public class DialogView : MonoBehaviour
    {
        [Tooltip("指定唯一識別編號")]
        [SerializeField] private DialogHandler.EViewId viewId;
        [SerializeField] private Text txtMessage;
        public DialogHandler.EViewId ViewId => viewId;
        public void SetMessage(string value)
        {
            txtMessage.text = value;
        }

        /// <summary>
        /// Only moves the transform, and the GameObject stays active.
        /// </summary>
        public void DoHide()
        {
            transform.localPosition = Constants.HidePosition;
        }

        public void DoShow()
        {
            transform.localPosition = Vector3.zero;
        }
    }
}
