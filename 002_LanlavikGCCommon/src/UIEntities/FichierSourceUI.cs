// GC's own UI entity (Lanlavik GC client), written from the import wizards of part 015: the source file (its path)
// and the columns read from it.
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public partial class FichierSourceUI
    {
        public string Name { get; set; }
        public List<ColonneUI> Colonnes { get; set; } = new List<ColonneUI>();
    }
}
