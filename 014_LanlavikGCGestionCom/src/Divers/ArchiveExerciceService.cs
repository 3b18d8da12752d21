/*
 * Builds exercise archives and saves them to the database. ArchiverListeExercice first fills each
 * exercise's company code from its billing company. It then calls CreerArchiveExercice, which
 * writes an index file and one CSV per entity service into an in-memory file set, reads the set
 * back to compute fingerprints, and returns the bytes together with those fingerprints. Saving
 * starts only after the building loop ends, inside one data access session that is completed only
 * when every step succeeded. ArchiverExerciceParId loads a single exercise and sends it through
 * the same path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.IO;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Cette classe permet de lancer l'archivage des exercices
    /// </summary>
    public class ArchiveExerciceService : ServiceBase, IInfosApplicationProvider, IArchiveExerciceService
    {
        /// <summary>
        /// Set at the start of ArchiverListeExercice and read through this instance when the index
        /// file is written, because the instance is passed to ArchiveDescriptionHelper as the
        /// application information provider; before the first call both are null.
        /// </summary>
        public string NomApplication { get; private set; }

        public string VersionApplication { get; private set; }

        /// <summary>
        /// Archive la liste des exercices en paramètres
        /// On complète leur code société avec celui du dossier de l'entreprise facturante
        /// </summary>
        /// <param name="listeExercice">liste d'exercice à archiver</param>
        public BusinessResult ArchiverListeExercice(List<ArchiveExerciceListe> listeExercice)
        {
            // The invariant culture keeps the format independent of the server's culture. For
            // example, a version of 3.2 and a revision of 145 give "3.2.145".
            VersionApplication = string.Format(CultureInfo.InvariantCulture, "{0}.{1}",
                ConfigDeployment.ApplicationInformations.Version, LayerDescription.RevisionNumberForCurrentLayer);
            NomApplication = ConfigDeployment.ApplicationInformations.ApplicationName;

            BusinessResult result = new BusinessResult();
            // Sized to the input count. A null list throws here, before any session is opened.
            var archiveCreee = new List<ArchiveExerciceIntegrite>(listeExercice.Count);
            EntrepriseFacturanteService entrepriseService = new EntrepriseFacturanteService();
            // The saves below run through this session. result is handed to it, and Complete is
            // reached only when result is still a success at the end.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ArchiveExerciceService)))
            {
                // Each step merges into the shared result and the first failure stops the loop.
                // Exercises after a failure are neither loaded nor archived.
                foreach (ArchiveExerciceListe exercice in listeExercice)
                {
                    // Merge du code dossier de l'entreprise facturante
                    BusinessResult<EntrepriseFacturante> entrepriseFacturanteResult = entrepriseService.ChargerEntrepriseFacturanteParId(exercice.EntrepriseFacturanteId);
                    // result accumulates across iterations, so IsSuccess reflects every earlier
                    // step and not just this load.
                    result.Merge(entrepriseFacturanteResult);
                    if (!result.IsSuccess)
                        break;

                    // Overwrites CodeSociete on the caller's object. The archive description and
                    // the saved detail both carry this value.
                    exercice.CodeSociete = entrepriseFacturanteResult.Value.Dossier.Code;

                    // Création de l'archive
                    var exerciceIntegrite = CreerArchiveExercice(exercice);
                    // On failure the archive is neither kept nor saved, and result keeps the
                    // failure, which later blocks Complete.
                    result.Merge(exerciceIntegrite);
                    if (!result.IsSuccess)
                        break;

                    archiveCreee.Add(exerciceIntegrite.Value);
                }

                // Sauvegarde en base
                BusinessResult sauvegardeResult = new BusinessResult();
                // Runs even when the building loop stopped early, over the archives built before
                // the failure. Save errors are gathered in their own result and merged once this
                // loop ends.
                foreach (var exerciceIntegrite in archiveCreee)
                {
                    // The detail is saved before its fingerprints, which are then saved against
                    // the same exercise description.
                    sauvegardeResult.Merge(ArchiveExerciceDAL.SauverArchiveExerciceDetail(exerciceIntegrite.Detail));
                    if (!sauvegardeResult.IsSuccess)
                        break;

                    sauvegardeResult.Merge(ArchiveExerciceDAL.SauverEmpreintes(exerciceIntegrite.Detail.Description, exerciceIntegrite.Empreintes));
                    if (!sauvegardeResult.IsSuccess)
                        break;
                }

                result.Merge(sauvegardeResult);
                // For example, if the second of three exercises fails to load, the first one's
                // archive is still saved through the session, but the session is not completed.
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Charge le détail de l'archive et l'archive dans la base, si l'archivage échoue pour une raison quelconque
        /// on renvoi un message d'avertissement.
        /// </summary>
        /// <param name="entrepriseFacturanteId">L'ID de l'entreprise facturante (Requis pour l'archivage des données GC sur les saisons en services)</param>
        /// <param name="motifArchivage">Motif de l'archivage</param>
        public BusinessResult ArchiverExerciceParId(Guid entrepriseFacturanteId, Guid exerciceId, CommonCst.OrigineArchiveEnum motifArchivage)
        {
            BusinessResult br = new BusinessResult();
            // Loads the exercise with both ids. A failed load skips archiving and returns the
            // merged failure.
            BusinessResult<ArchiveExerciceListe> exercice = ArchiveExerciceDAL.ChargerExerciceParId(exerciceId, entrepriseFacturanteId);
            br.Merge(exercice);
            if (br.IsSuccess)
            {
                // Set before archiving so the chosen reason is part of the description that is
                // archived and saved.
                exercice.Value.OrigineArchive = motifArchivage;
                // Wraps the single exercise in a list. The company code and application
                // information are filled in by ArchiverListeExercice.
                br.Merge(ArchiverListeExercice(new List<ArchiveExerciceListe> { exercice.Value }));
            }

            return br;
        }

        public BusinessResult<List<ArchiveExerciceListe>> ChargerListeArchiveExerciceListe()
        {
            // Delegates directly to the data access layer with no extra processing.
            return ArchiveExerciceDAL.ChargerListeArchiveExerciceListe();
        }

        /// <summary>
        /// Returns a value only when the index and every entity CSV were written. Any failure
        /// returns early with no value, and the exercise keeps the DateArchive stamped below.
        /// </summary>
        private BusinessResult<ArchiveExerciceIntegrite> CreerArchiveExercice(ArchiveExerciceListe exercice)
        {
            var resultat = new BusinessResult<ArchiveExerciceIntegrite>();
            var listeArchiveEntite = new List<ArchiveEntiteServiceBase>
                                         {   // ordre à ne pas changer
                                             // Il faut à chaque fois chercher les entités qui sont référencées uniquement par la table sur laquelle on travaille
                                             // Raison : on ne peut pas effacer de tables dont on a pas extrait les données car sinon, problème de contrainte
                                             new ArchiveEntiteBordeRgService(),//Référence uniquement ModRg
                                             new ArchiveEntiteClientService(),//Reference Afaire, Document, FactureEcheance, FactureGlobale, NonFacture Non Livre, RC, Vente
                                             new ArchiveEntiteCodeTvaService(),//Référence uniquement par DetailTaxeDoc
                                             new ArchiveEntiteDetailDocService(),
                                             new ArchiveEntiteDetailTaxeDocService(),
                                             new ArchiveEntiteEntrepriseService(),
                                             new ArchiveEntiteHistoEtatDocDetailService(),
                                             new ArchiveEntiteHistoEtatDocService(),
                                             new ArchiveEntiteHistoOpeDocDetailService(),
                                             new ArchiveEntiteHistoOpeDocService(),
                                             new ArchiveEntiteHistoOpeSPDocDetailService(),
                                             new ArchiveEntiteHistoOpeSPDocService(),
                                             new ArchiveEntiteTPVRemboursementService(),
                                             new ArchiveEntiteModRgService(),
                                             new ArchiveEntiteMvtfaService(),
                                             new ArchiveEntiteReglementService(),
                                             new ArchiveEntiteSiteService(),
                                             new ArchiveEntiteSynthDocService(),
                                             new ArchiveEntiteTaxeDocService(),
                                             new ArchiveEntiteTPVClotureMensuelleService(),
                                             new ArchiveEntiteTPVJourneeCaisseService(),
                                             new ArchiveEntiteTPVMvtEspeceService(),
                                             new ArchiveEntiteTvaDocService(),
                // pour la Base compta
                                             new ArchiveEntiteRapportTraitementService(),
                                         };

            // Genere date archive
            exercice.DateArchive = DateTime.Now;

            // The whole archive is held in memory and later copied out as a byte array for the
            // saved detail.
            using (MemoryStream archive = new MemoryStream())
            {
                Dictionary<string, string> empreintes;

                // The writer is disposed at the end of this block, before the stream is rewound
                // and read back for fingerprints.
                using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(archive))
                {
                    // The index file is written first, before any entity CSV. A failure here
                    // returns before any entity is written.
                    resultat.Merge(CreerFichierIndex(exercice, writer));
                    if (!resultat.IsSuccess) return resultat;

                    // Services write into the same writer in list order, all receiving the same
                    // exercise with its DateArchive. The first failure returns immediately.
                    foreach (ArchiveEntiteServiceBase archiveEntiteService in listeArchiveEntite)
                    {
                        resultat.Merge(archiveEntiteService.ArchiverVersCSV(writer, exercice));
                        if (!resultat.IsSuccess)
                            return resultat;
                    }
                }

                // calcul des empreintes dans un second temps car l'écriture du zip peut se faire de manière asynchrone
                archive.Seek(0, SeekOrigin.Begin);
                // Reads back the same stream from its start, so the fingerprints cover exactly
                // what was written above.
                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(archive))
                {
                    empreintes = ArchiveExerciceRules.CalculerEmpreintes(reader);
                }

                if (resultat.IsSuccess)
                {
                    // The value is built only here. It pairs the exercise description and a copy
                    // of the archive bytes with the computed fingerprints.
                    resultat.Value = new ArchiveExerciceIntegrite
                                         {
                                             Detail = new ArchiveExerciceDetail
                                                          {
                                                              Description = exercice,
                                                              Image = archive.ToArray()
                                                          },
                                             Empreintes = empreintes
                                         };
                }
            }

            return resultat;
        }

        /// <summary>
        /// Writes the index file with the billing company's folder code, its company name and the
        /// current user, loading the company again from the exercise's id.
        /// </summary>
        private BusinessResult CreerFichierIndex(ArchiveExerciceListe exercice, IFileSetWriter writer)
        {
            var resultat = new BusinessResult();

            var entrepriseResult = new EntrepriseFacturanteService().ChargerEntrepriseFacturanteParId(exercice.EntrepriseFacturanteId);
            resultat.Merge(entrepriseResult);
            if (!resultat.IsSuccess)
                return resultat;

            // When the current user id parses as a GUID, it is replaced by that user's login.
            // Otherwise the raw string goes into the index unchanged; for example, a plain account
            // name is written as is.
            string user = ServiceContextBase.Current.UserId;
            Guid userId;
            if (Guid.TryParse(user, out userId))
            {
                // A failed user read returns before the index is written, so CreerArchiveExercice
                // stops before any entity CSV.
                var userResult = new UtilisateursService().LireUtilisateur(userId, ContenuUtilisateur.EMPTY);
                resultat.Merge(userResult);
                if (!resultat.IsSuccess)
                    return resultat;

                user = userResult.Value.Identification.Login;
            }

            // On écrit le fichier index
            ArchiveDescriptionHelper.CreerFichierIndex(exercice, this, entrepriseResult.Value.Dossier.Code, EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseResult.Value), user, writer);
            // Returns success once the index is written, together with any messages merged from
            // the loads.
            return resultat;
        }

        #region Private struct

        /// <summary>
        /// Links each archive built in CreerArchiveExercice to its fingerprints until the save loop
        /// in ArchiverListeExercice stores them.
        /// </summary>
        private struct ArchiveExerciceIntegrite
        {

            /// <summary>
            /// Holds the exercise description and the archive bytes. Its Description is also the
            /// key passed when saving the fingerprints.
            /// </summary>
            internal ArchiveExerciceDetail Detail { get; set; }

            /// <summary>
            /// Empreintes des fichiers de l'archive
            /// </summary>
            internal Dictionary<string, string>  Empreintes { get; set; }
        }

        #endregion
    }
}
