/*
 * Controller for the plain dialog. Execute writes the stored string into the view's message text
 * and binds no actions.
 */
using Lobby.DialogSystem.Dialog.Controllers.Base;
using Launcher.Scripts.DialogSystem.Dialog.Views;

namespace Launcher.Scripts.DialogSystem.Dialog.Controllers
{
    public class DialogView1Controller : DialogViewControllerBase<DialogView1, string>
    {
        public DialogView1Controller(DialogView1 view, string data) : base(view, data)
        {
        }

        public override void Execute()
        {
            // Data is the message passed to DialogHandler.DoUpdate.
            View.SetMessage(Data);
        }
    }
    
}
