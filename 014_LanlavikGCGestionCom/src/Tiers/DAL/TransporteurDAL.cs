/*
 * Reads, saves and deletes carrier rows in GCGestCom.Transporteur, with every statement restricted
 * to the domain returned by GCService.RenvoyerDomaine. Each public method creates a
 * BusinessResult, opens a GCDataAccessSession bound to it, runs its SQL, calls Complete only while
 * the result is still successful, and returns the result. Both loaders share one command builder
 * and one row mapper, and both take the same InfosAChargerTransporteurEnum flags, so the selected
 * columns and the columns read stay in step. Deleting a carrier first deletes its
 * TransporteurCommentaire rows through the companion method, and it stops if that step fails. The
 * entity's Inutilisable flag is stored as its negation in the Actif column.
 */
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Accès aux données des transporteurs
    /// </summary>
    public static class TransporteurDAL
    {
        /// <summary>
        /// Renvoyer une liste de Transporteurs contenant les infos à charger et vérifiant des critères de filtres (nom, code, ...).
        /// </summary>
        /// <param name="infosACharger">Infos à charger du Transporteur</param>
        /// <param name="filtre">Filtre de Transporteurs (nom et code)</param>
        /// <returns>Résultat métier contenant ou non la liste de Transporteurs</returns>
        public static BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum infosACharger, TransporteurLookupFilter filtre)
        {
            // The result object is handed to the session below, so failures raised while the query
            // runs are recorded in results.IsSuccess.
            BusinessResult<IEnumerable<Transporteur>> results = new BusinessResult<IEnumerable<Transporteur>>();
            List<Transporteur> listeTransporteur = new List<Transporteur>();

            using (GCDataAccessSession session = new GCDataAccessSession(results, typeof(TransporteurDAL)))
            {
                // Passes the caller's filter and Guid.Empty as the id. The builder tests the id
                // with GuidHelper.IsNullOrEmpty, so here only the domain and the filter clauses
                // restrict the rows, which come back ordered by Code.
                using (DataAccessCommand cmd = ObtenirCommandChargementTransporteur(session, infosACharger, filtre, Guid.Empty))
                using (DataAccessReaderResult reader = cmd.ExecuteReader())
                {
                    // Each row becomes one Transporteur. The mapper gets the same flags that built
                    // the SELECT, so it never asks for a column that was not selected.
                    while (reader.Read())
                        listeTransporteur.Add(ObtenirTransporteurDepuisDataReader(reader, infosACharger));
                }

                // Complete is reached only when nothing has marked the result as failed; otherwise
                // the session is disposed without it.
                if (results.IsSuccess)
                    session.Complete();
            }

            // Value is assigned after the session is disposed, whatever IsSuccess says, so a
            // failed call still returns a list that may be empty or partial.
            results.Value = listeTransporteur;
            return results;
        }

        /// <summary>
        /// Renvoyer un transporteur grâce à son identifiant
        /// </summary>
        /// <param name="infosACharger">Information du transporteur à charger</param>
        /// <param name="transporteurId">Identifiant du transporteur</param>
        /// <returns>Un résultat métier contenant ou non le transporteur</returns>
        public static BusinessResult<Transporteur> ChargerTransporteurParId(InfosAChargerTransporteurEnum infosACharger, Guid transporteurId)
        {
            // The result is passed to the session before any command runs, the same pattern as the
            // list loader.
            BusinessResult<Transporteur> results = new BusinessResult<Transporteur>();

            using (GCDataAccessSession session = new GCDataAccessSession(results, typeof(TransporteurDAL)))
            {
                // No filter is passed, so visibility and Actif do not restrict this lookup; only
                // the domain and the id do.
                using (DataAccessCommand cmd = ObtenirCommandChargementTransporteur(session, infosACharger, null, transporteurId))
                using (DataAccessReaderResult reader = cmd.ExecuteReader())
                {
                    // Only the first row is read. If no carrier has this id in the domain, Value
                    // is never assigned.
                    if (reader.Read())
                        results.Value = ObtenirTransporteurDepuisDataReader(reader, infosACharger);
                }

                if (results.IsSuccess)
                    session.Complete();
            }

            return results;
        }

        /// <summary>
        /// Mise à jour ou création du transporteur
        /// </summary>
        /// <param name="transporteur">Transporteur</param>
        /// <returns>Résultat métier de la sauvegarde</returns>
        public static BusinessResult SauverTransporteur(Transporteur transporteur)
        {
            BusinessResult businessResult = new BusinessResult();

            // One SQL batch saves the carrier as an upsert: an UPDATE matched on Id and DomaineId,
            // then an INSERT only when @@ROWCOUNT shows no row was updated. Example: a new Id
            // matches nothing, so @@ROWCOUNT is 0 and the INSERT runs; an existing Id updates one
            // row, so the INSERT is skipped.
            StringBuilder sqlCmdText = new StringBuilder();
            sqlCmdText.AppendLine("UPDATE GCGestCom.Transporteur ");
            sqlCmdText.AppendLine("SET ");
            sqlCmdText.AppendLine("NrAccise = @NRACCISE, ");
            sqlCmdText.AppendLine("NrClient = @NRCLIENT, ");
            sqlCmdText.AppendLine("Code = @CODE, ");
            sqlCmdText.AppendLine("CodeFormeBT = @CODEFORMEBT, ");
            sqlCmdText.AppendLine("NbExemplaireBT = @NBEXEMPLAIREBT, ");
            sqlCmdText.AppendLine("LivraisonParNousMeme = @LIVRAISONPARNOUSMEME, ");
            sqlCmdText.AppendLine("VisibleDansLesListes = @VISIBLEDANSLESLISTES, ");
            sqlCmdText.AppendLine("Actif = @ACTIF ");
            sqlCmdText.AppendLine("WHERE Id = @ID AND DomaineId = @DOMAINEID");
            sqlCmdText.AppendLine("IF @@ROWCOUNT=0 ");
            sqlCmdText.AppendLine("BEGIN ");
            sqlCmdText.AppendLine("INSERT INTO GCGestCom.Transporteur ");
            sqlCmdText.AppendLine("(Id, DomaineId, Code, CodeFormeBT, NbExemplaireBT, LivraisonParNousMeme, ");
            sqlCmdText.AppendLine("VisibleDansLesListes, Actif");
            sqlCmdText.AppendLine(", NrAccise, NrClient");
            sqlCmdText.AppendLine(")");
            sqlCmdText.AppendLine("VALUES ");
            sqlCmdText.AppendLine("(@ID, @DOMAINEID, @CODE, @CODEFORMEBT, @NBEXEMPLAIREBT, @LIVRAISONPARNOUSMEME, ");
            sqlCmdText.AppendLine("@VISIBLEDANSLESLISTES, @ACTIF");
            sqlCmdText.AppendLine(", @NRACCISE, @NRCLIENT");
            sqlCmdText.AppendLine(") ");
            sqlCmdText.AppendLine("END");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TransporteurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmdText.ToString()))
                {
                    // The domain comes from the service, not from the entity. A carrier is
                    // therefore always saved into the current domain, and the same Id under
                    // another domain is treated as a new row.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", transporteur.Id);
                    cmd.SetParam("CODE", transporteur.Code);
                    cmd.SetParam("CODEFORMEBT", transporteur.CodeFormeBT);
                    cmd.SetParam("NBEXEMPLAIREBT", transporteur.NbExemplaireBT);
                    cmd.SetParam("LIVRAISONPARNOUSMEME", transporteur.LivraisonParNousMeme);
                    // The VisibleDansLesListes column takes the entity's Visibilite property.
                    cmd.SetParam("VISIBLEDANSLESLISTES", transporteur.Visibilite);
                    // Actif is stored as the inverse of Inutilisable: Inutilisable = true writes
                    // Actif = 0.
                    cmd.SetParam("ACTIF", !transporteur.Inutilisable);
                    cmd.SetParam("NRACCISE", transporteur.NrAccise);
                    cmd.SetParam("NRCLIENT", transporteur.NrClient);
                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Supprimer un Transporteur depuis son Id
        /// </summary>
        /// <param name="transporteurId">GUID de transporteur</param>
        /// <returns>Résultat métier s'il y a eu une erreur pendant la suppression</returns>
        public static BusinessResult SupprimerTransporteurParId(Guid transporteurId)
        {
            BusinessResult businessResult = new BusinessResult();

            StringBuilder sqlCmdText = new StringBuilder();
            sqlCmdText.AppendLine("DELETE FROM GCGestCom.Transporteur ");
            sqlCmdText.AppendLine("WHERE DomaineId = @DOMAINEID ");
            sqlCmdText.AppendLine("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamGenTiersDAL)))
            {
                // Comment rows for the carrier are deleted first, through the companion method in
                // its own session, and that result is merged into this one. Any failure there
                // skips the carrier delete entirely.
                businessResult.Merge(SupprimerCommentaireTransporteurParId(transporteurId));
                if (businessResult.IsSuccess)
                {
                    // The command is wrapped in a GCDataAccessSessionDelete built from the schema,
                    // the Transporteur table and the carrier id. Because the using blocks are
                    // nested, the wrapper is disposed just after ExecuteNonQuery and before the
                    // command.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmdText.ToString()))

                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Transporteur, transporteurId))
                    {
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam("ID", transporteurId);
                        cmd.ExecuteNonQuery();
                    }

                    // Complete sits inside the success branch, so when the comment deletion failed
                    // this session is disposed without it.
                    if (businessResult.IsSuccess)
                        session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Supprimer le commentaire du transporteur depuis son Id
        /// </summary>
        /// <param name="transporteurId">Identifiant du transporteur</param>
        /// <returns>Résultat métier s'il y a eu une erreur pendant la suppression du commentaire</returns>
        public static BusinessResult SupprimerCommentaireTransporteurParId(Guid transporteurId)
        {
            BusinessResult businessResult = new BusinessResult();

            StringBuilder sqlCmdText = new StringBuilder();
            // Removes every comment row for the carrier in the current domain. The row count from
            // ExecuteNonQuery is not checked, so matching no rows does not mark the result as
            // failed.
            sqlCmdText.AppendLine("DELETE FROM GCGestCom.TransporteurCommentaire ");
            sqlCmdText.AppendLine("WHERE DomaineId = @DOMAINEID ");
            sqlCmdText.AppendLine("AND TransporteurId = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmdText.ToString()))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.TransporteurCommentaire, transporteurId))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", transporteurId);
                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                    session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Prépare la commande de chargement en fonction des paramètres passés
        /// </summary>
        /// <param name="session">La session courante</param>
        /// <param name="infosACharger">Les informations du Transporteur à charger</param>
        /// <param name="filtre">Filtre possible sur la conrotle d'utilisationet de la visibilité</param>
        /// <param name="id">Id à filtrer</param>
        /// <returns>La commande préparée</returns>
        private static DataAccessCommand ObtenirCommandChargementTransporteur(GCDataAccessSession session, InfosAChargerTransporteurEnum infosACharger, TransporteurLookupFilter filtre, Guid id)
        {
            StringBuilder sqlCmdText = new StringBuilder();
            // The SELECT is built piece by piece. The column list and WHERE clauses must stay in
            // step with the parameters set below and with the column names read by
            // ObtenirTransporteurDepuisDataReader.
            sqlCmdText.Append("SELECT id ");

            // Without the Transporteur flag only Id is selected, and the reader step must skip the other
            // columns to match.
            if (infosACharger.HasFlag(InfosAChargerTransporteurEnum.Transporteur))
            {
                sqlCmdText.Append(",Code, CodeFormeBT, NbExemplaireBT, LivraisonParNousMeme, VisibleDansLesListes, Actif ");
                sqlCmdText.Append(",NrAccise, NrClient ");
            }
            sqlCmdText.Append("FROM GCGestCom.Transporteur ");
            sqlCmdText.Append("WHERE DomaineID = @DOMAINEID ");
            // A null filter adds no visibility or Actif clause. With a filter where
            // AfficherTiersNonVisibles and AfficherTiersInutilisables are both false, both clauses
            // are added and both parameters are set to true below, so only visible, active
            // carriers come back.
            if (filtre != null)
            {
                if (!filtre.AfficherTiersNonVisibles)
                {
                    sqlCmdText.Append("AND VisibleDansLesListes = @VISIBLE ");
                }

                if (!filtre.AfficherTiersInutilisables)
                {
                    sqlCmdText.Append("AND Actif = @ACTIF ");
                }
            }

            // An empty id, such as the Guid.Empty passed by the list loader, adds no id clause.
            // This lets the same builder serve both the list and the single lookup.
            if (!GuidHelper.IsNullOrEmpty(id))
            {
                sqlCmdText.Append("AND id = @ID ");
            }

            // ORDER BY Code returns the list in code order; for a lookup by id it has no effect on
            // which row is read.
            sqlCmdText.Append("ORDER BY Code ");

            // The returned command is not disposed here. The callers own it and dispose it in
            // their using blocks.
            DataAccessCommand cmd = session.CreateSqlCommand(sqlCmdText.ToString());
            cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

            if (filtre != null)
            {
                // Each value is the negation of its display flag, so whenever the matching clause
                // is present the value is true.
                cmd.SetParam("VISIBLE", !filtre.AfficherTiersNonVisibles);
                cmd.SetParam("ACTIF", !filtre.AfficherTiersInutilisables);
            }

            if (!GuidHelper.IsNullOrEmpty(id))
            {
                cmd.SetParam("ID", id);
            }

            return cmd;
        }

        /// <summary>
        /// Créer l'objet Transporteur en renseignant les proprités passées en paramètre.
        /// </summary>
        /// <param name="reader">Le datareader contenant les résultats</param>
        /// <param name="infosACharger">Les info a charger du Transporteur</param>
        /// <returns>L'objet Transporteur renseigné</returns>
        private static Transporteur ObtenirTransporteurDepuisDataReader(DataAccessReaderResult reader, InfosAChargerTransporteurEnum infosACharger)
        {
            // Builds the entity from the current reader row by column name, so the names must
            // match those selected by the builder.
            Transporteur transporteur = new Transporteur();
            // Id is read in every case because it is the one column selected whatever the flags.
            transporteur.Id = DataReaderHelper.GetGuidValue(reader, "Id");
            if (infosACharger.HasFlag(InfosAChargerTransporteurEnum.Transporteur))
            {
                transporteur.Code = DataReaderHelper.GetStringValue(reader, "Code");
                transporteur.CodeFormeBT = DataReaderHelper.GetStringValue(reader, "CodeFormeBT");
                transporteur.NbExemplaireBT = DataReaderHelper.GetValue<int>(reader, "NbExemplaireBT");
                transporteur.LivraisonParNousMeme = DataReaderHelper.GetValue<bool>(reader, "LivraisonParNousMeme");
                transporteur.Visibilite = DataReaderHelper.GetValue<bool>(reader, "VisibleDansLesListes");
                // Inutilisable is the negation of the stored Actif bit, mirroring the write in
                // SauverTransporteur.
                transporteur.Inutilisable = !DataReaderHelper.GetValue<bool>(reader, "Actif");
                transporteur.NrAccise = DataReaderHelper.GetStringValue(reader, "NrAccise");
                transporteur.NrClient = DataReaderHelper.GetStringValue(reader, "NrClient");
            }

            return transporteur;
        }

        /// <summary>
        /// Renvoyer l'identifiant du transporteur selon le code envoyé
        /// </summary>
        /// <param name="codeTransporteur">Code du transporteur</param>
        /// <returns>Identifiant du transporteur trouvé s'il existe</returns>
        public static BusinessResult<Guid> DonnerTransporteurIdDepuisCode(string codeTransporteur)
        {
            // Looks up a carrier's id from its code within the current domain.
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TransporteurDAL)))
            {
                // Matches Code exactly within the domain. The query has no ORDER BY, so if two
                // rows share a code, the database decides which one comes first.
                using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT Id FROM GCGestCom.Transporteur WHERE DomaineID = @DOMAINEID AND Code=@CODE "))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CODE", codeTransporteur);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // When no code matches, Value is not assigned, and nothing in this method
                        // marks the result as failed.
                        if (reader.Read())
                        {
                            result.Value = DataReaderHelper.GetGuidValue(reader, "Id");
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
    }
}
