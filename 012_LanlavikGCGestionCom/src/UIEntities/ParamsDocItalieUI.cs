// GC's own UI entity (Lanlavik GC client): the data that the ParamsDocItalie screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class ParamsDocItalieUI
    {
        public ParamsDocItalie ParamsDocItalie { get; set; }
        public ParamDocItalieResume ParamDocItalieResume { get; set; }
        public ParamDocItalieDocumentFilter ParamDocItalieDocumentFilter { get; set; }
    }
}
