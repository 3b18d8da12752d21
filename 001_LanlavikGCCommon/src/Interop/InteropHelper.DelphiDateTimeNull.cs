// GC's own interop helper (Lanlavik.GC.Common.Interop.InteropHelper.DELPHI_DATETIME_NULL), written from its callers (the
// till's prints, which send it to the native report side for a date left empty): the native side's empty date, day 0 of
// its calendar, as 013's LotRules holds it (30 December 1899).
using System;

namespace Lanlavik.GC.Common.Interop
{
    public static partial class InteropHelper
    {
        public static readonly DateTime DELPHI_DATETIME_NULL = new DateTime(1899, 12, 30);
    }
}
