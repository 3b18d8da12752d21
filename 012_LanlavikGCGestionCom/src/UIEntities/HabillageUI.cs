// GC's own UI entity (Lanlavik GC client): the data that the Habillage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    public partial class HabillageUI
    {
        public Guid Id { get; set; }
        public Habillage Habillage { get; set; }
        public NomencConso Consommation { get; set; }
    }
}
