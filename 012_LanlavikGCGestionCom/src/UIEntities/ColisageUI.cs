// GC's own UI entity (Lanlavik GC client): the data that the Colisage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ColisageUI
    {
        public Guid Id { get; set; }
        public Guid ColisageId { get; set; }
        public Guid ColisageDetailId { get; set; }
        public System.Nullable<Guid> DocDetailId { get; set; }
        public Guid DocumentId { get; set; }
        public int NbColis { get; set; }
        public System.Nullable<Guid> ProduitId { get; set; }
        public System.Nullable<Guid> LotId { get; set; }
        public double QtParColis { get; set; }
        public string LibSubst { get; set; }
        public int NrDebut { get; set; }
        public int NrFin { get; set; }
        public Guid EmballageId { get; set; }
        public bool EstPremiereLigneColisage { get; set; }
        public System.Nullable<int> PoidLigne { get; set; }
        public int NbColisRestants { get; set; }
        public double Quantite { get; set; }
        public double PoidsBrut { get; set; }
        public double PoidsNet { get; set; }
        public bool FaitPartieDePanachage { get; set; }
        public Guid ExpeditionId { get; set; }
        public Guid ConditionnementId { get; set; }
        public string GTIN { get; set; }
        public string SSCC { get; set; }
        public bool EstModifiable { get; set; }
        public bool EstColisageManuel { get; set; }
        public RegrpCondi RegrpCondi { get; set; }
        public RegrpEmballage RegrpEmballage { get; set; }
        public List<ColisIdentite> ColisIdentites { get; set; } = new List<ColisIdentite>();
        public System.Nullable<decimal> Volume { get; set; }
        public System.Nullable<decimal> QuantiteEq75 { get; set; }
        public System.Nullable<DateTime> DLUO { get; set; }
        public System.Nullable<DateTime> DLC { get; set; }
        public int LibarId { get; set; }
        public System.Nullable<int> ArtAssEnId { get; set; }
        public double Capacite { get; set; }
        public int NrOrdre { get; set; }
        public System.Nullable<int> NbColisRestantsParent { get; set; }
        public decimal TareEmballage { get; set; }
    }
}
