/*
 * Runs the entry screen for purchases and purchase returns of other articles. The constructor
 * wires events on the navigation manager and opens a new blank entry. Saving first copies
 * container ids onto the lines, then calls the purchase service to add or modify, then updates the
 * navigation list and, when stock valuation is on, the cost prices. Loading by id does the
 * reverse, turning each line's container id into the first content of that container on the entry
 * date. Deleting goes through the service before the row leaves the list. Rights codes, column
 * visibility and titles depend on which software flavour and dossier modules are active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle;

using StockCst = Lanlavik.GC.GestionCom.Stock.StockCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Common = global::Lanlavik.GC.Common;
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;
    /// <summary>
    /// Classe qui implémente de module de saisie de mvt stock
    /// </summary>
    public class SaisieAchatAutreArticleModule : SaisieMetierUIItemModule<AchatAutreArticle, AchatAutreArticleView, EnteteMvtListe, EnteteMvtListeNavigationModule>, ISaisieAchatAutreArticleModule, IStockProduit
    {
        /// <summary>
        /// Gets le code de la fonctionnalité permettant de gérer les droits de consultation
        /// </summary>
        public override String CodeFonctionnaliteConsultation
        {
            get
            {
                // The cellar software uses the GeneralCV rights codes and every other flavour uses
                // the Stocks codes. The four properties below follow the same rule for creation,
                // modification, deletion and edition.
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve) return IdentifiantsFonctionnalites.GeneralCV.MvtStockAchatFournitureConsultationCV;
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatFournitureConsultation;
            }
        }
        /// <summary>
        /// Gets le code de la fonctionnalité permettant de gérer les droits de création
        /// </summary>
        public override String CodeFonctionnaliteCreation
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve) return IdentifiantsFonctionnalites.GeneralCV.MvtStockAchatFournitureCreationCV;
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatFournitureCreation;
            }
        }
        /// <summary>
        /// Gets le code de la fonctionnalité permettant de gérer les droits de modification
        /// </summary>
        public override String CodeFonctionnaliteModification
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve) return IdentifiantsFonctionnalites.GeneralCV.MvtStockAchatFournitureModificationCV;
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatFournitureModification;
            }
        }
        /// <summary>
        /// Gets le code de la fonctionnalité permettant de gérer les droits de suppression
        /// </summary>        
        public override String CodeFonctionnaliteSuppression
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve) return IdentifiantsFonctionnalites.GeneralCV.MvtStockAchatFournitureSuppressionCV;
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatFournitureSuppression;
            }
        }
        /// <summary>
        /// Gets le code de la fonctionnalité permettant de gérer les droits d'édition
        /// </summary>
        public override String CodeFonctionnaliteedition
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve) return IdentifiantsFonctionnalites.GeneralCV.MvtStockAchatFournitureEditionCV;
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatFournitureEdition;
            }
        }

        /// <summary>
        /// Gets le numéro de pièce de la saisie actuelle
        /// </summary>
        /// <remarks>
        /// la propriété permet de renseigner le numéro de pièce fourni en entrée du module de saisie.
        /// </remarks>
        public override int NrPieceSaisieMetier
        {
            // CurrentItem must be set and NrPiece must have a value, or the Value call throws.
            get { return CurrentItem.NrPiece.Value; }
        }

        /// <summary>
        /// Gets le type de mvt géré par la saisie (achat autre article, bon d'achat, réception)
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.AchatAutreArticle; }
        }

        #region GetInfosEtatFenetre
        /// <summary>
        /// Ajoute la surcharge de la propriété GetInfosEtatFenetre
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // SocieteId is null while no item is loaded, so the saved window state is not tied
                // to any company.
                return new EtatFenetre
                {
                    FenetreId = Common.CommonCst.Fenetre.MvtAutreArticle,
                    SocieteId = (null == CurrentItem) ? (Guid?)null : CurrentItem.SocieteId
                };
            }
        }
        #endregion

        static SaisieAchatAutreArticleModule()
        {
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public SaisieAchatAutreArticleModule()
            : base(true)
        {
            // Save and delete are handled here rather than by the manager alone, so both reach the
            // purchase service before the navigation list changes.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            // The navigation list is limited to purchase movements of other articles. Its header
            // label joins two resource strings with " - ".
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.AchatAutreArticle;
            Manager.ListeNavigation.Libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.TypeAchat") +
                                                " - " + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.Commentaire");

            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;

            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            // Each time the content lookup on a detail line opens, its filter is dated from the
            // entry (see ListeContenusLookupModule_Initialize).
            ListeContenusLookupModule.LookupEvents[AchatAutreArticleDetailView.ContenuIdProperty].Initialize += ListeContenusLookupModule_Initialize;
            
            // The screen starts on a new, unsaved entry rather than on an existing one.
            Manager.Add();
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Command bindings come from the common business-entry behaviour in the base class.
            CommandBindingSaisieMetier(e);
        }

        /// <summary>
        /// Gets la visibilité de la liste des vignes
        /// </summary>
        public Visibility LogicielVitiVisib
        {
            get { return BoolToVisibility(InfosAppliUIContext.DefaultContext.EstLogicielViticole); }
        }

        #region Services

        #region StockUIService

        private ParamStock m_paramStock;

        /// <summary>
        /// Loaded from the stock parameter service on first read and then kept. A violation in the
        /// service result goes to ThrowBusinessResult, and a null result is asked for again on the
        /// next read.
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                if (m_paramStock == null)
                {
                    BusinessResult businessResult;
                    m_paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out businessResult);
                    ThrowBusinessResult(businessResult);
                }
                return m_paramStock;
            }
        }
        #endregion
        #region ProduitUIService
        /// <summary>
        /// Gets the produit data provider.
        /// </summary>
        /// <value>The produit data provider.</value>
        public ProduitDataProvider ProduitDataProvider
        {
            get
            {
                return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            }
        }
        #endregion
        #region StockUIService
        /// <summary>
        /// Recupère le datasource StockDataProvider via DataProviderGCBase
        /// </summary>
        public StockDataProvider StockDataProvider
        {
            get
            {
                return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            }
        }
        #endregion
        #endregion

        #region NavigationListeManager

        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Moving in the navigation list reloads the whole purchase from the server. The move
            // is reported as successful only if ChargerParId found it.
            e.Sucess = ChargerParId(e.Entity.Id);
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // The list row is marked selected only when its id matches the purchase now loaded.
            // Otherwise Selection is left unchanged.
            if (e.Entity.Id.Equals(CurrentItem.Id))
            {
                e.Selection = true;
            }
        }
        #endregion

        #region Manager
        
        /// <summary>
        /// Appelé après la sauvegarde pour ajouter/modifier l'entité dans la liste de navigation
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing here runs when the save itself failed.
            if (e.Success)
            {
                //Lecture du contenantId                
                foreach (AchatAutreArticleDetailView detail in CurrentItem.Details)
                {
                    if (detail.ContenuId.HasValue)
                    {
                        // For each line with a content, its container is looked up and copied onto
                        // the line through SetValueWithoutEdit. This is done before Ajouter or
                        // Modifier, so the container id goes into the entity sent to the service.
                        // A failed check, a missing content or an empty container id leaves the
                        // line unchanged.
                        BusinessResult<ContenuListe> businessResult = InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription).DonnerElement(detail.ContenuId.Value);
                        if (CheckBusinessResult(businessResult))
                        {
                            if (null != businessResult.Value && !GuidHelper.IsNullOrEmpty(businessResult.Value.ContenantId))
                                detail.SetValueWithoutEdit(AchatAutreArticleDetailView.ContenantIdProperty, businessResult.Value.ContenantId);
                        }
                    }
                }

                // A new purchase goes through Ajouter and a changed one through Modifier. If
                // neither flag is set, no service call is made and e.Success stays true.
                if (CurrentItem.IsAdded)
                {
                    Ajouter(e);
                }
                else if (CurrentItem.IsModified)
                {
                    Modifier(e);
                }

                //Met à jour le prix de revient
                if (e.Success)
                    MAJPrixRevientArticleUtilise();
            }
        }
        /// <summary>
        /// Permet de mettre à jour le prix de revient des articles utilisés
        /// Uniquement si la valorisation de stock est active
        /// </summary>
        private void MAJPrixRevientArticleUtilise()
        {
            // Does nothing unless stock valuation is enabled in the stock parameters.
            if (ParamStock != null && ParamStock.ValorisationStock)
            {
                List<ArticlePrixRevient> listeArticle = new List<ArticlePrixRevient>();
                foreach (AchatAutreArticleDetailView detail in CurrentItem.Details)
                {
                    // One entry per detail line, in line order. The unit price is sent as text in
                    // the current culture, so 12.5 becomes "12,5" under a French culture. Each
                    // line needs a product, or reading Produit.Id fails.
                    listeArticle.Add(new ArticlePrixRevient()
                    {
                        PrixRevient = System.Convert.ToString(detail.PrixUnitaire, CultureInfo.CurrentCulture),
                        ProduitId = detail.Produit.Id
                    });
                }
                CheckBusinessResult(PrixRevientUIService.MettreAJourPrixRevient(listeArticle));
            }
        }

        /// <summary>
        /// Suppression de l'entité courante
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // With no current entity, nothing happens and e.Success keeps its incoming value.
            if (CurrentEntity != null)
            {
                BusinessResult businessResult;
                
                // The server delete comes first. The row is removed from the navigation list only
                // when the service reports no violation.
                ServiceProviderHelper<IAchatAutreArticleService>.Instance.SupprimerParId(CurrentItem.Id, out businessResult);
                if (businessResult.HasViolations())
                {
                    e.Success = false;
                    ThrowBusinessResult(businessResult);
                    return;
                }
                Manager.SupprimerElementCourant();
                e.Success = true;
            }
        }

        /// <summary>
        /// Initialise le filtre
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void ListeContenusLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            // Contents offered on the line are those of the entry date, or of the current moment
            // while the entry has no date yet.
            e.Params.ContenuFiltre.Date = CurrentItem.Dt.GetValueOrDefault(DateTime.Now);
        }

        void Ajouter(ExecutedEventArgs e)
        {
            Guid achatAutreArticleId;
            Guid enteteMvtId;
            int nrPiece;
            BusinessResult businessResult;
            // The service returns the new purchase id, header id and piece number, but only the
            // purchase id is used here. The purchase is reloaded by that id so that the list row
            // below is built from the stored entity, with its server-assigned piece number, rather
            // than from the unsaved copy.
            ServiceProviderHelper<IAchatAutreArticleService>.Instance.Ajouter(base.CurrentEntity, ExoComptaNegociant, out achatAutreArticleId, out enteteMvtId, out nrPiece, out businessResult);
            if (businessResult.HasViolations())
            {
                e.Success = false;
                ThrowBusinessResult(businessResult);
                return;
            }
            ChargerParId(achatAutreArticleId);
            Manager.AjouterElement(AffecterEntiteNavigation());
            e.Success = true;
        }

        void Modifier(ExecutedEventArgs e)
        {
            BusinessResult businessResult;
            // A modification keeps the same id, so the current entity is reused for the list row
            // without reloading.
            ServiceProviderHelper<IAchatAutreArticleService>.Instance.Modifier(base.CurrentEntity, ExoComptaNegociant, out businessResult);
            if (businessResult.HasViolations())
            {
                e.Success = false;
                ThrowBusinessResult(businessResult);
                return;
            }
            Manager.ModifierElement(AffecterEntiteNavigation());
            e.Success = true;
        }

        /// <summary>
        /// Builds the navigation row from the current entity. The label is the purchase-type text,
        /// " - ", then the comment.
        /// </summary>
        private EnteteMvtListe AffecterEntiteNavigation()
        {
            EnteteMvtListe enteteMvtAutreArticle = new EnteteMvtListe();
            enteteMvtAutreArticle.Id = CurrentEntity.Id;
            enteteMvtAutreArticle.NrPiece = CurrentEntity.NrPiece;
            enteteMvtAutreArticle.Dt = CurrentEntity.Dt;
            String libelle = "";
            // A type other than purchase or return leaves the prefix empty, so the label starts
            // with " - ".
            switch (CurrentEntity.TypeAchat)
            {
                case StockCst.AchatAutreArticleTypeAchatEnum.Achat:
                    libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.TypeAchatAchat"); break;
                case StockCst.AchatAutreArticleTypeAchatEnum.RetourAchat:
                    libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.TypeAchatRetour"); break;
            }
            libelle += " - " + CurrentEntity.Commentaire;
            // The label is cut to its first 50 characters. For example, a 40-character type text
            // and a 20-character comment give 40 + 3 + 20 = 63 characters, of which 13 are
            // dropped.
            if (libelle.Length > 50)
            {
                libelle = libelle.Substring(0, 50);
            }
            enteteMvtAutreArticle.Libelle = libelle;
            return enteteMvtAutreArticle;
        }

        /// <summary>
        /// Charge uun achat autre article par ID
        /// </summary>
        /// <param name="achatAutreArticleId">id de l'achat autre article</param>
        private Boolean ChargerParId(Guid achatAutreArticleId)
        {
            BusinessResult businessResult;
            // Returns false both when the service reports a violation (after ThrowBusinessResult)
            // and when no purchase is found. It returns true only once the entity is in place.
            AchatAutreArticle achatAutreArticle = ServiceProviderHelper<IAchatAutreArticleService>.Instance.ChargerParId(achatAutreArticleId, out businessResult);
            if (businessResult.HasViolations())
            {
                ThrowBusinessResult(businessResult);
                return false;
            }
            if (achatAutreArticle != null)
            {
                // The loaded purchase replaces the current entity and EndEdit is called before the
                // lines are touched, so the content ids set below come after it.
                CurrentEntity = achatAutreArticle;
                EndEdit();

                //On est obligé de le faire en synchrone
                foreach (AchatAutreArticleDetailView detail in CurrentItem.Details)
                {
                    if (detail.ContenantId.HasValue)
                    {
                        // Reverses what saving stored: the line's container and the entry date,
                        // which must have a value, key the daily contents. The first content of
                        // that day becomes the line's content. First throws if that day's list is
                        // empty.
                        EntityKey currentKey = EntityKey.Create(new ContenusDuJour() { ContenantId = detail.ContenantId.Value, Date = CurrentItem.Dt.Value });
                        BusinessResult callResult;
                        ContenusDuJour currentItem = InstanceFor<ContenusDuJourUIService>(ContenusDuJourUIService.DefaultDescription).DonnerElement(currentKey, out callResult);
                        if (CheckBusinessResult(callResult) && currentItem != null)
                        {
                            detail.ContenuId = currentItem.ListeContenusDuJour.First().Id;
                        }
                    }
                }

                return true;
            }
            return false;
        }

        #endregion

        #region IStockProduit members

        /// <summary>
        /// Gets l'id du depot
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Guid.Empty stands for no dépôt while nothing is loaded; CurrentItemSocieteId
                // below does the same for the company.
                return ((CurrentItem != null) ? CurrentItem.DepotId : Guid.Empty);
            }
        }
        /// <summary>
        /// Gets l'id de la société
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                return ((CurrentItem != null) ? CurrentItem.SocieteId : Guid.Empty);
            }
        }
        /// <summary>
        /// Gets le titre de la fenêtre
        /// </summary>
        [DependOnUICulture]
        public static string TitreFenetre
        {
            get
            {
                // The wine-growing software gets its own title. Every other flavour gets the
                // billing title.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.FormTitle");
                else
                    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatAutreArticleForm.FormTitleFact");
            }
        }

        #endregion

        /// <summary>
        /// Indique si le dépôt courant gère l'attribut emplacement
        /// </summary>
        /// <returns></returns>
        public Boolean DepotCourantGereEmplacements()
        {
            BusinessResult businessResult;
            // Reads the dépôt of the current purchase, so CurrentItem must be set. A violation
            // goes to ThrowBusinessResult, and an unknown dépôt counts as not managing locations.
            Depot depotCourant = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(CurrentItem.DepotId, out businessResult);
            ThrowBusinessResult(businessResult);
            return depotCourant != null && depotCourant.GestionEmplacement;
        }

        /// <summary>
        /// Indique si le dépôt en paramètre gère l'attribut emplacement
        /// </summary>
        /// <returns></returns>
        public Boolean DepotGereEmplacements(Guid DepotId)
        {
            BusinessResult businessResult;
            // Same check as DepotCourantGereEmplacements, but for any given dépôt id.
            Depot Depot = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(DepotId, out businessResult);
            ThrowBusinessResult(businessResult);
            return Depot != null && Depot.GestionEmplacement;
        }

        /// <summary>
        /// Gets les droits du prix unitaire
        /// </summary>
        public RightType PrixUnitaireDroit
        {
            get
            {
                // The unit price can be edited only when stock valuation is on, which is also the
                // case where saving updates cost prices.
                if (ParamStock != null && ParamStock.ValorisationStock)
                    return RightType.ReadWrite;
                else
                    return RightType.Read;
            }
        }

        #region les axes contenu contenant doivent être toujours visibles en cuverie
        /// <summary>
        /// Indique si l'axe contenu doit être affiché
        /// </summary>
        public static Visibility ContenuVisibilite
        {
            get
            {
                // Shown only in the wine-growing software, and then only if
                // ApplicationRules.EstCuveOuERP accepts the cellar-software flag and the ERP
                // module flag.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Indique si l'axe contenant doit être affiché
        /// </summary>
        public static Visibility ContenantVisibilite
        {
            get
            {
                // Unlike the content column, this passes the negated cellar-software flag to
                // ApplicationRules.EstGCSeule, together with the ERP module flag.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && ApplicationRules.EstGCSeule(!InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        #endregion

        #region IModuleGestionComm membres
        /// <summary>
        /// Récupère l'exercice du négociant de la saisie
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // Worked out again on every read from the company, dépôt and date of the current
                // purchase, so all three must be set. A failed check gives null, and that null is
                // what Ajouter and Modifier then send to the service.
                ExoComptaMat exoCompta = null;
                BusinessResult<ExoComptaMat> resultat = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, CurrentItem.DepotId,
                                                                                                   CurrentItem.Dt.Value, FournisseurDonnee);
                if (base.CheckBusinessResult(resultat))
                {
                    exoCompta = resultat.Value;
                }
                return exoCompta;
            }
        }
        /// <summary>
        /// Gets le fournisseur de donnée comptamat references.
        /// </summary>
        ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created once, bound to this module, and reused by every ExoComptaNegociant call.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;
        #endregion
    }
}
