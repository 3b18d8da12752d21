/*
 * Runs the entry screen for cellar sales registers: the constructor hooks the manager's
 * navigation, selection, save, delete and command events and then starts on a new item.
 * OnInitialized loads the reference data in one batch before it computes LotVisibility. Navigation
 * loads a register by id, preloads its products and makes it the current item. Save and delete go
 * through IRegistreCaveVenteService, and only a successful call changes the navigation list. The
 * remaining properties work out column rights and visibility from dossier settings, and only the
 * detention-rights flag is cached after its first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles.FenetreEdition;
using Lanlavik.GC.Common.RegroupementControle;
using Lanlavik.GC.Common.Secteur;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UIData;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieMouvementStock;
using Lanlavik.GC.GestionCom.Stock.SaisieMouvementStock.FenetreEdition;
using Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente;
using Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente.FenetreEdition;
using Lanlavik.ServiceModel.GestionCom.Stock;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de saisie pour les registres de cave de vente.
    /// </summary>
    public class SaisieRegistreCaveVenteModule : SaisieMetierUIItemModule<RegistreCaveVenteUI, SaisieRegistreCaveVente.RegistreCaveVenteUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
    {
        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe SaisieRegistreCaveVenteModule.
        /// </summary>
        public SaisieRegistreCaveVenteModule()
            : base(true)
        {
            // Ties the navigation list to this entry type and gives it a localized label, so the
            // list only deals with headers of this kind.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.RegistreCaveVente;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveVenteForm.Commentaire");

            #region Initialisation des événements

            // The handlers are attached before Manager.Add, so any event raised while the first
            // item is being created already reaches them.
            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            #endregion

            // The module opens on a new, empty item instead of one loaded from the list.
            Manager.Add();
        }

        #endregion // Constructeurs

        /// <summary>
        /// Gestion de la commande binding sur le module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Hands the command bindings to the base class's standard business-entry bindings
            // without adding any of its own.
            CommandBindingSaisieMetier(e);
        }

        public override string CodeFonctionnaliteConsultation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteedition
        {
            get { return string.Empty; }
        }

        public override int NrPieceSaisieMetier
        {
            // The piece number is given by the service on save, and Manager_SaveExecuted copies it
            // back onto the current item after each successful save.
            get { return CurrentItem.RegistreCaveVente.NrPiece.Value; }
        }

        /// <summary>
        /// Retourne le type de saisie métier du module
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.RegistreCaveVente; }
        }

        /// <summary>
        /// The base initialization runs first. The reference-data services then register with the
        /// GestionComDataProvider, a single ChargerDonneesRef call loads them all, and only after
        /// that is LotVisibility worked out.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            GestionComDataProvider ComDp = InstanceFor<GestionComDataProvider>();
            StockDataProvider StockDp = InstanceFor<StockDataProvider>();
            ProduitDataProvider ProduitDp = InstanceFor<ProduitDataProvider>();
            ParametreComptaMatDataProvider ParametreComptaMatDp = InstanceFor<ParametreComptaMatDataProvider>();

            // Empties the provider's cached list queries before the new reference loads are
            // registered, so this batch holds only what is added below.
            ComDp.ViderRequetesCacheListe();

            StockDp.DepotUIService.AjouterDonneesRefACharger(ComDp);
            StockDp.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(ComDp);
            StockDp.EmplacementUIService.AjouterDonneesRefACharger(ComDp);
            // Stock parameters are registered as a cached query, unlike the other services, which
            // are registered as reference data to load.
            StockDp.ParamStockUIService.AjouterRequeteCache(ComDp);
            StockDp.DepotSocieteUIService.AjouterDonneesRefACharger(ComDp);
            StockDp.NotionCuveeUIService.AjouterDonneesRefACharger(ComDp);
            StockDp.UniteStockUIService.AjouterDonneesRefACharger(ComDp);

            ProduitDp.FamArtUIService.AjouterDonneesRefACharger(ComDp);
            ProduitDp.ConditionnementUIService.AjouterDonneesRefACharger(ComDp);

            ParametreComptaMatDp.VinAlcUIService.AjouterDonneesRefACharger(ComDp);
            ParametreComptaMatDp.EntrFiscUIService.AjouterDonneesRefACharger(ComDp);
            ParametreComptaMatDp.MillesimeUIService.AjouterDonneesRefACharger(ComDp);
            ParametreComptaMatDp.EtatFiscalLogeUIService.AjouterDonneesRefACharger(ComDp);

            BusinessResult bResult;
            // One call loads every source registered above. A failed result is reported by
            // CheckBusinessResult, but the method still goes on to work out LotVisibility.
            ComDp.ChargerDonneesRef(out bResult);

            CheckBusinessResult(bResult);

            //Gestion du Nr Lot visibilité
            LotVisibility = DeterminerLotVisibility();
        }

        #region GESTION DES ÉVÉNEMENTS CONCERNANT LES OPÉRATIONS ADD/UPDATE/DELETE

        /// <summary>
        /// Deletes the shown register by its id. The list entry is removed only when the service
        /// succeeds, and a failure sets e.Success to false so the manager knows. With no current
        /// entity nothing happens and e.Success is left unchanged.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CurrentEntity != null)
            {
                BusinessResult oBResult = base.ServiceFor<IRegistreCaveVenteService>().SupprimerParId(CurrentItem.RegistreCaveVente.Id);
                if (CheckBusinessResult(oBResult))
                {
                    Manager.SupprimerElementCourant();
                }
                else
                {
                    //Si la suppression a echoue on met le flag d'execution a false
                    e.Success = false;
                }
            }
        }

        /// <summary>
        /// Runs only if the earlier save stage succeeded. The pending entity is sent to the
        /// service, the saved entity becomes a list header, and that header is added to or updated
        /// in the list depending on the item's state. Values made by the service are then copied
        /// back onto the current item.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                IRegistreCaveVenteService service = base.ServiceFor<IRegistreCaveVenteService>();
                BusinessResult<RegistreCaveVente> result = service.Sauver(CurrentItem.RegistreCaveVente.UpdatingEntity);
                e.Success = CheckBusinessResult(result);

                if (e.Success)
                {
                    EnteteMvtListe entete = EnteteMvtTransformation.EnteteMvtVersEnteteMvtListe(result.Value, result.Value.Commentaire, result.Value.Id);
                    // The item's added or modified state decides between adding a row and updating
                    // one. An item that is neither gets no list update, although its
                    // service-assigned values are still copied.
                    if (CurrentItem.IsAdded)
                    {
                        Manager.AjouterElement(entete);
                    }
                    else if (CurrentItem.IsModified)
                    {
                        Manager.ModifierElement(entete);
                    }

                    // Copies the piece number, the linked movement ids and the system date from
                    // the saved entity through SetValueWithoutEdit rather than through the
                    // ordinary setters.
                    CurrentItem.RegistreCaveVente.SetValueWithoutEdit(RegistreCaveVenteView.NrPieceProperty, result.Value.NrPiece);
                    CurrentItem.RegistreCaveVente.SetValueWithoutEdit(RegistreCaveVenteView.MvtComptaMatIdProperty, result.Value.MvtComptaMatId);
                    CurrentItem.RegistreCaveVente.SetValueWithoutEdit(RegistreCaveVenteView.MvtStockIdProperty, result.Value.MvtStockId);
                    CurrentItem.RegistreCaveVente.SetValueWithoutEdit(RegistreCaveVenteView.DtSystemeProperty, result.Value.DtSysteme);
                }
            }
        }

        #endregion

        /// <summary>
        /// Marks as selected the list row whose id matches the register now shown, so the list
        /// follows the current item.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            if (GuidHelper.IsEqual(e.Entity.Id, CurrentItem.RegistreCaveVente.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Loads the chosen register by id, preloads the products of its detail lines, and makes it
        /// current only if both steps succeed. If the first load fails, e.Sucess is set to false.
        /// If only the product preload fails, the current item does not move and e.Sucess is left
        /// as it was.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            IRegistreCaveVenteService service = base.ServiceFor<IRegistreCaveVenteService>();

            BusinessResult<RegistreCaveVente> result = service.ChargerParId(e.Entity.Id);
            if (CheckBusinessResult(result))
            {
                //Chargement du cache
                if (result.Value.ListeVenteRegistreCaveDetail != null)
                {
                    BusinessResult oBResultProduit;
                    ProduitRequetesCache cache = new ProduitRequetesCache();
                    foreach (RegistreCaveVenteDetail detail in result.Value.ListeVenteRegistreCaveDetail)
                    {
                        // A linear search keeps each product id once. For example, detail lines
                        // for products A, B, A give two cache requests, one for A and one for B.
                        if (cache.ProduitRequeteCache.FirstOrDefault(x => GuidHelper.IsEqual(x.CleTechnique, detail.ProduitDetail.Id)) == null)
                        {

                            cache.ProduitRequeteCache.Add(new ProduitRequeteCache { CleTechnique = detail.ProduitDetail.Id });
                            // The list cache key is built from a ProduitListe that carries only
                            // the product id.
                            cache.ProduitsListeRequeteCache.Add(new ProduitListeRequeteCache() { CleTechnique = EntityKey.Create(new ProduitListe { Id = detail.ProduitDetail.Id }) });
                        }
                    }
                    InstanceFor<ProduitDataProvider>().ChargerCache(cache, out oBResultProduit);

                    // Merging puts the product-loading result into the register result, so the
                    // check below fails if either step failed.
                    result.Merge(oBResultProduit);
                }
                if (CheckBusinessResult(result))
                {
                    RegistreCaveVenteUI oRegistreCaveVenteUI = new RegistreCaveVenteUI()
                    {
                        RegistreCaveVente = result.Value
                    };
                    Manager.MoveCurrentTo(oRegistreCaveVenteUI);
                }
            }
            else
            {
                e.Sucess = false;
            }
        }

        #region Paramètres et renseignements pour l'édition Fenetre

        /// <summary>
        /// Recupere les codes de la fonctionnalité et du fenetrage d'écran ainsi que l'identifiant du formulaire par défaut.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // Only the window id is set. The feature code and layout fields of EtatFenetre
                // keep their defaults.
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.SaisieRegistreCave };
            }
        }

        #endregion

        #region "Terme Cuvée selon le dossier"

        /// <summary>
        /// Retourne le terme cuvée 
        /// </summary>
        public string TermeCuvee
        {
            get
            {
                BusinessResult oBResult;
                // The cuvée term is looked up on every read, using the dossier's NotionCuvee
                // setting. If the lookup fails, an empty string is returned instead.
                string sNotionCuvee = InstanceFor<NotionCuveeUIService>().GetNotionCuveeResLocale(
                                            "GestionCom.Stock.SaisieCuvee", "Notion", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee,
                                            out oBResult);
                if (!CheckBusinessResult(oBResult))
                {
                    sNotionCuvee = string.Empty;
                }

                return sNotionCuvee;
            }
        }

        #endregion "Terme Cuvée selon le dossier"

        /// <summary>
        /// Prefers the depot of the detail line selected in the grid and falls back to the
        /// register's own depot when no line is selected. Returns Guid.Empty when there is no
        /// current item.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                if (CurrentItem != null)
                {
                    if (CurrentItem.RegistreCaveVente != null &&
                        CurrentItem.RegistreCaveVente.ListeVenteRegistreCaveDetail != null &&
                        CurrentItem.RegistreCaveVente.ListeVenteRegistreCaveDetail.CurrentItem != null)
                    {
                        return CurrentItem.RegistreCaveVente.ListeVenteRegistreCaveDetail.CurrentItem.DepotId;
                    }
                    return CurrentItem.RegistreCaveVente.DepotId;
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Returns the register's company, or Guid.Empty when there is no current item.
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                if (CurrentItem != null)
                {
                    return CurrentItem.RegistreCaveVente.SocieteId;
                }
                return Guid.Empty;
            }
        }

        #region Gestion visibilité et droit sur les colonnes grille

        public static Rights.RightType LotRightType
        {
            get
            {
                VisibiliteGestionComEnum visibilite = VisibiliteGestionComEnum.Lot;
                // The lot column's right comes from the Lot visibility setting. This property is
                // static and does not depend on the current register.
                return VisibiliteGestionComUIService.DonnerVisibiliter(visibilite).Visible.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Unit prices can be edited only when stock parameters load and have stock valuation
        /// switched on. A failed load, missing parameters, or valuation switched off all hide the
        /// column.
        /// </summary>
        public Rights.RightType PrixUnitaireRightType
        {
            get
            {
                StockDataProvider oStockDataProvider = InstanceFor<StockDataProvider>();
                BusinessResult<ParamStock> oBResult = oStockDataProvider.ParamStockUIService.DonnerElement();
                if (CheckBusinessResult(oBResult))
                {
                    return (oBResult.Value != null && oBResult.Value.ValorisationStock ? Rights.RightType.Modify : Rights.RightType.Hidden);
                }
                return Rights.RightType.Hidden;
            }
        }

        /// <summary>
        /// Renvoie les droits sur la cuvée (masquage ou non).
        /// </summary>
        public static Rights.RightType CuveeRightType
        {
            get { return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Cuvee).VisibilityToRightType(); }
        }

        /// <summary>
        /// Renvoie les droits sur le dépôt (masquage ou non).
        /// </summary>
        public static Rights.RightType DepotRightType
        {
            get { return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot).VisibilityToRightType(); }
        }

        /// <summary>
        /// Renvoie les droits sur l'emplacement (masquage ou non).
        /// </summary>
        public static Rights.RightType EmplacementRightType
        {
            get { return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Emplacement).VisibilityToRightType(); }
        }

        /// <summary>
        /// Renvoie les droits sur la société (masquage ou non).
        /// </summary>
        public static Rights.RightType SocieteRightType
        {
            get { return VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.Societe).VisibilityToRightType(); }
        }

        /// <summary>
        /// Null until EstVisibleDetentionDroit is first read, and after that it holds the answer
        /// for the life of the module.
        /// </summary>
        private bool? _estVisibileDetentionDroit;

        /// <summary>
        /// Indique si une des colonnes de l'entreprise fiscale activé fait apparaitre les colonnes des détention de droits.
        /// </summary>
        /// <value>
        ///   <c>true</c> si [est visibile detention droit]; sinon, <c>false</c>.
        /// </value>
        public bool EstVisibleDetentionDroit
        {
            get
            {
                // Worked out only once. Later reads return the cached value even if the fiscal
                // settings change.
                if (!_estVisibileDetentionDroit.HasValue)
                {
                    EntrFiscUIService oEntrFiscUIService = InstanceFor<EntrFiscUIService>();

                    BusinessResult<IEnumerable<EntrFisc>> oListeEntrFiscResult = oEntrFiscUIService.DonnerListeVisible();
                    BusinessResult<IEnumerable<VinAlc>> oVinAlcResult = InstanceFor<VinAlcUIService>().DonnerListe();
                    if (CheckBusinessResult(oListeEntrFiscResult) && CheckBusinessResult(oVinAlcResult))
                    {
                        List<VinAlc> oListVinAlc = oVinAlcResult.Value.ToList();
                        foreach (EntrFisc oEntrFisc in oListeEntrFiscResult.Value)
                        {
                            // The second argument is true when the VinAlc rules report
                            // bottling-time payment for the full list, or when this fiscal entity
                            // forces CRD exit type 1. The first visible fiscal entity whose rule
                            // accepts it sets the flag and ends the loop.
                            if (EntrFiscRules.AfficherColonneDetention(oEntrFisc, VinAlcRules.EstPaiementMiseBt(oListVinAlc) ||
                                 oEntrFisc.TypeSortieForceCRD == ParametreCst.TypeSortieCRD.TypeSortieForceCRD1))
                            {
                                _estVisibileDetentionDroit = true;
                                break;
                            }
                        }
                    }
                    // Reached when either service failed or no fiscal entity matched. False is
                    // cached in both cases, so a failed load is not tried again.
                    if (_estVisibileDetentionDroit == null)
                    {
                        _estVisibileDetentionDroit = false;
                    }
                }
                return _estVisibileDetentionDroit.Value;
            }
        }

        public Visibility MillesimeVisibility
        {
            get
            {
                // Recomputed on every read. The column is visible when at least one VinAlc has the
                // vintage flag, and it collapses on a failed load, a null list or an empty list.
                VinAlcUIService oVinAlcUIService = InstanceFor<VinAlcUIService>();
                BusinessResult<IEnumerable<VinAlc>> oVinAlcResult = oVinAlcUIService.DonnerListe();
                if (CheckBusinessResult(oVinAlcResult))
                {
                    if (oVinAlcResult.Value != null)
                    {
                        if (oVinAlcResult.Value.Any(vinAlc => vinAlc.Millesime))
                        {
                            return Visibility.Visible;
                        }
                    }
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility DegreAlcoolFortVisibility
        {
            get
            {

                // Both the compta-mat setting for the strong-alcohol degree and an active
                // standalone cellar-register module are needed for the column to show.
                return BoolToVisibility(VisibiliteComptaMatUIService.DonnerVisibiliter(ComptaMat.VisibiliteComptaMatEnum.DegreAlcoolFort).Visible
                                        && UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
            }
        }

        /// <summary>
        /// Has a public setter and is given its value by OnInitialized, once the reference data has
        /// loaded.
        /// </summary>
        public Visibility LotVisibility { get; set; }

        /// <summary>
        /// Works in two steps. First it checks whether the champagne VinAlc entries use custom lot
        /// management. Only if they do not, it loads the article families tied to champagne, or
        /// wine meant for champagne, and checks them for mandatory lot management. When the first
        /// step is true, the article families are never loaded.
        /// </summary>
        private Visibility DeterminerLotVisibility()
        {
            bool estChampagneOuPourElaborationChampagne = false;
            bool estChampagne = false;

            BusinessResult<IEnumerable<VinAlc>> oVinAlcResult = InstanceFor<VinAlcUIService>().DonnerListe();
            if (CheckBusinessResult(oVinAlcResult) && oVinAlcResult.Value != null)
            {
                estChampagne = VinAlcRules.EstFamillesGestionDeLotPersonnalise(oVinAlcResult.Value.DonnerListeSelonAppellationINAO(VinAlcRules.EstChampagne, true));
                if (!estChampagne)
                {
                    BusinessResult<IEnumerable<FamArt>> oFamArtResult = InstanceFor<FamArtUIService>().DonnerListe();
                    if (CheckBusinessResult(oFamArtResult) && oFamArtResult.Value != null)
                    {
                        IEnumerable<VinAlc> listOfChampenoiseVinAlc = oVinAlcResult.Value.DonnerListeSelonAppellationINAO(VinAlcRules.EstChampagneOuPourElaborationChampagne, false);
                        estChampagneOuPourElaborationChampagne = FamArtRules.EstFamilleGestionDeLotObligatoire(FamArtRules.DonnerListeFamArtSelonListeVinAlc(oFamArtResult.Value, listOfChampenoiseVinAlc));
                    }
                }
            }

            // Either condition is enough to make the column visible, and the result goes through
            // BoolToVisibility. A failed VinAlc load leaves both flags false.
            return BoolToVisibility(estChampagne || estChampagneOuPourElaborationChampagne);
        }
        #endregion
    }
}
