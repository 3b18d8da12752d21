/*
 * Drives entry of TravailAFacon stock movements in two modes, MouvementStockTravailAFacon and
 * MouvementStockReintegrationCooperative. The mode is set by InitialiserModule and then selects
 * the feature codes, titles, navigation labels, field visibility and lookup filters. The
 * constructor loads reference data and visibility settings, then subscribes to the manager's save,
 * delete, navigation, selection and command-binding events, so most of the work runs from those
 * handlers. A save can first force the lot indication, then saves with the merchant accounting
 * period, optionally updates cost prices, and reloads the entry to get its server-assigned piece
 * number before updating the navigation list. Loading an entry converts container ids into content
 * ids when the ERP module is active, and the emplacement and loge conditionnement lists are cached
 * in fields on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.CommonService;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using IdentifiantsFonctionnalites = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules; // Lanlavik.GC.Common holds another
    /// <summary>
    /// Module de saisie métier pour les saisies concernant le module Stock
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Raison : convention de nommage Lanlavik.")]

    public class SaisieTravailAFaconModule : SaisieMetierUIItemModule<TravailAFacon, Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon.TravailAFaconView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, ISaisieTravailAFaconModule
    {

        /// <summary>
        /// Liste des emplacements de stockage
        /// </summary>   
        private List<Emplacement> _listeEmplacement;
        /// <summary>
        /// Fournisseur de donnée pour les règles de gestion
        /// </summary>   
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;
        /// <summary>
        /// La liste des logés.
        /// </summary>
        private List<Article> _condiLogeListe;

        #region ModuleSaisieBaseGC

        /// <summary>
        /// Obtient le code fonctionnalité sur la consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // When ModeSaisie is MouvementStockTravailAFacon, the TravailAFacon code is used.
                // Any other value, including null before InitialiserModule runs, gives the
                // cooperative reintegration code. The creation, modification, suppression and
                // edition getters below follow the same rule.
                return ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFaconConsultation : IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperativeConsultation;
            }
        }

        /// <summary>
        /// Obtient le code fonctionnalite sur la creation
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFaconCreation : IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperativeCreation;
            }
        }

        /// <summary>
        /// Obtient le code fonctionnalité sur la modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFaconModification : IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperativeModification;
            }
        }

        /// <summary>
        /// Obtient le code fonctionnalité sur la suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFaconSuppression : IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperativeSuppression;
            }
        }

        /// <summary>
        /// Obtient le code de fonctionnalité sur l'edition
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get
            {
                return ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFaconEdition : IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperativeEdition;
            }
        }

        /// <summary>
        /// Obtient le numero de la pièce de la saisie en cours
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            // Reads NrPiece.Value, so it needs a current item whose piece number is set.
            // Manager_SaveExecuted copies that number from the reloaded entry after a save. A null
            // NrPiece makes .Value throw InvalidOperationException.
            get { return CurrentItem.NrPiece.Value; }
        }

        /// <summary>
        /// Obtient le type de saisie
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                // Only the reintegration value is tested here, so a null mode falls through to
                // TravailAFacon. The feature code getters above send a null mode to reintegration
                // instead.
                if (ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative)
                {
                    return StockCst.IEnteteMvtSaisie.ReintegrationCooperative;
                }

                return StockCst.IEnteteMvtSaisie.TravailAFacon;
            }
        }

        /// <summary>
        /// Permet de récupérer l'information sur la fenêtre en cours d'edition
        /// </summary>
        /// <returns>L'information sur la fenêtre</returns>
        protected override Lanlavik.GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // ModeSaisieTravailFacon reads ModeSaisie.Value, so this getter needs
                // InitialiserModule to have run first. SocieteId stays null while no entry is
                // loaded.
                return new Lanlavik.GC.Common.EtatFenetre
                {
                    FenetreId = ModeSaisieTravailFacon == ModeSaisieTravailFaconEnum.MouvementStockTravailAFacon ? Lanlavik.GC.Common.CommonCst.Fenetre.SaisieTravailAFacon : Lanlavik.GC.Common.CommonCst.Fenetre.SaisieReintegrationCooperative,
                    SocieteId = CurrentItem == null ? (Guid?)null : CurrentItem.SocieteId
                };
            }
        }

        #endregion ModuleSaisieBaseGC

        #region "Interface IStockProduit"

        /// <summary>
        /// Identifiant du dépôt de la saisie en cours.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Both identifiers return Guid.Empty when no entry is loaded, so IStockProduit
                // callers must read the empty Guid as "no depot" or "no company".
                if (CurrentItem != null)
                {
                    return CurrentItem.DepotId;
                }

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Identifiant de la société de la saisie en cours.
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                if (CurrentItem != null)
                {
                    return CurrentItem.SocieteId;
                }

                return Guid.Empty;
            }
        }

        #endregion ./Interface/IStockProduit

        #region "Propriétés privées"

        /// <summary>
        /// Provider : Gestion commerciale Produit
        /// </summary>        
        private ProduitDataProvider ProduitProvider
        {
            // The providers are resolved through InstanceFor on each access instead of being held
            // in fields.
            get { return InstanceFor<ProduitDataProvider>(); }
        }

        /// <summary>
        /// Provider : ComptaMatière Parametre
        /// </summary>        
        private ParametreComptaMatDataProvider ParametreProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Provider : Stock
        /// </summary>        
        private StockDataProvider StockProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }

        #endregion

        #region "Méthode publiques"

        #region "Côté métier pour surcharge de référence"
        /// <summary>
        /// Retourne un produit à partir d'un identifiant.
        /// </summary>
        /// <param name="produitId">Un identifiant produit.</param>
        /// <returns>Le produit concerné.</returns>
        public Produit Produit(Guid produitId)
        {
            // An empty identifier returns null without calling the service. Otherwise the result
            // of DonnerElement goes to ThrowBusinessResult before the value is returned. VinAlc
            // below works the same way.
            if (!produitId.IsNullOrEmpty())
            {
                BusinessResult result;
                var value = ProduitProvider.ProduitUIService.DonnerElement(produitId, out result);
                ThrowBusinessResult(result);
                return value;
            }

            return null;
        }

        /// <summary>
        /// Retourne le VinAlc a partir d'un identifiant.
        /// </summary>
        /// <param name="vinAlcId">Un identifiant vinAlc.</param>
        /// <returns>Le VinAlc concerné.</returns>
        public VinAlc VinAlc(Guid vinAlcId)
        {
            if (!vinAlcId.IsNullOrEmpty())
            {
                BusinessResult result;
                var value = ParametreProvider.VinAlcUIService.DonnerElement(vinAlcId, out result);
                ThrowBusinessResult(result);
                return value;
            }

            return null;
        }

        /// <summary>
        /// Retourne la famille article à partir d'un identifiant.
        /// </summary>
        /// <param name="famArtId">Un identifiant famille article.</param>
        /// <returns>Le FamArt concerné.</returns>
        public FamArt FamArt(Guid famArtId)
        {
            if (!famArtId.IsNullOrEmpty())
            {
                BusinessResult result;
                var value = ProduitProvider.FamArtUIService.DonnerElement(famArtId, out result);
                // FamArt and Condi report the result through CheckBusinessResult instead of
                // ThrowBusinessResult, and they return the value whatever that check answers.
                CheckBusinessResult(result);
                return value;
            }

            return null;
        }

        /// <summary>
        /// Retourne le conditionnement à partir d'un identifiant.
        /// </summary>
        /// <param name="condiId">Un identifiant conditionnement.</param>
        /// <returns>Le conditionnement concerné.</returns>
        public Conditionnement Condi(Guid? condiId)
        {
            // condiId is nullable, and this test guards the read of condiId.Value just below.
            if (!condiId.IsNullOrEmpty())
            {
                BusinessResult result;
                var value = ProduitProvider.ConditionnementUIService.DonnerElement(condiId.Value, out result);
                CheckBusinessResult(result);
                return value;
            }

            return null;
        }

        /// <summary>
        /// Retourne la liste des emplacements de stockage par rapport à un idenfiant de dépot
        /// </summary>
        /// <param name="depotId">identifiant du dépot.</param>
        /// <returns>La liste des emplacements de stockage.</returns>
        public List<Emplacement> ListeEmplacement(Guid depotId)
        {
            // The emplacements of every depot are loaded in one call into _listeEmplacement and
            // kept there. Later calls, for any depot, only filter this cached list.
            if (_listeEmplacement == null)
            {
                BusinessResult result;
                _listeEmplacement = ServiceProviderHelper<IEmplacementService>.Instance.ChargerLstEmplacement(out result);

                // When the load reports a failure, this call returns an empty list.
                if (!CheckBusinessResult(result))
                {
                    return new List<Emplacement>();
                }
            }

            // Every path gives the caller a new list. FindAll copies the matching entries, for
            // example two emplacements out of five cached for the given depot. A depot with no
            // emplacement gets a fresh empty list.
            if (_listeEmplacement.Exists(emplacement => emplacement.DepotId.IsEqual(depotId)))
            {
                return _listeEmplacement.FindAll((Predicate<Emplacement>)(emplacement => emplacement.DepotId.IsEqual(depotId)));
            }

            return new List<Emplacement>();
        }

        /// <summary>
        /// Retourne le paramétrage stock.       
        /// </summary>
        /// <returns>Le paramétrage stock.</returns>       
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult result;
                ParamStock value;
                // No field holds the parameters, so each read calls ParamStockUIService again;
                // ChargerDonneesReferencesUtiles registers this service as a cached request. The
                // constructor, Manager_SaveExecuted and PrixUnitaireDroit all read this property
                // and test it for null.
                value = StockProvider.ParamStockUIService.DonnerElement(out result);
                CheckBusinessResult(result);
                return value;
            }
        }

        /// <summary>
        /// Donner l'exo comptaMat négociant a l'exo courant de la saisie en cours
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoComptaNegociant = null;

                // Needs a loaded entry with a date, because CurrentItem.Dt.Value is read. The
                // period is found from the entry's company, depot and date through
                // FournisseurDonnee. A failed rule result gives null, and Manager_SaveExecuted
                // passes that null to Sauver.
                BusinessResult<ExoComptaMat> exoBr = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, 
                    CurrentItem.DepotId, CurrentItem.Dt.Value, FournisseurDonnee);
                if (CheckBusinessResult(exoBr))
                {
                    exoComptaNegociant = exoBr.Value;
                }

                return exoComptaNegociant;
            }
        }

        /// <summary>
        /// Fournisseur de données pour les règles de gestion
        /// </summary>
        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Built lazily with this module as argument, then reused for each later lookup of
                // the merchant period.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }

                return _fournisseurDonnee;
            }
        }

        #endregion

        /// <summary>
        /// Initialisation du module
        /// </summary>        
        /// <param name="modeSaisie">Travail à façon ou réintégration à la coopérative</param>
        public void InitialiserModule(ModeSaisieTravailFaconEnum modeSaisie)
        {
            // Must run before any property that reads ModeSaisieTravailFacon, since that property
            // unwraps the value set here.
            ModeSaisie = modeSaisie;

            // Affine la typologie des mouvements
            if (ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative)
            {
                // The navigation list is limited to the movement type of the mode. Its label comes
                // from resources: the comment label alone for reintegration, and the send/return
                // label joined to the comment label with " - " otherwise.
                Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.ReintegrationCooperative;
                Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.Commentaire");
            }
            else
            {
                Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.TravailAFacon;
                Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.EnvoiRetour") + " - " + ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.Commentaire");
            }

            // Starts a new blank entry last, after the mode and the navigation list settings are
            // in place.
            Manager.Add();
        }

        #endregion

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieTravailAFaconModule()
            : base(true)
        {
            // Reference data is loaded in one batch before ParametreStock and the visibility
            // services are read below.
            ChargerDonneesReferencesUtiles();

            // The Millesime visibility is read once here and kept as a Visibility value for the
            // bindings.
            MillesimeVisibiliteGlobale = BoolToVisibility(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible);

            // Lookup
            ConditionnementLookupModule.LookupEvents[StockProduitView.CondiIdProperty].Initialize += SaisieTravailAFaconModule_Initialize;

            // Each read of ParametreStock is a service call, so this block makes two. Without
            // parameters the fiscal-state fields stay visible; otherwise StockPhyBtParFisca
            // decides.
            if (ParametreStock != null)
            {
                EtatFiscalLogeVisibiliteGlobale = BoolToVisibility(ParametreStock.StockPhyBtParFisca);
            }
            else
            {
                EtatFiscalLogeVisibiliteGlobale = Visibility.Visible;
            }

            // Save, delete, navigation, row selection and command binding all run through these
            // manager events, so the handlers below carry most of the module's behaviour.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        /// <summary>
        /// Charge les données de references.
        /// </summary>
        private void ChargerDonneesReferencesUtiles()
        {
            var fournisseur = InstanceFor<GestionCom.GestionComDataProvider>();
            var produitProvider = InstanceFor<ProduitDataProvider>();
            var parametreProvider = InstanceFor<ParametreComptaMatDataProvider>();
            var stockProvider = InstanceFor<StockDataProvider>();

            fournisseur.ViderRequetesCacheListe();

            // Services à recharger
            stockProvider.NotionCuveeUIService.AjouterDonneesRefACharger(fournisseur);
            // Each service adds its reference data to the same provider. Nothing is fetched until
            // ChargerDonneesRef runs once for the whole set.
            stockProvider.DepotUIService.AjouterDonneesRefACharger(fournisseur);
            stockProvider.DepotSocieteUIService.AjouterDonneesRefACharger(fournisseur);
            stockProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(fournisseur);
            parametreProvider.EntrFiscUIService.AjouterDonneesRefACharger(fournisseur);
            produitProvider.ConditionnementUIService.AjouterDonneesRefACharger(fournisseur);
            produitProvider.CompoCodeUIService.AjouterDonneesRefACharger(fournisseur);
            // ParamStock is added as a cached request instead of as reference data, and
            // ParametreStock later reads through that same service.
            stockProvider.ParamStockUIService.AjouterRequeteCache(fournisseur);

            BusinessResult result;
            // One call loads everything registered above. A failure is passed to
            // CheckBusinessResult, whose answer is ignored, and construction goes on.
            fournisseur.ChargerDonneesRef(out result);
            CheckBusinessResult(result);

            // Visibilités
            var viGestionCom = new List<VisibiliteGestionComEnum>
                    { 
                        VisibiliteGestionComEnum.Stock, VisibiliteGestionComEnum.Immo
                    };

            var viCommun = new List<VisibiliteCommunEnum>
                    { 
                        VisibiliteCommunEnum.LoiSoleil
                    };

            var viCompta = new List<VisibiliteComptaMatEnum>()
                        {
                            VisibiliteComptaMatEnum.AlcoolFort, VisibiliteComptaMatEnum.Millesime
                        };

            // Loads the visibility settings of the Article family for the Stock, Immo, LoiSoleil,
            // AlcoolFort and Millesime flags.
            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.Article, viGestionCom, viCompta, viCommun);
        }

        /// <summary>
        /// Marks the navigation row whose Id equals the loaded entry's Id so that row is selected.
        /// CurrentItem must be non-null when the list asks.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            if (e.Entity.Id.Equals(CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Loads the entry picked in the navigation list. e.Sucess reports whether ChargerSuivantId
        /// found and loaded it.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            e.Sucess = ChargerSuivantId(e.Entity.Id);
        }

        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // Suppression Finale
            if (CurrentEntity != null)
            {
                BusinessResult businessResult;
                // The entry is deleted on the server first, and it leaves the manager's list only
                // when that succeeds. Nothing happens when no entity is loaded.
                ServiceProviderHelper<ITravailAFaconService>.Instance.SupprimerSuivantId(CurrentEntity.Id, out businessResult);

                if (businessResult.IsSuccess)
                {
                    this.Manager.SupprimerElementCourant();
                }
                else
                {
                    // On failure the event is marked unsuccessful so the manager keeps the entry,
                    // and the business result is raised.
                    e.Success = false;
                    if (!businessResult.IsSuccess)
                    {
                        ThrowBusinessResult(businessResult);
                    }
                }
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Si pas d'erreur. Sauvegarde.
            if (e.Success)
            {
                // Runs only when the manager's own save step left e.Success true. Each failing
                // stage below sets it back to false and stops.
                var br = new BusinessResult();

                // Active l'indication de lot tireBouche obligatoire.
                if (Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif && CurrentItem.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.REINTEGRATION)
                {
                    // With the ERP module active, a REINTEGRATION movement first forces the lot
                    // indication on its loge products. A failure here stops before anything is
                    // saved.
                    br.Merge(ActiverIndicationLotObligatoire());
                    if (!br.IsSuccess)
                    {
                        ThrowBusinessResult(br);
                        e.Success = false;
                        return;
                    }
                }

                // Success is set before the save call and cleared again if the save or the reload
                // fails.
                e.Success = true;
                Guid id;
                var travailAFaconService = ServiceProviderHelper<ITravailAFaconService>.Instance;
                // br is replaced by the save's own result. The entity goes with the
                // ExoComptaNegociant period, which may be null, and id receives the saved entry's
                // identifier.
                travailAFaconService.Sauver(CurrentEntity, ExoComptaNegociant, out id, out br);
                if (br.IsSuccess)
                {                   
                    // Mise à jour du prix de revient le cas échéant
                    if (ParametreStock != null && ParametreStock.ValorisationStock)
                    {
                        // Cost prices are pushed only when stock valuation is on, the same test
                        // PrixUnitaireDroit uses to make the unit price editable. Each detail
                        // gives one ArticlePrixRevient, with PrixUnitaire turned into a string in
                        // the current UI culture; for example 12.5 becomes "12,5" under a French
                        // culture. A failure here is reported but neither undoes the save nor
                        // clears e.Success.
                        var listeArticlePrixRevient = new List<ArticlePrixRevient>();
                        foreach (var detailTravailAFacon in CurrentItem.Details)
                        {
                            listeArticlePrixRevient.Add(new ArticlePrixRevient()
                            {
                                PrixRevient = Convert.ToString(detailTravailAFacon.PrixUnitaire, CultureInfo.CurrentUICulture),
                                ProduitId = detailTravailAFacon.ProduitDetail.Id
                            });
                        }
                        CheckBusinessResult(PrixRevientUIService.MettreAJourPrixRevient(listeArticlePrixRevient));
                    }

                    // Récupération nr piece
                    TravailAFacon travailAFaconAAffecter = travailAFaconService.ChargerSuivantId(id, out br);
                    if (br.IsSuccess)
                    {
                        // The reload brings back values set on the server, the piece number and
                        // MvtStockId, and copies them onto the entity held in memory.
                        CurrentEntity.NrPiece = travailAFaconAAffecter.NrPiece;
                        CurrentEntity.MvtStockId = travailAFaconAAffecter.MvtStockId;  // MvtStockid généré à la création de l'entete de mvt lors de l'un des mvt détail.
                        // Tells the view that the item's properties changed, so the new piece
                        // number is shown.
                        Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon.TravailAFaconView.TravailAFaconViewInstance.RaisePropertiesChanged(CurrentItem);
                        // Ajout ou modification à la liste de navigation si c est un nouvelle saisie.
                        if (CurrentItem.IsAdded)
                        {
                            // A new entry is added to the navigation list and a modified one is
                            // updated in place. An item that is neither leaves the list untouched.
                            this.Manager.AjouterElement(TravailAFaconVersListeNavigation(CurrentEntity));
                        }
                        else if (CurrentItem.IsModified)
                        {
                            this.Manager.ModifierElement(TravailAFaconVersListeNavigation(CurrentEntity));
                        }

                        // The loaded flag is set last, as ChargerSuivantId also does after a load.
                        CurrentItem.TravailAFaconCharge = true;
                    }
                    else
                    {
                        // The save itself is not undone here. The reload error is raised and the
                        // event is marked failed.
                        ThrowBusinessResult(br);
                        e.Success = false;
                    }
                }
                else
                {
                    ThrowBusinessResult(br);
                    e.Success = false;
                }
            }
        }

        /// <summary>
        /// Active l'indication de lot tirebouche obligatoire.
        /// </summary>
        public BusinessResult ActiverIndicationLotObligatoire()
        {
            // Loads the synchronisation parameters. When they can't be read, that failed result is
            // returned as it is and no product is touched.
            var br = InstanceFor<ParametresDataProvider>().ParamSynchroUIService.DonnerElement();
            if (br.IsSuccess && br.Value.TravailFaconASynchroniser)
            {
                // Only when TravailFaconASynchroniser is on, each detail whose CondiUtilise is
                // loge has its product handled by the overload below. Details without CondiUtilise
                // are skipped. Each result is merged into the returned br, which
                // Manager_SaveExecuted tests with IsSuccess, and the loop goes on past a failing
                // product.
                foreach (var travailFaconDetail in CurrentItem.Details)
                {
                    if (travailFaconDetail.CondiUtilise != null && travailFaconDetail.CondiUtilise.Loge)
                    {
                        br.Merge(ActiverIndicationLotObligatoire(travailFaconDetail.ProduitDetail));
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Active l'indication de lot tirebouche obligatoire pour un produit.
        /// </summary>
        /// <param name="vueProduitDetail">Le produit.</param>
        private BusinessResult ActiverIndicationLotObligatoire(StockProduitView vueProduitDetail)
        {
            var br = new BusinessResult();

            // Active l'indication de lot tire bouche obligatoire
            if (!string.Equals(vueProduitDetail.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                // Products other than PRODUIT_VIN_ALCOOL_VRAC (compared ignoring case) carry the
                // flag themselves. It is set through the interop proxy only if IndicationLot is
                // still off, and both product caches are invalidated on success so the next read
                // fetches the updated product.
                if (!vueProduitDetail.ProduitUtilise.IndicationLot)
                {
                    var result = ArticleInteropServiceProxy.Instance.MajIndicationLotObligatoire(vueProduitDetail.Id, true);
                    br.Merge(result);
                    if (result.IsSuccess)
                    {
                        InstanceFor<ProduitDataProvider>().ProduitUIService.InvaliderElement(vueProduitDetail.Id);
                        InstanceFor<ProduitDataProvider>().ProduitBaseUIService.InvaliderElement(vueProduitDetail.Id);
                    }
                }
            }
            else
            {
                // For PRODUIT_VIN_ALCOOL_VRAC the flag is held by the article family instead. A
                // missing family, or one already flagged, needs no call. The FamArt list cache is
                // invalidated after a successful update.
                var famArt = vueProduitDetail.FamArt;
                if (famArt != null && !famArt.LotObligatoireTireBouche)
                {
                    famArt.LotObligatoireTireBouche = true;
                    BusinessResult result;
                    FamArtInteropServiceProxy.Instance.ModifierFamArt(famArt, out result);
                    br.Merge(result);
                    if (result.IsSuccess)
                    {
                        InstanceFor<ProduitDataProvider>().FamArtUIService.InvaliderListe();
                    }
                }
            }

            return br;
        }

        private void AjouterDetailCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding a detail is always allowed.
            e.CanExecute = true;
        }

        /// <summary>
        /// Evênement de bouton Ajouter Detail
        /// </summary>
        public void AjouterDetail(object sender, ExecutedRoutedEventArgs e)
        {
            CurrentItem.Details.Add();
        }

        private void SupprimerDetailCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Deleting is enabled only while a detail row is selected.
            if (CurrentItem.Details.CurrentItem != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Evênement de bouton Supprimer Detail
        /// </summary>
        public void SupprimerDetail(object sender, ExecutedRoutedEventArgs e)
        {
            CurrentItem.Details.Remove(CurrentItem.Details.CurrentItem);
        }

        /// <summary>
        /// Evênement de bouton Supprimer tout le Detail
        /// </summary>
        public void SupprimerToutLeDetail(object sender, ExecutedRoutedEventArgs e)
        {
            CurrentItem.Details.Clear();
        }

        private void SupprimerToutLeDetailCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute is only ever set to true here. With no entry or no details it keeps the
            // event's default value of false.
            if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.Count > 0)
            {
                e.CanExecute = true;
            }
        }

        private static EnteteMvtListe TravailAFaconVersListeNavigation(TravailAFacon travailAFaconAAffecter)
        {
            // Builds the label of the navigation row. Reintegration entries (Prestation compared
            // ignoring case) get no prefix, ENVOI gets the send resource, and any other type gets
            // the return resource.
            var typeMvtString = string.Empty;
            if (string.Equals(travailAFaconAAffecter.Prestation, StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase))
            {
                typeMvtString = string.Empty;
            }
            else if (travailAFaconAAffecter.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.ENVOI)
            {
                typeMvtString = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.EnvoiDetail");
            }
            else
            {
                typeMvtString = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.RetourDetail");
            }

            // A comment is added after " - " when there is a prefix, and the label is then cut to
            // 30 characters; with no comment the prefix is kept whole. For example, a 10-character
            // prefix, " - " and a 25-character comment make 38 characters, of which the first 30
            // are kept.
            if (!string.IsNullOrEmpty(travailAFaconAAffecter.Commentaire))
            {
                if (!string.IsNullOrEmpty(typeMvtString))
                {
                    typeMvtString += " - ";
                }

                typeMvtString += travailAFaconAAffecter.Commentaire;
                if (typeMvtString.Length > 30)
                {
                    typeMvtString = typeMvtString.Substring(0, 30);
                }
            }

            // Only the Id, piece number, date and label go into the list row.
            return new EnteteMvtListe()
            {
                Id = travailAFaconAAffecter.Id,
                NrPiece = travailAFaconAAffecter.NrPiece,
                Dt = travailAFaconAAffecter.Dt,
                Libelle = typeMvtString
            };
        }

        private bool ChargerSuivantId(Guid travailAFaconId)
        {
            TravailAFacon travailAFacon;
            BusinessResult br;
            // A successful call that returns no entity gives false without raising anything. A
            // failed call raises the result and also gives false.
            travailAFacon = ServiceProviderHelper<ITravailAFaconService>.Instance.ChargerSuivantId(travailAFaconId, out br);
            if (br.IsSuccess)
            {
                if (travailAFacon != null)
                {
                    // With the ERP module active, the container ids of the details are turned into
                    // content ids for the entry's date before it becomes the current entity.
                    if (Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                    {
                        TransformerContenantIdEnContenuId(travailAFacon);
                    }

                    // The loaded entry replaces the current one and is flagged as loaded.
                    CurrentEntity = travailAFacon;
                    CurrentItem.TravailAFaconCharge = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                ThrowBusinessResult(br);
                return false;
            }
        }

        private void SaisieTravailAFaconModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
        {
            // Réintégration
            if (ModeSaisie == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative)
            {
                // In reintegration mode the conditionnement lookup opens to both loge and non-loge
                // entries. In the other mode the filter is left as supplied.
                e.Params.EstLoge = true;
                e.Params.EstNonLoge = true;
            }
        }

        /// <summary>
        /// Obtient le droit en lecture seule de l'alcool fort.
        /// </summary>
        public static RightType AlcoolFortLectureSeuleRightType
        {
            get
            {
                // Static, so the answer depends only on the AlcoolFort visibility: Read when
                // shown, None otherwise.
                if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.AlcoolFort).Visible)
                {
                    return RightType.Read;
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Obtient le droit sur le prix unitaire.
        /// </summary>
        public RightType PrixUnitaireDroit
        {
            get
            {
                // The unit price is editable only when stock valuation is on, which is also when
                // Manager_SaveExecuted pushes cost prices.
                if (ParametreStock != null && ParametreStock.ValorisationStock)
                {
                    return RightType.Update;
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Obtient le service cache de notion cuvée
        /// </summary>
        public NotionCuveeUIService NotionCuveeUIService
        {
            get
            {
                return this.InstanceFor<NotionCuveeUIService>();
            }
        }

        /// <summary>
        /// Retourne la notion de cuvée en fonction d'un classe de ressource et la notion de cuvée courante
        /// </summary>        
        public string TermeCuvee
        {
            get
            {
                BusinessResult businessResult;
                // Builds the localized column header from the form's resource class and the
                // dossier's current NotionCuvee. The result goes to ThrowBusinessResult before the
                // label is returned.
                string libelleNotionCuveeLocale = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieTravailAFaconForm", "Colonne", Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out businessResult);
                this.ThrowBusinessResult(businessResult);
                return libelleNotionCuveeLocale;
            }
        }

        #region "Commandes"

        /// <summary>
        /// Commande d'ajout d'un détail.
        /// </summary>
        public static RoutedCommand AjouterDetailCommand = new RoutedCommand("AjouterDetail", typeof(SaisieTravailAFaconModule));

        /// <summary>
        /// Commande de suppression d'un détail.
        /// </summary>
        public static RoutedCommand SupprimerDetailCommand = new RoutedCommand("SupprimerDetail", typeof(SaisieTravailAFaconModule));

        /// <summary>
        /// Commande de suppression de tous les détails.
        /// </summary>
        public static RoutedCommand SupprimerToutLeDetailCommand = new RoutedCommand("SupprimerToutLeDetail", typeof(SaisieTravailAFaconModule));

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // The manager calls this to collect bindings. Each command gets its execute and
            // can-execute handlers, then CommandBindingSaisieMetier adds the shared entry
            // bindings.
            e.CommandBindings.Add(new CommandBinding(AjouterDetailCommand, AjouterDetail, AjouterDetailCanExecute));
            e.CommandBindings.Add(new CommandBinding(SupprimerDetailCommand, SupprimerDetail, SupprimerDetailCanExecute));
            e.CommandBindings.Add(new CommandBinding(SupprimerToutLeDetailCommand, SupprimerToutLeDetail, SupprimerToutLeDetailCanExecute));
            this.CommandBindingSaisieMetier(e);
        }

        #endregion

        /// <summary>
        /// Obtient le mode de saisie à l'ouverture du module.
        /// </summary>        
        public ModeSaisieTravailFaconEnum? ModeSaisie { get; set; }

        /// <summary>
        /// Obtient ou défini la visibilité des champs gérés par le paramétrage Etat fiscal loge
        /// </summary>
        public Visibility EtatFiscalLogeVisibiliteGlobale { get; set; }

        /// <summary>
        /// Obtient ou défini la visibilité des champs gérés par le paramétrage Millésime
        /// </summary>
        public Visibility MillesimeVisibiliteGlobale { get; set; }

        /// <summary>
        /// Obtient le mode de saisie à l'ouverture du module.
        /// </summary>
        public ModeSaisieTravailFaconEnum ModeSaisieTravailFacon
        {
            get
            {
                // Unwraps ModeSaisie. Before InitialiserModule sets it, .Value throws
                // InvalidOperationException, and so do GetInfosEtatFenetre,
                // VisibiliteChampsReintegrationCoop, TitreSaisie and TitreListeNavigation, which
                // read this property.
                return ModeSaisie.Value;
            }
        }

        /// <summary>
        /// Indique si un conditionnement est loge.
        /// </summary>
        /// <param name="condiId">L'identifiant d'un conditionnement.</param>
        public bool EstCondiLoge(Guid? condiId)
        {
            // An empty or null identifier gives false without loading anything.
            if (!condiId.IsNullOrEmpty())
            {
                // Chargement des donnees si besoin.
                if (_condiLogeListe == null)
                {
                    BusinessResult br;
                    // The loge list is loaded on first use and kept in _condiLogeListe. A failed
                    // load raises the result and answers false. Otherwise condiId is matched
                    // against each listed article's ProduitId.
                    _condiLogeListe = ArticleInteropServiceProxy.Instance.ChargerListeCondiLoge(out br);
                    if (!br.IsSuccess)
                    {
                        ThrowBusinessResult(br);
                        return false;
                    }
                }

                // Verification
                return _condiLogeListe.Exists(condi => condi.ProduitId.IsEqual(condiId));
            }

            return false;
        }

        /// <summary>
        /// Obtient la visibilité des champs propres à la Réintégration coop.
        /// </summary>
        public Visibility VisibiliteChampsReintegrationCoop
        {
            get
            {
                // Collapsed in reintegration mode and Visible in TravailAFacon mode, so the bound
                // fields show only for TravailAFacon entries.
                return ModeSaisieTravailFacon == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Obtient le titre de la saisie
        /// </summary>
        public string TitreSaisie
        {
            get
            {
                // The title and the navigation list heading below are resource strings chosen by
                // the same mode test.
                return ModeSaisieTravailFacon == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative ? ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.TitreReintegration") : ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.TitreTravauxAFacon");
            }
        }

        /// <summary>
        /// Obtient le titre de la liste de navigation principale des saisies
        /// </summary>
        public string TitreListeNavigation
        {
            get
            {
                return ModeSaisieTravailFacon == ModeSaisieTravailFaconEnum.MouvementStockReintegrationCooperative ? ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.LstNavigationReintegrationCoop") : ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.LstNavigationTravauxFacon");
            }
        }

        /// <summary>
        /// Détermine le ou les ContenuIds pour chaque détail du contenant sélectionné.
        /// </summary>
        /// <param name="unTravailAFacon">Un TravailAFacon.</param>
        /// <remarks>Les LogesId des TravailAFaconDetail des travaux à façon sont des ContenantId cuverie.
        /// Dans le cas de la création/modification d'un TravailAFacon, il faut transformer ces ContenantIds en ContenuIds</remarks>
        public void TransformerContenantIdEnContenuId(TravailAFacon unTravailAFacon)
        {
            // Throws when the entry is null.
            Requires.NotNull(unTravailAFacon, "unTravailAFacon");
            foreach (var detail in unTravailAFacon.Details)
            {
                // Details with no container id keep their content ids. For the others,
                // ListeContenuId is emptied and rebuilt with at most one content id per container.
                if (detail != null && detail.ProduitDetail.ListeContenantId.Count > 0)
                {
                    detail.ProduitDetail.ListeContenuId.Clear();
                    foreach (var contenantId in detail.ProduitDetail.ListeContenantId)
                    {
                        // The key pairs the container id with the entry's date, so the lookup
                        // returns that container's contents for that day.
                        EntityKey key = EntityKey.Create(new ContenusDuJour { ContenantId = contenantId, Date = unTravailAFacon.Dt });
                        ContenusDuJour contenusDuJour;
                        BusinessResult br;
                        contenusDuJour = InstanceFor<InventaireDataProvider>().ContenusDuJourUIService.DonnerElement(key, out br);
                        if (br.IsSuccess && contenusDuJour != null)
                        {
                            // Only the last element of ListeContenusDuJour is taken, so a
                            // container with several contents that day adds just one id. The list
                            // must hold at least one element.
                            detail.ProduitDetail.ListeContenuId.Add(contenusDuJour.ListeContenusDuJour[contenusDuJour.ListeContenusDuJour.Count - 1].Id);
                        }

                        // The result is raised after every container, after a successful lookup as
                        // well.
                        ThrowBusinessResult(br);
                    }
                }
            }
        }
    }
}
