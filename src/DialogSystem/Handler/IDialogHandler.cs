/*
 * What DialogManager calls on each of its handlers.
 */
namespace Launcher.Scripts.DialogSystem.Handler
{
    public interface IDialogHandler
    {
        void DoStart();
        void DoHide();
    }
}
