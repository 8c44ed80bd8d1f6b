/*
 * Plain message dialog that adds nothing to DialogView. DialogHandler casts to it for Id01.
 */
using Launcher.Scripts.DialogSystem.Dialog.Views.Base;

namespace Launcher.Scripts.DialogSystem.Dialog.Views
{
    public class DialogView1 : DialogView
    {
        
    }
}
