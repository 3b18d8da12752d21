/*
 * Runs the harvest (récolte) entry screen: it builds a new harvest whose detail lines come from
 * the visible bulk wine/alcohol article families, loads a harvest picked in the navigation list,
 * and saves or deletes it through ISaisieRecolteService. Handlers on the date, depot, company and
 * product properties recompute each line's VCI-to-distribute volume and lot. They read a reference
 * harvest held in RecolteVCIManager, keyed by depot, company and the campaign start date from
 * SimulerDtDebutCampagne. Saving first strips empty lines, copies VinAlc data and the vintage onto
 * the entity and rebuilds manipulations, then creates missing vintage characteristics and updates
 * cost prices. Static view commands open the VCI regularisation, VCI entry, manipulations and help
 * dialogs and merge their results into the current item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using static Lanlavik.GC.GestionCom.Produits.ProduitCst;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolte;
using ParamSaisieRecolteVCIUI = Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.ParamSaisieRecolteVCIUI;
using Lanlavik.GC.Produits.Parametre;
using Lanlavik.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;
using Manipulation = Lanlavik.GC.ComptaMat.Parametre.Manipulation;
using KindsCommon = Lanlavik.GC.Common.BusinessErrorKindsCommon;
using KindsGestionCom = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using ResCommon = Lanlavik.GC.Common.BusinessErrorResCommon;
using ResGestionCom = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Représente le module de l'écran de saisie d'une récolte.
    /// </summary>
    public class SaisieRecolteModule : SaisieMetierUIItemModule<Recolte, RecolteView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        /// <see cref="DtProperty_Changing"/>.
        private bool estChangementDateAvecChargementVCI;

        /// <summary>
        /// Lazily filled by MillesimeListe from the vintage service. Vintages for a new harvest
        /// year are appended here without being saved, and SauverCreerMillesime sets the field back
        /// to null so the next read reloads the list.
        /// </summary>
        private List<Lanlavik.GC.ComptaMat.Parametre.Millesime> _millesimeListe;

        /// <summary>
        /// Filled once by InitialiserParametres in the constructor. AjouterListeManipulation walks
        /// it to build one selectable ManipulationView per known manipulation.
        /// </summary>
        private List<Manipulation> _manipulationListe;

        /// <summary>
        /// Accumulates manipulation views across calls to AjouterListeManipulation, at most one per
        /// vintage, VinAlc and manipulation id. CancelEditInternal swaps it for a new empty list.
        /// </summary>
        private List<ManipulationView> _manipulationViewListe;

        /// <summary>
        /// Created on first use by FournisseurDonnee with this module as argument, then reused by
        /// every ExoComptaNegociant read.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// Loaded on first read of ParamStock; its ValorisationStock flag decides both the unit
        /// price column visibility and whether cost prices are pushed after a save.
        /// </summary>
        private ParamStock _paramStock;

        /// <summary>
        /// Backing field of GestionVsiVci; the setter raises a change only when the value differs,
        /// which the visibility properties declared with DependOn on it rely on.
        /// </summary>
        private bool _gestionVsiVci;

        /// <summary>
        /// Backing field of GestionReserve, written once in the constructor and exposed through
        /// ReserveVisibilite.
        /// </summary>
        private bool _gestionReserve;

        /// <summary>
        /// Rechargement des VCI
        /// </summary>
        private RecolteVCIManager _recolteVCIManager;

        /// <summary>
        /// Représente le constructeur de Module de Saisie d'une récolte
        /// </summary>
        public SaisieRecolteModule()
            : base(true)
        {
            // on masque les colonne VCI et Excedent au demarrage
            _colLotVisibilite = Visibility.Collapsed;
            _colExcedentVisibilite = Visibility.Collapsed;
            _colExcedentVCIVisibilite = Visibility.Collapsed;
            // These four fields are afterwards only switched to Visible, by the InitialiserAffCol
            // methods, so a column shown once stays shown for the life of this module.
            _colManipulationsVisibilite = Visibility.Collapsed;

            // Delete and save are routed to this module: the delete handler removes the harvest
            // through the service, and the save handler runs SauverRecolte only when the base save
            // reported success, and may turn that success back to false.
            Manager.DeleteCurrentItem += this.Manager_DeleteCurrentItem;
            Manager.SaveExecuted += this.Manager_SaveExecuted;

            // Création de la liste de manipulationviewlist permettant d'ajouter des manipulations / lots par récolte / vin+alc.
            _manipulationViewListe = new List<ManipulationView>();

            // Récupération de 2 booléens, 1 indiquant si la saisie des vci est possible, 1 autre permet de savoir si on est dans le cas /produit_localisation ou /produit (dans le 1er cas, il faut un millesime, on est forcément en millesime (vu ci-dessus "2" correspond au témoin de saisie des vci ), le 2nd cas le millesime est lié à la saisie... (MillesimeVisibilite est lié à son accès, et on revient dans le cas du millesime...)
            bool vsiVciAutorise, millesimeVisibilite;
            // Receives the outcome of InitialiserParametres; it is checked only after the VSI/VCI
            // flag, the reserve flag and the label have been set from the out values.
            BusinessResult br;

            // Dans les rangés juste au-dessus, on appelle la méthode qui permet de récupérer les paramètres de la saisie récolte.
            ServiceProviderHelper<ISaisieRecolteService>.Instance.InitialiserParametres(out vsiVciAutorise, out millesimeVisibilite, out _manipulationListe, out br);

            // Gestion des réserves
            // Si gestion des VCI ou gestion de la prod, alors GestionReserve vaut vrai. S'il s'agit du registre de cave, comme il n'y a pas de localisation, bah GestionReserve = false par défaut.
          GestionReserve = vsiVciAutorise && InfosAppliUIContext.DefaultContext.EstAppliFrance && !ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);

            // Récupération des paramètres sur les VSI/VCI
            if (vsiVciAutorise)
            {
                // la colonne VCI est afficher
                // affichage générique
                GestionVsiVci = millesimeVisibilite && InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else
            {
                // With the branch above, GestionVsiVci is true only when VSI/VCI entry is allowed,
                // the vintage is visible and the application is the France one; for example,
                // VSI/VCI allowed but no vintage visibility gives false.
                GestionVsiVci = false;
            }

            // The same millesimeVisibilite flag picks the column caption: the vintage resource
            // when vintages are shown, the campaign resource otherwise.
            if (millesimeVisibilite)
            {
                LibelleCampagneMillesime = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.Millesime");
            }
            else
            {
                LibelleCampagneMillesime = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.Campagne");
            }

            //On inseret directement une récolte si c'est le premier ajout que le module fait
            if (!br.IsSuccess)
            {
                // Failure of the parameter load stops construction here, before any harvest is
                // added to the manager.
                ThrowBusinessResult(br);
            }

            // Called before the navigation handlers and the date, depot, company and product
            // handlers below are attached, so this first addition runs without any of them
            // subscribed.
            Manager.Add();

            // Paramétrage de la liste de navigation
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Recolte;
            // The navigation list is restricted to harvest entries by the type set just above, and
            // captioned with the stock piece comment resource.
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.StockPiece.Commentaire");
            // Choosing an entry in the navigation list loads that harvest by id; the selection
            // callback marks the entry whose id matches the current item.
            Manager.OnNavigationChanged += this.NavigationListeManager_OnNavigationChanged;
            Manager.OnNeedSelection += this.NavigationListeManager_OnNeedSelection;

            // Propriétés
            Manager.NeedCommandBindings += this.Manager_NeedCommandBindings;

            // The Changing handler only raises estChangementDateAvecChargementVCI when the
            // proposed date passed validation; the Changed handler consumes the flag, so both are
            // needed for a date edit to reload VCI data.
            RecolteView.DtProperty.Changing += this.DtProperty_Changing;
            RecolteView.DtProperty.Changed += this.DtProperty_Changed;
            // Depot and company changes both trigger a recomputation of the VCI volumes on every
            // detail line of the current view.
            RecolteView.DepotIdProperty.Changed += this.DepotIdProperty_Changed;
            RecolteView.SocieteIdProperty.Changed += this.SocieteIdProperty_Changed;
            // These handlers are attached to properties declared on RecolteDetailView: Changed
            // recomputes the VCI values of the changed line, Changing rejects products whose
            // VinAlc is restricted to acquitted stock.
            RecolteDetailView.ProduitIdProperty.Changed += this.ProduitIdProperty_Changed;
            RecolteDetailView.ProduitIdProperty.Changing += this.ProduitIdProperty_Changing;
        }

        /// <summary>Code de la foncionnalité pour la consultation des récoltes</summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockRecoltesConsultation;
            }
        }

        /// <summary>Code de la foncionnalité pour la création des récoltes</summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockRecoltesCreation;
            }
        }

        /// <summary>Code de la foncionnalité pour la modification des récoltes</summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockRecoltesModification;
            }
        }

        /// <summary>Code de la foncionnalité pour la suppression des récoltes</summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockRecoltesSuppression;
            }
        }

        /// <summary>Code de la foncionnalité pour l'édition des récoltes</summary>
        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockRecoltesEdition;
            }
        }

        /// <summary>Numéro pour l'édition des récoltes</summary>
        public override int NrPieceSaisieMetier
        {
            get
            {
                // Requires a harvest that already carries a piece number; SauverRecolte copies the
                // number returned by the service onto the entity after the first save.
                return CurrentItem.NrPiece.Value;
            }
        }

        /// <summary>Type pour l'édition des pièces</summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.Recolte;
            }
        }

        /// <summary>Informations d'état de la fenêtre de saisie des récoltes</summary>
        protected override Lanlavik.GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // SocieteId is left null when no harvest is current, so the window state is then
                // stored without a company.
                return new EtatFenetre
                {
                    FenetreId = CommonCst.Fenetre.SaisieRecolte,
                    SocieteId = CurrentItem == null ? (Guid?)null : CurrentItem.SocieteId
                };
            }
        }

        private void ProduitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, Guid> e)
        {
            // Resolves product, then article family, then VinAlc; a missing link at any step gives
            // null and the proposed product is accepted.
            VinAlc vinAlc = VinAlcDepuisProduitId(e.ProposedValue);

            if (vinAlc != null && vinAlc.UniquementAcquittes)
            {
                // The error is added to the result carried by the changing event, so the rejection
                // is reported against the proposed product rather than raised here.
                e.BusinessResult.AddError(KindsGestionCom.Conditionnement.ConditionnementNonLoge, ResGestionCom.Conditionnement.ConditionnementNonLogeVAUniquementAcquitte);
            }
        }

        /// <summary>
        /// Changement du produit pour calculer la presence du vci actif VCIARepartir
        /// </summary>
        private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, Guid> e)
        {
            // The campaign start is derived from the current harvest date, depot and company; it
            // is the key under which RecolteVCIManager stores reference harvests.
            var drBr = SimulerDtDebutCampagne(this.CurrentItem.Dt.Value, this.CurrentItem.DepotId, this.CurrentItem.SocieteId);
            if (CheckBusinessResult(drBr))
            {
                // Only the cache is consulted here, nothing is loaded; when no entry exists the
                // reference is null and the changed line gets a zero VCI volume and no lot.
                Recolte recolteVCIARepartir = this.RecolteVCIManager.DonnerVCIARepartir(this.CurrentItem.DepotId, this.CurrentItem.SocieteId, drBr.Value);
                ReinitialisationVCIDetailView(e.EntityView, recolteVCIARepartir);
            }
        }

        /// <summary>
        /// Changement du depot/societe du vci a repartir value de la colonne date
        /// </summary>
        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Guid> e)
        {
            // Recomputes every detail line of the view, loading the reference harvest through the
            // service and caching it when the new company has no entry yet.
            CheckBusinessResult(ReinitialisationVCIView());
        }

        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Guid> e)
        {
            BusinessResult withErrorResult = new BusinessResult();
            var depotSocieteUIService = this.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription);
            // The depot-company pair is resolved first; the VCI volumes are recomputed only when
            // the new depot belongs to the current company.
            var depotSociete = depotSocieteUIService.DonnerElementParEntityKey(e.EntityView.SocieteId, e.EntityView.DepotId, out withErrorResult);
            if (depotSociete != null)
            {
                withErrorResult.Merge(ReinitialisationVCIView());
                CheckBusinessResult(withErrorResult);
            }
        }

        /// <summary>
        /// Le changement de date recharge les VCI à répartir
        /// </summary>
        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, DateTime?> e)
        {
            // True only when DtProperty_Changing accepted the date, so a rejected date leaves the
            // cache and the lines untouched.
            if (this.estChangementDateAvecChargementVCI)
            {
                // Checks the VCI already used on the entity being edited against the new date
                // before anything is reloaded.
                CheckBusinessResult(RecolteRules.VerifierPresenceVCIUtilise(this.UpdatingEntity.CurrentItem));
                // Emptying the cache drops reference harvests cached for the previous date, so the
                // next lookup loads data for the new campaign.
                this.RecolteVCIManager.Clear();
                CheckBusinessResult(ReinitialisationVCIView());
                // Reset only after the reinitialisation, because ReinitialisationVCIInternal reads
                // this flag to increment CptChangementDate on each line.
                estChangementDateAvecChargementVCI = false;
            }
        }

        /// <summary>
        /// Recherche la date de debut de campagne de la recolte
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private BusinessResult<DateTime?> DonnerDtDebutCampagne(DateTime dt)
        {
            // Works from the current item's depot and company, not from any argument. With no
            // current item, or no campaign found, the result carries no value; a depot without a
            // fiscal entity adds an error naming the depot code. Otherwise the value is the start
            // date of the campaign that holds the given date.
            var drBr = new BusinessResult<DateTime?>();
            if (this.CurrentItem != null)
            {
                BusinessResult br;
                var depotSocieteUIService = this.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription);
                var depotSociete = depotSocieteUIService.DonnerElementParEntityKey(this.CurrentItem.SocieteId, this.CurrentItem.DepotId, out br);
                drBr.Merge(br);
                if (drBr.IsSuccess && depotSociete != null)
                {
                    if (!depotSociete.EntrFiscId.HasValue)
                    {
                        Depot depot = this.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerElement(depotSociete.DepotId, out br);
                        drBr.Merge(br);
                        // The message takes the depot code, or an empty string when the depot
                        // itself could not be loaded.
                        drBr.AddError(KindsGestionCom.Depot.DepotSansEntrFisc, ResGestionCom.Depot.DepotSansEntrFisc, depot != null ? depot.Code : String.Empty);
                    }
                    else
                    {
                        this.InstanceFor<CampagneUIService>(CampagneUIService.DefaultDescription).ChargerElementParEntrFiscDt(depotSociete.EntrFiscId.Value, dt, out br);
                        drBr.Merge(br);
                        var campagne = this.InstanceFor<CampagneUIService>(CampagneUIService.DefaultDescription).ChargerElementParEntrFiscDt(depotSociete.EntrFiscId.Value, dt, out br);
                        drBr.Merge(br);
                        // When no campaign matches, Value stays null, which SimulerDtDebutCampagne
                        // treats as the signal to compute the period itself.
                        if (drBr.IsSuccess && campagne != null)
                        {
                            drBr.Value = campagne.DtDebut;
                        }
                    }
                }
            }
            return drBr;
        }

        /// <summary>
        /// Permet de mettre a jour dynamiquement la date de debut de campagne, sans necessairement enregistrer la recolte (ex: changement de date par exemple)
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="depotId"></param>
        /// <param name="societeId"></param>
        /// <returns></returns>
        private BusinessResult<DateTime> SimulerDtDebutCampagne(DateTime dt, Guid depotId, Guid societeId)
        {
            // Returns the stored campaign start when one exists. Otherwise, when the fiscal
            // entity's periodicity follows the accounting year, it derives the start from
            // DRMRules.PeriodeCampagne. In any other case the result holds the default DateTime,
            // which then serves as the cache key for reference harvests.
            var functionResult = new BusinessResult<DateTime>();
            var drBr = DonnerDtDebutCampagne(dt);
            functionResult.Merge(drBr);
            if (functionResult.IsSuccess)
            {
                if (drBr.Value == null)
                {
                    BusinessResult br;
                    var depotSocieteUIService = this.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription);
                    var depotSociete = depotSocieteUIService.DonnerElementParEntityKey(societeId, depotId, out br);
                    functionResult.Merge(br);
                    if (depotSociete != null)
                    {
                        if (depotSociete.EntrFiscId != null)
                        {
                            EntrFisc efEnCours = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(depotSociete.EntrFiscId.Value, out br);
                            functionResult.Merge(br);
                            ExoComptaMat ecmEncours = null;
                            if (efEnCours != null && DRMRules.ComptaMatSurExoCompta(efEnCours.PeriodiciteCampagne))
                            {
                                if (DRMRules.ComptaMatSurExoCompta(efEnCours.PeriodiciteCampagne))
                                {
                                    // Looks up the company's accounting year in force one year
                                    // before the harvest date; for a harvest dated in month 11 of
                                    // year N, the query date is in month 11 of year N-1.
                                    var drBr1 = this.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADate(societeId, dt.AddYears(-1));
                                    functionResult.Merge(drBr1);
                                    if (!functionResult.IsSuccess || drBr1.Value == null)
                                    {
                                        // Returns early with no value when that accounting year is
                                        // missing, rather than computing a period without it.
                                        return functionResult;
                                    }

                                    // PeriodeCampagne expects an ExoComptaMat, so the company
                                    // accounting year is converted first.
                                    ecmEncours = Lanlavik.GC.Common.ExoComptaMatRules.TransformerExoComptaSocie(drBr1.Value);
                                }

                                DateTime debCampagne, finCampagne;
                                // Only the start of the computed period is kept; the end is
                                // discarded.
                                DRMRules.PeriodeCampagne(efEnCours.PeriodiciteCampagne, dt, ecmEncours, efEnCours.MoisDebutCampagne, out debCampagne, out finCampagne);
                                functionResult.Value = debCampagne;
                            }
                        }
                    }
                }
                else
                {
                    // The nullable date from DonnerDtDebutCampagne is unwrapped here; this branch
                    // is only reached when it has a value.
                    functionResult.Value = drBr.Value.Value;
                }
            }

            return functionResult;
        }

        private void DtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Recolte, RecolteView, DateTime?> e)
        {
            // Errors added by earlier validation of the proposed date leave the flag false, so
            // DtProperty_Changed will not clear and reload the VCI cache.
            if (e.BusinessResult.IsSuccess)
            {
                estChangementDateAvecChargementVCI = true;
            }
        }

        /// <summary>
        /// Mise a jour des colonnes de volume dependantes des VCI
        /// </summary>
        private static void ReinitialisationVCIDetailInternal(RecolteDetailView detailView, RecolteDetail detailEntite, Recolte recolteVCIARepartir)
        {
            // Exactly one of detailView or detailEntite is given. The reference line is the one
            // with the same product: its VCI volume and lot are copied, and without a match the
            // volume becomes 0. In both cases the regularisation flag is cleared and the four VCI
            // usage volumes set to 0. Example: reference volume 12 for the product gives volume 12
            // and its lot; no matching product gives 0 and a null lot.
            RecolteDetail recolteDetailVCIARepartir = null;
            if (detailEntite != null)
            {
                if (recolteVCIARepartir != null)
                {
                    recolteDetailVCIARepartir = recolteVCIARepartir.Details.Find(p => GuidHelper.IsEqual(detailEntite.ProduitId, p.ProduitId));
                }

                if (recolteDetailVCIARepartir == null)
                {
                    // Each write here is skipped when the value is already in place, so unchanged
                    // values are not rewritten.
                    if (detailEntite.VolVCIARepartir != 0M)
                    {
                        detailEntite.VolVCIARepartir = 0M;
                    }
                }
                else
                {
                    if (recolteDetailVCIARepartir.VolVCIARepartir != detailEntite.VolVCIARepartir)
                    {
                        detailEntite.VolVCIARepartir = recolteDetailVCIARepartir.VolVCIARepartir;
                    }

                    if (!GuidHelper.IsEqual(recolteDetailVCIARepartir.LotVCIARepartir, detailEntite.LotVCIARepartir))
                    {
                        detailEntite.LotVCIARepartir = recolteDetailVCIARepartir.LotVCIARepartir;
                    }
                }

                if (detailEntite.EstRegularisationVCI)
                {
                    detailEntite.EstRegularisationVCI = false;
                }

                detailEntite.VolVCIComplementRecolte = 0M;
                detailEntite.VolVCIDestruction = 0M;
                detailEntite.VolVCIRemplacement = 0M;
                detailEntite.VolVCISubstitutionQual = 0M;
                // The lot is dropped only when the resulting volume is zero; a line keeping a VCI
                // volume keeps its lot.
                if (detailEntite.VolVCIARepartir == 0M)
                {
                    detailEntite.LotVCIARepartir = null;
                }
            }
            else
            {
                if (recolteVCIARepartir != null)
                {
                    recolteDetailVCIARepartir = recolteVCIARepartir.Details.Find(p => GuidHelper.IsEqual(detailView.ProduitId, p.ProduitId));
                }

                if (recolteDetailVCIARepartir == null)
                {
                    // A null volume on the view is treated as 0, so only a real non-zero value is
                    // reset.
                    if (detailView.VolVCIARepartir.GetValueOrDefault() != 0M)
                    {
                        detailView.SetValueWithoutEdit(RecolteDetailView.VolVCIARepartirProperty, 0M);
                    }
                }
                else
                {
                    if (recolteDetailVCIARepartir.VolVCIARepartir != detailView.VolVCIARepartir.GetValueOrDefault())
                    {
                        detailView.SetValueWithoutEdit(RecolteDetailView.VolVCIARepartirProperty, recolteDetailVCIARepartir.VolVCIARepartir);
                    }

                    if (!GuidHelper.IsEqual(recolteDetailVCIARepartir.LotVCIARepartir, detailView.LotVCIARepartir))
                    {
                        // A line already in edit gets its lot through the normal setter; otherwise
                        // SetValueWithoutEdit is used, as for the other values written in this
                        // branch.
                        if (detailView.IsEditing)
                        {
                            detailView.LotVCIARepartir = recolteDetailVCIARepartir.LotVCIARepartir;
                        }
                        else
                        {
                            detailView.SetValueWithoutEdit(RecolteDetailView.LotVCIARepartirProperty, recolteDetailVCIARepartir.LotVCIARepartir);
                        }
                    }
                }

                if (detailView.EstRegularisationVCI == true)
                {
                    detailView.SetValueWithoutEdit(RecolteDetailView.EstRegularisationVCIProperty, false);
                }

                // Same split as for the lot: lines in edit receive ordinary assignments, others
                // receive the values through SetValueWithoutEdit.
                if (detailView.IsEditing)
                {
                    detailView.VolVCIComplementRecolte = 0M;
                    detailView.VolVCIDestruction = 0M;
                    detailView.VolVCIRemplacement = 0M;
                    detailView.VolVCISubstitutionQual = 0M;
                    if (detailView.VolVCIARepartir == 0M)
                    {
                        detailView.LotVCIARepartir = null;
                    }
                }
                else
                {
                    detailView.SetValueWithoutEdit(RecolteDetailView.VolVCIComplementRecolteProperty, 0M);
                    detailView.SetValueWithoutEdit(RecolteDetailView.VolVCIDestructionProperty, 0M);
                    detailView.SetValueWithoutEdit(RecolteDetailView.VolVCIRemplacementProperty, 0M);
                    detailView.SetValueWithoutEdit(RecolteDetailView.VolVCISubstitutionQualProperty, 0M);
                    if (detailView.VolVCIARepartir == 0M)
                    {
                        detailView.SetValueWithoutEdit(RecolteDetailView.LotVCIARepartirProperty, null);
                    }
                }
            }
        }

        /// <summary>
        /// Entity form, used on a harvest that is not yet shown, such as the one being built by
        /// InitialiserRecolte.
        /// </summary>
        private static void ReinitialisationVCIDetailEntite(RecolteDetail detail, Recolte recolteVCIARepartir)
        {
            ReinitialisationVCIDetailInternal(null, detail, recolteVCIARepartir);
        }

        /// <summary>
        /// View form, used on lines already displayed, as in the product change handler.
        /// </summary>
        private static void ReinitialisationVCIDetailView(RecolteDetailView detail, Recolte recolteVCIARepartir)
        {
            ReinitialisationVCIDetailInternal(detail, null, recolteVCIARepartir);
        }

        /// <summary>
        /// Mise a jour des colonnes de volume dependantes des VCI (uniquement si la societe est la meme que le VCI)
        /// </summary>
        private BusinessResult ReinitialisationVCIInternal(RecolteView recolteView, Recolte entiteRecolte)
        {
            // Takes date, depot, company and unit from the entity when given, otherwise from the
            // view, whose date must be set. On a cache miss it loads a reference harvest through
            // the service and caches it under the campaign start. It then applies that reference
            // to every detail line. Example: the first call for a depot, company and campaign
            // loads from the service; later calls hit the cache until DtProperty_Changed clears
            // it.
            BusinessResult result = new BusinessResult();
            DateTime dt;
            Guid depotId;
            Guid societeId;
            StockCst.UnitesVolEnum uniteVol;
            if (entiteRecolte != null)
            {
                dt = entiteRecolte.Dt;
                depotId = entiteRecolte.DepotId;
                societeId = entiteRecolte.SocieteId;
                uniteVol = entiteRecolte.UniteVol;
            }
            else
            {
                dt = recolteView.Dt.Value;
                depotId = recolteView.DepotId;
                societeId = recolteView.SocieteId;
                uniteVol = recolteView.UniteVol;
            }

            Recolte vciARepartir = null;

            // Récupération de la premiere date de la campagne
            var drBr = SimulerDtDebutCampagne(dt, depotId, societeId);
            result.Merge(drBr);
            if (result.IsSuccess)
            {
                // Recherche du VCI à répartir en cache
                vciARepartir = this.RecolteVCIManager.DonnerVCIARepartir(depotId, societeId, drBr.Value);
                if (vciARepartir == null)
                {
                    // Si le VCI avec la premiere date de la campagne n'existe pas > on le recupere
                    var drBrRecolte = ServiceProviderHelper<ISaisieRecolteService>.Instance.InitialiserSaisieRecolte(depotId, societeId, dt, uniteVol);
                    result.Merge(drBrRecolte);
                    // The campaign start used as cache key is obtained again after the service
                    // call, with the same date, depot and company.
                    var drBrDebutCampagne = SimulerDtDebutCampagne(dt, depotId, societeId);
                    result.Merge(drBrDebutCampagne);

                    if (result.IsSuccess)
                    {
                        // Le cache permet d'eviter de faire trop d'appels
                        this.RecolteVCIManager.Ajouter(depotId, societeId, drBrRecolte.Value, drBrDebutCampagne.Value);
                        vciARepartir = drBrRecolte.Value;
                    }
                }
            }

            // Lines are updated even when the reference harvest is null, which sets their VCI
            // volumes to zero.
            if (result.IsSuccess)
            {
                if (entiteRecolte != null)
                {
                    foreach (RecolteDetail rd in entiteRecolte.Details)
                    {
                        ReinitialisationVCIDetailEntite(rd, vciARepartir);
                    }
                }
                else
                {
                    foreach (RecolteDetailView rdv in recolteView.Details)
                    {
                        ReinitialisationVCIDetailView(rdv, vciARepartir);
                        // True only when this runs from the date-change handler, so
                        // CptChangementDate counts date changes per line and is left alone by
                        // depot, company or product changes.
                        if (estChangementDateAvecChargementVCI)
                        {
                            rdv.CptChangementDate++;
                        }
                    }
                }
            }
            return result;
        }

        private BusinessResult ReinitialisationVCIView()
        {
            return ReinitialisationVCIInternal(this.CurrentItem, null);
        }

        private BusinessResult ReinitialisationVCIEntite(Recolte entiteRecolte)
        {
            return ReinitialisationVCIInternal(null, entiteRecolte);
        }

        /// <summary>
        /// Offers to prefill cellar volumes by article family, only when the ERP module is active
        /// and no harvest exists yet for the vintage of the current date.
        /// </summary>
        internal void ProposerVolumeCuverieParFamille()
        {
            // Ce service vérifie si un ERP est actif.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                // Ce service vérifie si une Récolte existe déjà pour ce millésime.
                BusinessResult br;
                // The result of this check is shown afterwards whether or not the load was
                // attempted.
                if (!ServiceProviderHelper<IRecolteService>.Instance.ExisteRecolteMillesime(this.CurrentEntity.Dt, out br))
                {
                    BusinessResult charger_br;
                    ChargerVolumeCuverieParFamille(out charger_br);
                    CheckBusinessResult(charger_br);
                }

                CheckBusinessResult(br);
            }
        }

        /// <summary>
        /// Asks the inventory service for stock per family at the harvest date, company and depot.
        /// It opens the import dialog only when the list is non-empty and the call succeeded. On
        /// OK, each family fills VolEnCave of the detail whose VinAlc detail id equals the family
        /// id. An unmatched family flagged as lees sets TotalLies instead, and other unmatched
        /// families are ignored.
        /// </summary>
        private void ChargerVolumeCuverieParFamille(out BusinessResult br)
        {
            br = new BusinessResult();

            StockEnCaveLookupFilter filtre = new StockEnCaveLookupFilter();
            filtre.Dt = this.CurrentEntity.Dt;
            filtre.EntrepriseId = this.CurrentEntity.SocieteId;
            filtre.LieuId = this.CurrentEntity.DepotId;

            // Ce service récupère les valeurs de VSI + VCI de l'exercice précédent.
            List<StockEnCaveParFamille> listeFamille = ServiceProviderHelper<IInventaireService>.Instance.DonnerStockEnCaveParFamille(filtre, out br);

            // Ouverture du pop-up pour importer les stocks par familles.
            if (listeFamille.Count > 0 && br.IsSuccess && UIFormProxy<ImportRecolteCuverieFormProxy>.Instance.ShowDialog(listeFamille, DialogHostButton.None) == DialogResult.OK)
            {
                // Dans le cas où l'utilisateur souhaite reporter les stocks, on vient associer le détail récolte avec la famille d'article.
                foreach (StockEnCaveParFamille famille in listeFamille)
                {
                    // Matching is on the family id held by the line's VinAlc detail, not on the
                    // product id.
                    RecolteDetailView detailView = this.CurrentItem.Details.Where(recolte => GuidHelper.IsEqual(recolte.DetailVinAlc.Id, famille.FamPdtId)).FirstOrDefault();
                    if (detailView != null)
                    {
                        // The line is put in edit before the volume is written, so the change
                        // counts as an edit of that line.
                        detailView.BeginEdit();
                        detailView.VolEnCave = famille.Quantite;
                    }
                    else
                    {
                        if (famille.EstProduitLies)
                        {
                            // Si on est en mode produits liés, on peut mettre à jour le champ Total Lies de la récolte
                            this.CurrentItem.BeginEdit();
                            // The family quantity is divided by 100 here; for example a quantity
                            // of 250 gives TotalLies 2.50.
                            this.CurrentItem.TotalLies = famille.Quantite / 100M;
                        }
                    }
                }
            }
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Command bindings for this screen come from the shared CommandBindingSaisieMetier
            // helper.
            this.CommandBindingSaisieMetier(e);
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The harvest-specific save runs only after the base save succeeded; SauverRecolte can
            // still mark the save as failed.
            if (e.Success)
            {
                SauverRecolte(e);
            }
        }

        /// <summary>
        /// On a service error the screen switches to a fresh harvest and returns false. A null
        /// harvest returns false without changing the current entity, and a found harvest is loaded
        /// and returns true.
        /// </summary>
        private bool ChargerRecolteParId(Guid idACharger)
        {
            BusinessResult br;
            Recolte recolte = ServiceProviderHelper<ISaisieRecolteService>.Instance.ChargerRecolteParId(idACharger, out br);
            if (!CheckBusinessResult(br))
            {
                CurrentEntity = NouvelleRecolte();
                return false;
            }

            if (recolte != null)
            {
                ChargerRecolte(recolte);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs only when the harvest has a vintage id. It gathers characteristics to create: the
        /// previous-year vintage when RecolteRules reports VCI for it and MillesimeListe lacks it,
        /// and the current vintage when the service list lacks its code. After saving them it
        /// reloads the list. If the current code is still absent, both the service list and the
        /// local cache are invalidated so the next read reloads them.
        /// </summary>
        private BusinessResult SauverCreerMillesime()
        {
            BusinessResult functionResult = new BusinessResult();

            BusinessResult br;
            var millesimeList = ParametreComptaMatProvider.MillesimeUIService.DonnerListe(out br);
            functionResult.Merge(br);
            if (functionResult.IsSuccess && !GuidHelper.IsNullOrEmpty(CurrentEntity.Millesime.Id))
            {
                Lanlavik.GC.GestionCom.Produits.CompoCodeElement compoCodeParMillesime = ProduitProvider.CompoCodeUIService.DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion.Millesime, out br);
                functionResult.Merge(br);
                if (functionResult.IsSuccess)
                {
                    List<Lanlavik.GC.GestionCom.Produits.MillesimeCarac> listeCaracteristiqueACreer = new List<Lanlavik.GC.GestionCom.Produits.MillesimeCarac>();

                    if (RecolteRules.PossedeVCIMillesimePrecedent(CurrentEntity))
                    {
                        // The previous vintage code is the harvest year minus one, written in
                        // invariant culture; a harvest year N is matched against code N-1,
                        // compared case-insensitively.
                        Lanlavik.GC.ComptaMat.Parametre.Millesime millesimePrecedent = MillesimeListe.Find(m => string.Equals(m.Code, (RecolteRules.DonnerAnneeMillesimeRecolte(CurrentEntity.Dt) - 1).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));

                        if (millesimePrecedent == null)
                        {
                            // A vintage created here is also appended to MillesimeListe, so later
                            // lookups in this module find it before it is saved.
                            millesimePrecedent = MillesimeRules.CreerMillesime(RecolteRules.DonnerAnneeMillesimeRecolte(CurrentEntity.Dt) - 1);
                            MillesimeListe.Add(millesimePrecedent);
                            Lanlavik.GC.GestionCom.Produits.MillesimeCarac caracteristiqueMillesimePrecedent = new Lanlavik.GC.GestionCom.Produits.MillesimeCarac();
                            caracteristiqueMillesimePrecedent.Millesime = millesimePrecedent;
                            // The characteristic code is built from the vintage code and the code
                            // composition element defined for the vintage notion.
                            caracteristiqueMillesimePrecedent.CodeCaracteristique = MillesimeCaracRules.CreerCodeCaracteristiqueAPartirCompoCodeElement(caracteristiqueMillesimePrecedent.Millesime.Code, compoCodeParMillesime);
                            caracteristiqueMillesimePrecedent.LibelleCaracteristique = millesimePrecedent.Code;
                            listeCaracteristiqueACreer.Add(caracteristiqueMillesimePrecedent);
                        }
                    }

                    // The current vintage is checked against the list returned by the service, not
                    // against MillesimeListe, which may already hold locally added entries.
                    if (CurrentEntity.Millesime != null && !GuidHelper.IsNullOrEmpty(CurrentEntity.Millesime.Id) && !millesimeList.ToList().Exists(m => string.Equals(m.Code, CurrentItem.Millesime.Code, StringComparison.OrdinalIgnoreCase)))
                    {
                        Lanlavik.GC.GestionCom.Produits.MillesimeCarac caracteristiqueMillesimeEnCours = new Lanlavik.GC.GestionCom.Produits.MillesimeCarac();
                        caracteristiqueMillesimeEnCours.Millesime = CurrentEntity.Millesime;
                        caracteristiqueMillesimeEnCours.CodeCaracteristique = MillesimeCaracRules.CreerCodeCaracteristiqueAPartirCompoCodeElement(caracteristiqueMillesimeEnCours.Millesime.Code, compoCodeParMillesime);
                        caracteristiqueMillesimeEnCours.LibelleCaracteristique = CurrentEntity.Millesime.Code;
                        listeCaracteristiqueACreer.Add(caracteristiqueMillesimeEnCours);
                    }

                    if (listeCaracteristiqueACreer.Count != 0)
                    {
                        MillesimeInteropServiceProxy.Instance.Sauver(listeCaracteristiqueACreer, null, null, null, null, out br);
                        functionResult.Merge(br);
                        // The list is read again after the save to see whether the current vintage
                        // code is now known.
                        bool millesimeExiste = ParametreComptaMatProvider.MillesimeUIService.DonnerListe(out br).ToList().Exists(millesime => string.Equals(millesime.Code, CurrentItem.Millesime.Code, StringComparison.OrdinalIgnoreCase));
                        functionResult.Merge(br);
                        // Both caches are reset only when the save succeeded but the current
                        // vintage is still missing from the reloaded list.
                        if (functionResult.IsSuccess && !millesimeExiste)
                        {
                            ParametreComptaMatProvider.MillesimeUIService.InvaliderListe();
                            _millesimeListe = null;
                        }
                    }
                }
            }

            return functionResult;
        }

        /// <summary>
        /// Steps, in order: a chaptalisation warning in the Champenois registry context; a
        /// confirmation when a line has VCI but no harvested volume, where cancelling fails the
        /// save; an error when no line carries any volume; pre-save actions and vintage creation;
        /// the service save as creation or modification, updating the navigation list; and the cost
        /// price update. Any failure sets e.Success to false, and violations are displayed at the
        /// end.
        /// </summary>
        private void SauverRecolte(ExecutedEventArgs e)
        {
            BusinessResult functionResult = new BusinessResult();

            var drBr = ServiceProviderHelper<IProtectionService>.Instance.EstDossierChampenois();
            if (CheckBusinessResult(drBr))
            {
                if (ChaptalisationRules.EstContexteChampenoisEtRCA(drBr.Value, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
                {
                    // Added as a warning and shown at once; it does not stop the save.
                    functionResult.AddWarning(KindsGestionCom.Recolte.PossibiliteSaisieChaptalisation, ResGestionCom.Recolte.PossibiliteSaisieChaptalisation);
                    CheckBusinessResult(functionResult);
                }
            }

            // For example a line with VolRecolte 0 and VolVCI 5 triggers the confirmation.
            if (CurrentEntity.Details.Any(recolteDetail => recolteDetail.VolRecolte == 0 && (RecolteRules.PossedeSaisieVCIUtilise(recolteDetail) || recolteDetail.VolVCI != 0)))
            {
                if (DialogBox.Confirm(RecolteRules.ObtenirResourceSaisieRecolte("MsgVCISansVolumeRecolte", null)) == MessageBoxResult.Cancel)
                {
                    e.Success = false;
                    return;
                }
            }

            // The harvest is rejected only when every line has zero harvested volume, no VCI usage
            // and zero VolVCI.
            if (!CurrentEntity.Details.Any(recolteDetail => recolteDetail.VolRecolte != 0 || RecolteRules.PossedeSaisieVCIUtilise(recolteDetail) || recolteDetail.VolVCI != 0))
            {
                functionResult.Violations.Add(KindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, ResGestionCom.Recolte.VolumeEnCaveSupZero);
            }

            if (functionResult.IsSuccess)
            {
                // Runs before SauverCreerMillesime because it sets MillesimeId and the vintage on
                // the entity from the lines, which vintage creation then reads.
                ActionsAvantEnregistrement(CurrentEntity, CurrentItem);
                functionResult.Merge(SauverCreerMillesime());

                if (functionResult.IsSuccess)
                {
                    if (CurrentItem.IsAdded)
                    {
                        Int32 nrPiece = 0;
                        // The service returns the new piece number, which is written onto the
                        // entity; the view is then told its properties changed so the number is
                        // displayed.
                        ServiceProviderHelper<ISaisieRecolteService>.Instance.SauverRecolte(CurrentEntity, ExoComptaNegociant, out nrPiece, out functionResult);
                        CurrentEntity.NrPiece = nrPiece;
                        Lanlavik.GC.GestionCom.Stock.SaisieRecolte.RecolteView.RecolteViewInstance.RaisePropertiesChanged(CurrentItem);
                        if (functionResult.IsSuccess)
                        {
                            // On ajoute l'élément au Navigation listeManager
                            EnteteMvtListe item = new EnteteMvtListe();
                            // The navigation entry is built from the saved entity: appended after
                            // a creation, replaced after a modification.
                            AffecterEntiteNavigation(item, CurrentEntity);
                            Manager.AjouterElement(item);
                        }
                    }
                    else if (CurrentItem.IsModified)
                    {
                        Int32 nrPiece = 0;
                        ServiceProviderHelper<ISaisieRecolteService>.Instance.SauverRecolte(CurrentEntity, ExoComptaNegociant, out nrPiece, out functionResult);
                        if (functionResult.IsSuccess)
                        {
                            // On ajoute l'élément au Navigation listeManager
                            EnteteMvtListe item = new EnteteMvtListe();
                            AffecterEntiteNavigation(item, CurrentEntity);
                            Manager.ModifierElement(item);
                        }
                    }

                    // Cost prices are pushed after either save path, and also when the item was
                    // neither added nor modified.
                    functionResult.Merge(MettreAJourPrixRevient(CurrentEntity.UniteVol));
                }
            }

            // Any error collected above marks the save as failed for the manager.
            if (!functionResult.IsSuccess)
            {
                e.Success = false;
            }

            if (functionResult.HasViolations())
            {
                CheckBusinessResult(functionResult);
            }
        }

        /// <summary>
        ///  Le service verifie que les prix unitaires changés sont identiques à la date et l'unité en paramètre.
        /// </summary>
        /// <param name="uniteVol">Unité de Volume en cours</param>
        /// <returns>le service retourne la liste des warnings détectés lors de la vérification de la cohérence.</returns>
        private BusinessResult MettreAJourPrixRevient(StockCst.UnitesVolEnum uniteVol)
        {
            // Acts only when stock valuation is on. It sends one entry per detail line with the
            // unit price as a current-culture string, divided by 100 when the unit is the
            // hectolitre. Example: a displayed price of 150 in hectolitre mode is sent as 1.5,
            // written with the culture's decimal separator.
            BusinessResult functionResult = new BusinessResult();

            if (this.ParamStock != null && this.ParamStock.ValorisationStock)
            {
                List<ArticlePrixRevient> valeurs = new List<ArticlePrixRevient>();
                foreach (RecolteDetailView recolteDetail in this.CurrentItem.Details)
                {
                    valeurs.Add(new ArticlePrixRevient()
                    {
                        PrixRevient = Convert.ToString(uniteVol != StockCst.UnitesVolEnum.Hectolitre ? recolteDetail.PrixUnitaire : recolteDetail.PrixUnitaire / 100, CultureInfo.CurrentCulture),
                        ProduitId = recolteDetail.ProduitId
                    });
                }

                functionResult = PrixRevientUIService.MettreAJourPrixRevient(valeurs);
            }

            return functionResult;
        }

        /// <summary>
        /// The navigation label is the harvest comment cut to 50 characters; a 60-character comment
        /// keeps its first 50.
        /// </summary>
        private static void AffecterEntiteNavigation(EnteteMvtListe entiteARajouter, Recolte entiteRecolte)
        {
            entiteARajouter.Libelle = entiteRecolte.Commentaire;
            if (entiteARajouter.Libelle.Length > 50)
            {
                entiteARajouter.Libelle = entiteARajouter.Libelle.Substring(0, 50);
            }

            entiteARajouter.Dt = entiteRecolte.Dt;
            entiteARajouter.NrPiece = entiteRecolte.NrPiece;
            entiteARajouter.Id = entiteRecolte.Id;
        }

        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // With no current entity nothing happens. A service error marks the command as failed
            // and is thrown; otherwise the current entry is removed from the navigation list.
            if (CurrentEntity != null)
            {
                BusinessResult br;
                ServiceProviderHelper<ISaisieRecolteService>.Instance.SupprimerRecolteParId(CurrentItem.Id, out br);
                if (!CheckBusinessResult(br))
                {
                    e.Success = false;
                    ThrowBusinessResult(br);
                    return;
                }
                else
                {
                    Manager.SupprimerElementCourant();
                }
            }
        }

        /// <summary>
        /// Enlève les lignes sans quantité
        /// </summary>
        private void ActionsAvantEnregistrement(Recolte entiteRecolte, RecolteView recolteView)
        {
            // Each pass removes the first line with zero harvested volume and no VCI entry, until
            // none remain; for lines with volumes 0, 10 and 0 and no VCI, two passes leave one
            // line.
            while (recolteView.Details.Any(recolteDetail => recolteDetail.VolRecolte == 0 && !RecolteRules.PossedeSaisieVCI(recolteDetail.UpdatingEntity)))
            {
                recolteView.Details.Remove(recolteView.Details.First(recolteDetail => recolteDetail.VolRecolte == 0 && !RecolteRules.PossedeSaisieVCI(recolteDetail.UpdatingEntity)));
            }

            // Determination si au moins 1 vin+alc millésimé dans la récolte
            bool millesime = false;

            // On remet les VinAlcId sur les entités à enregistrer
            foreach (RecolteDetail detail in entiteRecolte.Details)
            {
                // On récupère le produit du detail
                if (!GuidHelper.IsNullOrEmpty(detail.ProduitId))
                {
                    BusinessResult prod_br;
                    var produit = ProduitProvider.ProduitUIService.DonnerElement(detail.ProduitId, out prod_br);
                    ThrowBusinessResult(prod_br);

                    FamArt famArt = null;
                    if (produit != null && produit.FamPdtId.HasValue == true)
                    {
                        BusinessResult famArt_br;
                        famArt = ProduitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value, out famArt_br);
                        ThrowBusinessResult(famArt_br);
                    }

                    VinAlc vinAlc = null;
                    if (famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                    {
                        BusinessResult vinAlc_br;
                        vinAlc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArt.VinAlcId, out vinAlc_br);
                        ThrowBusinessResult(vinAlc_br);
                    }

                    if (vinAlc != null)
                    {
                        detail.VinAlcId = vinAlc.Id;
                        // On en profite
                        detail.Millesime = vinAlc.Millesime;
                        if (vinAlc.Millesime)
                        {
                            millesime = true;
                        }

                        if (!string.IsNullOrWhiteSpace(vinAlc.CodeVCI))
                        {
                            detail.VCIProduitId = ProduitProvider.ProduitUIService.DonnerElementParCode(vinAlc.CodeVCI).Id;
                        }
                    }
                }
            }

            // Si il n'y a pas de millesime alors la récolte n'est pas en mode millesime
            if (!millesime)
            {
                entiteRecolte.MillesimeId = null;
                entiteRecolte.Millesime.Id = Guid.Empty;
                entiteRecolte.Millesime.Code = null;
            }

            // Si Mode millesime alors
            if (millesime && GuidHelper.IsNullOrEmpty(entiteRecolte.MillesimeId))
            {
                // FEALGC-1183 : Ajout automatique du millesime si le mode millesime est actif
                if (!MillesimeListe.Exists(mil => string.Equals(mil.Code, RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal)))
                {
                    Lanlavik.GC.ComptaMat.Parametre.Millesime millesimeARajouter = MillesimeRules.CreerMillesime(RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt));
                    MillesimeListe.Add(millesimeARajouter);
                }

                entiteRecolte.MillesimeId = MillesimeListe.Find(mil => string.Equals(mil.Code, RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Id;

                // Le millesime est rentré dans la liste de l'UIMemory, mais pas dans la liste déroulante de la vue.
                // => on ajoute dans la liste de la vue + Initialisé à nul.
                entiteRecolte.Millesime.Id = MillesimeListe.Find(mil => string.Equals(mil.Code, RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Id;
                entiteRecolte.Millesime.Code = RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt).ToString(CultureInfo.InvariantCulture);
                entiteRecolte.Millesime.Visibilite = MillesimeListe.Find(mil => string.Equals(mil.Code, RecolteRules.DonnerAnneeMillesimeRecolte(entiteRecolte.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Visibilite;
            }

            // Manipulations on each entity line are rebuilt from scratch: only views marked
            // IsSelected are copied, and a line without manipulation views ends with an empty
            // list.
            foreach (RecolteDetailView recolteDetailView in recolteView.Details)
            {
                recolteDetailView.Entity.Manipulations.Clear();

                if (recolteDetailView.ManipulationVisuelDetail != null)
                {
                    foreach (ManipulationView manipView in recolteDetailView.ManipulationVisuelDetail)
                    {
                        if (manipView.IsSelected)
                        {
                            Manipulation manip = new Manipulation();

                            manip.Id = manipView.Id;
                            manip.Libelle = manipView.Libelle;
                            manip.LibManip = manipView.LibManip;

                            recolteDetailView.Entity.Manipulations.Add(manip);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Suppression du detail selectionnée
        /// </summary>
        public void SupprimerDetail(object sender, ExecutedRoutedEventArgs e)
        {
            // A line still being added is cancelled instead of removed, since it has not yet been
            // committed to the collection.
            if (CurrentItem.Details.CurrentItem.IsAdding)
            {
                CurrentItem.Details.CurrentItem.CancelEdit();
            }
            else
            {
                CurrentItem.Details.RemoveCurrentItem();
            }
        }

        /// <summary>
        /// Ajoute une ligne de détail à l'édition du sur un élément
        /// </summary>
        public void AjouterDetail(object sender, ExecutedRoutedEventArgs e)
        {
            // Appends an empty detail line at the end of the list.
            CurrentItem.Details.Add();
        }

        /// <summary>
        /// Ajoute une ligne de détail à l'édition sur un élément
        /// </summary>
        public void InsererDetail(object sender, ExecutedRoutedEventArgs e)
        {
            // Inserts the new line at the current position, before the selected line.
            CurrentItem.Details.Insert(CurrentItem.Details.CurrentPosition);
        }

        /// <summary>
        /// Crée une Recolte
        /// </summary>
        /// <returns></returns>
        private Recolte NouvelleRecolte()
        {
            // Builds a harvest and passes it through the full default initialisation.
            Recolte recolte = new Recolte();

            InitialiserRecolte(recolte);

            return recolte;
        }

        /// <summary>
        /// Depot and company come from the application entry depot-company, and are applied only
        /// when that pair has a fiscal entity; otherwise they stay unset and the result carries
        /// only the service outcome.
        /// </summary>
        private BusinessResult InitialiserRecolteDepotSocie(Recolte recolteAInitialiser)
        {
            BusinessResult functionResult = new BusinessResult();

            BusinessResult<DepotSociete> res_uiService = InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            functionResult.Merge(res_uiService);
            if (functionResult.IsSuccess && res_uiService.Value != null)
            {
                if (!GuidHelper.IsNullOrEmpty(res_uiService.Value.EntrFiscId))
                {
                    // Depot et societe des stocks par defaut
                    recolteAInitialiser.DepotId = res_uiService.Value.DepotId;
                    recolteAInitialiser.SocieteId = res_uiService.Value.SocieteId;
                }
            }

            return functionResult;
        }

        /// <summary>
        /// A vintage is set only when at least one line's product leads to a vintage VinAlc; an
        /// empty detail list leaves the harvest unchanged. The vintage is the harvest year's, added
        /// to MillesimeListe when absent.
        /// </summary>
        private void InitialiserRecolteMillesime(Recolte recolteAInitialiser)
        {
            bool millesimeAInitialiser = false;
            foreach (RecolteDetail detail in recolteAInitialiser.Details)
            {
                var vinAlc = VinAlcDepuisProduitId(detail.ProduitId);
                if (vinAlc != null && vinAlc.Millesime)
                {
                    millesimeAInitialiser = true;
                }
            }

            if (millesimeAInitialiser)
            {
                // FEALGC-1183 : Ajout automatique du millesime si le mode millesime est actif
                if (!MillesimeListe.Exists(millesime => string.Equals(millesime.Code, RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)))
                {
                    Lanlavik.GC.ComptaMat.Parametre.Millesime millesimeARajouter = MillesimeRules.CreerMillesime(RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt));
                    MillesimeListe.Add(millesimeARajouter);
                }

                recolteAInitialiser.Millesime = new Lanlavik.GC.ComptaMat.Parametre.Millesime();
                recolteAInitialiser.Millesime.Id = MillesimeListe.Find(millesime => string.Equals(millesime.Code, RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Id;
                recolteAInitialiser.MillesimeId = MillesimeListe.Find(millesime => string.Equals(millesime.Code, RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Id;

                // Le millesime est rentré dans la liste de l'UIMemory, mais pas dans la liste déroulante de la vue.
                // => on ajoute dans la liste de la vue + Initialisé à nul.
                recolteAInitialiser.Millesime.Visibilite = MillesimeListe.Find(millesime => string.Equals(millesime.Code, RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Visibilite;
                recolteAInitialiser.Millesime.Code = RecolteRules.DonnerAnneeMillesimeRecolte(recolteAInitialiser.Dt).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Walks the lines in order and returns at the first product lookup failure. For each line
        /// with a VinAlc, it switches on the lot, excess and excess VCI columns as needed. It then
        /// loads the wine/alcohol type to decide the manipulations column.
        /// </summary>
        private BusinessResult InitialiserAffichageColonnes(List<RecolteDetail> listeRecolteDetail)
        {
            BusinessResult fonctionResult = new BusinessResult();

            foreach (RecolteDetail recolteDetail in listeRecolteDetail)
            {
                // Le produit.
                BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produitResult = ProduitProvider.ProduitUIService.DonnerElement(recolteDetail.ProduitId);
                fonctionResult.Merge(produitResult);
                if (!fonctionResult.IsSuccess)
                {
                    return fonctionResult;
                }

                Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc = VinAlcDepuisProduitId(produitResult.Value.Id);
                if (vinAlc != null && produitResult.Value != null)
                {
                    InitialiserAffColLot(produitResult.Value);
                    InitialiserAffColExcedent(vinAlc);
                    InitialiserAffColExcedentVCI(vinAlc);

                    BusinessResult<TypeVinAlc> typeVinAlcResult = InstanceFor<TypeVinAlcUIService>(TypeVinAlcUIService.DefaultDescription).DonnerElement(vinAlc.TypeVinAlcId.Value);
                    fonctionResult.Merge(typeVinAlcResult);
                    if (typeVinAlcResult.IsSuccess && typeVinAlcResult.Value != null)
                    {
                        InitialiserAffColManipulations(typeVinAlcResult.Value.CategPdtImposableId);
                    }
                }
            }

            return fonctionResult;
        }

        /// <summary>
        /// Initialiser la recolte par defaut
        /// Si la societe et le depot sont dans un fisc alors ils sont par defaut l'entreprise et du site
        /// Sinon le premier edtrFisc dans la liste
        /// </summary>
        public void InitialiserRecolte(Recolte recolteAInitialiser)
        {
            // Sequence: a new id and the default depot and company. Then the date, month 11 day 25
            // of the working date's year, zero lees and rebêches, and an empty comment and
            // vintage. Next come the cached or loaded reference harvest and its unit, and the
            // lines built from the visible families. Column visibility, VCI volumes, vintage and
            // bulk unit prices follow, then a final VCI pass on the entity. Errors gathered along
            // the way are thrown at the end; some lookups throw at once.
            Requires.NotNull(recolteAInitialiser, "recolteAInitialiser");
            BusinessResult functionResult = new BusinessResult();

            recolteAInitialiser.Id = Guid.NewGuid();

            // Depot et societe par defaut
               functionResult.Merge(InitialiserRecolteDepotSocie(recolteAInitialiser));

            // Sinon valeurs par défaut
            recolteAInitialiser.Dt = new DateTime(InfosDossierUIContext.DefaultContext.DateTravail.Year, 11, 25);

            recolteAInitialiser.TotalLies = 0.0M;
            recolteAInitialiser.VolumeRebeches = 0.0M;
            recolteAInitialiser.Commentaire = String.Empty;

            recolteAInitialiser.Millesime = new Lanlavik.GC.ComptaMat.Parametre.Millesime();

            // Récupération de la premiere date de la campagne
            BusinessResult uniteVolResult;
            // The campaign start is computed from the harvest's own date, the same date used
            // as the cache key when the entry is stored.
            var dateCampagneResult = SimulerDtDebutCampagne(recolteAInitialiser.Dt, recolteAInitialiser.DepotId, recolteAInitialiser.SocieteId);
            functionResult.Merge(dateCampagneResult);
            Recolte recolteVCIARepartir = null;
            BusinessResult<List<RecolteDetail>> listeDetailRecolteResult;

            if (functionResult.IsSuccess)
            {
                // Recherche du VCI à répartir en cache
                recolteVCIARepartir = this.RecolteVCIManager.DonnerVCIARepartir(recolteAInitialiser.DepotId, recolteAInitialiser.SocieteId, dateCampagneResult.Value);
                if (recolteVCIARepartir == null)
                {
                    // Si le VCI avec la premiere date de la campagne n'existe pas > on le recupere
                    var vciARepartirResult = ServiceProviderHelper<ISaisieRecolteService>.Instance.InitialiserSaisieRecolte(recolteAInitialiser.DepotId, recolteAInitialiser.SocieteId, recolteAInitialiser.Dt, null);
                    functionResult.Merge(vciARepartirResult);
                    var debutCampagneResult = SimulerDtDebutCampagne(recolteAInitialiser.Dt, recolteAInitialiser.DepotId, recolteAInitialiser.SocieteId);
                    functionResult.Merge(debutCampagneResult);

                    if (functionResult.IsSuccess)
                    {
                        // Le cache permet d'eviter de faire trop d'appels
                        this.RecolteVCIManager.Ajouter(recolteAInitialiser.DepotId, recolteAInitialiser.SocieteId, vciARepartirResult.Value, debutCampagneResult.Value);
                        recolteVCIARepartir = vciARepartirResult.Value;
                    }
                }
            }

            if (functionResult.IsSuccess && recolteVCIARepartir != null)
            {
                // Without a reference harvest the unit keeps its default value.
                recolteAInitialiser.UniteVol = recolteVCIARepartir.UniteVol;
            }

            // Récupération des familles d'articles associées à des vins associés à des contenants
            List<Lanlavik.GC.GestionCom.Produits.FamArtListe> famillesVinAlc = ProduitProvider.ProduitVracVinAlcUIService.DonnerListeVisible(out uniteVolResult).ToList();
            // A failure to list the families is thrown at once, before the detail lines are built.
            ThrowBusinessResult(uniteVolResult);

            // Récupération de la liste des récoltes comprenant pour chaque famille d'article correspondante ci-dessus,
            listeDetailRecolteResult = RecolteRules.InitialiserListeRecolteDetail(famillesVinAlc,
                ProduitProvider.ProduitUIService.DonnerElement,
                VinAlcDepuisProduitId,
                InstanceFor<TypeVinAlcUIService>(TypeVinAlcUIService.DefaultDescription).DonnerElement,
                InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
            // Lines are built by RecolteRules from the families, with product, VinAlc and type
            // lookups passed as delegates; the last argument is true when either registry module
            // is active.
            functionResult.Merge(listeDetailRecolteResult);

            if (functionResult.IsSuccess)
            {
                // Detail lines are appended only when everything so far succeeded.
                recolteAInitialiser.Details.AddRange(listeDetailRecolteResult.Value);
            }

            if (functionResult.IsSuccess)
            {
                functionResult.Merge(InitialiserAffichageColonnes(recolteAInitialiser.Details));
            }

            // Calcul des vci a repartir (inspiré de ReinitialisationVCIInternal)
            if (functionResult.IsSuccess)
            {
                // Line VCI volumes are computed from the reference harvest before the vintage is
                // set.
                functionResult.Merge(RecolteRules.InitialiserVolumeVCIARepartir(recolteAInitialiser.Details, recolteVCIARepartir, ProduitProvider.ProduitUIService.DonnerElement));
            }

            if (functionResult.IsSuccess)
            {
                InitialiserRecolteMillesime(recolteAInitialiser);
            }

            // Calcul du prix unitaire des détails
            if (functionResult.IsSuccess)
            {
                // Unit prices are computed only when the bulk conditioning exists.
                Lanlavik.GC.GestionCom.Produits.Conditionnement codeConditionnement = ProduitProvider.ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out uniteVolResult);
                ThrowBusinessResult(uniteVolResult);
                if (codeConditionnement != null)
                {
                    foreach (RecolteDetail detail in recolteAInitialiser.Details)
                    {
                        Lanlavik.GC.GestionCom.Produits.Produit produit = InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(detail.ProduitId, out uniteVolResult);
                        functionResult.Merge(uniteVolResult);
                        // Each line resolves product, family and VinAlc in turn; the first error
                        // stops the loop, leaving later lines without a price.
                        if (!functionResult.IsSuccess)
                        {
                            break;
                        }

                        BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> famArt = ProduitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value);
                        functionResult.Merge(famArt);
                        if (!functionResult.IsSuccess)
                        {
                            break;
                        }

                        BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> vinAlc;
                        if (!GuidHelper.IsNullOrEmpty(famArt.Value.VinAlcId))
                        {
                            vinAlc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArt.Value.VinAlcId);
                            functionResult.Merge(vinAlc);
                            if (!functionResult.IsSuccess)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // A family without VinAlc gets an empty result whose value has not
                            // been set, so the price is looked up without a VinAlc.
                            vinAlc = new BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc>();
                        }

                        // The price is the bulk cost price for the line's product at the harvest
                        // depot and company, for its vintage id, with fiscal state Aucun.
                        detail.PrixUnitaire = PrixRevientUIService.RecupererPrixRevientPourVrac(
                              detail.ProduitId,
                              recolteAInitialiser.DepotId,
                              recolteAInitialiser.SocieteId,
                              new Guid?(codeConditionnement.Id),
                              recolteAInitialiser.MillesimeId,
                              null,
                              ParametreCst.EtatFiscalLogeCode.Aucun,
                              produit,
                              famArt.Value,
                              vinAlc.Value);
                    }
                }
            }

            if (functionResult.IsSuccess)
            {
                // Final pass over the entity lines using the cache entry prepared above; it also
                // zeroes the four VCI usage volumes and the regularisation flag.
                ReinitialisationVCIEntite(recolteAInitialiser);
            }

            if (!functionResult.IsSuccess)
            {
                // Errors gathered by the steps above are thrown together here.
                ThrowBusinessResult(functionResult);
            }
        }

        /// <summary>
        /// Méthode qui ajoute une liste de manipulations associées à un Vin Alc et à un Millesime.
        /// </summary>
        /// <param name="vinAlcId">Id du VinAlc</param>
        public void AjouterListeManipulation(Guid vinAlcId)
        {
            // Loads the manipulations saved for this VinAlc and the current vintage. It then
            // builds one view per known manipulation, ticked when its id is among the saved ones.
            // Example: with no saved manipulation, only the "no manipulation" entry is ticked.
            var drBr = ServiceProviderHelper<IManipulationService>.Instance.ChargerManipulationListeVinAlc(vinAlcId, CurrentItem.MillesimeId);
            if (!CheckBusinessResult(drBr))
            {
                return;
            }

            foreach (Manipulation manipulation in _manipulationListe)
            {
                ManipulationView manipulationVisuel = new ManipulationView();

                // Values are set between BeginEdit and EndEdit so the view is committed with all
                // of them.
                manipulationVisuel.BeginEdit();

                manipulationVisuel.VinAlcId = vinAlcId;
                manipulationVisuel.MillesimeId = CurrentItem.MillesimeId;

                manipulationVisuel.Id = manipulation.Id;

                manipulationVisuel.Libelle = manipulation.Libelle;
                manipulationVisuel.IsSelected = false;

                // On coche toutes les manipulations qui existent dans la base.
                foreach (Manipulation manip in drBr.Value)
                {
                    if (string.Equals(manip.Id, manipulation.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        manipulationVisuel.IsSelected = true;
                        // For the "other" manipulation, the free text saved with it is carried
                        // into the view.
                        if (string.Equals(manipulation.Id, ParametreCst.ManipulationCode.Autre, StringComparison.OrdinalIgnoreCase))
                        {
                            manipulationVisuel.LibManip = manip.LibManip;
                        }
                    }
                }

                if (drBr.Value.Count == 0 && string.Equals(manipulation.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.OrdinalIgnoreCase))
                {
                    // Coche Pas de manipulation
                    manipulationVisuel.IsSelected = true;
                }

                manipulationVisuel.EndEdit();

                // A view is kept only if none already exists with the same vintage, VinAlc and
                // manipulation id, so repeated calls for the same line add nothing.
                if (!_manipulationViewListe.Exists(manipvisuel => GuidHelper.IsEqual(manipvisuel.MillesimeId, manipulationVisuel.MillesimeId)
                    && GuidHelper.IsEqual(manipvisuel.VinAlcId, manipulationVisuel.VinAlcId)
                    && string.Equals(manipvisuel.Id, manipulation.Id, StringComparison.OrdinalIgnoreCase)))
                {
                    _manipulationViewListe.Add(manipulationVisuel);
                }
            }
        }

        /// <summary>
        /// Charge la récolte
        /// </summary>
        private void ChargerRecolte(Recolte recolteACharger)
        {
            // On charge la Recolte
            if (recolteACharger != null)
            {
                // When the harvest's vintage id is in MillesimeListe, its id and code are copied
                // onto the harvest's vintage object; otherwise that object is left as loaded.
                if (recolteACharger.MillesimeId.HasValue && MillesimeListe.Exists(millesime => GuidHelper.IsEqual(millesime.Id, recolteACharger.MillesimeId)))
                {
                    recolteACharger.Millesime.Id = MillesimeListe.Find(millesime => GuidHelper.IsEqual(millesime.Id, recolteACharger.MillesimeId)).Id;
                    recolteACharger.Millesime.Code = MillesimeListe.Find(millesime => GuidHelper.IsEqual(millesime.Id, recolteACharger.MillesimeId)).Code;
                }

                this.CurrentEntity = recolteACharger;
                // Prices are multiplied by 100 in hectolitre mode, the reverse of the division in
                // MettreAJourPrixRevient; a loaded price of 1.5 is shown as 150.
                if (recolteACharger.UniteVol == StockCst.UnitesVolEnum.Hectolitre)
                {
                    // On multiplie pour remettre le prix unitaire en hectolitre
                    foreach (RecolteDetail detailRecolte in this.CurrentEntity.Details)
                    {
                        detailRecolte.PrixUnitaire *= 100.0;
                    }
                }
            }
            else
            {
                // Insérer un nouvel enregistrement et renvoyer l'objet récolte
                Manager.Add();
            }
        }

        protected override void CancelEditInternal()
        {
            // The base cancel runs first, then the manipulation views collected so far are
            // discarded.
            base.CancelEditInternal();

            // Attention lors du "cancel edit" les manipulations cochées doivent être reffacées.
            // Si annulation de saisie méthode Undo appelée rafraichissant les éléments existant.
            _manipulationViewListe = new List<ManipulationView>();

            if (this.CurrentItem != null)
            {
                // Si annulation de saisie, on force le rafraichissement des manipulations
                foreach (RecolteDetailView recolteDetailView in this.CurrentItem.Details)
                {
                    // Both flags are inverted rather than set, so the value changes on every
                    // cancel whatever its previous state.
                    recolteDetailView.ListeManipulationMAJ = !recolteDetailView.ListeManipulationMAJ;
                    recolteDetailView.ItemManipulationMAJ = !recolteDetailView.ItemManipulationMAJ;
                }
            }
        }

        /// <summary>
        /// Returns null for an empty id. Errors are shown through CheckBusinessResult, and the
        /// product is still returned.
        /// </summary>
        private Lanlavik.GC.GestionCom.Produits.Produit Produit(Guid produitId)
        {
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                BusinessResult br;
                Lanlavik.GC.GestionCom.Produits.Produit produit = ProduitProvider.ProduitUIService.DonnerElement(produitId, out br);
                CheckBusinessResult(br);
                return produit;
            }

            return null;
        }

        /// <summary>
        /// Same pattern as Produit: null for an empty id, errors shown, the family returned.
        /// </summary>
        private Lanlavik.GC.GestionCom.Produits.FamArt FamArt(Guid famArtId)
        {
            if (!GuidHelper.IsNullOrEmpty(famArtId))
            {
                BusinessResult br;
                Lanlavik.GC.GestionCom.Produits.FamArt famArt = ProduitProvider.FamArtUIService.DonnerElement(famArtId, out br);
                CheckBusinessResult(br);
                return famArt;
            }

            return null;
        }

        /// <summary>
        /// Recherche a parti du vin_alc_id
        /// </summary>
        /// <param name="vinAlcId"></param>
        /// <returns></returns>
        private Lanlavik.GC.ComptaMat.Parametre.VinAlc VinAlc(Guid vinAlcId)
        {
            // Same pattern for VinAlc; a family with an empty VinAlc id yields null without a
            // service call.
            if (!GuidHelper.IsNullOrEmpty(vinAlcId))
            {
                BusinessResult br;
                Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(vinAlcId, out br);
                CheckBusinessResult(br);
                return vinAlc;
            }

            return null;
        }

        /// <summary>
        /// Recherche à parti du produit id un Vin Alc
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        private Lanlavik.GC.ComptaMat.Parametre.VinAlc VinAlcDepuisProduitId(Guid produitId)
        {
            // Each step returns null on a missing link, so the result is null whenever the
            // product, its family or its VinAlc cannot be found.
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc = null;

            // on recupere le produit par l' id
            Lanlavik.GC.GestionCom.Produits.Produit produit = Produit(produitId);

            if (produit != null && produit.FamPdtId.HasValue)
            {
                // on recupere la famArt dans le produit
                Lanlavik.GC.GestionCom.Produits.FamArt famArt = FamArt(produit.FamPdtId.Value);
                if (famArt != null)
                {
                    // on recupere le VinAlc dans la famArt
                    vinAlc = VinAlc(famArt.VinAlcId);
                }
            }

            return vinAlc;
        }

        // List des millesime
        public List<Lanlavik.GC.ComptaMat.Parametre.Millesime> MillesimeListe
        {
            // Loaded once and kept until SauverCreerMillesime sets the field back to null. The
            // list is stored before the service result is thrown.
            get
            {
                if (_millesimeListe == null)
                {
                    BusinessResult br;
                    _millesimeListe = ParametreComptaMatProvider.MillesimeUIService.DonnerListe(out br).ToList();
                    ThrowBusinessResult(br);
                }

                return _millesimeListe;
            }
        }

        // List des manipulations
        public List<Manipulation> ManipulationListe
        {
            get
            {
                return _manipulationListe;
            }
        }

        // List des manipulationViews
        public List<ManipulationView> ManipulationViewListe
        {
            get
            {
                return _manipulationViewListe;
            }
        }

        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat result = null;
                // Computed on every read from the current company, depot and date, which must be
                // set. Errors are displayed and null is returned.
                var drBr = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(this.CurrentItem.SocieteId, this.CurrentItem.DepotId, this.CurrentItem.Dt.Value, this.FournisseurDonnee);
                if (CheckBusinessResult(drBr))
                {
                    result = drBr.Value;
                }

                return result;
            }
        }

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created on first read and kept for the life of the module.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }

                return _fournisseurDonnee;
            }
        }

        /// <summary>
        /// <see cref="StockDataProvider.ParamStockUIService"/>
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                // Loaded on first read; a service error is thrown, and later reads reuse the
                // stored value.
                if (_paramStock == null)
                {
                    BusinessResult br;
                    _paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out br);
                    ThrowBusinessResult(br);
                }

                return _paramStock;
            }
        }

        #region Visibilité de certaines colonnes

        /// <summary>
        /// Obtient la visibilité de la colonne 'VSI/VCI'.
        /// </summary>
        [DependOn("GestionVsiVci")]
        public Visibility VsiVciVisibilite
        {
            get
            {
                return BoolToVisibility(this.GestionVsiVci);
            }
        }

        /// <summary>
        /// Obtient la visibilité de la colonne 'Reserve'.
        /// </summary>
        [DependOn("GestionReserve")]
        public Visibility ReserveVisibilite
        {
            get
            {
                return BoolToVisibility(this.GestionReserve);
            }
        }

        /// <summary>
        /// Obtient si la gestion des VSI/VCI est nécessaire
        /// </summary>
        public bool GestionVsiVci
        {
            get
            {
                return _gestionVsiVci;
            }

            set
            {
                // The change notification is raised only on an actual change.
                if (value != _gestionVsiVci)
                {
                    _gestionVsiVci = value;
                    RaisePropertyChanged("GestionVsiVci");
                }
            }
        }

        /// <summary>
        /// Propriété : Savoir si la colonne Reserve est à afficher
        /// </summary>
        public bool GestionReserve
        {
            get
            {
                return _gestionReserve;
            }

            set
            {
                if (value != _gestionReserve)
                {
                    _gestionReserve = value;
                    RaisePropertyChanged("GestionReserve");
                }
            }
        }

        /// <summary>
        /// Propriété : Visibilité de la régularisation des VCI
        /// </summary>
        [DependOn("GestionVsiVci")]
        public Visibility RegularisationVCIVisibilite
        {
            get
            {
                // Hidden rather than Collapsed, so in WPF the element keeps its layout space when
                // invisible.
                return GestionVsiVci ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public string LibelleCampagneMillesime { get; set; }

        /// <summary>
        /// Retourne la visibilité de la colonne Prix Unitaire
        /// </summary>
        public Visibility PrixUnitaireVisibilite
        {
            get
            {
                // Reading ParamStock may load it and throw on a service error.
                if (this.ParamStock != null && this.ParamStock.ValorisationStock)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        #endregion Visibilité de certaines colonnes

        /// <summary>
        /// Méthode qui gère le changement de navigation. (Double clique sur un élément de la liste de navigation)
        /// </summary>
        private void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // The success flag comes from the load. The manipulation display is refreshed for
            // every line of the current item afterwards, which after a failed load is the fresh
            // harvest.
            e.Sucess = ChargerRecolteParId(e.Entity.Id);
            foreach (RecolteDetailView recolteDetail in CurrentItem.Details)
            {
                recolteDetail.ListeManipulationVisuelAAfficher();
            }
        }

        /// <summary>
        /// Méthode qui gère la sélection dans la liste de navigation.
        /// </summary>
        private void NavigationListeManager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Selects the navigation entry whose id matches the current harvest.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Référence au DataProvider stock.
        /// </summary>
        private StockDataProvider StockDataProvider
        {
            get
            {
                // Resolved through InstanceFor on every access; nothing is stored in the module.
                return this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Référence au DataProvider produit.
        /// </summary>
        private Lanlavik.GC.GestionCom.Produits.ProduitDataProvider ProduitProvider
        {
            get
            {
                // Resolved on each access like StockDataProvider, for the product, family,
                // conditioning and bulk wine services.
                return this.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>(Lanlavik.GC.GestionCom.Produits.ProduitDataProvider.DefaultDescription);
            }
        }

        private Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get
            {
                // Resolved on each access; provides the vintage and VinAlc services.
                return this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Rechargement des VCI
        /// </summary>
        private RecolteVCIManager RecolteVCIManager
        {
            get
            {
                if (_recolteVCIManager == null)
                {
                    // Created on first use; DtProperty_Changed clears it so entries are rebuilt
                    // for a new date.
                    _recolteVCIManager = new RecolteVCIManager();
                }

                return _recolteVCIManager;
            }
        }

        /// <summary>
        /// Crée la propriété de commande 'RegularisationVCICommand'.
        /// Cette commande permet de lancer la saisie des régularisations des VCI.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecolteModule> RegularisationVCICommandProperty = new ViewCommandProperty<SaisieRecolteModule>(
            "RegularisationVCICommand",
            RegularisationVCICommandProperty_Execute);

        /// <summary>
        /// Value de la commande de régularisation des vci
        /// </summary>
        public ViewCommand RegularisationVCICommand
        {
            get
            {
                return this.GetValue(RegularisationVCICommandProperty);
            }
        }

        /// <summary>
        /// Runs only when a detail line is current and the lines validate. The dialog edits a deep
        /// copy of the harvest, so nothing changes unless it returns OK with lines. Lines with the
        /// same product receive its volume, flag and lot. Other lines become new entity lines with
        /// a bulk unit price. A failed lookup stops the remaining copy lines.
        /// </summary>
        private static void RegularisationVCICommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecolteModule> e)
        {
            // si un item est en cours de saisie, sauvegarde en memoire
            if (e.EntityView.CurrentItem.Details.CurrentItem != null && e.EntityView.CurrentItem.Details.Validate(CultureInfo.CurrentUICulture))
            {
                BusinessResult br = new BusinessResult();

                Recolte recolteCopie = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.UpdatingEntity.CurrentItem);
                DialogResult result = UIFormProxy<SaisieRegulVCIFormProxy>.Instance.ShowDialog(recolteCopie);

                if (result == DialogResult.OK && recolteCopie.Details.Count != 0)
                {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produitResult = null;
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> famArtResult = null;
                    BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> vinAlcResult = null;

                    BusinessResult uniteVolResult;

                    // Maj des vci du detail
                    bool estAjoutee;
                    List<RecolteDetail> listeAjout = new List<RecolteDetail>();
                    RecolteDetail nouvelleDetailRecolte = null;
                    foreach (RecolteDetail recolteDetailCopie in recolteCopie.Details)
                    {
                        estAjoutee = false;
                        foreach (RecolteDetailView recolteDetail in e.EntityView.CurrentItem.Details)
                        {
                            if (GuidHelper.IsEqual(recolteDetailCopie.ProduitId, recolteDetail.ProduitId))
                            {
                                recolteDetail.SetValueWithoutEdit(RecolteDetailView.VolVCIARepartirProperty, recolteDetailCopie.VolVCIARepartir);
                                // The regularisation flag follows the volume: a copied volume of 0
                                // gives false, any other value true.
                                recolteDetail.SetValueWithoutEdit(RecolteDetailView.EstRegularisationVCIProperty, recolteDetailCopie.VolVCIARepartir != 0);
                                // An empty lot in the copy leaves the current line's lot
                                // unchanged.
                                if (!GuidHelper.IsNullOrEmpty(recolteDetailCopie.LotVCIARepartir))
                                {
                                    recolteDetail.SetValueWithoutEdit(RecolteDetailView.LotVCIARepartirProperty, recolteDetailCopie.LotVCIARepartir);
                                }

                                estAjoutee = true;
                                break;
                            }
                        }

                        if (!estAjoutee)
                        {
                            nouvelleDetailRecolte = new RecolteDetail();
                            nouvelleDetailRecolte.Id = Guid.NewGuid();
                            nouvelleDetailRecolte.ProduitId = recolteDetailCopie.ProduitId;
                            nouvelleDetailRecolte.VolVCIARepartir = recolteDetailCopie.VolVCIARepartir;
                            nouvelleDetailRecolte.LotVCIARepartir = recolteDetailCopie.LotVCIARepartir;
                            nouvelleDetailRecolte.EstRegularisationVCI = true;
                            // On le pose à true pour le calcul de volume en redbook à la volee
                            nouvelleDetailRecolte.Millesime = true;

                            // On calcul le prix unitaire
                            produitResult = e.EntityView.ProduitProvider.ProduitUIService.DonnerElement(nouvelleDetailRecolte.ProduitId);
                            if (!e.EntityView.CheckBusinessResult(produitResult))
                            {
                                // This break leaves the loop over copied lines, so later copies
                                // are not processed.
                                break;
                            }

                            famArtResult = e.EntityView.ProduitProvider.FamArtUIService.DonnerElement(produitResult.Value.FamPdtId.Value);
                            if (!e.EntityView.CheckBusinessResult(famArtResult))
                            {
                                break;
                            }

                            if (!GuidHelper.IsNullOrEmpty(famArtResult.Value.VinAlcId))
                            {
                                vinAlcResult = e.EntityView.ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArtResult.Value.VinAlcId);
                            }
                            else
                            {
                                vinAlcResult = new BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc>();
                            }

                            if (!e.EntityView.CheckBusinessResult(vinAlcResult))
                            {
                                break;
                            }

                            var condiVrac = e.EntityView.ProduitProvider.ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out uniteVolResult);
                            br.Merge(uniteVolResult);
                            if (!br.IsSuccess)
                            {
                                break;
                            }

                            nouvelleDetailRecolte.PrixUnitaire = PrixRevientUIService.RecupererPrixRevientPourVrac(
                                 nouvelleDetailRecolte.ProduitId,
                                 e.EntityView.CurrentItem.DepotId,
                                 e.EntityView.CurrentItem.SocieteId,
                                 new Guid?(condiVrac.Id),
                                 e.EntityView.CurrentItem.MillesimeId,
                                 null,
                                 ParametreCst.EtatFiscalLogeCode.Aucun,
                                 produitResult.Value,
                                 famArtResult.Value,
                                 vinAlcResult.Value);

                            listeAjout.Add(nouvelleDetailRecolte);
                        }

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }

                    // New lines are appended only when no error was collected, then the harvest is
                    // put in edit and ForcerEdition is incremented to refresh the grid.
                    if (br.IsSuccess)
                    {
                        // Ajout des nouvelles lignes
                        if (listeAjout.Count > 0)
                        {
                            e.EntityView.CurrentItem.Details.AddRangeEntity(listeAjout);
                        }

                        if (!e.EntityView.CurrentItem.IsEditing)
                        {
                            e.EntityView.CurrentItem.BeginEdit();
                        }

                        // on rafraichit la grille en forcant la mise à jour des colonnes
                        // recreer une nouvelle instance n'est pas possible a cause du CloneableManager
                        e.EntityView.CurrentItem.ForcerEdition++;
                    }
                }

                // Any error collected while building new lines is displayed here.
                e.EntityView.CheckBusinessResult(br);
            }
        }

        /// <summary>
        /// Création de la propriété de commande SaisieRecolteVCICommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecolteModule> SaisieRecolteVCICommandProperty = new ViewCommandProperty<SaisieRecolteModule>(
            "SaisieRecolteVCICommand",
            SaisieRecolteVCICommandProperty_Execute);

        /// <summary>
        /// Spécifie la commande de lancement de Saisie Recolte VCI.
        /// </summary>
        public ViewCommand SaisieRecolteVCICommand
        {
            get
            {
                return this.GetValue(SaisieRecolteVCICommandProperty);
            }
        }

        /// <summary>
        /// Mets à jour les valeurs du recolte détail après la saisie des vci.
        /// </summary>
        /// <param name="sender"> Cet argument n'est pas utilisé, il contient le sender de l'évènement.</param>
        /// <param name="e">Paramètres d'évènement de commande.</param>
        private static void SaisieRecolteVCICommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecolteModule> e)
        {
            // The dialog input is taken from the current detail line and harvest; the date and
            // both vintage values must be set.
            ParamSaisieRecolteVCIUI param = new ParamSaisieRecolteVCIUI();

            param.DtRecolte = e.EntityView.CurrentItem.Dt.Value;
            param.RecolteDetail = e.EntityView.CurrentItem.Details.CurrentItem.UpdatingEntity;
            param.ProduitDuDetail = e.EntityView.CurrentItem.Details.CurrentItem.DetailProduit;
            param.MillesimeEnCours = e.EntityView.CurrentItem.Details.CurrentItem.MillesimeEnCours.Value;
            param.MillesimePrecedent = e.EntityView.CurrentItem.Details.CurrentItem.MillesimePrecedent.Value;
            param.LibelleUnite = e.EntityView.CurrentItem.LibelleUnite;

            // Ouverture du pop-up pour saisir les informations de VCI.
            RecolteDetail newRecolteDetail = UIFormProxy<SaisieRecolteVCIFormProxy>.Instance.LancerSaisieRecolteVCI(param, DialogHostButton.OK | DialogHostButton.Cancel);

            // A null return means the dialog was left without a result, and the line is not
            // changed.
            if (newRecolteDetail != null)
            {
                e.EntityView.CurrentItem.Details.CurrentItem.SetValues(newRecolteDetail, false);

                // After the entered VCI values are copied onto the line, its harvested volume is
                // recomputed from them by RecolteRules.
                e.EntityView.CurrentItem.Details.CurrentItem.VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.CurrentItem.Details.CurrentItem.UpdatingEntity);
            }
        }

        /// <summary>
        /// Crée la propriété de commande 'OuvrirManipulationsCommand'.
        /// Cette commande permet d'ouvrir la fenêtre des manipulations d'une récolte.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecolteModule> OuvrirManipulationsCommandProperty = new ViewCommandProperty<SaisieRecolteModule>(
            "OuvrirManipulationsCommand",
            OuvrirManipulationsCommandProperty_Execute);

        /// <summary>
        /// Permet d'ouvrir la fenêtre des Manipulations.
        /// </summary>
        public ViewCommand OuvrirManipulationsCommand
        {
            get
            {
                return this.GetValue(OuvrirManipulationsCommandProperty);
            }
        }

        /// <summary>
        /// Lance la fenetre des manipulations pour permettre a l'utilisateur de saisir les manipulations du détail en cours.
        /// </summary>
        /// <param name="sender">NOTE : Cet argument n'est pas utilisé, il contient le sender de l'évenement.</param>
        /// <param name="e">Paramètres d'évenement de commande.</param>
        private static void OuvrirManipulationsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecolteModule> e)
        {
            // The dialog edits the current line's manipulation views; on OK each returned entry is
            // matched by id, case-insensitively, and its selection and free text written back.
            List<ManipulationView> listeManip = e.EntityView.CurrentItem.Details.CurrentItem.ManipulationVisuelDetail;

            DialogResult res = UIFormProxy<ManipulationFormProxy>.Instance.ShowDialog(listeManip);
            if (res == DialogResult.OK)
            {
                foreach (ManipulationView manip in listeManip)
                {
                    ManipulationView manipView = e.EntityView.CurrentItem.Details.CurrentItem.ManipulationVisuelDetail.First(m => manip.Id.Equals(m.Id, StringComparison.OrdinalIgnoreCase));

                    if (manipView != null)
                    {
                        manipView.IsSelected = manip.IsSelected;

                        var updatingEntity = manipView.UpdatingEntity;
                        // The free text goes through the view's updating entity and SetValues so
                        // the view takes the new value.
                        updatingEntity.LibManip = manip.LibManip;
                        manipView.SetValues(updatingEntity, false);
                    }
                }

                // The line is put in edit and ForceEdit inverted so the grid shows the line as
                // modified.
                e.EntityView.CurrentItem.Details.CurrentItem.BeginEdit();

                // Bidouillage pour l'affichage de la couleur rose.
                e.EntityView.ForceEdit = !e.EntityView.ForceEdit;

                // Remise à jour de la liste.
                e.EntityView.CurrentItem.Details.CurrentItem.ListeManipulationVisuelAAfficher();
            }
        }

        /// <summary>
        /// Permet de savoir si le système passe en edit.
        /// </summary>
        public bool ForceEdit
        {
            get
            {
                return GetValue(ForceEditProperty);
            }

            set
            {
                SetValue(ForceEditProperty, value);
            }
        }

        /// <summary>
        /// Declared NotAffectedByEditMode, so toggling it does not itself put the module in edit
        /// mode.
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecolteModule, bool> ForceEditProperty = new ViewValueProperty<SaisieRecolteModule, bool>("ForceEdit", ViewPropertyOptions.NotAffectedByEditMode);

        /// <summary>
        /// Crée la propriété de commande 'EnSavoirPlusCommand'.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecolteModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<SaisieRecolteModule>(
            "EnSavoirPlusCommand",
            EnSavoirPlusCommandProperty_Execute);

        /// <summary>
        /// Permet d'ouvrir l'aide sur la saisie des récoltes.
        /// </summary>
        public ViewCommand EnSavoirPlusCommand
        {
            get
            {
                return this.GetValue(EnSavoirPlusCommandProperty);
            }
        }

        /// <summary>
        /// Lance la fenetre des informations pour la saisie des récoltes.
        /// </summary>
        /// <param name="sender">NOTE : Cet argument n'est pas utilisé, il contient le sender de l'évenement.</param>
        /// <param name="e">NOTE : Cet argument n'est pas utilisé, il contient les paramètres d'évenement de commande.</param>
        private static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecolteModule> e)
        {
            // Opens the contextual help topic for harvest VCI entry.
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.RecolteVCI);
        }

        /// <summary>
        /// Propriété de visibilité du bouton
        /// </summary>
        public static Visibility EnSavoirPlusVisibilite
        {
            get
            {
                // The help button is shown only in the France application; otherwise Collapsed
                // removes it from the layout.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance == true)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #region Affichage colonnes

        private Visibility _colLotVisibilite;

        /// <summary>
        /// Visibilité de la colonne Lot Chapt
        /// </summary>
        public Visibility ColLotVisibilite
        {
            get
            {
                return _colLotVisibilite;
            }
        }

        /// <summary>
        /// Mise à jour de la visibilité de la colonne Lot
        /// </summary>
        /// <param name="produit">Produit</param>
        private void InitialiserAffColLot(Lanlavik.GC.GestionCom.Produits.Produit produit)
        {
            // The lot column is switched on when the product's article family satisfies
            // RecolteRules.EstColonneLotVisible; a product without a family leaves it as is.
            if (produit != null)
            {
                if (produit.FamPdtId.HasValue)
                {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> br = ProduitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value);
                    if (CheckBusinessResult(br))
                    {
                        if (br.Value != null && RecolteRules.EstColonneLotVisible(br.Value))
                        {
                            _colLotVisibilite = Visibility.Visible;
                        }
                    }
                }
            }
        }

        private Visibility _colExcedentVisibilite;

        /// <summary>
        /// Visibilité de la colonne Excédent.
        /// </summary>
        public Visibility ColExcedentVisibilite
        {
            get
            {
                return _colExcedentVisibilite;
            }
        }

        /// <summary>
        /// Mise à jour de la visibilité de la colonne Excedent.
        /// </summary>
        private void InitialiserAffColExcedent(Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc)
        {
            // Switches the excess column on when RecolteRules accepts this VinAlc; it is never
            // switched back off.
            if (RecolteRules.EstColonneExcedentVisible(vinAlc))
            {
                _colExcedentVisibilite = Visibility.Visible;
            }
        }

        private Visibility _colExcedentVCIVisibilite;

        /// <summary>
        /// Visibilité de la colonne Excédent VCI.
        /// </summary>
        public Visibility ColExcedentVCIVisibilite
        {
            get
            {
                return _colExcedentVCIVisibilite;
            }
        }

        /// <summary>
        /// Mise à jour de la visibilité de la colonne Excédent VCI.
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        private void InitialiserAffColExcedentVCI(Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc)
        {
            // Same rule for the excess VCI column, based on the VinAlc.
            if (RecolteRules.EstColonneExcedentVCIVisible(vinAlc))
            {
                _colExcedentVCIVisibilite = Visibility.Visible;
            }
        }

        private Visibility _colManipulationsVisibilite;

        /// <summary>
        /// Visibilité de la colonne Manipulations.
        /// </summary>
        public Visibility ColManipulationsVisibilite
        {
            get
            {
                return _colManipulationsVisibilite;
            }
        }

        /// <summary>
        /// Mise à jour de la visibilité de la colonne Manipulations.
        /// </summary>
        /// <param name="categPdtImposableId">Catégorie de produit imposable</param>
        private void InitialiserAffColManipulations(string categPdtImposableId)
        {
            // The manipulations column depends on the taxable product category of the line's
            // wine/alcohol type.
            if (RecolteRules.EstColonneManipulationsVisible(categPdtImposableId))
            {
                _colManipulationsVisibilite = Visibility.Visible;
            }
        }

        #endregion
    }
}
