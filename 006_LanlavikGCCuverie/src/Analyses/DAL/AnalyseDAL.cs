/*
 * Reads and writes analyses and fermentations, plus the measure groups, measures, content links
 * and movement links stored under them, with most queries filtered by the current domain id. Each
 * operation opens its own GCDataAccessSession bound to a BusinessResult, checks that result after
 * each step and calls Complete only while it is still a success. Loaders work in two passes: a
 * filtered query gathers ids, then each id is loaded and its groups are filled with content ids
 * and measures. Writers insert parents before children, and deletes remove children first. Filter
 * SQL is built from fragments whose aliases and parameter names must match the code that binds
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire.DAL;

using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
    /// <summary>
    /// Holds no state. Every member is static, and each call reads the domain, country and language
    /// from CVInfos or GCService at the moment it builds its command, so results follow whatever
    /// context is current at call time.
    /// </summary>
    public static class AnalyseDAL
    {
        /// <summary>
        /// Returns null when no row matches the id in the current domain. The header row is read
        /// and its session completed first. The groups are loaded afterwards, each step in its own
        /// session, and only when the GroupesMesures flag is present in analyseInfosACharger, the
        /// row was found and br is still a success. No other flag of the enum is examined here.
        /// </summary>
        public static Analyse ChargerAnalyseParId(Guid analyseId, AnalyseInfosAChargerEnum analyseInfosACharger, BusinessResult br)
        {
            Analyse analyse = null;

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                            "SELECT Id, SocieteId, PrestataireId, ProfilMesuresId, DtEchantillon, DtResultat, Observations, DtHeureSaisie " +
                            "FROM Cuverie.Analyse " +
                            "WHERE DomaineId=@DOMAINEID AND Id = @ID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLAnalyses.Analyse.Id.ParameterName, analyseId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. Id combined with DomaineId is expected to
                        // match at most one analysis.
                        if (dataReader.Read())
                        {
                            analyse = CreerAnalyseDepuisDataReader(dataReader);
                        }
                    }
                }

                // Complete is reached only on success. After a failure the session is disposed
                // without it, and the group loading below is skipped as well.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The bitwise test lets callers combine several flags in one value. GroupesMesures
            // just has to be one of them for the groups, contents and measures to be fetched.
            if (((analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesures) == AnalyseInfosAChargerEnum.GroupesMesures) && (analyse != null) && br.IsSuccess)
            {
                List<GroupeMesures> groupesMesures = ChargerGroupesMesuresParMetaAnalyseId(analyse.Id, TypeMetaAnalyseEnum.Analyse, br);
                if (br.IsSuccess)
                {
                    analyse.GroupesMesures.AddRange(groupesMesures);
                }
            }

            return analyse;
        }

        /// <summary>
        /// Runs one SELECT that returns the matching analysis ids, newest DtHeureSaisie first. It
        /// completes that session and then loads each id through ChargerAnalyseParId, so the
        /// returned list keeps the query order. The first failed load makes the method return null
        /// and discards the analyses already loaded. No match gives an empty list. filtre must not
        /// be null, because its Contenants and GroupesContenants are read before any null check.
        /// </summary>
        public static List<Analyse> ChargerAnalysesAvecFiltre(AnalyseLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, BusinessResult br)
        {
            //-- Créer une collection pour stocker tous les identifiants et une collection de résultats
            List<Guid> analyseIds = new List<Guid>();
            List<Analyse> resultats = new List<Analyse>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                //-- Préparation de l'éxécution de la requête SQL à plusieurs tables
                string SQLCOMMANDE_FORMAT;
                //-- Renvoyer la liste des champs pour la table Cuverie.Analyse
                string champsRequeteAnalyse = DonnerChampsRequeteAnalyse("ANA");

                // Collects the SqlParameter objects for the date and company placeholders of the
                // WHERE text. They are added to the command after the domain and table-valued
                // parameters.
                List<SqlParameter> parametresSQLWhere = new List<SqlParameter>();

                //-- Si l'utilisateur a chargé des contenants et des groupes de contenants
                #region Prendre en compte soit contenants soit groupes contenants
                if (!filtre.Contenants.IsNullOrEmpty() && !filtre.GroupesContenants.IsNullOrEmpty())
                {
                    // When both containers and container groups are filtered, the query is a UNION
                    // of two SELECTs. The first keeps analyses whose groups link to content held
                    // in a chosen container; the second keeps those whose groups belong to a
                    // chosen container group. With container C1 and group G1, an analysis measured
                    // only on G1 comes from the second SELECT alone. UNION drops the duplicate row
                    // when both match, and the final ORDER BY sorts the combined result.
                    SQLCOMMANDE_FORMAT =
                            //-- Renvoyer les identifiants des analyses ayant des mesures enregistrées pour les contenants
                            "SELECT DISTINCT " + champsRequeteAnalyse + " " +
                            "FROM Cuverie.Analyse AS ANA{0} " +
                            "WHERE ANA.DomaineId = @DOMAINEID{1} " +
                            "UNION " +
                            //-- Renvoyer les identifiants des analyses ayant des mesures enregistrées pour les groupes de contenants
                            "SELECT DISTINCT " + champsRequeteAnalyse + " " +
                            "FROM Cuverie.Analyse AS ANA{2} " +
                            "WHERE ANA.DomaineId = @DOMAINEID{3} " +
                            "ORDER BY ANA.DtHeureSaisie DESC";

                    //-- Déclarer un StringBuilder pour renvoyer la clause INNER JOIN
                    StringBuilder innerJoinBuilderPourContenants = ConstruireClauseInnerJoinAnalyseAvecFiltre(filtre, false);

                    //-- Déclarer un StringBuilder pour renvoyer la clause WHERE
                    StringBuilder whereBuilderPourContenants = ConstruireClauseWhereAnalyseAvecFiltre(filtre, parametresSQLWhere, false);

                    //-- Déclarer un StringBuilder pourrenvoyer la clause INNER JOIN
                    var innerJoinBuilderPourGroupeContenants = ConstruireClauseInnerJoinAnalyseAvecFiltre(filtre, true);

                    //-- Déclarer un StringBuilder pour renvoyer la clause WHERE
                    var whereBuilderPourGroupeContenants = ConstruireClauseWhereAnalyseAvecFiltre(filtre, parametresSQLWhere, true);

                    // Both SELECTs carry the same WHERE text, but only the second builder call
                    // passed affecterParam true. That way each date or company parameter is added
                    // to parametresSQLWhere once rather than being declared twice on one command.
                    // The four builders fill {0} to {3} in order: join and WHERE for the container
                    // branch, then join and WHERE for the group branch.
                    SQLCOMMANDE_FORMAT = string.Format(CultureInfo.InvariantCulture, SQLCOMMANDE_FORMAT, innerJoinBuilderPourContenants, whereBuilderPourContenants, innerJoinBuilderPourGroupeContenants, whereBuilderPourGroupeContenants);
                }
                #endregion Prendre en compte soit contenants soit groupes contenants
                else
                {
                    // With at most one of the two lists filtered, a single SELECT is enough and no
                    // UNION is needed.
                    SQLCOMMANDE_FORMAT =
                        //-- Renvoyer les identifiants des analyses ayant des mesures enregistrées
                        "SELECT DISTINCT " + champsRequeteAnalyse + " " +
                        "FROM Cuverie.Analyse AS ANA{0} " +
                        "WHERE ANA.DomaineId = @DOMAINEID{1} " +
                        "ORDER BY ANA.DtHeureSaisie DESC";

                    // gererGroupe is true only when container groups were given, so the join
                    // targets whichever list is present. For example, groups G1 alone give the
                    // GroupeContenants join and no Contenant join. With neither list, only the
                    // other filter joins are added.
                    StringBuilder innerJoinBuilder = ConstruireClauseInnerJoinAnalyseAvecFiltre(filtre, !filtre.GroupesContenants.IsNullOrEmpty());
                    // affecterParam is true here because this WHERE text appears only once in the
                    // statement.
                    StringBuilder whereBuilder = ConstruireClauseWhereAnalyseAvecFiltre(filtre, parametresSQLWhere, true);
                    SQLCOMMANDE_FORMAT = string.Format(CultureInfo.InvariantCulture, SQLCOMMANDE_FORMAT, innerJoinBuilder, whereBuilder);
                }

                using (DataAccessCommand command = session.CreateSqlCommand(SQLCOMMANDE_FORMAT))
                {
                    // Parameters are matched to the SQL by name, so the order of the Add calls
                    // does not matter. What matters is that every placeholder used in the text
                    // gets bound.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Adds one table-valued parameter per non-empty filter list. Each one must
                    // match a join that ConstruireClauseInnerJoinAnalyseAvecFiltre emitted under
                    // the same condition.
                    AlimenterTablesTemporairesAnalysesAvecFiltre(filtre, command);

                    foreach (SqlParameter parametre in parametresSQLWhere)
                    {
                        command.Parameters.Add(parametre);
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Only the id is kept here. DtHeureSaisie is selected just to satisfy
                            // the DISTINCT and ORDER BY rule and is read again later by
                            // ChargerAnalyseParId.
                            analyseIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            foreach (Guid analyseId in analyseIds)
            {
                // Each load gets its own BusinessResult, which is merged into br right after, so
                // the loop can test br and stop at the first failed analysis.
                BusinessResult resultatAppel = new BusinessResult();

                resultats.Add(ChargerAnalyseParId(analyseId, analyseInfosACharger, resultatAppel));

                br.Merge(resultatAppel);

                if (!br.IsSuccess)
                {
                    return null;
                }
            }

            return resultats;
        }

        /// <summary>
        /// Builds the select list with the given alias: "ANA" yields "ANA.Id,ANA.DtHeureSaisie".
        /// Both halves of the UNION use this same list, which keeps their column count and order
        /// identical, as UNION requires.
        /// </summary>
        private static string DonnerChampsRequeteAnalyse(string aliasTableAnalyse)
        {
            return aliasTableAnalyse + ".Id," +
                   aliasTableAnalyse + ".DtHeureSaisie";
        }

        /// <summary>
        /// Binds each non-empty list of the filter as a table-valued parameter whose rows are
        /// joined on their Id column, under the name the join SQL expects. The conditions mirror
        /// those of ConstruireClauseInnerJoinAnalyseAvecFiltre one for one. A join that references
        /// a table parameter that was never bound makes the statement fail. The same last argument,
        /// false, is passed for every list.
        /// </summary>
        static void AlimenterTablesTemporairesAnalysesAvecFiltre(AnalyseLookupFilter filtre, DataAccessCommand command)
        {
            //-- Ajouter le paramètre pour la requête qui renvoie la liste des prestataires
            if (!filtre.Prestataires.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Prestataires, command, "@PRESTATAIRESIDS", false);
            }

            if (!filtre.Collaborateurs.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Collaborateurs, command, "@COLLABORATEURSIDS", false);
            }

            //-- Ajouter le paramètre pour la requête qui renvoie la liste des critères de mesures
            if (!filtre.CritereMesures.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.CritereMesures, command, "@CRITEREMESURESIDS", false);
            }

            //-- Ajouter le paramètre pour la requête qui renvoie la liste des profils de mesures
            if (!filtre.ProfilMesures.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProfilMesures, command, "@PROFILMESURESIDS", false);
            }

            if (!filtre.Contenants.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Contenants, command, "@CONTENANTSIDS", false);
            }

            if (!filtre.GroupesContenants.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.GroupesContenants, command, "@GROUPECONTENANTSIDS", false);
            }

            if (!filtre.Produits.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Produits, command, "@PRODUITSIDS", false);
            }

            //-- Ajouter le paramètre pour la requête qui renvoie la liste des millésimes pour une analyse ayant des mesures exploitées
            if (!filtre.Millesimes.IsNullOrEmpty())
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Millesimes, command, "@MILLESIMESIDS", false);
            }
        }

        /// <summary>
        /// Appends the inner joins that narrow the analyses to those matching each non-empty list.
        /// Provider and profile lists join directly on ANA columns. The other lists need the
        /// GroupeMesures alias GM, which is joined once if any of them is set. Contents, vintages
        /// and products also need the chain GMC, CU and infos, where infos is each content's latest
        /// description. gererGroupe picks either the container join or the container-group join,
        /// never both.
        /// </summary>
        static StringBuilder ConstruireClauseInnerJoinAnalyseAvecFiltre(AnalyseLookupFilter filtre, bool gererGroupe)
        {
            var innerJoinBuilderResultat = new StringBuilder();

            //-- Préparer la requête pour les prestataires
            if (!filtre.Prestataires.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                            "INNER JOIN @PRESTATAIRESIDS PIDS ON PIDS.Id =ANA.PrestataireId " +
                            "");
            }

            //-- Préparer la requête pour les types d'analyses
            if (!filtre.ProfilMesures.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN @PROFILMESURESIDS PRIDS ON PRIDS.Id = ANA.ProfilMesuresId");
            }
            // Every join after this one refers to GM. This condition therefore has to include
            // every filter served by a later block, or that block's join would refer to an alias
            // that is not defined.
            if (!filtre.GroupesContenants.IsNullOrEmpty() ||
               !filtre.Collaborateurs.IsNullOrEmpty() ||
               !filtre.CritereMesures.IsNullOrEmpty() ||
               !filtre.Contenants.IsNullOrEmpty() ||
               !filtre.Millesimes.IsNullOrEmpty() ||
               !filtre.Produits.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = ANA.DomaineId AND GM.AnalyseId = ANA.Id");
            }
            //-- Préparer la requête pour les collaborateyrs
            if (!filtre.Collaborateurs.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN @COLLABORATEURSIDS CIDS ON CIDS.Id = GM.CollaborateurId");
            }

            //-- Préparer la requête pour les critères de mesures
            if (!filtre.CritereMesures.IsNullOrEmpty())
            {
                // A group holding several measures of the listed criteria yields one row per such
                // measure. The caller's SELECT DISTINCT folds these back into one row per
                // analysis.
                innerJoinBuilderResultat.Append(" INNER JOIN Cuverie.Mesure MSR ON MSR.DomaineId = GM.DomaineId AND MSR.GroupeMesuresId = GM.Id ");
                innerJoinBuilderResultat.Append(" INNER JOIN @CRITEREMESURESIDS CRIDS ON CRIDS.Id = MSR.CritereMesureId ");
            }
            // infos ranks each content's ContenuDescription rows by DtCreation, newest first, and
            // keeps rang 1, so the product and vintage filters test only the current description.
            // Two descriptions created at the same instant both get rank 1, and both join.
            if (!filtre.Contenants.IsNullOrEmpty() || !filtre.Millesimes.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId=GM.DomaineId AND GMC.GroupeMesuresId=GM.Id " +
                    " INNER JOIN Cuverie.Contenu CU ON CU.DomaineId=GMC.DomaineId AND CU.Id=GMC.ContenuId" +
                    " INNER JOIN " +
                            " (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId," +
                            " infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, " +
                            " RANK() OVER " +
                            " (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang " +
                            " FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID " +
                            " ) AS infos ON infos.DomaineId = CU.DomaineId AND infos.rang = 1 AND infos.ContenuId = CU.Id " +
                    "");
            }
            // Uses the CU alias, which exists because a non-empty Contenants list has also
            // triggered the content chain above.
            if (!gererGroupe && !filtre.Contenants.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN Cuverie.Contenant CO ON CO.DomaineId=CU.DomaineId AND CO.Id=CU.ContenantId " +
                    "INNER JOIN @CONTENANTSIDS CNTS ON CNTS.Id = CO.Id");
            }
            // Matches through GM.GroupeContenantsId, so only groups recorded at container-group
            // level qualify. The content chain can still be present in this branch when contents,
            // vintages or products are filtered too.
            if (gererGroupe && !filtre.GroupesContenants.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN Cuverie.GroupeContenants GCO ON GCO.DomaineId=GM.DomaineId AND GCO.Id=GM.GroupeContenantsId " +
                    "INNER JOIN @GROUPECONTENANTSIDS GCNTS ON GCNTS.Id = GCO.Id");
            }

            //-- Préparer la requête pour les millésimes
            if (!filtre.Millesimes.IsNullOrEmpty())
            {
                // The vintage and product joins read infos, which the content chain defines
                // whenever either of these lists is non-empty.
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN @MILLESIMESIDS MLSM ON MLSM.Id = infos.MillesimeId");
            }
            //-- Préparer la requête pour les produits
            if (!filtre.Produits.IsNullOrEmpty())
            {
                innerJoinBuilderResultat.Append(" " +
                    "INNER JOIN @PRODUITSIDS PDTS ON PDTS.Id = infos.ProduitId");
            }
            return innerJoinBuilderResultat;
        }

        /// <summary>
        /// Returns the criterion ids measured in any group of the analysis, each id once,
        /// optionally sorted by display label.
        /// </summary>
        public static List<Guid> DonnerCritereMesureIdsParAnalyseId(Guid analyseId, bool ordonneeParLibelle, BusinessResult br)
        {
            return DonnerCritereMesureIdsParMetaAnalyseId(analyseId, TypeMetaAnalyseEnum.Analyse, ordonneeParLibelle, br);
        }

        /// <summary>
        /// Inserts the analysis row, then each of its groups, then a movement link when
        /// RemplissageId is set, all in one session. EntrepriseId is stored in the SocieteId
        /// column, and DtHeureSaisie is taken from DateTime.Now instead of the object. A group is
        /// tied to the analysis only through its own AnalyseId, which this method does not assign.
        /// AjouterGroupeMesures chooses the parent column from whichever id the group carries.
        /// </summary>
        public static void AjouterAnalyse(Analyse analyse, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    @"
                    INSERT INTO Cuverie.Analyse (
		                    Id, DomaineId, SocieteId, ProfilMesuresId, PrestataireId, DtEchantillon, DtHeureSaisie, DtResultat, Observations
                            )
                            VALUES (
                                    @Id, @DomaineId, @SocieteId, @ProfilMesuresId, @PrestataireId, @DtEchantillon, @DtHeureSaisie, @DtResultat, @Observations
                            )";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.Id.ParameterName, analyse.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.SocieteId.ParameterName, analyse.EntrepriseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.PrestataireId.ParameterName, analyse.PrestataireId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.ProfilMesuresId.ParameterName, analyse.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.DtEchantillon.ParameterName, analyse.DtEchantillon));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.DtHeureSaisie.ParameterName, DateTime.Now));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.DtResultat.ParameterName, analyse.DtResultat));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.Observations.ParameterName, analyse.Observations));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                // Returning here skips the group inserts and leaves the session without Complete.
                if (!br.IsSuccess)
                {
                    return;
                }

                // The loop does not stop after a failed group. br carries the failure, and the
                // check before Complete keeps the session from being completed.
                foreach (GroupeMesures groupeMesures in analyse.GroupesMesures)
                {
                    AjouterGroupeMesures(groupeMesures, br);
                }

                if (analyse.RemplissageId != null)
                {
                    // AjouterLienMouvement reports through its own result. Merging it into br
                    // makes a failed link also prevent Complete.
                    BusinessResult resultatAppel = AjouterLienMouvement(analyse.RemplissageId.Value, analyse.Id);

                    br.Merge(resultatAppel);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns true when the UPDATE touched a row. In that case the groups are replaced as a
        /// whole: every group of the analysis is deleted along with its measures and content links,
        /// then the groups on the object are inserted again. When no row matched, the groups are
        /// left untouched and false is returned. DtHeureSaisie and the movement link are never
        /// changed here.
        /// </summary>
        public static bool ModifierAnalyse(Analyse analyse, BusinessResult br)
        {
            bool resultat = false;

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "UPDATE Cuverie.Analyse " +
                    "SET SocieteId = @SocieteId" +
                    ",ProfilMesuresId = @ProfilMesuresId" +
                    ",PrestataireId = @PrestataireId" +
                    ",DtEchantillon = @DtEchantillon" +
                    ",DtResultat = @DtResultat" +
                    ",Observations = @Observations " +
                    "WHERE DomaineId=@DOMAINEID AND Id = @Id";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.SocieteId.ParameterName, analyse.EntrepriseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.PrestataireId.ParameterName, analyse.PrestataireId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.ProfilMesuresId.ParameterName, analyse.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.DtEchantillon.ParameterName, analyse.DtEchantillon));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.DtResultat.ParameterName, analyse.DtResultat));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.Observations.ParameterName, analyse.Observations));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.Id.ParameterName, analyse.Id));

                    // CommandResult holds the affected row count. 0 means no analysis has this id
                    // in the current domain.
                    resultat = command.ExecuteNonQuery().CommandResult > 0;
                }

                if (!br.IsSuccess)
                {
                    return resultat;
                }

                if (resultat)
                {
                    //-- Supprimer les groupesMesures
                    SupprimerGroupesMesuresParMetaAnalyseId(analyse.Id, TypeMetaAnalyseEnum.Analyse, br);

                    if (!br.IsSuccess)
                    {
                        return resultat;
                    }

                    foreach (GroupeMesures groupeMesures in analyse.GroupesMesures)
                    {
                        AjouterGroupeMesures(groupeMesures, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Deletes in dependency order: the groups (each with its measures and content links), then
        /// the analysis's MvtAnalyse rows, then the analysis row itself, so no child row is left
        /// pointing at it. Each early return leaves the session without Complete. An id that does
        /// not exist runs the same statements and affects no rows.
        /// </summary>
        public static void SupprimerAnalyseParId(Guid analyseId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                //-- Supprimer les groupesMesures
                SupprimerGroupesMesuresParMetaAnalyseId(analyseId, TypeMetaAnalyseEnum.Analyse, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                // SupprimerLienMouvement returns its own result. Merging it here stops the
                // analysis row from being deleted if removing the link failed.
                br.Merge(SupprimerLienMouvement(analyseId));

                if (!br.IsSuccess)
                {
                    return;
                }

                const string SQL_COMMAND = "DELETE FROM Cuverie.Analyse WHERE DomaineId=@DOMAINEID AND Id=@ID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Analyse, analyseId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.Id.ParameterName, analyseId));

                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as ChargerAnalyseParId, on Cuverie.Fermentation. It returns null
        /// when no row matches, and loads the groups afterwards only when the GroupesMesures flag
        /// is set, the row exists and br is a success.
        /// </summary>
        public static Fermentation ChargerFermentationParId(Guid fermentationId, AnalyseInfosAChargerEnum analyseInfosACharger, BusinessResult br)
        {
            Fermentation fermentation = null;

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                            "SELECT Id, SocieteId, PrestataireId, ProfilMesuresId, Dt, Observations, DtHeureSaisie " +
                            "FROM Cuverie.Fermentation " +
                            "WHERE DomaineId=@DOMAINEID AND Id = @ID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Id.ParameterName, fermentationId));

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            fermentation = CreerFermentationDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (((analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesures) == AnalyseInfosAChargerEnum.GroupesMesures) && (fermentation != null) && br.IsSuccess)
            {
                List<GroupeMesures> groupesMesures = ChargerGroupesMesuresParMetaAnalyseId(fermentation.Id, TypeMetaAnalyseEnum.Fermentation, br);
                if (br.IsSuccess)
                {
                    fermentation.GroupesMesures.AddRange(groupesMesures);
                }
            }

            return fermentation;
        }

        #region ChargerFermentationsAvecFiltre
        /// <summary>
        /// Collects the matching fermentation ids, newest DtHeureSaisie first. It then loads each
        /// one with ChargerFermentationParId, returning null at the first failed load and an empty
        /// list when nothing matches. Unlike the analysis filter, filtre may be null here: both
        /// helpers skip it, and the query keeps only the domain condition.
        /// </summary>
        public static List<Fermentation> ChargerFermentationsAvecFiltre(FermentationLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, BusinessResult br)
        {
            //-- Créer une collection pour stocker tous les identifiants et une collection de résultats
            List<Guid> detailsFermentationIds = new List<Guid>();
            List<Fermentation> resultats = new List<Fermentation>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                // The placeholders are swapped compared with the analysis query: {1} receives the
                // joins after FROM and {0} receives the WHERE conditions. This matches the
                // argument order used below, which passes the WHERE builder before the join
                // builder.
                const string SQL_COMMAND_FORMAT =
                //-- Renvoyer les identifiants des analyses ayant des mesures enregistrées
                "SELECT DISTINCT FERM.Id, FERM.DtHeureSaisie " +
                "FROM Cuverie.Fermentation AS FERM{1} " +
                "WHERE FERM.DomaineId = @DOMAINEID{0} " +
                "ORDER BY FERM.DtHeureSaisie DESC";

                StringBuilder builderCLauseWhere = new StringBuilder();
                StringBuilder builderCLauseInnerJoin = new StringBuilder();

                // Both builders are filled in a single pass, so each filter adds its WHERE
                // fragment or its joins together.
                ConstruireClauseWhereEtInnerJoin(filtre, builderCLauseWhere, builderCLauseInnerJoin);


                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND_FORMAT, builderCLauseWhere, builderCLauseInnerJoin)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Must bind exactly the parameters the two builders referenced. Both methods
                    // test the same filter fields under the same conditions.
                    AlimenterParametres(filtre, command);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Only ids are kept here. Each fermentation is loaded in full later,
                            // after this session has been completed.
                            detailsFermentationIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            foreach (Guid detailsFermentationId in detailsFermentationIds)
            {
                BusinessResult resultatAppel = new BusinessResult();

                resultats.Add(ChargerFermentationParId(detailsFermentationId, analyseInfosACharger, resultatAppel));

                br.Merge(resultatAppel);

                if (!br.IsSuccess)
                {
                    return null;
                }
            }

            return resultats;
        }

        static void AlimenterParametres(FermentationLookupFilter filtre, DataAccessCommand command)
        {
            if (filtre != null)
            {
                if (filtre.DtDebut.HasValue)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut.Value));
                }

                if (filtre.DtFin.HasValue)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin.Value));
                }

                if (filtre.DtHeureSaisieDebut.HasValue)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DTSAISIEDEBUT", filtre.DtHeureSaisieDebut.Value));
                }

                if (filtre.DtHeureSaisieFin.HasValue)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DTSAISIEFIN", filtre.DtHeureSaisieFin.Value));
                }

                if (filtre.EntrepriseId.HasValue)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.SocieteId.ParameterName, filtre.EntrepriseId.Value));
                }

                if (!filtre.Prestataires.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Prestataires, command, "@PRESTATAIRESIDS", false);
                }

                if (!filtre.Collaborateurs.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Collaborateurs, command, "@COLLABORATEURSIDS", false);
                }

                if (!filtre.CritereMesures.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.CritereMesures, command, "@CRITEREMESURESIDS", false);
                }

                if (!filtre.ProfilMesures.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProfilMesures, command, "@PROFILMESURESIDS", false);
                }

                if (!filtre.Contenants.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Contenants, command, "@CONTENANTSIDS", false);
                }

                if (!filtre.Produits.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Produits, command, "@PRODUITSIDS", false);
                }

                if (!filtre.Millesimes.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.Millesimes, command, "@MILLESIMESIDS", false);
                }
            }
        }

        static void ConstruireClauseWhereEtInnerJoin(FermentationLookupFilter filtre, StringBuilder where, StringBuilder innerJoin)
        {
            if (filtre != null)
            {
                if (filtre.DtDebut.HasValue)
                {
                    where.Append(" AND FERM.Dt >= @DTDEBUT");
                }

                if (filtre.DtFin.HasValue)
                {
                    where.Append(" AND FERM.Dt <= @DTFIN");
                }

                if (filtre.DtHeureSaisieDebut.HasValue)
                {
                    where.Append(" AND FERM.DtHeureSaisie >= @DTSAISIEDEBUT");
                }

                if (filtre.DtHeureSaisieFin.HasValue)
                {
                    where.Append(" AND FERM.DtHeureSaisie <= @DTSAISIEFIN");
                }

                if (filtre.EntrepriseId.HasValue)
                {
                    where.Append(" AND FERM.SocieteId = @SOCIETEID");
                }

                if (!filtre.Prestataires.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN @PRESTATAIRESIDS PIDS ON PIDS.Id = FERM.PrestataireId");
                }

                if (!filtre.ProfilMesures.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN @PROFILMESURESIDS PRIDS ON PRIDS.Id = FERM.ProfilMesuresId");
                }

                // Every later join in this method refers to GM, so each filter that adds one of
                // those joins must appear in this condition.
                if (!filtre.Collaborateurs.IsNullOrEmpty() ||
                   !filtre.CritereMesures.IsNullOrEmpty() ||
                   !filtre.Contenants.IsNullOrEmpty() ||
                   !filtre.Millesimes.IsNullOrEmpty() ||
                   !filtre.Produits.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN Cuverie.GroupeMesures GM ON GM.DomaineId = FERM.DomaineId AND GM.FermentationId = FERM.Id");
                }

                if (!filtre.Collaborateurs.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN @COLLABORATEURSIDS CIDS ON CIDS.Id = GM.CollaborateurId");
                }

                if (!filtre.CritereMesures.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN Cuverie.Mesure MSR ON MSR.DomaineId = GM.DomaineId AND MSR.GroupeMesuresId = GM.Id" +
                        "  INNER JOIN @CRITEREMESURESIDS CRIDS ON CRIDS.Id = MSR.CritereMesureId ");
                }

                // The content chain is the only source of the CU and infos aliases used by the
                // container, vintage and product joins below.
                if (!filtre.Contenants.IsNullOrEmpty() || !filtre.Millesimes.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN Cuverie.GroupeMesuresContenu GMC ON GMC.DomaineId=GM.DomaineId AND GMC.GroupeMesuresId=GM.Id " +
                        " INNER JOIN Cuverie.Contenu CU ON CU.DomaineId=GMC.DomaineId AND CU.Id=GMC.ContenuId" +
                        " INNER JOIN " +
                                " (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId," +
                                " infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, " +
                                " RANK() OVER " +
                                " (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang " +
                                " FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID " +
                                " ) AS infos ON infos.DomaineId = CU.DomaineId AND infos.rang = 1 AND infos.ContenuId = CU.Id " +
                        "");
                }

                if (!filtre.Contenants.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN Cuverie.Contenant CO ON CO.DomaineId=CU.DomaineId AND CO.Id=CU.ContenantId INNER JOIN @CONTENANTSIDS CNTS ON CNTS.Id = CO.Id ");
                }

                if (!filtre.Millesimes.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN @MILLESIMESIDS MLSM ON MLSM.Id = infos.MillesimeId");
                }

                if (!filtre.Produits.IsNullOrEmpty())
                {
                    innerJoin.Append(" INNER JOIN @PRODUITSIDS PDTS ON PDTS.Id = infos.ProduitId");
                }
            }
        }
        #endregion ChargerFermentationsAvecFiltre

        /// <summary>
        /// Returns the criterion ids measured under the fermentation, each id once, optionally
        /// sorted by display label.
        /// </summary>
        public static List<Guid> DonnerCritereMesureIdsParFermentationId(Guid fermentationId, bool ordonneeParLibelle, BusinessResult br)
        {
            return DonnerCritereMesureIdsParMetaAnalyseId(fermentationId, TypeMetaAnalyseEnum.Fermentation, ordonneeParLibelle, br);
        }
        /// <summary>
        /// Wraps a single group in a new fermentation and saves both. The company comes from the
        /// content of the first entry in ContenusDuGroupe, or from ContenuId when that list is
        /// empty, in which case ContenuId must be set. The fermentation takes the group's Dt and
        /// the first profile of type Fermentation; at least one such profile must exist, because
        /// its Id is read without a null check. The group's FermentationId is set before
        /// AjouterFermentation inserts them together.
        /// </summary>
        public static void AjouterFermentationParGroupeMesures(GroupeMesures groupeMesures, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                Guid entrepriseId;
                if (groupeMesures.ContenusDuGroupe.Count > 0)
                {
                    var result = InventaireDAL.DonnerEntrepriseIdParContenuId(groupeMesures.ContenusDuGroupe.First());
                    br.Merge(result);
                    // result.Value is assigned even if the lookup failed. The br.IsSuccess check
                    // below keeps that value from being used.
                    entrepriseId = result.Value;
                }
                else
                {
                    var result = InventaireDAL.DonnerEntrepriseIdParContenuId((Guid)groupeMesures.ContenuId);
                    br.Merge(result);
                    entrepriseId = result.Value;
                }

                if (br.IsSuccess)
                {
                    // One extra BusinessResult collects both the profile lookup and the insert,
                    // and it is merged into br after each of them.
                    var resultat = new BusinessResult();

                    //-- Préparer le détails pour enregistrer les mesures
                    var fermentation = new Fermentation();
                    // Initialiser runs before the fields are set, so any value it gives Dt,
                    // EntrepriseId or ProfilMesuresId is replaced below.
                    FermentationRules.Initialiser(fermentation);
                    fermentation.Dt = groupeMesures.Dt;
                    fermentation.EntrepriseId = entrepriseId;

                    //-- Récupérer l'identifiant du type d'analyse pour les fermentations
                    ProfilMesures typeAnalyseFermentation = ProfilMesuresDAL.ChargerProfilsMesuresAvecFiltre(new ProfilMesuresLookupFilter { TypeProfilMesures = TypeProfilMesuresEnum.Fermentation }, resultat).FirstOrDefault();

                    br.Merge(resultat);
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    fermentation.ProfilMesuresId = typeAnalyseFermentation.Id;
                    // Setting FermentationId makes AjouterGroupeMesures write the group under this
                    // fermentation's id.
                    groupeMesures.FermentationId = fermentation.Id;
                    fermentation.GroupesMesures.Add(groupeMesures);

                    AjouterFermentation(fermentation, resultat);
                    br.Merge(resultat);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts the fermentation row, with DtHeureSaisie taken from DateTime.Now and
        /// EntrepriseId stored as SocieteId, and then each of its groups, all in one session. As
        /// with AjouterAnalyse, a group reaches the fermentation only through its own
        /// FermentationId. The final success check decides whether Complete is called.
        /// </summary>
        public static void AjouterFermentation(Fermentation fermentation, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "INSERT INTO Cuverie.Fermentation (" +
                        "Id" +
                        ",DomaineId" +
                        ",SocieteId" +
                        ",ProfilMesuresId" +
                        ",Dt" +
                        ",Observations" +
                        ",DtHeureSaisie" +
                    ")" +
                    "VALUES (" +
                        "@Id" +
                        ",@DomaineId" +
                        ",@SocieteId" +
                        ",@ProfilMesuresId" +
                        ",@Dt" +
                        ",@Observations" +
                        ",@DtHeureSaisie" +
                    ")";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Id.ParameterName, fermentation.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.SocieteId.ParameterName, fermentation.EntrepriseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.ProfilMesuresId.ParameterName, fermentation.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Dt.ParameterName, fermentation.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.DtHeureSaisie.ParameterName, DateTime.Now));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Observations.ParameterName, fermentation.Observations));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                // An insert failure returns before any group is written, leaving the session
                // without Complete.
                if (!br.IsSuccess)
                {
                    return;
                }

                foreach (GroupeMesures groupeMesures in fermentation.GroupesMesures)
                {
                    AjouterGroupeMesures(groupeMesures, br);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns true when the UPDATE touched a row. In that case every group of the fermentation
        /// is deleted with its measures and content links, and the groups on the object are
        /// inserted again. With no matching row, false is returned and the groups are left as they
        /// were. DtHeureSaisie is not changed.
        /// </summary>
        public static bool ModifierFermentation(Fermentation fermentation, BusinessResult br)
        {
            bool resultat = false;

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "UPDATE Cuverie.Fermentation " +
                    "SET SocieteId = @SocieteId" +
                    ",ProfilMesuresId = @ProfilMesuresId" +
                    ",Dt = @Dt" +
                    ",Observations = @Observations " +
                    "WHERE DomaineId=@DOMAINEID AND Id = @Id";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.SocieteId.ParameterName, fermentation.EntrepriseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.ProfilMesuresId.ParameterName, fermentation.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Dt.ParameterName, fermentation.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Observations.ParameterName, fermentation.Observations));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Id.ParameterName, fermentation.Id));

                    resultat = command.ExecuteNonQuery().CommandResult > 0;
                }

                if (!br.IsSuccess)
                {
                    return resultat;
                }

                if (resultat)
                {
                    //-- Supprimer les groupesMesures
                    SupprimerGroupesMesuresParMetaAnalyseId(fermentation.Id, TypeMetaAnalyseEnum.Fermentation, br);

                    if (!br.IsSuccess)
                    {
                        return resultat;
                    }

                    foreach (GroupeMesures groupeMesures in fermentation.GroupesMesures)
                    {
                        AjouterGroupeMesures(groupeMesures, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Removes the groups with their measures and content links first, then the fermentation
        /// row. Unlike the analysis delete, there is no MvtAnalyse step here.
        /// </summary>
        public static void SupprimerFermentationParId(Guid fermentationId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                //-- Supprimer les groupesMesures
                SupprimerGroupesMesuresParMetaAnalyseId(fermentationId, TypeMetaAnalyseEnum.Fermentation, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                const string SQL_COMMAND = "DELETE FROM Cuverie.Fermentation WHERE DomaineId=@DOMAINEID AND Id=@ID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Fermentation, fermentationId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Fermentation.Id.ParameterName, fermentationId));
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #region Gestion groupes de mesures

        #region Accesseurs
        /// <summary>
        /// Returns each criterion id measured in any group of the given parent once, thanks to
        /// GROUP BY. The cmLib subquery gives each criterion a display label: its own Libelle, or,
        /// for criteria bound to system data, the text from Commun.RenvoyerLibelle for the client's
        /// country and language. ORDER BY uses that label when ordonneeParLibelle is true. The
        /// country and language parameters are bound in every case because the subquery always
        /// references them.
        /// </summary>
        static List<Guid> DonnerCritereMesureIdsParMetaAnalyseId(Guid metaAnalyseId, TypeMetaAnalyseEnum typeMetaAnalyse, bool ordonneeParLibelle, BusinessResult br)
        {
            //-- Créer une collection pour stocker tous les identifiants
            List<Guid> critereMesureIds = new List<Guid>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                //-- Préparation de l'éxécution de la requête SQL à plusieurs tables
                string SQL_COMMAND =
                    @"SELECT cm.Id
FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.Mesure AS me ON (gm.DomaineId = me.DomaineId) AND (gm.Id = me.GroupeMesuresId)
INNER JOIN Cuverie.CritereMesure AS cm ON (gm.DomaineId = cm.DomaineId) AND (me.CritereMesureId = cm.Id)
INNER JOIN (
            SELECT cm.Id, cm.DomaineId, Libelle = CASE WHEN cm.DonneeSystemeId IS NULL THEN cm.Libelle ELSE Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) END
            FROM Cuverie.CritereMesure AS cm
                 LEFT JOIN Cuverie.DonneeSysteme ds ON cm.DonneeSystemeId = ds.Id
            WHERE cm.DomaineId = @DOMAINEID
           ) AS cmLib ON (cm.DomaineId = cmLib.DomaineId) AND (cm.Id = cmLib.Id)
WHERE {0}
GROUP BY cm.Id, cmLib.Libelle";

                if (ordonneeParLibelle)
                {
                    // ORDER BY is appended before string.Format runs. The added text contains no
                    // braces, so formatting leaves it unchanged.
                    SQL_COMMAND += " ORDER BY cmLib.Libelle";
                }

                StringBuilder groupeMesuresWhere = new StringBuilder();

                // The three cases cover every member of TypeMetaAnalyseEnum. The matching switch
                // below binds the parameter that the chosen condition names.
                switch (typeMetaAnalyse)
                {
                    case TypeMetaAnalyseEnum.Analyse:
                        groupeMesuresWhere.Append("gm.AnalyseId = @ANALYSEID");
                        break;
                    case TypeMetaAnalyseEnum.Fermentation:
                        groupeMesuresWhere.Append("gm.FermentationId = @FERMENTATIONID");
                        break;
                    case TypeMetaAnalyseEnum.Degustation:
                        groupeMesuresWhere.Append("gm.DegustationId = @DEGUSTATIONID");
                        break;
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, groupeMesuresWhere)))
                {
                    switch (typeMetaAnalyse)
                    {
                        case TypeMetaAnalyseEnum.Analyse:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.AnalyseId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Fermentation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.FermentationId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Degustation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.DegustationId.ParameterName, metaAnalyseId));
                            break;
                    }
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            critereMesureIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return critereMesureIds;
        }
        #endregion Accesseurs

        #region Création
        /// <summary>
        /// Enregistrer un groupe de mesures
        /// </summary>
        /// <param name="groupeMesures"></param>
        /// <param name="br"></param>
        public static void AjouterGroupeMesures(GroupeMesures groupeMesures, BusinessResult br)
        {
            // Inserts the group row, its content links and its measures in one session. The parent
            // column is taken from the first non-null of AnalyseId, DegustationId and
            // FermentationId, in that order; a group with none of them is inserted without a
            // parent column. DtHeureSaisie is DateTime.Now. For example, a group with
            // FermentationId F and two measures gives one group row under F, its link rows, and
            // two Mesure rows.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    @"INSERT INTO Cuverie.GroupeMesures (Id, LotVendangeId, GroupeContenantsId, Dt, DtHeureSaisie, Heure, Observations, CollaborateurId, DomaineId{0}) VALUES (@Id, @LotVendangeId, @GroupeContenantsId, @Dt, @DtHeureSaisie, @Heure, @Observations, @CollaborateurId, @DomaineId{1})";

                // sbName and sbVariable fill {0} and {1} with the extra column and its parameter.
                // Both always take the same branch, so the column list and the values list keep
                // the same length.
                StringBuilder sbName = new StringBuilder();
                StringBuilder sbVariable = new StringBuilder();

                //-- Vérifier si le groupe de mesures se rattache à une analyse, une dégustation ou une fermentation
                if (groupeMesures.AnalyseId != null)
                {
                    sbName.Append(", AnalyseId");
                    sbVariable.Append(", @AnalyseId");
                }
                else if (groupeMesures.DegustationId != null)
                {
                    sbName.Append(", DegustationId");
                    sbVariable.Append(", @DegustationId");
                }
                else if (groupeMesures.FermentationId != null)
                {
                    sbName.Append(", FermentationId");
                    sbVariable.Append(", @FermentationId");
                }

                using (DataAccessCommand command = session.CreateSqlCommand(
                                                       string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, sbName, sbVariable)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Id.ParameterName, groupeMesures.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.LotVendangeId.ParameterName, groupeMesures.LotVendangeId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.GroupeContenantsId.ParameterName, groupeMesures.GroupeContenantsId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Dt.ParameterName, groupeMesures.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.DtHeureSaisie.ParameterName, DateTime.Now));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Heure.ParameterName, groupeMesures.Heure));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Observations.ParameterName, groupeMesures.Observations));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.CollaborateurId.ParameterName, groupeMesures.CollaborateurId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Uses the same priority as the column choice above, so the parameter bound
                    // always matches the column that was added.
                    if (groupeMesures.AnalyseId != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.AnalyseId.ParameterName, groupeMesures.AnalyseId.Value));
                    }
                    else if (groupeMesures.DegustationId != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.DegustationId.ParameterName, groupeMesures.DegustationId));
                    }
                    else if (groupeMesures.FermentationId != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.FermentationId.ParameterName, groupeMesures.FermentationId.Value));
                    }

                    command.ExecuteNonQuery();
                }

                // When the group insert fails, no link or measure is written and the session is
                // left without Complete.
                if (!br.IsSuccess)
                {
                    return;
                }

                //-- Indiquer si le contenu dans le groupe de mesures appartient ou pas à un groupe de contenant
                if (!groupeMesures.GroupeContenantsId.IsNullOrEmpty())
                {
                    foreach (Guid contenuId in groupeMesures.ContenusDuGroupe)
                    {
                        AjouterLienGroupeMesuresContenus(groupeMesures.Id, contenuId, br);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    AjouterLienGroupeMesuresContenus(groupeMesures.Id, groupeMesures.ContenuId.Value, br);
                }

                if (!br.IsSuccess)
                {
                    return;
                }

                //-- Enregistrer les mesures
                foreach (Mesure mesure in groupeMesures.Mesures)
                {
                    AjouterMesure(mesure, groupeMesures.Id, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Création

        #region Chargement

        #region Analyses
        /// <summary>
        /// Reads the group rows of one parent and completes that session. It then fills each group
        /// with its content ids and all of its measures, with no criterion restriction. A parent
        /// without groups gives an empty list. If filling fails, the partly filled list is still
        /// returned, with br carrying the error.
        /// </summary>
        static List<GroupeMesures> ChargerGroupesMesuresParMetaAnalyseId(Guid metaAnalyseId, TypeMetaAnalyseEnum typeMetaAnalyse, BusinessResult br)
        {
            List<GroupeMesures> groupesMesures = new List<GroupeMesures>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT Id, LotVendangeId, GroupeContenantsId, Dt, Heure, AnalyseId, DegustationId, FermentationId, Observations, CollaborateurId " +
                    "FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId=@DOMAINEID AND {0} ";

                StringBuilder metatAnalyseWhere = new StringBuilder();

                switch (typeMetaAnalyse)
                {
                    case TypeMetaAnalyseEnum.Analyse:
                        metatAnalyseWhere.Append("AnalyseId = @ANALYSEID");
                        break;
                    case TypeMetaAnalyseEnum.Degustation:
                        metatAnalyseWhere.Append("DegustationId = @DEGUSTATIONID");
                        break;
                    case TypeMetaAnalyseEnum.Fermentation:
                        metatAnalyseWhere.Append("FermentationId = @FERMENTATIONID");
                        break;
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, metatAnalyseWhere)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // Binds the parameter that the condition chosen by the first switch refers to.
                    // Both switches must stay in step.
                    switch (typeMetaAnalyse)
                    {
                        case TypeMetaAnalyseEnum.Analyse:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.AnalyseId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Fermentation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.FermentationId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Degustation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.DegustationId.ParameterName, metaAnalyseId));
                            break;
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            groupesMesures.Add(CreerGroupeMesuresDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            //-- Vérifier si la liste des groupes de mesures à boucler n'est pas vide
            //-- Vérifier si aucune erreur n'a été rencontré
            if (br.IsSuccess && (groupesMesures.Count > 0))
            {
                RemplirMesuresEtContenusDesGroupesMesuresGroupesMesures(groupesMesures, null, br);
            }

            return groupesMesures;
        }

        /// <summary>
        /// Returns only the first group found, in database order, as Value. Value is left unset
        /// when there is none. Errors come back inside the returned result, merged from an internal
        /// BusinessResult.
        /// </summary>
        public static BusinessResult<GroupeMesures> ChargerGroupeMesuresParDegustationId(Guid degustationId)
        {
            var result = new BusinessResult<GroupeMesures>();
            var resultat = new BusinessResult();

            var groupesMesures = ChargerGroupesMesuresParMetaAnalyseId(degustationId, TypeMetaAnalyseEnum.Degustation, resultat);
            result.Merge(resultat);

            if (resultat.IsSuccess && groupesMesures != null)
            {
                result.Value = groupesMesures.FirstOrDefault();
            }

            return result;
        }
        #endregion Analyses

        #region fermentations
        /// <summary>
        /// Finds every fermentation group linked to the content, fills each with its contents and
        /// measures, then turns an empty-Guid GroupeContenantsId into null so callers only need to
        /// test for null. Value is set to the list even when a step failed, so callers must check
        /// IsSuccess before trusting it.
        /// </summary>
        public static BusinessResult<List<GroupeMesures>> ChargerGroupesMesuresFermentationsParContenuId(Guid contenuId)
        {
            var result = new BusinessResult<List<GroupeMesures>>();
            List<GroupeMesures> groupesMesures = new List<GroupeMesures>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT Id, LotVendangeId, GroupeContenantsId, Dt, Heure, AnalyseId, DegustationId, FermentationId, Observations, CollaborateurId " +
                    "FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.GroupeMesuresContenu AS gmc ON (gm.DomaineId = gmc.DomaineId) AND (gm.Id = gmc.GroupeMesuresId) " +
                    "WHERE gmc.ContenuId = @CONTENUID AND gm.FermentationId IS NOT NULL";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.ContenuId.ParameterName, contenuId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            groupesMesures.Add(CreerGroupeMesuresDepuisDataReader(dataReader));
                        }
                    }
                }

                // Filling happens inside this method's session, unlike
                // ChargerGroupesMesuresParMetaAnalyseId, which fills only after completing its
                // own.
                if (result.IsSuccess && groupesMesures.Count > 0)
                {
                    var resultat = new BusinessResult();
                    RemplirMesuresEtContenusDesGroupesMesuresGroupesMesures(groupesMesures, null, resultat);
                    result.Merge(resultat);
                }

                //-- Si le groupe de contenants a la valeur Guid.Empty on le met à null
                if (result.IsSuccess && groupesMesures.Count > 0)
                {
                    foreach (var groupeMesures in groupesMesures)
                    {
                        if (groupeMesures.GroupeContenantsId.IsNullOrEmpty())
                        {
                            groupeMesures.GroupeContenantsId = null;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            result.Value = groupesMesures;

            return result;
        }
        #endregion fermentations

        /// <summary>
        /// Returns one group id per GroupeMesuresContenu row of the content in the current domain.
        /// </summary>
        static List<Guid> DonnerGroupeMesuresIdsParContenuId(Guid contenuId, BusinessResult br)
        {
            List<Guid> groupeMesuresIds = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT GroupeMesuresId " +
                    "FROM Cuverie.GroupeMesuresContenu " +
                    "WHERE DomaineId=@DOMAINEID AND ContenuId=@CONTENUID " +
                    "";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.ContenuId.ParameterName, contenuId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            groupeMesuresIds.Add(dataReader.GetGuidValue("GroupeMesuresId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return groupeMesuresIds;
        }

        /// <summary>
        /// Returns the ids of all groups under one parent. SupprimerGroupesMesuresParMetaAnalyseId
        /// uses this list to drive its per-group deletes.
        /// </summary>
        static List<Guid> DonnerGroupeMesuresIdsParMetaAnalyseId(Guid metaAnalyseId, TypeMetaAnalyseEnum typeMetaAnalyse, BusinessResult br)
        {
            List<Guid> groupeMesuresIds = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT Id " +
                    "FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId=@DOMAINEID AND {0} " +
                    "";

                StringBuilder metatAnalyseWhere = new StringBuilder();

                switch (typeMetaAnalyse)
                {
                    case TypeMetaAnalyseEnum.Analyse:
                        metatAnalyseWhere.Append("AnalyseId = @ANALYSEID");
                        break;
                    case TypeMetaAnalyseEnum.Fermentation:
                        metatAnalyseWhere.Append("FermentationId = @FERMENTATIONID");
                        break;
                    case TypeMetaAnalyseEnum.Degustation:
                        metatAnalyseWhere.Append("DegustationId = @DEGUSTATIONID");
                        break;
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, metatAnalyseWhere)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    switch (typeMetaAnalyse)
                    {
                        case TypeMetaAnalyseEnum.Analyse:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.AnalyseId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Fermentation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.FermentationId.ParameterName, metaAnalyseId));
                            break;
                        case TypeMetaAnalyseEnum.Degustation:
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.DegustationId.ParameterName, metaAnalyseId));
                            break;
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            groupeMesuresIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return groupeMesuresIds;
        }

        /// <summary>
        /// Returns the AnalyseId column of every group recorded for the LotVendangeId, one entry
        /// per group, so an analysis with two such groups appears twice. Value starts as an empty
        /// list, so callers get a list even when nothing matches.
        /// </summary>
        public static BusinessResult<List<Guid>> DonnerAnalysesIdsParLotVendangeId(Guid lotVendangeId)
        {
            var br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT AnalyseId " +
                    "FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId=@DOMAINEID AND LotVendangeId = @LotVendangeID " +
                    "";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.LotVendangeId.ParameterName, lotVendangeId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            br.Value.Add(dataReader.GetGuidValue("AnalyseId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Value starts as Guid.Empty and ends as the AnalyseId of the last row read. Guid.Empty
        /// therefore means the movement has no linked analysis, which
        /// SupprimerAnalyseParMouvementId tests for.
        /// </summary>
        public static BusinessResult<Guid> DonnerAnalyseIdParMvtId(Guid mvtId)
        {
            var br = new BusinessResult<Guid>();
            br.Value = Guid.Empty;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT AnalyseId " +
                    "FROM Cuverie.MvtAnalyse " +
                    "WHERE DomaineId=@DOMAINEID AND MvtId = @MvtId " +
                    "";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.MvtAnalyse.MvtId.ParameterName, mvtId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            br.Value = dataReader.GetGuidValue("AnalyseId");
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Loads each group's content ids and measures, stopping at the first failure and leaving
        /// later groups unfilled. A group with a container group gets every content id in
        /// ContenusDuGroupe. Any other group takes the first id as ContenuId, so it needs at least
        /// one link row. A non-empty critereMesureIds limits the measures to those criteria; both
        /// callers in this class pass null.
        /// </summary>
        static void RemplirMesuresEtContenusDesGroupesMesuresGroupesMesures(List<GroupeMesures> groupesMesures, List<Guid> critereMesureIds, BusinessResult br)
        {
            foreach (GroupeMesures groupeMesures in groupesMesures)
            {
                //-- Rechercher les contenus pour un groupe de mesures
                List<Guid> contenuIds = DonnerContenuIdsParGroupeMesureId(groupeMesures.Id, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                if (!groupeMesures.GroupeContenantsId.IsNullOrEmpty())
                {
                    groupeMesures.ContenusDuGroupe.AddRange(contenuIds);
                }
                else
                {
                    groupeMesures.ContenuId = contenuIds[0];
                }

                IEnumerable<Mesure> mesures = ChargerMesuresParGroupeMesuresId(groupeMesures.Id, critereMesureIds, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                groupeMesures.Mesures.AddRange(mesures);
            }
        }
        #endregion Chargement

        #region Suppression
        /// <summary>
        /// Deletes the group's measures, then its content links, then the group row. It stops
        /// before the group row if either earlier step fails, leaving the session without Complete.
        /// </summary>
        public static void SupprimerGroupeMesuresParId(Guid groupeMesuresId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                SupprimerMesuresParGroupeMesuresId(groupeMesuresId, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                SupprimerLienGroupeMesuresContenuParGroupeMesuresId(groupeMesuresId, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                const string SQL_COMMAND =
                    "DELETE FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId=@DOMAINEID AND Id = @ID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.GroupeMesures, groupeMesuresId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Id.ParameterName, groupeMesuresId));
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Public entry point that runs the private delete for a degustation's groups with a fresh
        /// BusinessResult and returns it.
        /// </summary>
        public static BusinessResult SupprimerGroupesMesuresParDegustationId(Guid degustationId)
        {
            var br = new BusinessResult();

            SupprimerGroupesMesuresParMetaAnalyseId(degustationId, TypeMetaAnalyseEnum.Degustation, br);

            return br;
        }

        /// <summary>
        /// Lists the parent's groups, then deletes them one by one inside this session, stopping at
        /// the first failure. Complete is called without a further check because every failure path
        /// has already returned. A parent with no groups completes with nothing deleted.
        /// </summary>
        static void SupprimerGroupesMesuresParMetaAnalyseId(Guid metaAnalyseId, TypeMetaAnalyseEnum typeMetaAnalyse, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                IEnumerable<Guid> groupeMesuresIds = DonnerGroupeMesuresIdsParMetaAnalyseId(metaAnalyseId, typeMetaAnalyse, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                foreach (Guid groupeMesuresId in groupeMesuresIds)
                {
                    SupprimerGroupeMesuresParId(groupeMesuresId, br);

                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                session.Complete();
            }
        }

        /// <summary>
        /// Removes a content from all measure groups. The group ids are read before the links are
        /// deleted, because afterwards the content no longer leads to them. Each of those groups is
        /// then checked, and deleted with its measures only if no content link remains. For
        /// example, group G1 on contents A and B and group G2 on A alone: removing A keeps G1 with
        /// B and deletes G2.
        /// </summary>
        public static void SupprimerTouteReferenceAuContenuParContenuId(Guid contenuId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                IEnumerable<Guid> groupeMesuresIds = DonnerGroupeMesuresIdsParContenuId(contenuId, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                // Suppression de LienGroupeMesuresContenus
                SupprimerLienGroupeMesuresContenuParContenuId(contenuId, br);

                if (!br.IsSuccess)
                {
                    return;
                }

                //-- Faire un balayage du résultat car soit il s'agit d'un groupe de mesures ayant la mesure sur un 
                //-- contenu unitaire soit sur plusieurs contenus groupés
                foreach (Guid groupeMesuresId in groupeMesuresIds)
                {
                    IEnumerable<Guid> contenuIds = DonnerContenuIdsParGroupeMesureId(groupeMesuresId, br);

                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    //Si c'est le dernier contenu du groupe (ou seul) que l'on supprime, il faut supprimer le groupe de mesures
                    if (contenuIds.IsEmpty())
                    {
                        //-- supression du groupe de mesures
                        SupprimerGroupeMesuresParId(groupeMesuresId, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Suppression

        #region Exister
        /// <summary>
        /// A null or empty Guid returns false without opening a session. Otherwise the result is
        /// true when a group with this id exists in the current domain.
        /// </summary>
        public static bool ExisterGroupeMesureParId(Guid groupeMesuresId, BusinessResult br)
        {
            bool resultat = false;

            if (!GuidHelper.IsNullOrEmpty(groupeMesuresId))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
                {
                    const string SQL_COMMAND =
                        "SELECT Id " +
                        "FROM Cuverie.GroupeMesures " +
                        "WHERE DomaineId = @DomaineId AND Id = @Id";

                    using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Id.ParameterName, groupeMesuresId));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            // Read() alone answers the question; the row's content is never used.
                            resultat = dataReader.Read();
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return resultat;
        }
        #endregion Exister

        #region Valeur

        /// <summary>
        /// Counts the groups attached to the same fermentation as the given group.
        /// </summary>
        public static BusinessResult<int> DonnerNombreGroupesMesuresFermentationParIdGroupeMesure(Guid idGroupeMesure)
        {
            return DonnerNombreGroupesMesuresMetaAnalyseParIdGroupeMesure(idGroupeMesure, TypeMetaAnalyseEnum.Fermentation);
        }

        /// <summary>
        /// Counts the groups that share the given group's parent, reading that parent id through
        /// the subquery. For example, a fermentation with three groups gives 3 for any one of them.
        /// If the group is missing or its parent column is NULL, the equality never holds and the
        /// count is 0. The column name comes from a fixed switch, never from input.
        /// </summary>
        static BusinessResult<int> DonnerNombreGroupesMesuresMetaAnalyseParIdGroupeMesure(Guid idGroupeMesure, TypeMetaAnalyseEnum typeMetaAnalyse)
        {
            var result = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT COUNT(Id) AS Nbgm " +
                    "FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId=@DOMAINEID AND {0} = (SELECT {0} FROM Cuverie.GroupeMesures WHERE Id = @Id)";

                StringBuilder groupeMesuresWhere = new StringBuilder();

                switch (typeMetaAnalyse)
                {
                    case TypeMetaAnalyseEnum.Analyse:
                        groupeMesuresWhere.Append("AnalyseId");
                        break;
                    case TypeMetaAnalyseEnum.Degustation:
                        groupeMesuresWhere.Append("DegustationId");
                        break;
                    case TypeMetaAnalyseEnum.Fermentation:
                        groupeMesuresWhere.Append("FermentationId");
                        break;
                }
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, groupeMesuresWhere)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@Id", idGroupeMesure));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // COUNT always yields exactly one row, so this loop runs once.
                            result.Value = dataReader.GetValue<int>("Nbgm");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        public static BusinessResult<Guid> DonnerFermentationIdParGroupeMesureId(Guid idGroupeMesure)
        {
            return DonnerMetaAnalyseIdParGroupeMesureId(idGroupeMesure, TypeMetaAnalyseEnum.Fermentation);
        }

        /// <summary>
        /// metaAnalyseId is the column name used both in the SELECT and when reading the reader, so
        /// the two cannot drift apart. Value stays unset when no group matches the id.
        /// </summary>
        static BusinessResult<Guid> DonnerMetaAnalyseIdParGroupeMesureId(Guid idGroupeMesure, TypeMetaAnalyseEnum typeMetaAnalyse)
        {
            var result = new BusinessResult<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT TOP 1 {0} " +
                    "FROM Cuverie.GroupeMesures " +
                    "WHERE DomaineId = @DOMAINEID AND Id = @Id";

                StringBuilder metaAnalyseSelect = new StringBuilder();
                var metaAnalyseId = string.Empty;
                switch (typeMetaAnalyse)
                {
                    case TypeMetaAnalyseEnum.Analyse:
                        metaAnalyseId = "AnalyseId";
                        break;
                    case TypeMetaAnalyseEnum.Fermentation:
                        metaAnalyseId = "FermentationId";
                        break;
                    case TypeMetaAnalyseEnum.Degustation:
                        metaAnalyseId = "DegustationId";
                        break;
                }

                metaAnalyseSelect.Append(metaAnalyseId);

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, metaAnalyseSelect)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@Id", idGroupeMesure));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value = dataReader.GetGuidValue(metaAnalyseId);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoyer l'analyse ou la fermentation existant à un instant T à l'heure minute et seconde près pour un contenant.
        /// </summary>
        /// <param name="groupeMesures"></param>
        /// <returns></returns>
        public static BusinessResult<bool> ExisteGroupeMesureFermentationParContenuIdDateEtHeure(GroupeMesures groupeMesures)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(AnalyseDAL)))
            {
                // Looks for another fermentation group, with an Id different from the given one,
                // linked to the same content on the same Dt and Heure. A null Heure is matched
                // with IS NULL, because comparing with a NULL parameter is never true in SQL;
                // @Heure is still bound then but goes unused. Excluding the group's own Id lets
                // the check run on a group that is already stored. groupeMesures.ContenuId must
                // have a value.
                const string sqlCommand =
                    "SELECT gm.Id " +
                    "FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.GroupeMesuresContenu as gmc ON gmc.DomaineId = gm.DomaineId AND gmc.GroupeMesuresId = gm.Id " +
                    "WHERE gm.DomaineId = @DomaineId AND Id != @Id AND Dt = @Dt{0} " +
                    " AND gmc.ContenuId = @ContenuId AND FermentationId IS NOT NULL";

                StringBuilder clausesql = new StringBuilder();
                if (groupeMesures.Heure != null)
                {
                    clausesql.Append(" AND Heure = @Heure");
                }
                else
                {
                    clausesql.Append(" AND Heure IS NULL");
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, sqlCommand, clausesql)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Dt.ParameterName, groupeMesures.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Heure.ParameterName, groupeMesures.Heure));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.ContenuId.ParameterName, groupeMesures.ContenuId.Value));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Id.ParameterName, groupeMesures.Id));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // True as soon as one clashing row exists; the row itself is not read.
                        resultat.Value = dataReader.Read();
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }
        #endregion Valeur

        #region Mesures

        #region Création
        /// <summary>
        /// Inserts one measure row under groupeMesureId, the id passed in, in its own session
        /// completed on success.
        /// </summary>
        static void AjouterMesure(Mesure mesure, Guid groupeMesureId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "INSERT INTO Cuverie.Mesure (Id, CritereMesureId, ValeurUniteMesureId, GroupeMesuresId, ValeurNumerique, ValeurTexte, Commentaire, DomaineId) " +
                    "VALUES (@Id, @CritereMesureId, @ValeurUniteMesureId, @GroupeMesuresId, @ValeurNumerique, @ValeurTexte, @Commentaire, @DomaineId)";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.Id.ParameterName, mesure.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.CritereMesureId.ParameterName, mesure.CritereMesureId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.ValeurUniteMesureId.ParameterName, mesure.ValeurUniteMesureId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.ValeurNumerique.ParameterName, mesure.ValeurNumerique));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.ValeurTexte.ParameterName, mesure.ValeurTexte));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.Commentaire.ParameterName, mesure.Commentaire));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.GroupeMesuresId.ParameterName, groupeMesureId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Création

        #region Chargement
        /// <summary>
        /// Returns the group's measures sorted by the criterion's stored Libelle column, not by the
        /// localized label that DonnerCritereMesureIdsParMetaAnalyseId builds. A null or empty
        /// critereMesureIds leaves the criterion condition out.
        /// </summary>
        static List<Mesure> ChargerMesuresParGroupeMesuresId(Guid groupeMesuresId, List<Guid> critereMesureIds, BusinessResult br)
        {
            List<Mesure> mesures = new List<Mesure>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT me.Id, me.CritereMesureId, me.ValeurNumerique, me.ValeurTexte, me.ValeurUniteMesureId, me.Commentaire " +
                    "FROM Cuverie.Mesure AS me INNER JOIN Cuverie.CritereMesure AS cm ON (me.DomaineId = cm.DomaineId) AND (me.CritereMesureId = cm.Id)" +
                    "WHERE me.DomaineId=@DOMAINEID AND GroupeMesuresId = @GROUPEMESURESID{0} " +
                    "ORDER BY cm.Libelle";

                StringBuilder critereMesureIdsWhere = new StringBuilder();

                if ((critereMesureIds != null) && (critereMesureIds.Count > 0))
                {
                    // Criterion ids X and Y give " AND me.CritereMesureId IN ('X', 'Y')". The ids
                    // are written into the text as Guid strings, which contain only hex digits and
                    // hyphens.
                    critereMesureIdsWhere.AppendFormat(" AND me.CritereMesureId IN ('{0}')", string.Join("', '", critereMesureIds.Select(id => id.ToString()).ToArray()));
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, critereMesureIdsWhere)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.GroupeMesuresId.ParameterName, groupeMesuresId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            mesures.Add(CreerMesureDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mesures;
        }
        #endregion Chargement

        #region Suppression
        /// <summary>
        /// Removes all measures of the group in a single statement. SupprimerGroupeMesuresParId
        /// calls it before deleting the group row.
        /// </summary>
        static void SupprimerMesuresParGroupeMesuresId(Guid groupeMesuresId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "DELETE FROM Cuverie.Mesure " +
                    "WHERE DomaineId=@DOMAINEID AND GroupeMesuresId = @GROUPEMESURESID ";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.GroupeMesuresId.ParameterName, groupeMesuresId));

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Suppression
        #endregion Mesures

        #endregion

        #region Mesures par contenus

        #region Chargement
        /// <summary>
        /// Returns the measure at a given rank for each criterion, among groups dated no later than
        /// the filter's reference point. The inner query ranks, per CritereMesureId, every matching
        /// measure by Dt, then Heure, then DtHeureSaisie, newest first. The ranking is not split by
        /// content, so with several contents the latest measure across all of them wins. RANK gives
        /// tied rows the same rank and skips the next value, so two measures tied at rank 1 leave
        /// rank 2 empty for that criterion.
        /// </summary>
        static List<Mesure> DonnerMesuresPourRangParContenuIdsAvecFiltre(int rang, DonnerMesureFiltre filtre, BusinessResult br)
        {

            List<Mesure> resultats = new List<Mesure>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                //-- Préparer la requête
                const string SQL_COMMAND_FORMAT =
                    "SELECT me.Id, me.CritereMesureId, me.ValeurNumerique, me.ValeurTexte, me.ValeurUniteMesureId, me.Commentaire " +
                    "FROM Cuverie.Mesure AS me INNER JOIN " +
                    "(SELECT me.Id, me.DomaineId, RANK () OVER (PARTITION BY me.CritereMesureId ORDER BY gm.Dt DESC, gm.Heure DESC, gm.DtHeureSaisie DESC) AS Rang " +
                    "FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.Mesure AS me ON (gm.DomaineId = me.DomaineId) AND (gm.Id = me.GroupeMesuresId) INNER JOIN Cuverie.GroupeMesuresContenu AS gmc ON (gm.DomaineId = gmc.DomaineId) AND (gm.Id = gmc.GroupeMesuresId) WHERE {0}) AS rang " +
                    "ON (me.DomaineId = rang.DomaineId) AND (me.Id = rang.Id) " +
                    "WHERE rang.DomaineId=@DOMAINEID AND rang.Rang = @RANG";

                StringBuilder sbClausesWhere = new StringBuilder();
                // Without an hour, the reference point covers the whole day: every group on or
                // before Dt. With an hour, earlier days pass in full and groups on the same day
                // must have Heure at or before it. A same-day group whose Heure is NULL fails that
                // comparison in SQL.
                if (filtre.Heure == null)
                {
                    sbClausesWhere.Append("(gm.Dt <= @Dt)");
                }
                else
                {
                    sbClausesWhere.Append("(gm.Dt < @Dt OR (gm.Dt = @Dt AND gm.Heure <= @Heure))");
                }

                // A container group takes precedence. The content id list is used only when no
                // container group is given, and with neither, the contents are not restricted at
                // all.
                if (filtre.GroupeContenantsId != null)
                {
                    sbClausesWhere.Append(" AND gm.GroupeContenantsId = @GROUPECONTENANTSID");
                }
                else if (!filtre.ContenuIds.IsNullOrEmpty())
                {
                    sbClausesWhere.Append(" AND gmc.ContenuId IN ('");
                    sbClausesWhere.Append(string.Join("', '", filtre.ContenuIds.Select(id => id.ToString()).ToArray()));
                    sbClausesWhere.Append("')");
                }
                // Groups from analyses or fermentations are excluded when their flag is false.
                // Nothing here excludes degustation or LotVendangeId groups.
                if (!filtre.MesureAnalyse)
                {
                    sbClausesWhere.Append(" AND gm.AnalyseId IS NULL");
                }
                if (!filtre.MesureFermentation)
                {
                    sbClausesWhere.Append(" AND gm.FermentationId IS NULL");
                }

                if (!filtre.CritereMesureIds.IsNullOrEmpty())
                {
                    sbClausesWhere.AppendFormat(" AND me.CritereMesureId IN ('{0}')", string.Join("', '", filtre.CritereMesureIds.Select(id => id.ToString()).ToArray()));
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND_FORMAT, sbClausesWhere)))
                {
                    //-- Renseigner les parametres
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Dt.ParameterName, filtre.Date));
                    // @RANG selects which rank is returned: DonnerDenieres... passes 1 and
                    // DonnerAvantDenieres... passes 2.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@RANG", rang));
                    if (filtre.Heure != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Heure.ParameterName, filtre.Heure.Value));
                    }
                    if (filtre.GroupeContenantsId != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.GroupeContenantsId.ParameterName, filtre.GroupeContenantsId.Value));
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            resultats.Add(CreerMesureDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultats;
        }

        public static List<Mesure> DonnerDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(DonnerMesureFiltre filtre, BusinessResult br)
        {
            // Rank 1: the most recent measure per criterion at or before the filter's date and
            // hour.
            return DonnerMesuresPourRangParContenuIdsAvecFiltre(1, filtre, br);
        }

        public static List<Mesure> DonnerAvantDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(DonnerMesureFiltre filtre, BusinessResult br)
        {
            // Rank 2: the measure just before the most recent one per criterion, empty for a
            // criterion whose rank-1 rows are tied.
            return DonnerMesuresPourRangParContenuIdsAvecFiltre(2, filtre, br);
        }
        #endregion Chargement

        #endregion Mesures par contenus

        #region Gestion de Mvt et Analyse

        /// <summary>
        /// Writes one MvtAnalyse row linking the movement to the analysis. It returns its own
        /// result instead of taking br, and AjouterAnalyse merges that result into its own.
        /// </summary>
        static BusinessResult AjouterLienMouvement(Guid mvtId, Guid analyseId)
        {
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND = "INSERT INTO Cuverie.MvtAnalyse (MvtId, AnalyseId, DomaineId) VALUES (@MvtId, @AnalyseId, @DomaineId)";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.MvtAnalyse.MvtId.ParameterName, mvtId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.MvtAnalyse.AnalyseId.ParameterName, analyseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Removes every MvtAnalyse row of the analysis, whatever the movement, and returns its own
        /// result for the caller to merge.
        /// </summary>
        static BusinessResult SupprimerLienMouvement(Guid analyseId)
        {
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "DELETE FROM Cuverie.MvtAnalyse " +
                    "WHERE DomaineID=@DOMAINEID AND AnalyseId = @AnalyseId";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtAnalyse, analyseId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.MvtAnalyse.AnalyseId.ParameterName, analyseId));

                        command.ExecuteNonQuery();
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Deletes the analysis linked to the movement, with its groups and links, inside one
        /// session. A movement without a linked analysis returns a success with nothing deleted.
        /// </summary>
        public static BusinessResult SupprimerAnalyseParMouvementId(Guid mvtId)
        {
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(AnalyseDAL)))
            {
                //-- Pour être sûr d'avoir les identifiants des analyses qui ont été liées à des mouvements de vendange
                //-- il faut interroger la table de relation et non pas les BLs
                //-- En effet le même BLF Raisin peut servir à faire un VendangeReq et VendangeRcp
                var br = DonnerAnalyseIdParMvtId(mvtId);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                //-- un mouvement peut ne pas avoir d'analyse (il se fonde alors sur la moyenne de la cuverie)
                if (!GuidHelper.IsNullOrEmpty(br.Value))
                {
                    var resultat2 = new BusinessResult();

                    SupprimerAnalyseParId(br.Value, resultat2);

                    resultat.Merge(resultat2);
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Follows MvtAnalyse to the movement and then its intervention, and returns the
        /// intervention's Nr, which may itself be null. When several movements are linked, the last
        /// row read wins. An empty analysis id skips the query and leaves Value unset.
        /// </summary>
        public static BusinessResult<int?> DonnerNrInterventionPourAnalyseId(Guid analyseId)
        {
            var br = new BusinessResult<int?>();

            if (!GuidHelper.IsNullOrEmpty(analyseId))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
                {
                    const string SQL_COMMAND =
                        "SELECT I.Nr " +
                        "FROM Cuverie.MvtAnalyse MvtA INNER JOIN Cuverie.Mvt Mvt ON Mvt.DomaineId = MvtA.DomaineId AND Mvt.Id = MvtA.MvtId " +
                        " INNER JOIN Cuverie.Intervention I ON I.DomaineId = Mvt.DomaineId AND I.Id = Mvt.InterventionId " +
                        "WHERE MvtA.DomaineId = @DomaineId AND MvtA.AnalyseId = @AnalyseId";

                    using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.MvtAnalyse.AnalyseId.ParameterName, analyseId));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                br.Value = dataReader.GetNullableValue<int>("Nr");
                            }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }
        #endregion

        #region Gestion des relations GroupeMesures-Contenus (table de relation pour associer une mesure comportant plusieurs contenus)

        /// <summary>
        /// Writes one link row between a group and a content, in its own session completed on
        /// success.
        /// </summary>
        static void AjouterLienGroupeMesuresContenus(Guid groupeMesuresId, Guid contenuId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "INSERT INTO Cuverie.GroupeMesuresContenu (ContenuId, GroupeMesuresId, DomaineId) " +
                    "VALUES (@ContenuId, @GroupeMesuresId, @DomaineId)";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.GroupeMesuresId.ParameterName, groupeMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.ContenuId.ParameterName, contenuId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns the content ids linked to the group, or an empty list when there are none.
        /// SupprimerTouteReferenceAuContenuParContenuId uses an empty list to spot a group left
        /// without contents.
        /// </summary>
        static List<Guid> DonnerContenuIdsParGroupeMesureId(Guid groupeMesuresId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND = "SELECT ContenuId FROM Cuverie.GroupeMesuresContenu WHERE DomaineID=@DOMAINEID AND GroupeMesuresId = @GROUPEMESURESID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.GroupeMesuresId.ParameterName, groupeMesuresId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            resultat.Add(dataReader.GetGuidValue("ContenuId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Removes the content from every group in one statement. The groups themselves are left in
        /// place.
        /// </summary>
        static void SupprimerLienGroupeMesuresContenuParContenuId(Guid contenuId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND = "DELETE FROM Cuverie.GroupeMesuresContenu WHERE DomaineID=@DOMAINEID AND ContenuId = @CONTENUID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.ContenuId.ParameterName, contenuId));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Removes all content links of one group. It runs before the group row is deleted, so no
        /// link is left pointing at a missing group.
        /// </summary>
        static void SupprimerLienGroupeMesuresContenuParGroupeMesuresId(Guid groupeMesuresId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND = "DELETE FROM Cuverie.GroupeMesuresContenu WHERE DomaineId=@DOMAINEID AND GroupeMesuresId = @GROUPEMESURESID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_COMMAND))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesuresContenu.GroupeMesuresId.ParameterName, groupeMesuresId));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region RegroupementMesureHistoriques

        /// <summary>
        /// Renvoyer un objet regroupant les infos pour un panel de mesures historiques sur le tableau de bords
        /// Les mesures retournées sont soit des derniers enregistrements soit des mesures dans un intervalle de résultats
        /// </summary>
        /// <param name="listeContenuIds">Liste des contenus dont sont rattachés les mesures historiques soit à un instant T soit entre une période de date</param>
        /// <param name="idContenuRacine">Identifiant du contenu dont on souhaite comparer l'ensemble des mesures enregistrées au même instant mais pour d'autres contenants
        /// Le but étant de rechercher les mesures antérieures au même instant pour mettre en exergue l'évolution des mesures
        /// Il est alors possible de calculer le taux d'évolutions des mesures d'un contenant en fonction d'un instant T le plus proche par rapport à la même mesure 
        /// enregistrée pour d'autres contenus </param>
        /// <param name="filtre">Filtre pour les mesures à récupérer</param>
        /// <returns></returns>
        public static RegroupementMesureHistoriques DonnerRegroupementMesureHistoriquesDernieresMesuresParContenuIdsEtFiltre(IEnumerable<Guid> listeContenuIds, Guid idContenuRacine, RegroupementMesureHistoriquesLookupFilter filtre, BusinessResult br)
        {
            // Picks, for each criterion, the latest measure across all listed contents (rank 1 by
            // Dt, Heure, DtHeureSaisie, newest first). It tags that measure MesureFraiche when it
            // comes from idContenuRacine and MesureAnterieure when it comes from another content.
            // For example, for criterion T with root R measured on day 1 and content S on day 2,
            // S's value wins and is tagged MesureAnterieure. Pourcentage is set to 1 on every
            // entry.
            RegroupementMesureHistoriques resultat = new RegroupementMesureHistoriques();
            resultat.ContenuId = idContenuRacine;

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT me.Id, me.CritereMesureId, me.ValeurUniteMesureId, me.ValeurNumerique, me.ValeurTexte, me.Commentaire, rang.ContenuId, gm.Dt, gm.Heure, gm.AnalyseId, gm.DegustationId, gm.FermentationId " +
                    "FROM Cuverie.Mesure AS me INNER JOIN " +
                    "(SELECT me.Id AS meId, gm.Id AS gmId, gmc.ContenuId, RANK () OVER (PARTITION BY me.CritereMesureId ORDER BY gm.Dt DESC, gm.Heure DESC, gm.DtHeureSaisie DESC) AS Rang, gm.DomaineId " +
                    "FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.Mesure AS me ON (gm.DomaineId = me.DomaineId) AND (gm.Id = me.GroupeMesuresId) " +
                    "INNER JOIN Cuverie.GroupeMesuresContenu AS gmc ON (gm.DomaineId = gmc.DomaineId) AND (gm.Id = gmc.GroupeMesuresId) " +
                    "WHERE gmc.ContenuId IN ('{0}'){1}) AS rang ON (me.DomaineId = rang.DomaineId) AND (me.Id = rang.meId) INNER JOIN Cuverie.GroupeMesures AS gm ON (me.DomaineId = gm.DomaineId) AND (me.GroupeMesuresId = gm.Id) " +
                    "WHERE rang.DomaineId=@DOMAINEID AND rang.Rang = 1";

                // Ids A and B become "A', 'B", which the surrounding IN ('{0}') completes into IN
                // ('A', 'B').
                string contenuIds = string.Join("', '", listeContenuIds.Select(id => id.ToString()).ToArray());
                StringBuilder sbClausesWhere = new StringBuilder();
                if (filtre != null)
                {
                    sbClausesWhere.Append(ConstruireClauseSQLWhereAnalyseDegustationFermentationParRegroupementMesureHistoriquesLookupFilter(filtre));
                    sbClausesWhere.Append(ConstruireClauseSQLWhereDateParRegroupementMesureHistoriquesLookupFilter(filtre));
                    // The date clause names parameters that
                    // DefinirParametreDateSqlCommandParRegroupementMesureHistoriquesLookupFilter
                    // binds below, under the same filter conditions.
                    sbClausesWhere.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseSQLWhereCritereMesureIdParRegroupementMesureHistoriquesLookupFilter(filtre));
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, contenuIds, sbClausesWhere)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    //-- Ajouter les parametres requis pour la recherche des mesures en fonction d'un instant T de référence et d'une période de date
                    if (filtre != null)
                    {
                        DefinirParametreDateSqlCommandParRegroupementMesureHistoriquesLookupFilter(command, filtre);
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Mesure mesure = CreerMesureDepuisDataReader(dataReader);
                            MesureHistorique mesureHistorique = new MesureHistorique();

                            mesureHistorique.CritereMesureId = mesure.CritereMesureId;
                            mesureHistorique.MesureId = mesure.Id;
                            mesureHistorique.ValeurNumerique = mesure.ValeurNumerique;
                            mesureHistorique.Commentaire = mesure.Commentaire;
                            mesureHistorique.Pourcentage = 1;
                            mesureHistorique.Dt = dataReader.GetValue<DateTime>("Dt");
                            mesureHistorique.Heure = dataReader.GetNullableValue<DateTime>("Heure");
                            mesureHistorique.AnalyseId = dataReader.GetNullableValue<Guid>("AnalyseId");
                            mesureHistorique.DegustationId = dataReader.GetNullableValue<Guid>("DegustationId");
                            mesureHistorique.FermentationId = dataReader.GetNullableValue<Guid>("FermentationId");


                            if (dataReader.GetGuidValue("ContenuId") == idContenuRacine)
                            {
                                //-- Porter l'information sur le type de mesure historique (fraîche ou antérieure)
                                mesureHistorique.TypeMesureHistorique = TypeMesureHistoriqueEnum.MesureFraiche;
                            }
                            else
                            {
                                mesureHistorique.TypeMesureHistorique = TypeMesureHistoriqueEnum.MesureAnterieure;
                            }

                            resultat.MesureHistoriques.Add(mesureHistorique);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            //-- en l'absence de mesuresHistoriques Antérieur renvoyer l'identifiant du contenu racine comme identification pour les mesures fraîche
            if (resultat.MesureHistoriques.Where(mh => mh.TypeMesureHistorique != TypeMesureHistoriqueEnum.MesureFraiche).IsNullOrEmpty())
            {
                // When every returned measure comes from the root, ContenuIdMesure is set to the
                // root id. An empty result also takes this branch.
                resultat.ContenuIdMesure = resultat.ContenuId;
            }

            return resultat;
        }

        /// <summary>
        /// Renvoyer des regroupements des mesures historiques en fonction d'un filtre
        /// </summary>
        /// <param name="listeContenuIds"></param>
        /// <param name="filtre"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(IEnumerable<Guid> listeContenuIds, RegroupementMesureHistoriquesLookupFilter filtre, BusinessResult br)
        {
            // Builds one RegroupementMesureHistoriques per group and content. Rows are grouped by
            // GroupeMesuresId; the content of a group's first row becomes its owner, and only the
            // owner's rows add measures, tagged MesureFraiche. Rows for other contents only record
            // those contents. Each group then yields a copy per recorded content, with ContenuId
            // changed, plus the owner's object. For example, group G on contents A and B, first
            // read for A, gives a copy with ContenuId B and the original with A, both with
            // ContenuIdMesure A.
            var resultat = new List<RegroupementMesureHistoriques>();
            var regroupementsMesureHistoriquesDictionnaire = new Dictionary<Guid, RegroupementMesureHistoriquesEtContenuIds>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseDAL)))
            {
                const string SQL_COMMAND =
                    "SELECT me.Id, me.CritereMesureId, me.ValeurUniteMesureId, me.ValeurNumerique, me.ValeurTexte, me.Commentaire, me.GroupeMesuresId, gm.Dt, gm.Heure, gm.AnalyseId, gm.DegustationId, gm.FermentationId, gm.GroupeContenantsId, gm.CollaborateurId, gm.Observations, gmc.ContenuId{0} " +
                    "FROM Cuverie.GroupeMesures AS gm INNER JOIN Cuverie.Mesure AS me ON (gm.DomaineId = me.DomaineId) AND (gm.Id = me.GroupeMesuresId) " +
                    "INNER JOIN Cuverie.GroupeMesuresContenu AS gmc ON (gm.DomaineId = gmc.DomaineId) AND (gm.Id = gmc.GroupeMesuresId){1} " +
                    "WHERE gmc.DomaineId=@DOMAINEID AND gmc.ContenuId IN ('{2}'){3}";

                string contenuIds = string.Join("', '", listeContenuIds.Select(id => id.ToString()).ToArray());

                StringBuilder sbSelect = new StringBuilder();
                StringBuilder sbJoin = new StringBuilder();
                StringBuilder sbClausesWhere = new StringBuilder();
                if (filtre != null)
                {
                    sbClausesWhere.Append(ConstruireClauseSQLWhereDateParRegroupementMesureHistoriquesLookupFilter(filtre));

                    sbClausesWhere.Append(ConstruireClauseSQLWhereAnalyseDegustationFermentationParRegroupementMesureHistoriquesLookupFilter(filtre));
                    // The extra columns always exist. When a kind is not requested, NULL
                    // placeholders with the same aliases keep the reader's column names valid on
                    // every row.
                    if (filtre.MesuresAnalyse)
                    {
                        sbJoin.Append(" LEFT JOIN Cuverie.Analyse AS an ON (gm.DomaineId = an.DomaineId) AND (gm.AnalyseId = an.Id)");
                        sbSelect.Append(", an.DtEchantillon, an.DtResultat, an.ProfilMesuresId AS ProfilMesuresIdAnalyse, an.PrestataireId AS PrestataireIdAnalyse");
                    }
                    else
                    {
                        sbSelect.Append(", NULL AS DtEchantillon, NULL AS DtResultat, NULL AS ProfilMesuresIdAnalyse, NULL AS PrestataireIdAnalyse");
                    }
                    if (filtre.MesuresDegustion)
                    {
                        sbJoin.Append(" LEFT JOIN Cuverie.Degustation AS de ON (gm.DomaineId = de.DomaineId) AND (gm.DegustationId = de.Id)");
                        sbSelect.Append(", de.Dt AS DtDegustation, de.ProfilMesuresId AS ProfilMesuresIdDegustation");
                    }
                    else
                    {
                        sbSelect.Append(", NULL AS DtDegustation, NULL AS ProfilMesuresIdDegustation");
                    }
                    if (filtre.MesuresFermentation)
                    {
                        sbJoin.Append(" LEFT JOIN Cuverie.Fermentation AS fe ON (gm.DomaineId = fe.DomaineId) AND (gm.FermentationId = fe.Id)");
                        sbSelect.Append(", fe.Dt AS DtFermentation, fe.ProfilMesuresId AS ProfilMesuresIdFermentation, fe.PrestataireId AS PrestataireIdFermentation");
                    }
                    else
                    {
                        sbSelect.Append(",NULL AS DtFermentation, NULL AS ProfilMesuresIdFermentation, NULL AS PrestataireIdFermentation");
                    }

                    // The profile clause refers to the an, de and fe aliases, which exist only
                    // when the matching flag has added its LEFT JOIN above. The clause builder
                    // tests the same flags.
                    sbClausesWhere.Append(ConstruireClauseSQLWhereProfilMesureParRegroupementMesureHistoriquesLookupFilter(filtre));
                    sbClausesWhere.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseSQLWhereCritereMesureIdParRegroupementMesureHistoriquesLookupFilter(filtre));
                }
                else
                {
                    sbSelect.Append(", NULL AS DtEchantillon, NULL AS DtResultat, NULL AS ProfilMesuresIdAnalyse, NULL AS PrestataireIdAnalyse");
                    sbSelect.Append(", NULL AS DtDegustation, NULL AS ProfilMesuresIdDegustation");
                    sbSelect.Append(", NULL AS DtFermentation, NULL AS ProfilMesuresIdFermentation, NULL AS PrestataireIdFermentation");
                }

                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_COMMAND, sbSelect, sbJoin, contenuIds, sbClausesWhere)))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    //-- Ajouter les parametres requis pour la recherche des mesures en fonction d'un instant T de référence et d'une période de date
                    if (filtre != null)
                    {
                        DefinirParametreDateSqlCommandParRegroupementMesureHistoriquesLookupFilter(command, filtre);
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Guid groupeMesuresId = dataReader.GetGuidValue("GroupeMesuresId");
                            Guid contenuId = dataReader.GetGuidValue("ContenuId");

                            RegroupementMesureHistoriquesEtContenuIds regroupementEtContenuIds;
                            // With no ORDER BY, which content becomes a group's owner depends on
                            // the order in which the database returns the rows.
                            if (!regroupementsMesureHistoriquesDictionnaire.TryGetValue(groupeMesuresId, out regroupementEtContenuIds))
                            {
                                regroupementEtContenuIds = new RegroupementMesureHistoriquesEtContenuIds();
                                RegroupementMesureHistoriques regroupementMesureHistoriques = regroupementEtContenuIds.RegroupementMesureHistoriques;
                                regroupementMesureHistoriques.ContenuId = contenuId;
                                regroupementMesureHistoriques.ContenuIdMesure = contenuId;
                                // The profile falls back from analysis to fermentation to
                                // degustation, and the provider from analysis to fermentation; an
                                // empty Guid counts as missing. With filtre null, only the
                                // analysis columns are read, and they are NULL placeholders.
                                Guid? profilMesureId = dataReader.GetNullableValue<Guid>("ProfilMesuresIdAnalyse");
                                Guid? prestataireId = dataReader.GetNullableValue<Guid>("PrestataireIdAnalyse");
                                if (filtre != null)
                                {
                                    if (filtre.MesuresFermentation && profilMesureId.IsNullOrEmpty())
                                    {
                                        profilMesureId = dataReader.GetNullableValue<Guid>("ProfilMesuresIdFermentation");
                                    }

                                    if (filtre.MesuresDegustion && profilMesureId.IsNullOrEmpty())
                                    {
                                        profilMesureId = dataReader.GetNullableValue<Guid>("ProfilMesuresIdDegustation");
                                    }

                                    if (filtre.MesuresFermentation && prestataireId.IsNullOrEmpty())
                                    {
                                        prestataireId = dataReader.GetNullableValue<Guid>("PrestataireIdFermentation");
                                    }
                                }

                                regroupementMesureHistoriques.GroupeContenantsId = dataReader.GetNullableValue<Guid>("GroupeContenantsId");
                                regroupementMesureHistoriques.DtEchantillonAnalyse = dataReader.GetNullableValue<DateTime>("DtEchantillon");
                                regroupementMesureHistoriques.DtResultatAnalyse = dataReader.GetNullableValue<DateTime>("DtResultat");
                                regroupementMesureHistoriques.DtFermentation = dataReader.GetNullableValue<DateTime>("DtFermentation");
                                regroupementMesureHistoriques.ProfilMesureId = profilMesureId;
                                regroupementMesureHistoriques.PrestataireId = prestataireId;
                                regroupementMesureHistoriques.Dt = dataReader.GetValue<DateTime>("Dt");
                                regroupementMesureHistoriques.Heure = dataReader.GetNullableValue<DateTime>("Heure");
                                regroupementMesureHistoriques.CollaborateurId = dataReader.GetNullableValue<Guid>("CollaborateurId");
                                regroupementMesureHistoriques.Observations = dataReader.GetStringValue("Observations");
                                regroupementsMesureHistoriquesDictionnaire.Add(groupeMesuresId, regroupementEtContenuIds);
                            }

                            // Only the owner's rows become measures. Rows for other contents carry
                            // the same measures of the shared group, so for them only the content
                            // id is recorded.
                            if (regroupementEtContenuIds.RegroupementMesureHistoriques.ContenuId.Equals(contenuId))
                            {
                                Mesure mesure = CreerMesureDepuisDataReader(dataReader);
                                MesureHistorique mesureHistorique = new MesureHistorique();

                                mesureHistorique.TypeMesureHistorique = TypeMesureHistoriqueEnum.MesureFraiche;
                                mesureHistorique.CritereMesureId = mesure.CritereMesureId;
                                mesureHistorique.MesureId = mesure.Id;
                                mesureHistorique.ValeurNumerique = mesure.ValeurNumerique;
                                mesureHistorique.Commentaire = mesure.Commentaire;
                                mesureHistorique.Pourcentage = 1;
                                mesureHistorique.Dt = dataReader.GetValue<DateTime>("Dt");
                                mesureHistorique.Heure = dataReader.GetNullableValue<DateTime>("Heure");
                                mesureHistorique.AnalyseId = dataReader.GetNullableValue<Guid>("AnalyseId");
                                mesureHistorique.DegustationId = dataReader.GetNullableValue<Guid>("DegustationId");
                                mesureHistorique.FermentationId = dataReader.GetNullableValue<Guid>("FermentationId");

                                regroupementEtContenuIds.RegroupementMesureHistoriques.MesureHistoriques.Add(mesureHistorique);
                            }
                            else
                            {
                                regroupementEtContenuIds.ContenuIds.Add(contenuId);
                            }
                        }
                    }
                }

                // For each group, the copies are added before the owner's object. Groups come out
                // in the dictionary's enumeration order.
                foreach (RegroupementMesureHistoriquesEtContenuIds regroupementEtContenuIds in regroupementsMesureHistoriquesDictionnaire.Values)
                {
                    foreach (Guid contenuId in regroupementEtContenuIds.ContenuIds)
                    {
                        //-- cloner l'objet et changer le contenuId pour flasher les bonnes infos au bon endroit
                        RegroupementMesureHistoriques regMesureHistClone = CloneableManager.DeepCopy(regroupementEtContenuIds.RegroupementMesureHistoriques);
                        // Only ContenuId changes. ContenuIdMesure still names the owner content
                        // that the measures came from.
                        regMesureHistClone.ContenuId = contenuId;
                        resultat.Add(regMesureHistClone);
                    }
                    resultat.Add(regroupementEtContenuIds.RegroupementMesureHistoriques);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Empty when no profile ids are given or when no kind is enabled. Otherwise it produces
        /// one IN test per enabled kind, joined by OR inside a single parenthesised AND. For
        /// example, analyses and fermentations with profiles P1 and P2 give " AND
        /// (an.ProfilMesuresId IN ('P1', 'P2') OR fe.ProfilMesuresId IN ('P1', 'P2'))".
        /// ProfilMesuresIds must not be null.
        /// </summary>
        private static string ConstruireClauseSQLWhereProfilMesureParRegroupementMesureHistoriquesLookupFilter(RegroupementMesureHistoriquesLookupFilter filtre)
        {
            StringBuilder sbClausesWhere = new StringBuilder();

            if (filtre.ProfilMesuresIds.Count > 0)
            {
                if (filtre.MesuresAnalyse || filtre.MesuresDegustion || filtre.MesuresFermentation)
                {
                    sbClausesWhere.Append(" AND (");
                    StringBuilder sbInclurePrequicePrecedent = new StringBuilder();

                    if (filtre.MesuresAnalyse)
                    {
                        sbInclurePrequicePrecedent.AppendFormat("an.ProfilMesuresId IN ('{0}')", string.Join("', '", filtre.ProfilMesuresIds.Select(id => id.ToString()).ToArray()));
                    }
                    if (filtre.MesuresDegustion)
                    {
                        if (sbInclurePrequicePrecedent.Length > 0)
                        {
                            sbInclurePrequicePrecedent.Append(" OR ");
                        }
                        sbInclurePrequicePrecedent.AppendFormat("de.ProfilMesuresId IN ('{0}')", string.Join("', '", filtre.ProfilMesuresIds.Select(id => id.ToString()).ToArray()));
                    }
                    if (filtre.MesuresFermentation)
                    {
                        if (sbInclurePrequicePrecedent.Length > 0)
                        {
                            sbInclurePrequicePrecedent.Append(" OR ");
                        }
                        sbInclurePrequicePrecedent.AppendFormat("fe.ProfilMesuresId IN ('{0}')", string.Join("', '", filtre.ProfilMesuresIds.Select(id => id.ToString()).ToArray()));
                    }
                    sbClausesWhere.Append(sbInclurePrequicePrecedent.ToString());
                    sbClausesWhere.Append(")");
                }
            }

            return sbClausesWhere.ToString();
        }

        private static string ConstruireClauseSQLWhereDateParRegroupementMesureHistoriquesLookupFilter(RegroupementMesureHistoriquesLookupFilter filtre)
        {
            string clauseWhere = string.Empty;

            if (filtre.DtDebut == null && filtre.DtFin != null)
            {
                clauseWhere = " AND gm.Dt <= @Dt";
            }
            else if (filtre.DtDebut != null && filtre.DtFin == null)
            {
                clauseWhere = " AND gm.Dt >= @Dt";
            }
            else if (filtre.DtDebut != null && filtre.DtFin != null)
            {
                clauseWhere = " AND gm.Dt BETWEEN @DtDebut AND @DtFin";
            }
            return clauseWhere;
        }

        /// <summary>
        /// Empty when no criterion ids are given. Otherwise ids X and Y give " AND
        /// me.CritereMesureId IN ('X', 'Y')".
        /// </summary>
        private static string ConstruireClauseSQLWhereCritereMesureIdParRegroupementMesureHistoriquesLookupFilter(RegroupementMesureHistoriquesLookupFilter filtre)
        {
            string clauseWhere = string.Empty;

            if (!filtre.CritereMesureIds.IsNullOrEmpty())
            {
                clauseWhere = string.Format(CultureInfo.InvariantCulture, " AND me.CritereMesureId IN ('{0}')", string.Join("', '", filtre.CritereMesureIds.Select(id => id.ToString()).ToArray()));
            }
            return clauseWhere;
        }

        /// <summary>
        /// Each flag left false excludes groups tied to that kind through an IS NULL test, and
        /// MesuresSuiviMaturite false excludes groups carrying a LotVendangeId. For example, only
        /// MesuresAnalyse true gives " AND gm.DegustationId IS NULL AND gm.FermentationId IS NULL
        /// AND gm.LotVendangeId IS NULL". Groups with none of these ids set pass every test.
        /// </summary>
        private static string ConstruireClauseSQLWhereAnalyseDegustationFermentationParRegroupementMesureHistoriquesLookupFilter(RegroupementMesureHistoriquesLookupFilter filtre)
        {
            StringBuilder sbClausesWhere = new StringBuilder();

            if (!filtre.MesuresAnalyse)
            {
                sbClausesWhere.Append(" AND gm.AnalyseId IS NULL");
            }
            if (!filtre.MesuresDegustion)
            {
                sbClausesWhere.Append(" AND gm.DegustationId IS NULL");
            }
            if (!filtre.MesuresFermentation)
            {
                sbClausesWhere.Append(" AND gm.FermentationId IS NULL");
            }
            if (!filtre.MesuresSuiviMaturite)
            {
                sbClausesWhere.Append(" AND gm.LotVendangeId IS NULL");
            }

            return sbClausesWhere.ToString();
        }
        #endregion RegroupementMesureHistoriques

        #region FonctionsUtilitaires

        /// <summary>
        /// Adds an inclusive bound on ANA for each of DtEchantillonDebut, DtEchantillonFin,
        /// DtResultatDebut, DtResultatFin, DtHeureSaisieDebut and DtHeureSaisieFin that is set,
        /// plus EntrepriseId on SocieteId. With affecterParam false the same text is built but no
        /// parameter is added, so a WHERE copy used twice in one statement binds each parameter
        /// once. A null filtre gives an empty clause.
        /// </summary>
        static StringBuilder ConstruireClauseWhereAnalyseAvecFiltre(AnalyseLookupFilter filtre, List<SqlParameter> parametresSQLWhere, bool affecterParam)
        {
            //-- Créer un StringBuilder pour renvoyer la liste des clauses WHERE 
            var sbClausesWhere = new StringBuilder();

            if (filtre != null)
            {
                if (filtre.DtEchantillonDebut != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtEchantillon >= @DTECHANTILLONDEBUT");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTECHANTILLONDEBUT", filtre.DtEchantillonDebut.Value));
                    }
                }

                if (filtre.DtEchantillonFin != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtEchantillon <= @DTECHANTILLONFIN");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTECHANTILLONFIN", filtre.DtEchantillonFin.Value));
                    }
                }

                if (filtre.DtResultatDebut != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtResultat >= @DTRESULTATDEBUT");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTRESULTATDEBUT", filtre.DtResultatDebut.Value));
                    }
                }

                if (filtre.DtResultatFin != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtResultat <= @DTRESULTATFIN");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTRESULTATFIN", filtre.DtResultatFin.Value));
                    }
                }

                if (filtre.DtHeureSaisieDebut != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtHeureSaisie >= @DTSAISIEDEBUT");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTSAISIEDEBUT", filtre.DtHeureSaisieDebut.Value));
                    }
                }

                if (filtre.DtHeureSaisieFin != null)
                {
                    sbClausesWhere.Append(" AND ANA.DtHeureSaisie <= @DTSAISIEFIN");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTSAISIEFIN", filtre.DtHeureSaisieFin.Value));
                    }
                }

                if (filtre.EntrepriseId != null)
                {
                    sbClausesWhere.Append(" AND ANA.SocieteId = @SOCIETEID");

                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Analyse.SocieteId.ParameterName, filtre.EntrepriseId.Value));
                    }
                }
            }

            return sbClausesWhere;
        }

        static void DefinirParametreDateSqlCommandParRegroupementMesureHistoriquesLookupFilter(DataAccessCommand command, RegroupementMesureHistoriquesLookupFilter filtre)
        {
            if (filtre.DtDebut == null && filtre.DtFin != null)
            {
                command.SetParam(ParametresSQLAnalyses.GroupeMesures.Dt.ParameterName, filtre.DtFin.Value);
            }
            else if (filtre.DtDebut != null && filtre.DtFin == null)
            {
                command.SetParam(ParametresSQLAnalyses.GroupeMesures.Dt.ParameterName, filtre.DtDebut.Value);
            }
            else if (filtre.DtDebut != null && filtre.DtFin != null)
            {
                command.SetParam("@DtDebut", filtre.DtDebut.Value);
                command.SetParam("@DtFin", filtre.DtFin.Value);
            }
        }
        #endregion FonctionsUtilitaires

        #region methodes utilitaires

        /// <summary>
        /// Maps a row that uses the column names of ChargerAnalyseParId's SELECT, turning SocieteId
        /// into EntrepriseId. PrestataireId and ProfilMesuresId may be NULL; SocieteId and the
        /// three dates are read as required values.
        /// </summary>
        internal static Analyse CreerAnalyseDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var analyse = new Analyse
            {
                Id = dataReader.GetGuidValue("Id"),
                EntrepriseId = dataReader.GetGuidValue("SocieteId"),
                PrestataireId = dataReader.GetNullableValue<Guid>("PrestataireId"),
                ProfilMesuresId = dataReader.GetNullableValue<Guid>("ProfilMesuresId"),
                DtEchantillon = dataReader.GetValue<DateTime>("DtEchantillon"),
                DtHeureSaisie = dataReader.GetValue<DateTime>("DtHeureSaisie"),
                DtResultat = dataReader.GetValue<DateTime>("DtResultat"),
                Observations = dataReader.GetStringValue("Observations")
            };

            return analyse;
        }

        /// <summary>
        /// Maps a row that uses the column names of ChargerFermentationParId's SELECT. SocieteId
        /// becomes EntrepriseId, Dt and DtHeureSaisie are required, and PrestataireId and
        /// ProfilMesuresId may be NULL.
        /// </summary>
        internal static Fermentation CreerFermentationDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Fermentation fermentation = new Fermentation
            {
                Id = dataReader.GetGuidValue("Id"),
                EntrepriseId = dataReader.GetGuidValue("SocieteId"),
                ProfilMesuresId = dataReader.GetNullableValue<Guid>("ProfilMesuresId"),
                Dt = dataReader.GetValue<DateTime>("Dt"),
                DtHeureSaisie = dataReader.GetValue<DateTime>("DtHeureSaisie"),
                Observations = dataReader.GetStringValue("Observations"),
                PrestataireId = dataReader.GetNullableValue<Guid>("PrestataireId")
            };

            return fermentation;
        }

        /// <summary>
        /// Used by both group queries, which select the same ten columns. ContenuId,
        /// ContenusDuGroupe and Mesures are left for
        /// RemplirMesuresEtContenusDesGroupesMesuresGroupesMesures to fill.
        /// </summary>
        internal static GroupeMesures CreerGroupeMesuresDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var groupeMesures = new GroupeMesures
            {
                Id = dataReader.GetGuidValue("Id"),
                LotVendangeId = dataReader.GetNullableValue<Guid>("LotVendangeId"),
                GroupeContenantsId = dataReader.GetNullableValue<Guid>("GroupeContenantsId"),
                Dt = dataReader.GetValue<DateTime>("Dt"),
                Heure = dataReader.GetNullableValue<DateTime>("Heure"),
                AnalyseId = dataReader.GetNullableValue<Guid>("AnalyseId"),
                DegustationId = dataReader.GetNullableValue<Guid>("DegustationId"),
                FermentationId = dataReader.GetNullableValue<Guid>("FermentationId"),
                Observations = dataReader.GetStringValue("Observations"),
                CollaborateurId = dataReader.GetNullableValue<Guid>("CollaborateurId")
            };

            return groupeMesures;
        }

        /// <summary>
        /// Shared by every measure query, so each one must expose Id, CritereMesureId,
        /// ValeurUniteMesureId, ValeurNumerique, ValeurTexte and Commentaire under those names.
        /// ValeurNumerique is read as a nullable double.
        /// </summary>
        internal static Mesure CreerMesureDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var mesure = new Mesure
            {
                Id = dataReader.GetGuidValue("Id"),
                CritereMesureId = dataReader.GetGuidValue("CritereMesureId"),
                ValeurUniteMesureId = dataReader.GetNullableValue<Guid>("ValeurUniteMesureId"),
                ValeurNumerique = dataReader.GetNullableValue<double>("ValeurNumerique"),
                ValeurTexte = dataReader.GetStringValue("ValeurTexte"),
                Commentaire = dataReader.GetStringValue("Commentaire")
            };

            return mesure;
        }
        #endregion methodes utilitaires

        /// <summary>
        /// Selects which parent column of Cuverie.GroupeMesures a query filters on or reads:
        /// AnalyseId, FermentationId or DegustationId. Only the private helpers take it; the public
        /// wrappers pass a fixed value.
        /// </summary>
        private enum TypeMetaAnalyseEnum
        {
            Analyse = 0,
            Fermentation = 1,
            Degustation = 2
        }
    }
}
