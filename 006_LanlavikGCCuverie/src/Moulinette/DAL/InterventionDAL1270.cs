/*
 * Reads interventions and their linked rows from SQL Server and rebuilds each one as an
 * Intervention1270 graph: places, collaborators, providers, the écart or typed movement, and
 * operations with their details and contents. ChargerInterventionsAvecFiltre first builds a
 * dynamic id query from an InterventionLookupFilter1270 through the ConstruireClauseWhere
 * builders, then reloads each id through ChargerInterventionParId. That method fans out to one
 * loader per child table and, for movements, dispatches on TypeMvtId in ChargerMouvement, which in
 * turn uses ChargerListeMvtDetailsParMouvementId. Every query written here is scoped by the domain
 * returned by CVInfos.RenvoyerDomaineId. Loaders taking a BusinessResult record SQL errors into it
 * and each later step checks IsSuccess, so a failure returns a partly filled object, while loaders
 * returning BusinessResult<T> run in a GCDataAccessSession and are merged into the caller's
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Moulinette;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Classe de chargement des interventions.
    /// </summary>
    public static class InterventionDAL1270
    {
        /// <summary>
        /// Charger la liste des interventions sous forme light
        /// </summary>
        /// <param name="interventionInfosACharger">informations à charger</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Liste des interventions chargées</returns>       
        public static List<Intervention1270> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 interventionInfosACharger, BusinessResult br)
        {
            // Builds a filter whose only set property is OrdonneeParDate, so the ids come back
            // sorted by Dt then DtHeureSaisie; every other filter property keeps its default
            // value, and each id is then fully loaded with the same flags and the same br.
            return ChargerInterventionsAvecFiltre(new InterventionLookupFilter1270 { OrdonneeParDate = true }, interventionInfosACharger, br);
        }
        
        /// <summary>
        /// Charge une liste d'interventions avec applique un filtre
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="interventionInfosACharger">flags permettant de spécifier les informations à charger</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Liste des interventions chargées</returns>
        public static List<Intervention1270> ChargerInterventionsAvecFiltre(InterventionLookupFilter1270 filtre, InterventionInfosAChargerEnum1270 interventionInfosACharger, BusinessResult br)
        {
            // Only filtre is checked up front; br is read later through br.IsSuccess in the reload
            // loop, so callers must pass a non-null result as well.
            Requires.NotNull(filtre, "filtre");

            // listeInterventions is the returned value; ids collects only the matching Id values
            // from the first query, so the connection used for that query is disposed before any
            // per-intervention load opens its own connections.
            List<Intervention1270> listeInterventions = new List<Intervention1270>();
            List<Guid> ids = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                string commandeSQL;

                // Despite its name, this builder receives the JOIN text, because it is passed as
                // the jointure argument, and it fills placeholder {0}; the builder returned by
                // ConstruireClauseWhereIntervention holds the AND conditions and fills {1}.
                StringBuilder whereClause = new StringBuilder();
                StringBuilder whereClause2 = null;
                // Shared by every builder call: scalar parameters such as @TYPEMVT0, @DTDEBUT or
                // @CONTENANTID0 are appended here and copied onto the command once the text is
                // final. SQL Server rejects a parameter name declared twice, which is why the two
                // builder calls of the UNION case split the work through affecterParam.
                List<SqlParameter> parametresSQL = new List<SqlParameter>();
                
                // Both a Contenants list and a GroupesContenants list are set: the query becomes a
                // UNION of two id selections, the first restricted by Contenants and the second by
                // GroupesContenants, so an intervention matching either one is returned. The other
                // filters appear in both halves under the same parameter names, and UNION also
                // removes rows returned by both halves.
                if (filtre.Contenants.IsNullOrEmpty() == false && filtre.GroupesContenants.IsNullOrEmpty() == false)
                {
                    commandeSQL = "SELECT DISTINCT interv.Id, interv.Dt, interv.DtHeureSaisie " +
                                    "FROM Cuverie.Intervention interv {0} " +
                                    "WHERE (interv.DomaineId = @DOMAINEID) {1} " +
                                    "UNION " +
                                    "SELECT DISTINCT interv.Id, interv.Dt, interv.DtHeureSaisie " +
                                    "FROM Cuverie.Intervention interv {2} " +
                                    "WHERE (interv.DomaineId = @DOMAINEID) {3}";

                    // The ORDER BY is appended after the second SELECT, so it sorts the combined
                    // UNION result rather than a single half.
                    if (filtre.OrdonneeParDate)
                    {
                        commandeSQL += " ORDER BY interv.Dt ASC, interv.DtHeureSaisie ASC";
                    }

                    // First half: gererGroupe false applies the Contenants filter and skips the
                    // group filter; affecterParam false keeps the shared scalar parameters out of
                    // the list, except the @CONTENANTIDn ones, which the Contenants sub-builder
                    // adds in every case.
                    whereClause2 = ConstruireClauseWhereIntervention(filtre, whereClause, parametresSQL, false, false);

                    // Second set of joins for the second SELECT: each half has its own FROM
                    // clause, so the join text built from the filter must appear in both, and
                    // reusing the first builder would mix the two halves.
                    StringBuilder jointure2 = new StringBuilder();
                    // Second branch: group filter with affecterParam true. The tank sub-builder
                    // adds its parameters whatever affecterParam says, but it runs only in the
                    // first branch. The type-ecart parameters are added only when affecterParam
                    // is true, so each parameter name appears once in parametresSQL.
                    StringBuilder whereClause4 = ConstruireClauseWhereIntervention(filtre, jointure2, parametresSQL, true, true);

                    // Fills {0} to {3} in order: joins and conditions of the first half, then
                    // joins and conditions of the second. Example with one contenant and one
                    // group: {1} holds the @CONTENANTID0 test, {3} holds the @GROUPECONTENANTSID0
                    // test, and both halves keep the @DOMAINEID condition.
                    commandeSQL = string.Format(CultureInfo.InvariantCulture, commandeSQL, whereClause, whereClause2, jointure2, whereClause4);
                }
                else
                {
                    // Single SELECT: the GROUP BY on the three selected columns collapses
                    // duplicate rows created by the INNER JOINs. For example, an intervention
                    // linked to two collaborators that are both in the Collaborateurs filter joins
                    // twice through IntervColla and would otherwise be returned twice.
                    commandeSQL = "SELECT interv.Id, interv.Dt, interv.DtHeureSaisie " +
                                    "FROM Cuverie.Intervention interv {0} " +
                                    "WHERE (interv.DomaineId = @DOMAINEID) {1} " +
                                    "GROUP BY interv.Id, interv.Dt, interv.DtHeureSaisie";

                    // Same ordering as the UNION case: by intervention date first, then by entry
                    // date-time to order interventions that share a date.
                    if (filtre.OrdonneeParDate)
                    {
                        commandeSQL += " ORDER BY interv.Dt ASC, interv.DtHeureSaisie ASC";
                    }


                    // Here at most one of Contenants and GroupesContenants is non-empty.
                    // gererGroupe is true exactly when groups are given, so the group filter runs
                    // in that case and the Contenants filter otherwise; affecterParam is true
                    // because this single call must add every parameter itself.
                    whereClause2 = ConstruireClauseWhereIntervention(filtre, whereClause, parametresSQL, !filtre.GroupesContenants.IsNullOrEmpty(), true);
                    commandeSQL = string.Format(CultureInfo.InvariantCulture, commandeSQL, whereClause, whereClause2);
                }

                // The command is created from the final text, and parameters are attached
                // afterwards; their order does not matter because SqlCommand binds parameters by
                // name.
                using (SqlCommand command = connexion.CreateSqlCommand(commandeSQL))
                {
                    try
                    {
                        // The domain parameter is added here rather than by the builders, so
                        // @DOMAINEID is declared once even though the UNION text references it in
                        // both halves.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.AddRange(parametresSQL.ToArray());

                        // Adds a table parameter for each non-empty list of the filter; it must
                        // run after the command is created and before ExecuteReader, since the
                        // join text refers to those parameters by name.
                        AlimenterTablesTemporaires(filtre, command);

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            // Only Id is kept; Dt and DtHeureSaisie are selected so that DISTINCT,
                            // GROUP BY and ORDER BY can use them, and the order of ids here
                            // becomes the order of the returned list.
                            while (dataReader.Read())
                            {
                                ids.Add(DataReaderHelper.GetValue<Guid>(dataReader, "Id"));
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        // SQL errors are recorded into br instead of being thrown; ids then holds
                        // whatever rows were read before the failure.
                        GcSqlExceptionHandler1270.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Each id is reloaded with its own connections. The same br is shared, so once a load
            // fails every later ChargerInterventionParId call still runs its header query, then
            // returns early, and nothing more is added; the loop itself does not stop.
            foreach (Guid id in ids)
            {
                // On recharge au cas par cas pour ne pas encombrer la transaction et gérer le cas des interventions d'appli mobile 
                Intervention1270 intervention = ChargerInterventionParId(id, interventionInfosACharger, br);
                // The Intervention flag gates inclusion: without it the loads still run but the
                // method returns an empty list. With it, for example Intervention combined with
                // Operation, each successfully loaded intervention is added in the order of the id
                // query.
                if (br.IsSuccess && ((interventionInfosACharger & InterventionInfosAChargerEnum1270.Intervention) == InterventionInfosAChargerEnum1270.Intervention))
                {
                    listeInterventions.Add(intervention);
                }
            }
            return listeInterventions;
        }

        #region Méthodes privées

        private static void AlimenterTablesTemporaires(InterventionLookupFilter1270 filtre, SqlCommand command)
        {
            if (filtre.Produits.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Produits, command, "@PRODUITSIDS");
            }
            if (filtre.Contenants.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Contenants, command, "@CONTENANTSIDS");
            }
            if (filtre.TypesOperations.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.TypesOperations, command, "@TYPEOPERATIONSIDS");
            }
            if (filtre.Materiels.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Materiels, command, "@MATERIELSIDS");
            }
            if (filtre.ProduitsOenologiques.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProduitsOenologiques, command, "@PRDTOENOIDS");
            }
            if (filtre.Prestataires.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Prestataires, command, "@PRESTATAIRESIDS");
            }
            if (filtre.Collaborateurs.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Collaborateurs, command, "@COLLABORATEURSIDS");
            }
            if (filtre.ModelesInterventions.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ModelesInterventions, command, "@MODELESINTERVENTIONSIDS");
            }
            if (filtre.Millesimes.IsNullOrEmpty() == false)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Millesimes, command, "@MILLESIMESIDS");
            }
        }
        #endregion

        #region Chargement intervention

        /// <summary>
        /// Charger une intervention à partir de son Guid
        /// </summary>
        /// <param name="interventionId">Guid de l'intervention</param>
        /// <param name="interventionInfosACharger">flags permettant de spécifier les informations à charger</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>L'intervention chargée</returns>
        public static Intervention1270 ChargerInterventionParId(Guid interventionId, InterventionInfosAChargerEnum1270 interventionInfosACharger, BusinessResult br)
        {
            // br is required because every loader below writes its errors into it and each step is
            // gated on br.IsSuccess.
            Requires.NotNull(br, "br");

            Intervention1270 intervention = null;
            // Stays Guid.Empty unless the intervention has a TypeMvtId and a Mvt row joined; the
            // later branch uses that emptiness to choose between écart loading and movement
            // loading.
            Guid mvtId = Guid.Empty;

            using (Connect connexion = new Connect())
            {
                // The LEFT JOIN keeps interventions without a Mvt row, in which case m.Id is NULL;
                // if several Mvt rows exist for one intervention only the first row read is used.
                const string COMMANDE_SQL = "SELECT interv.Id, interv.Nr, interv.Dt, interv.Heure, interv.SocieteId, interv.Observations, interv.ModeleInterventionId, interv.TypeMvtId, interv.DtHeureSaisie," +
                                                    " interv.MvtComptaMatId, m.Id as mvtId " +
                                            "FROM Cuverie.Intervention interv " +
                                            "LEFT JOIN Cuverie.Mvt m ON (m.DomaineId = interv.DomaineId) AND (m.InterventionId = interv.Id) " +
                                            "WHERE (interv.DomaineId=@DOMAINEID) AND (interv.Id = @ID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Intervention.Id.ParameterName, interventionId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            // At most one row is read; when none matches, intervention stays null
                            // and is returned as null below.
                            if (dataReader.Read())
                            {
                                intervention = ChargerInterventionDepuisDataReader(dataReader);
                                // mvtId is read only when TypeMvtId is set, so an intervention
                                // without a movement type keeps Guid.Empty even if a Mvt row
                                // joined.
                                if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
                                {
                                    mvtId = DataReaderHelper.GetValue<Guid>(dataReader, "mvtId");                                    
                                }
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler1270.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Stops before the child loads when the header query failed or found nothing,
            // returning null in the latter case.
            if (!br.IsSuccess || intervention == null)
            {
                return intervention;
            }

            // The three link tables are loaded in a fixed order, places then collaborators then
            // providers, each through its own connection; a failure returns the intervention with
            // only the earlier lists filled.
            List<Guid> listeLieuIds = ChargerListeLieuIdsParInterventionId(interventionId, br);
            if (!br.IsSuccess)
            {
                return intervention;
            }

            intervention.Lieux.AddRange(listeLieuIds);

            List<Guid> listeCollaborateurId = ChargerListeCollaborateurIdsParInterventionId(interventionId, br);
            if (!br.IsSuccess)
            {
                return intervention;
            }

            intervention.Collaborateurs.AddRange(listeCollaborateurId);

            List<Guid> listePrestataireId = ChargerListePrestataireIdsParInterventionId(interventionId, br);
            if (!br.IsSuccess)
            {
                return intervention;
            }

            intervention.Prestataires.AddRange(listePrestataireId);

            // Movement choice: no movement id leads to the écart loader; a movement id with the
            // Mouvement flag loads the full typed movement; without the flag only an Apport header
            // is attached and other types get nothing. Example: TypeMvtId equal to the Apport code
            // and flags equal to Intervention give an Apport without destinations or
            // LotsVendanges.
            if (mvtId.IsNullOrEmpty())
            {
                // Si l'id du mouvement est vide, c'est que l'intervention est de type EcartContenant (operation cote web) ou EcartProduit (Push mobile)
                intervention.Ecart = EcartDAL1270.ChargerEcartParInterventionId(intervention.Id, br);
            }
            else if ((interventionInfosACharger & InterventionInfosAChargerEnum1270.Mouvement) == InterventionInfosAChargerEnum1270.Mouvement)
            {
                // ChargerMouvement builds its own BusinessResult; merging copies its errors into
                // br so the caller and later steps see them.
                BusinessResult<Intervention1270> resultatChargeMvt = ChargerMouvement(intervention, mvtId);
                br.Merge(resultatChargeMvt);
                // resultatChargeMvt.Value is the same object as intervention, since
                // ChargerMouvement stores it and only sets its properties, so both branches return
                // the instance loaded above; the failure branch merely skips the operation loads.
                if (br.IsSuccess)
                {
                    intervention = resultatChargeMvt.Value;
                }
                else
                {
                    return resultatChargeMvt.Value;
                }
            }
            else if (string.Equals(intervention.TypeMvtId, CuverieCst.TypeMvt.Apport,StringComparison.OrdinalIgnoreCase))
            {
                // chargerDetails false: only the Cuverie.Apport row is read, without destinations
                // or LotsVendanges.
                intervention.Apport = ChargerApportParId(mvtId, false, br);
            }


            // Operations load only when the Operation flag is set, the before-movement list first,
            // then the after-movement list; a failure on the first skips the second.
            if ((interventionInfosACharger & InterventionInfosAChargerEnum1270.Operation) == InterventionInfosAChargerEnum1270.Operation)
            {
                List<Operation1270> operationAvant = ChargerListeOperationsParInterventionId(intervention.Id, MomentOperationEnum1270.Avant, br);
                if (!br.IsSuccess)
                {
                    return intervention;
                }
                intervention.OperationsAvantMouvement.AddRange(operationAvant);

                List<Operation1270> operationApres = ChargerListeOperationsParInterventionId(intervention.Id, MomentOperationEnum1270.Apres, br);
                if (!br.IsSuccess)
                {
                    return intervention;
                }
                intervention.OperationsApresMouvement.AddRange(operationApres);
            }

            return intervention;
        }

        /// <summary>
        /// Charger la liste des Operations d'une intervention à partir de son Guid
        /// </summary>
        /// <param name="interventionId">Guid de l'intervention</param>
        /// <param name="momentOperation">Moment de l'operation (avant/apres)</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>La liste des operations charge</returns>
        private static List<Operation1270> ChargerListeOperationsParInterventionId(Guid interventionId, MomentOperationEnum1270 momentOperation, BusinessResult br)
        {
            List<Operation1270> listeOperations = new List<Operation1270>();

            using (Connect connexion = new Connect())
            {
                // Each call selects the operations of one moment; ChargerInterventionParId calls
                // it twice, with Avant and with Apres, and MomentOperationId is compared with the
                // enum value produced by GetDataValue.
                const string COMMANDE_SQL = "SELECT Id, TypeOperationId, MaterielId, LotId, PdtOenoId, Observations, Dt, Heure, QuantitePerte," +
                                             " JustificationOperationId, DepotDestockageId " +
                                            "FROM Cuverie.Operation " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) AND (MomentOperationId = @MOMENTOPERATIONID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Operation.InterventionId.ParameterName, interventionId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Operation.MomentOperationId.ParameterName, momentOperation.GetDataValue()));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Operation1270 operation = ChargerOperationDepuisDataReader(dataReader);
                                listeOperations.Add(operation);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Child lists are loaded per operation, collaborators then details, each with its own
            // connection; the first failure breaks the loop, so later operations are returned
            // without children.
            if (br.IsSuccess)
            {
                foreach (Operation1270 operation in listeOperations)
                {
                    List<Guid> listeCollaborateurIds = ChargerListeCollaborateurIdsParOperationId(operation.Id, br);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                    operation.Collaborateurs.AddRange(listeCollaborateurIds);

                    List<OpeDetail1270> listeOpeDetails = ChargerListeOpeDetailsParOperationId(operation.Id, br);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                    operation.Details.AddRange(listeOpeDetails);
                }
            }

            return listeOperations;
        }

        private static List<Guid> ChargerListeCollaborateurIdsParOperationId(Guid operationId, BusinessResult br)
        {
            List<Guid> listeCollaborateurs = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                // Returns the collaborator ids linked to one operation, in the order the server
                // yields them; an empty list means either no link row or an SQL error recorded in
                // br.
                const string COMMANDE_SQL = "SELECT OperationId, CollaborateurId " +
                                            "FROM Cuverie.OperationColla " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.OperationColla.OperationId.ParameterName, operationId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid collaborateurId = DataReaderHelper.GetValue<Guid>(dataReader, "CollaborateurId");
                                listeCollaborateurs.Add(collaborateurId);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            return listeCollaborateurs;
        }

        /// <summary>
        /// Charger un operation à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>L'operation chargé du DataReader</returns>
        internal static Operation1270 ChargerOperationDepuisDataReader(SqlDataReader dataReader)
        {
            // Maps Cuverie.Operation columns onto the object; the DepotDestockageId column feeds
            // LieuDestockageId, and nullable columns are read into nullable properties with
            // GetNullableValue.
            Operation1270 operation = new Operation1270
                {
                    Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"),
                    Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure"),
                    Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                    JustificationOperationId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "JustificationOperationId"),
                    LieuDestockageId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DepotDestockageId"),
                    LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId"),
                    MaterielId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MaterielId"),
                    Observations = DataReaderHelper.GetStringValue(dataReader, "Observations"),
                    PdtOenoId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "PdtOenoId"),
                    QuantitePerte = DataReaderHelper.GetNullableValue<double>(dataReader, "QuantitePerte"),
                    TypeOperationId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeOperationId")
                };

            return operation;
        }

        /// <summary>
        /// Charger une liste de OpeDetail1270 à partir de l'id d'une operation
        /// </summary>
        /// <param name="operationId">guid de l'operation</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Liste des OpeDetail1270 chargé</returns>
        private static List<OpeDetail1270> ChargerListeOpeDetailsParOperationId(Guid operationId, BusinessResult br)
        {
            List<OpeDetail1270> listeOpeDetail = new List<OpeDetail1270>();

            using (Connect connexion = new Connect())
            {
                // Details of one operation; collaborators and contents are filled afterwards by
                // separate queries, so the reader only maps the scalar columns.
                const string COMMANDE_SQL = "SELECT Id, GroupeContenantsId, Dose, Quantite, Observations " +
                                            "FROM Cuverie.OpeDetail " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.OpeDetail.OperationId.ParameterName, operationId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                OpeDetail1270 opeDetail = ChargerOpeDetailDepuisDataReader(dataReader);
                                listeOpeDetail.Add(opeDetail);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Contents are linked before collaborators, and each pass runs only if details exist
            // and no earlier step failed; an empty detail list skips both extra queries.
            if (br.IsSuccess && listeOpeDetail.Count > 0)
            {
                AssocierOpeDetailsEtContenus(listeOpeDetail, br);
            }

            if (br.IsSuccess && listeOpeDetail.Count > 0)
            {
                AssocierOpeDetailsEtCollaborateurs(listeOpeDetail, br);
            }
            return listeOpeDetail;
        }

        private static void AssocierOpeDetailsEtCollaborateurs(List<OpeDetail1270> listeOpeDetails, BusinessResult br)
        {
            // One query per detail; the first failure stops the loop and leaves the remaining
            // details without collaborators.
            foreach (OpeDetail1270 opeDetail in listeOpeDetails)
            {
                List<Guid> collaborateurIds = ChargerListeCollaborateurIdsParOpeDetailId(opeDetail.Id, br);
                if (!br.IsSuccess)
                {
                    break;
                }

                opeDetail.Collaborateurs.AddRange(collaborateurIds);
            }
        }

        private static List<Guid> ChargerListeCollaborateurIdsParOpeDetailId(Guid opeDetailId, BusinessResult br)
        {
            // Same shape as the operation-level collaborator loader, keyed by OpeDetailId on
            // Cuverie.OpeDetailColla and returning ids in server order.
            List<Guid> listeCollaborateurs = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT OpeDetailId, CollaborateurId " +
                                            "FROM Cuverie.OpeDetailColla " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId = @OPEDETAILID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.OpeDetailColla.OpeDetailId.ParameterName, opeDetailId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid collaborateurId = DataReaderHelper.GetValue<Guid>(dataReader, "CollaborateurId");
                                listeCollaborateurs.Add(collaborateurId);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            return listeCollaborateurs;
        }

        /// <summary>
        /// Associer les contenus aux contenants
        /// </summary>
        /// <param name="listeOpeDetails">Liste des OpeDetail</param>
        /// <param name="br">Résultat du traitment</param>
        private static void AssocierOpeDetailsEtContenus(List<OpeDetail1270> listeOpeDetails, BusinessResult br)
        {
            // One connection and one command serve every detail of the list; only the parameter
            // collection changes between iterations.
            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT ContenuId " +
                                            "FROM Cuverie.OpeDetailContenu " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId = @OPEDETAILID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    connexion.Open();

                    try
                    {
                        // The loop runs inside the try, so an SqlException on one detail ends the
                        // whole loop and later details keep their contents unset.
                        foreach (OpeDetail1270 opeDetail in listeOpeDetails)
                        {
                            //// On recherche les contenus dont l'opedetailcontenu correspond à l'opedetail en cours
                            command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.OpeDetailContenu.OpeDetailId.ParameterName, opeDetail.Id));

                            using (SqlDataReader dataReader = command.ExecuteReader())
                            {
                                // A detail with a GroupeContenantsId collects every returned
                                // content; a detail without one keeps only the first row and stops
                                // reading, so further rows for it are ignored.
                                while (dataReader.Read())
                                {
                                    Guid contenuId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenuId");
                                    ////Si on est dans un groupe de contenants
                                    if (!opeDetail.GroupeContenantsId.IsNullOrEmpty())
                                    {
                                        opeDetail.ContenusDuGroupe.Add(contenuId);
                                    }
                                    else
                                    {
                                        opeDetail.ContenuId = contenuId;
                                        break;
                                    }
                                }
                            }
                            // Clearing lets the next iteration add @DOMAINEID and @OPEDETAILID
                            // again; without it the same names would be declared twice on the
                            // reused command.
                            command.Parameters.Clear();
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }
        }

        /// <summary>
        /// Charger un détail d'operation à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Le détail d'operation chargé du DataReader</returns>
        internal static OpeDetail1270 ChargerOpeDetailDepuisDataReader(SqlDataReader dataReader)
        {
            // Maps OpeDetail columns; GroupeContenantsId decides later whether contents go to
            // ContenusDuGroupe or to ContenuId.
            OpeDetail1270 operation = new OpeDetail1270
            {
                Dose = DataReaderHelper.GetNullableValue<double>(dataReader, "Dose"),
                GroupeContenantsId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GroupeContenantsId"),
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                Quantite = DataReaderHelper.GetNullableValue<double>(dataReader, "Quantite"),
                Observations = DataReaderHelper.GetStringValue(dataReader, "Observations")
                };
            return operation;
        }

        #region Mouvement
        #region Mouvement
        /// <summary>
        /// Charger un mouvement
        /// </summary>
        /// <returns>Les détails de mouvement</returns>
        private static BusinessResult<Intervention1270> ChargerMouvement(Intervention1270 intervention, Guid mvtId)
        {
            // resultat.Value is set once to the caller's intervention and never replaced; each
            // branch only assigns one movement property on it.
            BusinessResult<Intervention1270> resultat = new BusinessResult<Intervention1270>();
            resultat.Value = intervention;

            // brCharger gathers errors from the loaders that take a BusinessResult parameter; it
            // is merged into resultat once at the end, after the chosen branch has run.
            BusinessResult brCharger = new BusinessResult();

            string typeMvtId = resultat.Value.TypeMvtId;

            // Type dispatch is case-insensitive; only the first matching branch runs, and a
            // TypeMvtId matching none of them loads nothing and adds no error.
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                // Here Apport is loaded with chargerDetails true, so destinations and
                // LotsVendanges come too, unlike the header-only call in ChargerInterventionParId.
                resultat.Value.Apport = ChargerApportParId(mvtId, true, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.Assemblage = ChargerAssemblageParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                // The Degorgement and FonteSucre loaders return their own BusinessResult; it is
                // merged at once and the value attached only when resultat is still successful.
                BusinessResult<Degorgement1270> degorgement = ChargerDegorgementParId(mvtId);
                resultat.Merge(degorgement);
                if (resultat.IsSuccess)
                {
                    resultat.Value.Degorgement = degorgement.Value;
                }
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.EntreeStock = ChargerEntreeStockParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<FonteSucre1270> fonteSucreResult = ChargerFonteSucreParId(mvtId);
                resultat.Merge(fonteSucreResult);
                if (resultat.IsSuccess)
                {
                    resultat.Value.FonteSucre = fonteSucreResult.Value;
                }
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.InventaireDepart = ChargerInventaireDepartParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.MiseBt = ChargerMiseBtParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.Perte = ChargerPerteParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.Remplissage = ChargerRemplissageParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.Sortie = ChargerSortieParId(mvtId, brCharger);
            }
            else if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                resultat.Value.Transfert = ChargerTransfertParId(mvtId, brCharger);
            }

            resultat.Merge(brCharger);
            return resultat;
        }

        /// <summary>
        /// Charger une mise en botanche à partir de son Guid
        /// </summary>
        /// <param name="miseBtId">Guid du mouvement</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Mouvement chargé</returns>
        public static MiseBt1270 ChargerMiseBtParId(Guid miseBtId, BusinessResult br)
        {
            // br is required since each step below reads br.IsSuccess.
            Requires.NotNull(br, "br");

            // A MiseBt1270 object is returned even when no Cuverie.MiseBt row matches; Id then
            // keeps its default value and the detail lists are still loaded by movement id.
            MiseBt1270 miseBt = new MiseBt1270();

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT MvtId, MiseBtId " +
                                            "FROM Cuverie.MiseBt " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.MiseBt.MvtId.ParameterName, miseBtId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // The Id comes from the MvtId column of the row, read through
                                // LitDataReader with Guid.Empty passed as the fallback value.
                                miseBt.Id = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(dataReader, "MvtId", Guid.Empty);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }            

            // on récup les mvtDetails d'origine
            List<MvtDetail1270> mvtDetaiOri = ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum1270.Origine, br);
            if (br.IsSuccess)
                miseBt.Origines.AddRange(mvtDetaiOri);

            // on récup les mvtDetails de Destination
            if (br.IsSuccess)
            {
                List<MvtDetail1270> mvtDetaiDest = ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum1270.Destination, br);
                if (br.IsSuccess)
                    miseBt.Destinations.AddRange(mvtDetaiDest);
            }

            // Stops before SortieLiqueur and the additional product lots when either origin or
            // destination loading failed; the detail kinds load in the order Origine, Destination,
            // SortieLiqueur, then the lots.
            if (!br.IsSuccess)
            {
                return miseBt;
            }

            // on récup les mvtDetails de type SortieLiqueur
            List<MvtDetail1270> mvtDetailSL = ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum1270.SortieLiqueur, br);
            if (br.IsSuccess)
            {
                miseBt.SortiesLiqueur.AddRange(mvtDetailSL);
            }
            else
            {
                return miseBt;
            }

            // on récup les lots de produits additionnels
            BusinessResult<List<LotPdtAdditionnel1270>> listeLotPdtAdditionnel = ChargerListeMvtLotPdtAdditionnelParMvtId(miseBtId);
            // This loader returns its own result; merging it into br turns its failure into the
            // caller's failure before the lots are attached.
            br.Merge(listeLotPdtAdditionnel);
            if (br.IsSuccess)
            {
                miseBt.LotsPdtAdditionnel.AddRange(listeLotPdtAdditionnel.Value);
            }
            else
            {
                return miseBt;
            }
            return miseBt;
        }

        /// <summary>
        /// Charger un transfert à partir de son mouvementId
        /// </summary>
        /// <param name="transfertId">Id du mouvement</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Transfert chargé</returns>
        private static Transfert1270 ChargerTransfertParId(Guid transfertId, BusinessResult br)
        {
            // No header table is read for a transfer: Id is the movement id, and only origin then
            // destination details are loaded, destinations only if origins succeeded.
            Transfert1270 transfert = new Transfert1270 { Id = transfertId };

            // on récup les mvtDetails d'origine
            List<MvtDetail1270> mvtDetaiOri = ChargerListeMvtDetailsParMouvementId(transfertId, TypeMvtDetailEnum1270.Origine, br);
            if (br.IsSuccess)
                transfert.Origines.AddRange(mvtDetaiOri);

            // on récup les mvtDetails de Destination
            if (br.IsSuccess)
            {
                List<MvtDetail1270> mvtDetaiDest = ChargerListeMvtDetailsParMouvementId(transfertId, TypeMvtDetailEnum1270.Destination, br);
                if (br.IsSuccess)
                    transfert.Destinations.AddRange(mvtDetaiDest);                
            }

            return transfert;
        }

        /// <summary>
        /// Charger une sortie par son mouvementId
        /// </summary>
        /// <param name="sortieId">Mouvement Id</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Sortie Chargee</returns>
        private static Sortie1270 ChargerSortieParId(Guid sortieId, BusinessResult br)
        {
            // Null when no Cuverie.Sortie row exists; origins are then not loaded.
            Sortie1270 sortie = null;

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT MvtId, ClientId, DestinationSortieId, Facture, Contrat, DaaDsa " +
                                            "FROM Cuverie.Sortie " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Sortie.MvtId.ParameterName, sortieId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                sortie = ChargerSortieDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Si sortie tuyau, on charge un mvtDetail pour avoir la liste des contenus qui doivent etre en origine
            if (br.IsSuccess && sortie != null)
            {
                List<MvtDetail1270> mvtDetaiOri = ChargerListeMvtDetailsParMouvementId(sortieId, TypeMvtDetailEnum1270.Origine, br);
                if (br.IsSuccess)
                    sortie.Origines.AddRange(mvtDetaiOri);
            }

            return sortie;
        }

        /// <summary>
        /// Charger l'object Sortie à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Object Sortie chargé</returns>
        internal static Sortie1270 ChargerSortieDepuisDataReader(SqlDataReader dataReader)
        {
            // The DaaDsa column feeds DAADSA; ClientId and DestinationSortieId are nullable, while
            // Contrat, Facture and DaaDsa are read as text.
            Sortie1270 sortie = new Sortie1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId"),
                ClientId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ClientId"),
                DestinationSortieId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DestinationSortieId"),
                Contrat = DataReaderHelper.GetStringValue(dataReader, "Contrat"),
                DAADSA = DataReaderHelper.GetStringValue(dataReader, "DaaDsa"),
                Facture = DataReaderHelper.GetStringValue(dataReader, "Facture")
            };

            return sortie;
        }

        /// <summary>
        /// Charger un remplissage par son mouvementId
        /// </summary>
        /// <param name="remplissageId">Mouvement Id</param>        
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Remplissage chargé</returns>
        private static Remplissage1270 ChargerRemplissageParId(Guid remplissageId, BusinessResult br)
        {
            // No header table is read: Id comes from the argument. Each step checks br first, so
            // nothing loads if br has already failed when this is called.
            Remplissage1270 remplissage = new Remplissage1270() {Id = remplissageId};

            // on récup les mvtDetails de Destination            
            if (br.IsSuccess)
            {
                List<MvtDetail1270> mvtDetailsDest = ChargerListeMvtDetailsParMouvementId(remplissageId, TypeMvtDetailEnum1270.Destination, br);
                if (br.IsSuccess)
                    remplissage.Destinations.AddRange(mvtDetailsDest);
            }

            // on récup les lots pour cuves
            if (br.IsSuccess)
            {
                // LotsVendanges come from LotVendangeDAL1270, keyed by the same movement id as the
                // destinations.
                List<LotVendange1270> lotsVendanges = LotVendangeDAL1270.ChargerLotsVendangesParMouvementId(remplissageId, br);
                if (br.IsSuccess)
                    remplissage.LotsVendanges.AddRange(lotsVendanges);
            }

            return remplissage;
        }

        /// <summary>
        /// Charger une perte par son mouvementId
        /// </summary>
        /// <param name="perteId">Mouvement Id</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Perte chargée</returns>
        private static Perte1270 ChargerPerteParId(Guid perteId, BusinessResult br)
        {
            // Null when no Cuverie.Perte row matches; the origins, whose first Quantite
            // ChargerDegorgementParId reads as the lost quantity, are loaded only for a found row.
            Perte1270 perte = null;

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT MvtId, TypePerteId, NrProcesVerbal, MiseBtId " +
                                            " , DegorgementId FROM Cuverie.Perte " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Perte.MvtId.ParameterName, perteId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                perte = ChargerPerteDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // On charge l'origine de la perte
            if (br.IsSuccess && perte != null)
            {
                List<MvtDetail1270> perteOri = ChargerListeMvtDetailsParMouvementId(perteId, TypeMvtDetailEnum1270.Origine, br);
                if (br.IsSuccess)
                    perte.Origines.AddRange(perteOri);
            }

            return perte;
        }

        /// <summary>
        /// Charger la perte à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Perte Charge</returns>
        internal static Perte1270 ChargerPerteDepuisDataReader(SqlDataReader dataReader)
        {
            // TypePerteId is stored as text and converted to TypePerteEnum1270 by GetValueOfEnum;
            // MiseBtId and DegorgementId link the loss to those movements, and
            // ChargerPertesIssuesDeDegorgement searches on DegorgementId.
            Perte1270 perte = new Perte1270
                                {
                                    Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId"),
                                    TypePerte = DataReaderHelper.GetStringValue(dataReader, "TypePerteId").GetValueOfEnum<TypePerteEnum1270>(),
                                    NrProcesVerbal =DataReaderHelper.GetStringValue(dataReader, "NrProcesVerbal"),
                                    MiseBtId = DataReaderHelper.GetGuidValue(dataReader, "MiseBtId"),
                                    DegorgementId = DataReaderHelper.GetGuidValue(dataReader, "DegorgementId")
                                };

            return perte;
        }

        /// <summary>
        /// Charger un inventaire de depart par son mouvementId
        /// </summary>
        /// <param name="inventaireDepartId">Mouvement Id</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Inventaire de depart chargé</returns>
        private static InventaireDepart1270 ChargerInventaireDepartParId(Guid inventaireDepartId, BusinessResult br)
        {
            // Only destinations are read; Id is the movement id passed in.
            InventaireDepart1270 inventaireDepart = new InventaireDepart1270 { Id = inventaireDepartId };

            // on récup les mvtDetails de Destination            
            List<MvtDetail1270> mvtDetailsDest = ChargerListeMvtDetailsParMouvementId(inventaireDepartId, TypeMvtDetailEnum1270.Destination, br);
            if (br.IsSuccess)
                inventaireDepart.Destinations.AddRange(mvtDetailsDest);

            return inventaireDepart;
        }

        /// <summary>
        /// Charger une fonte de sucre par son mouvementId
        /// </summary>
        /// <param name="fonteSucreId">Mouvement Id</param>        
        /// <returns>Resultat d'execution avec la fonte de sucre chargée</returns>
        private static BusinessResult<FonteSucre1270> ChargerFonteSucreParId(Guid fonteSucreId)
        {
            // The value starts as a FonteSucre1270 with only Id set, so callers get an object even
            // when no FonteSucre row matches; QuantiteFonteKgSucre then keeps its default value.
            BusinessResult<FonteSucre1270> resultat = new BusinessResult<FonteSucre1270> { Value = new FonteSucre1270 { Id = fonteSucreId } };

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT QuantiteFonteKgSucre ");
            requete.Append("FROM Cuverie.FonteSucre ");            
            requete.Append("WHERE DomaineID = @DOMAINEID AND MvtId = @MVTID");

            // The session receives resultat, and the code reads resultat.IsSuccess afterwards
            // instead of catching exceptions, so query errors are reported through resultat.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(InterventionDAL1270)))
            {
                // Préparation de la commande
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("MVTID", fonteSucreId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        if (dataReaderResult.Read())
                        {
                            resultat.Value.QuantiteFonteKgSucre = DataReaderHelper.GetValue<decimal>(dataReaderResult, "QuantiteFonteKgSucre");
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    // On libère la transaction pour les sous procédures
                    dataAccessSession.Complete();
                }
            }

            // On récupère le mvtDetails d'origine
            BusinessResult br = new BusinessResult();
            // Detail loads run after the session is disposed, each with a fresh BusinessResult
            // merged into resultat; the first failure returns early with the parts loaded so far.
            List<MvtDetail1270> mvtDetailsVinBase = ChargerListeMvtDetailsParMouvementId(fonteSucreId, TypeMvtDetailEnum1270.VinDeBaseDosage, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // FirstOrDefault keeps a single detail: the first VinDeBaseDosage row, or null when
            // none exists.
            resultat.Value.VinBase = mvtDetailsVinBase.FirstOrDefault();

            // on récupère le mvtDetails de Destination
            br = new BusinessResult();
            List<MvtDetail1270> mvtDetailsDest = ChargerListeMvtDetailsParMouvementId(fonteSucreId, TypeMvtDetailEnum1270.LiqueurExpedition, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Same rule for the LiqueurExpedition detail, which becomes Liqueur and is null when
            // no such row exists.
            resultat.Value.Liqueur = mvtDetailsDest.FirstOrDefault();

            // on récup les lots de produits additionnels
            BusinessResult<List<LotPdtAdditionnel1270>> listeLotPdtAdditionnel = ChargerListeMvtLotPdtAdditionnelParMvtId(resultat.Value.Id);
            // resultat.Value.Id equals fonteSucreId, so the additional product lots are read for
            // the same movement.
            resultat.Merge(listeLotPdtAdditionnel);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value.LotsPdtAdditionnel.AddRange(listeLotPdtAdditionnel.Value);

            return resultat;
        }

        /// <summary>
        /// Charger une entree stock par son mouvementId
        /// </summary>
        /// <param name="entreeStockId">Mouvement Id</param>        
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Entree stock chargée</returns>
        private static EntreeStock1270 ChargerEntreeStockParId(Guid entreeStockId, BusinessResult br)
        {
            // Only destinations are read, and nothing is loaded when br has already failed on
            // entry.
            EntreeStock1270 entreeStock = new EntreeStock1270() {Id = entreeStockId};

            // on récup les mvtDetails de Destination            
            if (br.IsSuccess)
            {
                List<MvtDetail1270> mvtDetailsDest = ChargerListeMvtDetailsParMouvementId(entreeStockId, TypeMvtDetailEnum1270.Destination, br);
                if (br.IsSuccess)
                    entreeStock.Destinations.AddRange(mvtDetailsDest);
            }

            return entreeStock;
        }

        /// <summary>
        /// Charger un degorgement par son mouvementId
        /// </summary>
        /// <param name="degorgementId">Mouvement Id</param>
        /// <returns>Resultat d'execution avec le degorgement charge</returns>
        private static BusinessResult<Degorgement1270> ChargerDegorgementParId(Guid degorgementId)
        {
            // Value starts with Id set; the reader branch sets it again to the same id and fills
            // the four depot and product ids from the row.
            BusinessResult<Degorgement1270> resultat = new BusinessResult<Degorgement1270> { Value = new Degorgement1270() { Id = degorgementId } };

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT DepotOrigId, DepotDestId, ProduitCommercialisableDestId, ProduitCommercialisableOrigId ");
            requete.Append("FROM Cuverie.Degorgement ");
            requete.Append("WHERE DomaineId = @DOMAINEID AND MvtId = @MVTID");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(InterventionDAL1270)))
            {
                // Préparation de la commande
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("MVTID", degorgementId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        if (dataReaderResult.Read())
                        {
                            resultat.Value.Id = degorgementId;
                            resultat.Value.DepotGCOrigId = DataReaderHelper.GetGuidValue(dataReaderResult, "DepotOrigId");
                            resultat.Value.DepotGCDestId = DataReaderHelper.GetGuidValue(dataReaderResult, "DepotDestId");
                            resultat.Value.ProduitCommercialisableOrigId = DataReaderHelper.GetGuidValue(dataReaderResult, "ProduitCommercialisableOrigId");
                            resultat.Value.ProduitCommercialisableDestId = DataReaderHelper.GetGuidValue(dataReaderResult, "ProduitCommercialisableDestId");
                        }
                    }
                }

                // Returning here skips Complete, so the session ends without completing when the
                // header query failed.
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                //Recupere l'input de perte
                BusinessResult<Intervention1270> interventionResult = ChargerPertesIssuesDeDegorgement(degorgementId);
                resultat.Merge(interventionResult);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // Si il y a une perte en input pour la degorgement 
                if (interventionResult.Value != null)
                {
                    // Takes Quantite from the first origin of the loss;
                    // ChargerPertesIssuesDeDegorgement loads with the Mouvement flag, so Perte and
                    // its Origines are filled through ChargerMouvement. Example: a loss whose
                    // first origin has Quantite 12.5 gives QuantitePerte 12.5.
                    resultat.Value.QuantitePerte = interventionResult.Value.Perte.Origines.FirstOrDefault().Quantite;
                }

                if (resultat.IsSuccess)
                {
                    // On libère la transaction pour les sous procédures
                    dataAccessSession.Complete();
                }
            }

            // Lot Origine -> mvt detail en origine 8
            BusinessResult br = new BusinessResult();
            List<MvtDetail1270> mvtDetailsOri = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum1270.LotOrigine, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // LotOrigine uses FirstOrDefault and can be null, whereas Liqueur, BVD and
            // RetourDoseuse fall back to an initialised default detail when no row of their kind
            // exists.
            resultat.Value.LotOrigine = mvtDetailsOri.FirstOrDefault();

            // Liqueur -> mvt detail de type 32
            MvtDetail1270 defaultMvtDetailLiqueur = new MvtDetail1270();
            // The default detail is prepared before the query so that DefaultIfEmpty can return
            // it; MvtDetailRules1270.Initialiser sets its starting values.
            MvtDetailRules1270.Initialiser(defaultMvtDetailLiqueur);
            List<MvtDetail1270> mvtDetailsLiqueur904 = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum1270.LiqueurDosage, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // DefaultIfEmpty then First returns the first LiqueurDosage detail, or the prepared
            // default when the list is empty, so Liqueur is never null here.
            resultat.Value.Liqueur = mvtDetailsLiqueur904.DefaultIfEmpty(defaultMvtDetailLiqueur).First();

            // Lot Obtenu -> mvt detail de type 16
            List<MvtDetail1270> mvtDetailsDest = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum1270.LotObtenu, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // LotObtenu uses FirstOrDefault, so it is null when no detail of that kind exists.
            resultat.Value.LotObtenu = mvtDetailsDest.FirstOrDefault();

            // BVD -> mvt detail en destination 64
            MvtDetail1270 defaultMvtDetailBVD = new MvtDetail1270();
            MvtDetailRules1270.Initialiser(defaultMvtDetailBVD);
            List<MvtDetail1270> mvtDetailsBVD = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum1270.BVSDegorgement, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value.BVD = mvtDetailsBVD.DefaultIfEmpty(defaultMvtDetailBVD).First();

            // Retour -> mvt detail de destination 128
            MvtDetail1270 defaultMvtDetailRetour = new MvtDetail1270();
            MvtDetailRules1270.Initialiser(defaultMvtDetailRetour);
            List<MvtDetail1270> mvtDetailsRetour = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum1270.RetourDoseuse, br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value.RetourDoseuse = mvtDetailsRetour.DefaultIfEmpty(defaultMvtDetailRetour).First();

            // on récup les lots de produits additionnels
            BusinessResult<List<LotPdtAdditionnel1270>> listeLotPdtAdditionnel = ChargerListeMvtLotPdtAdditionnelParMvtId(resultat.Value.Id);
            // Additional product lots, then supply lines, are loaded last, each with its own
            // result merged into resultat; resultat.Value.Id equals degorgementId.
            resultat.Merge(listeLotPdtAdditionnel);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value.LotsPdtAdditionnel.AddRange(listeLotPdtAdditionnel.Value);

            // on récup les lignes de fourniture de la tirette 
            BusinessResult<List<DegorgementFourniture1270>> listeDegorgementFourniture = ChargerDegorgementFourniture(resultat.Value.Id);
            // Supply lines come from ChargerDegorgementFourniture keyed by the Degorgement id; its
            // list is empty rather than null when no row exists.
            resultat.Merge(listeDegorgementFourniture);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value.Fournitures.AddRange(listeDegorgementFourniture.Value);
            return resultat;
        }

        public static BusinessResult<Intervention1270> ChargerPertesIssuesDeDegorgement(Guid degorgementId)
        {
            // resultat.Value stays null when no loss references the Degorgement, which is why
            // ChargerDegorgementParId tests Value for null before reading Perte.
            BusinessResult<Intervention1270> resultat = new BusinessResult<Intervention1270>();
            Guid? mvtId = null;

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT MvtId ");
            requete.Append("FROM Cuverie.Perte ");
            requete.Append("WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID ");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(InterventionDAL1270)))
            {
                // Préparation de la commande
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("DEGORGEMENTID", degorgementId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        // Only the first matching Perte row is used when several reference the
                        // same Degorgement.
                        if (dataReaderResult.Read())
                        {
                            mvtId = DataReaderHelper.GetGuidValue(dataReaderResult, "MvtId");
                        }
                    }
                }

                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                if (mvtId.IsNullOrEmpty() == false)
                {
                    BusinessResult br = new BusinessResult();
                    // Loads with the Mouvement flag only: header, places, collaborators, providers
                    // and the typed Perte with its origins are filled, but operations are not.
                    Intervention1270 intervention = InterventionDAL1270.ChargerInterventionParMouvementId(mvtId.Value, InterventionInfosAChargerEnum1270.Mouvement, br);
                    resultat.Merge(br);
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }

                    resultat.Value = intervention;
                }

                if (resultat.IsSuccess)
                {
                    // On libère la transaction pour les sous procédures
                    dataAccessSession.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charger l'intervention à partir de l'id du mvt
        /// </summary>
        /// <param name="mvtId">Guid du mouvement</param>
        /// <param name="interventionInfosACharger">flags permettant de spécifier les informations à charger</param>
        /// <param name="br">Résultat du traitment</param>
        /// <returns>Intervention chargée</returns>
        public static Intervention1270 ChargerInterventionParMouvementId(Guid mvtId, InterventionInfosAChargerEnum1270 interventionInfosACharger, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            Intervention1270 intervention = null;
            Guid interventionId = Guid.Empty;

            using (Connect connexion = new Connect())
            {
                // Maps a movement id to its intervention id; the full object is then loaded by
                // ChargerInterventionParId with the same flags and br.
                const string COMMANDE_SQL = "SELECT InterventionId FROM Cuverie.Mvt WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Mvt.Id.ParameterName, mvtId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                interventionId = DataReaderHelper.GetValue<Guid>(dataReader, "InterventionId");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // Null is returned when the query failed, no Mvt row matched or InterventionId was
            // empty.
            if (br.IsSuccess && !interventionId.IsNullOrEmpty())
            {
                intervention = ChargerInterventionParId(interventionId, interventionInfosACharger, br);
            }

            return intervention;
        }

        /// <summary>
        /// Charger la liste des fournitures d'un degorgement
        /// </summary>
        /// <param name="degorgementId">id du degorgement</param>
        /// <returns>liste de fournitures</returns>
        private static BusinessResult<List<DegorgementFourniture1270>> ChargerDegorgementFourniture(Guid degorgementId)
        {
            // Value starts as an empty list, so callers can AddRange it even when no supply line
            // exists.
            BusinessResult<List<DegorgementFourniture1270>> resultat = new BusinessResult<List<DegorgementFourniture1270>> { Value = new List<DegorgementFourniture1270>() };

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT Id, DepotId, ProduitId, UniteStockId, LotId, FournisseurId, EmplacementId, Qt, QuantiteDispo ");
            requete.Append("FROM Cuverie.DegorgementFourniture ");
            requete.Append("WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(InterventionDAL1270)))
            {
                // Préparation de la commande
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("DEGORGEMENTID", degorgementId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        while (dataReaderResult.Read())
                        {
                            // UniteStockId is read as text; LotId, FournisseurId and EmplacementId
                            // are nullable, while Qt and QuantiteDispo are read as required
                            // doubles.
                            DegorgementFourniture1270 degorgementFourniture = new DegorgementFourniture1270
                            {
                                Id = DataReaderHelper.GetGuidValue(dataReaderResult, "Id"),
                                DepotId = DataReaderHelper.GetGuidValue(dataReaderResult, "DepotId"),
                                ProduitId = DataReaderHelper.GetGuidValue(dataReaderResult, "ProduitId"),
                                UniteStockId = DataReaderHelper.GetStringValue(dataReaderResult,"UniteStockId"),
                                LotId = DataReaderHelper.GetNullableValue<Guid>(dataReaderResult, "LotId"),
                                FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReaderResult, "FournisseurId"),
                                EmplacementId = DataReaderHelper.GetNullableValue<Guid>(dataReaderResult, "EmplacementId"),
                                Qt = DataReaderHelper.GetValue<double>(dataReaderResult, "Qt"),
                                QuantiteDispo = DataReaderHelper.GetValue<double>(dataReaderResult, "QuantiteDispo")
                            };

                            resultat.Value.Add(degorgementFourniture);
                        }
                    }
                }

                // Complete is called only on success, as in the other session-based loaders of
                // this class.
                if (resultat.IsSuccess)
                {
                    // On libère la transaction pour les sous procédures
                    dataAccessSession.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charger la liste des produits additionnels utilisés lors d'un mvt
        /// </summary>
        /// <param name="mvtId">id du mvt</param>
        /// <returns>Liste de lot de produits additionnels</returns>
        private static BusinessResult<List<LotPdtAdditionnel1270>> ChargerListeMvtLotPdtAdditionnelParMvtId(Guid mvtId)
        {
            // Value starts as an empty list, so MiseBt, FonteSucre and Degorgement loaders can
            // AddRange it when no lot exists.
            BusinessResult<List<LotPdtAdditionnel1270>> resultat = new BusinessResult<List<LotPdtAdditionnel1270>> { Value = new List<LotPdtAdditionnel1270>() };

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT ContenuId, PdtAdditionnelId, LotId, DepotId, Quantite ");
            requete.Append("FROM Cuverie.MvtLotPdtAdditionnel ");
            requete.Append("WHERE DomaineID = @DOMAINEID AND MvtId = @MVTID");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(InterventionDAL1270)))
            {
                // Préparation de la commande
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("MVTID", mvtId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        while (dataReaderResult.Read())
                        {
                            LotPdtAdditionnel1270 lotPdtAdditionnel = new LotPdtAdditionnel1270();
                            lotPdtAdditionnel.ProduitAdditionnelId = DataReaderHelper.GetGuidValue(dataReaderResult, "PdtAdditionnelId");
                            lotPdtAdditionnel.LotId = DataReaderHelper.GetGuidValue(dataReaderResult, "LotId");
                            lotPdtAdditionnel.ContenuId = DataReaderHelper.GetGuidValue(dataReaderResult, "ContenuId");
                            lotPdtAdditionnel.DepotId = DataReaderHelper.GetGuidValue(dataReaderResult, "DepotId");
                            // Quantite is read as double and converted to decimal;
                            // Convert.ToDecimal keeps at most 15 significant digits, so 0.1
                            // becomes 0.1m, and it throws OverflowException for values outside the
                            // decimal range.
                            double quantite = DataReaderHelper.GetValue<Double>(dataReaderResult, "Quantite");
                            lotPdtAdditionnel.Quantite = Convert.ToDecimal(quantite);
                            resultat.Value.Add(lotPdtAdditionnel);
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    // On libère la transaction pour les sous procédures
                    dataAccessSession.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charger une assemblage par son mouvementId
        /// </summary>
        /// <param name="assemblageId">Mouvement Id</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Assemblage chargé</returns>
        private static Assemblage1270 ChargerAssemblageParId(Guid assemblageId, BusinessResult br)
        {
            // Null when no assemblage row exists. The origin load below still runs, but its
            // details are not attached in that case.
            Assemblage1270 assemblage = null;

            using (Connect connexion = new Connect())
            {
                // Assemblage header row keyed by MvtId; EstRealise is read as a required bool and
                // the other ids as nullable Guids.
                const string COMMANDE_SQL = @" SELECT MvtId, MillesimeId, ProfilMesuresId, ProduitId, EstRealise " +
                                             @" FROM Cuverie.Assemblage " +
                                             @" WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Assemblage.MvtId.ParameterName, assemblageId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                assemblage = ChargerAssemblageDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // on récup les mvtDetails d'origine
            List<MvtDetail1270> mvtDetaiOri = ChargerListeMvtDetailsParMouvementId(assemblageId, TypeMvtDetailEnum1270.Origine, br);
            if (br.IsSuccess && assemblage != null)
                assemblage.Origines.AddRange(mvtDetaiOri);


            // on récup les mvtDetails de Destination
            if (br.IsSuccess)
            {
                // Destinations are read only when origins loaded without error, and attached only
                // when a header row was found.
                List<MvtDetail1270> mvtDetaiDest = ChargerListeMvtDetailsParMouvementId(assemblageId, TypeMvtDetailEnum1270.Destination, br);
                if (br.IsSuccess && assemblage != null)
                    assemblage.Destinations.AddRange(mvtDetaiDest);
            }

            return assemblage;
        }

        /// <summary>
        /// Charger l'object Assemblage à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Object Assemblage chargé</returns>
        internal static Assemblage1270 ChargerAssemblageDepuisDataReader(SqlDataReader dataReader)
        {
            Assemblage1270 assemblage = new Assemblage1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId"),
                ProfilMesuresId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProfilMesuresId"),
                ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId"),
                EstRealise = DataReaderHelper.GetValue<bool>(dataReader, "EstRealise"),
                MillesimeId =  DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId")
            };
            return assemblage;
        }

        /// <summary>
        /// Charger un Apport par son mouvement Id
        /// </summary>
        /// <param name="apportId">Mouvement Id</param>
        /// <param name="chargerDetails">true si il faut charger les destinations</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Apport chargé</returns>
        private static Apport1270 ChargerApportParId(Guid apportId, bool chargerDetails, BusinessResult br)
        {
            // Null when no Cuverie.Apport row exists; details are then not loaded, even with
            // chargerDetails true.
            Apport1270 apport = null;

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = @" SELECT MvtId, ApporteurId, Commune, CepageId, QualiteAlcId, Numero, NrInterprofession, Immatriculation, PoidsNet FROM Cuverie.Apport " +
                                             @" WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Apport.MvtId.ParameterName, apportId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        SqlDataReader dataReader = command.ExecuteReader();
                        if (dataReader.Read())
                        {
                            apport = ChargerApportDepuisDataReader(dataReader);
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            // chargerDetails selects between the header-only form used by ChargerInterventionParId
            // and the full form used by ChargerMouvement, which adds destinations then
            // LotsVendanges.
            if (chargerDetails)
            {
                // on récup les mvtDetails de Destination 
                if (br.IsSuccess && apport != null)
                {
                    List<MvtDetail1270> mvtDetails = ChargerListeMvtDetailsParMouvementId(apportId, TypeMvtDetailEnum1270.Destination, br);
                    if (br.IsSuccess)
                        apport.Destinations.AddRange(mvtDetails);
                }

                // On charge les lots de vendanges
                if (br.IsSuccess && apport != null)
                {
                    List<LotVendange1270> lotsVendanges = LotVendangeDAL1270.ChargerLotsVendangesParMouvementId(apportId, br);
                    if (br.IsSuccess)
                        apport.LotsVendanges.AddRange(lotsVendanges);
                }
            }

            return apport;
        }

        /// <summary>
        /// Charger le apport à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Apport charge</returns>
        internal static Apport1270 ChargerApportDepuisDataReader(SqlDataReader dataReader)
        {
            // ApporteurId and CepageId use GetGuidValue, QualiteAlcId is read as text and PoidsNet
            // as a required int.
            Apport1270 apport = new Apport1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId"),
                ApporteurId = DataReaderHelper.GetGuidValue(dataReader, "ApporteurId"),
                Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                CepageId = DataReaderHelper.GetGuidValue(dataReader, "CepageId"),
                QualiteAlcId = DataReaderHelper.GetStringValue(dataReader, "QualiteAlcId"),
                Numero = DataReaderHelper.GetStringValue(dataReader, "Numero"),
                NrInterprofession = DataReaderHelper.GetStringValue(dataReader, "NrInterprofession"),
                Immatriculation = DataReaderHelper.GetStringValue(dataReader, "Immatriculation"),
                PoidsNet = DataReaderHelper.GetValue<int>(dataReader, "PoidsNet")
            };

            return apport;
        }

        /// <summary>
        /// Charger la liste des détails de mouvements d'un mouvement spécifique.
        /// </summary>
        /// <param name="mouvementId">Id du mouvement</param>
        /// <param name="typeMvtDetail">Type de détail</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Liste des detail de mouvements</returns>
        private static List<MvtDetail1270> ChargerListeMvtDetailsParMouvementId(Guid mouvementId, TypeMvtDetailEnum1270 typeMvtDetail, BusinessResult br)
        {
            // Shared by every movement loader: one call per detail kind, returning details with
            // contents, écart and filling info attached.
            List<MvtDetail1270> mvtDetails = new List<MvtDetail1270>();

            using (Connect connexion = new Connect())
            {
                // The connection is opened before the first command and stays open for the
                // per-detail content queries below, so one connection serves all the queries of
                // this call.
                connexion.Open();
                const string COMMANDE_SQL = "SELECT md.Id, md.GroupeContenantsId, md.Quantite, md.Pourcentage, md.NbBouteilles, md.LotId, md.Prix, " +
                                                        "md.DestinationApportId " +
                                            "FROM Cuverie.MvtDetail md " +
                                            "WHERE (md.DomaineId=@DOMAINEID) AND (md.MvtId = @MVTID) AND (md.TypeMvtDetailId = @TYPEMVTDETAILID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.MvtDetail.MvtId.ParameterName, mouvementId));
                        // TypeMvtDetailId is compared with the enum value from GetDataValue, so
                        // each call returns only one detail kind for the movement.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.MvtDetail.TypeMvtDetailId.ParameterName, typeMvtDetail.GetDataValue()));

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                MvtDetail1270 mvtDetail = ChargerMvtDetailDepuisDataReader(dataReader);
                                // TypeMvtDetail is not among the selected columns; it is set from
                                // the argument, which the WHERE clause makes match every returned
                                // row.
                                mvtDetail.TypeMvtDetail = typeMvtDetail;
                                mvtDetails.Add(mvtDetail);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }

                // Second phase: contents of each detail, one new command per detail on the same
                // open connection.
                const string COMMANDE_SQL_2 = "SELECT mdc.ContenuId, mdc.MomentMvtDetailContenuId " +
                                                "FROM Cuverie.MvtDetailContenu mdc " +
                                                "WHERE (mdc.DomaineId=@DOMAINEID) AND (mdc.MvtDetailId = @MVTDETAILID) ";

                foreach (MvtDetail1270 mvtDetail in mvtDetails)
                {
                    using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL_2))
                    {
                        try
                        {
                            command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.MvtDetailContenu.MvtDetailId.ParameterName, mvtDetail.Id));

                            using (SqlDataReader dataReader = command.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    Guid contenuId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenuId");
                                    // MomentMvtDetailContenuId is stored as text and converted to
                                    // the enum; a moment other than Avant or Apres matches neither
                                    // branch below and adds nothing.
                                    MomentMvtDetailContenuEnum1270 moment = DataReaderHelper.GetStringValue(dataReader, "MomentMvtDetailContenuId").GetValueOfEnum<MomentMvtDetailContenuEnum1270>();

                                    //Si on est dans un groupe de contenants
                                    if (!mvtDetail.GroupeContenantsId.IsNullOrEmpty())
                                    {
                                        if (moment == MomentMvtDetailContenuEnum1270.Avant)
                                        {
                                            mvtDetail.ContenusDuGroupeAvantMvt.Add(contenuId);
                                        }
                                        else if (moment == MomentMvtDetailContenuEnum1270.Apres)
                                        {
                                            mvtDetail.ContenusDuGroupeApresMvt.Add(contenuId);
                                        }
                                    }
                                    else
                                    {
                                        // Without a group each moment holds one id, and if several
                                        // rows share a moment the last one read wins. Example:
                                        // rows (A, Avant) and (B, Apres) give ContenuAvantMvtId =
                                        // A and ContenuApresMvtId = B.
                                        if (moment == MomentMvtDetailContenuEnum1270.Avant)
                                        {
                                            mvtDetail.ContenuAvantMvtId = contenuId;
                                        }
                                        else if (moment == MomentMvtDetailContenuEnum1270.Apres)
                                        {
                                            mvtDetail.ContenuApresMvtId = contenuId;
                                        }
                                    }
                                }
                            }
                        }
                        catch (SqlException ex)
                        {
                            GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                            // An SQL error stops the content loop; remaining details keep their
                            // contents unset, and the écart and filling phases below are skipped
                            // because br has failed.
                            break;
                        }
                    }
                }
            }

            if (br.IsSuccess)
            {
                // Pour chaque detail de mouvement, on va récupérer l'écart associé
                foreach (MvtDetail1270 mvtDetail in mvtDetails)
                {
                    ChargerEcartPourUnMvtDetail(mvtDetail, br);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }
            }

            if (br.IsSuccess)
            {
                // Pour chaque detail de mouvement, on charge les infos de remplissage associées
                foreach (MvtDetail1270 mvtDetail in mvtDetails)
                {
                    // Each detail gets its filling info, or null when no MvtDetailRemplissage row
                    // exists for it.
                    mvtDetail.DetailRemplissage = ChargerMvtDetailRemplissage(mvtDetail.Id, br);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }
            }

            return mvtDetails;
        }

        /// <summary>
        /// Charger un object MvtDetail à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>object MvtDetail chargé</returns>
        internal static MvtDetail1270 ChargerMvtDetailDepuisDataReader(SqlDataReader dataReader)
        {
            // Quantite is required and read as decimal; DestinationApportId is text converted to a
            // nullable DestinationApportEnum1270.
            MvtDetail1270 mvtDetail = new MvtDetail1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                GroupeContenantsId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GroupeContenantsId"),
                Quantite = DataReaderHelper.GetValue<decimal>(dataReader, "Quantite"),
                Pourcentage = DataReaderHelper.GetNullableValue<decimal>(dataReader, "Pourcentage"),
                NbBouteilles = DataReaderHelper.GetNullableValue<int>(dataReader, "NbBouteilles"),
                LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId"),
                Prix = DataReaderHelper.GetNullableValue<double>(dataReader, "Prix"),
                DestinationApport = DataReaderHelper.GetStringValue(dataReader, "DestinationApportId").GetValueOfEnum<DestinationApportEnum1270?>()
            };

            return mvtDetail;
        }

        /// <summary>
        /// Charger l'écart pour un mouvementDetail
        /// </summary>
        /// <param name="mvtDetail">Le detail de mouvement</param>
        /// <param name="br">Résultat du traimtnt</param>
        private static void ChargerEcartPourUnMvtDetail(MvtDetail1270 mvtDetail, BusinessResult br)
        {
            // Écarts are fetched by detail id from EcartDAL1270; on failure mvtDetail.Ecart is
            // left unchanged.
            List<Ecart1270> ecarts = EcartDAL1270.ChargerListeEcartsParMvtDetailId(mvtDetail.Id, br);
            if (br.IsSuccess)
            {
                if (!mvtDetail.GroupeContenantsId.IsNullOrEmpty())
                {
                    // On a un groupe : on prend la dernière date/heure et on somme les quantités
                    mvtDetail.Ecart = new Ecart1270();
                    EcartRules1270.Initialiser(mvtDetail.Ecart);

                    foreach (Ecart1270 ecart in ecarts)
                    {
                        // Dt, Heure and TypeEcartId take the values of the last écart in list
                        // order, while Quantite accumulates onto the value set by Initialiser.
                        // Example: écarts of quantities 2 and 3 add 5 to the starting Quantite.
                        mvtDetail.Ecart.Dt = ecart.Dt;
                        mvtDetail.Ecart.Heure = ecart.Heure;
                        mvtDetail.Ecart.Quantite += ecart.Quantite;
                        mvtDetail.Ecart.TypeEcartId = ecart.TypeEcartId;
                    }
                }
                else
                {
                    // On a pas de groupe et on a qu'un ecart : c'est celui-ci
                    if (mvtDetail.GroupeContenantsId.IsNullOrEmpty() && ecarts.Count == 1)
                    {
                        // Exactly one écart is used as is. Example: two écarts on a detail without
                        // group reach the neutral branch, so neither of them is kept.
                        mvtDetail.Ecart = ecarts[0];
                    }
                    else
                    {
                        // On a pas d'ecart : on crée un ecart "neutre" ; Mais qui ne pss etre null quand meme
                        mvtDetail.Ecart = new Ecart1270();
                        EcartRules1270.Initialiser(mvtDetail.Ecart);
                    }
                }
            }
        }

        /// <summary>
        /// Charge les informations de remplissage pour un mvt detail
        /// </summary>
        /// <param name="mvtDetailId">Id du détail de mouvement</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Remplissage mvtDetail chargé</returns>
        public static MvtDetailRemplissage1270 ChargerMvtDetailRemplissage(Guid mvtDetailId, BusinessResult br)
        {
            // Null when no filling row exists for the detail or the query failed.
            MvtDetailRemplissage1270 mvtDetailRemplissage = null;

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT TypeJusId, TypeRemplissageId, FournisseurId " +
                                            " FROM Cuverie.MvtDetailRemplissage " +
                                            " WHERE (DomaineId=@DOMAINEID) AND (MvtDetailId = @MVTDETAILID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.MvtDetailRemplissage.MvtDetailId.ParameterName, mvtDetailId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                mvtDetailRemplissage = ChargerMvtDetailRemplissageDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            return mvtDetailRemplissage;
        }

        /// <summary>
        /// Charger un object MvtDetailRemplissage à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>object MvtDetailRemplissage chargé</returns>
        internal static MvtDetailRemplissage1270 ChargerMvtDetailRemplissageDepuisDataReader(SqlDataReader dataReader)
        {
            MvtDetailRemplissage1270 mvtDetailRemplissage = new MvtDetailRemplissage1270
                {
                    TypeRemplissageId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeRemplissageId"),
                    TypeJusId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeJusId"),
                    FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FournisseurId")
                };

            return mvtDetailRemplissage;
        }

        #endregion
        #endregion

        #region Prestataire
        /// <summary>
        /// charger liste des Prestataires
        /// </summary>
        /// <param name="interventionId">id de l'intervention</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Les Prestataires</returns>
        private static List<Guid> ChargerListePrestataireIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            // Provider ids linked to the intervention through Cuverie.IntervPrest; an empty list
            // means no link row or an SQL error recorded in br.
            List<Guid> prestataireIds = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                string commandeSql = "SELECT InterventionId, PrestataireId " +
                                        "FROM Cuverie.IntervPrest " +
                                        "WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) ";

                using (SqlCommand command = connexion.CreateSqlCommand(commandeSql))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.IntervPrest.InterventionId.ParameterName, interventionId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid prestataireId = DataReaderHelper.GetValue<Guid>(dataReader, "PrestataireId");
                                prestataireIds.Add(prestataireId);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            return prestataireIds;
        }

        #endregion

        #region Collaborateurs
        /// <summary>
        /// charger liste des Collaborateur associé au intervention
        /// </summary>
        /// <param name="interventionId">id de l'intervention</param>
        /// <param name="br">Résultat du traitement</param>
        /// <returns>Les Collaborateurs</returns>
        private static List<Guid> ChargerListeCollaborateurIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            // Collaborator ids linked through Cuverie.IntervColla, in server order; the caller
            // appends them to Intervention1270.Collaborateurs.
            List<Guid> collaborateurIds = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT InterventionId, CollaborateurId " +
                                            "FROM Cuverie.IntervColla " +
                                            "WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) ";
                
                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.IntervColla.InterventionId.ParameterName, interventionId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid collaborateurId = DataReaderHelper.GetValue<Guid>(dataReader, "CollaborateurId");
                                collaborateurIds.Add(collaborateurId);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }

            return collaborateurIds;
        }

        #endregion

        /// <summary>
        /// Charger les lieux de l'intervention
        /// </summary>
        /// <param name="interventionId">Id de l'intervention</param>
        /// <param name="br">Business result</param>
        /// <returns>Liste des guids de lieux</returns>
        private static List<Guid> ChargerListeLieuIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            // Places are the DepotId values of Cuverie.IntervDepot rows; the caller appends them
            // to Intervention1270.Lieux.
            List<Guid> listeLieux = new List<Guid>();

            using (Connect connexion = new Connect())
            {
                const string COMMANDE_SQL = "SELECT InterventionId, DepotId " +
                                            "FROM Cuverie.IntervDepot " +
                                            "WHERE (DomaineId = @DOMAINEID) AND (InterventionId = @INTERVENTIONID)";

                using (SqlCommand command = connexion.CreateSqlCommand(COMMANDE_SQL))
                {
                    try
                    {
                        //// Paramètres

                        command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.IntervDepot.InterventionId.ParameterName, interventionId));

                        connexion.Open();

                        // Affecte les propriétés de l'objet
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid lieuId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId");
                                listeLieux.Add(lieuId);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InterventionDAL1270), ex, br);
                    }
                }
            }
            return listeLieux;
        }

        /// <summary>
        /// Chargement d'un objet intervention à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">Le dataReader</param>
        /// <returns>L'objet Intervention chargé</returns>
        internal static Intervention1270 ChargerInterventionDepuisDataReader(SqlDataReader dataReader)
        {
            // The SocieteId column feeds EntrepriseId; TypeMvtId is read as text and drives the
            // movement choice in ChargerInterventionParId and ChargerMouvement.
            Intervention1270 intervention = new Intervention1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                Nr = DataReaderHelper.GetValue<int>(dataReader, "Nr"),
                Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"),
                Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure"),
                EntrepriseId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId"),
                Observations = DataReaderHelper.GetStringValue(dataReader, "Observations"),
                ModeleInterventionId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleInterventionId"),
                TypeMvtId = DataReaderHelper.GetStringValue(dataReader, "TypeMvtId"),
                DtHeureSaisie = DataReaderHelper.GetValue<DateTime>(dataReader, "DtHeureSaisie"),
                MvtComptaMatId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MvtComptaMatId")
            };

            return intervention;
        }
        #endregion

        #region Filtrage

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="jointure">Jointure</param>
        /// <param name="parametresSQLWhere">Ajout les where de la methode sur la liste des parametres where</param>
        /// <param name="gererGroupe">permet de gerer le filtrage par groupe , ajout d'une requete union </param>
        /// <param name="affecterParam">Dans le cas d'un union les parametres sont deja affecté a la premiere requete</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereIntervention(InterventionLookupFilter1270 filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere, bool gererGroupe, bool affecterParam)
        {
            // Two outputs: JOIN fragments are appended to jointure, and the returned builder holds
            // conditions that each start with AND, so they can follow WHERE (interv.DomaineId =
            // @DOMAINEID).
            StringBuilder whereClause = new StringBuilder();

            if (filtre != null)
            {
                // Three modes, tested in order: operations only, which wins if both flags are set,
                // then écarts only, otherwise movement types. The op1 join keeps only
                // interventions with at least one operation, and TypeMvtId IS NULL excludes
                // movement interventions.
                if (filtre.ChargerOperationsUniquement)
                {
                    // Si on charge les operations uniquement (cas du web), on filtre sur les interventions sans type de mouvement
                    jointure.Append(" INNER JOIN Cuverie.Operation op1 ON (op1.InterventionId = interv.Id)");
                    whereClause.Append(" AND (interv.TypeMvtId IS NULL)");
                }
                else if (filtre.ChargerEcartsUniquement)
                {
                    // Écart mode joins Ecart under the alias ecart; the Contenants, Produits and
                    // Millesimes sub-builders then filter through ecart.ContenuId, and the
                    // type-écart builder does not add this join a second time.
                    jointure.Append(" INNER JOIN Cuverie.Ecart ecart ON (ecart.InterventionId = interv.Id)");
                }
                else
                {
                    // Si on ne charge ni les operations (cas Web) ni les écarts (cas Mobile), on ne charge que des mouvements
                    if (filtre.TypesMvts.Count > 0)
                    {
                        // Builds one placeholder per type. Example: two types give " AND
                        // (interv.TypeMvtId IN (@TYPEMVT0,@TYPEMVT1))", with values added only
                        // when affecterParam is true; an empty TypesMvts adds no type condition.
                        string strtypeMVT = string.Empty;
                        for (int i = 0; i < filtre.TypesMvts.Count; i++)
                        {
                            if (i != 0)
                            {
                                strtypeMVT += ",";
                            }
                            strtypeMVT += "@TYPEMVT" + i.ToString(CultureInfo.InvariantCulture);
                            if (affecterParam)
                            {
                                parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@TYPEMVT" + i.ToString(CultureInfo.InvariantCulture), filtre.TypesMvts[i]));
                            }
                        }
                        whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND (interv.TypeMvtId IN (" + strtypeMVT + "))");
                    }
                }

                // Date bounds are inclusive on both sides: DtDebut equal to DtFin keeps
                // interventions whose Dt equals exactly that value.
                if (filtre.DtDebut != null)
                {
                    whereClause.Append(" AND (interv.Dt >= @DTDEBUT)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                    }
                }

                if (filtre.DtFin != null)
                {
                    whereClause.Append(" AND (interv.Dt <= @DTFIN)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));
                    }
                }

                // The same inclusive bounds apply to the entry date-time DtHeureSaisie,
                // independently of the intervention date filters.
                if (filtre.DtHeureSaisieDebut != null)
                {
                    whereClause.Append(" AND (interv.DtHeureSaisie >= @DTHEURESAISIEDEBUT)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTHEURESAISIEDEBUT", filtre.DtHeureSaisieDebut));
                    }
                }

                if (filtre.DtHeureSaisieFin != null)
                {
                    whereClause.Append(" AND (interv.DtHeureSaisie <= @DTHEURESAISIEFIN)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTHEURESAISIEFIN", filtre.DtHeureSaisieFin));
                    }
                }

                // Sous requête Opération
                if (filtre.TypesOperations.IsNullOrEmpty() == false || filtre.Materiels.IsNullOrEmpty() == false || filtre.ProduitsOenologiques.IsNullOrEmpty() == false)
                {
                    // One Operation join under the alias OPRTN is shared by the three table joins
                    // below, so every listed restriction must hold on the same operation row.
                    // Example: TypesOperations and Materiels both set keep an intervention only if
                    // one of its operations has both a listed type and a listed material.
                    jointure.Append(" INNER JOIN Cuverie.Operation OPRTN " +
                                    "ON OPRTN.DomaineId = interv.DomaineId AND OPRTN.InterventionId = interv.Id ");
                }

                if (filtre.TypesOperations.IsNullOrEmpty() == false)
                {
                    jointure.Append(" INNER JOIN @TYPEOPERATIONSIDS OPRTIDS ON OPRTIDS.Id = OPRTN.TypeOperationId");
                }

                if (filtre.Materiels.IsNullOrEmpty() == false)
                {
                    jointure.Append(" INNER JOIN @MATERIELSIDS MTRL ON MTRL.Id = OPRTN.MaterielId");
                }

                if (filtre.ProduitsOenologiques.IsNullOrEmpty() == false)
                {
                    jointure.Append(" INNER JOIN @PRDTOENOIDS PDTONO ON PDTONO.Id = OPRTN.PdtOenoId");
                }

                // Sous requête Prestataire
                if (filtre.Prestataires.IsNullOrEmpty() == false)
                {
                    // Prestataires and Collaborateurs each join their link table then the matching
                    // table parameter; an intervention needs at least one listed provider or
                    // collaborator, and several matches repeat its row until DISTINCT or GROUP BY
                    // collapses them.
                    jointure.Append(" INNER JOIN Cuverie.IntervPrest INTVPST ON INTVPST.DomaineId = interv.DomaineId AND INTVPST.InterventionId = interv.Id " +
                                    " INNER JOIN @PRESTATAIRESIDS PRSTR ON PRSTR.Id = INTVPST.PrestataireId");
                }

                // Sous requête Collaborateurs
                if (filtre.Collaborateurs.IsNullOrEmpty() == false)
                {
                    jointure.Append(" INNER JOIN Cuverie.IntervColla INTVCO ON INTVCO.DomaineId = interv.DomaineId AND INTVCO.InterventionId = interv.Id " +
                                    " INNER JOIN @COLLABORATEURSIDS CLBTR ON CLBTR.Id = INTVCO.CollaborateurId");
                }

                // Sous requête Modèle d'interventions
                if (filtre.ModelesInterventions.IsNullOrEmpty() == false)
                {
                    jointure.Append(" INNER JOIN @MODELESINTERVENTIONSIDS MDLINTERV ON MDLINTERV.Id = interv.ModeleInterventionId");
                }

                // gererGroupe picks which container filter this call applies: Contenants when
                // false, GroupesContenants when true. Both sub-builders add their parameters in
                // every case, so each must run at most once per query.
                if (gererGroupe == false && filtre.Contenants.IsNullOrEmpty() == false)
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreContenants(filtre, jointure, parametresSQLWhere).ToString());
                }

                if (gererGroupe && filtre.GroupesContenants.IsNullOrEmpty() == false)
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreGroupeContenants(filtre, parametresSQLWhere).ToString());
                }

                if (filtre.Produits.IsNullOrEmpty() == false)
                {
                    // Produits and Millesimes add their conditions to both UNION halves, but their
                    // parameters only when affecterParam is true, so each name is declared once.
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreProduits(filtre, jointure, parametresSQLWhere, affecterParam).ToString());
                }

                if (filtre.Millesimes.IsNullOrEmpty() == false)
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreMillesimes(filtre, jointure, parametresSQLWhere, affecterParam).ToString());
                }

                // Apport number filter: joins Mvt and Apport, so only interventions with an Apport
                // movement whose Numero equals NrApport remain; a blank or whitespace-only value
                // applies no filter.
                if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.NrApport) == false)
                {
                    jointure.Append(" INNER JOIN Cuverie.Mvt Mvt ON Mvt.DomaineId = interv.DomaineId AND Mvt.InterventionId = interv.Id");
                    jointure.Append(" INNER JOIN Cuverie.Apport A ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");
                    whereClause.Append(" AND A.Numero = @NRAPPORT");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@NRAPPORT", filtre.NrApport));
                    }
                }

                // The type-ecart filter is always applied, whatever gererGroupe or affecterParam
                // say, but its parameters are kept only when affecterParam is true.
                whereClause.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltresEcarts(filtre, jointure, affecterParam ? parametresSQLWhere : new List<SqlParameter>()).ToString());
            }
            return whereClause;
        }

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention avec filtrage sur les contenants
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="jointure">La jointure à effectuer</param>
        /// <param name="parametresSQLWhere">Ajoute les where de la methode sur la liste des parametres where</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreContenants(InterventionLookupFilter1270 filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere)
        {
            StringBuilder whereClause = new StringBuilder();
            // Builds @CONTENANTID0 to @CONTENANTIDn-1 placeholders. Example: two contenants give
            // "@CONTENANTID0,@CONTENANTID1", each value also added to parametresSQLWhere.
            if (filtre != null && filtre.Contenants.Count > 0)
            {
                string sqlClauseContenant = string.Empty;

                for (int i = 0; i < filtre.Contenants.Count; i++)
                {
                    if (i != 0)
                    {
                        sqlClauseContenant += ",";
                    }

                    sqlClauseContenant += "@CONTENANTID" + i.ToString(CultureInfo.InvariantCulture);

                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@CONTENANTID" + i.ToString(CultureInfo.InvariantCulture), filtre.Contenants[i]));
                }

                // In écart mode the contenant is read from the Contenu row of the écart, using the
                // ecart alias joined by the écart-mode branch of
                // ConstruireClauseWhereIntervention.
                if (filtre.ChargerEcartsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartContenant ON (contenuEcartContenant.Id = ecart.ContenuId)");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND (contenuEcartContenant.ContenantId IN (" + sqlClauseContenant + "))");
                }
                else
                {
                    // Otherwise the intervention matches if any of three views links it to a
                    // listed contenant: through movements, operations or écarts. The outer
                    // parentheses group the three ORs so they form a single AND term.
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND ((interv.Id IN (SELECT vueci.InterventionId FROM Cuverie.VueMvtContenantIdIntervId vueci" +
                                                                            "\tWHERE vueci.ContenantId IN (" + sqlClauseContenant + ")))");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueinterv.InterventionId FROM Cuverie.VueOpeContenantIdIntervId vueinterv" +
                                                                            "\tWHERE vueinterv.ContenantId IN (" + sqlClauseContenant + ")))");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueEcartContenant.Id FROM Cuverie.VueEcartContenantIdIntervId vueEcartContenant" +
                                                                " WHERE vueEcartContenant.ContenantId IN (" + sqlClauseContenant + "))))");
                }
            }
            return whereClause;
        }

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention avec filtrage sur les groupes de  contenants
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="parametresSQLWhere">Ajoute les where de la methode sur la liste des parametres where</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreGroupeContenants(InterventionLookupFilter1270 filtre, List<SqlParameter> parametresSQLWhere)
        {
            StringBuilder whereClause = new StringBuilder();
            if (filtre != null && filtre.GroupesContenants.Count > 0)
            {
                string sqlClauseGroupeContenant = string.Empty;

                for (int i = 0; i < filtre.GroupesContenants.Count; i++)
                {
                    if (i != 0)
                    {
                        sqlClauseGroupeContenant += ",";
                    }

                    sqlClauseGroupeContenant += "@GROUPECONTENANTSID" + i.ToString(CultureInfo.InvariantCulture);

                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@GROUPECONTENANTSID" + i.ToString(CultureInfo.InvariantCulture), filtre.GroupesContenants[i]));
                }

                // A group matches when a movement detail or an operation detail of the
                // intervention uses it; the two IN subqueries are ORed inside one AND term.
                whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND ((interv.Id IN (SELECT Mvt.InterventionId FROM Cuverie.Mvt WHERE Mvt.Id IN (SELECT MvtDetail.MvtId FROM Cuverie.MvtDetail MvtDetail " +
                                                                        "WHERE MvtDetail.GroupeContenantsId IN (" + sqlClauseGroupeContenant + "))))");
                whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR   (interv.Id IN (SELECT Ope.InterventionId FROM Cuverie.Operation Ope WHERE Ope.Id IN" +
                                                                    "(SELECT OpeDetail.OperationId FROM Cuverie.OpeDetail OpeDetail WHERE OpeDetail.GroupeContenantsId IN (" + sqlClauseGroupeContenant + ")))))");
            }
            return whereClause;
        }

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention avec filtrage sur les produits
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="jointure">La jointure à effectuer</param>
        /// <param name="parametresSQLWhere">Ajoute les where de la methode sur la liste des parametres where</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreProduits(InterventionLookupFilter1270 filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere, bool affecterParam)
        {
            StringBuilder whereClause = new StringBuilder();
            // Same placeholder pattern as Contenants with @PRODUITIDn, but values are added only
            // when affecterParam is true.
            if (filtre != null && filtre.Produits.Count > 0)
            {
                string sqlClauseProduit = string.Empty;

                for (int i = 0; i < filtre.Produits.Count; i++)
                {
                    if (i != 0)
                    {
                        sqlClauseProduit += ",";
                    }

                    sqlClauseProduit += "@PRODUITID" + i.ToString(CultureInfo.InvariantCulture);
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@PRODUITID" + i.ToString(CultureInfo.InvariantCulture), filtre.Produits[i]));
                    }
                }

                // Écart mode reads ProduitId from the Contenu of the écart; otherwise the
                // movement, operation and écart views are tried, and a match in any one of them
                // keeps the intervention.
                if (filtre.ChargerEcartsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartProduit ON (contenuEcartProduit.Id = ecart.ContenuId)");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND (contenuEcartProduit.ProduitId IN (" + sqlClauseProduit + "))");
                }
                else
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND ((interv.Id IN (SELECT vuepi.InterventionId FROM Cuverie.VueMvtProduitIdIntervId vuepi" +
                                                                            " WHERE vuepi.ProduitId IN (" + sqlClauseProduit + ")))");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueopeProd.InterventionId FROM Cuverie.VueOpeProduitIdIntervId vueopeProd" +
                                                                            " WHERE vueopeProd.ProduitId IN (" + sqlClauseProduit + ")))");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueEcartProduit.Id FROM Cuverie.VueEcartProduitIdIntervId vueEcartProduit" +
                                                                        " WHERE vueEcartProduit.ProduitId IN (" + sqlClauseProduit + "))))");
                }
            }

            return whereClause;
        }

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention avec filtrage sur les millésimes
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="jointure">La jointure à effectuer</param>
        /// <param name="parametresSQLWhere">Ajoute les where de la methode sur la liste des parametres where</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreMillesimes(InterventionLookupFilter1270 filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere, bool affecterParam)
        {
            StringBuilder whereClause = new StringBuilder();
            // Same pattern with @MILLESIMEIDn: MillesimeId is read from Contenu in écart mode,
            // otherwise from the three millésime views, any one sufficing.
            if (filtre != null && filtre.Millesimes.Count > 0)
            {
                string sqlClauseMillesime = string.Empty;

                for (int i = 0; i < filtre.Millesimes.Count; i++)
                {
                    if (i != 0)
                    {
                        sqlClauseMillesime += ",";
                    }

                    sqlClauseMillesime += "@MILLESIMEID" + i.ToString(CultureInfo.InvariantCulture);

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@MILLESIMEID" + i.ToString(CultureInfo.InvariantCulture), filtre.Millesimes[i]));
                    }
                }

                if (filtre.ChargerEcartsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartMillesime ON (contenuEcartMillesime.Id = ecart.ContenuId)");
                            whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND (contenuEcartMillesime.MillesimeId IN (" + sqlClauseMillesime + "))");
                }
                else
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND ((interv.Id IN (SELECT vuepi.InterventionId FROM Cuverie.VueMvtMillesimeIdIntervId vuepi" +
                                                                            " WHERE vuepi.MillesimeId IN (" + sqlClauseMillesime + ")))");
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueopeProd.InterventionId FROM Cuverie.VueOpeMillesimeIdIntervId vueopeProd" +
                                                                           " WHERE vueopeProd.MillesimeId IN (" + sqlClauseMillesime + ")))");
                            whereClause.AppendFormat(CultureInfo.InvariantCulture, " OR (interv.Id IN (SELECT vueEcartMillesime.Id FROM Cuverie.VueEcartMillesimeIdIntervId vueEcartMillesime" +
                                                                " WHERE vueEcartMillesime.MillesimeId IN (" + sqlClauseMillesime + "))))");
                            }
            }

            return whereClause;
        }

        /// <summary>
        /// Construire la clause where pour la sélection du détail d'une intervention avec sous-requête sur les écarts
        /// </summary>
        /// <param name="filtre">Filtre à appliquer au chargement</param>
        /// <param name="jointure">Jointure</param>
        /// <param name="parametresSQLWhere">Ajouter les where de la methode sur la liste des parametres where</param>
        /// <returns>Le where construit</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltresEcarts(InterventionLookupFilter1270 filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere)
        {
            StringBuilder whereClause = new StringBuilder();
            // Applied only when TypesEcarts has entries; outside écart mode the Ecart join is
            // added here, so the intervention must have an écart of a listed type.
            if (filtre != null && filtre.TypesEcarts.Count > 0)
            {
                if (filtre.ChargerEcartsUniquement == false)
                {
                    jointure.Append(" INNER JOIN Cuverie.Ecart ecart ON (ecart.InterventionId = interv.Id)");
                }

                string sqlClauseTypeEcart = string.Empty;

                if (filtre.TypesEcarts.Count > 0)
                {
                    string sqlClauseTypeId = string.Empty;

                    // Example: two types give " AND ( (ecart.TypeEcartId IN
                    // (@TYPEECARTID0,@TYPEECARTID1)))"; the values go into the list passed in,
                    // which is a separate empty list when the caller had affecterParam false.
                    for (int i = 0; i < filtre.TypesEcarts.Count; i++)
                    {
                        if (i != 0)
                        {
                            sqlClauseTypeId += ",";
                        }

                        sqlClauseTypeId += "@TYPEECARTID" + i.ToString(CultureInfo.InvariantCulture);

                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@TYPEECARTID" + i.ToString(CultureInfo.InvariantCulture), filtre.TypesEcarts[i]));
                    }

                    if (String.IsNullOrEmpty(sqlClauseTypeEcart) == false)
                    {
                        sqlClauseTypeEcart += " OR";
                    }

                    sqlClauseTypeEcart += " (ecart.TypeEcartId IN (" + sqlClauseTypeId + "))";
                }

                if (String.IsNullOrEmpty(sqlClauseTypeEcart) == false)
                {
                    whereClause.AppendFormat(CultureInfo.InvariantCulture, " AND (" + sqlClauseTypeEcart + ")");
                }
            }
            return whereClause;   
        }
        #endregion
    }
}
