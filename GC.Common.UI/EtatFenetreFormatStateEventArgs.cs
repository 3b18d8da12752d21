// Missing from the first commit, written from its callers (part 015's works lists of customers and suppliers): the
// layout of a window state, which the screen fills before a save and applies after a load.
using System;
using Lanlavik.Data.FormatState;

namespace Lanlavik.GC.Common
{
    /// <summary>The layout of the window state being saved or loaded.</summary>
    public class EtatFenetreFormatStateEventArgs : EventArgs
    {
        public EtatFenetreFormatStateEventArgs(MainFormatState formatState)
        {
            FormatState = formatState ?? new MainFormatState();
        }

        public MainFormatState FormatState { get; private set; }
    }
}
