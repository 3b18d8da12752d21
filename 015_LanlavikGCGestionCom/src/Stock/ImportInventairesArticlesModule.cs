/*
 * Imports article inventory CSV files from a folder of the current dossier, checks each row
 * against existing companies, depots, articles, lots and vintages, and saves one inventory per
 * company through a streaming service. ChargerFichiersInventairesArticles picks the files and
 * drives a wait dialog. For each file, TraiterFichierImportInventairesArticles reads the rows
 * through CreerEntitesInventaireArticleImporte and groups them by company code. It then runs
 * VerifierValiditeDepots and VerifierValiditeArticlesEtLots on every row, and builds the inventory
 * lines with CreerInventaireDetailAImporter. Errors and warnings collect in the inherited
 * ListeMessagesErreurs, which becomes report files at the end. The class also serves as
 * IInventaireRulesDataProvider for InventaireRules, and it creates its ExoComptaMat data provider
 * lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Structures;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using Tools.IP.GC;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module d'import des inventaires articles
    /// </summary>
    public class ImportInventairesArticlesModule : GestRapportImportModule, IModuleProxy, IInventaireRulesDataProvider
    {
        /// <summary>
        /// Fournisseur de donnée
        /// </summary>
        ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// Charger les fichiers d'inventaire articles.
        /// </summary>
        /// <param name="estImportIsacuvev8">Détermine si le reprise provient d'isacuvv8</param>
        public void ChargerFichiersInventairesArticles(bool estImportIsacuvev8)
        {
            // The folder path is ProgramPath, then the imports root, then the current dossier
            // code, then the parameter subfolder when estImportIsacuvev8 is true or the inventory
            // subfolder otherwise. The report written at the end of this method names the
            // inventory folder constant in both cases.
            DirectoryInfo repertoire;
            // The two branches differ only in the last path segment: NomDossierParam here and
            // NomDossierInvent in the else branch.
            if (estImportIsacuvev8 == true)
            {
                repertoire =
                    new System.IO.DirectoryInfo(
                        System.IO.Path.Combine(
                            ((Lanlavik.Progiciel.Windows.Application)Lanlavik.Progiciel.Windows.Application.Current).ProgramPath,
                                System.IO.Path.Combine(
                                    CommonCst.DossierImport.NomDossierRacineImports,
                                        System.IO.Path.Combine(
                                            Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.CodeDossier,
                                                CommonCst.DossierImport.NomDossierParam))));
            }
            else
            {
                repertoire =
                    new System.IO.DirectoryInfo(
                        System.IO.Path.Combine(
                            ((Lanlavik.Progiciel.Windows.Application)Lanlavik.Progiciel.Windows.Application.Current).ProgramPath,
                                System.IO.Path.Combine(
                                    CommonCst.DossierImport.NomDossierRacineImports, 
                                        System.IO.Path.Combine(
                                            Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.CodeDossier,
                                                CommonCst.DossierImport.NomDossierInvent))));
            }

            // A missing folder is created and the method returns at once. That run shows no wait
            // dialog and no warning box, and writes no report file; files dropped into the new
            // folder are picked up next time.
            if (repertoire.Exists == false)
            {
                repertoire.Create();
                return;
            }

            // GetFiles lists only the files directly in the folder, so files in subfolders are
            // never considered.
            FileInfo[] fichiers = repertoire.GetFiles();
            List<FileInfo> fichiersAImporter = new List<FileInfo>();

            foreach (FileInfo fichier in fichiers)
            {
                // Only two file names are accepted. The name is upper-cased with the current
                // culture and then compared exactly against the constant's text. The VA file is
                // ignored when EstLogicielCuve is true, so on that package only the plain
                // inventory file can be imported.
                if (
                    string.Equals(fichier.Name.ToUpper(CultureInfo.CurrentCulture), Lanlavik.GC.Common.CommonCst.ImportInventaires.NomFichierInventaireArticles) ||
                    (string.Equals(fichier.Name.ToUpper(CultureInfo.CurrentCulture), Lanlavik.GC.Common.CommonCst.ImportInventaires.NomFichierInventaireArticlesVA) && !InfosAppliUIContext.DefaultContext.EstLogicielCuve))
                {
                    // Files are kept in the order GetFiles returned them, and that order is the
                    // processing order below.
                    fichiersAImporter.Add(fichier);
                }
            }

            // With no matching file, the else branch shows a warning box and then still falls
            // through to write the report from whatever ListeMessagesErreurs already holds.
            if (fichiersAImporter.Any())
            {
                Lanlavik.Wait.ShowWaitStatus();
                string fichiersChargement = Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.ChargementFichiersInventairesArticles");
                // The wait service is started with the number of selected files as its total, and
                // each ProgressOne at the end of a loop pass advances it by one file. The same
                // resource string is used as both title and message.
                Lanlavik.Wait.DefaultWaitService.Start(WaitDialogMode.NoProgressErrorOnStop, Lanlavik.WaitOptions.Cancellable, fichiersAImporter.Count, fichiersChargement, fichiersChargement);
                try
                {
                    foreach (var fichier in fichiersAImporter)
                    {
                        // This dispatch compares with OrdinalIgnoreCase, unlike the upper-case
                        // filter above. The VA file is the one processed with estVinAlcool set to
                        // true, which switches on vintage loading, the V stock type and the fiscal
                        // warehouse checks.
                        if (string.Equals(fichier.Name, Lanlavik.GC.Common.CommonCst.ImportInventaires.NomFichierInventaireArticles, StringComparison.OrdinalIgnoreCase))
                        {
                            TraiterFichierImportInventairesArticles(fichier, false);
                        }
                        else if (string.Equals(fichier.Name, Lanlavik.GC.Common.CommonCst.ImportInventaires.NomFichierInventaireArticlesVA, StringComparison.OrdinalIgnoreCase))
                        {
                            TraiterFichierImportInventairesArticles(fichier, true);
                        }

                        // After a file is processed, its report entry is found by Libelle equal to
                        // the file name, using a case-sensitive comparison. If there is no entry,
                        // nothing was reported, so an OK entry with the success message is
                        // created. An existing entry with no file error and no line error is also
                        // turned into OK. Any entry holding errors keeps whatever status
                        // processing gave it.
                        MessageRapportErreurUI message = ListeMessagesErreurs.Find(x => string.Equals(x.Libelle, fichier.Name));
                        if (message == null)
                        {
                            ListeMessagesErreurs.Add(new MessageRapportErreurUI { Libelle = fichier.Name, StatutImport = StatutImportEnum.OK });
                            ListeMessagesErreurs.Last().ErreursFichier.Add(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.SuccesImport"));
                        }
                        else if (message.ErreursFichier.Count == 0 && message.ErreursLigne.Count == 0)
                        {
                            message.StatutImport = StatutImportEnum.OK;
                            message.ErreursFichier.Add(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.SuccesImport"));
                        }

                        // Progress moves on once per file, whether or not that file imported
                        // anything.
                        Lanlavik.Wait.DefaultWaitService.ProgressOne();
                    }
                }
                finally
                {
                    // The finally block closes the wait dialog even when a file throws. That
                    // exception then leaves the method before the status, journal and report steps
                    // run.
                    Lanlavik.Wait.DefaultWaitService.Stop();
                }

                // Once all files are done, the intrants import status is recorded a single time.
                // If that call fails, CheckBusinessResult reports it and the method returns before
                // the journal entry and the report files are written.
                var br = ServiceProviderHelper<Cuverie.Import.IImportDonneesService>.Instance.EnregistrerStatutImportIntrants(true);
                if (!CheckBusinessResult(br))
                {
                    return;
                }

                // A journal event of type Importation is built with the success label and stored.
                // A failure here also returns early, so no report file is produced on that path.
                string libelle = Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ParamRepriseDonneesCuveForm.Succes");
                Lanlavik.Progiciel.Data.Treatment.TreatmentReport resultatJournal = JournalRules.CreerEvenementJournal(ContexteJournal, libelle, Lanlavik.GC.Common.CommonCst.GCTreatmentTypeEnum.Importation, true);
                if (!CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(resultatJournal, ContexteJournal, true)))
                {
                    return;
                }
            }
            else
            {
                Lanlavik.Windows.DialogBox.Warning(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.AucunFichierAImporter"));
            }

            // Report files are written from every message collected for all files of this run,
            // under the inventory folder name and the article inventory report name.
            RapportImportUIRules.CreerFichiersRapportImport(this.ListeMessagesErreurs, CommonCst.DossierImport.NomDossierInvent, CommonCst.NomRapportImport.NomRapportImportInventArticles);
         }

        /// <summary>
        /// Traiter le fichier des inventaires articles.
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier d'inventaire articles</param>
        /// <param name="estVinAlcool">Détermine si le fichier est vin alcool</param>
        void TraiterFichierImportInventairesArticles(FileInfo fichierInfo, bool estVinAlcool)
        {
            // brChargement is reused as the out result for the vintage load and the packaging list
            // load. brDossier gathers every warning and error for this file before they are turned
            // into report entries.
            BusinessResult brChargement;
            BusinessResult brLigne;
            BusinessResult brDossier = new BusinessResult();
            // This counts the inventory lines actually added, across all companies of the file. It
            // is passed by ref to CreerInventaireDetailAImporter, and if it is still zero at the
            // end, the file gets an "no entity imported" warning.
            int nbInventaireArticleImporte = 0;

            //Permet d'avoir la liste des inventaires articles par société enregistré en clé
            Dictionary<string, List<InventaireArticleImporte>> dListesInventaireArticleImportesAEnregistrer = new Dictionary<string, List<InventaireArticleImporte>>();
            // Parses the CSV into row entities. Parse problems are already written to the report
            // as line or file messages inside that method.
            Lanlavik.Data.BusinessResult<List<InventaireArticleImporte>> brListeInventairesArticleImportes = CreerEntitesInventaireArticleImporte(fichierInfo, estVinAlcool);

            // A failed read, such as a bad encoding, stops the file here with nothing saved.
            if (!CheckBusinessResult(brListeInventairesArticleImportes))
            {
                return;
            }

            // Companies, depot-company links, depots and existing lots are loaded once per file,
            // before any row is handled. A failure on any of these stops the whole file before any
            // row is validated.
            BusinessResult<IEnumerable<EntrepriseFacturante>> brListeOrganisation = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe();

            if (!CheckBusinessResult(brListeOrganisation))
            {
                return;
            }

            BusinessResult<IEnumerable<DepotSociete>> brListeDepotSocietes = InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerListe();
            if (!CheckBusinessResult(brListeDepotSocietes))
            {
                return;
            }

            BusinessResult<IEnumerable<Depot>> brDepots = InstanceFor<StockDataProvider>().DepotUIService.DonnerListe();

            if (!CheckBusinessResult(brDepots))
            {
                return;
            }

            //Chargement des lots existants
            BusinessResult<List<Lot>> brListeLots = ServiceProviderHelper<ILotService>.Instance.ChargerListeLots();

            if (!CheckBusinessResult(brListeLots))
            {
                return;
            }

            //Chargement des millésimes
            var listeMillesimes = new List<MillesimeCarac>();
            // Vintages are needed only for VA files. For other files the list stays empty, and no
            // vintage lookup is made in CreerInventaireDetailAImporter.
            if (estVinAlcool)
            {
                listeMillesimes = Lanlavik.GC.GestionCom.Interop.MillesimeInteropServiceProxy.Instance.Charger(out brChargement);
                if (!CheckBusinessResult(brChargement))
                {
                    return;
                }
            }

            //Chargement des vins alc.
            var brVinAlcs = InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerListe();
            if (!CheckBusinessResult(brVinAlcs))
            {
                return;
            }

            // A null or empty row list takes the else branch and reports a file-level "no entity
            // imported" message. A FormatException during reading leads here with a null Value.
            if (!brListeInventairesArticleImportes.Value.IsNullOrEmpty())
            {
                // Groups rows by company code into the dictionary. Rows whose company code matches
                // no company are dropped from grouping, and their warnings go into brDossier.
                brDossier.Merge(TrierLignesInventaireParSociete(dListesInventaireArticleImportesAEnregistrer, brListeInventairesArticleImportes.Value, brListeOrganisation.Value));

                foreach (var listeInventairesArticleImportes in dListesInventaireArticleImportesAEnregistrer)
                {
                    // Keys are only added after a case-insensitive match against the same company
                    // list, so this lookup finds the company of each key.
                    var societe = brListeOrganisation.Value.FirstOrDefault(x => string.Equals(x.Dossier.Code, listeInventairesArticleImportes.Key, StringComparison.OrdinalIgnoreCase));

                    // Both lists start empty for each company and are filled by the two
                    // validators. The valid depots become the inventory's depots, and the valid
                    // rows become its lines.
                    List<InventaireArticleImporte> listeInventairesArticleImportesValides = new List<InventaireArticleImporte>();
                    List<Depot> listeDepotsValides = new List<Depot>();

                    IEnumerable<string> codesArticles = listeInventairesArticleImportes.Value.Select(x => x.ArticleCode);
                    // Articles are loaded only for the codes of this company's rows. Codes
                    // repeated across rows are passed as many times as they appear.
                    var brListeArticles = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerListeArticleParCode(codesArticles.ToList());

                    if (!CheckBusinessResult(brListeArticles))
                    {
                        return;
                    }

                    //Chargement liste condi
                    List<Lanlavik.GC.GestionCom.Produits.Article> brListeConditionnements = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerListeCondi(out brChargement);

                    if (!CheckBusinessResult(brChargement))
                    {
                        return;
                    }

                    foreach (InventaireArticleImporte inventaireArticleImporte in listeInventairesArticleImportes.Value)
                    {
                        // The depot check runs first and may rewrite the row's DepotCode through
                        // the depot correspondence table. The article and lot check runs only when
                        // the depot check raised no mandatory-property violation, so a row with a
                        // bad depot never creates or links a lot.
                        brLigne = VerifierValiditeDepots(
                            brListeDepotSocietes.Value,
                            brDepots.Value,
                            societe,
                            listeDepotsValides,
                            inventaireArticleImporte,
                            estVinAlcool);

                        if (!brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                            && !brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
                        {
                            brLigne.Merge(
                                VerifierValiditeArticlesEtLots(
                                estVinAlcool,
                                brListeLots.Value,
                                listeInventairesArticleImportesValides,
                                brListeArticles.Value,
                                brListeConditionnements,
                                inventaireArticleImporte));

                            if (!CheckBusinessResult(brChargement))
                            {
                                return;
                            }
                        }

                        // A row with a mandatory-property problem from either check gets an extra
                        // ImportLigneErreur warning carrying its line number, so the report flags
                        // the whole line as well as the specific field.
                        if (brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) ||
                            brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
                        {
                            //Ajout de la ligne en tant qu'avertissement
                            brLigne.AddWarning(
                                BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
                                BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
                                inventaireArticleImporte.NumeroLigne);
                        }

                        brDossier.Merge(brLigne);
                    }

                    //S'il y a des lignes valides 
                    if (!listeInventairesArticleImportesValides.IsNullOrEmpty() && !listeDepotsValides.IsNullOrEmpty())
                    {
                        // Wine/alcohol files produce a V stock-type inventory; all other files
                        // produce an N inventory.
                        StockCst.StockTypeArticleEnum typeArticleStock = StockCst.StockTypeArticleEnum.N;
                        if (estVinAlcool)
                        {
                            typeArticleStock = StockCst.StockTypeArticleEnum.V;
                        }

                        // initialisation Parametre
                        CalculStockOptions param =
                            CalculStockRules.InitialiserPourInventaire(
                                typeArticleStock,
                                false,
                                listeInventairesArticleImportesValides.First().DateInventaire.Value,
                                societe.Id,
                                listeDepotsValides.Select(x => x.Id).ToList(),
                                Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu);

                        //Si la licence de la société inclut l'ERP ou si le module ERP est actif
                        if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                        {
                            // ERP mode is set when the dossier's ERP module is active. In that
                            // case the ModeCuve condition below is false, so the two modes are
                            // never both set here.
                            param.Filtres.ModeERP = true;
                        }
                        
                        //Si le logiciel est le paquet cuve seul et si l'ERP est désactivé (sinon le mode ERP prend le dessus)
                        if (InfosAppliUIContext.DefaultContext.EstLogicielCuve && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                        {
                            param.Filtres.ModeCuve = true;
                        }

                        //Si le module registre de cave ou autonome est actif
                        if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                        {
                            // Bourbes are included when either the cellar register module or the
                            // standalone cellar register module is active.
                            param.Filtres.EstConcerneBourbes = true;
                        }

                        // Loads the proposed inventory lines for a rotating (T) inventory.
                        // CreerInventaireDetailAImporter uses them as templates matched by product
                        // id. The warning about excluded, already existing lines is cleared first
                        // so that it alone does not make CheckBusinessResult stop this company.
                        BusinessResult<List<InventaireDetail>> brListeLignesInv = ServiceProviderHelper<IInventaireServices>.Instance.ChargerPropositionInventaireDetail(StockCst.TypeInventaireEnum.T, param, Guid.NewGuid(), false);
                        brListeLignesInv.Clear(BusinessErrorKindsGestionCom.Inventaire.AvertExclusionLignesDejaExistantes);

                        if (!CheckBusinessResult(brListeLignesInv))
                        {
                            return;
                        }

                        // The inventory takes the same depots, duty holding, date and company as
                        // the proposal parameters, so the lines copied from the proposal agree
                        // with the header.
                        Inventaire inventaire = new Inventaire();
                        inventaire.DepotsId = listeDepotsValides.Select(x => x.Id).ToList();
                        inventaire.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                        inventaire.Dt = listeInventairesArticleImportesValides.First().DateInventaire.Value;

                        inventaire.Id = Guid.NewGuid();

                        inventaire.TypeArtInventaireId = typeArticleStock;
                        // DonnerTypeInventaire returns T, the same type used for the proposal
                        // above.
                        inventaire.TypeInventaireId = DonnerTypeInventaire();
                        inventaire.SocieteId = societe.Id;

                        foreach (var inventaireArticleImporte in listeInventairesArticleImportesValides)
                        {
                            // Each valid row becomes at most one detail line, added to
                            // inventaire.Details. The success counter is incremented inside that
                            // call only when a line is really added.
                            brLigne = CreerInventaireDetailAImporter(
                                estVinAlcool,
                                ref nbInventaireArticleImporte,
                                brListeLots.Value,
                                listeMillesimes,
                                brListeArticles.Value,
                                brListeLignesInv.Value,
                                inventaire,
                                inventaireArticleImporte,
                                brVinAlcs.Value,
                                brDepots.Value);

                            // Rows rejected for any of these six reasons (missing or wrong
                            // mandatory data, existing movement, or volume conversion failures)
                            // get the extra ImportLigneErreur warning with their line number.
                            if (brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) ||
                                brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                                brLigne.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante) ||
                                brLigne.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero) ||
                                brLigne.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero) ||
                                brLigne.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue))
                            {
                                //Ajout de la ligne en tant qu'avertissement
                                brLigne.AddWarning(
                                    BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
                                    BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
                                    inventaireArticleImporte.NumeroLigne);
                            }

                            brDossier.Merge(brLigne);
                        }

                        // The inventory is saved only when at least one line was added. Otherwise
                        // the company's rows appear in the report only through their warnings.
                        if (!inventaire.Details.IsNullOrEmpty())
                        {
                            using (var theStream = new MemoryStream())
                            {
                                // The inventory is serialized with DataContractSerializer into
                                // memory, and the position is reset to 0 so that the streaming
                                // service reads it from the start.
                                new System.Runtime.Serialization.DataContractSerializer(typeof(Inventaire)).WriteObject(theStream, inventaire);
                                theStream.Position = 0;

                                InventaireEnregistrerStreamParameters param1 = new InventaireEnregistrerStreamParameters
                                {
                                    InStream = theStream,
                                    ExoComptaNegociant = ChargerExoComptaNegociant(listeDepotsValides.Select(x => x.Id).ToList(), societe.Id, inventaire.Dt)
                                };

                                InventaireEnregistrerStreamResponse response = ServiceProviderHelper<IInventaireStreamingService>.Instance.EnregistrerInventaire(param1);

                                // When saving fails, a file-level message tells the user to delete
                                // the existing inventory before importing. The service's own
                                // result is still merged into brDossier below.
                                if (!response.Br.IsSuccess)
                                {
                                    AjouterMessageErreurFichier(
                                        this.ListeMessagesErreurs,
                                        fichierInfo.Name,
                                        Lanlavik.ApplicationResources.Instance.GetString("Common.Import.ErreursImport.SupprimerInventaireAvantImport"));
                                }

                                brDossier.Merge(response.Br);

                                // The product update runs only while brDossier, which has
                                // accumulated over every company processed so far in this file,
                                // still reports success. A failure for one company therefore
                                // blocks this step for all companies that follow it.
                                if (brDossier.IsSuccess)
                                {
                                    //M.A.J. indicateur "Utilisable" des produits à "Non" si le total du calcul stock jusqu'à la date de l'import est "nul"
                                    brDossier.Merge(MajProduitInutilisable(inventaire.Details));
                                }
                            }
                        }
                    }
                }

                // This warning uses the singular resource label, while the empty-file message at
                // the end of the method uses the plural one.
                if (nbInventaireArticleImporte == 0)
                {
                    brDossier.AddWarning(
                        BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                        BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.InventaireArticle"));
                }

                foreach (var brdos in brDossier.AllWarnings())
                {
                    if (brdos.ErrorKind == BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero
                        || brdos.ErrorKind == BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero
                        || brdos.ErrorKind == BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue)
                    {
                        // int.Parse reads the first argument with the current culture, so that
                        // argument has to be a plain integer row number.
                        GestRapportImportModule.AjouterMessageErreurLigne(this.ListeMessagesErreurs, fichierInfo.Name, int.Parse(brdos.Arguments[0].ToString(), CultureInfo.CurrentCulture), brdos.Message);
                    }
                }

                brDossier.Clear(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero);
                brDossier.Clear(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero);
                brDossier.Clear(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue);

                //Traitement des erreurs et avertissements pour le rapport d'erreurs d'import
                brDossier = TraitementErreursApresImport(this.ListeMessagesErreurs, brDossier, fichierInfo.Name);

                CheckBusinessResult(brDossier);
            }
            else
            {
                // This branch is reached when the file had no data rows or when no row produced an
                // entity.
                AjouterMessageErreurFichier(
                    ListeMessagesErreurs,
                    fichierInfo.Name,
                    Lanlavik.ApplicationResources.Instance.GetString(
                        "Common.Import.ErreursImport.AucuneEntiteImportee",
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.InventaireArticles")));
            }
        }

        /// <summary>
        /// M.A.J. indicateur "Utilisable" des produits à "Non" si le total du calcul stock jusqu'à la date de l'import est "nul"
        /// </summary>
        /// <param name="details"> Lignes d'inventaire</param>
        /// <returns>le business result de l'opération</returns>
        BusinessResult MajProduitInutilisable(List<InventaireDetail> details)
        {
            // Asks InventaireRules which products of the saved lines should become unusable.
            // Inventory rules fetch products, lots and fiscal data back through this module,
            // because this is passed as the data provider. Only a successful, non-empty answer
            // leads to the products being marked not visible.
            BusinessResult br = new BusinessResult();
            Lanlavik.Data.BusinessResult<List<Guid>> lstProduitIdInutilisables = InventaireRules.RecuperProduitIdInutilisatableLigneInventaireAvecVolume(details, this);

            br.Merge(lstProduitIdInutilisables);
            if (br.IsSuccess && !lstProduitIdInutilisables.Value.IsNullOrEmpty())
            {
                ArticleInteropServiceProxy.Instance.MajProduitInutilisableEnNonVisible(lstProduitIdInutilisables.Value);
            }

            return br;
        }

        /// <summary>
        /// Créer les inventaires détails à importer
        /// </summary>
        /// <param name="estVinAlcool">Détermine si le fichier est vin alcool</param>
        /// <param name="nbInventaireArticleImporte">Nombre d'inventaires articles importés</param>
        /// <param name="listeLots">Liste des lots existants</param>
        /// <param name="listeMillesimesExistants">Liste des millésimes existants</param>
        /// <param name="listeArticles">Liste des articles existants</param>
        /// <param name="listeLignesInv">Liste des lignes d'inventaire articles</param>
        /// <param name="inventaire">Inventaire articles pour la société</param>
        /// <param name="inventaireArticleImporte">Inventaire article à importer</param>
        /// <param name="listeVinsAlcs">Liste des vins alcools existants</param>
        /// <param name="listeDepots">Liste des dépôts existants</param>
        /// <returns>le business result de l'opération</returns>
        BusinessResult CreerInventaireDetailAImporter(
            bool estVinAlcool,
            ref int nbInventaireArticleImporte,
            List<Lot> listeLots,
            List<MillesimeCarac> listeMillesimesExistants,
            List<Lanlavik.GC.GestionCom.Produits.Article> listeArticles,
            List<InventaireDetail> listeLignesInv,
            Inventaire inventaire,
            InventaireArticleImporte inventaireArticleImporte,
            IEnumerable<VinAlc> listeVinsAlcs,
            IEnumerable<Depot> listeDepots)
        {
            // Rows reach this method only after VerifierValiditeArticlesEtLots found the article
            // in this same list, so the lookup finds it. The article family is then loaded by its
            // family code, and a failure returns that result on its own.
            Lanlavik.GC.GestionCom.Produits.Article article = listeArticles.FirstOrDefault(x => string.Equals(x.Code, inventaireArticleImporte.ArticleCode, StringComparison.OrdinalIgnoreCase));
            BusinessResult brInventaireArticle;
            FamArt famArt = Lanlavik.GC.GestionCom.Interop.FamArtInteropServiceProxy.Instance.ChargeFamArtParCode(article.FamArtCode, out brInventaireArticle);

            if (!brInventaireArticle.IsSuccess)
            {
                return brInventaireArticle;
            }

            // A blank lot number leaves lot null. A filled one is searched in the shared lot list,
            // which already holds any lot created for this row during validation.
            Lot lot = null;
            if (!StringHelperGc.IsNullOrEmptyWithTrim(inventaireArticleImporte.NumeroLot))
            {
                lot = listeLots.Find(x => string.Equals(x.NrLot, inventaireArticleImporte.NumeroLot, StringComparison.OrdinalIgnoreCase));
            }

            // The template line is the proposal line with the same product id. With no template,
            // the row gets a CombinaisonNonValide warning of kind ProprieteObligatoireIncorrecte
            // and is not added.
            InventaireDetail ligneInv = listeLignesInv.Find(x => x.ProduitId == article.ProduitId);
            if (ligneInv != null)
            {
                InventaireDetail inventaireDetail = new InventaireDetail();
                // A deep copy is made so that the proposal line stays untouched and two rows for
                // the same product each get their own detail.
                CloneableManager.DeepCopy(ligneInv, inventaireDetail);

                // Only a product whose theoretical quantity is zero can be imported. A non-zero
                // quantity produces the MvtDejaExistant warning of kind ProprieteDejaExistante for
                // the article code.
                if (inventaireDetail.QtTheorique == 0)
                {
                    inventaireDetail.QtInventaire = inventaireArticleImporte.QtConstatee;
                    // The packaging quantity stays 0 when the line has no packaging product or
                    // when the packaging is not found. A failed packaging load returns at once,
                    // without a volume.
                    double embalQt = 0;
                    if (!GuidHelper.IsNullOrEmpty(inventaireDetail.EmbalProduitId))
                    {
                        BusinessResult brEmballage;
                        Emballage emballage = InstanceFor<EmballageUIService>().DonnerElement(inventaireDetail.EmbalProduitId.Value, out brEmballage);
                        brInventaireArticle.Merge(brEmballage);
                        if (!brEmballage.IsSuccess)
                        {
                            return brInventaireArticle;
                        }

                        if (emballage != null)
                        {
                            embalQt = emballage.QtColis;
                        }
                    }

                    BusinessResult brConv;
                    // Converts the counted stock quantity into a volume from the stock unit, the
                    // centilisation and the packaging quantity. .Value requires the template
                    // line's Centilisation to be set.
                    inventaireDetail.VolInventaire =
                        StockRules.ConvQtStockVersVolume(
                            inventaireDetail.QtInventaire, inventaireDetail.UniteStockId,
                            inventaireDetail.Centilisation.Value, null, embalQt, null, out brConv);

                    brInventaireArticle.Merge(brConv);
                    // On a conversion failure, each violation is copied again as a warning
                    // carrying the row number. These are the warnings that
                    // TraiterFichierImportInventairesArticles later moves to line-level report
                    // entries. The original violations were already merged just above.
                    if (!brConv.IsSuccess)
                    {
                        //On converti les BusinessViolation de brConv en warning en rajoutant le numéro de ligne
                        BusinessResult brDossier = new BusinessResult();
                        foreach (var bv in brConv.Violations)
                        {
                            brDossier.AddWarning(bv.ErrorKind, bv.Message, inventaireArticleImporte.NumeroLigne);
                        }
                        brInventaireArticle.Merge(brDossier);
                    }
                    else
                    {
                        // Only a successfully converted line is marked as taken into account and
                        // given a fresh id. This keeps copies of the same template distinct.
                        inventaireDetail.EstPriseEnCompte = true;

                        //Identifiant pour la ligne inventaire
                        inventaireDetail.Id = System.Guid.NewGuid();

                        // The depot is found by code, which VerifierValiditeDepots may already
                        // have rewritten through the correspondence table. If the code is not
                        // found, the template's DepotId is kept.
                        Depot depot = listeDepots.FirstOrDefault(x => string.Equals(x.Code, inventaireArticleImporte.DepotCode, StringComparison.OrdinalIgnoreCase));
                        if (depot != null)
                        {
                            inventaireDetail.DepotId = depot.Id;
                        }

                        if (lot != null)
                        {
                            inventaireDetail.LotId = lot.Id;
                        }

                        if (estVinAlcool)
                        {
                            //Vin alc
                            VinAlc vinAlc = listeVinsAlcs.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, famArt.VinAlcId));

                            bool milMandatory = false;
                            if (vinAlc != null)
                            {
                                // Le vin alcool gère le millésime
                                milMandatory = vinAlc.Millesime;
                            }

                            //Millésime
                            if (StringHelperGc.IsNullOrEmptyWithTrim(inventaireArticleImporte.Millesime))
                            {
                                // Le vin alcool gère le millésime
                                if (milMandatory)
                                {
                                    brInventaireArticle.AddWarning(
                                       BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                                       BusinessErrorResCommon.ErreursImport.ProprieteVide, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Millesime"), inventaireArticleImporte.NumeroLigne);
                                }
                            }
                            else
                            {
                                // A known vintage code sets MillesimeId. An unknown code blocks
                                // the row only when the vintage is required: the optional case
                                // uses ProprieteNonObligatoireNonExistante, which is not in the
                                // blocking list below, so the line is still added without that
                                // vintage.
                                MillesimeCarac millesime = listeMillesimesExistants.Find(x => string.Equals(x.Millesime.Code, inventaireArticleImporte.Millesime, StringComparison.OrdinalIgnoreCase));
                                if (millesime != null)
                                {
                                    inventaireDetail.MillesimeId = millesime.Millesime.Id;
                                }
                                else
                                {
                                    if (milMandatory)
                                    {
                                        brInventaireArticle.AddWarning(
                                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                            BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                            Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Millesime"),
                                            inventaireArticleImporte.Millesime,
                                            inventaireArticleImporte.NumeroLigne);
                                    }
                                    else
                                    {
                                        brInventaireArticle.AddWarning(
                                           BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireNonExistante,
                                           BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                           Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Millesime"),
                                           inventaireArticleImporte.Millesime,
                                           inventaireArticleImporte.NumeroLigne);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    brInventaireArticle.AddWarning(
                        BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante,
                        BusinessErrorResCommon.ErreursImport.MvtDejaExistant,
                        inventaireArticleImporte.ArticleCode,
                        inventaireArticleImporte.NumeroLigne
                        );
                }

                // The line is added only when no blocking violation was raised above. The kinds
                // checked here are the same six kinds that make the caller flag the row.
                if (!brInventaireArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue))
                {
                    //Vérification si la ligne existe déjà pour la passer en avertissement. 
                    //Dans ce cas elle ne sera pas importée mais il sera toujours possible d'importer le fichier
                    if (inventaire.Details.FirstOrDefault(
                        lg => (lg.DepotId.Equals(inventaireDetail.DepotId)) &&
                            (lg.ProduitId.Equals(inventaireDetail.ProduitId) &&
                            GuidHelper.IsEqual(lg.CondiProduitId, inventaireDetail.CondiProduitId) &&
                            GuidHelper.IsEqual(lg.MillesimeId, inventaireDetail.MillesimeId) &&
                            GuidHelper.IsEqual(lg.CuveeId, inventaireDetail.CuveeId) &&
                            GuidHelper.IsEqual(lg.LotId, inventaireDetail.LotId) &&
                            GuidHelper.IsEqual(lg.EmplacementId, inventaireDetail.EmplacementId) &&
                            string.Equals(lg.DetentionDroitId, inventaireDetail.DetentionDroitId) &&
                            string.Equals(lg.EtatFiscalLogeId, inventaireDetail.EtatFiscalLogeId))
                            ) != null)
                    {
                        // Two rows that resolve to the same depot, product, packaging, vintage,
                        // cuvée, lot, location, duty holding and fiscal state give one line. The
                        // second row gets the AvertDoublonLigneInventaire warning, and the rest of
                        // the file still imports.
                        brInventaireArticle.AddWarning(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.AvertDoublonLigneInventaire,
                            string.Empty, inventaireArticleImporte.NumeroLigne);
                    }
                    else
                    {
                        // The counter goes up only here, so rows that were rejected or duplicated
                        // never count as imported.
                        inventaire.Details.Add(inventaireDetail);
                        nbInventaireArticleImporte++;
                    }
                }
            }
            else
            {
                brInventaireArticle.AddWarning(
                    BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.CombinaisonNonValide,
                    string.Empty, inventaireArticleImporte.NumeroLigne);

            }

            return brInventaireArticle;
        }

        /// <summary>
        /// Vérifier si les articles et les lots du fichier d'inventaire article est valides
        /// </summary>
        /// <param name="estVinAlcool">Détermine si le fichier est vin alcool</param>
        /// <param name="listeLots"> Liste des lots existants</param>
        /// <param name="listeInventairesArticleImportesValides">Liste des lignes d'inventaire articles validées</param>
        /// <param name="listeArticles">Liste des articles existants</param>
        /// <param name="listeConditionnements">Liste des conditionnements existants</param>
        /// <param name="inventaireArticleImporte">Ligne d'inventaire article</param>
        /// <returns>le business result de l'opération</returns>
        BusinessResult VerifierValiditeArticlesEtLots(
            bool estVinAlcool,
            List<Lot> listeLots,
            List<InventaireArticleImporte> listeInventairesArticleImportesValides,
            List<Lanlavik.GC.GestionCom.Produits.Article> listeArticles,
            List<Lanlavik.GC.GestionCom.Produits.Article> listeConditionnements,
            InventaireArticleImporte inventaireArticleImporte)
        {
            BusinessResult brInventaireArticle = new BusinessResult();
            // The article is matched by code, ignoring case. An unknown code gets a
            // ProprieteObligatoireNonExistante warning (in the else branch) and the row never
            // reaches the valid list.
            Lanlavik.GC.GestionCom.Produits.Article article = listeArticles.FirstOrDefault(x => string.Equals(x.Code, inventaireArticleImporte.ArticleCode, StringComparison.OrdinalIgnoreCase));
            if (article != null)
            {
                // The packaging is the article found in the packaging list whose code equals the
                // article's Condi value.
                Lanlavik.GC.GestionCom.Produits.Article conditionnement = listeConditionnements.FirstOrDefault(x => string.Equals(x.Code, article.Condi, StringComparison.OrdinalIgnoreCase));

                #region Numéro de lot
                //Le code lot est obligatoire si une logistique est gérée
                if (StringHelperGc.IsNullOrEmptyWithTrim(inventaireArticleImporte.NumeroLot))
                {
                    // A blank lot number is rejected in two cases: a VA file whose packaging has
                    // Loge set, or an article with LotObligatoire set. Both cases raise the same
                    // warning.
                    if ((conditionnement != null && conditionnement.Loge) && estVinAlcool)
                    {
                        brInventaireArticle.AddWarning(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.ProprieteVide,
                            Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroLot"),
                            inventaireArticleImporte.NumeroLigne);
                    }
                    else if (article.LotObligatoire)
                    {
                        brInventaireArticle.AddWarning(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.ProprieteVide,
                            Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroLot"),
                            inventaireArticleImporte.NumeroLigne);
                    }
                }
                else
                {
                    // A filled lot number reuses an existing lot with that number, ignoring case.
                    // When no lot matches, a free lot is created under a new id, using the row's
                    // DateCreationLot, which must have a value.
                    Lot lot = listeLots.Find(x => string.Equals(x.NrLot, inventaireArticleImporte.NumeroLot, StringComparison.OrdinalIgnoreCase));

                    ListeLotParam parametresLotLibre;
                    if (lot == null)
                    {
                        parametresLotLibre = new ListeLotParam
                        {
                            CodeLot = inventaireArticleImporte.NumeroLot,
                            LotId = Guid.NewGuid(),
                            DateCreation = inventaireArticleImporte.DateCreationLot.Value,
                            Artic = article.Code
                        };

                        BusinessResult br;
                        Lanlavik.GC.GestionCom.Interop.LotInteropServiceProxy.Instance.CreerLotLibre(
                            parametresLotLibre, out br);

                        //S'il y a des erreurs sur le lot on arrête là
                        brInventaireArticle.Merge(br);
                        // CheckBusinessResult shows a creation failure. Returning here keeps the
                        // row out of the valid list, because the merged violations are returned to
                        // the caller.
                        if (!CheckBusinessResult(br))
                        {
                            return brInventaireArticle;
                        }

                        //Création du lot pour l'insérer dans la liste des lots existants et pour le prochain import
                        lot = new Lot
                        {
                            Id = parametresLotLibre.LotId,
                            NrLot = inventaireArticleImporte.NumeroLot,
                            DateCreation = inventaireArticleImporte.DateCreationLot.Value
                        };

                        // The new lot is added to the shared list, so a later row with the same
                        // number reuses it instead of creating another.
                        // CreerInventaireDetailAImporter also finds it there to set LotId.
                        listeLots.Add(lot);
                    }
                    else
                    {
                        parametresLotLibre = new ListeLotParam
                        {
                            CodeLot = lot.NrLot,
                            LotId = lot.Id,
                            DateCreation = lot.DateCreation,
                            Artic = article.Code
                        };
                    }

                    BusinessResult brLotArticl;
                    // The lot is linked to the article in both cases, whether the lot was just
                    // created or already existed. A failure stops the row like a creation failure
                    // does.
                    Lanlavik.GC.GestionCom.Interop.LotInteropServiceProxy.Instance.AssocierLotArtic(parametresLotLibre, out brLotArticl);

                    //S'il y a des erreurs sur le lotArticl on arrête là
                    brInventaireArticle.Merge(brLotArticl);
                    if (!CheckBusinessResult(brLotArticl))
                    {
                        return brInventaireArticle;
                    }
                }
                #endregion

                if (!brInventaireArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                    && !brInventaireArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante))
                {
                    // A row becomes valid only when this check raised no mandatory-property
                    // violation. Its rewritten DepotCode and its lot are carried forward with it.
                    listeInventairesArticleImportesValides.Add(inventaireArticleImporte);
                }
            }
            else
            {
                brInventaireArticle.AddWarning(
                    BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeArticle"),
                    inventaireArticleImporte.ArticleCode,
                    inventaireArticleImporte.NumeroLigne);
            }

            return brInventaireArticle;
        }

        /// <summary>
        /// Méthode permettant de vérifier la rg pour les dépôts
        /// </summary>
        /// <param name="listeDepotSociete">Liste des dépôts sociétés existants</param>
        /// <param name="listeDepots"> Liste des dépôts existants</param>
        /// <param name="societe">Entreprise facturante du dossier</param>
        /// <param name="listeDepotsValides">Liste des dépôts existants valides</param>
        /// <param name="inventaireArticleImporte">Ligne d'inventaire article</param>
        /// <param name="estVinAlcool">Détermine si le fichier est vin alcool</param>
        /// <returns>le business result de l'opération</returns>
        static BusinessResult VerifierValiditeDepots(
            IEnumerable<DepotSociete> listeDepotSociete,
            IEnumerable<Depot> listeDepots,
            EntrepriseFacturante societe,
            List<Depot> listeDepotsValides,
            InventaireArticleImporte inventaireArticleImporte,
            bool estVinAlcool)
        {
            BusinessResult brImportInventaireArticle = new BusinessResult();
            // The depot correspondence table is loaded again for every row, because this method
            // runs once per row.
            var brCorrespondance = ServiceProviderHelper<IParamImportCorrespDepotsService>.Instance.ChargerListeCorrespondances();
            brImportInventaireArticle.Merge(brCorrespondance);
            if (brImportInventaireArticle.IsSuccess && !brCorrespondance.Value.IsNullOrEmpty())
            {
                BusinessResult brDossier = new BusinessResult();
                foreach (ParamImportCorrespDepots paramImportCorrespDepots in brCorrespondance.Value)
                {
                    // A row whose trimmed DepotCode equals a CodeDepotV8 (ignoring case) has its
                    // DepotCode replaced by the code of the depot loaded by DepotV13Id. Later
                    // comparisons in the loop use the rewritten code. After a failed depot load,
                    // the IsSuccess condition skips every further match.
                    if (string.Equals(inventaireArticleImporte.DepotCode.Trim(), paramImportCorrespDepots.CodeDepotV8.Trim(), StringComparison.OrdinalIgnoreCase) && brDossier.IsSuccess)
                    {
                        BusinessResult br;
                        var depotV13 = SharedServiceProviderHelper<IDepotService>.Instance.ChargerParId(paramImportCorrespDepots.DepotV13Id, out br);
                        brDossier.Merge(br);
                        if (brDossier.IsSuccess && depotV13 != null)
                        {
                            inventaireArticleImporte.DepotCode = depotV13.Code;
                        }

                    }
                }

                brImportInventaireArticle.Merge(brDossier);
                
            }

            // There are three outcomes. An unknown code gets a warning (the else branch at the
            // end). A depot already in the valid list is accepted with no further check. A new
            // depot must be linked to this company.
            var depot = listeDepots.FirstOrDefault(x => string.Equals(x.Code, inventaireArticleImporte.DepotCode, StringComparison.OrdinalIgnoreCase));
            if (depot != null && !listeDepotsValides.Exists(x => object.Equals(x.Id, depot.Id)))
            {
                // A depot with no DepotSociete link to this company is rejected as not valid, and
                // the row is not added.
                if (
                    !listeDepotSociete.Where(x => object.Equals(x.DepotId, depot.Id)).ToList().Exists(
                        x => object.Equals(x.SocieteId, societe.Id)))
                {
                    brImportInventaireArticle.AddWarning(
                        BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                        BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"),
                        inventaireArticleImporte.DepotCode,
                        inventaireArticleImporte.NumeroLigne);
                    return brImportInventaireArticle;
                }

                // The first accepted depot of a company needs only the fiscal warehouse check, and
                // only for VA files. Non-VA files add it directly.
                if (listeDepotsValides.IsNullOrEmpty())
                {
                    if (estVinAlcool)
                    {
                        DepotSociete depotsoc = listeDepotSociete.FirstOrDefault(x => object.Equals(x.DepotId, depot.Id));
                        // The company link check above means a DepotSociete exists for this depot.
                        // VerifierEntrepotFiscal returns the same result object it was given, so
                        // its warnings already sit in brImportInventaireArticle.
                        BusinessResult brRemplir = VerifierEntrepotFiscal(inventaireArticleImporte, brImportInventaireArticle, depotsoc);
                        if (brRemplir.HasViolations(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
                        {
                            return brImportInventaireArticle;
                        }

                        listeDepotsValides.Add(depot);
                    }
                    else
                    {
                        listeDepotsValides.Add(depot);
                    }
                }
                else
                {
                    if (estVinAlcool)
                    {
                        DepotSociete depotSociete = listeDepotSociete.FirstOrDefault(x => object.Equals(x.DepotId, depot.Id));
                        // Every later VA depot must share the fiscal warehouse of the first valid
                        // depot. For example, if the first depot belongs to warehouse A and this
                        // one to warehouse B, the row gets EntrepotFiscalIncorrect and the depot
                        // is not added.
                        DepotSociete depotSocieteChaine = listeDepotSociete.FirstOrDefault(x => object.Equals(x.DepotId, listeDepotsValides.First().Id));
                        BusinessResult brRemplir = VerifierEntrepotFiscal(inventaireArticleImporte, brImportInventaireArticle, depotSociete);
                        if (brRemplir.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
                        {
                            return brImportInventaireArticle;
                        }

                        if (depotSociete != null
                            && depotSocieteChaine != null)
                        {
                            if (depotSociete.EntrFiscId == depotSocieteChaine.EntrFiscId)
                            {
                                listeDepotsValides.Add(depot);
                            }
                            else
                            {
                                brImportInventaireArticle.AddWarning(
                                    BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                                    BusinessErrorResCommon.ErreursImport.EntrepotFiscalIncorrect,
                                    inventaireArticleImporte.DepotCode,
                                    inventaireArticleImporte.NumeroLigne);
                            }
                        }
                    }
                    else
                    {
                        // Non-VA files accept every depot that passed the company link check, with
                        // no fiscal warehouse constraint.
                        listeDepotsValides.Add(depot);
                    }
                }
            }
            else if (depot == null)
            {
                brImportInventaireArticle.AddWarning(
                    BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"),
                    inventaireArticleImporte.DepotCode,
                    inventaireArticleImporte.NumeroLigne);
            }

            return brImportInventaireArticle;
        }

        /// <summary>
        /// Verifier que l'entrepot fiscal du dépot concerné est inscrit en compta mat mensuelle
        /// </summary>
        /// <param name="inventaireArticleImporte">ligne d'inventaire</param>
        /// <param name="brImportInventaireArticle">bisiness</param>
        /// <param name="depotSociete">depot sociale</param>
        /// <returns>les erreurs</returns>
        static BusinessResult VerifierEntrepotFiscal(InventaireArticleImporte inventaireArticleImporte, BusinessResult brImportInventaireArticle, DepotSociete depotSociete)
        {
            BusinessResult brRemplir;
            // A depot with no fiscal warehouse passes unchecked. Otherwise, the region parameters
            // of its warehouse are loaded.
            if (depotSociete.EntrFiscId.HasValue)
            {
                ParamRegion paramRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParEntrFisc(depotSociete.EntrFiscId.Value, out brRemplir);
                brImportInventaireArticle.Merge(brRemplir);
                if (!brRemplir.IsSuccess)
                {
                    return brImportInventaireArticle;
                }

                // A warehouse whose region records losses yearly (Annuelle) is rejected with the
                // InscriptionPertesComptaMatMensuelle warning, which shows its excise number. Only
                // a monthly setting passes.
                if (paramRegion.InscrPertesComptaMat == Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum.Annuelle)
                {
                    EntrFisc entrFisc = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(depotSociete.EntrFiscId.Value, out brRemplir);
                    brImportInventaireArticle.Merge(brRemplir);
                    if (!brRemplir.IsSuccess)
                    {
                        return brImportInventaireArticle;
                    }

                    brImportInventaireArticle.AddWarning(
                        BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                        BusinessErrorResCommon.ErreursImport.InscriptionPertesComptaMatMensuelle,
                        entrFisc.NrAccise,
                        inventaireArticleImporte.NumeroLigne);
                    return brImportInventaireArticle;
                }
            }

            return brImportInventaireArticle;
        }

        /// <summary>
        /// Trier les lignes d'inventaire par société
        /// </summary>
        /// <param name="dListesInventaireArticleImportesAEnregistrer">Permet d'avoir la liste des inventaires articles par société enregistré en clé</param>
        /// <param name="listeInventairesArticleImportes">Liste des lignes d'inventaire articles à importer</param>
        /// <param name="listeSocietes">Liste des sociétés</param>
        /// <returns>le business result de l'opération</returns>
        static BusinessResult TrierLignesInventaireParSociete(
            Dictionary<string, List<InventaireArticleImporte>> dListesInventaireArticleImportesAEnregistrer,
            List<InventaireArticleImporte> listeInventairesArticleImportes,
            IEnumerable<EntrepriseFacturante> listeSocietes)
        {
            BusinessResult brInventaireArticle = new BusinessResult();
            foreach (InventaireArticleImporte inventaireArticleImporte in listeInventairesArticleImportes)
            {
                // Rows are grouped in the order they appear. Keys use the dictionary's default
                // case-sensitive comparer, while the company match ignores case.
                if (!dListesInventaireArticleImportesAEnregistrer.ContainsKey(inventaireArticleImporte.SocieteCode))
                {
                    // Unknown company codes are never stored as keys, so each row with such a code
                    // is checked again and gets two warnings. For example, three rows with the
                    // same unknown code give six warnings.
                    if (listeSocietes.FirstOrDefault(x => string.Equals(x.Dossier.Code, inventaireArticleImporte.SocieteCode, StringComparison.OrdinalIgnoreCase)) != null)
                    {
                        dListesInventaireArticleImportesAEnregistrer[inventaireArticleImporte.SocieteCode] = new List<InventaireArticleImporte>();
                        dListesInventaireArticleImportesAEnregistrer[inventaireArticleImporte.SocieteCode].Add(inventaireArticleImporte);
                    }
                    else
                    {
                        brInventaireArticle.AddWarning(
                        BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                        BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                        inventaireArticleImporte.SocieteCode,
                        inventaireArticleImporte.NumeroLigne);
                        brInventaireArticle.AddWarning(
                            BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
                            BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
                            inventaireArticleImporte.NumeroLigne);
                    }
                }
                else
                {
                    dListesInventaireArticleImportesAEnregistrer[inventaireArticleImporte.SocieteCode].Add(inventaireArticleImporte);
                }
            }

            return brInventaireArticle;
        }

        /// <summary>
        /// Méthode permettant de charger l'exercice (n'est réalisé que pour le viticole) pour les dépots sélectionnés.
        /// </summary>
        /// <param name="listeDepotsIds"> Liste des id des dépots sélectionnés</param>
        /// <param name="societeId">id de la société</param>
        /// <param name="dateInventaire">Date inventaire</param>
        /// <returns>l'Exercice négocop</returns>
        public ExoComptaMat ChargerExoComptaNegociant(List<Guid> listeDepotsIds, Guid societeId, DateTime dateInventaire)
        {
            ExoComptaMat exoComptaMat = null;

            //Si le logiciel est viticole
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                // Depots are tried in order, and the first one that yields an exercise ends the
                // search. CheckBusinessResult shows any failed lookup, and the loop moves on to
                // the next depot.
                foreach (Guid depotId in listeDepotsIds)
                {
                    var br = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(societeId, depotId, dateInventaire, this.FournisseurDonnee);

                    if (CheckBusinessResult(br))
                    {
                        exoComptaMat = br.Value;
                    }

                    if (exoComptaMat != null)
                    {
                        break;
                    }
                }
            }

            return exoComptaMat;
        }

        /// <summary>
        /// Fournisseur de donnée
        /// </summary>
        ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // The provider is created on first use with this module and reused for every later
                // call.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }

                return _fournisseurDonnee;
            }
        }


        /// <summary>
        /// Créer les entités inventaire article à importer
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier d'inventaire articles</param>
        /// <param name="estVinAlcool">Détermine si le fichier est vin alcool</param>
        /// <returns>le business result de l'opération</returns>
        Lanlavik.Data.BusinessResult<List<InventaireArticleImporte>> CreerEntitesInventaireArticleImporte(FileInfo fichierInfo, bool estVinAlcool)
        {
            Lanlavik.Data.BusinessResult<List<InventaireArticleImporte>> brListeInventairesArticlesImportes = new Lanlavik.Data.BusinessResult<List<InventaireArticleImporte>>();
            List<InventaireArticleImporte> listeInventairesArticles = new List<InventaireArticleImporte>();

            // The file's content encoding is checked first. Each violation becomes a file-level
            // report message, and the method returns without reading any rows.
            Lanlavik.Data.BusinessResult<System.Text.Encoding> brEncodageContenu = ImportFichiersRules.VerifierEncodageContenuFichier(fichierInfo);

            //S'il y a une erreur sur l'encodage du fichier on arrête là
            brListeInventairesArticlesImportes.Merge(brEncodageContenu);
            if (!brEncodageContenu.IsSuccess)
            {
                foreach (BusinessViolation bv in brEncodageContenu.Violations)
                {
                    AjouterMessageErreurFichier(
                        ListeMessagesErreurs,
                        fichierInfo.Name,
                        bv.Message);
                }

                return brListeInventairesArticlesImportes;
            }
            try
            {
                // The file is opened read-only with FileShare.ReadWrite, so it can be read while
                // another process has it open for writing. Fields are parsed with the current
                // culture and the shared CSV separator.
                using (Lanlavik.Data.CSVDataReader reader = new Lanlavik.Data.CSVDataReader(new System.IO.StreamReader(fichierInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite), brEncodageContenu.Value), CultureInfo.CurrentCulture))
                {
                    // The first Read below skips the header row. Row numbers therefore count data
                    // rows: the second physical line of the file is row 1.
                    int numLigne = 1;

                    reader.FieldSeparator = Lanlavik.GC.Common.CommonCst.ImportOptionCSV.SeparateurChampsCSV;

                    // Lit la première ligne
                    reader.Read();

                    while (reader.Read())
                    {
                        // Each row is turned into an entity. A row that yields no entity is
                        // skipped, but its number is still used, so later rows keep their position
                        // in the file.
                        Lanlavik.Data.BusinessResult<InventaireArticleImporte> brInventaireArticle = ImportInventairesArticlesRules.CreerEntiteInventaireArticleImporte(reader.Fields, estVinAlcool);

                        brListeInventairesArticlesImportes.Merge(brInventaireArticle);

                        InventaireArticleImporte inventaireArticle = brInventaireArticle.Value;
                        if (inventaireArticle != null)
                        {
                            inventaireArticle.NumeroLigne = numLigne;
                            listeInventairesArticles.Add(inventaireArticle);
                        }

                        //On récupère les erreurs
                        foreach (Lanlavik.Data.BusinessViolation bv in brInventaireArticle.Violations)
                        {
                            // Every violation from parsing a row is written to the report as a
                            // line error for that row, whether or not the row produced an entity.
                            GestRapportImportModule.AjouterMessageErreurLigne(this.ListeMessagesErreurs, fichierInfo.Name, numLigne, bv.Message);
                        }

                        numLigne++;
                    }

                    // The value is set only after the last row. If a FormatException interrupts
                    // reading, the value stays null and the rows parsed so far are discarded.
                    brListeInventairesArticlesImportes.Value = listeInventairesArticles;
                }
            }

            catch (FormatException)
            {
                // A FormatException becomes a file-level "corrupt file" message. Any other
                // exception leaves this method unhandled.
                GestRapportImportModule.AjouterMessageErreurFichier(
                    this.ListeMessagesErreurs,
                     fichierInfo.Name,
                     Lanlavik.ApplicationResources.Instance.GetString(Lanlavik.GC.Common.BusinessErrorResCommon.ErreursFormatFichierImport.FichierCorrompu, fichierInfo.Name));
            }

            return brListeInventairesArticlesImportes;
        }

        /// <summary>
        /// Lancer l'import des inventaires articles apres sauvegarde
        /// </summary>
        public void LancerImportInventairesArticles()
        {
            // Asks for confirmation with a launch button and a quit button. Only a Yes result
            // starts the import, and it always uses the inventory folder rather than the parameter
            // folder.
            Lanlavik.Windows.DialogResult result = Lanlavik.Windows.DialogBox.ShowMessage(
                    Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.ImportInventairesArticlesSauvegardeInformation"),
                    new Lanlavik.Windows.Host.DialogButtonDescription[]
                            {
                                base.BoutonLancerImport,
                                base.BoutonQuitter
                            });

            if (result == Lanlavik.Windows.DialogResult.Yes)
            {
                ChargerFichiersInventairesArticles(false);
            }
        } 
        #region Méthodes implémentant IModuleProxy

        /// <summary>
        /// Run the imports
        /// </summary>
        /// <param name="param">import param</param>
        /// <returns>Ignore</returns>
        public object Execute(object param)
        {
            // The parameter must be a boxed bool, because it is unboxed directly. The value
            // selects the parameter folder (true) or the inventory folder (false).
            ChargerFichiersInventairesArticles((bool)param);
            return null;
        }
       #endregion

        /// <summary>
        /// Retourne le produit
        /// </summary>
        /// <param name="produitId">id produit</param>
        /// <returns>le produit</returns>
        public Lanlavik.Data.BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            Lanlavik.Data.BusinessResult<Produit> br = new Lanlavik.Data.BusinessResult<Produit>();
            // A null or empty id returns an empty result with no product instead of calling the
            // product service.
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                br = this.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(produitId);
            }

            return br;
        }

        /// <summary>
        /// Retourne le type d'inventaire tournant
        /// </summary>
        /// <returns>le type d'inventaire</returns>
        public StockCst.TypeInventaireEnum DonnerTypeInventaire()
        {
            // The rotating type T is returned unconditionally, matching the type used for the
            // proposal and set on the saved inventory.
            return StockCst.TypeInventaireEnum.T;
        }

        /// <summary>
        /// Renvoie le lot
        /// </summary>
        /// <param name="lotId">le lot id</param>
        /// <returns>le lot</returns>
        public Lanlavik.Data.BusinessResult<Lot> DonnerLot(Guid? lotId)
        {
            // A null or empty lot id returns an empty result; otherwise the lot comes from the lot
            // UI service.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                return this.InstanceFor<ProduitDataProvider>().LotUIService.DonnerElement(lotId.Value);
            }
            else
            {
                return new Lanlavik.Data.BusinessResult<Lot>();
            }
        }

        /// <summary>
        /// Retourne l'entrepot fiscal
        /// </summary>
        /// <param name="entrFiscId">Id entrepot fiscal</param>
        /// <returns>l'entrepot fiscal</returns>
        public Lanlavik.Data.BusinessResult<EntrFisc> DonnerEntrFisc(Guid? entrFiscId)
        {
            // A null or empty fiscal warehouse id returns an empty result; otherwise the warehouse
            // comes from its UI service.
            if (!GuidHelper.IsNullOrEmpty(entrFiscId))
            {
                return this.InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId.Value);
            }
            else
            {
                return new Lanlavik.Data.BusinessResult<EntrFisc>();
            }
        }

        /// <summary>
        /// Retourne le param région
        /// </summary>
        /// <param name="entrFiscId">Id entrepot fiscal</param>
        /// <returns>le ParamRegion</returns>
        public Lanlavik.Data.BusinessResult<ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId)
        {
            // The fiscal warehouse is loaded first, and its ParamRegionId is used to get the
            // region parameters. The found ParamRegion is wrapped in a new result. A failed or
            // empty warehouse lookup gives an empty result, and CheckBusinessResult has already
            // shown any failure.
            Lanlavik.Data.BusinessResult<EntrFisc> brEntrFisc = DonnerEntrFisc(entrFiscId);

            if (CheckBusinessResult(brEntrFisc) && brEntrFisc.Value != null)
            {
                ParamRegion paramRegion = this.InstanceFor<ParamRegionUIService>().DonnerElementParEntrFisc(brEntrFisc.Value.ParamRegionId, entrFiscId.Value);
                return new Lanlavik.Data.BusinessResult<ParamRegion> { Value = paramRegion };
            }
            else
            {
                return new Lanlavik.Data.BusinessResult<ParamRegion>();
            }
        }
    }
}
