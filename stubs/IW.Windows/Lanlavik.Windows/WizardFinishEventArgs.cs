// Stand-in for the maker's wizard layer (Lanlavik.Windows, IW.Windows): the end of a wizard (finish or cancel);
// a handler that sets Success to false keeps the wizard open.
using System;

namespace Lanlavik.Windows
{
    public class WizardFinishEventArgs : EventArgs
    {
        public WizardFinishEventArgs(bool isCanceled)
        {
            IsCanceled = isCanceled;
            Success = true;
        }

        public bool IsCanceled { get; private set; }

        public bool Success { get; set; }
    }
}
