// Stand-in for the maker's wizard layer (Lanlavik.Windows, IW.Windows): drives the steps of a wizard. The
// owner moves between steps with GotoStep; Next, Previous, Finish and Cancel (the wizard control's buttons) ask
// the Can... handlers first, then raise the ...Executed events; Previous goes back to the step shown before.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows
{
    public class WizardManager
    {
        private readonly Stack<WizardStep> _historique = new Stack<WizardStep>();

        public event EventHandler<WizardCanExecuteEventArgs> CanNextExecute;
        public event EventHandler<WizardCanExecuteEventArgs> CanFinishExecute;
        public event EventHandler<WizardCanExecuteEventArgs> CanCancelExecute;
        public event EventHandler NextExecuted;
        public event EventHandler AfterPrevious;
        public event EventHandler<WizardFinishEventArgs> FinishExecuted;
        public event EventHandler<WizardFinishEventArgs> CancelExecuted;
        public event EventHandler CurrentStepChanged;

        public WizardStep CurrentStep { get; private set; }

        public void GotoStep(WizardStepId id)
        {
            GotoStep(id, CurrentStep != null ? CurrentStep.Context : null, true);
        }

        public void GotoStep(WizardStepId id, object context)
        {
            GotoStep(id, context, true);
        }

        /// <param name="addToHistory">false: the step left is not one Previous comes back to</param>
        public void GotoStep(WizardStepId id, object context, bool addToHistory)
        {
            if (id == null)
                throw new ArgumentNullException("id");
            if (CurrentStep != null && addToHistory && CurrentStep.Id != id)
                _historique.Push(CurrentStep);
            CurrentStep = new WizardStep(id, context);
            EventHandler handler = CurrentStepChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public bool CanNext()
        {
            return Ask(CanNextExecute);
        }

        public bool CanPrevious()
        {
            return _historique.Count > 0;
        }

        public bool CanFinish()
        {
            return Ask(CanFinishExecute);
        }

        public bool CanCancel()
        {
            return Ask(CanCancelExecute);
        }

        public void Next()
        {
            if (!CanNext())
                return;
            EventHandler handler = NextExecuted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Previous()
        {
            if (!CanPrevious())
                return;
            CurrentStep = _historique.Pop();
            EventHandler changed = CurrentStepChanged;
            if (changed != null)
                changed(this, EventArgs.Empty);
            EventHandler handler = AfterPrevious;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <returns>the end's arguments (Success false: the wizard stays open), null when finishing may not run</returns>
        public WizardFinishEventArgs Finish()
        {
            return CanFinish() ? Raise(FinishExecuted, new WizardFinishEventArgs(false)) : null;
        }

        /// <returns>the end's arguments (Success false: the wizard stays open), null when cancelling may not run</returns>
        public WizardFinishEventArgs Cancel()
        {
            return CanCancel() ? Raise(CancelExecuted, new WizardFinishEventArgs(true)) : null;
        }

        private WizardFinishEventArgs Raise(EventHandler<WizardFinishEventArgs> handler, WizardFinishEventArgs e)
        {
            if (handler != null)
                handler(this, e);
            return e;
        }

        private bool Ask(EventHandler<WizardCanExecuteEventArgs> handler)
        {
            WizardCanExecuteEventArgs e = new WizardCanExecuteEventArgs();
            if (handler != null)
            {
                // every handler is asked; one refusal is enough
                foreach (EventHandler<WizardCanExecuteEventArgs> h in handler.GetInvocationList())
                {
                    WizardCanExecuteEventArgs ei = new WizardCanExecuteEventArgs();
                    h(this, ei);
                    if (!ei.CanExecute)
                        e.CanExecute = false;
                }
            }
            return e.CanExecute;
        }
    }
}
