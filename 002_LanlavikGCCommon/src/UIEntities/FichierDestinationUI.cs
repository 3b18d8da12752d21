// GC's own UI entity (Lanlavik GC client), written from the import wizards of part 015: the destination columns of
// an import, each with its transformations.
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public partial class FichierDestinationUI
    {
        public List<ColonneUI> ListColonne { get; set; } = new List<ColonneUI>();
    }
}
