// GC's own UI entity (Lanlavik GC client): the data that the Adresse screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.GRC.SaisieAdresse
{
    public partial class AdresseUI
    {
        public Lanlavik.CFGIP.General.Tiers.Adresse AdresseCFGIP { get; set; }
    }
}
