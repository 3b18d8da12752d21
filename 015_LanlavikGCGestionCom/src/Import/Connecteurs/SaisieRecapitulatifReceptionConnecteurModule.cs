/*
 * Takes documents received from a connector (CSV file, Prestashop or Karnott), shows them for
 * review, and then saves them as business documents. InitialiserContexte must run first: it loads
 * the connector into _connecteurCourant, and every lookup handler, change handler and save step
 * reads that field. EnregistrerDonneesDocuments then converts the received documents and saves
 * each one within the remaining document quota. It optionally creates payments and saves them in
 * bulk, records the quota used and pushes a status back to the web shop. Each document's outcome
 * goes into the success history, the error history and the synchronisation report dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using System.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;
using Lanlavik.GC.GestionCom.Enlevements;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using CorrespondanceTiersConnecteurParam = Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.CorrespondanceTiersConnecteurParam;
    using Produits = Lanlavik.GC.GestionCom.Produits;
    public partial class SaisieRecapitulatifReceptionConnecteurModule : UICustomModule<RecapitulatifReceptionConnecteurUI>,
                                                                IDocumentKarnottDataProvider,
                                                                ITiersConnecteurDataProvider
    {
        #region Attributs private

        /// <summary>
        /// Error report for the CSV import, created again each time InitialiserContexte loads a
        /// connector.
        /// </summary>
        private ParamMessageRapportErreurUI _rapportErreurFichierCsv;
        /// <summary>
        /// Connector loaded by InitialiserContexte; it stays null until that call succeeds, yet the
        /// lookup and change handlers dereference it.
        /// </summary>
        private Connecteur _connecteurCourant;
        private List<CorrespondanceProduitConnecteur> _listeCorrespondanceProduitConnecteur;
        private List<CorrespondanceTiersConnecteur> _listeCorrespondanceTiersConnecteur;
        private IList<ReportEquipment> _listeReportEquipment;
        private List<CorrespondanceUniteVenteConnecteur> _listeCorrespondancesUniteVente;
        /// <summary>
        /// Karnott equipment sessions whose document could not be saved;
        /// EnregistrerDonneesDocuments appends to it, so it must be non-null by then.
        /// </summary>
        private List<EquipmentSessionNonIntegreConnecteurKarnott> _listeEquipmentSessionNonIntegre;
        private ImportTiersAnnexes _importTiersDonneesAnnexes;
        private Dictionary<string, TiersAImporter> _dicoTiersConnecteur = new Dictionary<string, TiersAImporter>();
        private List<HistoriqueErreurConnecteur> _listeHistoriqueErreurConnecteur = new List<HistoriqueErreurConnecteur>();
        /// <summary>
        /// Synchronisation reports, filled through
        /// ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur, one per document handled
        /// in the save loop.
        /// </summary>
        private Dictionary<string, RapportSynchroConnecteur> _dicoRapportsSynchroConnecteur = new Dictionary<string, RapportSynchroConnecteur>();
        /// <summary>
        /// Documents still allowed by the quota; the save loop stops saving once this many
        /// documents have been saved successfully, unless the quota is unlimited.
        /// </summary>
        private int _nbDocumentsRestants;
        /// <summary>
        /// Total quota, used with _nbDocumentsRestants to work out how many documents were already
        /// consumed before this import.
        /// </summary>
        private int _volumetrieMax;
        /// <summary>
        /// Liste des produits Karnott possédant déjà une correspondance
        /// </summary>
        private SortedSet<Guid> _listeProduitKarnottAvecCorrespondanceExistante;
        /// <summary>
        /// Liste des équipements karnott sans correspondances trouvées ou trouvées mais non renseignées par la personne qui fait l'import
        /// </summary>
        private List<Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott.Equipment> _listeEquipmentKarnottSansCorrespondance;
        /// <summary>
        /// Nombre de tiers sans code proposés à l'import dont le code dossier est numérique
        /// </summary>
        private int _cptNouveauTiersSansCode;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Opens the module read-only and without edit notifications, and hooks the lookup and
        /// property-change handlers before any connector is loaded.
        /// </summary>
        public SaisieRecapitulatifReceptionConnecteurModule()
            : base(UIModuleBaseOptions.ReadOnly,
                   UIModuleBaseOptions.NotNotifyEditing)
        {
            // Product lookups opened for a reception line go through the product filter set-up
            // below.
            Produits.Lookup.ProduitListeLookupModule.LookupEvents[ReceptionArticleConnecteurView.ProduitKeyProperty].Initialize += SaisieRecapitulatifReceptionConnecteurModule_Initialize;
            // Customer-matching lookups opened on the code column of a customer row let the user
            // create a new customer only for Karnott.
            Lookup.CorrespondanceTiersConnecteurLookupModule.LookupEvents[TiersConnecteurView.CodeTiersMajProperty].Initialize += SaisieRecapitulatifReceptionConnecteurModule_InitializeTiers;
            // Every proposed product change on a reception line is checked against the connector
            // rules before it is accepted.
            ReceptionArticleConnecteurView.ProduitKeyProperty.Changing += this.ProduitKeyProperty_Changing;
            // Every proposed customer code on a customer row is checked the same way.
            TiersConnecteurView.CodeTiersMajProperty.Changing += this.CodeTiersMajProperty_Changing;
        }

        #endregion

        #region Change entity

        /// <summary>
        /// Validates a proposed product for a reception line by passing the connector, all lines in
        /// their editing state and the proposed key to the rules; their violations are merged into
        /// the event result.
        /// </summary>
        private void ProduitKeyProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, EntityKey> e)
        {
            // The lines are passed as UpdatingEntity so that the check sees values still being
            // edited, not only saved ones.
            e.BusinessResult.Merge(ConnecteurRules.ControlerReceptionArticleProduitKey(_connecteurCourant,
                                                                                        ListeReceptionArticleConnecteur.Select(x => x.UpdatingEntity),
                                                                                        e.ProposedValue));
        }

        /// <summary>
        /// Validates a proposed customer code against the connector and all customer rows in their
        /// editing state.
        /// </summary>
        private void CodeTiersMajProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<TiersConnecteur, TiersConnecteurView, string> e)
        {
            e.BusinessResult.Merge(ConnecteurRules.ControlerTiersConnecteur(_connecteurCourant,
                                                                            ListeTiersConnecteur.Select(x => x.UpdatingEntity),
                                                                            e.ProposedValue));
        }
        #endregion

        /// <summary>
        /// Sets the lookup parameters when a customer-matching lookup opens.
        /// </summary>
        private void SaisieRecapitulatifReceptionConnecteurModule_InitializeTiers(object sender, InitializeLookupModuleEventArgs<CorrespondanceTiersConnecteurParam> e)
        {
            // Creating a new customer is allowed only when the current connector is Karnott; for
            // any other type the flag is false.
            e.Params.EstNouveauClientAutorise = _connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott;
        }

        #region Lookups

        /// <summary>
        /// Builds the product lookup filter: it starts from the default filter and then widens or
        /// narrows it for connector receptions.
        /// </summary>
        private void SaisieRecapitulatifReceptionConnecteurModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Defaults are applied first, so the two settings after it override whatever the
            // defaults set.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            // Products that are not stock-managed are also offered.
            e.Params.AfficherProduitsNonGereStock = true;
            // For a Karnott connector, a predicate is also added so that only products without an
            // existing Karnott match remain in the list.
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.CodePch;

            //Seul les produits relatives aux équipements Karnott peuvent être réceptionné avec le connecteur Karnott
            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott)
                e.Params.TrierProduitListePredicate = FiltrerProduitKarnott;
        }

        /// <summary>
        /// Keeps a product in the Karnott lookup only when no existing match uses it.
        /// </summary>
        private bool FiltrerProduitKarnott(ProduitListe produitListe)
        {
            // Starts false, so a null product is always rejected.
            bool pasDeCorrespondanceExistante = false;
            // With matched set {A}: product A gives false and is hidden; product B gives true and
            // is shown.
            if (produitListe != null)
            {
                // When the matched set is null or empty, every non-null product is kept.
                if (!_listeProduitKarnottAvecCorrespondanceExistante.IsNullOrEmpty())
                    pasDeCorrespondanceExistante = !_listeProduitKarnottAvecCorrespondanceExistante.Contains(produitListe.Id);
                else
                    pasDeCorrespondanceExistante = true;
            }

            // True means the product is shown in the lookup.
            return pasDeCorrespondanceExistante;
        }
        #endregion

        /// <summary>
        /// Récupère les infos concernant le connecteur courant
        /// </summary>
        public bool InitialiserContexte(InfoFenetreConnecteur infoFenetreConnecteur)
        {
            // Throws at once on a null argument, before any service call.
            Requires.NotNull(infoFenetreConnecteur, "infoFenetreConnecteur");
            // Stays false unless one of the reception branches below reports that processing can
            // continue.
            bool continuerTraitement = false;

            //Récupération du connecteur correspondant
            var br = ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteur(infoFenetreConnecteur.ConnecteurId);
            // Everything below runs only when the connector was found; otherwise br holds the load
            // failure and the return depends only on CheckBusinessResult.
            if (br.IsSuccess && br.Value != null)
            {
                // Resets the file counters so that a second call does not add to the counts of an
                // earlier one.
                NbFichiersValides = 0;
                NbFichiersNonValides = 0;
                // Assigned before InitialiserVolumetrie and the reception methods, which may read
                // the current connector.
                _connecteurCourant = br.Value;
                // A connector without a type gives the default enum value.
                TypeConnecteur = _connecteurCourant.TypeConnecteur.GetValueOrDefault();
                // A fresh report per context keeps errors from an earlier file apart.
                _rapportErreurFichierCsv = new ParamMessageRapportErreurUI();

                // Loads the quota state; it must run before the quota flag is tested on the next
                // line.
                InitialiserVolumetrie();
                // When quota applies to documents, the connector's document type is checked
                // against the active delivery-note and order modules of the file.
                if (_possedeVolumetrieDocuments)
                    ConnecteurRules.VerifierTypeDocument(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif,
                                                         UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif,
                                                         _connecteurCourant);

                //Import du fichier csv
                if (_connecteurCourant.ModeCommunication == ModeCommunicationConnecteurEnum.Fichier)
                {
                    // File mode is tested first, so a Prestashop or Karnott connector set to file
                    // mode is read from CSV and not through its web service.
                    var brFichier = ReceptionnerDonneesCSV();
                    // Violations from the reception are merged into br so that the final check
                    // sees them.
                    br.Merge(brFichier);
                    // The reception's own flag decides whether to continue, apart from its
                    // violations.
                    continuerTraitement = brFichier.Value;
                }
                else if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                {
                    // Prestashop connectors not in file mode receive their documents from the
                    // shop.
                    var brPrestashop = ReceptionnerDonneesPrestashop();
                    br.Merge(brPrestashop);
                    continuerTraitement = brPrestashop.Value;
                }
                else if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott)
                {
                    // Karnott connectors not in file mode receive equipment sessions.
                    var brKarnott = ReceptionnerDonneesKarnott();
                    br.Merge(brKarnott);
                    continuerTraitement = brKarnott.Value;
                }
            }

            // Returns true when CheckBusinessResult(br) is false or when the reception asked to
            // continue.
            return !CheckBusinessResult(br) || continuerTraitement;
        }

        /// <summary>
        /// Saves the reviewed documents and returns one success history entry for each document
        /// saved.
        /// </summary>
        public BusinessResult<List<HistoriqueReceptionConnecteur>> EnregistrerDonneesDocuments()
        {
            // The list is created at once, so callers get an empty list, not null, even on the
            // early return.
            BusinessResult<List<HistoriqueReceptionConnecteur>> br = new BusinessResult<List<HistoriqueReceptionConnecteur>>();
            br.Value = new List<HistoriqueReceptionConnecteur>();

            //Permet de récupérer la liste des documents convertis
            var brConversionDocument = ConvertirListeDocumentConnecteurEnListeDocument();
            // Conversion violations are merged first; if br is then in error, nothing is saved and
            // the import session is never opened.
            br.Merge(brConversionDocument);
            //Permet de stocker les documents en erreur par leur id
            SortedSet<Guid> listeDocumentIdEnErreur = new SortedSet<Guid>();

            //On interrompt l'import si la conversion des documents est en erreur
            if (!br.IsSuccess)
                return br;

            // Opens the import session; only the try/finally below closes it, which happens even
            // if a save throws.
            DocumentInteropServiceProxy.Instance.InitialiserImportConnect();

            try
            {
                // Payments are gathered across all documents and saved in bulk after the loop.
                List<Lanlavik.GC.GestionCom.Interop.ReglementInterop> listeReglementInterop = new List<Lanlavik.GC.GestionCom.Interop.ReglementInterop>();

                //Permet de vérifier si la volumétrie restante est suffisante pour importé les documents
                var brVolumetrie = ControlerVolumetrie(brConversionDocument.Value.Count);
                // The count includes every conversion result, even those with a null value, which
                // the loop skips.
                br.Merge(brVolumetrie);

                //L'import continue que si la volumétrie restante est suffisante
                if (br.IsSuccess && brVolumetrie.Value)
                {
                    // Counts only documents whose save succeeded, so a failed save frees its slot
                    // for a later document.
                    int compteurDocInteger = 0;
                    // External numbers of saved documents whose status must be sent back to the
                    // shop.
                    List<string> listeNumeroDocIntegreAffecte = new List<string>();
                    // Results without a document are skipped entirely: they get no history entry
                    // and no report.
                    foreach (var brDocument in brConversionDocument.Value.Where(x => x.Value != null))
                    {

                        // Finds the received document that produced this converted document by
                        // comparing ids.
                        DocumentConnecteur docConnecteur = ListeDocumentConnecteur.Select(x => x.Entity).FirstOrDefault(x => Object.Equals(x.Id, brDocument.Value.Id));

                        //si la conversion du document connecteur en document s'est bien passé
                        if (brDocument.IsSuccess)
                        {
                            //Traitement de volumétrie
                            if (_possedeVolumetrieInfini || compteurDocInteger < _nbDocumentsRestants)
                            {
                                // Example with 2 documents left: doc1 fails to save (counter stays
                                // 0), doc2 and doc3 succeed (counter 2), and doc4 fails the 2 < 2
                                // test and is reported as over quota.
                                BusinessResult brSauvegardeDocument;
                                //Permet de sauvegarder le document courant
                                var docSauvegarde = DocumentInteropServiceProxy.Instance.SauverDocumentConnect(brDocument.Value, out brSauvegardeDocument);

                                // Save violations are merged into the document result so that the
                                // history and the report list them.
                                brDocument.Merge(brSauvegardeDocument);

                                //Gestion du warning du montant TTC différent pour un document de type entête
                                if (brSauvegardeDocument.IsSuccess &&
                                _connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Prestashop &&
                                string.Equals(brDocument.Value.TypeFacturation, "H", StringComparison.OrdinalIgnoreCase) &&
                                !decimal.Equals(brDocument.Value.MontantTTC, docSauvegarde.MontantTTC) &&
                                decimal.Equals(brDocument.Value.MontantHT, docSauvegarde.MontantHT))
                                {
                                    // Warns when a Prestashop header-billed document ("H", any
                                    // case) was saved with the same net amount but a different
                                    // gross amount; it gives the saved and the received gross
                                    // amounts.
                                    brDocument.AddWarning(BusinessErrorKindsGestionCom.Connecteur.MontantTTCDifferent,
                                                          BusinessErrorResGestionCom.Connecteur.MontantTTCDifferent,
                                                          docSauvegarde.MontantTTC,
                                                          brDocument.Value.MontantTTC);
                                }

                                //Si le mode de réglement est absent
                                if (string.IsNullOrEmpty(brDocument.Value.ModeReglement) && _connecteurCourant.ParamReceptionDocuments.GenererReglement)
                                {
                                    // Without a payment method, no payment is created and only a
                                    // warning is added; this check comes before the payment branch
                                    // below.
                                    brDocument.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ModeReglementAbsent,
                                                          BusinessErrorResGestionCom.Connecteur.ModeReglementAbsent);
                                }
                                //Si le document a été intégré on crée le réglement associé au document
                                else if (brSauvegardeDocument.IsSuccess && _connecteurCourant.ParamReceptionDocuments.GenererReglement && docConnecteur.MontantRestantDu < docSauvegarde.MontantTTC)
                                {
                                    // A payment is created only when the amount still due is below
                                    // the saved gross amount, for example 80 due on a gross of
                                    // 100.
                                    var brReglement = CreerReglementUI(docSauvegarde, docConnecteur);
                                    // Merged into the save result, so a payment failure makes this
                                    // document count as failed in the history, the error set and
                                    // the report, although the document itself was saved.
                                    brSauvegardeDocument.Merge(brReglement);
                                    // Only payments that succeeded are queued for the bulk save.
                                    if (brSauvegardeDocument.IsSuccess)
                                        listeReglementInterop.Add(ReglementUITransformation.ReglementUIVersReglementInterop(brReglement.Value));
                                }

                                //Suppression des données d'erreur car la sauvegarde a marché on incrémente le compteur
                                if (brSauvegardeDocument.IsSuccess)
                                {
                                    // Counts against the quota only for a save that succeeded,
                                    // including its payment.
                                    compteurDocInteger++;

                                    //Alimentation de l'historique
                                    br.Value.Add(HistoriqueConnecteurRules.CreerHistoriqueReceptionConnecteur(_connecteurCourant,
                                                                              TypeDonneesSynchroConnecteurEnum.Document,
                                                                              new IdentifiantDocument { NumeroDoc = brDocument.Value.ReferenceClient, CodeClient = docConnecteur.CodeClient, ClientId = brDocument.Value.TiersId},
                                                                              brDocument.Value.Id));

                                    //Si le paramétrage d'envoi d'état pour un document a bien marché on sauve le document concerné dans la liste des documents à mettre à jour via webservice
                                    if(_connecteurCourant.ParamReceptionDocuments.EtatAffecte != null)
                                        listeNumeroDocIntegreAffecte.Add(docConnecteur.NumeroDocumentExterne);
                                }
                                else
                                {
                                    //Permet de stocker les documents en erreur par leur id
                                    listeDocumentIdEnErreur.Add(docConnecteur.Id);

                                    //Alimentation de l'historique
                                    ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant,
                                                                                              TypeDonneesSynchroConnecteurEnum.Document,
                                                                                              new IdentifiantDocument { NumeroDoc = brDocument.Value.ReferenceClient, CodeClient = docConnecteur.CodeClient},
                                                                                              brDocument.GetAllViolationMessages()));
                                }

                                //Alimentation du dictionnaire de rapport de synchro
                                List<string> listeMessageErreurSynchro = new List<string>();
                                // Collects the messages of every violation on the document,
                                // warnings included, for the report.
                                foreach (BusinessViolation violation in brDocument.Violations)
                                {
                                    listeMessageErreurSynchro.Add(violation.Message);
                                }

                                // The report is flagged as an error only when the save, including
                                // any payment, failed.
                                RapportSynchroConnecteur rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(docConnecteur),
                                                                                                                        docConnecteur.NomFichier,
                                                                                                                        !brSauvegardeDocument.IsSuccess,
                                                                                                                        TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                                        listeMessageErreurSynchro);
                                // Adds this report to the dictionary under the document's report
                                // identifier.
                                ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);
                            }
                            else
                            {
                                //Permet de remplir le dictionnaire des rapports de synchro comme quoi la volumétrie ne permet pas de traiter les documents à importer
                                RapportSynchroConnecteur rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(docConnecteur),
                                                                                                                        docConnecteur.NomFichier,
                                                                                                                        false,
                                                                                                                        TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                                        new List<string> { "La volumétrie restante est insuffisante pour intégrer ce document."});
                                // A document over the quota is reported as not in error but not
                                // integrated, with its reason; it gets no history entry.
                                ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);
                            }
                        }
                        else
                        {
                            //Si la conversion du document connecteur en document n'a pas fonctionné
                            //On ajoute une erreur dans l'historique
                            ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant,
                                                                                              TypeDonneesSynchroConnecteurEnum.Document,
                                                                                              new IdentifiantDocument { NumeroDoc = brDocument.Value.ReferenceClient, CodeClient = docConnecteur.CodeClient},
                                                                                              brDocument.GetAllViolationMessages()));

                            //Alimentation du dictionnaire de rapport de synchro
                            List<string> listeMessageErreurSynchro = new List<string>();
                            // A conversion failure is reported from the conversion violations;
                            // such documents are not added to the error set, so no Karnott session
                            // is kept for them.
                            foreach (BusinessViolation violation in brDocument.Violations)
                            {
                                listeMessageErreurSynchro.Add(violation.Message);
                            }

                            // The error flag here comes from the conversion result, which is false
                            // in this branch, so it is always true.
                            RapportSynchroConnecteur rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(docConnecteur),
                                                                                                                    docConnecteur.NomFichier,
                                                                                                                    !brDocument.IsSuccess,
                                                                                                                    TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                                    listeMessageErreurSynchro);
                            // Same dictionary as for saved documents, so every document handled in
                            // the loop has its report in one place.
                            ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);

                        }
                    }

                    /////////////////////////////////////////
                    //Sauvegarde en masse de règlements//////
                    /////////////////////////////////////////
                    if (_connecteurCourant.ParamReceptionDocuments.GenererReglement && !listeReglementInterop.IsNullOrEmpty())
                    {
                        // Payments are sent in batches of 50; for example, 120 payments give calls
                        // of 50, 50 and 20.
                        var lots = listeReglementInterop.Paginate(50);
                        foreach (var lot in lots)
                        {
                            BusinessResult brSauvegardeReglement;
                            // Each batch reports through its own result, which is merged into br,
                            // so a failed batch marks the whole import as failed.
                            ReglementInteropServiceProxy.Instance.SauverListeReglement(lot.ToList(), out brSauvegardeReglement);
                            br.Merge(brSauvegardeReglement);
                        }
                    }

                    //Si pas de volumétrie illimitée la source contient des documents et on a produit de notre côté
                    if (!_possedeVolumetrieInfini && compteurDocInteger > 0)
                    {
                        // Records the total now used: with a quota of 100 and 30 left, 70 were
                        // used, and 5 new documents give 75.
                        var brSabeVolumetriesConnecteur = ServiceProviderHelper<IProtectionService>.Instance.SauverVolumetriesConnecteur(_volumetrieMax - _nbDocumentsRestants + compteurDocInteger);
                        // Merged before the status step, which runs only if br is still
                        // successful.
                        br.Merge(brSabeVolumetriesConnecteur);
                    }

                    //Si les documents sont affectés à un état envoyé en masse
                    if (br.IsSuccess && _connecteurCourant.ParamReceptionDocuments.EtatAffecte != null && !listeNumeroDocIntegreAffecte.IsNullOrEmpty())
                    {
                        //Récupération de l'etat à affecter
                        var brEtatDocExterne = ServiceProviderHelper<IConnecteurService>.Instance.ChargerEtatDocumentExterneConnecteur(_connecteurCourant.ParamReceptionDocuments.EtatAffecte.Value);
                        // The status id set on the connector is loaded so that its code can be
                        // sent.
                        br.Merge(brEtatDocExterne);
                        //Si la récupération de l'état a bien marché
                        if (brEtatDocExterne.IsSuccess && brEtatDocExterne.Value != null)
                        {
                            //On envoi en masse la commande de mise à jour de l'état des documents via web service
                            var brRapportSauvegardeEtatDocPrestashop = PrestashopWebServiceHelper.SauverListeEtatsDocumentsPrestashop(new PrestashopFiltre { AdresseSiteWeb = _connecteurCourant.AdresseSiteWeb, CleSiteWeb = _connecteurCourant.Cle, ConnecteurId = _connecteurCourant.Id }, listeNumeroDocIntegreAffecte, brEtatDocExterne.Value.Code);
                            // Sends the status code for all saved documents in one call, with the
                            // connector's site address, key and id.
                            br.Merge(brRapportSauvegardeEtatDocPrestashop);
                        }
                    }

                }
            }
            finally
            {
                // Closes the import session opened before the try, on both normal and exceptional
                // exit.
                DocumentInteropServiceProxy.Instance.FinaliserImportConnect();
            }

            //Sauvegarde des données des équipements karnott dont l'import à échoué
            if (br.IsSuccess && TypeConnecteur == TypeConnecteurEnum.Karnott)
            {
                //Ajout des données des équipements ratés
                _listeEquipmentSessionNonIntegre.AddRange(ListeDocumentConnecteurKarnott
                                                          .Where(x => listeDocumentIdEnErreur.Contains(x.Id))
                                                          .Select(x => new EquipmentSessionNonIntegreConnecteurKarnott
                                                          {
                                                              ConnecteurId = _connecteurCourant.Id,
                                                              EquipmentId = x.Entity.EquipmentId,
                                                              FromDate = x.Entity.FromDate,
                                                              ToDate = x.Entity.ToDate
                                                          }));
            }

            // Before returning, when br is successful and the connector is Karnott, the sessions
            // of documents whose save failed are added to _listeEquipmentSessionNonIntegre with
            // their equipment id and dates.
            return br;
        }

        /// <summary>
        /// Tells whether anything is left to save, looking at both the general document list and
        /// the Karnott document list.
        /// </summary>
        private bool ExisteDocumentAInterger()
        {
            return ListeDocumentConnecteur.Any() || ListeDocumentConnecteurKarnott.Any();
        }
    }
}
