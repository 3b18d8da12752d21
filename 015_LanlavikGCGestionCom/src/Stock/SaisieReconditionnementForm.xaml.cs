namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups; 
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;

    using Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement;
    using Lanlavik.Windows.Lookups.Internal;
        
    /// <summary>
    /// Interaction logic for SaisieReconditionnementForm
    /// </summary>
    public partial class SaisieReconditionnementForm : UIFormGC
    {
        #region Initialisation du module
        /// <summary>
        /// Méthode d'initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Initialisation du module principal de l'UI
            this.Module = UIModuleFactory.CreateModule<SaisieReconditionnementModule>();       
        }
        #endregion Initialisation du module

        /// <summary>
        /// Module interne de l'UI
        /// </summary>
        public new SaisieReconditionnementModule Module
        {
            // The cast fails if InternalModule was set to any other module type; InitializeModule
            // sets it to a SaisieReconditionnementModule.
            get {return (SaisieReconditionnementModule)this.InternalModule;}
            set {this.InternalModule = value;}
        }

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieReconditionnementForm()
        {
            // InitializeComponent must run before the lookup events are wired, since
            // xLookup_Produit_DESTINATION and xLookup_Produit_ORIGINE are created by it and serve
            // as keys into LookupEvents.
            InitializeComponent();

            // Initialisation du module UI
            InitializeModule();
            
            // Evenement d'initialisation des paramètres pour les recherches sur les produits destination
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.xLookup_Produit_DESTINATION].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(LookupProduitDestination_Initialize);

            // Evenement d'initialisation des paramètres pour les recherches sur les produits origine
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.xLookup_Produit_ORIGINE].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(LookupProduitOrigine_Initialize);
        }
        #endregion Constructeur
        #region Evenements sur logique de la forme

        /// <summary>
        /// Evenement d'initialisation des paramètres pour les recherches sur les produits destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LookupProduitDestination_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Indique que la lookup produit ayant été déclenché est celui de la zone "Destination"
            this.Module.LookupVinAlcDeclenchee = SaisieReconditionnementModule.LookupsVinAlcEnum.LookupVinAlcDestination;

            // Initialisation des paramètres de la lookup produit pour la destination
            InitialiserLookupProduits(e);

        }

        /// <summary>
        /// Evenement d'initialisation des paramètres pour les recherches sur les produits origine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LookupProduitOrigine_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Without a current item nothing is set, so the origine lookup keeps only whatever
            // filter the lookup framework starts with, and the default filter is not applied
            // either.
            if (this.Module.CurrentItem != null)
            {
                // Indique que la lookup produit ayant été déclenché est celui de la zone "Origine"
                this.Module.LookupVinAlcDeclenchee = SaisieReconditionnementModule.LookupsVinAlcEnum.LookupVinAlcOrigine;

                // Initialisation des paramètres de la lookup produit pour le produit origine
                InitialiserLookupProduits(e);

                // Repeats the société, dépôt and filter assignments already done in
                // InitialiserLookupProduits, so both places must be kept in step when a filter
                // changes.
                if (!this.Module.CurrentItem.Reconditionnement.DepotId.IsNullOrEmpty())
                {
                    // Recherche des produits de la société et du dépôt en cours
                    e.Params.DepotId = this.Module.CurrentItem.Reconditionnement.DepotId;
                }

                if (!this.Module.CurrentItem.Reconditionnement.SocieteId.IsNullOrEmpty())
                {
                    e.Params.SocieteId = this.Module.CurrentItem.Reconditionnement.SocieteId;
                }

                // Filtre sur les seuls produits .... 
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitCommercialisation;
                // Family and packaging filters are set in every case, even when no destination is
                // chosen yet, so the origine list is never wider than reconditionnement products
                // in bottles, blocks or empties.
                e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Reconditionnement;
                e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.BouteilleBlocVide;

                // On applique les filtres uniquement si le produit destination est connu
                if (!this.Module.CurrentItem.Reconditionnement.ProduitDestination.Id.IsNullOrEmpty())
                {
                    // A destination product without VinAlc data stops here, so the origine search
                    // keeps société, dépôt and family filters but gets no colour, vintage, cuvée
                    // or family restriction.
                    VinAlc vinAlcDestination = this.Module.CurrentItem.Reconditionnement.ProduitDestination.VinAlc;
                    if (vinAlcDestination == null)
                    {
                        return;
                    }

                    // Recherche des produits de la couleur (et eventuellement millesime, cuvée et famille)  du vin destination
                    e.Params.CouleurId           = vinAlcDestination.CouleurId;
                    // Vintage and cuvée are read through UpdatingEntity.CurrentItem while colour
                    // and family come from CurrentItem; a change to either path must keep them
                    // pointing at the same reconditionnement.
                    e.Params.MillesimeId         = this.Module.UpdatingEntity.CurrentItem.Reconditionnement.ProduitDestination.MillesimeId;
                    e.Params.CuveeId             = this.Module.UpdatingEntity.CurrentItem.Reconditionnement.ProduitDestination.CuveeId;
                    e.Params.FamPdtId            = this.Module.CurrentItem.Reconditionnement.ProduitDestination.Produit.FamPdtId;
                }
            }
        }



        /// <summary>
        /// Méthode d'initialisation des produits pour les 2 lookups
        /// </summary>
        /// <param name="e"></param>
        private void InitialiserLookupProduits(InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // On applique les filtres de début
            if (this.Module != null && this.Module.CurrentItem != null)
            {
                // Defaults are applied first so the société, dépôt and product type set below
                // override them rather than being reset by them.
                ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

                // An empty dépôt leaves the filter's dépôt as the defaults set it, so the search
                // is not narrowed to a dépôt.
                if (!this.Module.CurrentItem.Reconditionnement.DepotId.IsNullOrEmpty())
                {
                    // Recherche des produits de la société et du dépôt en cours
                    e.Params.DepotId = this.Module.CurrentItem.Reconditionnement.DepotId;
                }

                if (!this.Module.CurrentItem.Reconditionnement.SocieteId.IsNullOrEmpty())
                {
                    e.Params.SocieteId = this.Module.CurrentItem.Reconditionnement.SocieteId;
                }

                // Filtre sur les seuls produits .... 
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitCommercialisation;
                e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Reconditionnement;
                e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.BouteilleBlocVide;            
            }                       
           
        }

        # endregion Evenements sur logique de la forme


    }
}
