// GC's own UI entity (Lanlavik GC client): the data that the Colonne screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public partial class ColonneUI
    {
        public string Name { get; set; }
        public System.Nullable<int> Length { get; set; }
        public string TypeDeDonnee { get; set; }
        public List<Lanlavik.GC.Common.Import.TransformationUI> ListTransformation { get; set; } = new List<Lanlavik.GC.Common.Import.TransformationUI>();
        public string GroupeInformation { get; set; }
        public Lanlavik.GC.Common.Import.TypeChampEnum TypeChamp { get; set; }
    }
}
