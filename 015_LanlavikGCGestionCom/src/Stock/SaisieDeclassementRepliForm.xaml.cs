/*
 * Sets up the form's lookups so each one opens already filtered by the line being entered. The
 * constructor hooks the Initialize event of four lookups: the incoming and outgoing product
 * lookups and the incoming and outgoing lot lookups. When the module has a current item, each
 * handler copies the depot, company and product detail fields from that item into the lookup's
 * filter. The incoming product filter depends on TypeSortie. The outgoing product filter is
 * narrowed further from the incoming product's packaging, fiscal state, colour, vintage and
 * alcohol quality. ParamStock is fetched synchronously on every read, and FiltrerProduit is the
 * per-row predicate used for Declassement.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Data;
using System;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDeclassementRepliForm : UIFormGC
    {
        #region Constructeur

        /// <summary>
        /// Creates a fresh module and stores it in base.InternalModule through the Module setter,
        /// so every handler below reads the same instance.
        /// </summary>
        void InitializeModule()
        {
            this.Module = new SaisieDeclassementRepliModule();
        }

        /// <summary>
        /// The getter casts base.InternalModule, so it throws InvalidCastException if that holds
        /// any other non-null type.
        /// </summary>
        public SaisieDeclassementRepliModule Module
        {
            get
            {
                return (SaisieDeclassementRepliModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }

        public SaisieDeclassementRepliForm()
        {
            this.InitializeComponent();
            // The handlers wired below dereference this.Module.CurrentItem when a lookup opens, so
            // the module must exist before any lookup can fire.
            this.InitializeModule();

            // Initialisation des lookups
            ProduitListeLookupModule.LookupEvents[this.xProduitStock].Initialize += this.Form_Initialize;

            ProduitListeLookupModule.LookupEvents[this.xProduitStockSortant].Initialize += this.FormDestination_Initialize;
            //Remarque : On initialise le lot avec les même valeur que son produit associé.
            // Cela évite de sélectionner un produit A et un lot de produit B
            // Le résultat ne sera pas cohérent avec le projcutbt et ne sera certainement pas accepté dans le cota
            LotInteropLookupModule.LookupEvents[this.xLot].Initialize += this.Form_Initialize;

            // xProduitStock and xLot both subscribe a method named Form_Initialize, but C# binds
            // each one to the overload whose filter type (ProduitListeFilter or LotListeFilter)
            // matches that lookup's event.
            LotInteropLookupModule.LookupEvents[this.xLotSortant].Initialize += this.LotSortant_Initialize;
        }

        /// <summary>
        /// Filters the incoming lot lookup by depot, company and every incoming detail field:
        /// product, lot, stock unit, vintage, condi, cuvee, creation date, detention right and
        /// fiscal state. If there is no current item, the filter is left untouched.
        /// </summary>
        void Form_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
                if (this.Module.CurrentItem != null)
                {
                    e.Params.DepotId = this.Module.CurrentItem.DepotId;
                    e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
                    e.Params.ProduitId = this.Module.CurrentItem.ProduitEntrantDetail.Id;
                    e.Params.LotId = this.Module.CurrentItem.ProduitEntrantDetail.LotId;
                    e.Params.UniteStockId = this.Module.CurrentItem.ProduitEntrantDetail.UniteStockId;
                    e.Params.MillesimeId = this.Module.CurrentItem.ProduitEntrantDetail.MillesimeId;
                    e.Params.CondiId = this.Module.CurrentItem.ProduitEntrantDetail.CondiId;
                    e.Params.CuveeId = this.Module.CurrentItem.ProduitEntrantDetail.CuveeId;
                    e.Params.DateCreation = this.Module.CurrentItem.Dt.Value;
                    e.Params.DetentionDroitId = this.Module.CurrentItem.ProduitEntrantDetail.DetentionDroitId;
                    e.Params.EtatFiscalId = this.Module.CurrentItem.ProduitEntrantDetail.EtatFiscalId;
                }
        }

        /// <summary>
        /// Mirror of the incoming lot handler for xLotSortant, taking every field from
        /// ProduitSortantDetail instead, so outgoing lots match the outgoing product.
        /// </summary>
        void LotSortant_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (this.Module.CurrentItem != null)
            {
                e.Params.DepotId = this.Module.CurrentItem.DepotId;
                e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
                e.Params.ProduitId = this.Module.CurrentItem.ProduitSortantDetail.Id;
                e.Params.LotId = this.Module.CurrentItem.ProduitSortantDetail.LotId;
                e.Params.UniteStockId = this.Module.CurrentItem.ProduitSortantDetail.UniteStockId;
                e.Params.MillesimeId = this.Module.CurrentItem.ProduitSortantDetail.MillesimeId;
                e.Params.CondiId = this.Module.CurrentItem.ProduitSortantDetail.CondiId;
                e.Params.CuveeId = this.Module.CurrentItem.ProduitSortantDetail.CuveeId;
                e.Params.DateCreation = this.Module.CurrentItem.Dt.Value;
                e.Params.DetentionDroitId = this.Module.CurrentItem.ProduitSortantDetail.DetentionDroitId;
                e.Params.EtatFiscalId = this.Module.CurrentItem.ProduitSortantDetail.EtatFiscalId;
            }
        }

        /// <summary>
        /// Records which lookup fired in NomLookupDeclenchee, resets the filter to defaults, and
        /// then overrides depot and company only when they are not Guid.Empty, so empty ids keep
        /// the default values.
        /// </summary>
        void Form_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            if (this.Module.CurrentItem != null)
            {
                this.Module.NomLookupDeclenchee = SaisieDeclassementRepliModule.NomDesLookups.LookupVinAlcADeclasserOuReplier;

                ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
                if (this.Module.CurrentItem.DepotId != Guid.Empty)
                {
                    e.Params.DepotId = this.Module.CurrentItem.DepotId;
                }
                if (this.Module.CurrentItem.SocieteId != Guid.Empty)
                {
                    e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
                }
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.COMMERCIALISABLE | ProduitListeCst.TypeProduitListeEnum.VINALC;
                // For Declassement, DERIVE is added (giving COMMERCIALISABLE|VINALC|DERIVE) and
                // each row goes through FiltrerProduit. For any other exit type, the family and
                // packaging-type filters are set to Exclure instead.
                if (this.Module.CurrentItem.TypeSortie == StockCst.TypeSortieDeclaRepliEnum.Declassement)
                {
                    e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.DERIVE;
                    //On garde uniquement les produits entrant dont type produit est commercialisable, produit du vin alcoolisé en vrac ou dérivé et on enleve les produits du coté entrant.
                    e.Params.TrierProduitListePredicate = this.FiltrerProduit;
                }
                else
                {
                    e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Exclure;
                    e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Exclure;
                }
            }
        }

        /// <summary>
        /// No caching: each read makes a synchronous service call and passes the result to
        /// CheckBusinessResult. The value is returned whatever that check returns.
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult businessResult;
                var paramStock = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResult);
                this.Module.CheckBusinessResult(businessResult);
                //Acquisition des paramètres de façon syncrhone
                return paramStock;
            }
        }

        /// <summary>
        /// Filters the outgoing product lookup with the same base criteria as the non-Declassement
        /// branch of the incoming handler. When an incoming product is set, it narrows the results
        /// further to fit that product.
        /// </summary>
        void FormDestination_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            if (this.Module.CurrentItem != null)
            {
                //Si le sender est le Lookup des produit sortant.
                this.Module.NomLookupDeclenchee = SaisieDeclassementRepliModule.NomDesLookups.LookupVinAlcDeDestination;

                ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

                if (!this.Module.CurrentItem.DepotId.IsNullOrEmpty())
                {
                    e.Params.DepotId = this.Module.CurrentItem.DepotId;
                }

                if (!this.Module.CurrentItem.SocieteId.IsNullOrEmpty())
                {
                    e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
                }

                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.COMMERCIALISABLE | ProduitListeCst.TypeProduitListeEnum.VINALC;

                e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Exclure;
                e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Exclure;

                //On récupère le produit du coté entrant
                if (!this.Module.CurrentItem.ProduitEntrantDetail.Id.IsNullOrEmpty())
                {
                    //On peut initialiser le lookup en positionnant les filtres sur le produit du coté entrant pour les cycles normaux
                    //Cuvee et Condi : Différent suivant la présentation des produits (voir les titres !!!)
                    if (!ParamStock.AutoStockVinCondiCuvee)
                    {
                        // The packaging id is copied only when AutoStockVinCondiCuvee is false,
                        // which reads ParamStock and so makes one service call each time this
                        // lookup opens. This and the fiscal state read UpdatingEntity.CurrentItem,
                        // not CurrentItem.
                        e.Params.ConditionnementId = this.Module.UpdatingEntity.CurrentItem.ProduitEntrantDetail.CondiId;
                    }
                    e.Params.EtatFiscalId = this.Module.UpdatingEntity.CurrentItem.ProduitEntrantDetail.EtatFiscalId;

                    //Personnalisation de critères en function du produit d'entrée.
                    VinAlc vinAlc = this.Module.CurrentItem.VinAlcEntrant;
                    // With no incoming VinAlc, the handler stops here. Condi and fiscal state stay
                    // filtered, but colour, vintage and quality do not.
                    if (vinAlc == null)
                    {
                        return;
                    }
                    // Colour is filtered only when neither the cellar register module nor the
                    // standalone cellar register module is active.
                    if (!InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        e.Params.CouleurId = vinAlc.CouleurId;
                    }
                    //Le millesimé est présent sur le prodtuit d'entrée
                    if (vinAlc.Millesime)
                    {
                        //données statiques sur les appelation.
                        BusinessResult<bool> businessResult = VinAlcRules.EstAppellationChampagne(
                            vinAlc.Id,
                            (vinAlcId) => new BusinessResult<VinAlc>() { Value = vinAlc });
                        // The lambda returns the already loaded vinAlc for the requested id. The
                        // vintage is copied only if the check succeeds and reports false. For
                        // example, a vintage wine that is not Champagne restricts to the incoming
                        // MillesimeId, while a Champagne leaves every vintage open.
                        if (this.Module.CheckBusinessResult(businessResult))
                        {
                            if (!businessResult.Value)
                            {
                                e.Params.MillesimeId = this.Module.UpdatingEntity.CurrentItem.ProduitEntrantDetail.MillesimeId;
                            }
                        }
                    }

                    //N'afficher dans le lookup VDT, aucune autre qualité d'alcool ne sera proposée
                    //Non valable dans le cas de seulement du "menage" dans un dépot - Ou déclasser de l'alc brut
                    if (this.Module.CurrentItem.TypeSortie == StockCst.TypeSortieDeclaRepliEnum.Repli)
                    {
                        // Only Repli restricts the outgoing side to VDT quality. Declassement
                        // leaves the alcohol quality unfiltered.
                        e.Params.QualiteAlcId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.QualitesAlcCode.VDT;
                    }
                }
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Installed as the row predicate only for Declassement. A null row is rejected. Otherwise
        /// the full Produit is loaded for each row with one service call, and the row passes if it
        /// is COMMERCIALISABLE with a CondiProduitId, or is PRODUIT_VIN_ALCOOL_VRAC, or is
        /// PRODUIT_DERIVE.
        /// </summary>
        bool FiltrerProduit(ProduitListe produitListe)
        {
            bool passfilter = false;
            if (produitListe != null)
            {
                BusinessResult<Produit> businessResult = this.Module.InstanceFor<ProduitUIService>().DonnerElement(produitListe.Id);
                this.Module.CheckBusinessResult(businessResult);
                // The comparison is ordinal, so type ids must match case exactly. For example, a
                // derived product passes without CondiProduitId, while a COMMERCIALISABLE product
                // without one is rejected.
                passfilter = (businessResult.Value.CondiProduitId.HasValue && StringComparer.Ordinal.Equals(produitListe.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE))
                    || StringComparer.Ordinal.Equals(produitListe.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                    || StringComparer.Ordinal.Equals(produitListe.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE)
                    ;
            }
            return passfilter;
        }

        #endregion
    }
}
