// GC's own UI entity (Lanlavik GC client), written from the import wizards of part 015: the search parameter of the
// column lookup, the columns it offers (the wizards' Initialize handlers fill them from the import engine).
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import.Lookup
{
    public class ColonneUILookupModuleParam
    {
        public List<ColonneUI> ColonnesAAfficher { get; set; } = new List<ColonneUI>();
    }
}
