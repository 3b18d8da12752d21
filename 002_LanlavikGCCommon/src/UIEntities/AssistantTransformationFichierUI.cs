// GC's own UI entity (Lanlavik GC client), written from the import wizards of part 015: a file transformation, its
// source file, its destination and the transformations that can be put on a destination column.
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public partial class AssistantTransformationFichierUI
    {
        public FichierSourceUI FichierSource { get; set; }
        public FichierDestinationUI FichierDestination { get; set; }
        public List<TransformationUI> ListTransformationPossible { get; set; } = new List<TransformationUI>();
    }
}
