// GC's own UI entity (Lanlavik GC client): the data that the ParamMailGRCTPV screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamMailGRCTPVUI
    {
        public Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV ParamMailGRCTPV { get; set; }
        public string CorpsMessage { get; set; }
    }
}
