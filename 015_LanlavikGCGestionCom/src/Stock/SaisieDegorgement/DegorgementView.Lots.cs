// Missing from the first commit, written from their callers (the view's constructor in DegorgementView.Constructeur.cs,
// which wires them; its initialisation, default values, checks and lot updates in
// DegorgementView.InitialisationEtValidation.cs and DegorgementView.ProprietesEtMethodes.cs): the dossier context
// the view reads, whether the disgorged wine's lots are managed automatically, the filter of the drawing-date lot lookup,
// and the refreshes when the disgorged product or the work on non-saleable stock change.
using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    public partial class DegorgementView
    {
        /// <summary>Le contexte du dossier (date de travail, notion de cuvée).</summary>
        private static InfosDossierUIContext DefaultContext
        {
            get { return InfosDossierUIContext.DefaultContext; }
        }

        /// <summary>
        /// Vrai quand les lots du vin dégorgé sont gérés automatiquement au registre de cave (le lot de l'origine passe
        /// alors à la destination).
        /// </summary>
        public bool EstConcerneParGestionStocksLotsAutomatique
        {
            get
            {
                VinAlc vinAlc = this.Produit == null ? null : this.Produit.VinAlcUtilise;
                return vinAlc != null && vinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Automatique;
            }
        }

        /// <summary>
        /// Le filtre de la recherche des lots par date de tirage : les lots du produit dégorgé, de la société et du dépôt,
        /// créés au plus tard à la date du dégorgement.
        /// </summary>
        private void DegorgementView_InitializeLookupDateTirage(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.SocieteId = this.SocieteId;
            e.Params.DepotId = this.DepotId;
            e.Params.EmplacementId = this.EmplacementId;
            if (this.Produit != null)
            {
                e.Params.ProduitId = this.Produit.Id;
                e.Params.MillesimeId = this.Produit.MillesimeId;
                e.Params.CuveeId = this.Produit.CuveeId;
                e.Params.CondiId = this.Produit.CondiId;
                e.Params.EtatFiscalId = this.Produit.EtatFiscalId;
                e.Params.DetentionDroitId = this.Produit.DetentionDroitId;
                e.Params.UniteStockId = this.Produit.UniteStockId;
            }
            if (this.Dt.HasValue)
            {
                e.Params.DateCreation = this.Dt.Value;
            }
        }

        /// <summary>Le produit dégorgé change : le nombre de bouteilles disponibles est relu.</summary>
        private void StockProduitView_IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (e.EntityView != null && ReferenceEquals(e.EntityView.ParentView, this))
            {
                this.MettreAJourNbBouteillesDisponible();
            }
        }

        /// <summary>Le travail sur du non commercialisable change : le lot de l'origine est repris par la destination.</summary>
        private void EstTravailSurNonCommercialisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, bool> e)
        {
            if (ReferenceEquals(e.EntityView, this) && this.Produit != null && this.Produit.LotId.HasValue)
            {
                this.DefinirLot(this.Produit.LotId);
            }
        }
    }
}
