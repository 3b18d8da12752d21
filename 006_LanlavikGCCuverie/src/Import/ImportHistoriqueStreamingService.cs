namespace Lanlavik.GC.Cuverie.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;
    using Lanlavik.GC.Cuverie.Analyses;
    using Lanlavik.GC.Cuverie.Analyses.DAL;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.IO;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Services d'import historique en streaming.
    /// </summary>
    public class ImportHistoriqueStreamingService : ServiceBase, IImportHistoriqueStreamingService
    {
        /// <summary>
        /// Importer un fichier .
        /// </summary>
        /// <param name="importHistoriqueStreamParams">Le flux de données contenant le fichier à importer.</param>
        /// <param name="nomFichier">Le nom du fichier à importer.</param>
        /// <returns>Le résultat d'exécution avec un dictionnaire ordonné des valeurs importées du fichier sous forme
        /// de lignes indexées par numero de ligne (index) et champs de la ligne importée (valeur).</returns>
        private static BusinessResult<Dictionary<int, string[]>> ImporterFichier(ImportHistoriqueStreamParameters importHistoriqueStreamParams, string nomFichier)
        {
            BusinessResult<Dictionary<int, string[]>> result = new BusinessResult<Dictionary<int, string[]>>();
            result.Value = new Dictionary<int, string[]>();

            // The whole upload is buffered in memory because the file-set reader needs a stream it
            // can read from the start.
            using (MemoryStream sourceFileStream = new MemoryStream())
            {
                importHistoriqueStreamParams.InStream.CopyTo(sourceFileStream);

                using (IFileSetReader fileSetReader = FileSetHelper.CreateFileSetReader(sourceFileStream))
                {
                    MemoryStream contenuFichierStream = new MemoryStream();
                    fileSetReader.GetFileStream(nomFichier, contenuFichierStream);

                    // The copy leaves the position at the end; without rewinding, the reader would
                    // see an empty stream.
                    contenuFichierStream.Seek(0, SeekOrigin.Begin);
                    using (StreamReader reader = new StreamReader(contenuFichierStream, Encoding.Default))
                    {
                        // The first reader, opened with Encoding.Default, is only used to check
                        // the encoding; it consumes its stream, so the file is extracted again
                        // below and read with the detected encoding.
                        BusinessResult<Encoding> resultVerifEncoding = ImportFichiersRules.VerifierEncodageContenuFichier(nomFichier, reader);
                        result.Merge(resultVerifEncoding);
                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        // A fresh copy of the same entry is needed because the check above has
                        // already read through the first one.
                        MemoryStream contenuEncodeStream = new MemoryStream();
                        fileSetReader.GetFileStream(nomFichier, contenuEncodeStream);

                        contenuEncodeStream.Seek(0, SeekOrigin.Begin);
                        using (StreamReader readerEncode = new StreamReader(contenuEncodeStream, resultVerifEncoding.Value))
                        using (CSVDataReader csvReader = new CSVDataReader(readerEncode, CultureInfo.CurrentCulture))
                        {
                            // Numbering starts at 2 because the first CSV line holds the column
                            // names, so each key matches the line number the user sees in the
                            // file; the report relies on these keys.
                            int index = 2;
                            csvReader.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                            csvReader.FirstLineIsColumnNames = true;

                            while (csvReader.Read())
                            {
                                result.Value.Add(index, csvReader.Fields);
                                index++;
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <inheritdoc />
        public ImportHistoriqueStreamResponse ImporterAnalyses(ImportHistoriqueStreamParameters importAnalysesStreamParams)
        {
            BusinessResult result = new BusinessResult();

            // On initialise les valeurs nécessaires à la création du rapport
            ImportHistoriqueStreamResponse response = new ImportHistoriqueStreamResponse();
            RapportErreurFichierImport rapport = new RapportErreurFichierImport();
            rapport.Libelle = CuverieCst.ImportHistorique.NomFichierAnalyses;
            rapport.StatutImport = StatutImportEnum.ImportReussi;

            // Importer les données du fichier
            BusinessResult<Dictionary<int, string[]>> resultImporterFichier = ImporterFichier(importAnalysesStreamParams, CuverieCst.ImportHistorique.NomFichierAnalyses);

            // A failure to read or decode the file stops the import before any reference data is
            // loaded or any session is opened.
            result.Merge(resultImporterFichier);

            // On arrête l'import si le fichier de base n'a pas pu etre récupéré.
            if (!result.IsSuccess)
            {
                ImportEntitesRules.RenseignerErreursFichierRapportErreurFichierImport(rapport, result);
                response = new ImportHistoriqueStreamResponse();
                response.Br = new BusinessResult();
                response.Br.Merge(result);
                response.RapportErreur = rapport;
                return response;
            }

            // Si le fichier est chargé correctement, on peut l'exploiter
            Dictionary<int, string[]> listeAImporter = resultImporterFichier.Value;
            Requires.NotNull(importAnalysesStreamParams, "importAnalysesStreamParams");

            // Créer les entités et leurs hiérarchies à partir de la liste des valeurs du fichier.
            BusinessResult<List<AnalyseImportee>> resultEntitesImportees = CreerEntitesAnalysesImportees(listeAImporter, importAnalysesStreamParams.IdEntreprise, rapport);
            result.Merge(resultEntitesImportees);

            // Créer l'entité session pour gérer la transaction
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AnalyseDAL)))
            {
                List<Analyse> analyses = new List<Analyse>();

                // Pour chaque analyse, on l'enregistre en Base.
                analyses.AddRange(resultEntitesImportees.Value);

                AnalyseService cuverieService = new AnalyseService();

                cuverieService.SauverAnalyses(analyses, out BusinessResult resultSauvegardeAnalyse);

                result.Merge(resultSauvegardeAnalyse);

                // A transaction is only completed when every save succeeded and no line was
                // reported in error; otherwise the session is disposed uncommitted, so nothing
                // from the file is saved.
                if (result.IsSuccess && rapport.StatutImport != StatutImportEnum.ImportErreurs)
                {
                    session.Complete();
                }
                else
                {
                    // An incomplete session means no analysis from this file is kept, which is
                    // what this error reports.
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Analyse"));
                }
            }

            // Rajouter la gestion erreur du rapport
            ImportEntitesRules.RenseignerErreursFichierRapportErreurFichierImport(rapport, result);

            response.RapportErreur = rapport;
            response.Br = new BusinessResult();
            response.Br.Merge(result);
            return response;
        }

        /// <summary>
        /// Méthode permettant de créer une liste de nouvelles entités Analyse et de les peupler à partir de la liste passée en paramètre.
        /// Créé également les mesures et les affecte à leurs analyses.
        /// </summary>
        /// <param name="listeAImporter">Liste des analyses à importer indexée par numeroLigne ,code.</param>
        /// <param name="entrepriseId">L'identifiant de l'entreprise.</param>
        /// <param name="rapportErreur">Le rapport d'erreur à peupler avec les erreurs rencontrées.</param>
        /// <returns>Le résultat d'exécution avec le liste des entités analyses et mesures remplies.</returns>
        private static BusinessResult<List<AnalyseImportee>> CreerEntitesAnalysesImportees(Dictionary<int, string[]> listeAImporter, Guid entrepriseId, RapportErreurFichierImport rapportErreur)
        {
            BusinessResult<List<AnalyseImportee>> listeEntitesImportees = new BusinessResult<List<AnalyseImportee>>();
            listeEntitesImportees.Value = new List<AnalyseImportee>();
            BusinessResult<List<MesureImportee>> entitesInfosImportees = new BusinessResult<List<MesureImportee>>();
            entitesInfosImportees.Value = new List<MesureImportee>();

            // On charge les critères mesures en base
            CritereMesureService critereService = new CritereMesureService();
            // Fermentation rows are also checked against analysis criteria, as in the fermentation
            // method.
            List<CritereMesure> listeCritereMesure = critereService.ChargerCriteresMesuresAvecFiltre(new CritereMesureLookupFilter { TypeCritereMesureId = TypeCritereMesureEnum.Analyse }, out BusinessResult resultGetCriteresMesures);
            entitesInfosImportees.Merge(resultGetCriteresMesures);

            // On charge les collaborateurs GC en base
            BusinessResult<IEnumerable<CollaborateurGC>> resultgetListeCollaborateursGC = SharedServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursUtilisateurs();
            listeEntitesImportees.Merge(resultgetListeCollaborateursGC);

            // On charge les profils mesures en base
            ProfilMesuresService profilMesuresService = new ProfilMesuresService();
            List<ProfilMesures> listeProfilMesures = profilMesuresService.ChargerProfilsMesuresAvecFiltre(new ProfilMesuresLookupFilter { TypeProfilMesures = TypeProfilMesuresEnum.GroupeMesuresAnalyses }, out BusinessResult resultGetProfilMesures);
            listeEntitesImportees.Merge(resultGetProfilMesures);

            ContenuService contenuService = new ContenuService();

            // On charge les contenants listes en base
            InventaireService inventaireService = new InventaireService();
            List<ContenantListe> listeContenants = inventaireService.ChargerContenantsListes(ContenantListeInfosAChargerEnum.AvecBassin, out BusinessResult resultGetContenantLeistes);
            listeEntitesImportees.Merge(resultGetContenantLeistes);

            if (listeEntitesImportees.IsSuccess)
            {
                // Remplir la liste des mesures avec les entitées passée en paramètre
                foreach (KeyValuePair<int, string[]> ligne in listeAImporter)
                {
                    BusinessResult<MesureImportee> entiteInfosImportees = ImportAnalysesRules.CreerEntiteMesureImporteeAnalyse(ligne, listeCritereMesure, listeContenants, resultgetListeCollaborateursGC.Value.ToList());

                    // A row is kept only when it has no violations and produced a measure; its
                    // errors still go to the report under the row's line number.
                    if (!entiteInfosImportees.HasViolations() && entiteInfosImportees.Value != null)
                    {
                        entitesInfosImportees.Value.Add(entiteInfosImportees.Value);
                    }

                    ImportEntitesRules.RenseignerErreursLigneRapportErreurFichierImport(rapportErreur, entiteInfosImportees, ligne.Key);
                    entitesInfosImportees.Merge(entiteInfosImportees);
                }

                // On fusionne les 2 listes dans le résultat retourné
                listeEntitesImportees.Merge(entitesInfosImportees);

                // On affecte chacune des mesures à leur analyse correspondante
                foreach (MesureImportee mesure in entitesInfosImportees.Value)
                {
                    // Collaborator codes are matched case-sensitively; an unknown code leaves the
                    // measure without a collaborator instead of raising an error.
                    CollaborateurGC collab = resultgetListeCollaborateursGC.Value.FirstOrDefault(x => string.Equals(x.Code, mesure.CodeCollaborateur, StringComparison.Ordinal));
                    Guid? collaborateurId = collab?.Id ?? (Guid?)null;

                    // A tank code with no match is skipped here without a report entry; lines with
                    // an unknown tank are expected to be reported when the measure is created.
                    ContenantListe contenant = listeContenants.FirstOrDefault(x => string.Equals(x.Code, mesure.CodeContenant, StringComparison.Ordinal));
                    if (contenant != null)
                    {
                        // The contents are looked up on the measure's entry date, so a row dated
                        // before the tank was filled or after it was emptied has no contents to
                        // attach to.
                        Contenu contenu = contenuService.ChargerContenuParContenantIdEnDate(contenant.Id, mesure.DateSaisie, out BusinessResult resultGetContenu);
                        if (contenu != null)
                        {
                            ImportAnalysesRules.AffecterMesureAAnalyseImportee(listeEntitesImportees.Value, mesure, collaborateurId, contenu.Id, entrepriseId);
                        }
                        else
                        {
                            // A row without contents on its date is reported as a line error,
                            // which later makes the whole file fail at commit.
                            List<string> listeErreurs = new List<string>();
                            listeErreurs.Add(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ContenuEnDateNonValide), contenant.Code, mesure.DateSaisie.Date.ToString(CultureInfo.CurrentCulture)));
                            listeErreurs.Add(ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ImportLigneErreur));
                            ImportEntitesRules.AjouterListeErreurLigneARapportFichierImport(rapportErreur, listeErreurs, mesure.NumeroLigne);
                        }
                    }
                }

                // On affecte les profil mesures des analyses
                listeEntitesImportees.Value = ImportAnalysesRules.RenseignerProfilMesureAnalyse(listeEntitesImportees.Value, listeProfilMesures);
            }
            else
            {
                // En cas d'erreur sur la recupe des données de la base, on rempli le rapport d'erreur générique.
                List<string> listeErreurs = new List<string> { ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ErreurChargementDonnees) };
                ImportEntitesRules.AjouterListeErreursFichierARapportFichierImport(rapportErreur, listeErreurs);
            }

            return listeEntitesImportees;
        }

        /// <inheritdoc />
        public ImportHistoriqueStreamResponse ImporterFermentations(ImportHistoriqueStreamParameters importFermentationsStreamParams)
        {
            BusinessResult result = new BusinessResult();

            // On initialise les valeurs nécessaires à la création du rapport
            ImportHistoriqueStreamResponse response = new ImportHistoriqueStreamResponse();
            response.Br = new BusinessResult();
            RapportErreurFichierImport rapport = new RapportErreurFichierImport();
            rapport.Libelle = CuverieCst.ImportHistorique.NomFichierFermentations;
            rapport.StatutImport = StatutImportEnum.ImportReussi;

            // Importer les données du fichier
            BusinessResult<Dictionary<int, string[]>> getAnalyses = ImporterFichier(importFermentationsStreamParams, CuverieCst.ImportHistorique.NomFichierFermentations);

            result.Merge(getAnalyses);

            // On arrête l'import si le fichier de base n'a pas pu etre récupéré.
            if (!result.IsSuccess)
            {
                ImportEntitesRules.RenseignerErreursFichierRapportErreurFichierImport(rapport, result);
                response.RapportErreur = rapport;
                response.Br.Merge(result);
                return response;
            }

            // Si le fichier est chargé correctement, on peut l'exploiter
            Dictionary<int, string[]> listeAImporter = getAnalyses.Value;
            Requires.NotNull(importFermentationsStreamParams, "importFermentationsStreamParams");

            // Créer les entités et leurs hiérarchies à partir de la listes des valeurs du fichier.
            BusinessResult<List<FermentationImportee>> resultGetEntitesFermentationImportees = CreerEntitesFermentationsImportees(listeAImporter, importFermentationsStreamParams.IdEntreprise, rapport);
            // The creation result goes into the response only, not into result, so errors from
            // building entities block the commit only through the report status.
            response.Br.Merge(resultGetEntitesFermentationImportees);

            // Créer l'entité session pour gérer la transaction
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AnalyseDAL)))
            {
                List<Fermentation> ferments = new List<Fermentation>();

                // Pour chaque fermentation, on l'enregistre en Base.
                ferments.AddRange(resultGetEntitesFermentationImportees.Value);

                BusinessResult resultSauvegardeFermentations = new BusinessResult();
                AnalyseService cuverieService = new AnalyseService();
                foreach (Fermentation fermentation in ferments)
                {
                    // Once one save fails, the remaining fermentations are no longer saved, but
                    // the failing result keeps being merged.
                    if (result.IsSuccess)
                    {
                        cuverieService.SauverFermentation(fermentation, new List<StadeContenu>(), out resultSauvegardeFermentations);
                    }

                    result.Merge(resultSauvegardeFermentations);
                }

                if (result.IsSuccess && rapport.StatutImport != StatutImportEnum.ImportErreurs)
                {
                    session.Complete();
                }
                else
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Fermentation"));
                }
            }

            // Rajouter la gestion erreur du rapport
            ImportEntitesRules.RenseignerErreursFichierRapportErreurFichierImport(rapport, result);

            response.RapportErreur = rapport;
            // The response result is replaced here, so only errors in result reach the caller; the
            // merge of the creation result above is discarded.
            response.Br = new BusinessResult();
            response.Br.Merge(result);
            return response;
        }

        /// <summary>
        /// Méthode permettant de créer une liste de nouvelles entités Fermentation et de les peupler à partir de la liste passée en paramètre.
        /// </summary>
        /// <param name="listeAImporter">Liste des fermentations à importer indexée par numeroLigne et code.</param>
        /// <param name="entrepriseId">L'identifiant de l'entreprise.</param>
        /// <param name="rapportErreur">Le rapport d'erreur à peupler avec les erreurs rencontrées.</param>
        /// <returns>Le résultat d'exécution avec le liste des entités Fermentations remplies.</returns>
        private static BusinessResult<List<FermentationImportee>> CreerEntitesFermentationsImportees(Dictionary<int, string[]> listeAImporter, Guid entrepriseId, RapportErreurFichierImport rapportErreur)
        {
            BusinessResult<List<FermentationImportee>> listeEntitesImportees = new BusinessResult<List<FermentationImportee>>();
            listeEntitesImportees.Value = new List<FermentationImportee>();
            List<MesureImportee> entitesInfosImportees = new List<MesureImportee>();

            // On charge les critères mesures en base
            CritereMesureService critereService = new CritereMesureService();
            // Criteria of type Analyse are loaded for fermentation rows as well.
            List<CritereMesure> listeCritereMesure = critereService.ChargerCriteresMesuresAvecFiltre(new CritereMesureLookupFilter { TypeCritereMesureId = TypeCritereMesureEnum.Analyse }, out BusinessResult resultGetCriteresMesures);
            listeEntitesImportees.Merge(resultGetCriteresMesures);

            // On charge les profils mesures en base
            ProfilMesuresService profilMesuresService = new ProfilMesuresService();
            List<ProfilMesures> listeProfilMesures = profilMesuresService.ChargerProfilsMesuresAvecFiltre(new ProfilMesuresLookupFilter { TypeProfilMesures = TypeProfilMesuresEnum.GroupeMesuresFermentation }, out BusinessResult resultGetProfilMesures);
            listeEntitesImportees.Merge(resultGetProfilMesures);

            ContenuService contenuService = new ContenuService();

            // On charge les contenants listes en base
            InventaireService inventaireService = new InventaireService();
            List<ContenantListe> listeContenants = inventaireService.ChargerContenantsListes(ContenantListeInfosAChargerEnum.AvecBassin, out BusinessResult resultGetContenantLeistes);
            listeEntitesImportees.Merge(resultGetContenantLeistes);

            if (listeEntitesImportees.IsSuccess && listeProfilMesures.Any())
            {
                // Remplir la liste des mesures avec les entitées passée en paramètre
                foreach (KeyValuePair<int, string[]> ligne in listeAImporter)
                {
                    BusinessResult<MesureImportee> entiteInfosImportees = ImportAnalysesRules.CreerEntiteMesureImporteeFermentation(ligne, listeCritereMesure, listeContenants);

                    if (!entiteInfosImportees.HasViolations() && entiteInfosImportees.Value != null)
                    {
                        entitesInfosImportees.Add(entiteInfosImportees.Value);
                    }

                    ImportEntitesRules.RenseignerErreursLigneRapportErreurFichierImport(rapportErreur, entiteInfosImportees, ligne.Key);
                    listeEntitesImportees.Merge(entiteInfosImportees);
                }

                // On affecte chacune des mesures à leur fermentation correspondante
                foreach (MesureImportee mesure in entitesInfosImportees)
                {
                    ContenantListe contenant = listeContenants.FirstOrDefault(x => string.Equals(x.Code, mesure.CodeContenant, StringComparison.Ordinal));
                    if (contenant != null)
                    {
                        Contenu contenu = contenuService.ChargerContenuParContenantIdEnDate(contenant.Id, mesure.DateSaisie, out BusinessResult resultGetContenu);
                        if (contenu != null)
                        {
                            ImportAnalysesRules.AffecterMesureAFermentationImportee(listeEntitesImportees.Value, mesure, contenu.Id, entrepriseId);
                        }
                        else
                        {
                            List<string> listeErreurs = new List<string>();
                            listeErreurs.Add(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ContenuEnDateNonValide), contenant.Code, mesure.DateSaisie.ToShortDateString()));
                            listeErreurs.Add(ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ImportLigneErreur));
                            ImportEntitesRules.AjouterListeErreurLigneARapportFichierImport(rapportErreur, listeErreurs, mesure.NumeroLigne);
                        }
                    }
                }

                #region Affectation de la liste des groupes de mesures importés à la liste des fermentations

                foreach (FermentationImportee entite in listeEntitesImportees.Value)
                {
                    // Affecter le profil de mesures à chacune des fermentations
                    entite.ProfilMesuresId = listeProfilMesures.First().Id;

                    // Vérifier qu'il n'existe pas de groupes de mesures pour la même cuve, la même date et la même heure en base de données.
                    foreach (GroupeMesures groupeMesures in entite.GroupesMesures)
                    {
                        // The imported group shares its Id with the group being checked, which
                        // links the database check back to the file rows.
                        GroupeMesuresImporte groupeMesuresImporte = entite.GroupesMesuresImportes.Find(x => GuidHelper.IsEqual(x.Id, groupeMesures.Id));

                        // This guards against a group for the same contents, date and time already
                        // stored in the database; a duplicate becomes a line error, which blocks
                        // the commit.
                        BusinessResult<bool> resultExisteGroupeMesureParContenuIdDateHeure = AnalyseDAL.ExisteGroupeMesureFermentationParContenuIdDateEtHeure(groupeMesures);
                        listeEntitesImportees.Merge(resultExisteGroupeMesureParContenuIdDateHeure);

                        if (resultExisteGroupeMesureParContenuIdDateHeure.Value)
                        {
                            List<string> listeErreurs = new List<string>();

                            // The message differs when the group has no time, since uniqueness is
                            // then checked on the date alone.
                            if (groupeMesures.Heure.HasValue)
                            {
                                listeErreurs.Add(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString(BusinessErrorResCuverie.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeure), groupeMesuresImporte.MesuresImportees.First().CodeContenant, groupeMesures.Dt.ToShortDateString(), groupeMesures.Heure.Value.TimeOfDay));
                            }
                            else
                            {
                                listeErreurs.Add(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString(BusinessErrorResCuverie.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeureNulle), groupeMesuresImporte.MesuresImportees.First().CodeContenant, groupeMesures.Dt.ToShortDateString()));
                            }

                            listeErreurs.Add(ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ImportLigneErreur));
                            // The error is attached to the line of the first measure in the group,
                            // even when several rows make up the group.
                            ImportEntitesRules.AjouterListeErreurLigneARapportFichierImport(rapportErreur, listeErreurs, groupeMesuresImporte.MesuresImportees.First().NumeroLigne);
                        }
                    }
                }
                #endregion
            }
            else
            {
                // En cas d'erreur sur la recupe des données de la base, on rempli le rapport d'erreur générique.
                List<string> listeErreurs = new List<string> { ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ErreurChargementDonnees) };
                ImportEntitesRules.AjouterListeErreursFichierARapportFichierImport(rapportErreur, listeErreurs);
            }

            return listeEntitesImportees;
        }
    }
}
