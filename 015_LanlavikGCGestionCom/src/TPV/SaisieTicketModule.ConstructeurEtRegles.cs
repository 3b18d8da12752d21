/*
 * Builds the ticket entry module and attaches the rule handlers that react to edits on the ticket,
 * its detail lines and stock products. The constructor reads the register site from the module
 * options and subscribes each handler. Afterwards the handlers run whenever the matching property
 * changes. Entering an article code starts a product search through
 * AffecterProduitRecherchePourCode. When the plain search finds nothing and raises no other error,
 * the search falls back to ChercherProduitSuivantParametrageCaisse, which decodes a
 * multi-information barcode. Both methods, and the code-change handler, share the
 * _produitRecherche and _codeArticlePoidsPrixRecherche fields, and the _rechercheProduitEffectuee
 * flag lets one code change skip the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Audit;
using Lanlavik.Diagnostics;
using Lanlavik.Rights;
using Lanlavik.Rights.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.Internal;
using IRX = Lanlavik.Reporting;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using IP.Windows.CommandBarElements;

using IW.Windows.Mapping.Internal;

using GC.Common.Client;
using GC.Common.UI;
using GC.ComptaMat.UI.FonctionsCompta;
using GC.GestionCom.Balance;
using GC.GestionCom.Balances;
using GC.GestionCom.Catalogues;
using GC.GestionCom.Client;
using GC.GestionCom.Documents;
using GC.GestionCom.Documents.SaisieDocumentVente;
using GC.GestionCom.Entities;
using GC.GestionCom.Entities.HistoriqueModification;
using GC.GestionCom.Entities.Lookup;
using GC.GestionCom.Lookup;
using GC.GestionCom.Preferences;
using GC.GestionCom.Produits;
using GC.GestionCom.Ressources;
using GC.GestionCom.Tiers;
using GC.GestionCom.TPV.Lookup;
using GC.GestionCom.UtilisateurDroits;
using GC.GestionCom.UtilisateurProfil;

using GC.ComptaMat.Entities.Acompte;

using IP.Windows.Interactivity;
using CO.ExternalEntities;

using GC.Common.Contracts;
using GC.Common.Rules;
using GC.Common.Entities.Documents;
using GC.GestionCom.Contracts;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Produits;

using System.Linq.Expressions;
using System.Diagnostics;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Module de saisie de document de vente        
    /// </summary>
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        #region Constantes

        /// <summary>
        /// Read-only state objects, each created once per module instance with its own name string.
        /// </summary>
        private readonly Lanlavik.State _estLanceControleResulatatAfficheur = new Lanlavik.State("ControleResulatatAfficheur");
        private readonly Lanlavik.State _estPeseeEnCours = new Lanlavik.State("PeseeEnCours");

        #endregion

        #region Initialisation du module

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="options"></param>
        public SaisieTicketModule(params Lanlavik.Windows.Data.UIModuleOption[] options) : base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
        {
            // The stopwatch is only created here and is not started.
            ChronometreEnregistrementTicket = new Stopwatch();
            _descriptionCatalogueRapide = null;

            // The site comes from the options passed to the constructor. It is used as the default
            // SiteId of new documents and to load the register parameters for barcode decoding.
            this.SiteCaisseId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);

            Lanlavik.Diagnostics.Trace.WriteLine("Guid du site de la caisse : " + SiteCaisseId.ToString(), Lanlavik.Diagnostics.TraceLevel.Debug);

            (MontantTTCUIProperty as ValuePropertyDescriptor<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?>).FormatText = StringFormatHelperGC.FormatTextMonetaire(DeviseCourante, false);

            // Changing handlers below can veto a proposed value by setting CancelValue. Changed
            // handlers react after the value has been applied, mostly by writing history entries
            // or by updating the customer display.
            StockProduitView.ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey>>(ProduitKeyProperty_Changed);
            EstFactureProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, bool>>(EstFactureProperty_Changed);
            MontantTTCUIProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?>>(MontantTTCUIProperty_Changing);
            MontantTTCUIProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?>>(MontantTTCUIProperty_Changed);
            DocumentUIView.DetailsProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<DocDetailUIView>>(DetailsProperty_CurrentItemChange);
            DocumentUIView.PourcentageRemiseProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocumentUI, DocumentUIView, double?>>(PourcentageRemiseProperty_Changing);
            DocumentUIView.PourcentageRemiseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, double?>>(PourcentageRemiseProperty_Changed);
            DocumentUIView.TiersIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocumentUI, DocumentUIView, Guid>>(TiersIdProperty_Changing);
            DocumentUIView.TiersIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, Guid>>(TiersIdProperty_Changed);
            DocumentUIView.DocumentUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DocumentUI, DocumentUIView>>(DocumentUIViewInstance_SetDefaultValues);
            DocumentUIView.VendeurIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, Guid?>>(VendeurIdProperty_Changed);

            DocDetailUIView.HistoriqueOperationTracee += new EventHandler(DocDetailUIView_HistoriqueOperationTracee);
            DocDetailUIView.QuantiteUnitaireProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, double?>>(QuantiteUnitaireProperty_Changed);
            DocDetailUIView.QuantiteUnitaireProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, double?>>(QuantiteUnitaireProperty_Changing);
            DocDetailUIView.MontantTTCProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, decimal?>>(MontantTTCProperty_Changing);
            DocDetailUIView.MontantTTCProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, decimal?>>(MontantTTCProperty_Changed);
            DocDetailUIView.CodeArticleProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, string>>(CodeArticleProperty_Changing);
            DocDetailUIView.CodeArticleProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, string>>(CodeArticleProperty_Changed);
            DocDetailUIView.PrixUnitaireTTCProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, decimal?>>(PrixUnitaireTTCProperty_Changing);
            DocDetailUIView.PrixUnitaireTTCProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, decimal?>>(PrixUnitaireTTCProperty_Changed);
            DocDetailUIView.PourcentageRemiseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, double?>>(PourcentageRemiseDocDetailProperty_Changed);
            DocDetailUIView.GratuiteIdProperty.Changed+= new EventHandler<UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, Guid?>>(GratuiteIdProperty_Changed);

            // The validation hook only watches for the mandatory-lot violation, as handled in
            // StockProduitViewInstance_Validating.
            StockProduitView.StockProduitViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<StockProduit, StockProduitView>>(StockProduitViewInstance_Validating);

            // Document state notifications and the waiting-documents lookup initialisation are
            // wired here, together with the property rules.
            this.InstanceFor(NotifierDescriptions.EtatDocumentDescription).Notified += new EventHandler<EtatDocumentEventArgs>(SaisieTicketModule_Notified);
            UtiliseAfficheurClientProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, bool>>(UtiliseAfficheurClientProperty_Changed);
            Lookup.ListeDocumentAttenteLookupModule.LookupEvents[DocAttenteLookup].Initialize += new EventHandler<InitializeLookupModuleEventArgs<DocumentListeFiltre>>(ListeDocumentAttenteLookup_Initialize);
        }

        #endregion

        #region Evenements de regles

        /// <summary>
        /// Shows the current line briefly on the customer display when it has just been made free.
        /// For example, a line with MontantTTC 0, a product and a non-empty GratuiteId is
        /// displayed. A null amount, an empty gratuity or a line without a product shows nothing.
        /// The manual-weighing flag is computed from the line's updating entity at the time of
        /// display.
        /// </summary>
        void GratuiteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, Guid?> e)
        {
            if (this.CurrentItem != null && this.CurrentItem.Details != null && this.CurrentItem.Details.CurrentItem != null)
            {
                if (this.CurrentItem.Details.CurrentItem.MontantTTC != null && this.CurrentItem.Details.CurrentItem.MontantTTC == 0
                    && !GuidHelper.IsNullOrEmpty(e.CurrentValue) && this.CurrentItem.Details.CurrentItem.Produit != null)
                {
                    AfficherTemporairementLigneCouranteSurAfficheurClient(this.CurrentItem.Details.CurrentItem.LibelleCourt,
                                                                            this.CurrentItem.Details.CurrentItem.Produit.Id,
                                                                            this.CurrentItem.Details.CurrentItem.PrixUnitaireTTCRemise,
                                                                            this.CurrentItem.Details.CurrentItem.QuantiteFormatTPV,
                                                                            this.CurrentItem.Details.CurrentItem.MontantTTC,
                                                                            this.CurrentItem.Details.CurrentItem.UniteVenteCodeTPV,
                                                                            DeviseCourante,
                                                                            this,
                                                                            this.CurrentItem.Details.CurrentItem.GratuiteId,
                                                                            TPVRules.EstPeseeManuelle(this.CurrentItem.Details.CurrentItem.UpdatingEntity));
                }
            }
        }

 

        /// <summary>
        /// Reacts only to mandatory-lot violations. When at least one is present, it shows the
        /// information group and collapses both the numeric pad and its button. Nothing in this
        /// handler restores them.
        /// </summary>
        void StockProduitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<StockProduit, StockProduitView> e)
        {
            BusinessViolationCollection avDetList = e.BusinessResult.AllViolations(BusinessErrorKindsGestionCom.Lot.LotObligatoire);
            if (avDetList != null && avDetList.Count > 0)
            {
                ETGBInfosVisibility = System.Windows.Visibility.Visible;
                ETGBPaveNumVisibility = System.Windows.Visibility.Collapsed;
                NumPadButtonVisibility = System.Windows.Visibility.Collapsed;                
            }
        }

        /// <summary>
        /// Every new ticket starts with the module's current commercial action period and the
        /// register site read in the constructor.
        /// </summary>
        void DocumentUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DocumentUI, DocumentUIView> e)
        {
            e.NewEntity.ActionCommercialePeriodeId = ActionCommercialePeriodeId;
            e.NewEntity.SiteId = SiteCaisseId;
        }

        /// <summary>
        /// Limits the digits typed for the document discount. The integer part, formatted in the
        /// invariant culture, is compared with TPVCst.LongueurMaxSaisieBloquant. If that limit were
        /// 3, then 1234.5 gives "1234", which is 4 characters and is rejected, while 99.9 gives
        /// "99" and passes. A minus sign counts, so -12 gives 3 characters. A null value is never
        /// checked.
        /// </summary>
        void PourcentageRemiseProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocumentUI, DocumentUIView, double?> e)
        {
            if (e.ProposedValue != null)
            {
                // on controle si le pourcentage est trop gd on annule le changement de taux et on repasse le focus sur la ligne
                if (Math.Truncate((double)e.ProposedValue).ToString(System.Globalization.CultureInfo.InvariantCulture).Length > TPVCst.LongueurMaxSaisieBloquant)
                {
                    e.CancelValue = true;
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.CapaciteZoneDepasse"), System.Windows.MessageBoxButton.OK);
                    // Focus returns to the quantity zone only if something listens to FocusSurZone
                    // and the user may update the product code. In every other case a new line is
                    // added instead.
                    if (FocusSurZone != null && CodeProduitRightType == RightType.UpdatableRight)
                    {
                        FocusSurZone(this, new FocusEventArgs { Zone = TPVCst.ZoneFocusEnum.Quantite });
                    }
                    else
                    {
                        // BeginInvoke queues the new line on the dispatcher, so it is added after
                        // the current change and cancellation have finished, not in the middle of
                        // them.
                        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                           new Action(() => AjouterNouvelleLigne(true, null)));
                    }
                }
            }
        }

        void VendeurIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, Guid?> e)
        {
            // The history value is the code of VendeurCourant, not the Guid carried by the event.
            AjouteChangementProprieteDocument(sender, DocHistorique, ProprieteDocumentEnum.VendeurId, VendeurCourant.Code);
        }

        #region Historique du DocDetail

        void PrixUnitaireTTCProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, decimal?> e)
        {
            // The price is stored in the history as text in the current culture, and a null price
            // becomes an empty string.
            AjouteChangementProprieteDocDetail(sender, DocHistorique, ProprieteDocDetailEnum.PrixUnitaireTTC, e.CurrentValue.HasValue ? e.CurrentValue.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty);
        }

        void PourcentageRemiseDocDetailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, double?> e)
        {
            // A null discount yields an empty string through Nullable ToString. A non-null
            // discount is formatted with double's default ToString.
            AjouteChangementProprieteDocDetail(sender, DocHistorique, ProprieteDocDetailEnum.PourcentageRemise, e.CurrentValue.ToString());
            if (this.CurrentItem != null && this.CurrentItem.Details != null && this.CurrentItem.Details.CurrentItem != null && this.CurrentItem.Details.CurrentItem.Produit != null)
            {
                // The remise is shown on the customer display only when the document, its details,
                // the current line and its product all exist.
                AfficherTemporairementRemiseLigneSurAfficheurClient(this.CurrentItem.Details.CurrentItem.LibelleCourt, this.CurrentItem.Details.CurrentItem.Produit.Id, e.CurrentValue);
            }
        }

        #endregion

        /// <summary>
        /// When _rechercheProduitEffectuee is set, this change skips the search and clears the
        /// flag, so only one change is skipped. Otherwise a non-empty code is searched, unless
        /// RechercheEffectue is already true.
        /// </summary>
        void CodeArticleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, string> e)
        {
            if (!_rechercheProduitEffectuee)
            {
                if (e.ProposedValue != null && !StringHelper.IsNullOrEmpty(e.ProposedValue) && !RechercheEffectue)
                {
                    AffecterProduitRecherchePourCode(e.ProposedValue);

                    // The weight check happens only when the change comes from the Lost trigger
                    // and the search found a product.
                    if (_produitRecherche != null && e.PropertyChangeTrigger == PropertyChangeTrigger.Lost)
                    {
                        ProduitBase produitRecupere = DonnerProduitBaseParId(_produitRecherche.Id);
                        // The conditions short-circuit in order. The modal wait for a weight opens
                        // only for a weighed product while the balance reads 0 in Saisie mode. If
                        // that modal returns false, the code change is cancelled and the found
                        // product is dropped.
                        if (TPVRules.EstProduitPese(produitRecupere) && _poidsBalance == 0 && ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.Saisie && !OuvertureModaleAttentePoids( produitRecupere))
                        {
                            e.CancelValue = true;
                            _produitRecherche = null;
                        }
                    }
                }
            }
            else
            {
                // Resetting here makes the skip flag a one-shot: the next code change is searched
                // normally again.
                _rechercheProduitEffectuee = false;
            }
        }

        /// <summary>
        /// Affectation du produit recherché à partir d'un code et d'un filtre (optmisations lors du controle produit en ajout)
        /// </summary>
        /// <example>codeArticle = 200010100
        /// 2 correspond au préfixe
        /// 00001 correspond aux 5 premiers caractères du produit
        /// le reste correspond au poids 2 décimales
        /// le code article doit etre le produit suivant les 5 premiers caractères du code saisi
        /// les 2 derniers correspondent au poids sous la forme 2 décimale.</example>
        /// <param name="codeArticle"></param>
        public void AffecterProduitRecherchePourCode(string codeArticle)
        {
            // Starts from the default product list filter. The |= adds TPV availability on top of
            // the default product types instead of replacing them.
            ProduitListeFilter produitListeFilter = new ProduitListeFilter();
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(produitListeFilter);
            produitListeFilter.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.DisponibleTPV;
            // Depot and company narrow the search only when they are set on the current ticket; an
            // empty Guid leaves the filter unrestricted.
            if (!GuidHelper.IsNullOrEmpty(CurrentItemDepotId))
            {
                produitListeFilter.DepotId = CurrentItemDepotId;
            }

            if (!GuidHelper.IsNullOrEmpty(CurrentItemSocieteId))
            {
                produitListeFilter.SocieteId = CurrentItemSocieteId;
            }

            produitListeFilter.AfficherProduitsNonGereStock = true;
            produitListeFilter.AfficherProduitsDispoTPV = true;

            BusinessResult result;

            //recherche normale
            Produit produit = ProduitDataProvider.ProduitUIService.DonnerProduitSuivantRecherche(codeArticle, produitListeFilter, out result);

            // A "product does not exist" result is removed, so that a plain miss does not count as
            // a failure in CheckBusinessResult and can reach the barcode fallback below. Any other
            // violation still fails the check.
            BusinessViolation cBrExiste = result.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.Produit.ProduitInexistant);

            result.Violations.Remove(cBrExiste);

            if (CheckBusinessResult(result))
            {
                // A direct hit wins. The cash-register barcode decoding is tried only when the
                // plain search returned no product without any other error.
                if (produit != null)
                {
                    _produitRecherche = produit;
                }
                else
                {
                    result.Merge(ChercherProduitSuivantParametrageCaisse(codeArticle, DeviseCourante, SiteCaisseId, produitListeFilter));
                }
            }
            else
            {
                // Any remaining violation leaves no product selected.
                _produitRecherche = null;
            }
        }

        /// <summary>
        /// Cherche le produit suivant l'information multiple code code article + poids sur les 2 champs saisi 
        /// </summary>
        /// <param name="codeArticle"></param>
        /// <param name="devise"></param>
        /// <param name="siteId"></param>
        /// <param name="produitListeFilter"></param>
        /// <returns></returns>
        private BusinessResult ChercherProduitSuivantParametrageCaisse(string codeArticle, Devise devise, Guid siteId, ProduitListeFilter produitListeFilter)
        {
            // Resolves a code that carries an article plus a weight or price. This happens only
            // when the register parameters for the site load successfully and enable
            // multi-information barcodes. In every other case the result only reports the
            // parameter load, and no product is selected.
            BusinessResult businessResult = new BusinessResult();

            BusinessResult<ParamGenCaisse> cBr = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(siteId);
            businessResult.Merge(cBr);

            if (cBr.IsSuccess && cBr.Value != null && cBr.Value.EstCodeBarreInfoMultUtilise)
            {
                BusinessResult cBrServices;
                // The decoder splits the scanned string using the ticket currency. Its outcome
                // decides which of the three cases below applies.
                CodeArticlePoidsPrix codeArticlePoidsPrix = MoteurCodeBarreCodeArticlePoidsPrix.DonnerCodeArticlePoidsPrixParChaine(codeArticle, devise, out cBrServices);
                if (cBrServices.IsSuccess && codeArticlePoidsPrix != null)
                {
                    // A non-empty decoded article code is looked up again with the same filter.
                    // Only a successful search with a product stores both the product and the
                    // decoded parts.
                    if (!String.IsNullOrEmpty(codeArticlePoidsPrix.CodeArticle))
                    {
                        BusinessResult cBrRec;
                        Produit produit = ProduitDataProvider.ProduitUIService.DonnerProduitSuivantRecherche(codeArticlePoidsPrix.CodeArticle, produitListeFilter, out cBrRec);
                        if (cBrRec.IsSuccess && produit != null)
                        {
                            _produitRecherche = produit;
                            _codeArticlePoidsPrixRecherche = codeArticlePoidsPrix;
                        }
                        else
                        {
                            // On a failed lookup the returned result is replaced by the lookup's
                            // result, so the parameter-load result merged earlier is discarded.
                            businessResult = cBrRec;
                            _produitRecherche = null;
                        }
                    }
                    else
                    {
                        //produit libre
                        _produitRecherche = null;
                        // An empty article code means a free product. No product is selected, but
                        // the decoded weight and price are kept in _codeArticlePoidsPrixRecherche.
                        _codeArticlePoidsPrixRecherche = codeArticlePoidsPrix;
                    }
                }
                else
                {
                    // The product is cleared whether decoding failed or decoding succeeded without
                    // a value. Decoder errors are merged only in the failure case.
                    _produitRecherche = null;

                    if (!cBrServices.IsSuccess)
                    {
                        businessResult.Merge(cBrServices);
                    }
                }
            }
            else
            {
                _produitRecherche = null;
            }

            // The caller merges this result into its own, while _produitRecherche already holds
            // the outcome of the search.
            return businessResult;
        }
        #endregion
    }
}
