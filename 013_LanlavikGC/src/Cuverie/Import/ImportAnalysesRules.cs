using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.Cuverie.Import
{
    /// <summary>
    /// Règles métiers sur les analyses.
    /// </summary>
    public static class ImportAnalysesRules
    {
        #region Création MesureImportee

        /// <summary>
        /// Créer une mesure importée à partir d'une ligne de fichier.
        /// </summary>
        /// <param name="ligneAImporter">La ligne à importer.</param>
        /// <param name="listeCritereMesure">La liste des critères mesures.</param>
        /// <param name="listeContenants">La liste des contenants.</param>
        private static BusinessResult<MesureImportee> CreerEntiteMesureImportee(
            KeyValuePair<int, string[]> ligneAImporter, List<CritereMesure> listeCritereMesure, List<ContenantListe> listeContenants, int nombreProprietes)
        {
            var result = new BusinessResult<MesureImportee>();
            BusinessResult<string[]> brVerifierLigne = ImportEntitesRules.VerifierLigne(ligneAImporter.Value, nombreProprietes);
            result.Merge(brVerifierLigne);
            // The column count is checked first because the property checks below index the line
            // fields directly (positions 0 to 3) and would fail on a short line.
            if (!result.IsSuccess)
            {
                return result;
            }

            // Créer l'entité
            BusinessResult<MesureImportee> brCreerEntite = VerifierProprietesEtCreerMesureImportee(ligneAImporter, listeCritereMesure, listeContenants);
            result.Merge(brCreerEntite);
            result.Value = brCreerEntite.Value;

            return result;
        }

        /// <summary>
        /// Vérifie les propriétés de la ligne à importer et créer une mesure importée correspondante si tout est correct.
        /// </summary>
        /// <param name="ligne">La ligne à importer.</param>
        /// <param name="listeCritereMesure">La liste des critères mesures.</param>
        /// <param name="listeContenants">La liste des contenants.</param>
        private static BusinessResult<MesureImportee> VerifierProprietesEtCreerMesureImportee(
           KeyValuePair<int, string[]> ligne, List<CritereMesure> listeCritereMesure, List<ContenantListe> listeContenants)
        {
            var result = new BusinessResult<MesureImportee>();
            var mesureImportee = new MesureImportee();
            mesureImportee.NumeroLigne = ligne.Key;
            mesureImportee.Id = Guid.NewGuid();

            // Code du contenant
            BusinessResult<string> brVerifierCodeContenant = ImportEntitesRules.VerifierProprieteCodeReference(
                ligne.Value[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeContenant"), true);
            // The unknown-container error is added only when the code itself passed its checks, so
            // a malformed code reports a single error rather than two.
            if (listeContenants.FirstOrDefault(x => string.Equals(x.Code, brVerifierCodeContenant.Value)) == null && !brVerifierCodeContenant.HasViolations())
            {
                brVerifierCodeContenant.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeContenant"),
                    brVerifierCodeContenant.Value);
            }
            else
            {
                // This branch also runs when the code had violations, so the container code may be
                // set from an invalid value; the merged violations still make the line fail.
                mesureImportee.CodeContenant = brVerifierCodeContenant.Value;
            }
            result.Merge(brVerifierCodeContenant);

            // Date
            BusinessResult<DateTime?> brVerifierDate = ImportEntitesRules.VerifierProprieteDate(ligne.Value[1], Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateMesure"), true);
            // The date is assigned only when parsing succeeded; otherwise DateSaisie keeps its
            // default and the merged violation marks the line as failed.
            if (brVerifierDate.Value.HasValue)
            {
                mesureImportee.DateSaisie = brVerifierDate.Value.Value;
            }
            result.Merge(brVerifierDate);

            // Code critère de la mesure
            BusinessResult<string> brVerifierCodeCritere = ImportEntitesRules.VerifierProprieteCodeReference(
                ligne.Value[2], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCritere"), true);
            CritereMesure critereMesure = listeCritereMesure.FirstOrDefault(x => string.Equals(x.Code, brVerifierCodeCritere.Value));
            // As with the container, a missing criterion is reported only when the code was well
            // formed; the id is set only when a criterion was actually found.
            if (critereMesure == null && !brVerifierCodeCritere.HasViolations())
            {
                brVerifierCodeCritere.AddError(
                    BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCritere"),
                    brVerifierCodeCritere.Value);
            }
            else if (critereMesure != null)
            {
                mesureImportee.CritereMesureId = critereMesure.Id;
            }
            result.Merge(brVerifierCodeCritere);

            // Valeur de la mesure
            BusinessResult<double?> brVerifierValeurMesure = ImportEntitesRules.VerifierProprieteValeurDouble(
                ligne.Value[3], Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ValeurMesure"));
            // The raw text is always kept alongside the parsed number, so a non-numeric value
            // stays available even when the numeric value is null.
            mesureImportee.ValeurNumerique = brVerifierValeurMesure.Value;
            mesureImportee.ValeurTexte = ligne.Value[3];
            result.Merge(brVerifierValeurMesure);

            result.Value = mesureImportee;
            return result;
        }

        #endregion Création MesureImportee

        #region Création analyse importée

        /// <summary>
        /// Créer une mesure importée à partir d'une ligne de fichier.
        /// </summary>
        /// <param name="ligneAImporter">La ligne à importer.</param>
        /// <param name="listeCritereMesure">La liste des critères mesures.</param>
        /// <param name="listeContenants">La liste des contenants.</param>
        /// <param name="listeCollaborateurs">La liste des collaborateurs.</param>
        public static BusinessResult<MesureImportee> CreerEntiteMesureImporteeAnalyse(
            KeyValuePair<int, string[]> ligneAImporter, List<CritereMesure> listeCritereMesure, List<ContenantListe> listeContenants, List<CollaborateurGC> listeCollaborateurs)
        {
            var result = new BusinessResult<MesureImportee>();

            // Création Mesure importée
            BusinessResult<MesureImportee> brCreerMesureImportee = CreerEntiteMesureImportee(ligneAImporter, listeCritereMesure, listeContenants,
                CuverieCst.NbreProprietesImport.ImportAnalyse);
            // The fifth column is read only once the base measure succeeded, since a failed base
            // check may mean the line is too short or the value is missing.
            if (brCreerMesureImportee.IsSuccess)
            {
                // Code collaborateur
                BusinessResult<string> brVerifierCodeCollaborateur = ImportEntitesRules.VerifierProprieteLibelle(
                    ligneAImporter.Value[4],
                    CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCollaborateur"),
                    false);
                // The collaborator code is optional: an empty or blank code is accepted as is, and
                // only a non-blank code that is not in the list is an error.
                if (listeCollaborateurs.FirstOrDefault(x => string.Equals(x.Code, brVerifierCodeCollaborateur.Value)) == null 
                    && !string.IsNullOrWhiteSpace(brVerifierCodeCollaborateur.Value))
                {
                    brVerifierCodeCollaborateur.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                        BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCollaborateur"),
                        brVerifierCodeCollaborateur.Value);
                }
                else
                {
                    brCreerMesureImportee.Value.CodeCollaborateur = brVerifierCodeCollaborateur.Value;
                }
                brCreerMesureImportee.Merge(brVerifierCodeCollaborateur);
            }
            result.Merge(brCreerMesureImportee);

            // The value is returned only when there are no violations at all; any failure adds a
            // generic line error on top of the detailed ones, and the value stays unset.
            if (!result.HasViolations())
            {
                result.Value = brCreerMesureImportee.Value;
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        /// Créer une analyse importée à partir d'une mesure importee.
        /// </summary>
        /// <param name="mesureImportee">La mesure importée à partir de laquelle on créer l'analyse importée.</param>
        /// <param name="collaborateurId">L'id du collaborateur.</param>
        /// <param name="contenuId">L'id du contenu.</param>
        /// <param name="entrepriseId">L'id de l'entreprise.</param>
        private static AnalyseImportee CreerAnalyseImporteeDepuisMesureImportee(MesureImportee mesureImportee, Guid? collaborateurId, Guid contenuId, Guid entrepriseId)
        {
            var analyseImportee = new AnalyseImportee();
            analyseImportee.Id = Guid.NewGuid();
            // The single entry date feeds the result, entry and sample dates alike, since the file
            // gives only one date per line.
            analyseImportee.DtResultat = mesureImportee.DateSaisie;
            analyseImportee.DtHeureSaisie = mesureImportee.DateSaisie;
            analyseImportee.DtEchantillon = mesureImportee.DateSaisie;

            // On créer un groupe mesure avec la mesure
            GroupeMesuresImporte groupeMesures = CreerGroupeMesuresImporteDepuisMesureImporteeAnalyse(mesureImportee, analyseImportee.Id, collaborateurId, contenuId);
            analyseImportee.EntrepriseId = entrepriseId;
            // The group is added to both collections; the grouping code searches
            // GroupesMesuresImportes, so leaving it out there would stop later measures from
            // joining.
            analyseImportee.GroupesMesures.Add(groupeMesures);
            analyseImportee.GroupesMesuresImportes.Add(groupeMesures);
            return analyseImportee;
        }

        /// <summary>
        /// Créer un groupe mesure importee à partir d'une mesure importée.
        /// </summary>
        /// <param name="mesureImportee">La mesure importée à partir de laquelle on créer le groupe mesures importee.</param>
        /// <param name="analyseId">L'id de l'analyse.</param>
        /// <param name="collaborateurId">L'id du collaborateur.</param>
        /// <param name="contenuId">L'id du contenu.</param>
        private static GroupeMesuresImporte CreerGroupeMesuresImporteDepuisMesureImporteeAnalyse(MesureImportee mesureImportee, Guid analyseId, Guid? collaborateurId, Guid contenuId)
        {
            var groupeMesures = new GroupeMesuresImporte()
            {
                Id = Guid.NewGuid(),
                AnalyseId = analyseId,
                Dt = mesureImportee.DateSaisie,
                Heure = mesureImportee.DateSaisie,
                CollaborateurId = collaborateurId,
                ContenuId = contenuId
            };
            // The measure is added to both lists, because the match checks read MesuresImportees
            // and the profile lookup reads Mesures.
            groupeMesures.Mesures.Add(mesureImportee);
            groupeMesures.MesuresImportees.Add(mesureImportee);
            return groupeMesures;
        }

        /// <summary>
        /// Met à jour les id du profil de mesures en fonction des critères mesures dans la liste d'analyses importées.
        /// </summary>
        /// <param name="listeAnalysesImportee">La liste des analyses importées.</param>
        /// <param name="listeProfilsMesures">La liste des profils mesures.</param>
        public static List<AnalyseImportee> RenseignerProfilMesureAnalyse(List<AnalyseImportee> listeAnalysesImportee, List<ProfilMesures> listeProfilsMesures)
        {
            var listeCriteresMesures = new HashSet<Guid>();
            ProfilMesures profilMesure;
            foreach (AnalyseImportee analyse in listeAnalysesImportee)
            {
                foreach (GroupeMesuresImporte groupeMesures in analyse.GroupesMesures)
                {
                    // On recupere la liste des criteres mesures dans l'analyse
                    listeCriteresMesures.UnionWith(groupeMesures.Mesures.Select(x => x.CritereMesureId));
                }

                // On vérifie si il y a un profil mesure correspondant a la liste de critere mesure des mesures dans l'analyse
                profilMesure = listeProfilsMesures.FirstOrDefault(x => listeCriteresMesures.SetEquals(x.CriteresMesuresId));
                if (profilMesure != null)
                {
                    analyse.ProfilMesuresId = profilMesure.Id;
                }
                else
                {
                    analyse.ProfilMesuresId = null;
                }
                // The set is shared across iterations, so it must be emptied after each analysis
                // or criteria would leak into the next comparison.
                listeCriteresMesures.Clear();
            }

            return listeAnalysesImportee;
        }

        /// <summary>
        /// Affecter la mesure importée a une nouvelle analyse si elle ne peut pas être rajouté à une analyse déjà créée.
        /// </summary>
        /// <param name="listeAnalysesImportees">La liste des analyses importées.</param>
        /// <param name="mesureImportee">La mesure importée.</param>
        /// <param name="collaborateurId">L'id du collaborateur de la mesure.</param>
        /// <param name="contenuId">L'id du contenu de la mesure.</param>
        /// <param name="entrepriseId">L'id de l'entreprise.</param>
        public static void AffecterMesureAAnalyseImportee(List<AnalyseImportee> listeAnalysesImportees, MesureImportee mesureImportee, Guid? collaborateurId, Guid contenuId, Guid entrepriseId)
        {
            // On vérifie si il y a des analyses avec la même date
            AnalyseImportee analyseImportee = listeAnalysesImportees.FirstOrDefault(x => x.DtHeureSaisie.Equals(mesureImportee.DateSaisie));
            if (analyseImportee != null)
            {
                List<GroupeMesuresImporte> listeGroupesMesuresAvecMemeContenant = analyseImportee.GroupesMesuresImportes.Where(x => x.MesuresImportees.Exists(y => string.Equals(y.CodeContenant, mesureImportee.CodeContenant) && string.Equals(y.CodeCollaborateur, mesureImportee.CodeCollaborateur))).ToList();
                GroupeMesuresImporte groupeMesures;
                // Groups match on both container code and collaborator code, so a measure from
                // another collaborator on the same date never joins an existing group, even for
                // the same container.
                if (!listeGroupesMesuresAvecMemeContenant.IsNullOrEmpty())
                {
                    // A group holds at most one measure per criterion: the first matching group
                    // that lacks this criterion takes it, otherwise a new group is opened in the
                    // same analysis.
                    groupeMesures = listeGroupesMesuresAvecMemeContenant.FirstOrDefault(x => !x.MesuresImportees.Exists(y => y.CritereMesureId.IsEqual(mesureImportee.CritereMesureId)));
                    if (groupeMesures != null)
                    {
                        // On rajoute la mesure au groupe mesure déjà existant de la même analyse
                        groupeMesures.Mesures.Add(mesureImportee);
                        groupeMesures.MesuresImportees.Add(mesureImportee);
                    }
                    else
                    {
                        // On crée un nouveau groupe mesure qu'on va rajouter à l'analyse
                        groupeMesures = CreerGroupeMesuresImporteDepuisMesureImporteeAnalyse(mesureImportee, analyseImportee.Id, collaborateurId, contenuId);
                        analyseImportee.GroupesMesures.Add(groupeMesures);
                        analyseImportee.GroupesMesuresImportes.Add(groupeMesures);
                    }
                }
                else
                {
                    // On crée un nouveau groupe mesure qu'on va rajouter à l'analyse
                    GroupeMesuresImporte groupeMesureMesure = CreerGroupeMesuresImporteDepuisMesureImporteeAnalyse(mesureImportee, analyseImportee.Id, collaborateurId, contenuId);
                    analyseImportee.GroupesMesures.Add(groupeMesureMesure);
                    analyseImportee.GroupesMesuresImportes.Add(groupeMesureMesure);
                }
            }
            else
            {
                // On crée une nouvelle analyse avec le groupe mesure
                analyseImportee = CreerAnalyseImporteeDepuisMesureImportee(mesureImportee, collaborateurId, contenuId, entrepriseId);
                listeAnalysesImportees.Add(analyseImportee);
            }
        }

        #endregion Création analyse importée

        #region Création fermentation importée

        /// <summary>
        /// Créer une mesure importée à partir d'une ligne de fichier.
        /// </summary>
        /// <param name="ligneAImporter">La ligne à importer.</param>
        /// <param name="listeCritereMesure">La liste des critères mesures.</param>
        /// <param name="listeContenants">La liste des contenants.</param>
        public static BusinessResult<MesureImportee> CreerEntiteMesureImporteeFermentation(KeyValuePair<int, string[]> ligneAImporter, List<CritereMesure> listeCritereMesure, List<ContenantListe> listeContenants)
        {
            var result = new BusinessResult<MesureImportee>();

            // Création mesure importée
            BusinessResult<MesureImportee> brCreerMesureImportee = CreerEntiteMesureImportee(ligneAImporter, listeCritereMesure, listeContenants,
                CuverieCst.NbreProprietesImport.ImportFermentation);
            if (brCreerMesureImportee.IsSuccess)
            {
                // Observations
                BusinessResult<string> brVerifierObservations = ImportEntitesRules.VerifierProprieteLibelle(
                    ligneAImporter.Value[4], CuverieCst.TailleDonnees.LIBELLE_STANDARD,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
                // The remark is stripped of diacritics before it is stored; later grouping
                // compares this cleaned text, not the raw column.
                brCreerMesureImportee.Value.Observation = StringHelperGc.NettoyerDiacritique(brVerifierObservations.Value);
                brCreerMesureImportee.Merge(brVerifierObservations);
            }
            result.Merge(brCreerMesureImportee);

            // As for analyses, a failing line returns no value and carries an extra generic line
            // error.
            if (!result.HasViolations())
            {
                result.Value = brCreerMesureImportee.Value;
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        /// Créer une fermentation importée à partir d'une mesure importee.
        /// </summary>
        /// <param name="mesureImportee">La mesure importée à partir de laquelle on créer la fermentation importée.</param>
        /// <param name="contenuId">L'id du contenu.</param>
        /// <param name="entrepriseId">L'id de l'entreprise.</param>
        private static FermentationImportee CreerFermentationImporteeDepuisMesureImportee(MesureImportee mesureImportee, Guid contenuId, Guid entrepriseId)
        {
            var fermentationImportee = new FermentationImportee();
            fermentationImportee.Id = Guid.NewGuid();
            fermentationImportee.DtHeureSaisie = mesureImportee.DateSaisie;
            fermentationImportee.Dt = mesureImportee.DateSaisie;

            // On créer un groupe mesure avec la mesure
            GroupeMesuresImporte groupeMesures = CreerGroupeMesuresImporteDepuisMesureImporteeFermentation(mesureImportee, fermentationImportee.Id, contenuId);
            fermentationImportee.EntrepriseId = entrepriseId;
            fermentationImportee.GroupesMesures.Add(groupeMesures);
            fermentationImportee.GroupesMesuresImportes.Add(groupeMesures);
            return fermentationImportee;
        }

        /// <summary>
        /// Créer un groupe mesure importee à partir d'une mesure importée.
        /// </summary>
        /// <param name="mesureImportee">La mesure importée à partir de laquelle on créer le groupe mesures importee.</param>
        /// <param name="fermentationId">L'id de la fermentation.</param>
        /// <param name="contenuId">L'id du contenu.</param>
        private static GroupeMesuresImporte CreerGroupeMesuresImporteDepuisMesureImporteeFermentation(MesureImportee mesureImportee, Guid fermentationId, Guid contenuId)
        {
            var groupeMesures = new GroupeMesuresImporte()
            {
                Id = Guid.NewGuid(),
                FermentationId = fermentationId,
                Dt = mesureImportee.DateSaisie,
                Heure = mesureImportee.DateSaisie,
                ContenuId = contenuId,
                Observations = mesureImportee.Observation
            };
            groupeMesures.Mesures.Add(mesureImportee);
            groupeMesures.MesuresImportees.Add(mesureImportee);
            return groupeMesures;
        }

        /// <summary>
        /// Affecter la mesure importée a une nouvelle fermentation si elle ne peut pas être rajouté à une fermentation déjà créée.
        /// </summary>
        /// <param name="listeFermentationsImportees">La liste des fermentations importée.</param>
        /// <param name="mesureImportee">La mesure importée.</param>
        /// <param name="contenuId">L'id du contenu de la fermentation.</param>
        /// <param name="entrepriseId">L'id de l'entreprise.</param>
        public static void AffecterMesureAFermentationImportee(List<FermentationImportee> listeFermentationsImportees, MesureImportee mesureImportee, Guid contenuId, Guid entrepriseId)
        {
            // On vérifie si il y a des fermentations avec la même date
            FermentationImportee fermentationImportee = listeFermentationsImportees.FirstOrDefault(x => x.DtHeureSaisie.Equals(mesureImportee.DateSaisie));
            if (fermentationImportee != null)
            {
                // For fermentations, grouping uses the cleaned observation text instead of the
                // collaborator, so lines with differing remarks on the same container and date go
                // to separate groups.
                List<GroupeMesuresImporte> listeGroupesMesuresAvecMemeObservationEtMemeContenant = fermentationImportee.GroupesMesuresImportes
                .Where(x => string.Equals(x.Observations, mesureImportee.Observation) && 
                    x.MesuresImportees.Exists(y => string.Equals(y.CodeContenant, mesureImportee.CodeContenant)))
                .ToList();
                GroupeMesuresImporte groupeMesures;
                if (!listeGroupesMesuresAvecMemeObservationEtMemeContenant.IsNullOrEmpty())
                {
                    // On vérifie si il y a des mesures avec le même critère mesure dans le groupe mesures.
                    groupeMesures = listeGroupesMesuresAvecMemeObservationEtMemeContenant.FirstOrDefault(x => !x.MesuresImportees.Exists(y => y.CritereMesureId.IsEqual(mesureImportee.CritereMesureId)));
                    if (groupeMesures != null)
                    {
                        // On rajoute la mesure au groupe mesure déjà existant de la même fermentation
                        groupeMesures.Mesures.Add(mesureImportee);
                        groupeMesures.MesuresImportees.Add(mesureImportee);
                    }
                    else
                    {
                        // On crée un nouveau groupe mesure qu'on va rajouter à la fermentation
                        groupeMesures = CreerGroupeMesuresImporteDepuisMesureImporteeFermentation(mesureImportee, fermentationImportee.Id, contenuId);
                        fermentationImportee.GroupesMesures.Add(groupeMesures);
                        fermentationImportee.GroupesMesuresImportes.Add(groupeMesures);
                    }
                }
                else
                {
                    // On crée un nouveau groupe mesure qu'on va rajouter à la fermentation.
                    GroupeMesuresImporte groupeMesureMesure = CreerGroupeMesuresImporteDepuisMesureImporteeFermentation(mesureImportee, fermentationImportee.Id, contenuId);
                    fermentationImportee.GroupesMesures.Add(groupeMesureMesure);
                    fermentationImportee.GroupesMesuresImportes.Add(groupeMesureMesure);
                }
            }
            else
            {
                // On crée une nouvelle fermentation avec le groupe mesure
                fermentationImportee = CreerFermentationImporteeDepuisMesureImportee(mesureImportee, contenuId, entrepriseId);
                listeFermentationsImportees.Add(fermentationImportee);
            }
        }

        #endregion Création fermentation importée
    }
}
