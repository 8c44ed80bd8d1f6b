/*
 * Minimal bubble view that only writes a message into its Text. PopHandler and
 * BubbleViewController handle position and activation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Scripts.DialogSystem.Bubble.Views
{
    public class PopView : MonoBehaviour
    {
        [SerializeField] private Text txtMessage;

        public void SetMessage(string value)
        {
            txtMessage.text = value;
        }
    }
}
