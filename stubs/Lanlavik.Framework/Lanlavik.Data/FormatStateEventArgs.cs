// Stands in for the framework's layout-state event data (Lanlavik.Data.FormatStateEventArgs: every file that names it
// opens Lanlavik.Data, not all open Lanlavik.Data.FormatState): the window layout being saved, or the one a load handler gives.
using System;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Data
{
    public partial class FormatStateEventArgs : EventArgs
    {
        public MainFormatState MainFormatState { get; set; }
    }
}
