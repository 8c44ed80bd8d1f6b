/*
 * Base of the dialog controllers: holds the view and the data that Execute binds to it.
 */
namespace Lobby.DialogSystem.Dialog.Controllers.Base
{
    public abstract class DialogViewControllerBase<TView, TData>
    {
        protected readonly TView View;
        protected readonly TData Data;

        protected DialogViewControllerBase(TView view, TData data)
        {
            View = view;
            Data = data;
        }

        public abstract void Execute();
    }
}
