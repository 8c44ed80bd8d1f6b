/*
 * Binds the single-button dialog. Confirm calls DoHide, which moves the view to
 * Constants.HidePosition, and the message text is then set.
 */
using Lobby.DialogSystem.Dialog.Controllers.Base;
using Launcher.Scripts.DialogSystem.Dialog.Views;

namespace Launcher.Scripts.DialogSystem.Dialog.Controllers
{
    public class DialogView2Controller : DialogViewControllerBase<DialogView2, string>
    {
        public DialogView2Controller(DialogView2 view, string data) : base(view, data)
        {
        }

        public override void Execute()
        {
            // Assigning replaces any action left by an earlier Execute on the same view.
            View.ConfirmAction = () =>
            {
                View.DoHide();
            };
            View.SetMessage(Data);
        }
    }
    
}
