// GC's own UI entity (Lanlavik GC client): the data that the Transformation screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public partial class TransformationUI
    {
        public string Description { get; set; }
        public int? IdTransformation { get; set; }
        public string TypeTransformation { get; set; }
        public string Libelle { get; set; }
    }
}
