// GC's own UI entity (Lanlavik GC client): the data that the JustifGcComptaMat screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock.JustificationStockGcComptaMat
{
    public partial class JustifGcComptaMatUI
    {
        public System.Guid EntrepotFiscalId { get; set; }
        public StockCst.TypeRechercheEcart TypeRechercheEcart { get; set; }
        public StockCst.TypeProduitRecherche TypeProduitRecherche { get; set; }
        public System.Nullable<System.DateTime> DateStockFin { get; set; }
        public System.Nullable<System.DateTime> DateMvtDebut { get; set; }
        public System.Nullable<System.DateTime> DateMvtFin { get; set; }
        public System.Nullable<bool> AvecVinAlcool { get; set; }
        public System.Nullable<bool> AvecProduitDerive { get; set; }
        public System.Nullable<bool> AvecCapsule { get; set; }
        public StockCst.UnitesVolEnum UniteVolume { get; set; }
        public System.Nullable<bool> EcartUniquement { get; set; }
        public System.Nullable<bool> EtatFiscalCRD { get; set; }
        public System.Nullable<bool> EtatFiscalNeutre { get; set; }
        public System.Nullable<bool> EtatFiscalAucun { get; set; }
        public System.Nullable<bool> TitreMvtDAA { get; set; }
        public System.Nullable<bool> TitreMvtDSA { get; set; }
        public System.Nullable<bool> TitreMvtSans { get; set; }
        public System.Nullable<bool> MvtEntree { get; set; }
        public System.Nullable<bool> MvtSortie { get; set; }
        public System.Nullable<bool> DetentionDroitAcquitte { get; set; }
        public System.Nullable<bool> DetentionDroitSuspendu { get; set; }
        public List<System.Guid> Produits { get; set; } = new List<System.Guid>();
        public List<System.Guid> FamillesVA { get; set; } = new List<System.Guid>();
        public List<System.Guid> ProduitsDerive { get; set; } = new List<System.Guid>();
        public List<System.Guid> Capsules { get; set; } = new List<System.Guid>();
        public StockCst.TypeRecoupement TypeRecoupement { get; set; }
        public System.Collections.Generic.List<Lanlavik.Data.EntityKey> ProduitsKey { get; set; }
    }
}
