// GC's own UI entity (Lanlavik GC client): the data that the JourneeCaisseSociete screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse
{
    public partial class JourneeCaisseSocieteUI
    {
        public System.Nullable<System.Guid> CategorieMvtEspeceId { get; set; }
        public TPVJourneeCaisseSociete JourneeCaisseSociete { get; set; }
        public decimal Montant { get; set; }
        public System.Nullable<decimal> MontantTheoriqueCaisse { get; set; }
        public bool Selectionne { get; set; }
        public System.Guid IdFictifOutils { get; set; }
        public System.Guid SiteId { get; set; }
    }
}
