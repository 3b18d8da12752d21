/*
 * Reads and writes interventions and the movement rows (Cuverie.Mvt) attached to them. It loads an
 * intervention from a movement id or from a destination content, loads the detail of one movement
 * by type, and creates, updates or deletes the intervention row with its links to places,
 * collaborators and providers. Every SQL statement is scoped to the domain id returned by
 * CVInfos.RenvoyerDomaineId. Each method opens a GCDataAccessSession bound to a BusinessResult and
 * calls Complete only while that result is still successful. Called helpers receive the same
 * BusinessResult or have theirs merged, so a failure anywhere stops the remaining steps and the
 * commit.
 */
using System;

using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.DAL;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun.Societe;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Rules.VariantesCommunes;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.ErrorMessages;
using Lanlavik.GC.Cuverie.Rapports.DAL;
using Lanlavik.GC.GestionCom.DAL;
using Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    internal static partial class InterventionDAL
    {
        /// <summary>
        /// Charger les informations complètes sur le mouvement
        /// </summary>
        /// <param name="intervention">Permet d'être passé dans les filtres pour ajouter des données</param>
        /// <param name="mvtId">Id du mouvement que l'on veut charger</param>
        /// <returns>Retourne les informations complete sur le mouvement</returns>
        private static BusinessResult<Intervention> ChargerMouvement(Intervention intervention, Guid mvtId)
        {

            // The result wraps the intervention passed in rather than a copy. The loaders below
            // fill one sub-property of that same object, so the caller's instance is changed even
            // if the method later reports a failure.
            BusinessResult<Intervention> retourResultatIntervention = new BusinessResult<Intervention>();
            retourResultatIntervention.Value = intervention;

            // Collects errors from the loaders that take a BusinessResult parameter. The loaders
            // that return their own BusinessResult<T> (Degorgement, FonteSucre, Chaptalisation)
            // are merged straight into the returned result instead.
            BusinessResult resultatTraitement = new BusinessResult();

            // The movement type chooses which single loader runs, and each comparison ignores
            // case. If the type matches none of the constants, or is null, no loader runs and the
            // session still completes with the intervention unchanged.
            string typeMouvementIntervention = retourResultatIntervention.Value.TypeMvtId;
            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(resultatTraitement, typeof(InterventionDAL)))
            {

                if (string.Equals(typeMouvementIntervention,    CuverieCst.TypeMvt.Apport           , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Apport          = ChargerApportParId(mvtId, true, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Assemblage = ChargerAssemblageParId(mvtId, resultatTraitement); }
                // The typed result is merged first, and its Value is assigned only if the overall
                // result is still a success. On failure the Degorgement property keeps its
                // previous value. The merged error also prevents Complete further down.
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase)) { BusinessResult<Degorgement> resultatDegorgement = ChargerDegorgementParId(mvtId); retourResultatIntervention.Merge(resultatDegorgement); if (retourResultatIntervention.IsSuccess) { retourResultatIntervention.Value.Degorgement = resultatDegorgement.Value; } }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.EntreeStock     , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.EntreeStock    = ChargerEntreeStockParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase)) { BusinessResult<FonteSucre> resultatFonteSucre = ChargerFonteSucreParId(mvtId); retourResultatIntervention.Merge(resultatFonteSucre); if (retourResultatIntervention.IsSuccess) { retourResultatIntervention.Value.FonteSucre = resultatFonteSucre.Value; } }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase)) { BusinessResult<Chaptalisation> resultatChaptalisation = ChargerChaptalisationParId(mvtId); retourResultatIntervention.Merge(resultatChaptalisation); if (retourResultatIntervention.IsSuccess) { retourResultatIntervention.Value.Chaptalisation = resultatChaptalisation.Value; } }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.InventaireDepart   = ChargerInventaireDepartParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Perte           , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Perte               = ChargerPerteParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Remplissage     , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Remplissage         = ChargerRemplissageParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Sortie          , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Sortie              = ChargerSortieParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.Transfert       , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.Transfert           = ChargerTransfertParId(mvtId, resultatTraitement); }
                if (string.Equals(typeMouvementIntervention, CuverieCst.TypeMvt.MiseBt          , StringComparison.OrdinalIgnoreCase)) { retourResultatIntervention.Value.MiseBt              = ChargerMiseBtParId(mvtId, resultatTraitement); }

                // Errors gathered through resultatTraitement must be merged before the success
                // test. Without this merge, a loader failure reported only through that result
                // would not block Complete or reach the caller.
                retourResultatIntervention.Merge(resultatTraitement);

                if (retourResultatIntervention.IsSuccess) { fonctionSession.Complete(); }
            }
            return retourResultatIntervention;
        }

        /// <summary>
        /// Recupere l'intervention a partir du mouvement
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        /// <param name="interventionInfosACharger"></param>
        /// <param name="br">Resultat du traitement</param>
        /// <returns>l'intervention</returns>
        internal static Intervention ChargerInterventionParMouvementId(Guid mvtId, InterventionInfosAChargerEnum interventionInfosACharger, BusinessResult br)
        {
            // The method stays null when no Mvt row matches the domain and id, when its
            // InterventionId is empty, or when the lookup fails.
            Intervention laIntervention = null;
            Guid interventionId = Guid.Empty;

            // One movement row points to at most one intervention through its InterventionId
            // column.
            string chercherIntervention = "SELECT InterventionId FROM Cuverie.Mvt WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //recupere l'iD de la liaison
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(chercherIntervention))
                {
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Mvt.Id.ParameterName, mvtId));

                    using (DataAccessReaderResult dr = commandSql.ExecuteReader())
                    {
                        // Only the first row is read.
                        if (dr.Read()) { interventionId = DataReaderHelper.GetValue<Guid>(dr, "InterventionId"); }
                    }
                }

                //recupere la lsite correspondant a l ID
                if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(interventionId)) { laIntervention = ChargerInterventionParId(interventionId, interventionInfosACharger, br); }

                // Commits only if both the lookup and the full load through
                // ChargerInterventionParId left br successful. The full load runs only for a
                // non-empty id.
                if (br.IsSuccess) { fonctionSession.Complete(); }
            }
            return laIntervention;
        }

        /// <summary>
        /// Recupere l'intervention correspondant à un contenuId pour l'intervalle de recherche choisi
        /// </summary>
        /// <param name="contenuId">Id du contenu</param>
        /// <param name="interventionInfosACharger">Intervalle de recherche</param>
        /// <returns>l'intervention</returns>
        internal static BusinessResult<Intervention> ChargerInterventionParContenuIdEnDestination(Guid contenuId, InterventionInfosAChargerEnum interventionInfosACharger)
        {
            // Value stays unset when no intervention matches. That is still a success, so callers
            // must test Value as well as IsSuccess.
            BusinessResult<Intervention> resultatIntervention = new BusinessResult<Intervention>();

            Guid interventionId = Guid.Empty;

            // The chain runs from intervention to movement, to movement detail of type
            // @TYPEMVTDETAILID, to detail content at moment @MOMENTMVTDETAILCONTENUID, to the
            // content. Every join also matches DomaineId, so rows from another domain can never
            // pair up.
            string chercherIntervention = @"SELECT i.Id " +
                                           "FROM Cuverie.Intervention i " +
                                          "INNER JOIN Cuverie.Mvt m ON m.DomaineId = i.DomaineId AND m.InterventionId = i.Id " +
                                          "INNER JOIN Cuverie.MvtDetail md ON md.DomaineId = m.DomaineId AND md.MvtId = m.Id AND md.TypeMvtDetailId = @TYPEMVTDETAILID " +
                                          "INNER JOIN Cuverie.MvtDetailContenu mdc ON mdc.DomaineId = md.DomaineId AND mdc.MvtDetailId = md.Id AND MomentMvtDetailContenuId = @MOMENTMVTDETAILCONTENUID " +
                                          "INNER JOIN Cuverie.Contenu c ON c.DomaineId = mdc.DomaineId AND c.Id = mdc.ContenuId AND c.Id = @CONTENUID " +
                                           "WHERE (c.DomaineId=@DOMAINEID)";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(resultatIntervention, typeof(InterventionDAL)))
            {
                //recupere l'ID de l'intervention
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(chercherIntervention))
                {
                    commandSql.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    commandSql.SetParam("CONTENUID", contenuId);
                    // The two code values fixed here restrict the search to detail rows of type
                    // DESTI with content state APRES, the destination side of a movement.
                    commandSql.SetParam("TYPEMVTDETAILID", "DESTI");
                    commandSql.SetParam("MOMENTMVTDETAILCONTENUID", "APRES");

                    using (DataAccessReaderResult dr = commandSql.ExecuteReader())
                    {
                        // The query has no ORDER BY. If several interventions send this content to
                        // destination, which one is read first is not fixed by the SQL.
                        if (dr.Read()) { interventionId = DataReaderHelper.GetValue<Guid>(dr, "Id"); }
                    }
                }

                //On charge l'intervention à partir de son ID
                if (resultatIntervention.IsSuccess && !GuidHelper.IsNullOrEmpty(interventionId))
                {
                    // ChargerInterventionParId reports through a non-generic BusinessResult, so a
                    // separate one is created and merged back. Its errors then decide whether the
                    // session completes.
                    BusinessResult resultat = new BusinessResult();
                    resultatIntervention.Value = ChargerInterventionParId(interventionId, interventionInfosACharger, resultat);
                    resultatIntervention.Merge(resultat);
                }

                if (resultatIntervention.IsSuccess) { fonctionSession.Complete(); }
            }

            return resultatIntervention;
        }

        /// <summary>
        /// Créer l'intervention
        /// </summary>
        /// <param name="intervention">Intervention que l'on veut créer</param>
        /// <param name="numero">Numero qui sera attribué en cas de numero automatique</param>
        /// <param name="br">Résultat du traitement</param>
        internal static void AjouterIntervention(Intervention intervention, out int numero, BusinessResult br)
        {
            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // The counter is incremented before the insert, so numero is assigned even when a
                // later step fails. The insert is attempted only if that increment left br
                // successful.
                numero = IncrementerCompteurInterventions(br);

                if (br.IsSuccess)
                {
                    // Nr receives the counter value, not any number carried by the intervention.
                    // DtHeureSaisie is filled here and is never changed by ModifierIntervention.
                    string addSql = "INSERT INTO Cuverie.Intervention(Id, DomaineId, ModeleInterventionId, TypeMvtId, SocieteId, Nr, Dt, Heure, Observations, DtHeureSaisie, MvtComptaMatId) " +
                                        "VALUES(@ID, @DOMAINEID, @MODELEINTERVENTIONID, @TYPEMVTID, @SOCIETEID, @NR, @DT, @HEURE, @OBSERVATIONS, @DTHEURESAISIE, @MVTCOMPTAMATID)";

                    using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(addSql))
                    {
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, intervention.Id));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.ModeleInterventionId.ParameterName, intervention.ModeleInterventionId));
                        // An empty TypeMvtId is stored as null instead of an empty string. The
                        // update statement applies the same rule.
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.TypeMvtId.ParameterName, !StringHelper.IsNullOrEmpty(intervention.TypeMvtId) ? intervention.TypeMvtId : null));
                        // The SocieteId column is filled from the intervention's EntrepriseId.
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.SocieteId.ParameterName, intervention.EntrepriseId));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Nr.ParameterName, numero));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Dt.ParameterName, intervention.Dt));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Heure.ParameterName, intervention.Heure));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Observations.ParameterName, intervention.Observations));
                        // DateTime.Now gives the local time of the running process, not a database
                        // server time.
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.DtHeureSaisie.ParameterName, DateTime.Now));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.MvtComptaMatId.ParameterName, intervention.MvtComptaMatId));
                        commandSql.ExecuteNonQuery();
                    }

                    // The link rows are written only after the intervention row exists, in the
                    // order places, collaborators, providers. Once one link step fails, every
                    // later step is skipped.
                    if (br.IsSuccess) { AjouterLiensInterventionLieux(intervention.Id, intervention.Lieux, br); }
                    if (br.IsSuccess) { AjouterLiensInterventionCollaborateurs(intervention.Id, intervention.Collaborateurs, br); }
                    if (br.IsSuccess) { AjouterLiensInterventionPrestataires(intervention.Id, intervention.Prestataires, br); }
                }


                if (br.IsSuccess) { fonctionSession.Complete(); }
            }
        }

        /// <summary>
        /// Modifier l'intervention
        /// </summary>
        /// <param name="intervention">Intervention que l'on veut modifier</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Retourne un bool true si la modification c'est bien passée</returns>
        internal static bool ModifierIntervention(Intervention intervention, BusinessResult br)
        {
            // The return value says only whether the UPDATE matched a row. A failure in a later
            // link step is reported through br while this value can still be true.
            bool isSuccess = false;
            // Nr and DtHeureSaisie are not in the SET list, so the number and entry timestamp from
            // creation are kept.
            string updateSql = "UPDATE Cuverie.Intervention SET ModeleInterventionId = @MODELEINTERVENTIONID, TypeMvtId = @TYPEMVTID, SocieteId = @SOCIETEID, Dt = @DT, Heure = @HEURE, Observations = @OBSERVATIONS, MvtComptaMatId = @MVTCOMPTAMATID WHERE (DomaineId=@DOMAINEID) AND (Id = @ID)";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(updateSql))
                {
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, intervention.Id));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.ModeleInterventionId.ParameterName, intervention.ModeleInterventionId));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.TypeMvtId.ParameterName, !StringHelper.IsNullOrEmpty(intervention.TypeMvtId) ? intervention.TypeMvtId : null));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.SocieteId.ParameterName, intervention.EntrepriseId));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Dt.ParameterName, intervention.Dt));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Heure.ParameterName, intervention.Heure));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Observations.ParameterName, intervention.Observations));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.MvtComptaMatId.ParameterName, intervention.MvtComptaMatId));
                    // The update counts as successful only if at least one row matched both the
                    // domain and the id. An unknown id gives false with no error in br, and no
                    // link is touched.
                    isSuccess = commandSql.ExecuteNonQuery().CommandResult > 0;
                }

                // Each link set is replaced by deleting all existing rows for the intervention and
                // then inserting the current list. An empty list on the entity therefore clears
                // the links in the database.
                if ((isSuccess) && (br.IsSuccess))
                {
                    //on supprime les relations avec les lieux
                    SupprimerLiensInterventionLieuxParInterventionId(intervention.Id, br);
                    // Returning here leaves the using block without calling Complete, so the
                    // session is disposed uncommitted. The method still returns true, because the
                    // UPDATE itself matched a row.
                    if (!br.IsSuccess) { return isSuccess; }

                    //on ajoute les nouveaux liens avec les lieux
                    AjouterLiensInterventionLieux(intervention.Id, intervention.Lieux, br);
                    if (!br.IsSuccess) { return isSuccess; }

                    //puis on recommence pour les collaborateurs
                    SupprimerLiensInterventionCollaborateursParInterventionId(intervention.Id, br);
                    if (!br.IsSuccess) { return isSuccess; }

                    AjouterLiensInterventionCollaborateurs(intervention.Id, intervention.Collaborateurs, br);
                    if (!br.IsSuccess) { return isSuccess; }

                    //... et enfin pour les prestataires
                    SupprimerLiensInterventionPrestatairesParInterventionId(intervention.Id, br);
                    if (!br.IsSuccess) { return isSuccess; }

                    AjouterLiensInterventionPrestataires(intervention.Id, intervention.Prestataires, br);
                    if (!br.IsSuccess) { return isSuccess; }

                    //Pour le degorgement les fournitures doivent aussi etre mises a jour
                    if (DegorgementRules.DegorgementPossedeFournitures(intervention))
                    {
                        BusinessResult resultDegorgement = SauverDegorgementFourniture(intervention.Degorgement);
                        br.Merge(resultDegorgement);
                        if (!br.IsSuccess) { return isSuccess; }
                    }
                }

                if (br.IsSuccess) { fonctionSession.Complete(); }
            }

            return isSuccess;
        }

        /// <summary>
        /// Supprimer l'intervention
        /// </summary>
        /// <param name="interventionId">Ide de l'intervention</param>
        /// <param name="mouvementId">Id du mouvement associé</param>
        /// <param name="br">Résultat du traitement</param>
        internal static void SupprimerInterventionParId(Guid interventionId, Guid mouvementId, string typeMvtId, BusinessResult br)
        {
            // The shared br carries every step's outcome. Each step after the type-specific
            // deletion runs only while br is still successful.
            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //on supprime le fils du mouvement ainsi que le mouvement associé
                if (!string.IsNullOrEmpty(typeMvtId) && !GuidHelper.IsNullOrEmpty(mouvementId))
                {
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase)) { SupprimerApportParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase)) { SupprimerAssemblageParId(mouvementId, br); }
                    // Chaptalisation, Degorgement, FonteSucre and MiseBt deleters return their own
                    // result, which is merged. The others write directly into br. A type matching
                    // no constant deletes no movement data at all.
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase)) { br.Merge(SupprimerChaptalisation(mouvementId)); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase)) { SupprimerEntreeStockParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase)) { br.Merge(SupprimerDegorgement(mouvementId)); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase)) { br.Merge(SupprimerFonteSucreParId(mouvementId)); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase)) { SupprimerInventaireDepartParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase)) { SupprimerPerteParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase)) { SupprimerRemplissageParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase)) { SupprimerSortieParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase)) { SupprimerTransfertParId(mouvementId, br); }
                    if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase)) { br.Merge(SupprimerMiseEnBouteillesParId(mouvementId)); }
                }
                else
                {
                    EcartDAL.SupprimerEcartParInterventionId(interventionId, br);
                }


                // Link rows are removed before the intervention row, in the reverse of their
                // creation order (providers, collaborators, places). The parent row is deleted
                // last.
                if (br.IsSuccess) { SupprimerLiensInterventionPrestatairesParInterventionId(interventionId, br); }
                if (br.IsSuccess) { SupprimerLiensInterventionCollaborateursParInterventionId(interventionId, br); }
                if (br.IsSuccess) { SupprimerLiensInterventionLieuxParInterventionId(interventionId, br); }

                if (br.IsSuccess)
                {
                    const string deleteSql = "DELETE FROM Cuverie.Intervention WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";

                    using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(deleteSql))
                    {
                        // The DELETE is executed inside a GCDataAccessSessionDelete scope built
                        // from the session, the command, the Cuverie schema, the Intervention
                        // table name and the id being deleted.
                        using (GCDataAccessSessionDelete fonctionSessionDelete = new GCDataAccessSessionDelete(fonctionSession, commandSql, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Intervention, interventionId))
                        {
                            commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                            commandSql.ExecuteNonQuery();
                        }
                    }
                }

                if (br.IsSuccess) { fonctionSession.Complete(); }
            }
        }

        /// <summary>
        /// Recupere l'intervention à partir de la mise en bouteilles
        /// </summary>
        /// <param name="miseBtId">Id de la mise en bouteilles</param>
        /// <returns>Id de l'intervention</returns>
        internal static BusinessResult<Guid> ChargerInterventionIdParMiseBtId(Guid miseBtId)
        {
            // Value is left unset when no row matches. That is still a success.
            BusinessResult<Guid> resultIntervention = new BusinessResult<Guid>();

            // The bottling is found through the Cuverie.Perte rows carrying this MiseBtId, joined
            // to their movement, not through the Cuverie.MiseBt table. A bottling with no loss row
            // therefore yields no intervention.
            string chercherIntervention = @"SELECT M.InterventionId FROM Cuverie.Perte P INNER JOIN Cuverie.Mvt M ON M.DomaineId = P.DomaineId and M.Id = P.MvtId WHERE P.DomaineId = @DOMAINEID AND P.MiseBtId = @MiseBtId ";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(resultIntervention, typeof(InterventionDAL)))
            {
                //recupere l'iD de la liaison
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(chercherIntervention))
                {
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MiseBtId.ParameterName, miseBtId));

                    using (DataAccessReaderResult dr = commandSql.ExecuteReader())
                    {
                        // Only the first matching loss row is read. A database null in
                        // InterventionId becomes Guid.Empty through the default passed to
                        // LitDataReader.
                        if (dr.Read()) { resultIntervention.Value = LectureEtConversionDonnees.LitDataReader(dr, "InterventionId", Guid.Empty); }
                    }
                }

                if (resultIntervention.IsSuccess) { fonctionSession.Complete(); }
            }

            return resultIntervention;
        }

        /// <summary>
        /// Renvoie l'identifiant de miseBt a partir d'un interventionId
        /// </summary>
        /// <param name="interventionId">Identifiant intervention</param>
        /// <returns>Renvoie l'identifiant de la miseBt</returns>
        internal static BusinessResult<Guid> DonnerMiseBtIdParInterventionId(Guid interventionId)
        {
            // Value is left unset when the intervention has no bottling movement.
            BusinessResult<Guid> resulat = new BusinessResult<Guid>();

            // The bottling row is reached through its movement, MBT.MvtId = M.Id, and filtered on
            // the movement's InterventionId within the domain.
            string chercherIntervention = @"SELECT MiseBtId FROM Cuverie.MiseBt MBT INNER JOIN Cuverie.Mvt M ON M.DomaineId = MBT.DomaineId and M.Id = MBT.MvtId WHERE M.DomaineId = @DOMAINEID AND M.InterventionId = @InterventionId ";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(resulat, typeof(InterventionDAL)))
            {
                //recupere l'iD de la liaison
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(chercherIntervention))
                {
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Mvt.InterventionId.ParameterName, interventionId));

                    using (DataAccessReaderResult dr = commandSql.ExecuteReader())
                    {
                        // Only the first row is read. A null MiseBtId is read as Guid.Empty.
                        if (dr.Read()) { resulat.Value = LectureEtConversionDonnees.LitDataReader(dr, "MiseBtId", Guid.Empty); }
                    }
                }

                if (resulat.IsSuccess) { fonctionSession.Complete(); }
            }

            return resulat;
        }

        /// <summary>
        /// Ajoute un mouvement en liaison avec une intervention
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        /// <param name="interventionId">Id de l'intervention</param>
        /// <param name="br">Résultat du traitement</param>
        internal static void AjouterMouvement(Guid mvtId, Guid interventionId, BusinessResult br)
        {
            // The session completes on success, but the row inserted here holds only the id, the
            // parent intervention and the domain. Type-specific movement data is not written by
            // this method.
            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // The caller supplies the movement id, so it must be unique within Cuverie.Mvt.
                string addSql = "INSERT INTO Cuverie.Mvt(Id, InterventionId, DomaineId) VALUES(@ID, @INTERVENTIONID, @DOMAINEID)";

                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(addSql))
                {
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Mvt.Id.ParameterName, mvtId));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Mvt.InterventionId.ParameterName, interventionId));
                    commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandSql.ExecuteNonQuery();
                }

                if (br.IsSuccess) { fonctionSession.Complete(); }
            }
        }

        /// <summary>
        /// Supprime un mouvement
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        private static BusinessResult SupprimerMouvementParId(Guid mvtId)
        {
            // The method builds and returns its own BusinessResult instead of writing into a
            // caller's one. Callers have to merge it to see a failure.
            BusinessResult resultat = new BusinessResult();

            const string suppressionsql = "DELETE FROM Cuverie.Mvt WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";

            using (GCDataAccessSession fonctionSession = new GCDataAccessSession(resultat, typeof(InterventionDAL)))
            {
                using (DataAccessCommand commandSql = fonctionSession.CreateSqlCommand(suppressionsql))
                {
                    // The DELETE runs inside a GCDataAccessSessionDelete scope built from the
                    // session, the command, the Cuverie schema, the Mvt table name and the
                    // movement id.
                    using (GCDataAccessSessionDelete fonctionSessionDelete = new GCDataAccessSessionDelete(fonctionSession, commandSql, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Mvt, mvtId))
                    {
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        commandSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Mvt.Id.ParameterName, mvtId));
                        commandSql.ExecuteNonQuery();
                    }
                }

                if (resultat.IsSuccess) { fonctionSession.Complete(); }
            }

            return resultat;
        }
    }
}
