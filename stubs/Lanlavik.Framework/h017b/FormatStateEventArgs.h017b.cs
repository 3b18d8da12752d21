// Stands in for the framework's layout-state event data (Lanlavik.Data.FormatState.FormatStateEventArgs): the window
// layout being saved, or the one a load handler gives.
using System;

namespace Lanlavik.Data.FormatState
{
    public partial class FormatStateEventArgs : EventArgs
    {
        public MainFormatState MainFormatState { get; set; }
    }
}
