/*
 * Builds the DataTables behind the printed report of a cellar intervention. Each loader runs a SQL
 * query filtered on the current domaine and turns the reader into a table with
 * DataTableRules.ConvertDataReaderToDataTable. Loaders that show the state of a contenu first call
 * DonnerDateIntervention, because the shared description join ranks ContenuDescription rows by
 * that date; they return null when the date is missing. The shared SQL fragments need the host
 * query to define the aliases interv, mvtD, C and ca. Every loader opens its own
 * GCDataAccessSession and completes it only while its BusinessResult reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Comptachatsvente;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.Impression;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Vue impression Intervention
    /// </summary>
    public static class ImpressionInterventionDAL
    {
        #region Constantes

        /// <summary>
        /// Champs avances V3.5
        /// </summary>
        private const string _champsSelectAvances = ",ec.Quantite as Ecart,typ.Libelle as Justif,fourn.Code as Fourn, st.Libelle as LibelleStade,st.Code as CodeStade, ec.Creux as Creux ";

        /// <summary>
        /// Jointures avancées v3.5
        /// </summary>
        private const string _jointuresAvancees = "LEFT JOIN CFGIP.VueFournisseur fourn on ca.DomaineId = fourn.DomaineId AND ca.FournisseurId = fourn.TiersId  " +
                                                  "LEFT JOIN Cuverie.Ecart ec on mvtD.DomaineId = ec.DomaineId AND mvtD.Id = ec.MvtDetailId " +
                                                  "LEFT JOIN Cuverie.TypeEcart typ on ec.TypeEcartId = typ.Id " +
                                                  "LEFT JOIN Cuverie.StadeContenuMvt scm on C.DomaineId = scm.DomaineId AND C.Id = scm.ContenuId AND interv.Dt = scm.Dt " +
                                                  "LEFT JOIN Cuverie.Stade st on scm.DomaineId = st.DomaineId AND scm.StadeId = st.Id ";

        /// <summary>
        /// Champs et jointures pour récupérer toutes les données de la description du contenu à la date souhaitée
        /// </summary>
        private static string _jointurePourContenuDescription = @"INNER JOIN (
                                                                SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId,
                                                                infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, 
                                                                RANK() OVER 
                                                                 (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang 
                                                                 FROM Cuverie.ContenuDescription AS infosDescription 
                                                                 WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE 
                                                                 ) AS infos ON infos.DomaineId = C.DomaineId AND infos.rang = 1 AND infos.ContenuId = C.Id ";
        #endregion Constantes

        #region Méthodes Privées

        /// <summary>
        /// Récupérer la date de l'intervention
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>Une BusinessResult avec la date demandée</returns>
        private static BusinessResult<DateTime> DonnerDateIntervention(Guid interventionId)
        {

            #region Code d'accès aux données
            // br carries both the outcome of the read and the date itself. Value is written only
            // inside the read loop, so when no intervention matches it keeps its starting value.
            // The callers treat a date equal to DateTime.MinValue as missing.
            BusinessResult<DateTime> br = new BusinessResult<DateTime>(); // Résultat final de la méthode

            // The session is built on br and on this type. It is completed further down only on
            // success, and leaving the using block disposes it in every case.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region Déclaration de la requête
                // Domaine and id together select the intervention, so the read normally returns
                // one row or none; only the Dt column is read.
                const string query = @"SELECT i.Dt FROM Cuverie.Intervention i WHERE i.DomaineId = @DOMAINEID AND i.Id = @ID";
                #endregion

                #region Création et exécution de la commande  
                // Création de la commande à l'aide de la requête pré-déclarée
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {

                    // The domaine comes from CVInfos.RenvoyerDomaineId, the same call the public
                    // loaders use for their domaine parameter, so the date is read in the domaine
                    // whose data it will later filter.
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    // An id that matches no row is not an error here; it only leaves the date
                    // unset, and the callers detect that through DateTime.MinValue.
                    command.SetParam("ID", interventionId);

                    // Execution de la commande
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Pour chaque ligne du résultat
                        while (reader.Read())
                        {
                            // With several rows, each pass overwrites Value and the last one is
                            // kept; with no row the loop body never runs and Value is untouched.
                            br.Value = reader.GetValue<DateTime>("Dt");
                        }
                    }
                }
                #endregion

                #region Validation du session
                // A read that went through but found nothing still counts as success, so the
                // callers must also look at the date value itself.
                if (br.IsSuccess)
                {
                    // Completion is reached only when br reports success; otherwise the using
                    // block closes the session without it.
                    session.Complete();
                }
                #endregion
            }
            #endregion

            // Callers check IsSuccess first and then compare Value with DateTime.MinValue before
            // binding it as @DATE; if either check fails they return null without running their
            // own query.
            return br;
        }
        #endregion

        #region Méthodes publiques

        #region Intervention
        /// <summary>
        /// Charger les informations de l'intervention
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerIntervention(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            const string query = "SELECT " +
                                 "CASE WHEN interv.ModeleInterventionId is not null then mode.Libelle " +
                                 @"WHEN interv.TypeMvtId is not null then Commun.RenvoyerLibelle(tm.ResourceId,@PAYSID,@LANGUEID) " +
                                 "WHEN ec.Id is not null then 'Ecart' ELSE 'Opération Oenologique' END as Nom," +
                                 "tm.Id as CodeMvt, interv.Nr,interv.Dt ,CONVERT(varchar(5),interv.Heure,108) as Heure,interv.Observations as Observ, " +
                                 "'' as Colla, " +
                                 " '' as Presta," +
                                 "interv.Id " +
                                 "FROM Cuverie.Intervention interv " +
                                 "LEFT JOIN Cuverie.TypeMvt tm on interv.TypeMvtId = tm.Id " +
                                 "LEFT JOIN Cuverie.ModeleIntervention mode on interv.DomaineId = mode.DomaineId " +
                                 "AND interv.ModeleInterventionId = mode.Id " +
                                 "LEFT JOIN Cuverie.Ecart ec on interv.DomaineId = ec.DomaineId " +
                                 "AND interv.Id = ec.InterventionId " +
                                 "WHERE interv.Id = @Id " +
                                 "AND interv.DomaineId = @DomaineId";

            // This loader needs no intervention date, because the query reads only the
            // intervention row with its movement type, model and écart and never uses the dated
            // description join.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                // Nom follows the CASE order: a model label wins over a movement type label, which
                // wins over the literal 'Ecart' when an écart row is joined; anything else becomes
                // 'Opération Oenologique'. An intervention with both a model and a movement type
                // therefore shows the model's label.
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // The domaine restricts the intervention, and the model and écart joins also
                    // match on DomaineId, so only rows of the same domaine join in.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The client's country and language feed Commun.RenvoyerLibelle, which turns
                    // the movement type's ResourceId into the label shown in Nom.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    // The query text references @LANGUEID inside the label call, so this value
                    // must be bound together with the country above for the command to run.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));

                    // The reader is disposed as soon as its rows have been copied into the
                    // DataTable.
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Heure is converted with style 108 (hh:mi:ss) into varchar(5), which
                        // keeps hours and minutes, so a time of 14:35:20 prints as 14:35. Colla
                        // and Presta come back as empty strings, so the table always has those
                        // columns.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // br belongs to the caller and may already carry an earlier failure; in that case
                // this session is not completed either.
                if (br.IsSuccess)
                {
                    // dt is returned whatever the outcome, so the caller must read br to know
                    // whether the load went through.
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            // dt stays null if the conversion was never reached.
            return dt;
        }
        #endregion

        #region Assemblage

        /// <summary>
        /// Charger les informations de l'assemblage (origine)
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerAssemblageOrigine(Guid interventionId, BusinessResult br)
        {
            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // The date lookup keeps its failure in its own result, which is not merged into
                // br. The caller therefore gets a null table, and br does not record this failure.
                return null;
            }
            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // DateTime.MinValue means the lookup found no intervention row. The method stops
                // before the query because the description join needs a real date to rank against.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT (CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantOrig, " +
                                 "pdt.Libelle as LibProduit,mi.Code as CodeMillesime,mvtD.Quantite as VolSorti " + _champsSelectAvances +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.Assemblage a on mvt.DomaineId = a.DomaineId AND mvt.Id = a.MvtId " +
                                 "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                                 "LEFT JOIN Cuverie.GroupeContenants GC on mvtD.DomaineId = GC.DomaineId AND mvtD.GroupeContenantsId = GC.Id " +
                                 "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                                 "AND mdc.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.MvtDetailContenu WHERE DomaineId = mvtD.DomaineId AND MvtDetailId = mvtD.Id AND MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " +
                                 "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                                 "WHERE interv.Id = @Id " +
                                 "AND (mvtD.TypeMvtDetailId = @TypeMvtDetailId " + // ORIGI
                                 "AND mdc.MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " + // AVANT
                                 "AND interv.DomaineId = @DomaineId " +
                                 "ORDER BY CodeContenantOrig";

            // Each row is one origin detail of the assemblage movement. The container group code
            // is shown when the detail belongs to a group, otherwise the container's own code, and
            // rows are sorted on that displayed code.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                // The query combines _champsSelectAvances, which starts with a comma and reads the
                // aliases fourn, ec, typ and st, with _jointuresAvancees, which defines those
                // aliases from ca, mvtD, C and interv. The two fragments only work together,
                // inside a query that defines those four aliases.
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // The domaine filters the intervention, and most of the following joins also
                    // match on DomaineId, so the data of other domaines does not mix in.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // Only origin details are kept here; the destination lines of the same
                    // assemblage are read by ChargerAssemblageDestination.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.TypeMvtDetailId.ParameterName, TypeMvtDetailEnum.Origine.GetDataValue()));
                    // The moment value is used twice: once by the TOP 1 subquery that picks one
                    // contenu per detail, and once by the outer filter. Each detail is therefore
                    // shown with a single contenu recorded at this moment.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, MomentMvtDetailContenuEnum.Encours.GetDataValue()));
                    // @DATE drives the shared description join. Among a contenu's
                    // ContenuDescription rows created at or before the intervention date, RANK by
                    // DtCreation descending keeps rank 1. With descriptions at T1 < T2 < T3 and
                    // the intervention between T2 and T3, only T2 is used. Two rows sharing the
                    // latest DtCreation both get rank 1 and both join.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // A contenu with no description at or before the date has no rank-1 row,
                        // so the inner join removes that detail from the table entirely.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Success here reflects both the caller's earlier state and this query, since the
                // session was built on the same br.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            // A null return means the date was unavailable; an empty table means the intervention
            // has no matching origin detail.
            return dt;
        }

        /// <summary>
        /// Charger les informations de l'assemblage (destination)
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerAssemblageDestination(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Création liste vide des volumes d'origine

            // Déclaration de la liste string
            List<string> LIST_RECORDSET_VOLORIGINE = new List<string>();
            // Remplir la liste des champs Assemblage
            for (int k = 1; k < 13; k++)
                LIST_RECORDSET_VOLORIGINE.Add("'' as VolContenantOrigine" + k);
            // Déclaration de la string qui contient les volumes d'origine des contenants destination en les séparant d'une virgule
            var RECORDSET_VOLORIGINE = string.Join(", ", LIST_RECORDSET_VOLORIGINE);

            #endregion Création liste vide des volumes d'origine

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // As on the origin side, a failed date lookup is not merged into br; the caller
                // only sees the null table.
                return null;
            }
            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // No usable date means no intervention row was found, and the description join
                // cannot be run without one.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT (CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantDest, " +
                           "pdt.Libelle as LibProduit,mi.Code as CodeMillesime, mvtD.Quantite as VolEntre " + _champsSelectAvances + "," + RECORDSET_VOLORIGINE +
                           " FROM Cuverie.Intervention interv " +
                           "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                           "JOIN Cuverie.Assemblage a on mvt.DomaineId = a.DomaineId AND mvt.Id = a.MvtId " +
                           "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                           "LEFT JOIN Cuverie.GroupeContenants GC on mvtD.DomaineId = GC.DomaineId AND mvtD.GroupeContenantsId = GC.Id " +
                           "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                           "AND mdc.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.MvtDetailContenu WHERE DomaineId = mvtD.DomaineId AND MvtDetailId = mvtD.Id AND MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " +
                           "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                           "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                           "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                           "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                           "WHERE interv.Id = @Id " +
                           "AND (mvtD.TypeMvtDetailId = @TypeMvtDetailId " + // DESTI
                           "AND mdc.MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " + // APRES
                           "AND interv.DomaineId = @DomaineId " +
                           "ORDER BY CodeContenantDest";

            // The destination query has the same shape as the origin one, but lists destination
            // details with their contenu after the movement and reports the quantity as VolEntre.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                // After the advanced fields come twelve empty columns, built by the loop k =
                // 1..12: k = 1 gives '' as VolContenantOrigine1, and the twelve parts are joined
                // with ', '. The query adds a comma before this list and a space before FROM,
                // because the joined string neither starts nor ends with a separator.
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // Destination details only; together with the result moment below, each
                    // destination is shown with its contenu as it is after the assemblage.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.TypeMvtDetailId.ParameterName, TypeMvtDetailEnum.Destination.GetDataValue()));
                    // The result moment again feeds both the single-contenu subquery and the outer
                    // filter.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, MomentMvtDetailContenuEnum.Resultat.GetDataValue()));
                    // This uses the same @DATE rule as the origin side, so both tables describe
                    // products and millésimes as of the intervention date.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by the displayed destination code, group code first when
                        // one exists.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session completes only if neither the caller's earlier work nor this query
                // recorded a failure on br.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            // Null comes only from the date checks; an assemblage with no destination detail gives
            // a table without rows.
            return dt;
        }

        /// <summary>
        /// Charger les informations de l'assemblage
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerAssemblage(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            const string query = "SELECT TOP 1 " +
                                 "pdt.Libelle as LibProduit,mi.Code as CodeMillesime " +

                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.Assemblage a on mvt.DomaineId = a.DomaineId AND mvt.Id = a.MvtId " +
                                 "LEFT JOIN Cuverie.Produit pdt on a.DomaineId = pdt.DomaineId AND a.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on a.DomaineId = mi.DomaineId AND a.MillesimeId = mi.Id " +

                                 "WHERE interv.Id = @Id " +
                                 "AND interv.DomaineId = @DomaineId";
            // Product and millésime come straight from the Assemblage row rather than from a
            // contenu description, so this loader needs no intervention date. TOP 1 keeps a single
            // row even if the intervention has several assemblage movements.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // The domaine restricts the intervention and the product and millésime joins,
                    // which also match on DomaineId.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // An intervention without an assemblage movement yields no row here rather
                        // than a null table.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // This load uses the caller's br, so an earlier failure also blocks completion.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            // dt holds at most one row because of TOP 1.
            return dt;
        }

        #endregion Assemblage

        #region Perte

        /// <summary>
        /// Charger les types de perte
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerLibelleTypePerte(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            const string query = "SELECT Commun.RenvoyerLibelle(tp.ResourceId,@PAYSID,@LANGUEID) as LibTypPerte " +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.Perte p on mvt.DomaineId = p.DomaineId AND mvt.Id = p.MvtId " +
                                 "JOIN GCGestCom.TypePerte tp on p.TypePerteId = tp.Id " +
                                 "WHERE interv.Id = @Id " +
                                 "AND interv.DomaineId = @DomaineId ";

            // Each Perte row linked to a movement of the intervention gives one label. The
            // TypePerte join matches on Id alone, without DomaineId.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Country and language select the translation that Commun.RenvoyerLibelle
                    // returns for the loss type's ResourceId.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    // @LANGUEID is referenced by the label call in the query text, so it is bound
                    // next to the country.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Several losses give several rows, and the query sets no order among
                        // them.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session is completed only when br still reports success after the read.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            // Unlike the dated loaders, this one never returns null before querying.
            return dt;
        }

        /// <summary>
        /// Charger les informations des Pertes
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerPerte(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // The failed date lookup stays in its own result; br is left as it was and the
                // caller gets null.
                return null;
            }
            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // Without an intervention date the ranked description join has nothing to compare
                // against, so the method stops here.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT " +
                                 "(CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantOrig, " +
                                 "pdt.Libelle as LibProduit, mi.Code as CodeMillesime," +
                                 "mvtD.Quantite as VolSorti " +
                                 _champsSelectAvances +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                                 "LEFT JOIN Cuverie.GroupeContenants GC on mvtD.DomaineId = GC.DomaineId AND mvtD.GroupeContenantsId = GC.Id " +
                                 "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                                 "AND mdc.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.MvtDetailContenu WHERE DomaineId = mvtD.DomaineId AND MvtDetailId = mvtD.Id AND MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " +
                                 "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                                 "WHERE interv.Id = @Id " +
                                 "AND mdc.MomentMvtDetailContenuId =  @MomentMvtDetailContenuId " + // APRES
                                 "AND interv.DomaineId = @DomaineId " +
                                 "ORDER BY CodeContenantOrig";

            // There is no join on Perte and no TypeMvtDetailId filter. Every detail of every
            // movement of the intervention that has a contenu at the result moment is listed,
            // under the origin-named columns.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // The result moment is used both to pick one contenu per detail in the
                    // subquery and to filter the detail rows themselves.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, MomentMvtDetailContenuEnum.Resultat.GetDataValue()));
                    // Product and millésime become those of the latest description up to the
                    // intervention date.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by the displayed container code.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion depends on br, which may already hold a failure from an earlier call
                // by the same caller.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Sortie

        /// <summary>
        /// Charger les informations des Sortie
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerSortie(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // Same early exit as the other dated loaders: the lookup's failure is not merged
                // into br.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // DateTime.MinValue means no intervention row was found, so no sortie data can be
                // placed at a date.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT (CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantOrig," +
                                 "pdt.Libelle as LibProduit,mi.Code as CodeMillesime, mvtD.Quantite as VolSorti, " +
                                 "mvtD.NbBouteilles as NbBout, lt.NrLot as Lot " +
                                 _champsSelectAvances +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                                 "LEFT JOIN GCGestCom.Lot lt on mvtD.DomaineId = lt.DomaineId AND mvtD.LotId = lt.Id " +
                                 "LEFT JOIN Cuverie.GroupeContenants GC on mvtD.DomaineId = GC.DomaineId AND mvtD.GroupeContenantsId = GC.Id " +
                                 "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                                 "AND mdc.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.MvtDetailContenu WHERE DomaineId = mvtD.DomaineId AND MvtDetailId = mvtD.Id AND MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " +
                                 "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                                 "WHERE interv.Id = @Id " +
                                 "AND mdc.MomentMvtDetailContenuId = @MomentMvtDetailContenuId " + // APRES
                                 "AND interv.DomaineId = @DomaineId " +
                                 "ORDER BY CodeContenantOrig";

            // Sortie rows add each detail's bottle count and lot number. The lot is a LEFT JOIN,
            // so a detail without a lot still gives a row with a null Lot.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // The result moment feeds both the TOP 1 contenu subquery and the outer
                    // filter, as in the other movement loaders.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, MomentMvtDetailContenuEnum.Resultat.GetDataValue()));
                    // @DATE is required by the ranked description join that supplies product and
                    // millésime.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by the displayed container code, group code first when
                        // present.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion is skipped if br reports failure from this read or from earlier work.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }

        /// <summary>
        /// Charger les informations et les donnes de l'entête des sorties 
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerEnteteSortie(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT TOP(1) " +
                           "c.Code as CodeClient, " +
                           "ds.Libelle as LibDesti, s.Facture as NumFact," +
                           "s.Contrat as NumContrat, s.DaaDsa as NumDSADAA " +
                           "FROM Cuverie.Intervention interv " +
                           "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                           "JOIN Cuverie.Sortie s on mvt.DomaineId = s.DomaineId AND mvt.Id = s.MvtId " +
                           "LEFT JOIN CFGIP.VueClient c on s.DomaineId = c.DomaineId AND s.ClientId = c.TiersId " +
                           "LEFT JOIN Cuverie.DestinationSortie ds on s.DomaineId = ds.DomaineId AND s.DestinationSortieId = ds.Id " +
                           "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                           "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                           "WHERE interv.Id = @Id " +
                           "AND mdc.MomentMvtDetailContenuId = '" + MomentMvtDetailContenuEnum.Resultat.GetDataValue() + "' " + // APRES
                           "AND interv.DomaineId = @DomaineId";

            // TOP(1) reduces the header to a single row taken from one of the intervention's
            // sortie movements. The MvtDetail and MvtDetailContenu joins only require that
            // movement to have a detail with a contenu at the result moment. Client and
            // destination are LEFT JOINs, so a sortie without them still returns a row with nulls.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                // The result moment is written into the SQL text between quotes instead of being
                // bound, so only the domaine and the intervention id are parameters here.
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // No date is needed, since nothing in this query reads the contenu
                        // description.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The header load shares the caller's br, so an earlier failure prevents
                // completion.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Inventaire départ

        /// <summary>
        /// Charger les informations des Inventaire depart
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerInventaireDepart(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // A failed date lookup makes the method return null without touching br.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // No date means no intervention row, and the inventory lines cannot be described
                // without one.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT " +
                                 "ca.Code as CodeContenantOrig,mvtD.Quantite as VolEntre, pdt.Libelle as LibProduit,mi.Code as CodeMillesime " +
                                 ",st.Libelle as LibelleStade,st.Code as CodeStade " +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.InventaireDepart id on mvt.DomaineId = id.DomaineId AND mvt.Id = id.MvtId " +
                                 "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                                 "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                                 "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "LEFT JOIN Cuverie.StadeContenuMvt scm on C.DomaineId = scm.DomaineId AND C.Id = scm.ContenuId AND interv.Dt = scm.Dt " +
                                 "LEFT JOIN Cuverie.Stade st on scm.DomaineId = st.DomaineId AND scm.StadeId = st.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " +
                                 "WHERE interv.Id = @Id " +
                                 "AND mdc.MomentMvtDetailContenuId = @MomentMvtDetailContenuId " +
                                 "AND interv.DomaineId = @DomaineId ORDER BY ca.Code ASC";

            // Inventory lines read product, millésime and stade like the other loaders, but define
            // the stade joins inline instead of using _jointuresAvancees. There is no group code
            // and no TOP 1 contenu subquery, so a detail linked to several contenus at the result
            // moment gives one row per contenu.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // Only the result moment filters the details; inventory details are not split
                    // by type.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, MomentMvtDetailContenuEnum.Resultat.GetDataValue()));
                    // @DATE ranks descriptions, while the stade join matches the intervention's Dt
                    // exactly.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by container code, ascending.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session completes only while br reports success.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Transfert

        /// <summary>
        /// Charger les informations des Transfert
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        ///  <param name="estEnOrigine">Si jamais on est en origine ou pas</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerTransfert(Guid interventionId, bool estEnOrigine, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region On retourne les bonnes valeurs selon si on est en origine ou pas
            // On vérifie qu'on est en origine
            var typeMvtDetail = estEnOrigine ? "mvtD.TypeMvtDetailId = '" + TypeMvtDetailEnum.Origine.GetDataValue() + "' " : "mvtD.TypeMvtDetailId <> '" + TypeMvtDetailEnum.Origine.GetDataValue() + "' ";
            // estEnOrigine sets both the type filter, written into the SQL text, and the moment
            // bound below. true gives type = Origine with moment Encours; false gives type <>
            // Origine with moment Resultat. A call with false therefore lists every non-origin
            // detail as it is after the transfer.
            MomentMvtDetailContenuEnum momentMvtDetailContenuId = estEnOrigine ? MomentMvtDetailContenuEnum.Encours : MomentMvtDetailContenuEnum.Resultat;
            #endregion On retourne les bonnes valeurs selon si on est en origine ou pas

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // The lookup's failure is kept in its own result, so the caller sees only the null
                // table.
                return null;
            }
            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // DateTime.MinValue means no intervention row, so the method returns before
                // building the transfer query.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT (CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantOrig," +
                           "(CASE mvtD.TypeMvtDetailId WHEN 'ORIGI' THEN mvtD.Quantite END) as VolSorti," +
                           "(CASE mvtD.TypeMvtDetailId WHEN 'DESTI' THEN mvtD.Quantite END) as VolEntre," +
                           "pdt.Libelle as LibProduit,mi.Code as CodeMillesime " +
                           _champsSelectAvances +
                           "FROM Cuverie.Intervention interv " +
                           "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                           "JOIN Cuverie.Transfert tr on mvt.DomaineId = tr.DomaineId AND mvt.Id = tr.MvtId " +
                           "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                           "LEFT JOIN Cuverie.GroupeContenants GC on mvtD.DomaineId = GC.DomaineId AND mvtD.GroupeContenantsId = GC.Id " +
                           "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                           "AND mdc.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.MvtDetailContenu WHERE DomaineId = mvtD.DomaineId AND MvtDetailId = mvtD.Id AND MomentMvtDetailContenuId = @MomentMvtDetailContenuId) " +
                           "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                           "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                           "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                           "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                           "WHERE interv.Id = @Id AND interv.DomaineId = @DomaineId " +
                           "AND mdc.MomentMvtDetailContenuId = @MomentMvtDetailContenuId " +
                           "AND " + typeMvtDetail +
                           " ORDER BY CodeContenantOrig";

            // VolSorti and VolEntre are filled by CASE on the literal codes 'ORIGI' and 'DESTI'. A
            // row takes its Quantite in the column matching its type and null in the other; a type
            // matching neither leaves both null.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // The moment chosen from estEnOrigine feeds both the TOP 1 contenu subquery
                    // and the outer moment filter.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, momentMvtDetailContenuId.GetDataValue()));
                    // @DATE ranks the contenu descriptions used for product and millésime.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only movements with a Transfert row are included, sorted by the
                        // displayed container code.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion follows br, which this call shares with the caller.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Remplissage
        /// <summary>
        /// Charger les informations des Remplissage
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerRemplissage(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // On a failed date lookup the caller gets null, and br does not record the
                // failure.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // No date, no query: the description join cannot rank without @DATE.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT rem.MvtId,ca.Code as CodeContenantOrig,pdt.Libelle as LibProduit, mi.Code as CodeMillesime, mvtD.Quantite as VolEntre," +
                                 "trem.Libelle as LibTypeRemplissage, tj.Libelle as LibTypeJus " + _champsSelectAvances +
                                 "FROM Cuverie.Intervention interv " +
                                 "JOIN Cuverie.Mvt mvt on interv.DomaineId = mvt.DomaineId AND interv.Id = mvt.InterventionId " +
                                 "JOIN Cuverie.Remplissage rem on mvt.DomaineId = rem.DomaineId AND mvt.Id = rem.MvtId " +
                                 "JOIN Cuverie.MvtDetail mvtD on mvt.DomaineId = mvtD.DomaineId AND mvtD.MvtId = mvt.Id " +
                                 "JOIN Cuverie.MvtDetailRemplissage mr on mvtD.DomaineId = mr.DomaineId AND mvtD.Id = mr.MvtDetailId " +
                                 "LEFT JOIN Cuverie.TypeRemplissage trem on mr.TypeRemplissageId = trem.Id " +
                                 "LEFT JOIN Cuverie.TypeJus tj on mr.TypeJusId = tj.Id " +
                                 "JOIN Cuverie.MvtDetailContenu mdc on mvt.DomaineId = mdc.DomaineId AND mvtD.Id = mdc.MvtDetailId " +
                                 "JOIN Cuverie.Contenu C on mdc.DomaineId = C.DomaineId AND mdc.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " + _jointuresAvancees +
                                 "WHERE interv.Id = @Id " +
                                 "AND mdc.MomentMvtDetailContenuId = '" + MomentMvtDetailContenuEnum.Resultat.GetDataValue() + "' " +
                                 "AND interv.DomaineId = @DomaineId ORDER BY ca.Code ASC";

            // Only details with a MvtDetailRemplissage row appear, because that join is inner;
            // fill type and juice type are LEFT JOINs and may be null. There is no TOP 1 contenu
            // subquery, so each contenu of a detail at the result moment gives its own row.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // Besides the domaine and id, only @DATE is bound; the result moment is
                    // written into the query text.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by container code ascending, not by the group code used
                        // elsewhere.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session completes only if br still reports success.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Lot Vendange

        /// <summary>
        /// Charger les informations des Lot Vendange
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerLotVendange(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            const string query = "SELECT Lot,Quantite as Qte, (ISNULL(uni.Libelle, '') + ISNULL(uni.DonneeSystemeId, '')) " +
                                 "as Unite,pl.Libelle as LibParcelle,cp.Libelle as LibCepage,ia.Libelle as Appellation " +
                                 "FROM Cuverie.LotVendange lv " +
                                 "JOIN Cuverie.Mvt mvt on lv.DomaineId = mvt.DomaineId AND lv.MvtId = mvt.Id " +
                                 "JOIN Cuverie.Unite uni on lv.DomaineId = uni.DomaineId AND lv.UniteId = uni.Id " +
                                 "JOIN Cuverie.Encepagement en on lv.DomaineId = en.DomaineId " +
                                 "AND lv.EncepagementId = en.Id " +
                                 "LEFT JOIN Cuverie.Cepage cp on lv.DomaineId = cp.DomaineId AND lv.CepageId = cp.Id " +
                                 "LEFT JOIN Cuverie.Parcelle pl on en.DomaineId = pl.DomaineId AND en.ParcelleId = pl.Id " +
                                 "LEFT JOIN GCComptaMat.VinAlc va on lv.DomaineId = va.DomaineId AND lv.FamPdtId = va.Id " +
                                 "LEFT JOIN GCComptaMat.InaoAppellation ia  on va.InaoAppellationId = ia.Id " +
                                 "WHERE mvt.InterventionId = @Id " +
                                 "AND lv.DomaineId = @DomaineId " +
                                 "ORDER BY pl.Libelle ASC";

            // Vintage lots are found through their movement's InterventionId rather than through
            // the Intervention table. No date is needed because no contenu description is read.
            // Unit and encépagement are inner joins, so a lot without either is left out; cépage,
            // parcelle and appellation may be null.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // The domaine filters the vintage lots and their unit, encépagement, cépage
                    // and parcelle joins.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, interventionId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                    
                        // Unite concatenates the unit label and its DonneeSystemeId, each replaced
                        // by an empty string when null; a label 'hl' with a null system id gives
                        // 'hl'. Rows are sorted by parcelle label.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion depends on br, which may carry an earlier failure from the caller.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Détails Opération
        /// <summary>
        /// Charger les informations des Détail Operation
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante.</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerDetailsOperation(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // The failure of the date lookup is not merged into br; the method returns null.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // Without an intervention date the operation details cannot be matched to a dated
                // contenu description.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT ope.InterventionId as Id, typ.Libelle as TypeOpe, jus.Libelle as Justif, (pdt.Code + ' ' + pdt.LibelleCourt) as PdtOeno, " +
                                 "l.NrLot as Lot, d.Code as LieuDestock, opeD.Dose, opeD.Quantite as Qte, opeD.Observations," +
                                 "mat.Libelle as Materiel,ope.QuantitePerte as QtePerdue, " +
                                 "(CASE WHEN GC.Code is not null THEN GC.Code ELSE ca.Code END) as CodeContenantOrig, " +
                                 "Commun.RenvoyerLibelle(cr.ResourceId,@PAYSID,@LANGUEID) as Couleur," +
                                 "unit.DonneeSystemeId as UniteContenu,unitUtil.Libelle as UniteUtil," +
                                 "'' as Colla " +
                                 ",st.Libelle as LibelleStade,st.Code as CodeStade" +
                                 ",pdtCu.Libelle as LibProduit, C.QuantiteInitiale as VolEntre, mi.Code as CodeMillesime, opeD.Id as DetailId " +
                                 "FROM Cuverie.OpeDetail opeD " +
                                 "JOIN Cuverie.Operation ope on opeD.DomaineId = ope.DomaineId AND opeD.OperationId = ope.Id " +
                                 "LEFT JOIN Cuverie.TypeOperation typ on ope.DomaineId = typ.DomaineId AND ope.TypeOperationId = typ.Id " +
                                 "LEFT JOIN Cuverie.JustificationOperation jus on ope.DomaineId = jus.DomaineId AND ope.JustificationOperationId = jus.Id " +
                                 "LEFT JOIN GCGestCom.Produit pdt on ope.DomaineId = pdt.DomaineId AND ope.PdtOenoId = pdt.Id " +
                                 "LEFT JOIN Cuverie.PdtOeno pdtO on pdt.DomaineId = pdtO.DomaineId AND pdtO.ProduitId = pdt.Id " +
                                 "LEFT JOIN Cuverie.UniteUtilPdtOeno unitUtil on pdtO.DomaineId = unitUtil.DomaineId AND pdtO.UniteUtilPdtOenoId = unitUtil.Id " +
                                 "LEFT JOIN Cuverie.GroupeContenants GC on opeD.DomaineId = GC.DomaineId AND opeD.GroupeContenantsId = GC.Id " +
                                 "LEFT JOIN Cuverie.OpeDetailContenu co on opeD.DomaineId = co.DomaineId AND opeD.Id = co.OpeDetailId " +
                                 "AND co.ContenuId = (SELECT top 1 ContenuId FROM Cuverie.OpeDetailContenu WHERE DomaineId = opeD.DomaineId AND OpeDetailId = opeD.Id) " +
                                 "LEFT JOIN Cuverie.Contenu C on co.DomaineId = C.DomaineId AND co.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdtCu on infos.DomaineId = pdtCu.DomaineId AND infos.ProduitId = pdtCu.Id " +
                                 "LEFT JOIN GCComptaMat.Couleur cr on pdtCu.CouleurId = cr.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "LEFT JOIN Cuverie.StadeContenuMvt scm on C.DomaineId = scm.DomaineId AND C.Id = scm.ContenuId AND ope.Dt = scm.Dt " +
                                 "LEFT JOIN Cuverie.Stade st on scm.DomaineId = st.DomaineId AND scm.StadeId = st.Id " +
                                 "LEFT JOIN Cuverie.Unite unit on infos.DomaineId = unit.DomaineId AND infos.UniteId = unit.Id " +
                                 "LEFT JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " +
                                 "LEFT JOIN GCGestCom.Lot l on ope.DomaineId = l.DomaineId AND ope.LotId = l.Id " +
                                 "LEFT JOIN GCGestCom.Depot d on ope.DomaineId = d.DomaineId AND ope.DepotDestockageId = d.Id " +
                                 "LEFT JOIN Cuverie.Materiel mat on ope.DomaineId = mat.DomaineId AND ope.MaterielId = mat.Id " +
                                 "WHERE ope.InterventionId = @Id AND opeD.DomaineId = @DomaineId AND ope.MomentOperationId = @MomentOperationId ";

            // Rows are operation details of the intervention, and their contenu joins are LEFT
            // JOINs. The description join, however, is inner, so a detail with no contenu, or
            // whose contenu has no description at or before the date, drops out. The TOP 1
            // subquery on OpeDetailContenu keeps one contenu per detail and has no moment filter.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Country and language localise the colour of the contenu's product through
                    // Commun.RenvoyerLibelle.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // MomentOperationId is compared with the Encours value of
                    // MomentMvtDetailContenuEnum, so only operations recorded at that moment are
                    // listed.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.MomentOperationId.ParameterName, MomentMvtDetailContenuEnum.Encours.GetDataValue()));
                    // @DATE ranks the descriptions, while the stade join matches the operation's
                    // own Dt rather than the intervention date.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // VolEntre here is the contenu's QuantiteInitiale, not a movement
                        // quantity. PdtOeno joins code and short label with a space and becomes
                        // null if either part is null.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session is completed only while br reports success.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Opération

        /// <summary>
        /// Charger les informations des Operation
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="estEnOrigine">Si jamais on est en origine ou pas</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerOperation(Guid interventionId, bool estEnOrigine, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region On retourne les bonnes valeurs selon si on est en origine ou pas
            // On vérifie qu'on est en origine
            var typeMvtDetail = estEnOrigine ? "ope.MomentOperationId = '" + MomentMvtDetailContenuEnum.Encours.GetDataValue() + "'" : "ope.MomentOperationId <> '" + MomentMvtDetailContenuEnum.Encours.GetDataValue() + "'";
            #endregion On retourne les bonnes valeurs selon si on est en origine ou pas

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // As elsewhere, the date lookup's failure stays in its own result and the caller
                // receives null.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // No intervention row means no date, so the grouped operation query is not run.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT ope.InterventionId as Id, typ.Libelle as TypeOpe, jus.Libelle as Justif, (pdt.Code + ' ' + pdt.LibelleCourt) as PdtOeno, l.NrLot as Lot, " +
                                 "d.Code as LieuDestock, opeD.Dose, SUM(opeD.Quantite) as Qte, opeD.Observations," +
                                 "mat.Libelle as Materiel,ope.QuantitePerte as QtePerdue," +
                                 "unit.DonneeSystemeId as UniteContenu,unitUtil.Libelle as UniteUtil," +
                                 "Commun.RenvoyerLibelle(unitStk.ResourceId,@PAYSID,@LANGUEID) as UniteStockLib, unitStk.Id AS UniteStock," +
                                 "'' as Colla ," +
                                 "ope.Id as OperationId " +
                                 "FROM Cuverie.OpeDetail opeD " +
                                 "JOIN Cuverie.Operation ope on opeD.DomaineId = ope.DomaineId AND opeD.OperationId = ope.Id " +
                                 "LEFT JOIN Cuverie.TypeOperation typ on ope.DomaineId = typ.DomaineId AND ope.TypeOperationId = typ.Id " +
                                 "LEFT JOIN Cuverie.JustificationOperation jus on ope.DomaineId = jus.DomaineId AND ope.JustificationOperationId = jus.Id " +
                                 "LEFT JOIN GCGestCom.Produit pdt on ope.DomaineId = pdt.DomaineId AND ope.PdtOenoId = pdt.Id " +
                                 "LEFT JOIN GCGestCom.UniteStock unitStk on pdt.UniteStockId = unitStk.Id " +
                                 "LEFT JOIN Cuverie.PdtOeno pdtO on pdt.DomaineId = pdtO.DomaineId AND pdtO.ProduitId = pdt.Id " +
                                 "LEFT JOIN Cuverie.UniteUtilPdtOeno unitUtil on pdtO.DomaineId = unitUtil.DomaineId AND pdtO.UniteUtilPdtOenoId = unitUtil.Id " +
                                 "LEFT JOIN Cuverie.OpeDetailContenu co on opeD.DomaineId = co.DomaineId AND opeD.Id = co.OpeDetailId " +
                                 "LEFT JOIN Cuverie.Contenu C on co.DomaineId = C.DomaineId AND co.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdtCu on infos.DomaineId = pdtCu.DomaineId AND infos.ProduitId = pdtCu.Id " +
                                 "LEFT JOIN GCComptaMat.Couleur cr on pdtCu.CouleurId = cr.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "LEFT JOIN Cuverie.StadeContenuMvt scm on C.DomaineId = scm.DomaineId AND C.Id = scm.ContenuId AND ope.Dt = scm.Dt " +
                                 "LEFT JOIN Cuverie.Stade st on scm.DomaineId = st.DomaineId AND scm.StadeId = st.Id " +
                                 "LEFT JOIN Cuverie.Unite unit on infos.DomaineId = unit.DomaineId AND infos.UniteId = unit.Id " +
                                 "LEFT JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " +
                                 "LEFT JOIN GCGestCom.Lot l on ope.DomaineId = l.DomaineId AND ope.LotId = l.Id " +
                                 "LEFT JOIN GCGestCom.Depot d on ope.DomaineId = d.DomaineId AND ope.DepotDestockageId = d.Id " +
                                 "LEFT JOIN Cuverie.Materiel mat on ope.DomaineId = mat.DomaineId AND ope.MaterielId = mat.Id " +
                                 "WHERE ope.InterventionId = @Id AND opeD.DomaineId = @DomaineId AND " + typeMvtDetail +
                                 " GROUP BY ope.InterventionId, typ.Libelle, jus.Libelle, (pdt.Code + ' ' + pdt.LibelleCourt), l.NrLot, d.Code, opeD.Dose,opeD.Observations,mat.Libelle," +
                                 "ope.QuantitePerte,unit.DonneeSystemeId,unitUtil.Libelle,unitStk.ResourceId,unitStk.Id,ope.Id";

            // Qte is SUM(opeD.Quantite) over the GROUP BY columns, so details of one operation
            // sharing dose, observations and the other grouped values collapse into one row. Two
            // details of 10 and 15 with the same dose give Qte 25; different doses keep two rows.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                // The MomentOperationId condition is written into the text from estEnOrigine: true
                // keeps operations at the Encours moment, false keeps every other moment.
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Country and language localise the stock unit label returned as
                    // UniteStockLib.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // @DATE matters because the description join is inner: details whose contenu
                    // has no description at or before the intervention date are left out of the
                    // sums.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Each row also carries ope.Id as OperationId, so rows of one operation
                        // can be told apart after grouping.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion happens only when br still reports success.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }

        /// <summary>
        /// Charger les informations des Operation dans le cas chargerintervention estEnOrigine
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante.</param>
        /// <returns>Un datatable avec les informations chargées</returns>
        public static DataTable ChargerOperationSansMouvement(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Chargement des identifiants
            // Déclaration des colonnes
            var query = "SELECT TOP(1) ope.InterventionId as Id, typ.Libelle as TypeOpe, jus.Libelle as Justif, (pdt.Code + ' ' + pdt.LibelleCourt) as PdtOeno, l.NrLot as Lot, d.Code as LieuDestock," +
                        "opeD.Dose, opeD.Quantite as Qte ,mat.Libelle as Materiel,ope.QuantitePerte as QtePerdue,unitUtil.Libelle as UniteUtil," +
                        "Commun.RenvoyerLibelle(unitStk.ResourceId,@PAYSID,@LANGUEID) as UniteStockLib, unitStk.Id UniteStock,'' as Colla " +
                        "FROM Cuverie.OpeDetail opeD " +
                        "JOIN Cuverie.Operation ope on opeD.DomaineId = ope.DomaineId AND opeD.OperationId = ope.Id " +
                        "LEFT JOIN Cuverie.TypeOperation typ on ope.DomaineId = typ.DomaineId AND ope.TypeOperationId = typ.Id " +
                        "LEFT JOIN Cuverie.JustificationOperation jus on ope.DomaineId = jus.DomaineId AND ope.JustificationOperationId = jus.Id " +
                        "LEFT JOIN GCGestCom.Produit pdt on ope.DomaineId = pdt.DomaineId AND ope.PdtOenoId = pdt.Id " +
                        "LEFT JOIN Cuverie.PdtOeno pdtO on pdt.DomaineId = pdtO.DomaineId AND pdtO.ProduitId = pdt.Id " +
                        "LEFT JOIN Cuverie.UniteUtilPdtOeno unitUtil on pdtO.DomaineId = unitUtil.DomaineId AND pdtO.UniteUtilPdtOenoId = unitUtil.Id " +
                        "LEFT JOIN GCGestCom.UniteStock unitStk on pdt.UniteStockId = unitStk.Id " +
                        "LEFT JOIN GCGestCom.Lot l on ope.DomaineId = l.DomaineId AND ope.LotId = l.Id " +
                        "LEFT JOIN GCGestCom.Depot d on ope.DomaineId = d.DomaineId AND ope.DepotDestockageId = d.Id " +
                        "LEFT JOIN Cuverie.Materiel mat on ope.DomaineId = mat.DomaineId AND ope.MaterielId = mat.Id " +
                        "WHERE ope.InterventionId = @Id AND opeD.DomaineId = @DomaineId " +
                        "AND ope.MomentOperationId = '" + MomentMvtDetailContenuEnum.Encours.GetDataValue() + "'";

            // At most one row comes back, and there is no contenu join, so no date is needed. The
            // Encours moment is written into the text. The row is one matching operation detail
            // with its product, lot, depot, equipment and stock unit.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Country and language localise the stock unit label of the oenological
                    // product.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // An intervention without an Encours operation gives no row.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // The session completes only while br reports success.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Ecart

        /// <summary>
        /// Charger les informations des Ecart
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="br">Résultat final qui sera renvoyé par la méthode appelante. Il</param>
        /// <returns>Un datatable avec les informations chargées, null si la date de l'intervention n'est pas disponible</returns>
        public static DataTable ChargerEcart(Guid interventionId, BusinessResult br)
        {
            #region Déclaration des variables
            // Déclaration de la'objet à renvoyer
            DataTable dt = null;
            #endregion

            #region Récupérer la date de l'intervention
            // Déclaration de lobjet qui recevra la date de l'intervention
            var result = DonnerDateIntervention(interventionId);
            // Si défaillance de la DAL
            if (!result.IsSuccess)
            {
                // The lookup's failure is kept apart from br, and the caller gets null.
                return null;
            }

            // Si la date n'est pas remplie
            if (result.Value == DateTime.MinValue)
            {
                // DateTime.MinValue means the intervention row was not found, so the écart query
                // is skipped.
                return null;
            }
            #endregion Récupérer la date de l'intervention

            #region Chargement des identifiants
            // Déclaration des colonnes
            string query = "SELECT " +
                                 "ca.Code as CodeContenantOrig, pdt.Libelle as LibProduit,mi.Code as CodeMillesime," +
                                 "ec.Quantite as VolEcart, (C.QuantiteInitiale + ec.Quantite) as VolSorti " +
                                 _champsSelectAvances +
                                 "FROM Cuverie.Ecart ec " +
                                 "JOIN Cuverie.Intervention interv on ec.DomaineId = interv.DomaineId AND ec.InterventionId = interv.Id " +
                                 "JOIN Cuverie.Contenu C on ec.DomaineId = C.DomaineId AND ec.ContenuId = C.Id " + _jointurePourContenuDescription +
                                 "LEFT JOIN Cuverie.Produit pdt on infos.DomaineId = pdt.DomaineId AND infos.ProduitId = pdt.Id " +
                                 "LEFT JOIN GCComptaMat.Millesime mi on infos.DomaineId = mi.DomaineId AND infos.MillesimeId = mi.Id " +
                                 "JOIN Cuverie.Contenant ca on C.DomaineId = ca.DomaineId AND C.ContenantId = ca.Id " +
                                 "LEFT JOIN CFGIP.Tiers tiers on ca.DomaineId = tiers.DomaineId AND ca.FournisseurId = tiers.Id " +
                                 "LEFT JOIN CFGIP.VueFournisseur fourn on ca.DomaineId = fourn.DomaineId AND ca.FournisseurId = fourn.TiersId " +
                                 "LEFT JOIN Cuverie.TypeEcart typ on ec.TypeEcartId = typ.Id " +
                                 "LEFT JOIN Cuverie.StadeContenuMvt scm on C.DomaineId = scm.DomaineId AND C.Id = scm.ContenuId AND interv.Dt = scm.Dt " +
                                 "LEFT JOIN Cuverie.Stade st on scm.DomaineId = st.DomaineId AND scm.StadeId = st.Id " +
                                 "WHERE interv.Id = @Id AND interv.DomaineId = @DomaineId ORDER BY ca.Code ASC";

            // Rows start from the Ecart records of the intervention. VolSorti is the contenu's
            // initial quantity plus the écart quantity, so 1000 with an écart of -20 gives 980.
            // The query uses _champsSelectAvances without _jointuresAvancees and defines ec, typ,
            // fourn and st itself, so the fragment's aliases still resolve.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));
                    // @DATE ranks descriptions for the écart's contenu; the stade join matches the
                    // intervention date exactly.
                    command.SetParam("@DATE", result.Value);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are sorted by container code ascending.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableIntervention");
                    }
                }

                // Completion follows br, shared with the caller.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion Chargement des identifiants

            return dt;
        }
        #endregion

        #region Distillation
        #region Sucre

        /// <summary>
        /// Charger les informations des Donnees Sucre
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerDonneesSucre(Guid interventionId)
        {
            #region "Code d'accès aux données"

            // Value is set only after the session completes successfully, so on failure the caller
            // gets a result with no table assigned.
            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            // The internal loaders create their own result instead of taking the caller's br, so
            // their failures are reported only in the returned BusinessResult.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                // The query lists the additional product lines of any movement of the
                // intervention. The depot is an inner join and the lot a LEFT JOIN, so a line
                // without a lot still gives a row with a null NrLot.
                query.Append("SELECT S.Quantite, L.NrLot, D.Code AS DepotCode, D.Nom AS DepotLib ");
                query.Append("FROM Cuverie.MvtLotPdtAdditionnel S ");
                query.Append("INNER JOIN GCGestCom.Depot D ON S.DomaineId = D.DomaineId AND S.DepotId = D.Id ");
                query.Append("LEFT JOIN GCGestCom.Lot L ON S.DomaineId = L.DomaineId AND S.LotId=L.Id ");
                query.Append("INNER JOIN Cuverie.Mvt M ON S.DomaineId = M.DomaineId AND S.MvtId = M.Id ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId = @INTERVENTIONID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    // The domaine here comes from GCService.RenvoyerDomaine, while the public
                    // loaders above use CVInfos.RenvoyerDomaineId.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the four selected columns reach the table, which is named
                        // TableSucre.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableSucre");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // The table is handed out only on success; on failure the caller must rely on
                    // IsSuccess, not Value.
                    br.Value = dt;
                }

                #endregion "Validation du session"
            }
            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Charger les fonte sucre
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="dt">Date d'intervention</param>
        /// <returns>un BusinessResult<DataTable></returns>
        internal static BusinessResult<DataTable> ChargerDonneeFonteSucre(Guid interventionId, DateTime dt)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                // dt is already the name of the date argument, so the table is held in dt1.
                DataTable dt1 = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                // The query lists the base-wine side of a sugar melt. For each matching detail it
                // returns the contenu's product from the latest description up to @DATE, its
                // container and that container's depot, and the movement's additional products.
                query.Append("select P.Code AS VinCode, P.Libelle AS VinLib, D.Quantite AS VinVol, Depot.Code AS VinDepotCode, Depot.Nom AS VinDepotLib, ");
                query.Append("Con.Code AS VinCuve, SUM(L.Quantite) AS SucreVol, F.QuantiteFonteKgSucre AS SucreValeur, Ad.Code AS SucreCode, Ad.LibelleCourt AS SucreLib, Ad.UniteStockId AS SucreUnite ");
                query.Append("FROM Cuverie.Mvt M ");
                query.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId = I.DomaineId AND I.Id = M.InterventionId ");
                query.Append("INNER JOIN Cuverie.FonteSucre F ON M.DomaineId = F.DomaineId AND F.MvtId = M.Id ");
                query.Append("INNER JOIN Cuverie.MvtLotPdtAdditionnel L ON L.DomaineId = M.DomaineId AND L.MvtId = M.Id ");
                query.Append("INNER JOIN Cuverie.MvtDetail D ON F.DomaineId = D.DomaineId AND F.MvtId = D.MvtId ");
                query.Append("INNER JOIN Cuverie.MvtDetailContenu MC ON D.DomaineId = MC.DomaineId AND D.Id = MC.MvtDetailId ");
                query.Append("INNER JOIN Cuverie.Contenu C ON MC.DomaineId = C.DomaineId AND MC.ContenuId = C.Id ");
                // This is the same ranked description join as _jointurePourContenuDescription,
                // written inline: rank 1 by DtCreation descending among rows at or before @DATE.
                query.Append("INNER JOIN (");
                query.Append(" SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId,");
                query.Append(" infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, ");
                query.Append("RANK() OVER ");
                query.Append(" (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang ");
                query.Append(" FROM Cuverie.ContenuDescription AS infosDescription ");
                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE ");
                query.Append(" ) AS infos ON infos.DomaineId = C.DomaineId AND infos.rang = 1 AND infos.ContenuId = C.Id ");
                query.Append("INNER JOIN Cuverie.Produit P ON P.DomaineId = infos.DomaineId AND infos.ProduitId = P.Id ");
                query.Append("INNER JOIN Cuverie.Contenant Con ON Con.DomaineId = C.DomaineId AND Con.Id = C.ContenantId ");
                query.Append("INNER JOIN GCGestCom.Depot Depot ON Con.DomaineId = Depot.DomaineId AND Con.DepotId = Depot.Id ");
                query.Append("INNER JOIN Cuverie.PdtAdditionnel PdtAdd ON L.DomaineId = PdtAdd.DomaineId AND L.PdtAdditionnelId = PdtAdd.ProduitId ");
                query.Append("INNER JOIN GCGestCom.Produit Ad ON Ad.DomaineId = PdtAdd.DomaineId AND Ad.Id = PdtAdd.ProduitId ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId =@INTERVENTIONID AND MC.MomentMvtDetailContenuId = @APRES AND D.TypeMvtDetailId =@FSVBA ");
                // Grouping on wine, container, melt value and additional product sums the
                // quantities of that product's lots. Two lots of the same sugar of 5 and 7 give
                // SucreVol 12.
                query.Append("GROUP BY P.Code, P.Libelle,D.Quantite, Depot.Code, Depot.Nom, Con.Code, F.QuantiteFonteKgSucre, Ad.Code, Ad.LibelleCourt, Ad.UniteStockId ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    // The domaine is bound once and reused by both the outer filter and the inline
                    // description subquery.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("APRES", CommonCst.MomentMvtDetailContenuAvant);
                    // @DATE comes from the dt argument, not from DonnerDateIntervention, so the
                    // caller decides at which date descriptions are ranked.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", dt));
                    // Only details of the VinBase type are kept, which makes this the wine side;
                    // ChargerProduitObtenu reads the Liqueur side.
                    cmd.SetParam("FSVBA", CommonCst.TypeMvtDetail.VinBase);
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        dt1 = DataTableRules.ConvertDataReaderToDataTable(reader, "TableFonteSucre");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // dt1 is returned through Value only when the session completed.
                    br.Value = dt1;
                }

                #endregion "Validation du session"
            }

            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Charger les produits obtenus
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="dt">Date d'intervention</param>
        /// <returns>un BusinessResult<DataTable></returns>
        internal static BusinessResult<DataTable> ChargerProduitObtenu(Guid interventionId, DateTime dt)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt1 = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                // Each Liqueur detail of the melt movement at the result moment gives its product,
                // volume, container and depot. There is no Intervention join; the movement's
                // InterventionId is used directly.
                query.Append("select P.Code AS PdtCode, P.Libelle AS PdtLib,D.Quantite AS PtfVol, Depot.Code AS DepotCode, Depot.Nom AS DepotLib,Con.Code AS PdtObtenuCuve ");
                query.Append("FROM Cuverie.Mvt M ");
                query.Append("INNER JOIN Cuverie.FonteSucre F ON M.DomaineId = F.DomaineId AND F.MvtId = M.Id ");
                query.Append("INNER JOIN Cuverie.MvtDetail D ON F.DomaineId = D.DomaineId AND F.MvtId = D.MvtId ");
                query.Append("INNER JOIN Cuverie.MvtDetailContenu MC ON D.DomaineId = MC.DomaineId AND D.Id = MC.MvtDetailId ");
                query.Append("INNER JOIN Cuverie.Contenu C ON MC.DomaineId = C.DomaineId AND MC.ContenuId = C.Id ");
                // The inline ranked join keeps the latest description at or before @DATE for each
                // contenu.
                query.Append("INNER JOIN (");
                query.Append(" SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId,");
                query.Append(" infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, ");
                query.Append("RANK() OVER ");
                query.Append(" (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang ");
                query.Append(" FROM Cuverie.ContenuDescription AS infosDescription ");
                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE ");
                query.Append(" ) AS infos ON infos.DomaineId = C.DomaineId AND infos.rang = 1 AND infos.ContenuId = C.Id ");
                query.Append("INNER JOIN Cuverie.Produit P ON P.DomaineId = infos.DomaineId AND infos.ProduitId = P.Id ");
                query.Append("INNER JOIN Cuverie.Contenant Con ON Con.DomaineId = C.DomaineId AND Con.Id = C.ContenantId ");
                query.Append("INNER JOIN GCGestCom.Depot Depot ON Con.DomaineId = Depot.DomaineId AND Con.DepotId = Depot.Id ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId =@INTERVENTIONID AND MC.MomentMvtDetailContenuId = @APRES AND D.TypeMvtDetailId =@FSLIQ ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The result moment means the obtained product is described as it is after the
                    // movement.
                    cmd.SetParam("APRES", CommonCst.MomentMvtDetailContenuApres);
                    // As for the wine side, the ranking date is the dt argument supplied by the
                    // caller.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", dt));
                    // Liqueur details are the obtained-product lines of the melt.
                    cmd.SetParam("FSLIQ", CommonCst.TypeMvtDetail.Liqueur);
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The table is named TablePdtObtenu; an intervention without a sugar melt
                        // gives no rows.
                        dt1 = DataTableRules.ConvertDataReaderToDataTable(reader, "TablePdtObtenu");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // Value receives the table only when the session completed.
                    br.Value = dt1;
                }

                #endregion "Validation du session"
            }

            #endregion "Code d'accès aux données"

            return br;
        }
        #endregion

        #region Dégorgement

        /// <summary>
        /// Charger les informations des Donnees Degorgement
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <param name="dt">Date d'intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerDegorgement(Guid interventionId, DateTime dt)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt1 = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                // CTE1 gathers the detail lines of the dégorgement movement with depot, product
                // and container. PerteVol, CondiLib and the PdtGC columns are typed nulls, and
                // PerteVol is filled in C# after the read.
                query.Append("WITH CTE1(DomaineId, MvtId, PerteVol, DepotCode, DepotLib, NbBouteille, PdtCode, PdtLib, Contenant, Qt, TypeLigne, ");
                query.Append("CondiLib , PdtGccode, PdtGcLib, Rang )");
                query.Append("AS(SELECT M.DomaineId, M.Id, ");
                query.Append("CAST (Null as decimal) AS PerteVol, Depot.Code AS DepotCode ,Depot.Nom AS DepotLib,Det.NbBouteilles AS NbBouteille,P.Code AS PdtCode, ");
                query.Append("P.Libelle AS PdtLib, Con.Code AS Contenant,Det.Quantite AS Qt, Det.TypeMvtDetailId AS TypeLigne, ");
                query.Append("CAST (NULL AS VARCHAR) AS CondiLib, CAST (NULL AS VARCHAR) AS PdtGCCode, CAST (NULL AS VARCHAR) AS PdtGCLib ");
                // Rang orders the lines: @DGLOB → 1, the literal 'DGLOR' → 2, @DGLIQ → 3, @DGBVD →
                // 4, @DGRET → 5. Any other type gets a null Rang, which SQL Server sorts before 1
                // in ascending order.
                query.Append(",(CASE WHEN Det.TypeMvtDetailId ='DGLOR' THEN 2 ");
                query.Append("WHEN Det.TypeMvtDetailId =@DGLIQ THEN 3 ");
                query.Append("WHEN Det.TypeMvtDetailId =@DGLOB THEN 1 ");
                query.Append("WHEN Det.TypeMvtDetailId =@DGBVD THEN 4 ");
                query.Append("WHEN Det.TypeMvtDetailId =@DGRET THEN 5 ");
                query.Append("END) AS Rang ");
                query.Append("FROM Cuverie.Mvt M ");
                query.Append("INNER JOIN Cuverie.Degorgement D ON M.DomaineId = D.DomaineId AND M.Id = D.MvtId ");
                query.Append("INNER JOIN Cuverie.MvtDetail Det ON Det.DomaineId = D.DomaineId AND Det.MvtId = D.MvtId ");
                query.Append("INNER JOIN Cuverie.MvtDetailContenu MC ON D.DomaineId = MC.DomaineId AND Det.Id = MC.MvtDetailId ");
                query.Append("INNER JOIN Cuverie.Contenu C ON MC.DomaineId = C.DomaineId AND MC.ContenuId = C.Id ");
                // The shared ranked description join needs @DATE and @DOMAINEID, both bound below.
                query.Append(_jointurePourContenuDescription);
                query.Append("INNER JOIN Cuverie.Contenant Con ON Con.DomaineId = C.DomaineId AND Con.Id = C.ContenantId ");
                query.Append("INNER JOIN GCGestCom.Depot Depot ON Con.DomaineId = Depot.DomaineId AND Con.DepotId = Depot.Id ");
                query.Append("INNER JOIN Cuverie.Produit P ON infos.DomaineId = P.DomaineId AND infos.ProduitId = P.Id ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId =@INTERVENTIONID ");
                // Origin lot lines are read at the AVANT moment and every other type at APRES, so
                // the origin shows contents before the dégorgement and the others after it.
                query.Append("AND ((MC.MomentMvtDetailContenuId = @AVANT AND Det.TypeMvtDetailId =@DGLOR) ");
                query.Append("OR (MC.MomentMvtDetailContenuId = @APRES AND Det.TypeMvtDetailId <>@DGLOR))) ");
                query.Append("SELECT DomaineId, MvtId, PerteVol, DepotCode, DepotLib, NbBouteille, PdtCode, PdtLib, Contenant, Qt, TypeLigne,CondiLib , PdtGccode, PdtGcLib, Rang, ");
                // Mcr is 'O' when the TOP 1 additional product line of the movement has a
                // ContenuId. It is 'N' when there is no such line or the picked line has a null
                // ContenuId.
                query.Append("CASE WHEN (SELECT TOP 1 MvtLotPdtAdditionnel.ContenuId FROM  Cuverie.MvtLotPdtAdditionnel WHERE MvtLotPdtAdditionnel.DomaineId=CTE1.DomaineId AND MvtLotPdtAdditionnel.MvtId=CTE1.MvtId) IS NULL THEN 'N' ELSE 'O' END AS Mcr, ");
                // PresenceBvd and PresenceRetourDoseuse look at the whole CTE, not the current
                // row, so every row carries the same flag: 'O' as soon as any line has that type.
                query.Append("CASE WHEN (SELECT TOP 1 MvtId FROM  CTE1 WHERE TypeLigne = @DGBVD) IS NULL THEN 'N' ELSE 'O' END AS PresenceBvd,");
                query.Append("CASE WHEN (SELECT TOP 1 MvtId FROM  CTE1 WHERE TypeLigne = @DGRET) IS NULL THEN 'N' ELSE 'O' END AS PresenceRetourDoseuse ");
                query.Append("FROM CTE1 ORDER BY rang");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("AVANT", CommonCst.MomentMvtDetailContenuAvant);
                    cmd.SetParam("APRES", CommonCst.MomentMvtDetailContenuApres);
                    // The ranking date is the dt argument.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", dt));
                    // @DGLOR decides the moment split in the WHERE clause.
                    cmd.SetParam("DGLOR", TypeMvtDetailEnum.LotOrigine.GetDataValue());
                    cmd.SetParam("DGLOB", TypeMvtDetailEnum.LotObtenu.GetDataValue());
                    cmd.SetParam("DGLIQ", TypeMvtDetailEnum.DGLIQ.GetDataValue());
                    cmd.SetParam("DGBVD", TypeMvtDetailEnum.BVD.GetDataValue());
                    cmd.SetParam("DGRET", TypeMvtDetailEnum.RetourDoseuse.GetDataValue());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        dt1 = DataTableRules.ConvertDataReaderToDataTable(reader, "TableDegorment");
                    }
                }
                // Each row calls RecupererQtPerte again with the same intervention id, so every
                // row receives the same loss quantity. A table with no rows makes no call.
                foreach (DataRow item in dt1.Rows)
                {
                    BusinessResult<decimal> result = RecupererQtPerte(interventionId);
                    // Merging brings the lookup's outcome into br. Once br reports failure, the
                    // remaining rows keep their null PerteVol and the session is not completed.
                    br.Merge(result);

                    if (br.IsSuccess)
                    {
                        item.BeginEdit();

                        // The column named here must exist in dt1; the query's PerteVol
                        // placeholder provides it. When no loss is linked, 0 is written.
                        item[ImpressionInterventionLibelleColonne.DegorgementColonne.PerteVol] = result.Value;

                        // EndEdit closes the edit opened by BeginEdit on this row.
                        item.EndEdit();
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // The table, with its filled loss column, is returned only on success.
                    br.Value = dt1;
                }

                #endregion "Validation du session"
            }
            #endregion "Code d'accès aux données"

            return br;
        }
        #endregion
        #region Chaptalisation

        /// <summary>
        /// Charger les informations de la chaptalisation
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerChaptalisation(Guid interventionId)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                #region CodeSQL

                // Each row pairs one origin detail (Encours moment, Origine type) with one
                // destination detail (Resultat moment, Destination type) of the chaptalisation
                // movement, so 2 origins and 3 destinations give 6 rows. ContenuDescription is
                // joined without a date or rank, so each description row of either contenu adds
                // further rows.
                query.Append("SELECT C.ProduitId, C.TAVAvantChapta as TavAvantChapta, COO.Code as CodeContenantOrigine, PO.Libelle as LibProduitOrigine, C.TAVApresChapta as TavApresChapta, COD.Code as CodeContenantDestination, PD.Libelle as LibProduitDestination, MDO.Quantite as VolumeSorti, MDD.Quantite as VolumeEntre, ");
                // PresenceOperationsOrigines and PresenceOperationsDestinations are 'O' when the
                // intervention has at least one operation at the Encours or the Resultat moment
                // respectively.
                query.Append("CASE WHEN (SELECT TOP 1 Id FROM Cuverie.Operation OPORIGINE WHERE OPORIGINE.InterventionId = I.Id AND OPORIGINE.MomentOperationId = @MOMENTMVTDETAILAVANT AND OPORIGINE.DomaineId = I.DomaineId) IS NULL THEN 'N' ELSE 'O' END AS PresenceOperationsOrigines, ");
                query.Append("CASE WHEN (SELECT TOP 1 Id FROM Cuverie.Operation OPDEST WHERE OPDEST.InterventionId = I.Id AND OPDEST.MomentOperationId = @MOMENTMVTDETAILAPRES AND OPDEST.DomaineId = I.DomaineId) IS NULL THEN 'N' ELSE 'O' END AS PresenceOperationsDestinations, ");
                // PresenceSucreLiqueur is 'N' only when the movement has neither a Liqueur detail
                // nor any additional product line; either one is enough for 'O'.
                query.Append("CASE WHEN (SELECT TOP 1 TypeMvtDetailId FROM Cuverie.MvtDetail MDL WHERE MDL.MvtId = MVT.Id AND MDL.TypeMvtDetailId = @TYPEMVTDETAILIQUEUR AND MDL.DomaineId = MVT.DomaineId) IS NULL AND (SELECT TOP 1 MvtId FROM Cuverie.MvtLotPdtAdditionnel MVTPDTADD WHERE MVTPDTADD.MvtId = MVT.Id AND MVTPDTADD.DomaineId = MVT.DomaineId ) IS NULL THEN 'N' ELSE 'O' END AS PresenceSucreLiqueur ");
                query.Append("FROM Cuverie.Intervention I ");
                query.Append("INNER JOIN Cuverie.Mvt MVT ON MVT.InterventionId = I.Id AND MVT.DomaineId = I.DomaineId ");
                query.Append("INNER JOIN Cuverie.Chaptalisation C ON MVT.Id = C.MvtId AND C.DomaineId = MVT.DomaineId ");
                query.Append("INNER JOIN Cuverie.MvtDetail MDO ON MDO.MvtId = MVT.Id AND MDO.DomaineId = MVT.DomaineId ");
                query.Append("INNER JOIN Cuverie.MvtDetailContenu MDCO ON MDCO.MvtDetailId = MDO.Id AND MDCO.DomaineId = MDO.DomaineId ");
                query.Append("INNER JOIN Cuverie.Contenu CO ON MDCO.ContenuId = CO.Id AND CO.DomaineId = MDCO.DomaineId ");
                query.Append("INNER JOIN Cuverie.Contenant COO ON CO.ContenantId = COO.Id AND COO.DomaineId = CO.DomaineId ");
                query.Append("INNER JOIN Cuverie.ContenuDescription CDO ON CDO.ContenuId = CO.Id AND CDO.DomaineId = CO.DomaineId ");
                query.Append("LEFT OUTER JOIN Cuverie.Produit PO ON PO.Id = CDO.ProduitId AND PO.DomaineId = CDO.DomaineId ");
                query.Append("INNER JOIN Cuverie.MvtDetail MDD ON MDD.MvtId = MVT.Id AND MDD.DomaineId = MVT.DomaineId ");
                query.Append("INNER JOIN Cuverie.MvtDetailContenu MDCD ON MDCD.MvtDetailId = MDD.Id AND MDCD.DomaineId = MDD.DomaineId ");
                query.Append("INNER JOIN Cuverie.Contenu CD ON MDCD.ContenuId = CD.Id AND CD.DomaineId = MDCD.DomaineId ");
                query.Append("INNER JOIN Cuverie.Contenant COD ON CD.ContenantId = COD.Id AND CD.DomaineId = COD.DomaineId ");
                query.Append("INNER JOIN Cuverie.ContenuDescription CDD ON CDD.ContenuId = CD.Id AND CDD.DomaineId = CD.DomaineId ");
                query.Append("LEFT OUTER JOIN Cuverie.Produit PD ON PD.Id = CDD.ProduitId AND PD.DomaineId = CDD.DomaineId ");
                query.Append("WHERE I.Id = @INTERVENTIONID AND MDCO.MomentMvtDetailContenuId = @MOMENTMVTDETAILAVANT AND MDO.TypeMvtDetailId = @TYPEMVTDETAILORIGINE AND MDCD.MomentMvtDetailContenuId = @MOMENTMVTDETAILAPRES AND MDD.TypeMvtDetailId = @TYPEMVTDETAILDESTINATION AND I.DomaineId = @DOMAINEID ");
                #endregion CodeSQL
                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    // The domaine comes from GCService.RenvoyerDomaine, like the other internal
                    // loaders.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("@INTERVENTIONID", interventionId);
                    // The Encours value bound here serves both the origin filter and the
                    // origin-operations flag.
                    cmd.SetParam("@MOMENTMVTDETAILAVANT", MomentMvtDetailContenuEnum.Encours.GetDataValue());
                    cmd.SetParam("@TYPEMVTDETAILORIGINE", TypeMvtDetailEnum.Origine.GetDataValue());
                    // The Resultat value serves both the destination filter and the
                    // destination-operations flag.
                    cmd.SetParam("@MOMENTMVTDETAILAPRES", MomentMvtDetailContenuEnum.Resultat.GetDataValue());
                    cmd.SetParam("@TYPEMVTDETAILDESTINATION", TypeMvtDetailEnum.Destination.GetDataValue());
                    // The Liqueur type is used only by the PresenceSucreLiqueur test.
                    cmd.SetParam("@TYPEMVTDETAILIQUEUR", TypeMvtDetailEnum.Liqueur.GetDataValue());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableChaptalisation");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // Value receives the table only when the session completed.
                    br.Value = dt;
                }

                #endregion "Validation du session"
            }

            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Charger les informations des Sucre Liqueurs
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerSucreLiqueur(Guid interventionId)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                #region CodeSQL

                // The query lists the additional product lines of the intervention's movements
                // with lot, depot and product. All three are inner joins, so a line without a lot
                // is left out, unlike in ChargerDonneesSucre. LibLot is a typed null column.
                query.Append("SELECT lot.NrLot as CodeLot, lot.Id as LotId, D.Code as CodeDepot, D.Nom as LibDepot, MLPA.Quantite as Qte, P.LibelleCourt as LibProduit, P.UniteStockId as Unite,CAST(Null AS varchar) AS LibLot ");
                query.Append("FROM Cuverie.Intervention I ");
                query.Append("INNER JOIN Cuverie.Mvt MVT ON MVT.InterventionId = I.Id AND MVT.DomaineId = I.DomaineId ");
                query.Append("INNER JOIN Cuverie.MvtLotPdtAdditionnel MLPA ON MVT.Id = MLPA.MvtId AND MLPA.DomaineId = MVT.DomaineId ");
                query.Append("INNER JOIN Cuverie.PdtAdditionnel PA ON PA.ProduitId = MLPA.PdtAdditionnelId AND PA.DomaineId = MLPA.DomaineId ");
                query.Append("INNER JOIN GCGestCom.Lot lot ON lot.Id = MLPA.LotId AND lot.DomaineId = MLPA.DomaineId ");
                query.Append("INNER JOIN GCGestCom.Depot D ON D.Id = MLPA.DepotId AND D.DomaineId = MLPA.DomaineId ");
                query.Append("INNER JOIN GCGestCom.Produit P ON PA.ProduitId = P.Id AND P.DomaineId = PA.DomaineId ");
                query.Append("WHERE I.Id = @INTERVENTIONID AND I.DomaineId = @DOMAINEID ");
                #endregion CodeSQL

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("@INTERVENTIONID", interventionId);
                    // The domaine filters the intervention, and every join here also matches on
                    // DomaineId.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableSucreLiqueur");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // The table is exposed through Value only after a successful completion.
                    br.Value = dt;
                }

                #endregion "Validation du session"
            }

            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Récupère la quantité de perte liée d'un dégorgement
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec la quantité de perte</returns>
        private static BusinessResult<decimal> RecupererQtPerte(Guid interventionId)
        {
            #region "Code d'accès aux données"

            // The result defaults to 0 when no loss is linked, because q is replaced only when a
            // row is read.
            BusinessResult<decimal> br = new BusinessResult<decimal>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                decimal q = 0;

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                #region CodeSQL

                // The chain starts from the dégorgement movement MD of the intervention and finds
                // the Perte rows whose DegorgementId points at it. It then follows the loss
                // movement MP to its details and returns the Quantite of one of those details.
                query.Append("SELECT MT.Quantite FROM Cuverie.MvtDetail MT ");
                query.Append("INNER JOIN Cuverie.Mvt MP ON MP.DomaineId = MT.DomaineId AND MP.Id = MT.MvtId ");
                query.Append("INNER JOIN Cuverie.Perte P ON P.DomaineId = MP.DomaineId AND P.MvtId = MP.Id ");
                query.Append("INNER JOIN  Cuverie.Mvt MD ON MD.DomaineId = P.DomaineId AND MD.Id = P.DegorgementId ");
                query.Append("WHERE MD.DomaineId = @DOMAINEID AND MD.InterventionId =@INTERVENTIONID");
                #endregion CodeSQL

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, so with several loss details one quantity is
                        // kept, not their sum.
                        if (reader.Read())
                        {
                            // The quantity is read as a decimal from the Quantite column.
                            q = reader.GetValue<decimal>("Quantite");
                        }
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // Value gets the quantity only on success; ChargerDegorgement merges this
                    // result into its own before using it.
                    br.Value = q;
                }

                #endregion "Validation du session"
            }

            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Charger les MCR
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerMCR(Guid interventionId)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                #region CodeSQL
                // Each additional product line of the intervention's movements gives one row; Dose
                // is a typed null column. Lot is an inner join here, so lines without a lot are
                // left out, and the product is matched directly on PdtAdditionnelId.
                query.Append("SELECT P.LibelleCourt AS PdtLib,D.Code AS DepotCode, D.Nom AS DepotLib, S.Quantite AS Volume,P.UniteStockId AS UniteStockCode, L.NrLot AS NumLot, ");
                query.Append("CAST (NULL AS VARCHAR) AS Dose ");
                query.Append("FROM Cuverie.MvtLotPdtAdditionnel S ");
                query.Append("INNER JOIN GCGestCom.Depot D ON S.DomaineId = D.DomaineId AND S.DepotId = D.Id ");
                query.Append("INNER JOIN GCGestCom.Lot L ON S.DomaineId = L.DomaineId AND S.LotId=L.Id ");
                query.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = S.DomaineId AND S.PdtAdditionnelId = P.Id ");
                query.Append("INNER JOIN Cuverie.Mvt M ON S.DomaineId = M.DomaineId AND S.MvtId = M.Id ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId =@INTERVENTIONID");
                #endregion CodeSQL
                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The table is named TableMCR.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableMCR");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // Value is assigned only when the session completed.
                    br.Value = dt;
                }              
                #endregion "Validation du session"              
            }
            #endregion "Code d'accès aux données"

            return br;
        }

        /// <summary>
        /// Charger les matières sèches
        /// </summary>
        /// <param name="interventionId">ID Intervention</param>
        /// <returns>un BusinessResult avec le datatable chargé</returns>
        internal static BusinessResult<DataTable> ChargerMatiereSeche(Guid interventionId)
        {
            #region "Code d'accès aux données"

            BusinessResult<DataTable> br = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionInterventionDAL)))
            {
                #region "Déclaration des variables"

                DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

                #endregion "Déclaration des variables"

                #region "Création et exécution de la commande"

                StringBuilder query = new StringBuilder();

                #region CodeSQL
                // Dry materials are the DegorgementFourniture rows whose DegorgementId is a
                // movement of the intervention. The lot is optional, and rows are sorted by
                // product code.
                query.Append("SELECT P.Code AS PdtCode, P.LibelleCourt AS PdtLib, F.Qt, L.NrLot AS Lot,D.Code AS DepotCode,D.Nom AS DepotLib ");
                query.Append("FROM Cuverie.DegorgementFourniture F ");
                query.Append("INNER JOIN GCGestCom.Produit P ON F.DomaineId = P.DomaineId AND F.ProduitId = P.Id ");
                query.Append("INNER JOIN GCGestCom.Depot D ON F.DomaineId = D.DomaineId AND F.DepotId = D.Id ");
                query.Append("INNER JOIN Cuverie.Mvt M ON M.DomaineId = F.DomaineId AND F.DegorgementId = M.Id ");
                query.Append("LEFT JOIN GCGestCom.Lot L ON F.DomaineId = L.DomaineId AND F.LotId = L.Id ");
                query.Append("WHERE M.DomaineId = @DOMAINEID AND M.InterventionId =@INTERVENTIONID ");
                query.Append("ORDER BY P.Code ");
                #endregion CodeSQL
                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Quantities come from the fourniture's Qt column as stored; nothing is
                        // summed.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableMatiereSeche");
                    }
                }

                #endregion "Création et exécution de la commande"

                #region "Validation du session"

                if (br.IsSuccess)
                {
                    session.Complete();

                    // The table reaches the caller through Value only after a successful
                    // completion.
                    br.Value = dt;
                }                
                #endregion "Validation du session"               
            }
            #endregion "Code d'accès aux données"

            return br;
        }
        #endregion
        #endregion Distillation
        #endregion Méthodes publiques
    }
}
