// GC's own UI entity (Lanlavik GC client): the data that the Distillerie screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class DistillerieUI
    {
        public Distillerie Distillerie { get; set; }
    }
}
