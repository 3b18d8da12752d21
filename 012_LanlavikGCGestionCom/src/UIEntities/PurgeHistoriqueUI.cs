// GC's own UI entity (Lanlavik GC client): the data that the PurgeHistorique screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    public partial class PurgeHistoriqueUI
    {
        public Lanlavik.GC.GestionCom.Utilitaires.PurgeHistorique PurgeHistorique { get; set; }
        public List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> ListeEntreprises { get; set; } = new List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante>();
        public List<Lanlavik.GC.Common.ExoComptaSocie> ListeExercices { get; set; } = new List<Lanlavik.GC.Common.ExoComptaSocie>();
        public List<Lanlavik.GC.Common.ExoComptaSocie> ListeExercicesPurgesOK { get; set; } = new List<Lanlavik.GC.Common.ExoComptaSocie>();
        public System.Nullable<bool> CuverieActive { get; set; }
        public System.Nullable<System.DateTime> DateActivationCuverie { get; set; }
        public System.Guid SocieteIdCourant { get; set; }
    }
}
