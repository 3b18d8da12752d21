/*
 * Loads cuverie interventions from SQL Server, always filtered on the current domain id, and
 * returns them to callers either wrapped in a BusinessResult or through a BusinessResult passed in
 * by the caller. Filtered and lookup queries first collect intervention ids, then call
 * ChargerInterventionParId for each id. That method reads the header row and then adds places,
 * collaborators, providers, the movement or gap, and before/after operations, as the
 * InterventionInfosAChargerEnum flags allow. Every method opens a GCDataAccessSession bound to its
 * result and calls Complete only when that result is still successful. The Recuperer methods call
 * stored procedures and write "; "-joined container descriptions back onto an intervention.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    static internal partial class InterventionDAL
    {
        #region InterventionListe
        /// <summary>
        /// Returns a flattened InterventionListe row for one movement id, with Value left null when
        /// no movement of the current domain matches; its GC stock movement is then filled in by
        /// CompleterMvtStockGCPourUneInterventionListe.
        /// </summary>
        internal static BusinessResult<InterventionListe> ChargerInterventionListeParMouvementId(Guid mvtId)
        {
            BusinessResult<InterventionListe> br = new BusinessResult<InterventionListe>();
            br.Value = null;

            // The inner join keeps only movements that have an intervention; the left join on
            // MiseBt keeps movements that have no bottling row, whose mbt columns then read as
            // nulls.
            string sql = "SELECT " + DonnerChampsRequeteInterventionListe("interv", "m", "mbt") +
                         " FROM Cuverie.Mvt m " +
                         "INNER JOIN Cuverie.Intervention interv ON (interv.DomaineId = m.DomaineId) AND (interv.Id = m.InterventionId) " +
                         "LEFT OUTER JOIN Cuverie.MiseBt mbt on (mbt.DomaineId = m.DomaineId) AND (mbt.MvtId = m.Id) " +
                         "WHERE (m.DomaineId = @DOMAINEID) " +
                             "AND (m.Id = @ID) ";


            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = accessSession.CreateSqlCommand(sql))
                {
                    // The domain parameter name comes from the shared parameter definitions, so it
                    // matches the @DOMAINEID placeholder used in the text of these queries.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ID", mvtId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read; any extra rows the joins might return are
                        // ignored.
                        if (reader.Read())
                        {
                            br.Value = ChargerInterventionListeDepuisDataReader(reader);
                        }
                    }
                }

                //Chargement des mouvement GC
                br.Merge(CompleterMvtStockGCPourUneInterventionListe(br.Value));
                // The GC movement is loaded inside the same session, and Complete is called only
                // if both the row read and that merged load succeeded.
                if (br.IsSuccess)
                {
                    accessSession.Complete();
                }
            }

            return br;

        }


        /// <summary>
        /// Adds GC stock movement data to a list row, chosen by the movement type: entry-stock
        /// movements and bottling movements use different loaders, and any other type keeps an
        /// empty MvtStockGC.
        /// </summary>
        static BusinessResult CompleterMvtStockGCPourUneInterventionListe(InterventionListe interventionListe)
        {
            BusinessResult br = new BusinessResult();
            // A null row, such as a movement that was not found, is a success with nothing to
            // complete.
            if (interventionListe == null)
            {
                return br;
            }
            // An empty object is assigned first, so callers get a non-null MvtStockGC even when
            // there is no movement id, the type matches neither branch, or the load returns
            // nothing.
            interventionListe.MvtStockGC = new MvtStockGC();

            // MvtId is nullable, and .Value below is reached only after this check.
            if (interventionListe.MvtId != null)
            {
                // The type is compared without regard to case, so "es" and "ES" would take the
                // same branch if those were the stored codes.
                if (CuverieCst.TypeMvt.EntreeStock.Equals(interventionListe.TypeMvtId, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult<MvtStockGC> brEntreeStockGC = MvtStockGCDAL.ChargerMvtStockGCParEntreeStockId(interventionListe.MvtId.Value);
                    br.Merge(brEntreeStockGC);
                    // A failed or empty load still merges its errors into br but keeps the empty
                    // default object.
                    if (brEntreeStockGC.IsSuccess
                        && brEntreeStockGC.Value != null)
                    {
                        interventionListe.MvtStockGC = brEntreeStockGC.Value;
                    }
                }
                else if (CuverieCst.TypeMvt.MiseBt.Equals(interventionListe.TypeMvtId, StringComparison.OrdinalIgnoreCase))
                {
                    // Same pattern as the entry-stock branch, keyed by the bottling movement.
                    BusinessResult<MvtStockGC> brMiseBtGC = MvtStockGCDAL.ChargerMvtStockGCParMiseBtId(interventionListe.MvtId.Value);
                    br.Merge(brMiseBtGC);
                    if (brMiseBtGC.IsSuccess
                        && brMiseBtGC.Value != null)
                    {
                        interventionListe.MvtStockGC = brMiseBtGC.Value;
                    }
                }
            }

            return br;
        }
        #endregion


        #region Intervention

        #region charger ordonnée par date
        /// <summary>
        /// Shortcut that loads every intervention of the domain with no other criteria, sorted by
        /// date and then entry timestamp.
        /// </summary>
        internal static List<Intervention> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum interventionInfosACharger, BusinessResult br)
        {
            return ChargerInterventionsAvecFiltre(new InterventionLookupFilter { OrdonneeParDate = true }, interventionInfosACharger, br);
        }
        #endregion

        #region charger avec filtre
        /// <summary>
        /// Builds a dynamic query that selects matching intervention ids, then loads each one fully
        /// through ChargerInterventionParId with the requested flags; errors go into the caller's
        /// br.
        /// </summary>
        internal static List<Intervention> ChargerInterventionsAvecFiltre(InterventionLookupFilter filtre, InterventionInfosAChargerEnum interventionInfosACharger, BusinessResult br)
        {
            List<Intervention> listeIntervention = new List<Intervention>();
            List<Guid> listeInterventionIds = new List<Guid>();

            string sql;
            StringBuilder fromClause = new StringBuilder();
            StringBuilder whereClause;

            List<SqlParameter> listSqlParameters = new List<SqlParameter>();

            // When the filter has both containers and container groups, two SELECTs are joined
            // with UNION, so an intervention that matches either the container criteria or the
            // group criteria is returned once.
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Contenants) && !EnumerableHelper.IsNullOrEmpty(filtre.GroupesContenants))
            {
                sql = "SELECT DISTINCT interv.Id, interv.Dt, interv.DtHeureSaisie FROM Cuverie.Intervention interv {0} WHERE (interv.DomaineId = @DOMAINEID) {1} " +
                        "UNION " +
                        "SELECT DISTINCT interv.Id, interv.Dt, interv.DtHeureSaisie FROM Cuverie.Intervention interv {2} WHERE (interv.DomaineId = @DOMAINEID) {3}";

                // In the UNION form the ORDER BY is appended after the second SELECT, so it sorts
                // the combined result.
                if (filtre.OrdonneeParDate)
                {
                    sql += " ORDER BY interv.Dt ASC, interv.DtHeureSaisie ASC";
                }

                // The first half is built with both flags false and the second half with both
                // flags true; each call appends its joins to its own FROM builder but adds its
                // parameters to the one shared list.
                whereClause = ConstruireClauseWhereIntervention(filtre, fromClause, listSqlParameters, false, false);

                StringBuilder fromClauseGroupeCont = new StringBuilder();
                StringBuilder whereClauseGroupeCont = ConstruireClauseWhereIntervention(filtre, fromClauseGroupeCont, listSqlParameters, true, true);

                // The four placeholders are filled in order: FROM and WHERE of the container half,
                // then FROM and WHERE of the group half.
                sql = string.Format(CultureInfo.InvariantCulture, sql, fromClause, whereClause, fromClauseGroupeCont, whereClauseGroupeCont);
            }
            else
            {
                // Without the UNION, GROUP BY removes the duplicate ids that joins to several rows
                // per intervention would produce.
                sql = "SELECT interv.Id, interv.Dt, interv.DtHeureSaisie FROM Cuverie.Intervention interv {0} WHERE (interv.DomaineId = @DOMAINEID) {1} GROUP BY interv.Id, interv.Dt, interv.DtHeureSaisie";
                if (filtre.OrdonneeParDate)
                {
                    sql += " ORDER BY interv.Dt ASC, interv.DtHeureSaisie ASC";
                }

                // The third flag is true only when container groups are given, so a group-only
                // filter is handled by this single-query form.
                whereClause = ConstruireClauseWhereIntervention(filtre, fromClause, listSqlParameters, !EnumerableHelper.IsNullOrEmpty(filtre.GroupesContenants), true);

                sql = string.Format(CultureInfo.InvariantCulture, sql, fromClause, whereClause);
            }

            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = accessSession.CreateSqlCommand(sql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The parameters gathered while building the WHERE clauses are added after the
                    // domain parameter and before the list parameters filled below.
                    foreach (SqlParameter sqlParameter in listSqlParameters.ToArray())
                    {
                        command.Parameters.Add(sqlParameter);
                    }
                    //Rempli les tables temporaires 
                    AlimenterTablesTemporaires(filtre, command);

                    // The list parameters must be attached before execution, because the query
                    // text already refers to names such as @PRODUITSIDS when the matching filter
                    // is set.
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeInterventionIds.Add(reader.GetValue<Guid>("Id"));
                        }
                    }
                }

                //Chargement des origines et destination
                foreach (Guid interventionId in listeInterventionIds)
                {
                    // Each id is loaded within the same session and writes its errors into the
                    // caller's br.
                    Intervention intervention = ChargerInterventionParId(interventionId, interventionInfosACharger, br);
                    // An intervention is kept only while br is successful and InfosPrincipales is
                    // requested; without that flag every id is still loaded but the returned list
                    // stays empty.
                    if (br.IsSuccess && ((interventionInfosACharger & InterventionInfosAChargerEnum.InfosPrincipales) == InterventionInfosAChargerEnum.InfosPrincipales))
                    {
                        listeIntervention.Add(intervention);
                    }
                }

                // Complete depends on the shared br, so an error from an earlier call on the same
                // br also stops this commit.
                if (br.IsSuccess)
                {
                    accessSession.Complete();

                }
            }

            return listeIntervention;
        }

        /// <summary>
        /// Attaches one list parameter for each non-empty collection on the filter, with parameter
        /// names matching those placed in the query text.
        /// </summary>
        private static void AlimenterTablesTemporaires(InterventionLookupFilter filtre, DataAccessCommand command)
        {
            //Remplissage tables temporaires

            if (!EnumerableHelper.IsNullOrEmpty(filtre.Produits))
            {
                // The same helper and the same false argument are used for all nine collections;
                // only the source list and the parameter name change.
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Produits, command, "@PRODUITSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Contenants))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Contenants, command, "@CONTENANTSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.TypesOperations))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.TypesOperations, command, "@TYPEOPERATIONSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Materiels))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Materiels, command, "@MATERIELSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.ProduitsOenologiques))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProduitsOenologiques, command, "@PRDTOENOIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Prestataires))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Prestataires, command, "@PRESTATAIRESIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Collaborateurs))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Collaborateurs, command, "@COLLABORATEURSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.ModelesInterventions))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ModelesInterventions, command, "@MODELESINTERVENTIONSIDS", false);
            }
            if (!EnumerableHelper.IsNullOrEmpty(filtre.Millesimes))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Millesimes, command, "@MILLESIMESIDS", false);
            }
        }
        #endregion

        #region charger par Id
        /// <summary>
        /// Returns null when no intervention of the domain has this id. On each failure it returns
        /// the partly filled object early, without calling Complete.
        /// </summary>
        internal static Intervention ChargerInterventionParId(Guid interventionId, InterventionInfosAChargerEnum interventionInfosACharger, BusinessResult br)
        {

            Intervention value = null;
            Guid mvtId = Guid.Empty;

            // The left join adds the id of the linked movement when one exists, so an intervention
            // without a movement still returns one row.
            string sql = "SELECT interv.Id, interv.Nr, interv.Dt, interv.Heure, interv.SocieteId, interv.Observations, interv.ModeleInterventionId, interv.TypeMvtId, interv.DtHeureSaisie, interv.MvtComptaMatId, m.Id as mvtId " +
                            "FROM Cuverie.Intervention interv " +
                            "LEFT JOIN Cuverie.Mvt m ON (m.DomaineId = interv.DomaineId) AND (m.InterventionId = interv.Id) " +
                         "WHERE (interv.DomaineId=@DOMAINEID) " +
                             "AND (interv.Id = @ID) ";


            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = accessSession.CreateSqlCommand(sql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.Id.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            value = ChargerInterventionDepuisDataReader(reader);

                            // The movement id is read only when the intervention has a movement
                            // type; otherwise mvtId stays Guid.Empty, which later selects the gap
                            // path.
                            if (!StringHelper.IsNullOrEmpty(value.TypeMvtId))
                            {
                                mvtId = reader.GetValue<Guid>("mvtId");
                            }
                        }
                    }
                }

                // A failed header read returns at once, so no related lists are loaded.
                if (!br.IsSuccess)
                {
                    return value;
                }

                //Si une intervention est trouvée on charge la ou les listes de lieux
                if (value != null)
                {
                    //Chargement liste des lieux
                    List<Guid> lieuIds = ChargerListeLieuIdsParInterventionId(interventionId, br);
                    if (!br.IsSuccess)
                    {
                        return value;
                    }
                    // Places, collaborators and providers are appended to the collections already
                    // held by the loaded entity; each load stops the method if it fails.
                    value.Lieux.AddRange(lieuIds);


                    //Chargement des collaborateurs depuis la base et ajout à l'entité chargée
                    List<Guid> collaborateurIds = ChargerListeCollaborateurIdsParInterventionId(interventionId, br);
                    if (!br.IsSuccess)
                    {
                        return value;
                    }
                    value.Collaborateurs.AddRange(collaborateurIds);

                    //Chargement des prestataires depuis la base et ajout à l'entité chargée
                    List<Guid> prestatairesIds = ChargerListePrestataireIdsParInterventionId(interventionId, br);
                    if (!br.IsSuccess)
                    {
                        return value;
                    }
                    value.Prestataires.AddRange(prestatairesIds);

                    // An intervention with no movement id loads its gap (Ecart) in place of a
                    // movement.
                    if (GuidHelper.IsNullOrEmpty(mvtId))
                    {
                        //Chemin pour intervention sans mouvement (cas du métier vendange ou contrôle prélèvement)
                        value.Ecart = EcartDAL.ChargerEcartParInterventionId(value.Id, br);
                    }
                    else
                    {
                        // With InfosMouvementOuIntervention set, ChargerMouvement returns an
                        // Intervention that replaces value; in the other case only Apport-type
                        // movements load their details.
                        if ((interventionInfosACharger & InterventionInfosAChargerEnum.InfosMouvementOuIntervention) == InterventionInfosAChargerEnum.InfosMouvementOuIntervention)
                        {
                            //Chargement d'un mouvement ou d'une intervention
                            BusinessResult<Intervention> brChargementMvtIntervention = ChargerMouvement(value, mvtId);
                            br.Merge(brChargementMvtIntervention);
                            if (br.IsSuccess)
                            {
                                value = brChargementMvtIntervention.Value;
                            }
                            else
                            {
                                // On failure the object returned by ChargerMouvement is handed
                                // back, not the header loaded above.
                                return brChargementMvtIntervention.Value;
                            }

                        }
                        else
                        {
                            // The type is compared with == here, so it is case-sensitive, unlike
                            // the OrdinalIgnoreCase test in
                            // CompleterMvtStockGCPourUneInterventionListe.
                            if (value.TypeMvtId == CuverieCst.TypeMvt.Apport)
                            {
                                value.Apport = ChargerApportParId(mvtId, false, br);
                            }
                        }
                    }


                    // Chargement des opérations
                    if ((interventionInfosACharger & InterventionInfosAChargerEnum.OperationsAssociees) == InterventionInfosAChargerEnum.OperationsAssociees)
                    {
                        //Opérations associées
                        List<Operation> operationsAvantList = ChargerListeOperationsParInterventionId(value.Id, MomentOperationEnum.AvantMouvement, br);
                        // Operations before and after the movement are two separate queries, and
                        // they fill their own collections in that order.
                        if (!br.IsSuccess)
                        {
                            return value;
                        }
                        value.OperationsAvantMouvement.AddRange(operationsAvantList);

                        List<Operation> operationsApresList = ChargerListeOperationsParInterventionId(value.Id, MomentOperationEnum.ApresMouvement, br);
                        if (!br.IsSuccess)
                        {
                            return value;
                        }
                        value.OperationsApresMouvement.AddRange(operationsApresList);
                    }
                }

                // Reached only if no early return happened, so Complete runs only when every
                // requested part has loaded.
                if (br.IsSuccess)
                {
                    accessSession.Complete();
                }
            }

            return value;
        }
        #endregion

        #region charger par pdtAdditionnelId et lotId
        /// <summary>
        /// Finds the interventions whose movements use a given additional product, optionally
        /// narrowed to one lot, and loads each with main and movement information.
        /// </summary>
        internal static BusinessResult<List<Intervention>> ChargerInterventionsParPdtAdditionnelIdEtLotId(Guid pdtAdditionnelId, Guid? lotId)
        {
            BusinessResult<List<Intervention>> br = new BusinessResult<List<Intervention>>();
            List<Guid> listInterventionIds = new List<Guid>();
            List<Intervention> listIntervention = new List<Intervention>();
            string sql = "SELECT InterventionId FROM Cuverie.Mvt M " +
                            "INNER JOIN Cuverie.MvtLotPdtAdditionnel MLPA on MLPA.DomaineId = M.DomaineId AND MLPA.MvtId = M.Id " +
                         "WHERE (M.DomaineId=@DOMAINEID) AND (MLPA.PdtAdditionnelId = @PDTADDITIONNELID)";
            // A null lotId leaves the lot condition out, so every lot of the product matches.
            if (lotId != null)
            {
                sql += " AND (MLPA.LotId = @LOTID)";
            }
            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = accessSession.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("PDTADDITIONNELID", pdtAdditionnelId);
                    if (lotId != null)
                    {
                        command.SetParam("LOTID", lotId);
                    }
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listInterventionIds.Add(reader.GetValue<Guid>("InterventionId"));
                        }
                    }
                }
                // The detailed loads run only when the id query succeeded.
                if (br.IsSuccess)
                {
                    BusinessResult brIntervention = new BusinessResult();
                    //Chargement des interventions
                    foreach (Guid interventionId in listInterventionIds)
                    {
                        // A single brIntervention is used for every id and merged into br after
                        // each load.
                        Intervention intervention = ChargerInterventionParId(interventionId, InterventionInfosAChargerEnum.InfosPrincipales | InterventionInfosAChargerEnum.InfosMouvementOuIntervention, brIntervention);
                        br.Merge(brIntervention);
                        // Only interventions loaded while brIntervention is still successful are
                        // added; the list is returned in Value even when br holds errors.
                        if (brIntervention.IsSuccess)
                        {
                            listIntervention.Add(intervention);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    accessSession.Complete();
                }
            }
            br.Value = listIntervention;
            return br;
        }
        #endregion
        #endregion

       

        #region Description Contenant
        /// <summary>
        /// Runs the movement stored procedure and builds origin and destination text from its Code,
        /// Quantite and TypeMvtDetailId columns, using the unit settings in param and the current
        /// context language.
        /// </summary>
        internal static BusinessResult RecupererDescriptionsOriginesDestinationsPourMouvement(Intervention intervention, ParamUniteContenu param)
        {
            BusinessResult br = new BusinessResult();
            // The procedure gets the domain id and the intervention id as its parameters.
            const string storedProcedureName = "Cuverie.InterventionDonnerInfosContenantsMouvement";

            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = accessSession.CreateStoredProcCommand(storedProcedureName))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@InterventionId", intervention.Id));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        List<string> originesDescription = new List<string>();
                        List<string> destinationsDescription = new List<string>();
                        while (reader.Read())
                        {
                            string code = reader.GetStringValue("Code");
                            decimal quantite = reader.GetValue<decimal>("Quantite");
                            string typeMvtDetailId = reader.GetStringValue("TypeMvtDetailId");

                            // Five detail types count as origins and five as destinations; a row
                            // of any other type is skipped.
                            if (Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.Origine.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.OrigineDecharge.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.OrigineTiers.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.OrigineEcart.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.OrigineCommercial.GetDataValue()))
                            {
                                originesDescription.Add(InterventionRules.DonnerDescriptionContenantMouvement(code, quantite, param, ServiceContextBase.Current.Language));
                            }
                            else if (Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.Destination.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.DestinationReprise.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.DestinationPerte.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.DestinationTiers.GetDataValue()) ||
                                Object.Equals(typeMvtDetailId, TypeMvtDetailEnum.DestinationCommercial.GetDataValue()))
                            {
                                // Each row gives one formatted text from InterventionRules, so the
                                // list keeps the order in which the procedure returns the rows.
                                destinationsDescription.Add(InterventionRules.DonnerDescriptionContenantMouvement(code, quantite, param, ServiceContextBase.Current.Language));
                            }
                        }
                        // These are assigned inside the reader block, before br is checked; for
                        // example two origin rows with descriptions A and B give "A; B", and no
                        // rows give an empty string.
                        intervention.DescriptionOrigines = String.Join("; ", originesDescription);
                        intervention.DescriptionDestinations = String.Join("; ", destinationsDescription);
                    }
                }

                if (br.IsSuccess)
                {
                    accessSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Builds the origin text for an intervention from the Code column of the operations stored
        /// procedure, with no quantity or unit formatting.
        /// </summary>
        internal static BusinessResult RecupererDescriptionsOriginesPourOperation(Intervention intervention)
        {
            BusinessResult br = new BusinessResult();
            const string storedProcedureName = "Cuverie.InterventionDonnerInfosContenantsOperations";

            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                List<string> originesDescription = new List<string>();
                using (DataAccessCommand command = accessSession.CreateStoredProcCommand(storedProcedureName))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@InterventionId", intervention.Id));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            originesDescription.Add(reader.GetStringValue("Code"));
                        }
                    }
                }

                // The joined codes are written only when the session succeeded, so on error the
                // intervention keeps its previous DescriptionOrigines.
                if (br.IsSuccess)
                {
                    intervention.DescriptionOrigines = String.Join("; ", originesDescription);
                    accessSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Same as the movement version but for gaps: every row returned counts as an origin,
        /// formatted with its quantity, and no destinations are set.
        /// </summary>
        internal static BusinessResult RecupererDescriptionsOriginesPourEcart(Intervention intervention, ParamUniteContenu param)
        {
            BusinessResult br = new BusinessResult();
            const string storedProcedureName = "Cuverie.InterventionDonnerInfosContenantsEcarts";

            using (GCDataAccessSession accessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                List<string> originesDescription = new List<string>();
                using (DataAccessCommand command = accessSession.CreateStoredProcCommand(storedProcedureName))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@InterventionId", intervention.Id));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string code = reader.GetStringValue("Code");
                            decimal quantite = reader.GetValue<decimal>("Quantite");
                            // Formatting uses the same rule and language source as movement
                            // origins, so gap and movement texts look the same.
                            originesDescription.Add(InterventionRules.DonnerDescriptionContenantMouvement(code, quantite, param, ServiceContextBase.Current.Language));
                        }
                    }
                }

                // As with operations, DescriptionOrigines changes only when br is still
                // successful.
                if (br.IsSuccess)
                {
                    intervention.DescriptionOrigines = String.Join("; ", originesDescription);
                    accessSession.Complete();
                }
            }

            return br;
        }


        #endregion
    }
}
