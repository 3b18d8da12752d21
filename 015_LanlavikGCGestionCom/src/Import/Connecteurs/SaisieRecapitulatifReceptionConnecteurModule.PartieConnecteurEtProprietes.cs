using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;


namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Gère le module de saisie récapitulative des réceptions du connecteur.
    /// </summary>
    public partial class SaisieRecapitulatifReceptionConnecteurModule : UICustomModule<RecapitulatifReceptionConnecteurUI>, IDocumentKarnottDataProvider, ITiersConnecteurDataProvider
    {
        #region Methodes

        #region Partie connecteur

        /// <summary>
        /// Méthode qui renomme les fichiers correspondant aux documents correctement intégrés (sans erreurs) avec l'extension .BAK.
        /// </summary>
        private void RenommerFichierIntegreSansErreur()
        {
            // Both sets are filled before any rename takes place, so a file's error status takes
            // every report into account, whatever order the dictionary is enumerated in.
            HashSet<string> listeFichierSansErreur = new HashSet<string>();
            HashSet<string> listeFichierContenantDesErreurs = new HashSet<string>();

            // On récupère la liste des fichiers contenant au moins une erreur
            foreach (KeyValuePair<string, RapportSynchroConnecteur> paire in _dicoRapportsSynchroConnecteur)
            {
                if (paire.Value.EstEnErreur)
                {
                    listeFichierContenantDesErreurs.Add(paire.Value.NomFichier);
                }
                else
                {
                    listeFichierSansErreur.Add(paire.Value.NomFichier);
                }
            }

            // On renomme les fichiers n'ayant aucune erreur avec l'extension BAK
            foreach (string fichierSansErreur in listeFichierSansErreur)
            {
                // A file name can appear in several reports. It is renamed only when none of its
                // reports is in error, so a single failing document keeps the whole file in place
                // for reprocessing. Empty names are skipped.
                if (!listeFichierContenantDesErreurs.Contains(fichierSansErreur) && !string.IsNullOrEmpty(fichierSansErreur))
                {
                    bool renommageEffectue = false;
                    //boucle tant que le renommage ne s'est pas bien passé
                    while (!renommageEffectue)
                    {
                        // An IOException, typically the CSV still open in another program, shows a
                        // message and the loop tries again. It only ends once the move succeeds,
                        // so a lasting lock keeps the user in this loop. Other exception types are
                        // not caught and leave the method.
                        try
                        {
                            DateTime dateTimeAnnonce = DateTime.Now;

                            // The ".csv" pattern is a regex with IgnoreCase, anchored to the end
                            // of the path with a literal dot, so only the extension is replaced.
                            // Example: "import.csv" at 14:05:09 on 3 March
                            // becomes "import_03032024_140509.bak".
                            string monFichierExistePas = Regex.Replace(_connecteurCourant.CheminImport + @"\" + fichierSansErreur, @"\.csv$", string.Format(System.Globalization.CultureInfo.InvariantCulture, "_{0}_{1}.bak", dateTimeAnnonce.ToString("ddMMyyyy", System.Globalization.CultureInfo.CurrentCulture), dateTimeAnnonce.ToString("HHmmss", System.Globalization.CultureInfo.CurrentCulture)), RegexOptions.IgnoreCase);

                            // Two files finished in the same second would get the same backup
                            // name; the existing one is kept and the new file gets the "(1)"
                            // suffix instead. A third collision in that same second makes
                            // File.Move throw an IOException, and the loop then retries.
                            if (File.Exists(monFichierExistePas))
                            {
                                File.Move(_connecteurCourant.CheminImport + @"\" + fichierSansErreur, Regex.Replace(_connecteurCourant.CheminImport + @"\" + fichierSansErreur, @"\.csv$", string.Format(System.Globalization.CultureInfo.InvariantCulture, "_{0}_{1}(1).bak", dateTimeAnnonce.ToString("ddMMyyyy", System.Globalization.CultureInfo.CurrentCulture), dateTimeAnnonce.ToString("HHmmss", System.Globalization.CultureInfo.CurrentCulture)), RegexOptions.IgnoreCase));
                            }
                            else
                            {
                                // This branch builds the source path with Path.Combine, while the
                                // "(1)" branch concatenates a backslash; both expect CheminImport
                                // to have no trailing separator.
                                File.Move(Path.Combine(_connecteurCourant.CheminImport, fichierSansErreur), monFichierExistePas);
                            }
                            renommageEffectue = true;
                        }
                        catch (IOException)
                        {
                            DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.FichierCSVOuvert"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui récupère les historiques d'erreurs existants en base
        /// </summary>
        private void RecuperationDesHistoriquesExistants(List<HistoriqueReceptionConnecteur> recepDocuments)
        {
            // Only unprocessed document errors of the current connector are loaded. A failed or
            // empty result leaves the list unchanged.
            BusinessResult<List<HistoriqueErreurConnecteur>> brListeHistoriqueErreurConnecteurExistant = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeHistoriqueErreurConnecteur(
                new FiltreHistoriqueSynchroConnecteur
                {
                    ConnecteurId = _connecteurCourant.Id,
                    TypeDonneesSynchroConnecteur = TypeDonneesSynchroConnecteurEnum.Document,
                    EstErreursTraiteesAffichees = false
                });

            if (CheckBusinessResult(brListeHistoriqueErreurConnecteurExistant)
                && brListeHistoriqueErreurConnecteurExistant.Value != null)
            {
                foreach (HistoriqueErreurConnecteur? historiqueErreurConnecteurEnBase in brListeHistoriqueErreurConnecteurExistant.Value)
                {
                    // Database errors are matched to in-memory errors case-insensitively on the
                    // external document number and the external customer code. On a match the
                    // in-memory entry takes over the database Id, so saving updates the existing
                    // row instead of adding a duplicate.
                    HistoriqueErreurConnecteur? historiqueErreurConnecteur = ListeHistoriqueErreurConnecteur.FirstOrDefault(x =>
                        string.Equals(x.NrDocumentExterne, historiqueErreurConnecteurEnBase.NrDocumentExterne, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(x.CodeTiersExterne, historiqueErreurConnecteurEnBase.CodeTiersExterne, StringComparison.OrdinalIgnoreCase));

                    //Si on a déjà une erreur sur le numero de document externe et le code tiers externe, on met à jour l'id de l'erreur en base et on met a jour les infos.
                    if (historiqueErreurConnecteur != null)
                    {
                        historiqueErreurConnecteur.Id = historiqueErreurConnecteurEnBase.Id;
                    }

                    // En réception, les historiques d'erreurs existantes (donc ayant une date de traitement renseignée
                    // avec un id non NULL), ne sont ajoutés à la listeHistoriqueErreurConnecteur que dans le cas ou
                    // l'erreur de la base correspond au document externe et au tiers externe, d'une
                    // erreur indiquant que la réception existe déja.

                    // On recupère la liste des erreurs sur les réceptions induites car
                    // on peut recevoir le même Num de carte / nr document externe entre deux dossiers
                    // mais avec des codes tiers différents 
                    // et donc les intégrer, dans ce cas, on garde la trace de cet input réelement
                    // différent mais qui a le même numéro de réception en C3 ( le Num de card )
                    // et on ne veut pas retourner qu'il y a une erreur car le même Num de card est présent
                    // en erreur pour un dossier GC différent sur le même dossier C3

                    if (recepDocuments != null
                        && !EnumerableHelper.IsNullOrEmpty(recepDocuments)
                        && recepDocuments.FirstOrDefault(x =>
                            string.Equals(x.NrDocumentExterne, historiqueErreurConnecteurEnBase.NrDocumentExterne, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(x.CodeTiersExterne, historiqueErreurConnecteurEnBase.CodeTiersExterne, StringComparison.OrdinalIgnoreCase)) != null)
                    {
                        // This changes the type of the object loaded from the database before it
                        // is added to the list.
                        historiqueErreurConnecteurEnBase.TypeErreurSynchroConnecteur = TypeErreurSynchroConnecteurEnum.DateSynchroConnecteur;
                        ListeHistoriqueErreurConnecteur.Add(historiqueErreurConnecteurEnBase);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode appelée pour interrompre l'import de documents si un tiers est reconnu comme différent lors de l'intégration.
        /// </summary>
        private void InterrompreIntegrationDocument()
        {
            // Every document currently listed gets the same "customer recoded" error, both in the
            // history and as an error report, so none of the batch is integrated and its files
            // stay unrenamed.
            List<string> listeAvertissement = new List<string>();
            string libelleers = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Connecteur.ClientRecodifie);
            listeAvertissement.Add(libelleers);
            foreach (DocumentConnecteurView doc in ListeDocumentConnecteur)
            {
                ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant, TypeDonneesSynchroConnecteurEnum.Document, new IdentifiantDocument { NumeroDoc = doc.NumeroDocumentExterne, CodeClient = doc.CodeClient }, libelleers));

                RapportSynchroConnecteur rapportSynchroConnecteurRecepArt = ConnecteurRules.CreerRapportSynchroConnecteur
                                (ConnecteurRules.GenererIdentifiantRapportDocument(doc.Entity),
                                doc.NomFichier,
                                true,
                                TypeDonneesSynchroConnecteurEnum.Document,
                                listeAvertissement);
                // The report identifier comes from the document entity, so reports can be keyed
                // per document while the file name is shared.
                ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchroConnecteurRecepArt);
            }
        }

        /// <summary>
        /// Verification si les tiers connecteurs sont recodifié côté Xemelios
        /// </summary>
        /// <returns></returns>
        private MessageBoxResult VerifierSiTiersRecodifie()
        {
            // Yes is the default, so for other connector types, or when no relevant customer was
            // recoded, processing goes on without asking.
            MessageBoxResult result = MessageBoxResult.Yes;

            // Seul le connecteur Karnott gère les tiers recodifiés
            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott)
            {
                // On vérifie dans la liste des préparatoires si une récepion Tiers a été recodifié dans Xemelios
                foreach (Connecteurs.SaisieRecapitulatifReceptionConnecteur.TiersConnecteurView tiersConnecteur in ListeTiersConnecteur)
                {
                    // A customer counts as recoded when its updated code is set and differs in
                    // case-sensitive comparison from the received code.
                    if (!String.IsNullOrEmpty(tiersConnecteur.CodeTiersMaj)
                        && !String.Equals(tiersConnecteur.CodeTiersMaj, tiersConnecteur.Code, StringComparison.Ordinal))
                    {
                        // Si le tiers réceptionné dans l'import Karnott n'est pas un tiers lié au transfert alors on n'affiche pas la popup
                        if(!ListeDocumentConnecteur.Select(x => x.CodeClient).Contains(tiersConnecteur.Code)
                            && !ListeDocumentConnecteur.Select(x => x.CodeLiv).Contains(tiersConnecteur.Code))
                        {
                            continue;
                        }

                        // S'il y a au moins un tiers qui a été recodifié on envoit le message d'erreur et on ne continu pas le traitement
                        result = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.TiersRecodifie"), MessageBoxButton.YesNo);
                        // The user is asked only once, for the first relevant recoded customer;
                        // the answer is what this method returns.
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode qui récupère les tiers à mettre à jour s'ils existent
        /// </summary>
        /// <param name="listeTiersConnecteur"></param>
        /// <param name="listeClientSaisieExistant"></param>
        /// <param name="listeFournisseurSaisieExistant"></param>
        /// <returns></returns>
        private static BusinessResult InitialiserListeTiersAMettreAJour(
                    List<TiersConnecteur> listeTiersConnecteur
                    , out List<ClientSaisie>? listeClientSaisieExistant
                    , out List<FournisseurSaisie>? listeFournisseurSaisieExistant)
        {
            // The outputs are null when nothing was requested, when a response is null, or when a
            // merged result failed. Callers must cope with null lists.
            BusinessResult brTiersAMettreAJourTrouves = new BusinessResult();
            ClientFournisseurFiltre filtreClient = new ClientFournisseurFiltre();
            ClientFournisseurFiltre filtreFournisseur = new ClientFournisseurFiltre();
            listeClientSaisieExistant = null;
            listeFournisseurSaisieExistant = null;
            HashSet<Guid> listeIdTiersClient = new HashSet<Guid>();
            HashSet<Guid> listeIdTiersFournisseur = new HashSet<Guid>();
            foreach (TiersConnecteur tiersConnecteur in listeTiersConnecteur)
            {
                // Only customers carrying an updated code are looked up, by the target Id
                // TiersIdMaj. Anything not of type Client is treated as a supplier. The hash sets
                // remove duplicate Ids.
                if (tiersConnecteur.CodeTiersMaj != null)
                {
                    if (tiersConnecteur.TypeTiers == TypeTiersEnum.Client)
                    {
                        listeIdTiersClient.Add(tiersConnecteur.TiersIdMaj);
                    }
                    else
                    {
                        listeIdTiersFournisseur.Add(tiersConnecteur.TiersIdMaj);
                    }
                }
            }
            filtreClient.ListeTiersId.AddRange(listeIdTiersClient);
            filtreFournisseur.ListeTiersId.AddRange(listeIdTiersFournisseur);
            // No service call is made for an empty Id set, and the matching output list then stays
            // null rather than becoming empty.
            if (filtreClient.ListeTiersId.Any())
            {
                ClientListeChargerStreamResponse? rpListeClientSaisie = null;
                using (Stream streamEntrant = new MemoryStream())
                {
                    TravauxClientFournisseurFiltre travauxClientFournisseurFiltre = new TravauxClientFournisseurFiltre
                    {
                        FiltreStandard = filtreClient,
                    };

                    // The customer filter reaches the streaming service as a serialized stream.
                    // Position is reset to 0 so the service reads from the start. The stream is
                    // disposed when the using block ends, once the call has returned.
                    System.Runtime.Serialization.DataContractSerializer serializerTravaux = new System.Runtime.Serialization.DataContractSerializer(typeof(TravauxClientFournisseurFiltre));
                    serializerTravaux.WriteObject(streamEntrant, travauxClientFournisseurFiltre);

                    streamEntrant.Position = 0;
                    rpListeClientSaisie = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientSaisieAvecFiltreTravaux(
                        new ClientSaisieChargerParameters()
                        {
                            InStream = streamEntrant,
                            InfosACharger = InfosAChargerClientEnum.Adresses | InfosAChargerClientEnum.MarqueActivite | InfosAChargerClientEnum.Province
                        });
                }
                if (rpListeClientSaisie != null)
                {
                    brTiersAMettreAJourTrouves.Merge(rpListeClientSaisie.Br);

                    // IsSuccess covers the merged results, so a customer failure also stops the
                    // supplier list from being read.
                    if (brTiersAMettreAJourTrouves.IsSuccess)
                    {
                        // The response stream holds a serialized dictionary keyed by Guid; only
                        // its values are kept.
                        Dictionary<Guid, ClientSaisie>? dicoClientSaisieVide = (Dictionary<Guid, ClientSaisie>)new System.Runtime.Serialization.DataContractSerializer(typeof(Dictionary<Guid, ClientSaisie>)).ReadObject(rpListeClientSaisie.Stream);
                        listeClientSaisieExistant = dicoClientSaisieVide.Values.ToList();
                    }
                }
            }

            if (filtreFournisseur.ListeTiersId.Any())
            {
                FournisseurListeChargerStreamResponse? rpListeFournisseurSaisie = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerListeFournisseurSaisie(
                    new FournisseurSaisieChargerParameters
                    {
                        Filtre = filtreFournisseur
                    });
                if (rpListeFournisseurSaisie != null)
                {
                    brTiersAMettreAJourTrouves.Merge(rpListeFournisseurSaisie.Br);

                    if (brTiersAMettreAJourTrouves.IsSuccess)
                    {
                        Dictionary<Guid, FournisseurSaisie>? dicoFournisseurSaisieVide = (Dictionary<Guid, FournisseurSaisie>)new System.Runtime.Serialization.DataContractSerializer(typeof(Dictionary<Guid, FournisseurSaisie>)).ReadObject(rpListeFournisseurSaisie.Stream);
                        listeFournisseurSaisieExistant = dicoFournisseurSaisieVide.Values.ToList();
                    }
                }
            }
            return brTiersAMettreAJourTrouves;
        }

        /// <summary>
        /// Méthode qui convertit un tiers à importer en tiers saisie.
        /// </summary>
        /// <param name="tiersAImporter">Le tiers à importer</param>
        /// <param name="tiersConnecteur">Le tiers connecteur</param>
        /// <param name="listeClientSaisieExistant">La liste des clients saisies existant</param>
        /// <param name="listeFournisseurSaisieExistant">La liste des fournisseurs saisies existant</param>
        /// <param name="listeClientSaisie">La liste des clients saisies à mettre à jour</param>
        /// <param name="listeFournisseurSaisie">La liste des fournisseurs saisies à mettre à jour</param>
        /// <param name="familleClientDefaut">La famille client par défaut</param>
        /// <param name="familleFournisseurDefaut">La famille fournisseur par défaut</param>
        /// <returns></returns>
        private BusinessResult ConvertirTiersAImporterEnTiersSaisie(TiersAImporter tiersAImporter, TiersConnecteur tiersConnecteur
        , FamilleTiers familleClientDefaut, FamilleTiers familleFournisseurDefaut, List<ClientSaisie>? listeClientSaisieExistant, List<FournisseurSaisie>? listeFournisseurSaisieExistant
        , List<ClientSaisie> listeClientSaisie, List<FournisseurSaisie> listeFournisseurSaisie)
        {
            BusinessResult brConversionClientFournisseur = new BusinessResult();
            // TiersId is set before conversion, so it is also changed when the conversion then
            // fails.
            tiersConnecteur.TiersId = tiersAImporter.Id;

            if (tiersAImporter.TypeTiers == TypeTiersEnum.Client)
            {
                BusinessResult<ClientSaisie> brClientSaisie = ReceptionDonneesTiersConnecteurRules.ConvertirTiersAImporterEnClientSaisie(
                    _connecteurCourant,
                    tiersAImporter,
                    tiersConnecteur,
                    familleClientDefaut,
                    listeClientSaisieExistant,
                    _importTiersDonneesAnnexes.ListeContactsTiersGC,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante, this);


                brConversionClientFournisseur.Merge(brClientSaisie);
                // When conversion fails, nothing is added to the output list and the merged result
                // carries the violations. Parties that are neither customers nor suppliers are
                // returned as success without any record.
                if (!brConversionClientFournisseur.IsSuccess)
                {
                    return brConversionClientFournisseur;
                }
                listeClientSaisie.Add(brClientSaisie.Value!);
            }
            else if (tiersAImporter.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                BusinessResult<FournisseurSaisie> brFournisseurSaisie = ReceptionDonneesTiersConnecteurRules.ConvertirTiersAImporterEnFournisseurSaisie(
                    _connecteurCourant,
                    tiersAImporter,
                    tiersConnecteur,
                    familleFournisseurDefaut,
                    listeFournisseurSaisieExistant,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante, this);

                brConversionClientFournisseur.Merge(brFournisseurSaisie);
                if (!brConversionClientFournisseur.IsSuccess)
                {
                    return brConversionClientFournisseur;
                }
                listeFournisseurSaisie.Add(brFournisseurSaisie.Value!);
            }
            return brConversionClientFournisseur;
        }
        #endregion

        /// <summary>
        /// Affiche le rapport des erreurs des fichiers CSV.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void AfficherRapportErreurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifReceptionConnecteurModule> e)
        {
            // The dialog opens only when at least one file-level error has been recorded.
            if (e.EntityView._rapportErreurFichierCsv != null
                && !EnumerableHelper.IsNullOrEmpty(e.EntityView._rapportErreurFichierCsv.ListeMessagesErreurs))
            {
                UIFormProxy<RapportErreurFormProxy>.Instance.ShowDialog(e.EntityView._rapportErreurFichierCsv, default(DialogHostButton));
            }
        }

        /// <summary>
        /// Alimente le rapport avec les erreurs générales d'un fichier CSV.
        /// </summary>
        /// <param name="fichierCsv">Le fichier CSV</param>
        /// <param name="brValiditeFichier">Le résultat du contrôle de validité du fichier</param>
        private void AlimenterRapportErreursGeneralesFichierCsv(FileInfo fichierCsv, BusinessResult brValiditeFichier)
        {
            MessageRapportErreurUI messageRapportErreur = new MessageRapportErreurUI();
            messageRapportErreur.Libelle = fichierCsv.FullName;
            if (brValiditeFichier.HasViolations())
            {
                messageRapportErreur.ErreursFichier.Add(brValiditeFichier.GetAllViolationMessages());
                messageRapportErreur.StatutImport = StatutImportEnum.Erreur;
            }
            // A message is kept only when a status was set, which here happens only when there are
            // violations. The first such file also makes the error report visible.
            if (messageRapportErreur.StatutImport != default(StatutImportEnum))
            {
                VisibiliteRapportErreursFichiers = Visibility.Visible;
                _rapportErreurFichierCsv.ListeMessagesErreurs.Add(messageRapportErreur);
            }
        }

        /// <summary>
        /// Obtenir produit a partir de produitId.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BusinessResult<ProduitBase> DonnerProduit(Guid id) => InstanceFor<ProduitBaseUIService>(UIAncServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase>.DefaultDescription).DonnerElement(id);

        #endregion

        #region Propriétés

        /// <summary>
        /// Type du connecteur.
        /// </summary>
        public TypeConnecteurEnum TypeConnecteur
        {
            get { return GetValue<TypeConnecteurEnum>(TypeConnecteurProperty); }
            set { SetValue<TypeConnecteurEnum>(TypeConnecteurProperty, value); }
        }

        /// <summary>
        /// Dictionnaire des tiers du connecteur.
        /// </summary>
        public Dictionary<string, TiersAImporter> DicoTiersConnecteur
        {
            get { return _dicoTiersConnecteur; }
            private set { _dicoTiersConnecteur = value; }
        }

        /// <summary>
        /// Liste des tiers du connecteur.
        /// </summary>
        public ListView<TiersConnecteurView> ListeTiersConnecteur
        {
            get { return GetValue<ListView<TiersConnecteurView>>(ListeTiersConnecteurProperty); }
        }

        /// <summary>
        /// Liste des documents du connecteur.
        /// </summary>
        public ListView<DocumentConnecteurView> ListeDocumentConnecteur
        {
            get { return GetValue<ListView<DocumentConnecteurView>>(ListeDocumentConnecteurProperty); }
        }

        /// <summary>
        /// Liste des documents du connecteur Karnott.
        /// </summary>
        public ListView<DocumentConnecteurKarnottView> ListeDocumentConnecteurKarnott
        {
            get { return GetValue<ListView<DocumentConnecteurKarnottView>>(ListeDocumentConnecteurKarnottProperty); }
        }

        /// <summary>
        /// Liste des réceptions d'articles du connecteur.
        /// </summary>
        public ListView<ReceptionArticleConnecteurView> ListeReceptionArticleConnecteur
        {
            get { return GetValue<ListView<ReceptionArticleConnecteurView>>(ListeReceptionArticleConnecteurProperty); }
        }

        /// <summary>
        /// Liste des historiques d'erreurs du connecteur.
        /// </summary>
        public List<HistoriqueErreurConnecteur> ListeHistoriqueErreurConnecteur
        {
            get { return _listeHistoriqueErreurConnecteur; }
            private set { _listeHistoriqueErreurConnecteur = value; }
        }

        private bool _possedeVolumetrieDocuments { get; set; }

        private bool _possedeVolumetrieInfini { get; set; }

        /// <summary>
        /// Nombre de fichiers valides.
        /// </summary>
        public int NbFichiersValides
        {
            get { return GetValue<int>(NbFichiersValidesProperty); }
            set { SetValue<int>(NbFichiersValidesProperty, value); }
        }

        /// <summary>
        /// Nombre de fichiers non valides.
        /// </summary>
        public int NbFichiersNonValides
        {
            get { return GetValue<int>(NbFichiersNonValidesProperty); }
            set { SetValue<int>(NbFichiersNonValidesProperty, value); }
        }

        /// <summary>
        /// Informations sur les fichiers en erreur.
        /// </summary>
        [DependOn("NbFichiersNonValides")]
        public string InfosFichiersEnErreurs
        {
            get
            {
                string infos = string.Empty;
                // An empty string is returned for zero or a negative count, so nothing is
                // displayed in those cases.
                if (NbFichiersNonValides == 1)
                {
                    infos = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.InfosUnFichierEnErreur");
                }
                else if (NbFichiersNonValides > 1)
                {
                    infos = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.InfosPlusieursFichiersEnErreur", NbFichiersNonValides);
                }
                return infos;
            }
        }

        /// <summary>
        /// Informations sur les fichiers valides.
        /// </summary>
        [DependOn("NbFichiersValides")]
        public string InfosFichiersValides
        {
            get
            {
                string infos = string.Empty;
                if (NbFichiersValides == 1)
                {
                    infos = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.InfosUnFichierValide");
                }
                else if (NbFichiersValides > 1)
                {
                    infos = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.InfosPlusieursFichiersValides", NbFichiersValides);
                }
                return infos;
            }
        }

        /// <summary>
        /// Visibilité de l'expander des articles.
        /// </summary>
        [DependOn("ListeReceptionArticleConnecteur.Count")]
        public Visibility ExpanderArticleVisibilite
        {
            get
            {
                if (ListeReceptionArticleConnecteur.Count > 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité de l'expander des documents.
        /// </summary>
        [DependOn("ListeDocumentConnecteur.Count")]
        [DependOn("ListeDocumentConnecteurKarnott.Count")]
        public Visibility ExpanderDocumentVisibilite
        {
            get { return BoolToVisibility(ExisteDocumentAInterger()); }
        }

        /// <summary>
        /// Visibilité de l'expander des tiers.
        /// </summary>
        [DependOn("ListeTiersConnecteur.Count")]
        public Visibility ExpanderTiersVisibilite
        {
            get
            {
                if (ListeTiersConnecteur.Count > 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du message indiquant qu'aucune donnée n'est à réceptionner.
        /// </summary>
        [DependOn("ExpanderTiersVisibilite")]
        [DependOn("ExpanderDocumentVisibilite")]
        [DependOn("ExpanderArticleVisibilite")]
        public Visibility MessageAucuneDonneesAReceptionnerVisibilite
        {
            get
            {
                // The "nothing to receive" message appears only when all three sections are
                // collapsed.
                if (ExpanderTiersVisibilite == Visibility.Collapsed
                    && ExpanderDocumentVisibilite == Visibility.Collapsed
                    && ExpanderArticleVisibilite == Visibility.Collapsed)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du rapport des fichiers en erreur.
        /// </summary>
        public Visibility VisibiliteRapportErreursFichiers
        {
            get { return GetValue<Visibility>(VisibiliteRapportErreursFichiersProperty); }
            set { SetValue<Visibility>(VisibiliteRapportErreursFichiersProperty, value); }
        }

        /// <summary>
        /// Visibilité du rapport des fichiers valides.
        /// </summary>
        [DependOn("NbFichiersValides")]
        public Visibility VisibiliteRapportValidesFichiers
        {
            get
            {
                if (NbFichiersValides > 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Commande d'affichage du rapport d'erreurs.
        /// </summary>
        public ViewCommand AfficherRapportErreurCommand
        {
            get { return GetValue<ViewCommand>(AfficherRapportErreurCommandProperty); }
        }

        /// <summary>
        /// Droit sur les actions des documents.
        /// </summary>
        [DependOn("TypeConnecteur")]
        public RightType DroitActionDocument
        {
            // Document actions are editable only for the Karnott connector and read-only for every
            // other type.
            get { return RightTypeHelper.ReadOnlyToRightType(TypeConnecteur != TypeConnecteurEnum.Karnott); }
        }

        /// <summary>
        /// Indique si le connecteur est le connecteur Karnott.
        /// </summary>
        [DependOn("TypeConnecteur")]
        public bool EstConnecteurKarnott
        {
            get { return TypeConnecteur == TypeConnecteurEnum.Karnott; }
        }

        #endregion
    }
}
