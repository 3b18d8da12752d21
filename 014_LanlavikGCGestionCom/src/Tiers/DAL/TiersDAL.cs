/*
 * Reads and writes third-party (Tiers) rows, sites, merge journal entries and free-zone values in
 * the database, with every query filtered on the domain returned by GCService.RenvoyerDomaine().
 * Each public method creates its own GCDataAccessSession bound to a BusinessResult, runs one
 * parameterised command, maps the rows it reads, and calls Complete on the session only if that
 * result still reports success. Private helpers only build commands or SQL text; the calling
 * method executes them inside its own session and disposes them. AlimenterTiers is the shared
 * row-to-Tiers mapping used by two of the load methods. Only ChargerTiersParId catches
 * SqlException; every other method lets such exceptions propagate.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.TPV;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static class TiersDAL
    {
        /// <summary>
        /// Copies Id, CodeTiers and CoordonneesId from the current row into an existing Tiers. The
        /// reader must already be positioned on a row, and the SELECT must alias the Code column as
        /// CodeTiers. Otherwise that column is not found under the name read here.
        /// </summary>
        private static void AlimenterTiers(IDataReader dataReader, Tiers tiers)
        {
            // A NULL column falls back to the default given here, Guid.Empty for the ids and null
            // for the code, instead of failing the conversion.
            tiers.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            tiers.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CodeTiers", null);
            tiers.CoordonneesId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "CoordonneesId", Guid.Empty);
        }

        /// <summary>
        /// Returns null when no tiers with this id exists in the current domain. It also returns
        /// null when a SqlException was caught, in which case the failure is recorded in
        /// businessResult rather than thrown.
        /// </summary>
        public static Tiers ChargerTiersParId(Guid tiersId, BusinessResult businessResult)
        {
            // Stays null unless the reader yields a row, so callers must test for null as well as
            // checking businessResult.
            Tiers tiers = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@" SELECT Id, Code as CodeTiers, CoordonneesId "
                                                                         + @" FROM GCGestCom.Tiers "
                                                                         + @" WHERE DomaineId = @DOMAINEID AND Id=@TIERSID"))
                {
                    cmd.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, tiersId);
                    //Ajout du domaineId
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // Only SQL errors raised while executing and reading are caught here;
                    // parameter setup and session creation sit outside this try block.
                    try
                    {
                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                tiers = new Tiers();

                                AlimenterTiers(reader, tiers);
                            }
                        }
                    }
                    catch (SqlException exc)
                    {
                        // Turns the SQL error into entries on businessResult; the IsSuccess test
                        // below then decides whether the session is completed.
                        GcSqlExceptionHandler.Analyze(typeof(TiersDAL), exc, businessResult);
                    }
                }

                // Complete is skipped when any step marked the result as failed, including a
                // SqlException analysed above.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Id is the key, so at most one row is expected; only the first row is read in any
            // case.
            return tiers;
        }

        /// <summary>
        /// Obtient les ids de tiers depuis les codes de tiers.
        /// </summary>
        /// <param name="codesTiers"></param>
        /// <returns>Liste d'Id</returns>
        public static BusinessResult<List<Guid>> ChargerListeTiersIdParCodes(List<string> codesTiers)
        {
            // Value is set to an empty list up front, so callers get an empty list, not null, when
            // no code matches or a failure occurs.
            var resultat = new BusinessResult<List<Guid>>
            {
                Value = new List<Guid>()
            };

            using (var session = new GCDataAccessSession(resultat, typeof(TiersDAL)))
            {
                // The command and the reader are disposed together before Complete runs. The codes
                // are joined through a table-valued parameter, so the list can be of any length
                // without building dynamic SQL.
                using (var cmd = ObtenirCommandChargerTiersIdParCode(session, codesTiers))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Result order follows the database, not the order of codesTiers. Codes
                        // with no matching tiers simply produce no Id, so the output can be
                        // shorter than the input.
                        resultat.Value.Add(reader.GetGuidValue("Id"));
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Retourne la liste des tiers depuis une liste d'Id.
        /// </summary>
        /// <param name="listeTiersId">Liste des Id.</param>
        /// <param name="businessResult">Le businessResult.</param>
        /// <returns>List de Tiers</returns>
        public static List<Tiers> ChargerListeTiersParId(List<Guid> listeTiersId, BusinessResult businessResult)
        {
            // Returned even on failure, possibly holding the rows read before the error; callers
            // should check businessResult first.
            var listeTiers = new List<Tiers>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TiersDAL)))
            {
                // The table parameter carries (DomainId, Value) pairs, and the join matches both
                // columns. Ids passed for another domain are therefore dropped in addition to the
                // WHERE filter.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@" SELECT T.Id, T.Code as CodeTiers, CoordonneesId FROM GCGestCom.Tiers AS T " +
                                                                           " INNER JOIN @TIERSID TIERS ON TIERS.DomainId =T.DomaineId AND TIERS.Value = T.Id " +
                                                                           " WHERE T.DomaineId = @DOMAINEID "))
                {
                    // Fills @TIERSID from the id list. Ids that do not exist are silently absent
                    // from the result, and no row order is guaranteed.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", cmd);

                    //Ajout du domaineId
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var tiers = new Tiers();
                            AlimenterTiers(reader, tiers);
                            listeTiers.Add(tiers);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeTiers;
        }

        /// <summary>
        /// Charger les tiers depuis les requetes cache.
        /// </summary>
        /// <param name="listeACharger">La liste des requetes cache.</param>
        /// <param name="businessResult">Resultat de la requete.</param>
        /// <returns>Liste des requetes cache mise à jour.</returns>
        public static List<TiersRequeteCache> ChargerTiersRequeteCache(List<TiersRequeteCache> listeACharger, BusinessResult businessResult)
        {
            // Résultat
            var listeTiersRequeteCache = new List<TiersRequeteCache>();

            // SQL
            string requete = " SELECT Tiers.Id, Tiers.Code as CodeTiers FROM GCGestCom.Tiers AS Tiers" +
                             " INNER JOIN @LISTEIDS LIST ON Tiers.Id = LIST.Id" +
                             " WHERE DomaineId = @DOMAINEID";

            // Builds a new list from the rows found rather than updating the entries passed in.
            // Keys with no tiers in the domain are missing from the output.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    // Domaine
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());


                    // Créer la table à mettre en paramètre en enlevant les doublons des ClesTechniques.
                    List<Guid> cleTechniqueSansDoublon = new List<Guid>();

                    // Boucle pour récupérer les Guids depuis les cle technique et ne pas avoir 2x le même.
                    foreach (var requeteCache in listeACharger)
                    {
                        // Skips empty keys and keys already collected, so each Guid goes into the
                        // table parameter once. For example, keys {A, A, Empty, B} become {A, B}.
                        if (!cleTechniqueSansDoublon.Contains(requeteCache.CleTechnique) && !GuidHelper.IsNullOrEmpty(requeteCache.CleTechnique))
                        {
                            cleTechniqueSansDoublon.Add(requeteCache.CleTechnique);
                        }
                    }
                    // Mettre la liste entre paramètre
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(cleTechniqueSansDoublon, cmd, "@LISTEIDS", false);


                    // Boucle du résultat de la requete
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each found row yields a fresh TiersRequeteCache whose CleTechnique
                            // is the tiers Id. Callers can use that key to match results back to
                            // their own requests.
                            var itemRequete = new TiersRequeteCache();
                            var currentTiers = new Tiers()
                            {
                                Id = reader.GetValue<Guid>("Id"),
                                Code = reader.GetStringValue("CodeTiers")
                            };
                            itemRequete.Entite = currentTiers;
                            itemRequete.CleTechnique = reader.GetValue<Guid>("Id");
                            // On ajoute l'item dans la liste
                            listeTiersRequeteCache.Add(itemRequete);
                        }
                    }

                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Only Id and Code are filled in the returned Tiers; CoordonneesId is not selected by
            // this query and keeps its default.
            return listeTiersRequeteCache;
        }

        /// <summary>
        /// Supprimer un site par ID.
        /// </summary>
        /// <param name="siteId">ID du site à supprimer.</param>
        /// <param name="businessResult">Indicateur.</param>
        public static void SupprimerSiteParId(Guid siteId, BusinessResult businessResult)
        {
            // Deletes at most the single site with this id in the current domain. A missing id is
            // not an error, and no row count is returned.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TiersDAL)))
            {
                using (var command = session.CreateSqlCommand(@" DELETE FROM GCGestCom.Site "
                                                               + @" WHERE DomaineId = @DOMAINEID AND Id=@TIERSID"))
                {
                    //Ajout du domaineId
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The site id is bound through the tiers-id parameter descriptor, so the
                    // @TIERSID placeholder in the DELETE must keep the name that descriptor
                    // carries.
                    command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, siteId);
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Charger la liste de sites
        /// </summary>
        /// <returns>Liste de sites</returns>
        public static BusinessResult<IEnumerable<Site>> ChargerListeSite()
        {
            // The sites are collected in a separate list and only attached to the result after the
            // session is closed.
            BusinessResult<IEnumerable<Site>> resultat = new BusinessResult<IEnumerable<Site>>();
            List<Site> listeSites = new List<Site>();
            Site site = null;

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"SELECT site.Id, site.Nom, site.Code, site.EstSiteCentral, site.EstSiteDistant "
                                                                         + @"FROM GCGestCom.Site site "
                                                                         + @"WHERE site.DomaineId = @DOMAINEID"))
                {
                    //Ajout du domaineId
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // NULL columns fall back to Guid.Empty, null or false, so a site with
                            // no flag value reads as neither central nor remote.
                            site = new Site
                            {
                                Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty),
                                Nom = LectureEtConversionDonnees.LitDataReader<string>(reader, "Nom", null),
                                Code = LectureEtConversionDonnees.LitDataReader<string>(reader, "Code", null),
                                EstSiteCentral = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstSiteCentral", false),
                                EstSiteDistant = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstSiteDistant", false)
                            };

                            listeSites.Add(site);
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Set even when the result failed, so Value is never null here but may be incomplete
            // on failure.
            resultat.Value = listeSites;

            return resultat;
        }

        /// <summary>
        /// Donner les codes tiers debutant par le string passé en paramètre.
        /// </summary>
        /// <param name="debutCode">Début du code tiers.</param>
        /// <returns>Codes tiers.</returns>
        internal static BusinessResult<HashSet<string>> DonnerCodesDebutantPar(string debutCode)
        {
            // A HashSet holds the codes, so duplicate codes returned by the query are kept once.
            // An empty set means no code starts with the prefix.
            var resultat = new BusinessResult<HashSet<string>>
            {
                Value = new HashSet<string>()
            };

            using (var session = new GCDataAccessSession(resultat, typeof(TiersDAL)))
            {
                using (var cmd = ObtenirCommandChargerCodes(session, debutCode))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The result is unordered; callers that need sorted codes must sort them
                        // themselves.
                        resultat.Value.Add(reader.GetStringValue("Code"));
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Obtenir la commande d'extraction des codes
        /// </summary>
        /// <param name="session">La session</param>
        /// <param name="debutCode">Le debut de code à chercher</param>
        /// <returns></returns>
        private static DataAccessCommand ObtenirCommandChargerCodes(GCDataAccessSession session, string debutCode)
        {
            // The caller owns the returned command and must dispose it; it is only executed in
            // DonnerCodesDebutantPar.
            var cmd = session.CreateSqlCommand("SELECT Code FROM GCGestCom.Tiers WHERE DomaineId = @DomaineId AND Code LIKE @DebutCode");
            cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            // Appends the LIKE wildcard, so "CLI" becomes "CLI%" and matches "CLI001" or "CLIENT".
            // A null prefix gives "%" in C#, which matches every code of the domain. Characters
            // such as % or _ inside debutCode keep their LIKE meaning.
            cmd.SetParam("@DebutCode", debutCode + "%");
            return cmd;
        }

        /// <summary>
        /// Obtenir la commande d'extraction des Ids de Tiers depuis les Codes.
        /// </summary>
        /// <param name="session">La session</param>
        /// <param name="codes">Liste des codes </param>
        /// <returns>Une commande.</returns>
        private static DataAccessCommand ObtenirCommandChargerTiersIdParCode(GCDataAccessSession session, List<string> codes)
        {
            var cmd = session.CreateSqlCommand("SELECT T.Id FROM GCGestCom.Tiers T INNER JOIN @LISTETIERSIDS LISTETIERSIDS ON LISTETIERSIDS.DomainId = T.DomaineId AND LISTETIERSIDS.Value = T.Code WHERE T.DomaineId = @DomaineId ");
            cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(codes, "@LISTETIERSIDS"));
            return cmd;
        }

        /// <summary>
        /// Recherche l'existence d'un code tiers en base. Lecture dans toutes les tables contenant la colonne code.
        /// </summary>
        /// <param name="codeTiers">Code du tiers</param>
        /// <returns>True si le code tiers existe dans une table, false sinon.</returns>
        internal static BusinessResult<bool> CodeTiersExiste(string codeTiers)
        {
            // Value keeps its default false unless the query runs cleanly, so false means either
            // that the code is absent or that the check did not complete. IsSuccess tells these
            // two cases apart.
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (var session = new GCDataAccessSession(result, typeof(TiersDAL)))
            {
                using (var cmd = ObtenirCommandCodeTiersExiste(codeTiers, session))
                using (var reader = cmd.ExecuteReader())
                {
                    // The row is only read when the reader reports no access violations and the
                    // result is still successful.
                    if (!reader.HasDataAccessViolations && result.IsSuccess)
                    {
                        // Read returns true when at least one row came back; TOP 1 caps the work
                        // at a single row.
                        result.Value = reader.Read();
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
        /// Obtenir la commande de recherche d'un code tiers.
        /// </summary>
        /// <param name="codeTiers">Code du tiers</param>
        /// <param name="session">La session</param>
        /// <returns>Une commande.</returns>
        private static DataAccessCommand ObtenirCommandCodeTiersExiste(string codeTiers, GCDataAccessSession session)
        {
            // Exact match on Code within the domain; only the GCGestCom.Tiers table is searched by
            // this query.
            var cmd = session.CreateSqlCommand("SELECT TOP 1 DomaineId FROM GCGestCom.Tiers WHERE DomaineId = @DomaineId AND Code = @Code");
            cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
            cmd.SetParam("Code", codeTiers);
            return cmd;
        }

        /// <summary>
        /// Obtenir les coordonnees d'un tiers
        /// </summary>
        /// <param name="tiersId">tiers</param>
        /// <returns>Identifiant de ses coordonnees</returns>
        public static BusinessResult<Guid> ObtenirCoordonneesId(Guid tiersId)
        {
            // Value stays Guid.Empty when no tiers matches the id, so an empty Guid also means the
            // tiers was not found.
            BusinessResult<Guid> businessResult = new BusinessResult<Guid>();
            using (var session = new GCDataAccessSession(businessResult, typeof(TiersDAL)))
            {
                using (var cmd = ObtenirCommandObtenirCoordonneesId(tiersId, session))
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first row is read; Id plus DomaineId is expected to identify a
                        // single tiers.
                        businessResult.Value = reader.GetGuidValue("CoordonneesId");
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        private static DataAccessCommand ObtenirCommandObtenirCoordonneesId(Guid tiersId, GCDataAccessSession session)
        {
            // Builds the SELECT of the coordinates id for one tiers. The caller executes and
            // disposes the command.
            var sb = new StringBuilder();
            sb.AppendLine("SELECT CoordonneesId ");
            sb.AppendLine("FROM GCGestCom.Tiers ");
            sb.AppendLine("WHERE DomaineId = @DOMAINEID AND Id = @ID ");
            var cmd = session.CreateSqlCommand(sb.ToString());
            cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            cmd.SetParam("ID", tiersId);
            return cmd;
        }

        /// <summary>
        /// Vérifie si un Tiers existe pour le nom de la table.
        /// </summary>
        /// <param name="eNomTable">Nom de la table.</param>
        /// <returns>Résultat.</returns>
        public static BusinessResult<bool> ExisteTiersParNomTable(NomTableTiersEnum eNomTable)
        {
            // None selects no table at all and would build an empty IN list, so it is refused
            // before any SQL is built.
            if (eNomTable == NomTableTiersEnum.None)
            {
                throw new ArgumentException("NomTable cannot be empty");
            }

            BusinessResult<bool> sqlResult = new BusinessResult<bool>();

            // The IN list is completed in the loop below with one parameter per table name, so the
            // names are never concatenated into the SQL text.
            StringBuilder sbQuery = new StringBuilder("SELECT TOP 1 t.Id FROM GCGestCom.Tiers t WHERE t.DomaineId = @DOMAINEID AND t.NomTable IN (");

            var parametresNomTable = new Dictionary<string, string>();
            IEnumerable<string> listeNomTable = GCEnumHelper.GetFlagedDataValues(eNomTable);
            foreach (string currentNomTable in listeNomTable)
            {
                if (!String.IsNullOrEmpty(currentNomTable))
                {
                    // Parameter names are numbered by insertion order: the first non-empty name
                    // becomes @NOMTABLE0, the next @NOMTABLE1, and so on. Empty names are skipped
                    // and take no number.
                    string nomParametre = "NOMTABLE" + parametresNomTable.Count;
                    parametresNomTable.Add(nomParametre, currentNomTable);
                    sbQuery.AppendFormat("@{0},", nomParametre);
                }
            }

            // Drops the trailing comma and closes the list. For two flagged tables, "...IN
            // (@NOMTABLE0,@NOMTABLE1," becomes "...IN (@NOMTABLE0,@NOMTABLE1)".
            string query = sbQuery.ToString(0, sbQuery.Length - 1) + ")";

            using (GCDataAccessSession session = new GCDataAccessSession(sqlResult, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    foreach (var parametre in parametresNomTable)
                    {
                        cmd.SetParam(parametre.Key, parametre.Value);
                    }

                    using (DataAccessScalarResult scalarResult = cmd.ExecuteScalar())
                    {
                        // ExecuteScalar returns the first column of the first row. A non-null
                        // value means at least one tiers of the domain has one of the requested
                        // NomTable values.
                        sqlResult.Value = scalarResult.CommandResult != null;
                    }
                }

                if (sqlResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// Enregistre un tiers en entête de fusion.
        /// </summary>
        /// <param name="entite">L'entite du tiers à enregistrer.</param>
        /// <returns>Les résultats de l'execution.</returns>
        internal static BusinessResult EnregistrerTiersFusion(JournalisationFusionClient entite)
        {
            BusinessResult sqlResult = new BusinessResult();

            // Inserts one journal row per call. TiersOrigineId is stored as AncienTiersId and
            // TiersDestinationId as NouveauTiersId, which is the pair
            // ChargerAncienTiersIdDepuisNouveauTiersId reads back.
            using (GCDataAccessSession session = new GCDataAccessSession(sqlResult, typeof(TiersDAL)))
            {
                // Création de la commande.
                using (DataAccessCommand cmd = session.CreateSqlCommand("INSERT INTO Commun.TiersFusion(DomaineId, Id, [Date], AncienTiersId, NouveauTiersId)VALUES(@DomaineId, @Id, @Date, @AncienTiersId, @NouveauTiersId)"))
                {
                    // Récupération du paramètre DomaineId.
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // Récupération du paramètre Id.
                    cmd.SetParam("Id", entite.Id);
                    // Récupération du paramètre Date.
                    cmd.SetParam("Date", entite.Date);
                    // Récupération du paramètre AncienTiersId.
                    cmd.SetParam("AncienTiersId", entite.TiersOrigineId);
                    // Récupération du paramètre NouveauTiersId.
                    cmd.SetParam("NouveauTiersId", entite.TiersDestinationId);

                    // Exécution de la requete.
                    cmd.ExecuteNonQuery();
                }

                if (sqlResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// Recupère l'ancien tiersId a partir du nouveau dans la table Commun.TiersFusion
        /// </summary>
        /// <param name="tiersId">Nouveau tiersId.</param>
        /// <returns>Retour a l'interface.</returns>
        public static BusinessResult<Guid> ChargerAncienTiersIdDepuisNouveauTiersId(Guid tiersId)
        {
            BusinessResult<Guid> sqlResult = new BusinessResult<Guid>();
            // Looks up the merge journal in reverse, from the surviving tiers to the one it
            // replaced.
            string query = "SELECT AncienTiersId FROM Commun.TiersFusion WHERE DomaineId = @DOMAINEID AND NouveauTiersId = @TIERSID";

            using (GCDataAccessSession session = new GCDataAccessSession(sqlResult, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    // Récupération du domaine.
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // Récupération du tiers.
                    cmd.SetParam("TIERSID", tiersId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is used. If the same new tiers appears in several
                        // merges, which earlier tiers is returned depends on row order. With no
                        // row, Value stays Guid.Empty.
                        if (reader.Read())
                        {
                            sqlResult.Value = reader.GetGuidValue("AncienTiersId");
                        }
                    }
                }

                if (sqlResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// Charger la liste des codes tiers
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<List<string>> ChargerListeCodeTiers()
        {
            BusinessResult<List<string>> listeCodeTiers = new BusinessResult<List<string>>();
            listeCodeTiers.Value = new List<string>();

            // ---------------------------------------------
            // Fonction de récupération des codes tiers
            // ---------------------------------------------            
            string query = "Select Code FROM CFGIP.Client WHERE DomaineId = @DOMAINEID UNION Select Code FROM CFGIP.Fournisseur WHERE DomaineId = @DOMAINEID";
            // UNION, not UNION ALL, so a code used by both a client and a supplier appears once in
            // the list. The codes come from the CFGIP schema, not from GCGestCom.Tiers.
            using (GCDataAccessSession session = new GCDataAccessSession(listeCodeTiers, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Codes are appended in the order the database returns them; no sort
                            // is applied.
                            listeCodeTiers.Value.Add(reader.GetStringValue("Code"));
                        }
                    }
                }

                if (listeCodeTiers.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeCodeTiers;

        }

        /// <summary>
        /// Suppression du historique du connecteur
        /// </summary>
        /// <param name="tiersId">id du tiers</param>
        /// <returns>resultat de l'execution</returns>
        public static BusinessResult SupprimerHistoriqueConnecteur(Guid tiersId)
        {
            BusinessResult sqlResult = new BusinessResult();
            StringBuilder sqlQuery = new StringBuilder();
            sqlQuery.Append("UPDATE GCGestCom.HistoriqueReceptionConnecteur SET TiersId = NULL WHERE DomaineId=@DOMAINEID AND TiersId = @TIERSORIGINEID");

            // Clears the tiers link on matching history rows instead of deleting them, so the
            // reception history stays but no longer points to this tiers. Zero matching rows is
            // not an error.
            using (GCDataAccessSession session = new GCDataAccessSession(sqlResult, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("TIERSORIGINEID", tiersId);
                    cmd.ExecuteNonQuery();
                }

                if (sqlResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// Returns one row per client or supplier with its order-1 text, numeric and date free-zone
        /// values. When the id list has no entries, every client and supplier of the domain is
        /// returned.
        /// </summary>
        public static BusinessResult<List<TiersZoneLibreCompta>> DonnerListeTiersZoneLibre(List<Guid> listeTiersId)
        {
            var resultat = new BusinessResult<List<TiersZoneLibreCompta>>()
            {
                Value = new List<TiersZoneLibreCompta>()
            };

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(TiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(DonnerRequeteRecuperationZoneLibreTiers(listeTiersId)))
                {

                    // This test must stay identical to the one in
                    // DonnerRequeteRecuperationZoneLibreTiers. If they differ, the SQL either
                    // references @TIERSIDS without it being bound or binds a parameter that the
                    // text does not use.
                    if (!listeTiersId.IsNullOrEmpty())
                    {
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTiersId, "@TIERSIDS"));
                    }
                    // The domain is bound once but used by every CTE in the generated query.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            resultat.Value.Add(RenseignerTiersZoneLibreComptaAPartirDataReader(reader));
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// The decimal and date zones are read as nullable because the left joins yield NULL when a
        /// tiers has no value or the zone is not defined.
        /// </summary>
        private static TiersZoneLibreCompta RenseignerTiersZoneLibreComptaAPartirDataReader(DataAccessReaderResult reader)
        {
            return new TiersZoneLibreCompta()
            {
                TiersId = reader.GetGuidValue("TiersId"),
                ZoneLibreAlphanumerique = reader.GetStringValue("ZoneLibre1"),
                ZoneLibreDecimal = reader.GetValue<decimal?>("ZoneLibre2", default(decimal?)),
                ZoneLibreDate = reader.GetValue<DateTime?>("ZoneLibre3", default(DateTime?))
            };
        }

        /// <summary>
        /// Builds one WITH statement holding six CTEs: text, numeric and date zones for clients,
        /// then the same three for suppliers. Each CTE starts from the client or supplier table, so
        /// every tiers in scope gets a row even without values.
        /// </summary>
        private static string DonnerRequeteRecuperationZoneLibreTiers(List<Guid> listeTiersId)
        {
            StringBuilder sqlQuery = new StringBuilder();
            // True when ids were supplied; each CTE then gets an inner join on @TIERSIDS that
            // restricts it to those ids in the current domain.
            var paramterTable = !listeTiersId.IsNullOrEmpty();

            // The first CTE takes the client text value of the free-zone definition typed ALPHA
            // with Ordre 1. The left joins give NULL when that definition or the client's value is
            // missing.
            sqlQuery.Append("with ZoneLibre1_CTE(TiersId, ZoneLibre1) AS ( ");
            sqlQuery.Append("select c.Id, czlt.Valeur from GCGestCom.Client c ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = c.DomaineId AND TIERSID.Value = c.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl on c.DomaineId = tzl.DomaineId and tzl.TypeTiersId = 'CLI' and TypeZoneLibreTiersId = 'ALPHA' and Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.ClientZoneLibreTexte czlt on c.DomaineId = czlt.DomaineId and czlt.ClientId = c.Id and czlt.TiersZoneLibreId = tzl.Id ");
            sqlQuery.Append("where c.DomaineId = @DOMAINEID ");

            // The same pattern for the numeric zone (type NUM, Ordre 1), read from the numeric
            // value table.
            sqlQuery.Append("), ZoneLibre2_CTE(TiersId, ZoneLibre2) AS ( ");
            sqlQuery.Append("select c.Id, czln.Valeur from GCGestCom.Client c ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = c.DomaineId AND TIERSID.Value = c.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl2 on c.DomaineId = tzl2.DomaineId and tzl2.TypeTiersId = 'CLI' and tzl2.TypeZoneLibreTiersId = 'NUM' and tzl2.Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.ClientZoneLibreNumerique czln on c.DomaineId = czln.DomaineId and czln.ClientId = c.Id and czln.TiersZoneLibreId = tzl2.Id ");
            sqlQuery.Append("where c.DomaineId = @DOMAINEID ");

            // The same pattern for the date zone (type DATE, Ordre 1). The czln alias is reused
            // here, but it now points at the date value table.
            sqlQuery.Append("), ZoneLibre3_CTE(TiersId, ZoneLibre3) AS ( ");
            sqlQuery.Append("select c.Id, czln.Valeur from GCGestCom.Client c ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = c.DomaineId AND TIERSID.Value = c.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl2 on c.DomaineId = tzl2.DomaineId and tzl2.TypeTiersId = 'CLI' and tzl2.TypeZoneLibreTiersId = 'DATE' and tzl2.Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.ClientZoneLibreDate czln on c.DomaineId = czln.DomaineId and czln.ClientId = c.Id and czln.TiersZoneLibreId = tzl2.Id ");
            sqlQuery.Append("where c.DomaineId = @DOMAINEID ");

            // The next three CTEs repeat the client pattern for suppliers, using tiers type FOUR
            // and the supplier value tables.
            sqlQuery.Append("), ZoneLibre1Fournisseur_CTE(TiersId, ZoneLibre1) AS ( ");
            sqlQuery.Append("select f.Id, fzlt.Valeur from GCGestCom.Fournisseur f ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = f.DomaineId AND TIERSID.Value = f.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl on f.DomaineId = tzl.DomaineId and tzl.TypeTiersId = 'FOUR' and TypeZoneLibreTiersId = 'ALPHA' and Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.FournisseurZoneLibreTexte fzlt on fzlt.DomaineId = f.DomaineId and fzlt.FournisseurId = f.Id and fzlt.TiersZoneLibreId = tzl.Id ");
            sqlQuery.Append("where f.DomaineId = @DOMAINEID ");

            sqlQuery.Append("), ZoneLibre2Fournisseur_CTE(TiersId, ZoneLibre2) AS ( ");
            sqlQuery.Append("select f.Id, fzln.Valeur from GCGestCom.Fournisseur f ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = f.DomaineId AND TIERSID.Value = f.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl2 on f.DomaineId = tzl2.DomaineId and tzl2.TypeTiersId = 'FOUR' and tzl2.TypeZoneLibreTiersId = 'NUM' and tzl2.Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.FournisseurZoneLibreNumerique fzln on f.DomaineId = fzln.DomaineId and fzln.FournisseurId = f.Id and fzln.TiersZoneLibreId = tzl2.Id ");
            sqlQuery.Append("where f.DomaineId = @DOMAINEID ");

            sqlQuery.Append("), ZoneLibre3Fournisseur_CTE(TiersId, ZoneLibre3) AS ( ");
            sqlQuery.Append("select f.Id, fzln.Valeur from GCGestCom.Fournisseur f ");
            if (paramterTable)
            {
                sqlQuery.Append("inner join @TIERSIDS TIERSID ON TIERSID.DomainId = f.DomaineId AND TIERSID.Value = f.Id ");
            }
            sqlQuery.Append("left join GCGestCom.TiersZoneLibre tzl2 on f.DomaineId = tzl2.DomaineId and tzl2.TypeTiersId = 'FOUR' and tzl2.TypeZoneLibreTiersId = 'DATE' and tzl2.Ordre = 1 ");
            sqlQuery.Append("left join GCGestCom.FournisseurZoneLibreDate fzln on f.DomaineId = fzln.DomaineId and fzln.FournisseurId = f.Id and fzln.TiersZoneLibreId = tzl2.Id ");
            sqlQuery.Append("where f.DomaineId = @DOMAINEID ");

            sqlQuery.Append(") ");
            // Joins the three client CTEs on TiersId so that each client gives one row with all
            // three zones. For example, a client with text "A" and no other values yields (Id,
            // "A", NULL, NULL).
            sqlQuery.Append("select z1.TiersId, z1.ZoneLibre1, z2.ZoneLibre2, z3.ZoneLibre3 from ZoneLibre1_CTE z1 ");
            sqlQuery.Append("inner join ZoneLibre2_CTE z2 on z1.TiersId = z2.TiersId ");
            sqlQuery.Append("inner join ZoneLibre3_CTE z3 on z1.TiersId = z3.TiersId ");
            // UNION ALL appends the supplier rows without removing duplicates; column names come
            // from the first select, which matches what the reader expects.
            sqlQuery.Append("union all ");
            sqlQuery.Append("select z1.TiersId, z1.ZoneLibre1, z2.ZoneLibre2, z3.ZoneLibre3 from ZoneLibre1Fournisseur_CTE z1 ");
            sqlQuery.Append("inner join ZoneLibre2Fournisseur_CTE z2 on z1.TiersId = z2.TiersId ");
            sqlQuery.Append("inner join ZoneLibre3Fournisseur_CTE z3 on z1.TiersId = z3.TiersId ");

            return sqlQuery.ToString();
        }

    }
}
