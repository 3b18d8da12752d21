/*
 * Reads and writes tasting records in Cuverie.Degustation, together with their taster links in
 * Cuverie.DegustationDegustateur and their measure groups, which are handled through AnalyseDAL.
 * Every query is scoped by the domain id from CVInfos.RenvoyerDomaineId. Each method opens a
 * GCDataAccessSession bound to a BusinessResult, runs its SQL, merges in the results of nested
 * loaders or writers, and calls Complete only while that result is still a success. Inserts and
 * updates write the main row through AlimenterParametresDegustation, then the measure groups and
 * the taster links; updates replace links and groups by deleting and re-adding them. Filtered
 * searches build join and WHERE text from a DegustationLookupFilter, collect matching ids into a
 * set, then reload each id through the per-id loaders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.GC.Cuverie.Analyses.Metier.Filtres;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
    /// <summary>
    /// Classe d'accès aux données des degustations.
    /// </summary>
    public static class DegustationDAL
    {
        /// <summary>
        /// Ajouter une degustation.
        /// </summary>
        public static BusinessResult AjouterDegustation(Degustation degustation)
        {
            // Rejects a null tasting before any session or command is created, so no partial write
            // can start.
            Requires.NotNull(degustation, "degustation");

            BusinessResult returnBusinessResult = new BusinessResult();

            // The session receives returnBusinessResult, and the code tests IsSuccess right after
            // each command, so command failures are read from that object. This session is passed
            // RequiresNew and is completed only once the main row, the measure groups and the
            // taster links have all succeeded.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(TransactionScopeOption.RequiresNew, returnBusinessResult, typeof(DegustationDAL)))
            {
                // Twelve columns are inserted, but AlimenterParametresDegustation fills only
                // eleven placeholders. The entry timestamp @DtHeureSaisie is set separately just
                // after it, so the insert and update can share the same parameter filler.
                const string queryAjouter =
                    @"INSERT INTO Cuverie.Degustation
	                    (DomaineId, Id, SocieteId, ProfilMesuresId, Dt, DtHeureSaisie, AppreciationGlobale, NoteOeil, NoteNez, NoteBouche, NoteGlobale, PriseEnCompteITK)
	                VALUES
	                    (@DOMAINEID, @ID, @SOCIETEID, @PROFILMESURESID, @DT, @DtHeureSaisie, @APPRECIATIONGLOBALE, @NOTEOEIL, @NOTENEZ, @NOTEBOUCHE, @NOTEGLOBALE, @PRISEENCOMPTEITK)";

                using (DataAccessCommand cmdAjouter = dataAccessSession.CreateSqlCommand(queryAjouter))
                {
                    AlimenterParametresDegustation(cmdAjouter, degustation);
                    // The entry time is taken from the local clock at insert only, because the
                    // UPDATE statement never touches this column. It is later used as the
                    // tie-breaker when two tastings share the same Dt in
                    // ChargerDerniereDegustationParContenuIds.
                    cmdAjouter.SetParam("@DtHeureSaisie", DateTime.Now);
                    using (cmdAjouter.ExecuteNonQuery())
                    {
                        // If the insert failed, the method returns here before any measure group
                        // or link is written, and the session is left without Complete.
                        if (!returnBusinessResult.IsSuccess) { return returnBusinessResult; }
                    }
                }

                // AjouterGroupeMesures reports into a result object passed as an argument rather
                // than a returned one, so a fresh result is created and then merged into the
                // method's result.
                BusinessResult bsGroupeMesure = new BusinessResult();
                AnalyseDAL.AjouterGroupeMesures(degustation.GroupeMesures, bsGroupeMesure);
                returnBusinessResult.Merge(bsGroupeMesure);

                if (!returnBusinessResult.IsSuccess) { return returnBusinessResult; }

                // Taster links are written last, once the main row and the measure groups have
                // succeeded. Their errors are merged so the final IsSuccess test covers all three
                // steps.
                returnBusinessResult.Merge(AjouterDegustationDegustateurs(degustation.Id, degustation.DegustateursIds));

                if (returnBusinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }

        /// <summary>
        /// Ajoute en base les liens Degustation / Degustateurs
        /// </summary>
        private static BusinessResult AjouterDegustationDegustateurs(Guid degustationId, List<Guid> degustateursIds)
        {
            // Inserts one link row per taster id, with a separate INSERT for each. An empty list
            // inserts nothing and still completes. A duplicated id is inserted twice, and the
            // outcome depends on the table's constraints.
            BusinessResult returnBusinessResult = new BusinessResult();

            // No TransactionScopeOption is given here, unlike the public add and modify methods
            // that call this one.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                // Errors are checked only after the loop, so if any insert fails, Complete is
                // skipped for the whole batch.
                foreach (Guid degustateurId in degustateursIds)
                {
                    const string queryAjouter =
                    @"INSERT INTO Cuverie.DegustationDegustateur(DegustationId, DegustateurId, DomaineId)
                       VALUES(@DEGUSTATIONID, @DEGUSTATEURID, @DOMAINEID)";

                    using (DataAccessCommand cmdAjouter = dataAccessSession.CreateSqlCommand(queryAjouter))
                    {
                        cmdAjouter.SetParam("@DEGUSTATIONID", degustationId);
                        cmdAjouter.SetParam("@DEGUSTATEURID", degustateurId);
                        // The domain id is read again for each row. It must be the same domain the
                        // main row was written under, or the link would not be found by the
                        // domain-scoped loaders.
                        cmdAjouter.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());

                        cmdAjouter.ExecuteNonQuery();
                    }
                }

                if (returnBusinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }

        /// <summary>
        /// Modifier une Degustation.
        /// </summary>
        public static BusinessResult<bool> ModifierDegustation(Degustation degustation)
        {
            // Same guard as the add path: a null tasting never reaches the session.
            Requires.NotNull(degustation, "degustation");

            BusinessResult<bool> returnBusinessResult = new BusinessResult<bool>();

            // The whole modification runs in one session created with RequiresNew: the update, the
            // link replacement, the group deletion and the group re-insertion. Complete is reached
            // only if every step succeeds.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(TransactionScopeOption.RequiresNew, returnBusinessResult, typeof(DegustationDAL)))
            {
                // DomaineId and Id appear only in the WHERE clause, so they act as the key and are
                // never changed. DtHeureSaisie is not updated, so the original entry time survives
                // any edit.
                const string queryModifier =
                    @"UPDATE Cuverie.Degustation
                    SET SocieteId = @SOCIETEID, ProfilMesuresId = @PROFILMESURESID, Dt = @DT 
                    , AppreciationGlobale = @APPRECIATIONGLOBALE, NoteOeil = @NOTEOEIL, NoteNez = @NOTENEZ, NoteBouche = @NOTEBOUCHE 
                    , NoteGlobale = @NOTEGLOBALE, PriseEnCompteITK = @PRISEENCOMPTEITK
                    WHERE DomaineId = @DOMAINEID AND 
                        Id = @ID";

                using (DataAccessCommand cmdModifier = dataAccessSession.CreateSqlCommand(queryModifier))
                {
                    AlimenterParametresDegustation(cmdModifier, degustation);
                    using (DataAccessNonQueryResult resultModifier = cmdModifier.ExecuteNonQuery())
                    {
                        // Value is true only when at least one row was updated. An id that does
                        // not exist in the current domain yields zero rows, so Value is false
                        // without any error being added.
                        returnBusinessResult.Value = resultModifier.CommandResult > 0;

                        // A failed command, or an update that touched no row, returns before the
                        // links and measure groups are touched, and the session is not completed.
                        if (!returnBusinessResult.IsSuccess || !returnBusinessResult.Value)
                        {
                            return returnBusinessResult;
                        }
                    }
                }

                // Links are fully replaced. For example, existing tasters {A, B} with new list {B,
                // C} delete A and B, then insert B and C.
                returnBusinessResult.Merge(ModifierDegustationDegustateurs(degustation.Id, degustation.DegustateursIds));

                // All existing measure groups for the tasting are deleted before the new set is
                // added, so the caller must pass the complete list of groups and not only the
                // changed ones.
                returnBusinessResult.Merge(AnalyseDAL.SupprimerGroupesMesuresParDegustationId(degustation.Id));

                // A single test covers both the link replacement and the group deletion. If either
                // failed, no new groups are inserted.
                if (!returnBusinessResult.IsSuccess)
                {
                    return returnBusinessResult;
                }

                // Re-inserts degustation.GroupeMesures using the same result-by-argument pattern
                // as the add path.
                BusinessResult bsGroupeMesure = new BusinessResult();
                AnalyseDAL.AjouterGroupeMesures(degustation.GroupeMesures, bsGroupeMesure);
                returnBusinessResult.Merge(bsGroupeMesure);

                if (returnBusinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }

        /// <summary>
        /// Modifie les liens sur les Degustateurs
        /// </summary>
        private static BusinessResult ModifierDegustationDegustateurs(Guid degustationId, List<Guid> degustateursIds)
        {
            // Deletes all links for the tasting, then inserts the given list. An empty list
            // therefore leaves the tasting with no tasters.
            BusinessResult returnBusinessResult = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                // The delete must run before the insert, otherwise re-adding a taster who was
                // already linked would duplicate the row.
                returnBusinessResult.Merge(SupprimerDegustationDegustateurs(degustationId));

                if (!returnBusinessResult.IsSuccess)
                {
                    return returnBusinessResult;
                }

                returnBusinessResult.Merge(AjouterDegustationDegustateurs(degustationId, degustateursIds));

                if (returnBusinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }

        /// <summary>
        /// Alimenter les parametres de la degustation à chaque AJOUT MODIF
        /// </summary>
        public static void AlimenterParametresDegustation(DataAccessCommand command, Degustation degustation)
        {
            // Shared by the INSERT and UPDATE queries, so every placeholder set here must appear
            // in both statements. Adding a column means changing both queries and this method
            // together.
            Requires.NotNull(command, "command");
            Requires.NotNull(degustation, "degustation");

            // The domain comes from CVInfos, not from the tasting object, so a tasting is always
            // written under the current domain.
            command.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
            command.SetParam("@ID", degustation.Id);
            // The object's EntrepriseId is stored in the SocieteId column. The reader methods and
            // the WHERE builder use the same mapping.
            command.SetParam("@SOCIETEID", degustation.EntrepriseId);
            command.SetParam("@PROFILMESURESID", degustation.ProfilMesuresId);
            command.SetParam("@DT", degustation.Dt);
            command.SetParam("@APPRECIATIONGLOBALE", degustation.AppreciationGlobale);
            command.SetParam("@NOTEOEIL", degustation.NoteOeil);
            command.SetParam("@NOTENEZ", degustation.NoteNez);
            command.SetParam("@NOTEBOUCHE", degustation.NoteBouche);
            command.SetParam("@NOTEGLOBALE", degustation.NoteGlobale);
            command.SetParam("@PRISEENCOMPTEITK", degustation.PriseEnCompteITK);
        }

        #region Recherche

        /// <summary>
        /// Renvoyer les listes de degustations depuis les filtres
        /// </summary>
        public static BusinessResult<List<DegustationListe>> ChargerDegustationListesAvecFiltre(DegustationLookupFilter filtre)
        {
            // Value starts as an empty list, so a caller gets a non-null list even when the id
            // query fails and the method returns early.
            BusinessResult<List<DegustationListe>> bsListeDegustation = new BusinessResult<List<DegustationListe>>();
            bsListeDegustation.Value = new List<DegustationListe>();

            // The joins built from the filter can return the same tasting once per measure group,
            // content or taster. The set collapses these duplicates so each tasting is loaded only
            // once.
            HashSet<Guid> hasSetDegustationListeId = new HashSet<Guid>(new GuidEqualityComparer());

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(bsListeDegustation, typeof(DegustationDAL)))
            {
                // {0} receives the join text and {1} receives the extra conditions. Each condition
                // starts with " AND", so it chains directly after the domain test.
                const string queryChargerDegustationIds =
                @"SELECT DEG.Id
                    FROM Cuverie.Degustation AS DEG{0}
                    WHERE DEG.DomaineId = @DOMAINEID{1}";

                List<SqlParameter> parametresSqlWhere = new List<SqlParameter>();
                StringBuilder clauseInnerJoin = ConstruireClauseInnerJoinDegustationAvecFiltre(filtre);
                // Filter values such as dates and company id are not inlined into the text. They
                // are collected into parametresSqlWhere and bound below.
                StringBuilder clauseWhere = ConstruireClauseWhereDegustationAvecFiltre(filtre, parametresSqlWhere);

                // Only fixed SQL fragments and parameter placeholders are inserted into the text;
                // InvariantCulture keeps the formatting independent of the current culture.
                string queryChargerDegustationlIds = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    queryChargerDegustationIds,
                    clauseInnerJoin,
                    clauseWhere);

                using (DataAccessCommand commandChargerDegustationIds = dataAccessSession.CreateSqlCommand(queryChargerDegustationlIds))
                {
                    // @DOMAINEID serves both the outer WHERE and the description subquery that the
                    // join builder may add, which filters on the same parameter.
                    commandChargerDegustationIds.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    // This must target the same command, because the join text refers to table
                    // variables such as @PRODUITSIDS, which are bound only by this call. Both
                    // methods use the same IsNullOrEmpty tests, so each referenced table variable
                    // receives a value.
                    AlimenterTablesTemporairesDegustationsAvecFiltre(filtre, commandChargerDegustationIds);

                    foreach (SqlParameter parametreWhere in parametresSqlWhere)
                    {
                        // Scalar filter values built by the WHERE builder are copied onto the
                        // command by name and value.
                        commandChargerDegustationIds.SetParam(parametreWhere.ParameterName, parametreWhere.Value);
                    }

                    using (DataAccessReaderResult readerChargerDegustationIds = commandChargerDegustationIds.ExecuteReader())
                    {
                        // Rows are read only if the command itself succeeded; otherwise the set
                        // stays empty.
                        if (bsListeDegustation.IsSuccess)
                        {
                            while (readerChargerDegustationIds.Read())
                            {
                                hasSetDegustationListeId.Add(readerChargerDegustationIds.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // A failed id query returns the empty list together with its errors, and the
                // session is not completed.
                if (!bsListeDegustation.IsSuccess)
                {
                    return bsListeDegustation;
                }

                // Each tasting is reloaded by its own query. A failed load stops the loop and
                // returns the partial list together with the merged errors; a null value is skipped.
                foreach (Guid degustationListeId in hasSetDegustationListeId)
                {
                    // Each id is reloaded through its own query and session. The value is null
                    // when that query finds no row, for example when no content description dates
                    // from on or before the tasting date. Results follow the set's enumeration
                    // order, not any SQL ordering.
                    var bsNouvelleDegustationListe = ChargerDegustationListeParId(degustationListeId);

                    bsListeDegustation.Merge(bsNouvelleDegustationListe);

                    if (!bsNouvelleDegustationListe.IsSuccess)
                    {
                        return bsListeDegustation;
                    }

                    if (bsNouvelleDegustationListe.Value == null)
                    {
                        continue;
                    }

                    bsListeDegustation.Value.Add(bsNouvelleDegustationListe.Value);
                }

                // Complete runs only if every per-id load succeeded.
                if (bsListeDegustation.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

                return bsListeDegustation;
            }
        }

        /// <summary>
        /// Charger liste de degustations depuis le filtre
        /// </summary>
        public static BusinessResult<List<Degustation>> ChargerDegustationsAvecFiltre(DegustationLookupFilter filtre)
        {
            // Works like the list search above, but reloads full Degustation objects, including
            // their tasters and measure groups, through ChargerDegustationParId.
            BusinessResult<List<Degustation>> returnBisinessResult = new BusinessResult<List<Degustation>>();
            returnBisinessResult.Value = new List<Degustation>();

            // Deduplicates ids that the joins return several times, in the same way as the list
            // search.
            HashSet<Guid> hashDegustationIds = new HashSet<Guid>(new GuidEqualityComparer());

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBisinessResult, typeof(DegustationDAL)))
            {
                const string queryChargerDegustationIds =
                @"SELECT DEG.Id
                    FROM Cuverie.Degustation AS DEG{0}
                    WHERE DEG.DomaineId = @DOMAINEID{1}";

                List<SqlParameter> parametresSqlWhere = new List<SqlParameter>();
                StringBuilder clauseInnerJoin = ConstruireClauseInnerJoinDegustationAvecFiltre(filtre);
                StringBuilder clauseWhere = ConstruireClauseWhereDegustationAvecFiltre(filtre, parametresSqlWhere);

                string queryChargerDegustationIds2 = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    queryChargerDegustationIds,
                    clauseInnerJoin,
                    clauseWhere);

                using (DataAccessCommand commandChargerDegustationIds = dataAccessSession.CreateSqlCommand(queryChargerDegustationIds2))
                {
                    commandChargerDegustationIds.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    AlimenterTablesTemporairesDegustationsAvecFiltre(filtre, commandChargerDegustationIds);

                    foreach (SqlParameter parametreWhere in parametresSqlWhere)
                    {
                        commandChargerDegustationIds.SetParam(parametreWhere.ParameterName, parametreWhere.Value);
                    }

                    using (DataAccessReaderResult readerChargerDegustationIds = commandChargerDegustationIds.ExecuteReader())
                    {
                        if (returnBisinessResult.IsSuccess)
                        {
                            while (readerChargerDegustationIds.Read())
                            {
                                hashDegustationIds.Add(readerChargerDegustationIds.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (!returnBisinessResult.IsSuccess)
                {
                    return returnBisinessResult;
                }

                // Each id costs one main query, plus one taster query and one measure-group load.
                foreach (Guid degustationId in hashDegustationIds)
                {
                    var bsDAL_DegustationALoader = ChargerDegustationParId(degustationId);

                    returnBisinessResult.Merge(bsDAL_DegustationALoader);

                    // The loop ends at the first load that fails or whose loaded Id is Guid.Empty.
                    // The tastings collected so far are returned without Complete.
                    if (!returnBisinessResult.IsSuccess || bsDAL_DegustationALoader.Value.Id == Guid.Empty)
                    {
                        return returnBisinessResult;
                    }

                    returnBisinessResult.Value.Add(bsDAL_DegustationALoader.Value);
                }

                if (returnBisinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

                return returnBisinessResult;
            }
        }

        /// <summary>
        /// Construit la jointure avec la restriction Produits / Millesimes
        /// </summary>
        /// <returns>La string correspondant à la jointure</returns>
        private static StringBuilder ConstruireClauseInnerJoinDegustationAvecFiltre(DegustationLookupFilter filtre)
        {
            // Returns an empty builder when no list filter is set, leaving only the domain
            // condition. Each non-empty list adds an INNER JOIN, so several lists combine as AND.
            // For example, profiles {P} plus tasters {T} keep only tastings that use profile P and
            // were tasted by T.
            StringBuilder clauseInnerJoin = new StringBuilder();

            // Product and vintage filters both need the dated description subquery, so they share
            // one flag.
            bool filtreProduitAvecMillesime = !filtre.Produits.IsNullOrEmpty() || !filtre.Millesimes.IsNullOrEmpty();

            if (!filtre.ProfilsMesures.IsNullOrEmpty())
            {
                // Joining the table variable on ProfilMesuresId keeps only tastings whose profile
                // is in the list. A tasting with a null profile can never match.
                clauseInnerJoin.Append(@" INNER JOIN @PROFILMESURESIDS PRIDS ON PRIDS.Value = DEG.ProfilMesuresId");
            }

            // The chain from tasting to measure group, then group content, then content is needed
            // by the product, vintage and container filters alike. With only Contenants set, this
            // chain and the container joins are added without the subquery.
            if (filtreProduitAvecMillesime || !filtre.Contenants.IsNullOrEmpty())
            {
                clauseInnerJoin.Append
                    (@" INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = DEG.DomaineId AND GM.DegustationId = DEG.Id
                        INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId=GM.DomaineId AND GMC.GroupeMesuresId=GM.Id
                        INNER JOIN Cuverie.Contenu CU ON CU.DomaineId=GMC.DomaineId AND CU.Id=GMC.ContenuId");

                // The subquery repeats the chain from description back to tasting, so it can
                // compare each description's DtCreation with that tasting's own Dt.
                if (filtreProduitAvecMillesime)
                {
                    // For each content and tasting, the subquery ranks its descriptions by creation date, then
                    // entry time, both descending, keeping only those created on or before the
                    // tasting date. Rank 1 is the description in force when the tasting took
                    // place. RANK gives equal rows the same rank, so two descriptions with
                    // identical dates can both match.
                    clauseInnerJoin.Append
                        (@" INNER JOIN 
	                            (SELECT
		                            infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.DtCreation, DEG.Id AS DegustationId, 
		                            RANK() OVER 
			                            (PARTITION BY infosDescription.ContenuId, DEG.Id
			                             ORDER BY infosDescription.DtCreation DESC, infosDescription.DtHeureSaisie DESC) AS rang
	                             FROM Cuverie.ContenuDescription AS infosDescription
	                             INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId = infosDescription.DomaineId AND GMC.ContenuId = infosDescription.ContenuId
                                 INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = GMC.DomaineId AND GM.Id = GMC.GroupeMesuresId
                                 INNER JOIN Cuverie.Degustation DEG on DEG.DomaineId = GM.DomaineId AND DEG.Id = GM.DegustationId
	                             WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= DEG.Dt )
	                            AS infos
                            ON infos.DomaineId = CU.DomaineId AND infos.rang = 1 AND infos.ContenuId = CU.Id AND infos.DegustationId = DEG.Id");

                    // The product filter tests infos.ProduitId, the product from the description
                    // in force at tasting time. For example, a content described as product P on 1
                    // January and as Q on 1 March matches P for a tasting dated 1 February.
                    if (!filtre.Produits.IsNullOrEmpty())
                    {
                        clauseInnerJoin.Append(@"
                          		    INNER JOIN @PRODUITSIDS PDTS ON PDTS.Value = infos.ProduitId");
                    }

                    // The vintage is matched the same way against the dated description. With both
                    // products and vintages set, both joins apply to the same description row.
                    if (!filtre.Millesimes.IsNullOrEmpty())
                    {
                        clauseInnerJoin.Append(@"
                            INNER JOIN @MILLESIMESIDS MLSM ON MLSM.Value = infos.MillesimeId");
                    }
                }
                if (!filtre.Contenants.IsNullOrEmpty())
                {
                    // The container join is added whenever a container filter is set, alone or
                    // together with a product or vintage filter.
                    clauseInnerJoin.Append(@"
                          		    INNER JOIN Cuverie.Contenant CO ON CO.DomaineId=CU.DomaineId AND CO.Id=CU.ContenantId
						            INNER JOIN @CONTENANTSIDS CNTS ON CNTS.Value = CO.Id");
                }
            }

            // A tasting with several matching tasters produces one row per taster. The HashSet in
            // the callers collapses them to one id.
            if (!filtre.Degustateurs.IsNullOrEmpty())
            {
                clauseInnerJoin.Append
                    (@" INNER JOIN Cuverie.DegustationDegustateur DD ON DD.DomaineId = DEG.DomaineId AND DD.DegustationId = DEG.Id ");

                clauseInnerJoin.Append(@"
                         INNER JOIN @DEGUSTATEURSIDS DGT ON DGT.Value = DD.DegustateurId");
            }

            return clauseInnerJoin;
        }

        /// <summary>
        /// Alimente les variables table ajoutées systématiquement dans la requête
        /// </summary>
        private static void AlimenterTablesTemporairesDegustationsAvecFiltre(DegustationLookupFilter filtre, DataAccessCommand command)
        {
            // Binds each table variable under exactly the same condition that the join builder
            // uses to reference it. If the conditions diverge, the query names a table variable
            // that has no value, or receives a value that it never uses.
            if (!filtre.ProfilsMesures.IsNullOrEmpty())
            {
                // The name passed here must match the name in the join text character for
                // character.
                DataAccessTableParameterDomainGuid tableParameter = GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                    filtre.ProfilsMesures, "@PROFILMESURESIDS");
                command.SetParam(tableParameter);
            }

            if (!filtre.Produits.IsNullOrEmpty())
            {
                DataAccessTableParameterDomainGuid tableParameter = GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                    filtre.Produits, "@PRODUITSIDS");
                command.SetParam(tableParameter);
            }
            if (!filtre.Millesimes.IsNullOrEmpty())
            {
                DataAccessTableParameterDomainGuid tableParameter = GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                    filtre.Millesimes, "@MILLESIMESIDS");
                command.SetParam(tableParameter);
            }

            if (!filtre.Degustateurs.IsNullOrEmpty())
            {
                DataAccessTableParameterDomainGuid tableParameter = GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                    filtre.Degustateurs, "@DEGUSTATEURSIDS");
                command.SetParam(tableParameter);
            }

            // Container ids feed the @CONTENANTSIDS join, which is present only when the container
            // chain was added.
            if (!filtre.Contenants.IsNullOrEmpty())
            {
                DataAccessTableParameterDomainGuid tableParameter = GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                    filtre.Contenants, "@CONTENANTSIDS");
                command.SetParam(tableParameter);
            }
        }

        /// <summary>
        /// Construit la clause WHERE avec les filtres
        /// </summary>
        /// <returns>La string correspondant à la clause WHERE</returns>
        private static StringBuilder ConstruireClauseWhereDegustationAvecFiltre(DegustationLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // A null filter is tolerated here, but the join builder and the table-variable filler
            // read the filter's lists first, so the search methods need a non-null filter.
            StringBuilder parametresWhere = new StringBuilder();

            if (filtre != null)
            {
                if (filtre.DtDebut.HasValue)
                {
                    // Both date bounds are inclusive. For example, DtDebut of 1 March and DtFin of
                    // 31 March keep tastings whose Dt lies between those values, endpoints
                    // included.
                    parametresWhere.Append(" AND DEG.Dt >= @DTECHANTILLONDEBUT");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("DTECHANTILLONDEBUT", filtre.DtDebut.Value));
                }
                if (filtre.DtFin.HasValue)
                {
                    parametresWhere.Append(" AND DEG.Dt <= @DTECHANTILLONFIN");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("DTECHANTILLONFIN", filtre.DtFin.Value));
                }
                if (filtre.EntrepriseId.HasValue)
                {
                    // Filters on the SocieteId column, which is written from the object's
                    // EntrepriseId.
                    parametresWhere.Append(" AND DEG.SocieteId = @SOCIETEID");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("SOCIETEID", filtre.EntrepriseId.Value));
                }
            }

            return parametresWhere;
        }

        /// <summary>
        /// Renvoyer une DegustationListeListe depuis un DataAccessReaderResult
        /// </summary>
        public static DegustationListe CreerDegustationListeDepuisDataReader(DataAccessReaderResult reader)
        {
            // Expects the columns that ChargerDegustationListeParId selects, including ContenuId
            // and ProduitId from the joined description. It does not fit the plain tasting
            // queries, which lack those columns.
            Requires.NotNull(reader, "reader");

            DegustationListe returnedDegustationListe = new DegustationListe();

            returnedDegustationListe.Id = reader.GetGuidValue("Id");
            returnedDegustationListe.EntrepriseId = reader.GetGuidValue("SocieteId");
            // ProfilMesuresId is read as nullable, matching the possibility of a tasting without a
            // profile.
            returnedDegustationListe.ProfilMesuresId = reader.GetNullableValue<Guid>("ProfilMesuresId");
            returnedDegustationListe.Dt = reader.GetValue<DateTime>("Dt");

            returnedDegustationListe.ContenuId = reader.GetGuidValue("ContenuId");
            returnedDegustationListe.ProduitId = reader.GetGuidValue("ProduitId");

            return returnedDegustationListe;
        }

        #endregion

        /// <summary>
        /// Renvoyer une degustation par son ID
        /// </summary>
        public static BusinessResult<Degustation> ChargerDegustationParId(Guid degustationId)
        {
            // Value is left unset when no row is found. The method then returns success with a
            // null value and adds no error.
            BusinessResult<Degustation> returnBusinessResult = new BusinessResult<Degustation>();
            Degustation degustation = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                const string queryChargementParId =
                    @"SELECT Id, SocieteId, ProfilMesuresId, DtHeureSaisie, Dt, AppreciationGlobale 
                     , NoteOeil, NoteNez, NoteBouche, NoteGlobale, PriseEnCompteITK 
                     FROM Cuverie.Degustation 
                     WHERE DomaineId = @DOMAINEID AND 
                           Id = @ID";

                using (DataAccessCommand cmdChargementParId = dataAccessSession.CreateSqlCommand(queryChargementParId))
                {
                    cmdChargementParId.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdChargementParId.SetParam("@ID", degustationId);

                    using (DataAccessReaderResult readerChargementParId = cmdChargementParId.ExecuteReader())
                    {
                        if (returnBusinessResult.IsSuccess)
                        {
                            // Id and domain identify a single tasting, so at most one row is
                            // expected. If several came back, the last one read would win.
                            while (readerChargementParId.Read())
                            {
                                degustation = CreerDegustationDepuisDataReader(readerChargementParId);
                            }
                        }
                    }
                }

                // A missing tasting skips the taster and measure-group loads entirely.
                if (!returnBusinessResult.IsSuccess || degustation == null)
                {
                    return returnBusinessResult;
                }

                // Tasters are loaded in their own session, then appended to the new object's
                // DegustateursIds.
                var bsDegustateurs = ChargerDegustateursParDegustationId(degustationId);

                returnBusinessResult.Merge(bsDegustateurs);

                if (!returnBusinessResult.IsSuccess)
                {
                    return returnBusinessResult;
                }

                degustation.DegustateursIds.AddRange(bsDegustateurs.Value);

                var bsGroupeMesure = AnalyseDAL.ChargerGroupeMesuresParDegustationId(degustation.Id);

                returnBusinessResult.Merge(bsGroupeMesure);

                // Value is assigned only when both nested loads succeeded, so a partial failure
                // gives a null value with errors rather than an incomplete tasting.
                if (returnBusinessResult.IsSuccess)
                {
                    degustation.GroupeMesures = bsGroupeMesure.Value;
                    returnBusinessResult.Value = degustation;
                    dataAccessSession.Complete();
                }

                return returnBusinessResult;
            }
        }

        /// <summary>
        /// Charge la derniere dégustation effectué sur un liste de contenu applicable à partir d'une date
        /// </summary>
        public static BusinessResult<Degustation> ChargerDerniereDegustationParContenuIds(List<Guid> listeContenuIds, DateTime? enDate)
        {
            // A null list is rejected. An empty list drops the content join, so the latest tasting
            // linked to any content is returned.
            Requires.NotNull(listeContenuIds, "listeContenuIds");

            BusinessResult<Degustation> returnBusinessResult = new BusinessResult<Degustation>();
            Degustation degustation = null;

            // Without a date, DateTime.Today gives midnight of the current day. If Dt carries a
            // time of day, a tasting later that same day falls after @DATE and is excluded.
            var date = enDate.HasValue ? enDate.Value : DateTime.Today;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                StringBuilder query = new StringBuilder();

                // TOP 1 together with the ORDER BY picks the tasting with the latest Dt on or
                // before @DATE. Ties on Dt go to the latest entry time. The joins may repeat a
                // tasting, but only one row is kept.
                query.Append(@"SELECT TOP 1 DEG.Id, DEG.SocieteId, DEG.ProfilMesuresId, DEG.DtHeureSaisie, DEG.Dt, DEG.AppreciationGlobale, DEG.NoteOeil, DEG.NoteNez, DEG.NoteBouche, DEG.NoteGlobale, DEG.PriseEnCompteITK ");
                query.Append(@"FROM Cuverie.Degustation as DEG ");
                // Only tastings that have at least one measure group with a content are
                // considered, because these are inner joins.
                query.Append(@" INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = DEG.DomaineId AND GM.DegustationId = DEG.Id ");
                query.Append(@" INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId=GM.DomaineId AND GMC.GroupeMesuresId=GM.Id ");
                query.Append(@" INNER JOIN Cuverie.Contenu CU ON CU.DomaineId=GMC.DomaineId AND CU.Id=GMC.ContenuId");

                if (!listeContenuIds.IsNullOrEmpty())
                {
                    // The join text and the parameter binding below use the same IsNullOrEmpty
                    // test, so @CONTENUIDS is referenced only when it is also bound.
                    query.Append(@" INNER JOIN @CONTENUIDS CTNS ON CTNS.Value = CU.Id");
                }

                query.Append(@" WHERE DEG.DomaineId = @DOMAINEID AND DEG.Dt <= @DATE");
                query.Append(@" ORDER BY DEG.Dt DESC, DEG.DtHeureSaisie DESC");

                using (DataAccessCommand cmdChargementParId = dataAccessSession.CreateSqlCommand(query.ToString()))
                {
                    cmdChargementParId.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdChargementParId.SetParam("@DATE", date);

                    if (!listeContenuIds.IsNullOrEmpty())
                    {
                        // The table parameter is built line by line from the list here, rather
                        // than through the SQLHelperGC helper used by the filter search.
                        DataAccessTableParameterGuid tableParameter = new DataAccessTableParameterGuid("@CONTENUIDS");

                        foreach (var contenuId in listeContenuIds)
                        {
                            tableParameter.AddLine(contenuId);
                        }

                        cmdChargementParId.SetParam(tableParameter);
                    }

                    using (DataAccessReaderResult readerChargementParId = cmdChargementParId.ExecuteReader())
                    {
                        if (returnBusinessResult.IsSuccess)
                        {
                            // TOP 1 limits this loop to a single row.
                            while (readerChargementParId.Read())
                            {
                                degustation = CreerDegustationDepuisDataReader(readerChargementParId);
                            }
                        }
                    }
                }

                // No tasting at or before the date returns success with a null value.
                if (!returnBusinessResult.IsSuccess || degustation == null)
                {
                    return returnBusinessResult;
                }

                // Enrichment mirrors ChargerDegustationParId: tasters first, then measure groups,
                // each checked before moving on.
                var bsDegustateurs = ChargerDegustateursParDegustationId(degustation.Id);

                returnBusinessResult.Merge(bsDegustateurs);

                if (!returnBusinessResult.IsSuccess)
                {
                    return returnBusinessResult;
                }

                degustation.DegustateursIds.AddRange(bsDegustateurs.Value);

                var bsGroupeMesure = AnalyseDAL.ChargerGroupeMesuresParDegustationId(degustation.Id);

                returnBusinessResult.Merge(bsGroupeMesure);

                if (returnBusinessResult.IsSuccess)
                {
                    degustation.GroupeMesures = bsGroupeMesure.Value;
                    returnBusinessResult.Value = degustation;
                    dataAccessSession.Complete();
                }

                return returnBusinessResult;
            }
        }

        /// <summary>
        /// Renvoyer une Degustation depuis un DataAccessReaderResult
        /// </summary>
        public static Degustation CreerDegustationDepuisDataReader(DataAccessReaderResult reader)
        {
            // Reads the eleven columns selected by both full-tasting loaders. The profile, the
            // four scores and the ITK flag are nullable, while Dt and DtHeureSaisie are read as
            // plain DateTime.
            Requires.NotNull(reader, "reader");

            Degustation returnedDegustation = new Degustation();
            returnedDegustation.Id = reader.GetGuidValue("Id");
            returnedDegustation.EntrepriseId = reader.GetGuidValue("SocieteId");
            returnedDegustation.ProfilMesuresId = reader.GetNullableValue<Guid>("ProfilMesuresId");
            returnedDegustation.Dt = reader.GetValue<DateTime>("Dt");
            returnedDegustation.DtHeureSaisie = reader.GetValue<DateTime>("DtHeureSaisie");
            returnedDegustation.AppreciationGlobale = reader.GetStringValue("AppreciationGlobale");
            returnedDegustation.NoteOeil = reader.GetNullableValue<double>("NoteOeil");
            returnedDegustation.NoteNez = reader.GetNullableValue<double>("NoteNez");
            returnedDegustation.NoteBouche = reader.GetNullableValue<double>("NoteBouche");
            returnedDegustation.NoteGlobale = reader.GetNullableValue<double>("NoteGlobale");
            returnedDegustation.PriseEnCompteITK = reader.GetNullableValue<bool>("PriseEnCompteITK");
            return returnedDegustation;
        }

        /// <summary>
        /// Récuperer une degustation liste avec ces informations
        /// </summary>
        public static BusinessResult<DegustationListe> ChargerDegustationListeParId(Guid degustationId)
        {
            // Starts from an empty object, so its Id remains unset unless the query returns a row.
            // That unset Id is what later decides whether Value is assigned.
            BusinessResult<DegustationListe> bsDegustationListe = new BusinessResult<DegustationListe>();
            DegustationListe degustationListe = new DegustationListe();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(bsDegustationListe, typeof(DegustationDAL)))
            {
                // Across all contents of all measure groups, keeps the single description with the
                // latest DtCreation not after the tasting date. For example, contents C1 described
                // on 5 January and C2 on 10 January, with a tasting on 1 February, give the C2
                // row. No row comes back when no group exists or when every description is later
                // than the tasting.
                const string queryChargementDegustation =
                    @"SELECT TOP 1 DEG.Id, DEG.SocieteId, DEG.ProfilMesuresId, DEG.Dt, CD.ProduitId, CD.ContenuId 
                      FROM Cuverie.Degustation AS DEG
                      INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = DEG.DomaineId AND GM.DegustationId = DEG.Id
					  INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId = GM.DomaineId AND GMC.GroupeMesuresId = GM.Id
					  INNER JOIN Cuverie.ContenuDescription CD ON CD.DomaineId = GMC.DomaineId AND CD.ContenuId = GMC.ContenuId

					  WHERE DEG.DomaineId = @DOMAINEID AND DEG.Id = @ID AND CD.DtCreation <= DEG.Dt
                      ORDER BY CD.DtCreation DESC, CD.DtHeureSaisie DESC";

                using (DataAccessCommand cmdChargementDegustation = dataAccessSession.CreateSqlCommand(queryChargementDegustation))
                {
                    cmdChargementDegustation.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdChargementDegustation.SetParam("@ID", degustationId);

                    using (DataAccessReaderResult readerChargementDegustation = cmdChargementDegustation.ExecuteReader())
                    {
                        if (bsDegustationListe.IsSuccess)
                        {
                            while (readerChargementDegustation.Read())
                            {
                                degustationListe = CreerDegustationListeDepuisDataReader(readerChargementDegustation);
                            }
                        }
                    }
                }

                // Tasters are loaded even when no row was read. They are then added to the empty
                // object, which is discarded below.
                if (bsDegustationListe.IsSuccess)
                {
                    var bsDegustateursIds = ChargerDegustateursParDegustationId(degustationId);

                    bsDegustationListe.Merge(bsDegustateursIds);

                    if (bsDegustationListe.IsSuccess)
                    {
                        degustationListe.DegustateursIds.AddRange(bsDegustateursIds.Value);

                        // Value is assigned only when the read produced an Id passing the
                        // IsNullOrEmpty check. Complete still runs when Value stays null, so "not
                        // found" is a success with no value, which the filtered list search skips.
                        if (!degustationListe.Id.IsNullOrEmpty())
                        {
                            bsDegustationListe.Value = degustationListe;
                        }

                        dataAccessSession.Complete();
                    }
                }
            }

            return bsDegustationListe;
        }

        /// <summary>
        /// Renvoyer Guid des Degustateurs pour la degustation
        /// </summary>
        private static BusinessResult<List<Guid>> ChargerDegustateursParDegustationId(Guid degustationId)
        {
            // Value is assigned only on success. A tasting without links gives an empty list
            // rather than null, so callers can AddRange it directly.
            List<Guid> listeDegustateursIds = new List<Guid>();
            BusinessResult<List<Guid>> returnBusinessResult = new BusinessResult<List<Guid>>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                const string queryChargementDegustateurs =
                    @"SELECT DegustateurId FROM Cuverie.DegustationDegustateur WHERE(DomaineId = @DOMAINEID AND DegustationId = @DEGUSTATIONID)";

                using (DataAccessCommand cmdChargementDegustation = dataAccessSession.CreateSqlCommand(queryChargementDegustateurs))
                {
                    cmdChargementDegustation.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdChargementDegustation.SetParam("@DEGUSTATIONID", degustationId);

                    using (DataAccessReaderResult readerDegustateur = cmdChargementDegustation.ExecuteReader())
                    {
                        if (returnBusinessResult.IsSuccess)
                        {
                            while (readerDegustateur.Read())
                            {
                                listeDegustateursIds.Add(readerDegustateur.GetGuidValue("DegustateurId"));
                            }
                        }
                    }
                }

                if (returnBusinessResult.IsSuccess)
                {
                    returnBusinessResult.Value = listeDegustateursIds;
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }

        /// <summary>
        /// Supprimer une Degustation par son ID et tous les groupes de mesures associés
        /// </summary>
        public static BusinessResult SupprimerDegustationParId(Guid degustationId)
        {
            // Deletes in order: measure groups, then taster links, then the main row. A failure
            // deleting the groups returns before anything else is deleted.
            BusinessResult businessResult = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DegustationDAL)))
            {
                BusinessResult bsSuppressionGroupeMesures = AnalyseDAL.SupprimerGroupesMesuresParDegustationId(degustationId);
                businessResult.Merge(bsSuppressionGroupeMesures);

                if (!businessResult.IsSuccess) { return businessResult; }

                const string querySuppression =
                    @"DELETE
                    FROM Cuverie.Degustation
                    WHERE DomaineId = @DOMAINEID AND Id = @ID";

                //Suppression des liens avec les Degustateurs
                businessResult.Merge(SupprimerDegustationDegustateurs(degustationId));

                using (DataAccessCommand cmdSuppresion = dataAccessSession.CreateSqlCommand(querySuppression))
                {
                    cmdSuppresion.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdSuppresion.SetParam("@ID", degustationId);
                    // No row count is checked, so deleting an id that does not exist in the domain
                    // still completes as a success.
                    cmdSuppresion.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Supprime les lignes de liens entre Degustation / Degustateurs
        /// </summary>
        private static BusinessResult SupprimerDegustationDegustateurs(Guid degustationId)
        {
            // Removes every link row for the tasting in the current domain. A tasting with no
            // links deletes nothing and still completes.
            BusinessResult returnBusinessResult = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(returnBusinessResult, typeof(DegustationDAL)))
            {
                const string querySuppression =
                    @"DELETE
                    FROM Cuverie.DegustationDegustateur
                    WHERE DomaineId = @DOMAINEID AND DegustationId = @DEGUSTATIONID";

                using (DataAccessCommand cmdSuppresion = dataAccessSession.CreateSqlCommand(querySuppression))
                {
                    cmdSuppresion.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmdSuppresion.SetParam("@DEGUSTATIONID", degustationId);
                    cmdSuppresion.ExecuteReader();
                }

                // The session is completed only if the delete left the result in success.
                if (returnBusinessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return returnBusinessResult;
        }
    }
}
