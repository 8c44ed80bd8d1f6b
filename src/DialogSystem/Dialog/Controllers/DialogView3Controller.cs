/*
 * Binds the two-button dialog. The last confirm binding and cancel both call DoHide, which moves
 * the view to Constants.HidePosition. The message text is set last.
 */
using Lobby.DialogSystem.Dialog.Controllers.Base;
using Launcher.Scripts.DialogSystem.Dialog.Views;

namespace Launcher.Scripts.DialogSystem.Dialog.Controllers
{
    public class DialogView3Controller : DialogViewControllerBase<DialogView3, string>
    {
        public DialogView3Controller(DialogView3 view, string message) : base(view, message)
        {
        }

        public override void Execute()
        {
            View.ConfirmAction = () =>
            {
                View.DoShow();
            };
            // Each Execute replaces the delegates, so a view reused for a new message drops its
            // earlier bindings.
            View.CancelAction = () =>
            {
                View.DoHide();
            };
            View.ConfirmAction = () =>
            {
                View.DoHide();
            };
            View.SetMessage(Data);
        }
    }
    
}
