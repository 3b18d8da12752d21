/*
 * Reads and writes oenological product movements in SQL Server: a header row in
 * GCGestCom.MvtProduitOeno and its detail rows in MvtProduitOenoDetail, while container links are
 * only read and comment rows are only read or purged. Every statement is scoped to the domain
 * returned by GCService.RenvoyerDomaine() and runs inside a GCDataAccessSession that is completed
 * only when the shared BusinessResult is still a success. A single load reads the header, then its
 * details, then the container Ids of each detail; a filtered search first collects matching header
 * Ids and reloads each one through the single load. Writes put the header first and then the
 * details, and a modification deletes all stored details before inserting those held by the
 * object. Purges by company and cut-off date are separate calls, and the detail and comment purges
 * join on the header, so they must run before the header purge.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Data;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Couche d'accès aux données liées aux mouvements d'entrée et de sortie des produits oenologiques.
    /// </summary>
    public static class MvtProduitOenoDAL
    {
        #region Public

        /// <summary>
        /// Permet de contrôler si un mouvement de produit oenologique existe en fonction du domaine et de l'identifiant mouvement.
        /// </summary>
        /// <param name="mvtProduitOenoId">Id du mouvement.</param>
        /// <returns>True = il existe. False= il n'existe pas.</returns>
        public static BusinessResult<bool> ExisterMvtProduitOeno(Guid mvtProduitOenoId)
        {
            var resultatExiste = new BusinessResult<bool>();

            // The SQL filters on both DomaineId and Id, so a movement stored under another domain
            // counts as absent; the helper receives the Id value, the parameter definition for Id
            // and the result object, and its boolean answer becomes Value.
            resultatExiste.Value = AdministrationBDD.ExisterElementDansTable(mvtProduitOenoId, ParametresSQLStock.MvtProduitOeno.Id, "SELECT Id FROM GCGestCom.MvtProduitOeno WHERE DomaineId = @DomaineId AND Id = @Id", resultatExiste);

            return resultatExiste;
        }

        /// <summary>
        /// Permet de charger un mouvement d'entrée de produit oenologique.
        /// </summary>
        /// <param name="mvtProduitOenoId">Id du mouvement.</param>
        /// <param name="chargerCommentaireCinquantePremierCaractere">Commentaire.</param>
        /// <returns></returns>
        public static BusinessResult<MvtProduitOeno> ChargerMvtProduitOenoParId(Guid mvtProduitOenoId, bool chargerCommentaireCinquantePremierCaractere)
        {
            var resultat = new BusinessResult<MvtProduitOeno>();
            // Value is created before any query, so an Id with no header row still yields an empty
            // movement instead of a null Value; the detail and container queries then still run
            // with the requested Id.
            resultat.Value = new MvtProduitOeno();
            // Collects the Id of every detail read below; the container query uses it both as its
            // filter and to decide whether it needs to run at all.
            List<Guid> ids = new List<Guid>();

            // The statement is kept in three parts (columns, FROM with joins, WHERE) so that the
            // optional comment column and its join can be slotted in before the WHERE clause.
            string requete =
                " SELECT Id, NrPiece, SocieteId, DepotId, MvtComptaMatId, MvtStockId, Dt, DtSysteme ";

            string jointures = " FROM GCGestCom.MvtProduitOeno mpo ";

            string whereCondition = " WHERE mpo.DomaineId=@DomaineId AND mpo.Id=@Id ";

            // With the flag, a LEFT JOIN keeps movements that have no comment row (Commentaire is
            // then NULL) and only the leading characters are fetched through SUBSTRING; the reader
            // helper reads that column only under the same flag, since the column does not exist
            // otherwise.
            if (chargerCommentaireCinquantePremierCaractere)
            {
                requete += ", SUBSTRING(c.Commentaire, 0, 50) AS Commentaire ";
                jointures +=  " LEFT JOIN GCGestCom.MvtProduitOenoCommentaire c ON c.DomaineId = mpo.DomaineId AND c.MvtProduitOenoId = mpo.Id ";
            }

            // Worked case: with the flag false the text is the column list, then FROM
            // GCGestCom.MvtProduitOeno mpo, then the WHERE; with the flag true the SUBSTRING
            // column follows the column list and the LEFT JOIN sits between the FROM and the
            // WHERE.
            requete += jointures + whereCondition;

            // The header, detail and container queries share this one session, which is completed
            // at the end only if resultat is still a success.
            using (GCDataAccessSession sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam(ParametresSQLStock.MvtProduitOeno.Id.ParameterName, mvtProduitOenoId);

                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Only the first row is read; DomaineId plus Id is expected to pick out a
                        // single header, and with no row the empty object created above is
                        // returned as is.
                        if (reader.Read())
                        {
                            AlimenterMvtProduitOenoDepuisDataAccessReaderResult(reader, resultat.Value, chargerCommentaireCinquantePremierCaractere);
                        }
                    }
                }

                #region Charger les details du mouvement
                // Details are fetched by MvtProduitOenoId using the requested Id, not the Id read
                // from the header, and every matching row is kept.
                requete =
                            "SELECT Id, ProduitId, MillesimeId, EmplacementId, CondiProduitId, CuveeId, DepotId, LotPdtOenoId, LotId, Quantite, Dose, QuantitePerdue, ProduitOenoId, SocieteId, Volume"
                            + ", DetentionDroitId, EtatFiscalLogeId "
                            + " FROM GcGestCom.MvtProduitOenoDetail "
                            + " WHERE DomaineId=@DomaineId AND MvtProduitOenoId=@MvtProduitOenoId ";

                using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@MvtProduitOenoId", mvtProduitOenoId);

                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes a detail whose Produit is created by the reader
                            // helper; its Id is remembered for the container lookup that follows.
                            MvtProduitOenoDetail detail = CreerMvtProduitOenoDetailDepuisDataAccessReaderResult(reader);
                            resultat.Value.Details.Add(detail);
                            ids.Add(detail.Id);
                        }
                    }
                }

                #endregion

                #region Charger les contenants des mouvements

                // The container query is skipped when no detail was read, so the table-valued
                // parameter is never built from an empty list.
                if (ids.Count > 0)
                {
                    // @LISTEID is a table-valued parameter of domain and Guid pairs built from
                    // ids; the inner join keeps only container rows that belong to the details
                    // just loaded.
                    requete = "SELECT " +
                          " MvtStockMetierDetailContenant.MvtStockMetierDetailId, " +
                          "MvtStockMetierDetailContenant.ContenantId " +
                          "FROM GcGestCom.MvtStockMetierDetailContenant INNER JOIN @LISTEID LISTEID ON LISTEID.DomainId=MvtStockMetierDetailContenant.DomaineId AND LISTEID.[Value]=MvtStockMetierDetailContenant.MvtStockMetierDetailId " +
                          "WHERE MvtStockMetierDetailContenant.DomaineId=@DOMAINEID ";
                    using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // The helper turns the collected detail Ids into the LISTEID parameter
                        // named in the query.
                        commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(ids, "LISTEID"));
                        using (DataAccessReaderResult reader = commande.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var mvtStockMetierDetailId = reader.GetGuidValue("MvtStockMetierDetailId");
                                var contenantId = reader.GetGuidValue("ContenantId");
                                // Each container row is attached to the first detail with the same
                                // Id and the scan then stops. Example: details A, B and C, and a
                                // row for B with container K, adds K to
                                // B.Produit.ListeContenantId; a detail with three container rows
                                // receives three entries in read order.
                                foreach (var detail in resultat.Value.Details)
                                {
                                    if (mvtStockMetierDetailId.IsEqual(detail.Id))
                                    {
                                        detail.Produit.ListeContenantId.Add(contenantId);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
                // Completion is tied to the shared result, so a failure reported by any of the
                // three queries leaves the session uncompleted.
                if (resultat.IsSuccess)
                    sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de charger des mouvements d'entrée des produits oenologiques avec leurs détails en fonction du filtre de recherche.
        /// </summary>
        /// <param name="filtre">Filtre de recherche.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult<List<MvtProduitOeno>> ChargerMvtProduitOenoAvecFiltre(MvtProduitOenoFiltre filtre)
        {
            // A null filter is rejected at once; every other field may be empty, and an empty
            // filter returns every movement of the domain.
            if (filtre == null)
            {
                throw new ArgumentNullException("filtre");
            }

            var resultat = new BusinessResult<List<MvtProduitOeno>>();
            var ids = new List<Guid>();
            var mvtEntreesProduitOeno = new List<MvtProduitOeno>();

            // DISTINCT is needed because the joins below fan out: a movement with two details that
            // both match the filter would otherwise return its Id twice and be loaded twice.
            var requete = "SELECT DISTINCT mvtPO.Id FROM GcGestCom.MvtProduitOeno mvtPO ";
            var whereCondition = "WHERE mvtPO.DomaineId = @DomaineId";

            #region Condition Where

            // Both date bounds are inclusive, and a missing bound adds no condition.
            if (filtre.DtDebut.HasValue)
            {
                whereCondition += " AND (mvtPO.Dt >= @DTDEBUT) ";
            }

            if (filtre.DtFin.HasValue)
            {
                whereCondition += " AND (mvtPO.Dt <= @DTFIN) ";
            }

            // The detail join is added once when either list is set, because both the product join
            // and the container join refer to its alias mpod.
            if (!filtre.ProduitsOenologiques.IsNullOrEmpty() || !filtre.Contenants.IsNullOrEmpty())
            {
                requete += " INNER JOIN GCGestCom.MvtProduitOenoDetail mpod ON mpod.DomaineId = mvtPO.DomaineId AND mpod.MvtProduitOenoId = mvtPO.Id ";
            }

            if (!filtre.ProduitsOenologiques.IsNullOrEmpty())
            {
                // @PRODUITSOENOS is a table-valued parameter; joining on it keeps only movements
                // having at least one detail whose ProduitOenoId is in the list.
                requete += " INNER JOIN @PRODUITSOENOS p ON  mpod.DomaineId = p.DomainId AND mpod.ProduitOenoId = p.Value ";
            }

            if (!filtre.Contenants.IsNullOrEmpty())
            {
                // Containers are reached through the detail Id, so when both lists are set a
                // single detail must match a listed product and a listed container at the same
                // time.
                requete += " INNER JOIN GCGestCom.MvtStockMetierDetailContenant msmdc ON msmdc.DomaineId = mpod.DomaineId AND msmdc.MvtStockMetierDetailId = mpod.Id " +
                           " INNER JOIN @CONTENANTS c ON  msmdc.DomaineId = c.DomainId AND msmdc.ContenantId = c.Value  "; 
            }

            // The WHERE text is appended only after every join, since the joins have to come
            // before it in the statement.
            requete += whereCondition;

            #endregion

            using (GCDataAccessSession sessionDB = new GCDataAccessSession(resultat, typeof(DegorgementDAL)))
            {
                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    // Each optional parameter is set only when its clause was added to the query,
                    // keeping the command's parameters and the SQL text in step.
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (filtre.DtDebut.HasValue) commande.SetParam("DTDEBUT", filtre.DtDebut);
                    if (filtre.DtFin.HasValue) commande.SetParam("DTFIN", filtre.DtFin);

                    if (!filtre.Contenants.IsNullOrEmpty())
                    {
                        // The table-valued parameters are filled from the filter lists under the
                        // names used in the joins above.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.Contenants, "@CONTENANTS", commande);
                    }

                    if (!filtre.ProduitsOenologiques.IsNullOrEmpty())
                    {
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.ProduitsOenologiques, "@PRODUITSOENOS", commande);
                    }

                    // Only header Ids are read here; full movements are loaded afterwards.
                    using (var reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid id = reader.GetGuidValue("Id");
                            ids.Add(id);
                        }
                    }
                }

                // Each Id is reloaded by ChargerMvtProduitOenoParId with the comment flag set, so
                // every movement arrives with its details, container Ids and leading comment
                // characters, at the cost of several queries per movement. A movement is added
                // only while the merged result is still a success.
                foreach (var id in ids)
                {
                    var mouvementResultat = MvtProduitOenoDAL.ChargerMvtProduitOenoParId(id, true);
                    resultat.Merge(mouvementResultat);
                    if (resultat.IsSuccess)
                    {
                        mvtEntreesProduitOeno.Add(mouvementResultat.Value);
                    }
                }

                // Value is replaced by the list only on success; otherwise it keeps whatever the
                // result object was created with.
                if (resultat.IsSuccess)
                {
                    sessionDB.Complete();
                    resultat.Value = mvtEntreesProduitOeno;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Supprime un mouvement (détails y compris) en fonction de son identifiant.
        /// </summary>
        /// <param name="mvtProduitOenoId">Mouvement a supprimer.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult SupprimerMvtProduitOenoParId(Guid mvtProduitOenoId)
        {
            var resultat = new BusinessResult();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // Details are deleted first in their own call; if that fails the method returns at
                // once, the header DELETE never runs and this session is left without Complete.
                resultat.Merge(SupprimerMvtProduitOenoDetail(mvtProduitOenoId));

                if (!resultat.IsSuccess) return resultat;

                const string requete = "DELETE FROM GCGestCom.MvtProduitOeno WHERE DomaineId=@DomaineId AND Id=@Id";
                using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                {
                    // GCDataAccessSessionDelete is given the session, the command, the schema, the
                    // table and the Id of the header being deleted, and the DELETE runs inside its
                    // scope.
                    using (new GCDataAccessSessionDelete(sessionDB, commande, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.MvtProduitOeno, mvtProduitOenoId))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.SetParam(ParametresSQLStock.MvtProduitOeno.Id.ParameterName, mvtProduitOenoId);

                        commande.ExecuteNonQuery();
                    }
                }
                if (resultat.IsSuccess)
                    sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Modifier un mouvement d'entrée des produits oenologiques (uniquement le manuel).
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement à modifier.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult ModifierMvtProduitOeno(MvtProduitOeno mvtProduitOeno)
        {
            // A null movement is rejected before any session is opened.
            if (mvtProduitOeno == null) throw new ArgumentNullException("mvtProduitOeno");

            var resultat = new BusinessResult();
            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // DtSysteme is reset to the server time on every update while Dt comes from the
                // object; the row is matched by DomaineId and Id, so an unknown Id updates no row.
                const string requete =
                    "UPDATE GCGestCom.MvtProduitOeno SET NrPiece = @NrPiece, SocieteId = @SocieteId, DepotId = @DepotId, DtSysteme = CURRENT_TIMESTAMP, Dt = @Dt, MvtStockId = @MvtStockId, MvtComptaMatId = @MvtComptaMatId WHERE DomaineId = @DomaineId AND Id = @Id";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    // The same parameter helper serves both the INSERT and the UPDATE because the
                    // two statements use the same parameter names, @Id included.
                    RenseignerParamCreerModifierTableMvtProduitOeno(commande, mvtProduitOeno);
                    commande.ExecuteNonQuery();
                }

                // Details are replaced wholesale: all stored detail rows are deleted, then every
                // detail held by the object is inserted again, so stored rows never remain beside
                // the new ones. Each step runs only if everything before it succeeded.
                if (resultat.IsSuccess) resultat.Merge(SupprimerMvtProduitOenoDetail(mvtProduitOeno.Id));
                if (resultat.IsSuccess) resultat.Merge(AjouterMvtProduitOenoDetail(mvtProduitOeno));
                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Ajouter un mouvement d'entrée des produits oenologiques (uniquement Manuel).
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement à ajouter.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult AjouterMvtProduitOeno(MvtProduitOeno mvtProduitOeno)
        {
            var resultat = new BusinessResult();
            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // DtSysteme is filled by the server with CURRENT_TIMESTAMP; the Id and every other
                // column come from the object, so the caller must have set Id beforehand.
                const string requete =
                    "INSERT INTO GcGestCom.MvtProduitOeno(DomaineId, Id, NrPiece, SocieteId, DepotId, MvtComptaMatId, MvtStockId, Dt, DtSysteme) " +
                    " VALUES(@DomaineId, @Id , @NrPiece, @SocieteId, @DepotId, @MvtComptaMatId, @MvtStockId, @Dt, CURRENT_TIMESTAMP) ";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParamCreerModifierTableMvtProduitOeno(commande, mvtProduitOeno);
                    commande.ExecuteNonQuery();
                }

                // If the header insert fails, no detail is attempted and the session is left
                // without Complete.
                if (!resultat.IsSuccess) return resultat;

                // Details are inserted under the header Id, which is why the header row has to be
                // written first.
                resultat.Merge(AjouterMvtProduitOenoDetail(mvtProduitOeno));
                if (resultat.IsSuccess)
                    sessionDB.Complete();
            }
            return resultat;
        }

        #endregion

        #region Privée

        /// <summary>
        /// Permet de renseigner les paramètres de commande Sql pour toutes les tables liées aux mouvements de produit oenologiques.
        /// </summary>
        /// <param name="commande">Commande SQL à alimenter.</param>
        /// <param name="mvtProduitOeno">Le mouvement des produits oenologiques.</param>
        private static void RenseignerParamCreerModifierTableMvtProduitOeno(DataAccessCommand commande, MvtProduitOeno mvtProduitOeno)
        {
            // DtSysteme is not set here, as both statements write CURRENT_TIMESTAMP for it; every
            // other header column named in the INSERT and UPDATE gets a parameter.
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("@Id", mvtProduitOeno.Id);
            commande.SetParam("@NrPiece", mvtProduitOeno.NrPiece);
            commande.SetParam("@SocieteId", mvtProduitOeno.SocieteId);
            commande.SetParam("@DepotId", mvtProduitOeno.DepotId);

            commande.SetParam("@MvtComptaMatId", mvtProduitOeno.MvtComptaMatId);
            commande.SetParam("@MvtStockId", mvtProduitOeno.MvtStockId);
            commande.SetParam("@Dt", mvtProduitOeno.Dt);
        }

        /// <summary>
        /// Permet de renseigner les paramètres de commande Sql pour toutes les tables liées aux détails des mouvements de produit oenologiques.
        /// </summary>
        /// <param name="commande">Commande SQL à alimenter.</param>
        /// <param name="detail">Le détail du mouvement.</param>
        /// <param name="mvtProduitOenoId">Identifiant du mouvement.</param>
        private static void RenseignerParamCreerModifierTableMvtProduitOenoDetail(DataAccessCommand commande, MvtProduitOenoDetail detail, Guid mvtProduitOenoId)
        {
            // The command is reused for every detail, so its parameters are cleared first and each
            // detail starts from an empty set rather than adding to the previous detail's values.
            commande.Parameters.Clear();
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("@Id", detail.Id);
            commande.SetParam("@MvtProduitOenoId", mvtProduitOenoId);
            commande.SetParam("@DepotId", detail.DepotId);
            // Product columns are read from detail.Produit, which must not be null; the quantity,
            // dose, volume and company columns come from the detail itself.
            commande.SetParam("@ProduitId", detail.Produit.Id);
            commande.SetParam("@MillesimeId", detail.Produit.MillesimeId);
            commande.SetParam("@EmplacementId", detail.EmplacementId);
            commande.SetParam("@CuveeId", detail.Produit.CuveeId);
            commande.SetParam("@CondiProduitId", detail.Produit.CondiId);
            commande.SetParam("@LotPdtOenoId", detail.LotPdtOenoId);
            commande.SetParam("@LotId", detail.Produit.LotId);
            commande.SetParam("@DetentionDroitId", detail.Produit.DetentionDroitId);
            // The product's EtatFiscalId is written to column EtatFiscalLogeId, just as CondiId
            // goes to CondiProduitId; the reader helper maps them back the same way.
            commande.SetParam("@EtatFiscalLogeId", detail.Produit.EtatFiscalId);
            commande.SetParam("@Quantite", detail.Quantite);
            commande.SetParam("@QuantitePerdue", detail.QuantitePerdue);
            commande.SetParam("@Dose", detail.Dose);
            commande.SetParam("@ProduitOenoId", detail.ProduitOenoId);
            commande.SetParam("@SocieteId", detail.SocieteId);
            commande.SetParam("@Volume", detail.Volume);
        }

        /// <summary>
        /// Alimente un objet de type MvtProduitOeno depuis un DataAccessReaderResult.
        /// </summary>
        /// <param name="reader">Reader à parcourir.</param>
        /// <param name="mvtProduitOeno">Objet à renseigner.</param>
        /// <param name="chargerCommentaireCinquantePremierCaractere">Si le commentaire est renseigné.</param>
        private static void AlimenterMvtProduitOenoDepuisDataAccessReaderResult(DataAccessReaderResult reader, MvtProduitOeno mvtProduitOeno, bool chargerCommentaireCinquantePremierCaractere)
        {
            // Columns that may be NULL in the table (MvtComptaMatId, MvtStockId) are read with
            // GetNullableValue, the others as plain values.
            mvtProduitOeno.Id = reader.GetGuidValue("Id");
            mvtProduitOeno.NrPiece = reader.GetValue<int>("NrPiece");
            mvtProduitOeno.SocieteId = reader.GetGuidValue("SocieteId");
            mvtProduitOeno.DepotId = reader.GetGuidValue("DepotId");
            mvtProduitOeno.MvtComptaMatId = reader.GetNullableValue<Guid>("MvtComptaMatId");
            mvtProduitOeno.MvtStockId = reader.GetNullableValue<Guid>("MvtStockId");
            mvtProduitOeno.Dt = reader.GetValue<DateTime>("Dt");
            mvtProduitOeno.DtSysteme = reader.GetValue<DateTime>("DtSysteme");

            // The flag must match the one used to build the query, because the Commentaire column
            // exists only when the comment join was added.
            if (chargerCommentaireCinquantePremierCaractere)
                mvtProduitOeno.Commentaire = reader.GetStringValue("Commentaire");
        }

        /// <summary>
        /// Permet de créer un détail depuis un DataAccessReaderResult.
        /// </summary>
        /// <param name="reader">Reader à lire.</param>
        /// <returns>Detail créé.</returns>
        private static MvtProduitOenoDetail CreerMvtProduitOenoDetailDepuisDataAccessReaderResult(DataAccessReaderResult reader)
        {
            // Produit is created here, so every loaded detail has a non-null Produit, which the
            // container step of ChargerMvtProduitOenoParId relies on when it adds container Ids.
            var detail = new MvtProduitOenoDetail();
            detail.Id = reader.GetGuidValue("Id");
            detail.DepotId = reader.GetGuidValue("DepotId");
            detail.SocieteId = reader.GetGuidValue("SocieteId");
            detail.LotPdtOenoId = reader.GetNullableValue<Guid>("LotPdtOenoId");
            detail.EmplacementId = reader.GetNullableValue<Guid>("EmplacementId");

            detail.Produit = new StockProduit();
            detail.Produit.Id = reader.GetGuidValue("ProduitId");
            detail.Produit.MillesimeId = reader.GetNullableValue<Guid>("MillesimeId");
            detail.Produit.CondiId = reader.GetGuidValue("CondiProduitId");
            detail.Produit.CuveeId = reader.GetNullableValue<Guid>("CuveeId");
            detail.Produit.LotId = reader.GetNullableValue<Guid>("LotId");
            // DetentionDroitId and EtatFiscalLogeId are read as strings, unlike the other product
            // keys, which are Guids.
            detail.Produit.DetentionDroitId = reader.GetStringValue("DetentionDroitId");
            detail.Produit.EtatFiscalId = reader.GetStringValue("EtatFiscalLogeId");

            detail.ProduitOenoId = reader.GetGuidValue("ProduitOenoId");
            detail.Volume = reader.GetValue<decimal>("Volume");
            // Dose and Quantite are read as double while Volume is decimal; QuantitePerdue is the
            // only quantity that may be NULL.
            detail.Dose = reader.GetValue<double>("Dose");
            detail.Quantite = reader.GetValue<double>("Quantite");
            detail.QuantitePerdue = reader.GetNullableValue<double>("QuantitePerdue");
           
            return detail;
        }

        /// <summary>
        /// Permet de supprimer toute les lignes de detail des produits oenologiques.
        /// </summary>
        /// <returns>Résultat Métier.</returns>
        private static BusinessResult SupprimerMvtProduitOenoDetail(Guid mvtProduitOenoId)
        {
            // Removes every detail of one movement in its own session; finding no detail deletes
            // zero rows, and the session is still completed.
            BusinessResult resultat = new BusinessResult();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                const string requete =
                    "DELETE FROM GCGestCom.MvtProduitOenoDetail " +
                    " WHERE DomaineId=@DomaineId AND MvtProduitOenoId=@MvtProduitOenoId ";

                using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@MvtProduitOenoId", mvtProduitOenoId);

                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet d'ajouter les lignes liés aux produit (contenant produit oenologiques). L'objet "MvtProduitOeno" passé en paramètre doit avoir un Id renseigner.
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement à manipuler.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult AjouterMvtProduitOenoDetail(MvtProduitOeno mvtProduitOeno)
        {
            BusinessResult resultat = new BusinessResult();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // The column list matches the parameters set by
                // RenseignerParamCreerModifierTableMvtProduitOenoDetail one for one, so a column
                // added here needs its parameter there.
                const string requete =  "INSERT INTO GcGestCom.MvtProduitOenoDetail (DomaineId, Id, MvtProduitOenoId, DepotId, ProduitId, MillesimeId, EmplacementId, CondiProduitId, CuveeId, LotPdtOenoId, LotId, Quantite, QuantitePerdue, Dose, ProduitOenoId, SocieteId, Volume, DetentionDroitId, EtatFiscalLogeId) "
                                        + " VALUES (@DomaineId, @Id, @MvtProduitOenoId, @DepotId, @ProduitId, @MillesimeId, @EmplacementId, @CondiProduitId, @CuveeId, @LotPdtOenoId, @LotId, @Quantite, @QuantitePerdue, @Dose, @ProduitOenoId, @SocieteId, @Volume, @DetentionDroitId, @EtatFiscalLogeId) ";

                // One command is prepared and executed once per detail, each row taking the
                // movement Id as MvtProduitOenoId; an empty Details list inserts nothing and the
                // session is still completed.
                using (DataAccessCommand commande = sessionDB.CreateSqlCommand(requete))
                {
                    // Detail Ids come from the objects themselves; none is generated here.
                    foreach (MvtProduitOenoDetail detail in mvtProduitOeno.Details)
                    {
                        RenseignerParamCreerModifierTableMvtProduitOenoDetail(commande, detail, mvtProduitOeno.Id);
                        commande.ExecuteNonQuery();
                    }
                }
                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de charger les mvt pour les purger. Chargement de l'Id(PK) uniquement.
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Societe</param>
        public static BusinessResult<List<Guid>> ChargerMvtProduitOenoDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            // Value starts as an empty list, so no match yields an empty list rather than null.
            resultat.Value = new List<Guid>();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // Returns detail Ids, one per detail row, of movements of the company whose Dt is
                // at or before the cut-off; a header with no detail contributes nothing because of
                // the inner join.
                const string requete = "SELECT pod.Id FROM GCGestCom.MvtProduitOeno po " +
                           "INNER JOIN GCGestCom.MvtProduitOenoDetail pod ON pod.DomaineId = po.DomaineId AND pod.MvtProduitOenoId = po.Id " +
                           "WHERE po.DomaineId = @DOMAINEID AND po.SocieteId = @SOCIETEID AND po.Dt <= @DTSUP";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);

                    using (var reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            resultat.Value.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }
                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de purger l'historique des mouvements (ici uniquement les détails)
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult PurgerHistoriqueMvtProduitOenoDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // The join on the header supplies the company and the date, so this must run
                // before PurgerHistoriqueMvtProduitOeno: once the headers are gone the join
                // matches no detail and those rows stay.
                const string requete = "DELETE pd FROM GCGestCom.MvtProduitOenoDetail pd " +
                                       "INNER JOIN GCGestCom.MvtProduitOeno p ON p.DomaineId = pd.DomaineId AND p.Id = pd.MvtProduitOenoId " +
                                       "WHERE pd.DomaineId = @DOMAINEID AND p.SocieteId = @SOCIETEID AND p.Dt <= @DTSUP";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }

                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de purger l'historique des mouvements (ici uniquement les commentaires)
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult PurgerHistoriqueMvtProduitOenoCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // Same pattern as the detail purge: the comment rows are found through their
                // header, so they have to be purged while the headers still exist.
                const string requete = "DELETE pc FROM GCGestCom.MvtProduitOenoCommentaire pc " +
                                       "INNER JOIN GCGestCom.MvtProduitOeno p ON p.DomaineId = pc.DomaineId AND p.Id = pc.MvtProduitOenoId " +
                                       "WHERE pc.DomaineId = @DOMAINEID AND p.SocieteId = @SOCIETEID AND p.Dt <= @DTSUP";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }

                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de purger l'historique des mouvemetns (ici uniquement les "entêtes")
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<int> PurgerHistoriqueMvtProduitOeno(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();

            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                // Deletes headers with the same company and date criteria as the detail and
                // comment purges, and Value receives the CommandResult reported by
                // ExecuteNonQuery.
                const string requete = "DELETE FROM GCGestCom.MvtProduitOeno WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    resultat.Value = commande.ExecuteNonQuery().CommandResult;
                }

                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de compter le nombre d'enregistrement à supprimer 
        /// </summary>
        /// <param name="societeId"></param>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();

            // Counts headers with exactly the criteria of PurgerHistoriqueMvtProduitOeno, so run
            // just before it, the count matches the headers that delete will target.
            const string requete = "SELECT COUNT(1) FROM GCGestCom.MvtProduitOeno WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (var sessionDB = new GCDataAccessSession(resultat, typeof(MvtProduitOenoDAL)))
            {
                using (var commande = sessionDB.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // A null scalar becomes 0 through GetValueOrDefault.
                    resultat.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (resultat.IsSuccess) sessionDB.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Renseigne les paramètre du DataAccessCommand pour les requêtes de purge
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la société</param>
        /// <param name="commande">Commande sql à renseigner</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // Shared by every purge query so all of them use the same three parameter names; the
            // queries compare Dt <= @DTSUP, so a movement dated exactly dtSuppression is included
            // in the purge.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion  
    }
}
