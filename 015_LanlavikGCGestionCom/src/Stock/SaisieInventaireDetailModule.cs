/*
 * Runs the entry form for one inventory line. It holds the parent inventory, puts the line into
 * edit mode, checks on validation that the chosen lot's commercialisation type suits the product,
 * and narrows the product and depot lookups. Most of the code is RightType getters that decide
 * whether each field is enabled, forced or disabled; their DependOn attributes name the
 * CurrentItem properties each one is tied to. The constructor leaves the inventory null, so
 * Initialiser must run before the lookups, the validation or any getter that reads it. Service
 * results come back as BusinessResult values, which are checked or thrown here, or returned as
 * they are by the public Donner* methods.
 */
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de saisie d'une ligne d'inventaire.
    /// </summary>
    public class SaisieInventaireDetailModule : Windows.Data.UIItemModule<InventaireDetail, InventaireDetailView>, IInventaireRulesDataProvider
    {
        #region Membres
        /// <summary>
        /// Parent inventory of the edited line, assigned only in Initialiser. The depot and product
        /// filters, DonnerTypeInventaire and the Millésime, Cuvée, Etat fiscal and Détention droit
        /// getters read its members, so it must be set before any of them runs.
        /// </summary>
        private Inventaire _inventaire;
        #endregion Membres

        #region Propriétés
        /// <summary>
        /// Accesseur aux UIServices et DataProviders du sous-module StockDataProvider
        /// </summary>  
        private StockDataProvider StockDataProvider
        {
            // The provider is resolved through InstanceFor on every access; this class keeps no
            // reference to it.
            get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Accesseur aux UIServices et DataProviders du sous-module ParametreComptaMatDataProvider
        /// </summary>  
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Accesseur aux paramètres de stock.
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                var businessResult = new BusinessResult();
                // Every read of this property calls DonnerElement again. DegreInventaireRightType
                // reads it up to four times in one evaluation.
                ParamStock ParametreStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out businessResult);
                // The value is returned whatever the check reports; CheckBusinessResult's return
                // value is not used here.
                base.CheckBusinessResult(businessResult);
                return ParametreStock;
            }
        }
        #endregion
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieInventaireDetailModule" />.
        /// </summary>
        public SaisieInventaireDetailModule()
        {
            // Initialisations avant actions
            ProduitListeLookupModule.LookupEvents[InventaireDetailView.ProduitKeyProperty].Initialize += LookupProduit_Initialize;
            // The depot lookup handler reads _inventaire.DepotsId, so the lookup must not open
            // before Initialiser has set the inventory.
            DepotLookupModule.LookupEvents[InventaireDetailView.DepotIdProperty].Initialize += LookupDepot_Initialize;
            // Validation of the line goes through InventaireDetailViewInstance_Validating, which
            // adds the lot/product commercialisation check to the validation result.
            InventaireDetailView.InventaireDetailViewInstance.Validating += InventaireDetailViewInstance_Validating;

            // Stays null until Initialiser receives the parent inventory.
            _inventaire = null;
        }
        #endregion Constructeur

        #region Methodes privées
        /// <summary>
        /// Validating instance d'une ligne d'inventaire.
        /// </summary>
        private void InventaireDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<InventaireDetail, InventaireDetailView> e)
        {
            // Contrôle de la compatibilité du type de commercialisation du produit avec celui du lot.
            // on contrôle que déjà le lot et le produit sont remplis
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotId) && !GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId) && e.EntityView.ContexteSaisie == InventaireDetailView.ContexteSaisieLigne.IHMSaisieLigne)
            {
                // DonnerLotCourant returns the Value of its result; if the lot cannot be read,
                // lotSelectionne can be null and the TypeCommercialisation read on the next lines
                // depends on that value, so the check only runs when the lot was read.
                Lot lotSelectionne = DonnerLotCourant(e.EntityView.LotId.Value);
                if (lotSelectionne != null)
                {
                    // Compatibility is worked out from the product, its VinAlc and its
                    // conditioning, compared with the lot's commercialisation type.
                    var estTypeCommCompatible = EstTypeCommercialisationCompatible(e.EntityView.Produit, e.EntityView.VinAlc, e.EntityView.CondiProduit, lotSelectionne);
                    // Merging adds the rule's messages to the other validation messages instead of
                    // replacing them. The rule gets both the computed flag and the lot's type.
                    e.BusinessResult.Merge(InventaireRules.ControlerInventaireDetailCompatibiliteLotTypeCommercialisation(e.EntityView.UpdatingEntity, estTypeCommCompatible, lotSelectionne.TypeCommercialisation));
                }
            }
        }

        /// <summary>
        /// Cette méthode permet de savoir si le type de commercialisation du produit est compatible avec celui lié à du lot.
        /// </summary>
        /// <param name="produit"></param>
        /// <param name="lot"></param>
        /// <returns></returns>
        private bool EstTypeCommercialisationCompatible(Produit produit, VinAlc vinAlc, Conditionnement condiProduit, Lot lot)
        {
            // Starts as false, so a failed Champagne RCA check makes the line count as
            // incompatible and the validation rule receives false.
            var estValide = false;
            // Null when the VinAlc is null or has no INAO appellation id; ProduitRules then works
            // without an appellation.
            INAOAppellation inaoAppellationCourant = DonnerINAOAppellationCourant(vinAlc);
            // The register-of-cellar flag is true when either the linked or the standalone
            // register module is active.
            var produitEstContexteChampagneRca = ProduitRules.EstProduitContexteChampagneRCA(produit, vinAlc, inaoAppellationCourant, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, condiProduit);
            if (CheckBusinessResult(produitEstContexteChampagneRca))
            {
                // Only reached when the check succeeded; the rule then compares the RCA-context
                // flag with the lot's commercialisation type.
                estValide = InventaireRules.EstTypeCommercialisationCompatible(produitEstContexteChampagneRca.Value, lot.TypeCommercialisation);
            }
            return estValide;
        }

        /// <summary>
        /// Cette méthode permet de filtrer sur le dépot positionner sur le produit.
        /// Cela évite d'élargir la recherch pour le dépot et ainsi supprimer les droits.
        /// </summary>
        private void LookupDepot_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // The depot search is limited to the depots listed on the inventory, so the lookup
            // offers only those depots.
            InventaireRules.InitialiserDepotFilter(e.Params, _inventaire.DepotsId);
        }
        #endregion

        #region Methodes publiques
        /// <summary>
        /// Cette méthode permet d'intialiser
        /// </summary>
        public void Initialiser(Inventaire inventaire, InventaireDetail ligneInventaire)
        {
            // The inventory is stored first because the getters and lookups that run once editing
            // starts read it.
            _inventaire = inventaire;
            CurrentEntity = ligneInventaire;
            // BeginEdit opens the edit on the view wrapping the line just assigned, so the fields
            // below are set on that edit.
            CurrentItem.BeginEdit();
            // The validation handler runs its lot check only in the IHMSaisieLigne context, so
            // this line turns that check on for form entry.
            CurrentItem.ContexteSaisie = InventaireDetailView.ContexteSaisieLigne.IHMSaisieLigne;
            CurrentItem.EstEnEdition = false;
            // Setting false and then true means the property always goes from false to true, even
            // when it was already true, so code reacting to that change runs on every call.
            CurrentItem.EstEnEdition = true;
        }

        /// <summary>
        /// Récupère le lot à partir de son identifiant.
        /// </summary>
        private Lot DonnerLotCourant(Guid lotId)
        {
            // on récupère le lot
            var businessResult = new BusinessResult<Lot>();
            // With an empty id no service is called and the empty result built above is returned
            // as it is.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                businessResult = InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(lotId);
            }
            // The check's outcome is not used; the Value is returned even when the load failed,
            // which is why the validation handler tests it for null.
            CheckBusinessResult(businessResult);
            return businessResult.Value;
        }
        /// <summary>
        /// Cette méthode permet de récupérer l'Appellation INAO Courant à partir du vinAlc
        /// </summary>
        /// <param name="vinAlc"></param>
        /// <returns></returns>
        private INAOAppellation DonnerINAOAppellationCourant(VinAlc vinAlc)
        {
            // Starts empty: a null VinAlc or one without InaoAppelationId skips the service call
            // entirely.
            var businessResult = new BusinessResult<INAOAppellation>();
            if (vinAlc != null)
            {
                if (vinAlc.InaoAppelationId.HasValue)
                {
                    businessResult = InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(vinAlc.InaoAppelationId.Value);
                }
            }
            // As in DonnerLotCourant, the value is returned whatever the check says.
            CheckBusinessResult(businessResult);
            return businessResult.Value;
        }
        #endregion Methodes privées

        #region Lookup
        /// <summary>
        /// Cette méthode permet de mapper
        /// produit avec le filtre: le but est d'avoir
        /// une propriété SocieteId à jour dans PF filtre produit 
        /// (c'est à cette stade que la SocieteCourante détermine la valeur)
        /// </summary>
        /// <param name="filtre">Filtre produit</param>
        public void FiltrerListeProduits(ProduitListeFilter filtre)
        {
            // Les champs du filtre sont mis avec leurs valeurs par défaut (remplissage des combos : chais/pupitre...)
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(filtre);

            // The filter combines the line's company and depot, the inventory's article type and
            // two flags: whether this is the vat software and whether the ERP module is active. It
            // therefore needs Initialiser to have run.
            InventaireRules.InitialiserProduitListeFilter(filtre, CurrentItem.UpdatingEntity.SocieteId,
                                                          CurrentItem.UpdatingEntity.DepotId,
                                                          _inventaire.TypeArtInventaireId,
                                                          InfosAppliUIContext.DefaultContext.EstLogicielCuve,
                                                          InfosDossierUIContext.DefaultContext.PossedeModuleERPActif);

        }
        /// <summary>
        /// The lookup handler and the public FiltrerListeProduits share the same filtering, so both
        /// apply the same defaults and restrictions.
        /// </summary>
        private void LookupProduit_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            FiltrerListeProduits(e.Params);
        }
        #endregion
        #region Implementation de IInventaireRulesDataProvider
        /// <summary>
        /// Visibilité de la colonne 'Depot'.
        /// </summary>
        public Visibility DepotRightType
        {
            get
            {
                // Despite its name this returns a Visibility, worked out from the whole inventory,
                // not a RightType.
                return InventaireUIRules.DonnerVisibiliteDepotInventaireDetail(_inventaire);
            }
        }

        /// <summary>
        /// Propriète 'Produit'.
        /// </summary>
        [DependOn("CurrentItem.DepotId")]
        public RightType ProduitRightType
        {
            get
            {
                // Product access depends only on the line's depot, hence the single DependOn on
                // DepotId.
                return InventaireRules.DonnerAccessibiliteProduit(CurrentItem.UpdatingEntity.DepotId, false);
            }
        }




        /// <summary>
        /// Propriète 'Emplacement'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        [DependOn("CurrentItem.DepotId")]
        public RightType EmplacementRightType
        {

            get
            {
                // When the location field is not visible in the commercial settings it is
                // disabled, whatever the line holds.
                if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Emplacement).Visible)
                {
                    return InventaireUIRules.DonnerAccessibiliteEmplacement(CurrentItem);
                }
                else
                {
                    return RightType.Disabled;
                }
            }
        }

        /// <summary>
        /// Propriète 'Détention droit'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        [DependOn("CurrentItem.DepotId")]
        public RightType DetentionDroitRightType
        {
            get
            {
                // Starts as Disabled and becomes Forced only at the end of the full chain below;
                // this getter never returns Enabled.
                var rightType = RightType.Disabled;

                // The chain requires the wine software and a Stock article-type inventory. It then
                // needs a depot-company link carrying a fiscal entity, that entity found, its
                // region settings found, and a Récoltant declarant status.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole
                    && _inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Stock)
                {
                    var businessResult = new BusinessResult();

                    // The depot-company link is looked up by the line's company and depot, which
                    // is why the property depends on DepotId.
                    DepotSociete depotSoc = this.StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(CurrentItem.SocieteId, CurrentItem.DepotId, out businessResult);

                    this.ThrowBusinessResult(businessResult);

                    if (depotSoc != null && !GuidHelper.IsNullOrEmpty(depotSoc.EntrFiscId))
                    {
                        BusinessResult browserFactory = new BusinessResult();

                        EntrFisc entrFiscCourante = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(depotSoc.EntrFiscId.Value, out browserFactory);

                        this.ThrowBusinessResult(browserFactory);

                        if (entrFiscCourante != null)
                        {
                            // Region settings are looked up from the fiscal entity's ParamRegionId
                            // together with the entity's own Id.
                            ParamRegion paramRegionCourant = ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(entrFiscCourante.ParamRegionId, entrFiscCourante.Id);

                            if (paramRegionCourant != null && entrFiscCourante.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
                            {
                                BusinessResult res = new BusinessResult();
                                // The whole VinAlc list is loaded on each evaluation and only
                                // passed to VinAlcRules.EstPaiementMiseBt.
                                var lstVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out res).ToList();
                                this.ThrowBusinessResult(res);
                                //On affiche la colonne Detention que pour les entreprises qui ont un article avec une unité de conditionnement en hL, s'il y'a aucun des article existant n'a pas étè mis en bt la colonne sera pas affichée
                                if (EntrFiscRules.AfficherColonneDetention(entrFiscCourante, VinAlcRules.EstPaiementMiseBt(lstVinAlc)))
                                {
                                    rightType = RightType.Forced;
                                }
                            }
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Propriète 'Millésime'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public RightType MillesimeRightType
        {
            get
            {
                // A Valeur inventory has no vintage to enter, so the field is disabled before the
                // visibility setting is even read.
                if (_inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Valeur)
                {
                    return RightType.Disabled;
                }
                else
                {
                    if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible)
                    {
                        return InventaireUIRules.DonnerAccessibiliteMillesime(CurrentItem);
                    }
                    else
                    {
                        return RightType.Disabled;
                    }
                }




            }
        }

        /// <summary>
        /// Propriète 'Cuvée'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public RightType CuveeRightType
        {
            get
            {
                var rightType = RightType.Enabled;
                BusinessResult busResult;
                // Every cuvée is fetched just to count them, on each evaluation; the business
                // result is thrown only after the count.
                int nbCuvees = InstanceFor<CuveeUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<CuveeUIService, Guid, Cuvee>.DefaultDescription).DonnerListe(out busResult).Count();

                ThrowBusinessResult(busResult);

                // Order of cases: a Valeur inventory gives Disabled, no cuvées at all gives
                // Disabled, otherwise Enabled. Example: cuvées exist and the product is bulk
                // wine/alcohol whose family has StockDetailCuvee, which gives Forced. The same
                // line with a bottled product stays Enabled.
                if (_inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Valeur)
                {
                    rightType = RightType.Disabled;
                }
                else if (nbCuvees > 0)
                {
                    // If the product, family or VinAlc is missing, the field stays Enabled so the
                    // cuvée can still be entered.
                    if (CurrentItem.Produit != null && CurrentItem.Famille != null && CurrentItem.VinAlc != null)
                    {
                        if (Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) && CurrentItem.Famille != null && CurrentItem.Famille.StockDetailCuvee)
                        {
                            rightType = RightType.Forced;
                        }
                    }
                    else
                    {
                        rightType = RightType.Enabled;
                    }
                }
                else
                {
                    rightType = RightType.Disabled;
                }

                return rightType;
            }
        }


        /// <summary>
        /// Propriète 'Conditionnement'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public RightType ConditionnementRightType
        {
            get
            {
                // With no product the field is Enabled. Example outcomes: COMMERCIALISABLE or
                // CAPSULE stays Enabled, PRODUIT_DERIVE gives Disabled, and any other product type
                // gives Forced.
                var rightType = RightType.Enabled;
                if (this.CurrentItem.Produit != null)
                {
                    if (!Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE) && !Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE) && !Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE))
                    {
                        rightType = RightType.Forced;
                    }
                    else if (Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE))
                    {
                        rightType = RightType.Disabled;
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Propriète 'Etat fiscal'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public RightType EtatFiscalRightType
        {
            get
            {
                // A Valeur inventory or hidden alcohol settings give Disabled. With the settings
                // visible it is Forced for a product with a VinAlc that is not bulk wine/alcohol,
                // and Enabled otherwise.
                var rightType = RightType.Enabled;
                if (_inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Valeur)
                {
                    rightType = RightType.Disabled;
                }
                else
                {
                    if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Alcool).Visible)
                    {
                        if (CurrentItem.Produit != null && CurrentItem.VinAlc != null && !Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC))
                        {
                            rightType = RightType.Forced;
                        }
                    }
                    else
                    {
                        rightType = RightType.Disabled;
                    }
                }
                return rightType;
            }
        }

        /// <summary>
        /// Propriète 'Lot'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        [DependOn("CurrentItem.LookupDateTirageRightType")]
        [DependOn("CurrentItem.TypeCommercialisationRightType")]
        [DependOn("CurrentItem.CondiProduitId")]
        public RightType LotRightType
        {
            get
            {
                var rightType = RightType.Enabled;

                //on force lors de la saisie par lecteur que le droit sur la zone lot soit activé
                if (CurrentItem.LookupDateTirageRightType == RightType.Forced)
                {
                    return RightType.Enabled;
                }

                // The lot field is considered when lots are visible in the commercial settings or
                // the standalone cellar-register module is active; otherwise it ends Disabled.
                if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Lot).Visible
                    ||
                    InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    // With no product yet, the field stays Enabled.
                    if (CurrentItem.Produit != null)
                    {
                        var estVac = Equals(CurrentItem.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);

                        // The first branch covers ERP dossiers whose conditioning is Loge. There a
                        // non-bulk product with IndicationLot, or a bulk product whose family has
                        // LotObligatoireTireBouche, forces the lot before the tirage and
                        // GestionStockLot cases are tried.
                        if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif
                            && CurrentItem.CondiProduit != null
                            && CurrentItem.CondiProduit.Loge)
                        {
                            // Example: ERP active, conditioning Loge, non-bulk product with
                            // IndicationLot true gives Forced. The same product with IndicationLot
                            // and GestionStockLot false gives Disabled.
                            if ((!estVac && CurrentItem.Produit.IndicationLot)
                                ||
                                (estVac && CurrentItem.Famille != null && CurrentItem.Famille.LotObligatoireTireBouche))
                            {
                                rightType = RightType.Forced;
                            }
                            else if (estVac
                                     && Equals(CurrentItem.UniteStockId, StockCst.UniteStockCode.Quantite) && CurrentItem.Famille != null && CurrentItem.Famille.StockDetailTireBouche)
                            {
                                rightType = RightType.Forced;
                            }
                            else if (CurrentItem.Produit.GestionStockLot)
                            {
                                rightType = RightType.Forced;
                            }
                            else
                            {
                                rightType = RightType.Disabled;
                            }
                        }
                        else if (estVac
                                 && Equals(CurrentItem.UniteStockId, StockCst.UniteStockCode.Quantite) &&
                                 CurrentItem.Famille != null && CurrentItem.Famille.StockDetailTireBouche)
                        {
                            rightType = RightType.Forced;
                        }
                        else if (CurrentItem.Produit.GestionStockLot)
                        {
                            rightType = RightType.Forced;
                        }
                        else
                        {
                            rightType = RightType.Disabled;
                        }

                        // The result is then narrowed by the line's own
                        // TypeCommercialisationRightType, keeping whichever of the two
                        // RightTypeHelper judges more restrictive. This is why the property
                        // depends on TypeCommercialisationRightType.
                        rightType = RightTypeHelper.GetMoreRestritive(rightType, CurrentItem.TypeCommercialisationRightType);
                    }
                }
                else
                {
                    rightType = RightType.Disabled;
                }


                return rightType;
            }
        }        

        /// <summary>
        /// Propriète 'Quantité inventaire'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public RightType QtInventaireRightType
        {
            get
            {
                // Quantity access is decided entirely by InventaireUIRules from the current item.
                return InventaireUIRules.DonnerAccessibiliteQtInventaire(CurrentItem);
            }
        }

        /// <summary>
        /// Propriète 'Degré d'inventaire'.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        [DependOn("CurrentItem.CondiProduitId")]
        public RightType DegreInventaireRightType
        {
            get
            {
                // Starts as Disabled. A strong alcohol that is not Loge is always Forced; the
                // other alcohol cases depend on the stock parameters below.
                var rightType = RightType.Disabled;

                if (CurrentItem.Produit != null && CurrentItem.EstAlcoolFortNonLoge)
                {
                    rightType = RightType.Forced;
                }
                else if (CurrentItem.Produit != null)
                {
                    // Missing stock parameters count as a match. Otherwise this needs tirage stock
                    // management without per-article management, together with automatic stock for
                    // conditioned wine by cuvée.
                    if (ParametreStock == null || ((!ParametreStock.UtilArtGererStockTirBou && ParametreStock.GestStockTirBou) && ParametreStock.AutoStockVinCondiCuvee))
                    {
                        // Example: GestStockTirBou true, UtilArtGererStockTirBou false,
                        // AutoStockVinCondiCuvee true, and a VinAlc concerned by pure alcohol,
                        // which gives Forced. A missing TypeVinAlcId is passed as the enum
                        // default.
                        if (CurrentItem.VinAlc != null && VinAlcRules.EstConcerneParAlcoolPur(CurrentItem.VinAlc.TypeVinAlcId.GetValueOrDefault(), CurrentItem.VinAlc.QualiteAlcId, CurrentItem.VinAlc.DematLibelleFiscal))
                        {
                            rightType = RightType.Forced;
                        }
                    }
                }
                return rightType;
            }
        }

        /// <summary>
        /// Commercialisation type access: Disabled without a VinAlc or without a cellar-register
        /// module, Enabled when the product is not in a Champagne RCA context or that check fails.
        /// In an RCA context it is Forced, then combined with the item's own
        /// TypeCommercialisationRightType.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        [DependOn("CurrentItem.TypeCommercialisationRightType")]
        [DependOn("CurrentItem.CondiProduitId")]
        public RightType TypeCommercialisationRightType
        {
            get
            {
                var rightType = RightType.Disabled;
                if (CurrentItem.VinAlc != null)
                {
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        // The appellation stays null when the VinAlc has no appellation id or the
                        // fetch fails. DonnerINAOAppellationCourant instead returns the Value
                        // after a failed check.
                        INAOAppellation inaoAppellationCourant = null;
                        if (CurrentItem.VinAlc.InaoAppelationId.HasValue)
                        {
                            var inaoAppellationCourantResult = InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(CurrentItem.VinAlc.InaoAppelationId.Value);
                            if (CheckBusinessResult(inaoAppellationCourantResult))
                            {
                                inaoAppellationCourant = inaoAppellationCourantResult.Value;
                            }
                        }

                        var produitEstContexteChampagneRca = ProduitRules.EstProduitContexteChampagneRCA(CurrentItem.Produit, CurrentItem.VinAlc, inaoAppellationCourant, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, CurrentItem.CondiProduit);
                        if (CheckBusinessResult(produitEstContexteChampagneRca) && produitEstContexteChampagneRca.Value)
                        {
                            rightType = RightType.Forced;
                            // Forced is combined with the current item's own commercialisation
                            // right, keeping the more restrictive of the two.
                            return RightTypeHelper.GetMoreRestritive(rightType, CurrentItem == null ? RightType.Forced : CurrentItem.TypeCommercialisationRightType);
                        }
                        else
                        {
                            return RightType.Enabled;
                        }
                    }
                }
                    // Reached only when there is no VinAlc or no register module is active, so the
                    // value is still Disabled here.
                    return rightType;
            }
        }
        #endregion Implementation de IInventaireRulesDataProvider

        #region Implementation de IDetailInventaireRuleDataProvider
        /// <summary>
        /// Renvoi le résultat d'exécution perssonalisé.
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <returns>Produit.</returns>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            var businessResult = new BusinessResult<Produit>();

            // An empty or null id returns a new, empty result without calling the product service.
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                businessResult = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(produitId);
            }

            return businessResult;
        }

        /// <summary>
        /// Retourne le type de l'inventaire.
        /// </summary>
        /// <returns>Type d'inventaire.</returns>
        public StockCst.TypeInventaireEnum DonnerTypeInventaire()
        {
            // Reads the parent inventory, so Initialiser must have run first.
            return _inventaire.TypeInventaireId;
        }

        /// <summary>
        /// Donne le Lot par son Id
        /// </summary>
        /// <param name="lotId">Identifiant du lot.</param>
        /// <returns>Lot.</returns>
        public BusinessResult<Lot> DonnerLot(Guid? lotId)
        {
            // For a null or empty lot id an empty result is returned and no service is called.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).LotUIService.DonnerElement(lotId.Value);
            }

            return new BusinessResult<Lot>();
        }

        /// <summary>
        /// Donne l'EntrFisc par son Id
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entreprise fiscale.</param>
        /// <returns>EntrFisc.</returns>
        public BusinessResult<EntrFisc> DonnerEntrFisc(Guid? entrFiscId)
        {
            // Same pattern as DonnerLot: no service call for a null or empty fiscal-entity id.
            if (!GuidHelper.IsNullOrEmpty(entrFiscId))
            {
                return InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(entrFiscId.Value);
            }

            return new BusinessResult<EntrFisc>();
        }

        /// <summary>
        /// Donne le ParamRegion par son Id
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entreprise fiscale.</param>
        /// <returns>ParamRegion.</returns>
        public BusinessResult<ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId)
        {
            // The fiscal entity is loaded first because its ParamRegionId is needed for the region
            // lookup.
            var entrFisc = this.DonnerEntrFisc(entrFiscId);
            if (CheckBusinessResult(entrFisc) && entrFisc.Value != null)
            {
                var paramRegion = InstanceFor<ParamRegionUIService>(ParamRegionUIService.DefaultDescription).DonnerElementParEntrFisc(entrFisc.Value.ParamRegionId, entrFiscId.Value);
                // Only the value is wrapped in a new result, with no messages from the region
                // lookup; a null region gives a result whose Value is null.
                return new BusinessResult<ParamRegion>() { Value = paramRegion };
            }

            // Also returned when the fiscal entity fails the check or is not found.
            return new BusinessResult<ParamRegion>();
        }
        #endregion
    }
}
