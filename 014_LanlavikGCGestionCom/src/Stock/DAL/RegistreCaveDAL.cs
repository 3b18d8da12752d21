/*
 * Reads and writes cave-register export data: the correspondence tables that map GC codes to
 * external codes, the history of export links, and the movement details that an export run marks
 * and numbers. Each public method opens its own GCDataAccessSession bound to the caller's
 * BusinessResult, and calls Complete only while that result still reports success.
 * ChargerListeRegCaveIterationMVTCM stamps matching movement headers with a fresh marking Guid and
 * returns it, the marked count and the latest DtSysteme. MarquerRegCaveNrLiaison takes those three
 * values back, checks that the count is unchanged, and writes the link number onto the details.
 * DemarquerFichier and SupprimerRegCaveHisto undo links. ConstructionClauseWhere supplies the
 * shared movement filter, whose @DOMAINEID, @DATE and @ENTRFISCID parameters each caller binds.
 */
#region Librairies importées

using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe fonctionnelle de gestion des accès  à la base de données pour le registre de cave
    /// </summary>
    public static class RegistreCaveDAL
    {
        #region Constantes
        /// <summary>
        /// Table of correspondences whose GC code is numeric; CodeId is read from it as a decimal.
        /// DonnerTableCorrespDetail returns this name only for the Centilisation type.
        /// </summary>
        private const string tableCorresDetailNum = "GCGestCom.CorresDetailNum";
        /// <summary>
        /// Table of correspondences whose GC code is a Guid. The name is both concatenated into
        /// INSERT statements and compared case-insensitively in the insert methods, so it decides
        /// the target table and also whether CodeGCGuid or CodeGCNum is bound.
        /// </summary>
        private const string tableCorresDetailGuid = "GCGestCom.CorresDetailGuid";
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Picks the correspondence table for a type. Centilisation maps to the numeric table;
        /// every other value, including Abs, Lieu, TypeProduit, Revendication and Millesime, maps
        /// to the Guid table. A new numeric type must be added to this test, or its codes would go
        /// to the Guid table with CodeGCGuid bound.
        /// </summary>
        private static string DonnerTableCorrespDetail(StockCst.TypeCorresEnum correspId)
        {
            if (correspId == StockCst.TypeCorresEnum.Centilisation)
            {
                return tableCorresDetailNum;
            }
            else
            {
                return tableCorresDetailGuid;
            }
        }
        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Charge la liste des types de correspondance avec, pour chacun, les codes de correspondance
        /// associés à la fonctionnalité.
        /// </summary>
        /// <param name="codeFonctionnalite">Code de la fonctionnalité de correspondance</param>
        /// <param name="businessResult">businessResult</param>
        public static List<CorresDetail> ChargerListeCorresDetail(string codeFonctionnalite, BusinessResult businessResult)
        {
            // One entry per row of GCGestCom.TypeCorres. The list is returned even after a later
            // failure, in which case some entries may hold only part of their codes or none.
            List<CorresDetail> listeCorresDetail = new List<CorresDetail>();

            // Every read below shares this one session; Complete is reached only if businessResult
            // still reports success after all of them.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Chargement de la liste des types de correspondance
                using (DataAccessCommand command = session.CreateSqlCommand(" SELECT Id, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) as Lib FROM GCGestCom.TypeCorres " +
                                                                            " ORDER BY Id"))
                {
                    // @PAYSID and @LANGUEID let Commun.RenvoyerLibelle return each type's label in
                    // the client's country and language.
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CorresDetail corresDetail = new CorresDetail();

                            // Each entry is tagged with the requested functionality, so the code
                            // queries below and later saves use that same code.
                            corresDetail.FonctionnaliteCorresId = codeFonctionnalite;
                            // Types arrive ordered by Id; Abs is the default value handed to the
                            // enum reader for this column.
                            corresDetail.TypeCorresId = reader.LitDataReaderEnum("Id", StockCst.TypeCorresEnum.Abs);
                            corresDetail.TypeCorresLibelle = reader.LitDataReader<string>("Lib", string.Empty).Trim();

                            listeCorresDetail.Add(corresDetail);
                        }
                    }
                }

                //Chargement des correspondances GC/Externe
                Requires.NotNull(businessResult, "businessResult");
                // Codes are loaded only if the type list was read without error; otherwise the
                // types come back with empty Codes.
                if (businessResult.IsSuccess)
                {
                    foreach (CorresDetail corresDetail in listeCorresDetail)
                    {
                        // The join and sort chosen here apply only to the CorresDetailGuid query.
                        // Abs and Lieu sort by postal code of the tax entity, TypeProduit and
                        // Revendication by short product label, and Millesime by code, newest
                        // first. Being INNER JOINs, they also drop rows whose CodeId has no match
                        // in the joined table. Other types, such as Centilisation, keep both
                        // strings empty and get neither join nor ORDER BY.
                        string jointureCorresDetail = string.Empty;
                        string clauseOrderBy = string.Empty;
                        if (corresDetail.TypeCorresId == StockCst.TypeCorresEnum.Abs
                            || corresDetail.TypeCorresId == StockCst.TypeCorresEnum.Lieu)
                        {
                            jointureCorresDetail = " INNER JOIN GCComptaMat.EntrFisc E ON E.Id = C.CodeId" +
                                                   " INNER JOIN Commun.AdrPostale AP ON E.AdrPostaleId = AP.Id";
                            clauseOrderBy = " ORDER BY AP.CodePostal";
                        }
                        else if (corresDetail.TypeCorresId == StockCst.TypeCorresEnum.TypeProduit
                                 || corresDetail.TypeCorresId == StockCst.TypeCorresEnum.Revendication)
                        {
                            jointureCorresDetail = " INNER JOIN GCGestCom.Produit P ON P.Id = C.CodeId";
                            clauseOrderBy = " ORDER BY P.LibelleCourt";
                        }
                        else if (corresDetail.TypeCorresId == StockCst.TypeCorresEnum.Millesime)
                        {
                            jointureCorresDetail = " INNER JOIN GCComptaMat.Millesime M ON M.Id = C.CodeId";
                            clauseOrderBy = " ORDER BY M.Code DESC";
                        }

                        // Chargement des codes de correspondance de la table CorresDetailGuid
                        using (DataAccessCommand command = session.CreateSqlCommand("SELECT C.CodeId, C.CodeCorres FROM GCGestCom.CorresDetailGuid C" +
                                                                                    jointureCorresDetail +
                                                                                    " WHERE C.DomaineId = @DOMAINEID" +
                                                                                    " AND C.TypeCorresId = @TYPECORRESID" +
                                                                                    " AND C.FonctionnaliteCorresId = @FONCTIONNALITECORRESID" +
                                                                                    clauseOrderBy))
                        {
                            // @DOMAINEID is bound here, while RemplirCorresDetailParametreSql
                            // binds @FONCTIONNALITECORRESID and @TYPECORRESID from the entry.
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                            RemplirCorresDetailParametreSql(corresDetail, command);

                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    CodeCorresp codeCorres = new CodeCorresp();

                                    // Guid rows fill only CodeGCGuid and leave CodeGCNum at its
                                    // default; a null CodeId reads as Guid.Empty.
                                    codeCorres.CodeGCGuid = reader.LitDataReader<Guid>("CodeId", Guid.Empty);
                                    codeCorres.CodeCorres = reader.LitDataReader<string>("CodeCorres", string.Empty).Trim();

                                    corresDetail.Codes.Add(codeCorres);
                                }
                            }
                        }

                        // Chargement des codes de correspondance de la table CorresDetailNum
                        using (DataAccessCommand command = session.CreateSqlCommand(" SELECT CodeId, CodeCorres FROM GCGestCom.CorresDetailNum" +
                                                                                    " WHERE DomaineId = @DOMAINEID" +
                                                                                    " AND TypeCorresId = @TYPECORRESID" +
                                                                                    " AND FonctionnaliteCorresId = @FONCTIONNALITECORRESID" +
                                                                                    " ORDER BY CodeId"))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                            RemplirCorresDetailParametreSql(corresDetail, command);

                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    CodeCorresp codeCorres = new CodeCorresp();

                                    // Numeric rows fill only CodeGCNum; a null CodeId reads as 0.
                                    codeCorres.CodeGCNum = reader.LitDataReader<decimal>("CodeId", 0);
                                    codeCorres.CodeCorres = reader.LitDataReader<string>("CodeCorres", string.Empty).Trim();

                                    corresDetail.Codes.Add(codeCorres);
                                }
                            }
                        }

                        // check de la non-présence d'erreur par ailleurs
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }

                    }

                }



                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeCorresDetail;
        }

        /// <summary>
        /// Sauver la liste des correspondants pour tous les types de correspondants (Abs, TypeProduit, etc) dans le tableau CorresDetail :
        /// </summary>
        /// <param name="listeCorresDetailASauver"></param>
        /// <param name="businessResult">businessResult</param>
        public static void SauverListeCorresDetail(List<CorresDetail> listeCorresDetailASauver, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(listeCorresDetailASauver, "listeCorresDetailASauver");

            // An empty list returns before any delete, so the stored correspondences stay as they
            // were; clearing a functionality through this method is not possible.
            if (listeCorresDetailASauver.Count == 0)
            {
                return;
            }

            // The first entry's FonctionnaliteCorresId drives both deletes, so all entries are
            // expected to share one functionality. An entry with another functionality would be
            // inserted without its old rows being deleted.
            CorresDetail corresDetail = listeCorresDetailASauver.FirstOrDefault();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Supression des anciennes correspondances associées à cette fonctionnalité:
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCGestCom.CorresDetailGuid " +
                                                                            " WHERE FonctionnaliteCorresId = @FONCTIONNALITECORRESID" +
                                                                            " AND DomaineId = @DOMAINEID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.CorresDetail.FonctionnaliteCorresId.ParameterName, corresDetail.FonctionnaliteCorresId);
                    command.ExecuteNonQuery();
                }

                // Returning here, or at the later checks, leaves the using block without calling
                // Complete, just as a failed final IsSuccess test does.
                if (!businessResult.IsSuccess)
                {
                    return;
                }

                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCGestCom.CorresDetailNum " +
                                                                                " WHERE FonctionnaliteCorresId = @FONCTIONNALITECORRESID" +
                                                                                " AND DomaineId = @DOMAINEID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    command.SetParam(ParametresSQLStock.CorresDetail.FonctionnaliteCorresId.ParameterName, corresDetail.FonctionnaliteCorresId);
                    command.ExecuteNonQuery();
                }

                if (!businessResult.IsSuccess)
                {
                    return;
                }

                // One INSERT per code, into the table of the entry's type, each with a new NEWID()
                // key. For example, a Centilisation entry with three codes adds three rows to
                // CorresDetailNum.
                foreach (CorresDetail corresDetailASauver in listeCorresDetailASauver)
                {
                    // The table name is resolved once per entry, because every code of an entry
                    // shares its type.
                    string tableCorrespDetail = DonnerTableCorrespDetail(corresDetailASauver.TypeCorresId);
                    foreach (CodeCorresp codeCorres in corresDetailASauver.Codes)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO " + tableCorrespDetail +
                                                                                    "(Id, DomaineId, FonctionnaliteCorresId, TypeCorresId, CodeId, CodeCorres)" +
                                                                                    "VALUES(NEWID(), @DOMAINEID, @FONCTIONNALITECORRESID, @TYPECORRESID, @CODEID, @CODECORRES)"))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                            RemplirCorresDetailParametreSql(corresDetailASauver, command);

                            // The resolved table name decides which GC code is bound. For the Guid
                            // table, CodeGCGuid is bound, with an empty Guid becoming a database
                            // null; for the numeric table, CodeGCNum is bound as is, 0 included.
                            if (tableCorrespDetail.Equals(tableCorresDetailGuid, StringComparison.OrdinalIgnoreCase))
                            {
                                command.SetParam(ParametresSQLStock.CorresDetail.CodeId.ParameterName,
                                                 GuidHelper.IsNullOrEmpty(codeCorres.CodeGCGuid) ? (Guid?)null : codeCorres.CodeGCGuid);
                            }
                            else
                            {
                                command.SetParam(ParametresSQLStock.CorresDetailNum.CodeId.ParameterName, codeCorres.CodeGCNum);
                            }

                            // An empty or null external code is stored as null rather than as an
                            // empty string.
                            command.SetParam(ParametresSQLStock.CorresDetail.CodeCorres.ParameterName, (string.IsNullOrEmpty(codeCorres.CodeCorres) ? (string)null : codeCorres.CodeCorres));
                            command.ExecuteNonQuery();
                        }
                        // Each insert is checked, so the first failing row ends the save before
                        // Complete.
                        if (!businessResult.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter la liste des correspondants pour tous les types de correspondants (Abs, TypeProduit, etc) dans le tableau CorresDetail :
        /// </summary>
        public static void AjouterListeCorresDetail(List<CorresDetail> listeCorresDetailAAjouter, BusinessResult businessResult)
        {
            // Appends correspondences without deleting anything first. Nothing here checks whether
            // a code already exists, so inserting an existing code for the same type and
            // functionality adds another row.
            Requires.NotNull(listeCorresDetailAAjouter, "listeCorresDetailAAjouter");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {

                foreach (CorresDetail corresDetailAAjouter in listeCorresDetailAAjouter)
                {
                    // The table and CodeId branch are chosen with the same rule as in
                    // SauverListeCorresDetail.
                    string tableCorrespDetail = DonnerTableCorrespDetail(corresDetailAAjouter.TypeCorresId);

                    foreach (CodeCorresp codeCorres in corresDetailAAjouter.Codes)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO " + tableCorrespDetail +
                                                                                    "(Id, DomaineId, FonctionnaliteCorresId, TypeCorresId, CodeId, CodeCorres)" +
                                                                                    "VALUES(NEWID(), @DOMAINEID, @FONCTIONNALITECORRESID, @TYPECORRESID, @CODEID, @CODECORRES)"))
                        {
                            // The three identifying parameters are bound inline rather than
                            // through RemplirCorresDetailParametreSql, but with the same values.
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.SetParam(ParametresSQLStock.CorresDetail.FonctionnaliteCorresId.ParameterName, corresDetailAAjouter.FonctionnaliteCorresId);
                            command.SetParam(ParametresSQLStock.CorresDetail.TypeCorresId.ParameterName, EnumHelper.GetDataValue<StockCst.TypeCorresEnum>(corresDetailAAjouter.TypeCorresId));

                            if (tableCorrespDetail.Equals(tableCorresDetailGuid, StringComparison.OrdinalIgnoreCase))
                            {
                                // Unlike SauverListeCorresDetail, the Guid is bound as it is, so
                                // Guid.Empty is written as an empty Guid instead of null.
                                command.SetParam(ParametresSQLStock.CorresDetail.CodeId.ParameterName, codeCorres.CodeGCGuid);
                            }
                            else
                            {
                                command.SetParam(ParametresSQLStock.CorresDetailNum.CodeId.ParameterName, codeCorres.CodeGCNum);
                            }

                            command.SetParam(ParametresSQLStock.CorresDetail.CodeCorres.ParameterName, (string.IsNullOrEmpty(codeCorres.CodeCorres) ? (string)null : codeCorres.CodeCorres));
                            // Inserts are not checked one by one: every code is attempted, and
                            // only the final IsSuccess test decides whether Complete is called.
                            command.ExecuteNonQuery();
                        }
                    }
                }
                Requires.NotNull(businessResult, "businessResult");
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns the whole link history of the current domain, newest Dt first, with no filter on
        /// tax entity.
        /// </summary>
        public static List<RegCaveHisto> ChargerListeRegCaveHisto(BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");

            List<RegCaveHisto> listeRegCaveHisto = new List<RegCaveHisto>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Chargement de l'historique des liaisons du registre de cave
                using (DataAccessCommand command = session.CreateSqlCommand(" SELECT Id, Dt, DtFin, Commentaire, NomFichier, NrLiaison, EntrFiscId FROM GCGestCom.RegCaveHisto " +
                                                                            " WHERE DomaineId = @DOMAINEID ORDER BY Dt DESC"))
                {

                    // Only @DOMAINEID is needed here; the other history queries add @NRLIAISON.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            RegCaveHisto regCaveHisto = new RegCaveHisto();
                            regCaveHisto.Id = reader.LitDataReader<Guid>("Id", Guid.Empty);
                            // A null Dt or DtFin is read as the current time rather than a fixed
                            // value, so such rows show the moment of loading. Missing link numbers
                            // read as 0 and missing ids as Guid.Empty.
                            regCaveHisto.Dt = reader.LitDataReader<DateTime>("Dt", DateTime.Now);
                            regCaveHisto.DtFin = reader.LitDataReader<DateTime>("DtFin", DateTime.Now);
                            regCaveHisto.Commentaire = reader.LitDataReader<string>("Commentaire", string.Empty).Trim();
                            regCaveHisto.NomFichier = reader.LitDataReader<string>("NomFichier", string.Empty).Trim();
                            regCaveHisto.NrLiaison = reader.LitDataReader<int>("NrLiaison", 0);
                            regCaveHisto.EntrFiscId = reader.LitDataReader<Guid>("EntrFiscId", Guid.Empty);

                            listeRegCaveHisto.Add(regCaveHisto);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeRegCaveHisto;
        }

        /// <summary>
        /// charge une liste des Reg Cave Histo en fonction d'une liste de numéros de liaisons
        /// </summary>
        /// <param name="listeNrliaison">Liste des numéros de liaisons</param>
        /// <param name="businessResult">Object BusinessResult</param>
        /// <returns>Return une liste de Registre Cave Histo</returns>
        public static List<RegCaveHisto> ChargerRegCaveHistoParNrLiaison(List<int> listeNrliaison, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(listeNrliaison, "listeNrliaison");

            List<RegCaveHisto> listeRegCaveHisto = new List<RegCaveHisto>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Runs one query per link number. Results follow the order of listeNrliaison, a
                // number repeated in the list returns its rows twice, and an empty list gives an
                // empty result while Complete is still called.
                foreach (int nrLiaison in listeNrliaison)
                {
                    // Chargement de l'historique correspondant au numéro de liaison
                    using (DataAccessCommand command = session.CreateSqlCommand(" SELECT Id, Dt, DtFin, Commentaire, NomFichier, NrLiaison, EntrFiscId FROM GCGestCom.RegCaveHisto " +
                                                                                " WHERE DomaineId = @DOMAINEID AND NRLIAISON = @NRLIAISON"))
                    {

                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        // Only rows of the current domain with this exact link number are read, in
                        // no guaranteed order within one number.
                        command.SetParam(ParametresSQLStock.RegCaveHisto.NrLiaison.ParameterName, nrLiaison);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                RegCaveHisto regCaveHisto = new RegCaveHisto();
                                regCaveHisto.Id = reader.LitDataReader<Guid>("Id", Guid.Empty);
                                regCaveHisto.Dt = reader.LitDataReader<DateTime>("Dt", DateTime.Now);
                                regCaveHisto.DtFin = reader.LitDataReader<DateTime>("DtFin", DateTime.Now);
                                regCaveHisto.Commentaire = reader.LitDataReader<string>("Commentaire", string.Empty).Trim();
                                regCaveHisto.NomFichier = reader.LitDataReader<string>("NomFichier", string.Empty).Trim();
                                regCaveHisto.NrLiaison = reader.LitDataReader<int>("NrLiaison", 0);
                                regCaveHisto.EntrFiscId = reader.LitDataReader<Guid>("EntrFiscId", Guid.Empty);

                                listeRegCaveHisto.Add(regCaveHisto);
                            }
                        }

                    }

                    // Stops at the first failing query; the rows read before it stay in the
                    // returned list.
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }

            return listeRegCaveHisto;
        }

        /// <summary>
        /// Ajout des numéros de liasons dans RegCaveHisto
        /// </summary>
        /// <param name="regCaveHistoAAjouter">RegCaveHisto</param>
        /// <param name="businessResult">businessResult</param>
        public static void AjouterRegCaveHisto(RegCaveHisto regCaveHistoAAjouter, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // The stored Id comes from NEWID() in the SQL, so the Id carried by
                // regCaveHistoAAjouter is not the row key. The other columns come from
                // RemplirRegCaveHistoParametreSql.
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCGestCom.RegCaveHisto " +
                                                                            "(Id, DomaineId, Dt, DtFin, Commentaire, NomFichier, NrLiaison, EntrFiscId) " +
                                                                           "VALUES (NEWID(), @DOMAINEID, @DATE, @DTFIN, @COMMENTAIRE, @NOMFICHIER, @NRLIAISON, @ENTRFISCID)"))
                {

                    // The domain is set inside the helper, not here as in the other methods.
                    RemplirRegCaveHistoParametreSql(regCaveHistoAAjouter, command);
                    command.ExecuteNonQuery();

                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Suppression d'un numéro d'export dans RegCaveHistot
        /// </summary>
        /// <param name="listeNrLiaisonASupprimer">Nr Liaison à supprimer</param>
        /// <param name="businessResult">businessResult</param>
        public static void SupprimerRegCaveHisto(List<int> listeNrLiaisonASupprimer, BusinessResult businessResult)
        {
            Requires.NotNull(listeNrLiaisonASupprimer, "listeNrLiaisonASupprimer");
            Requires.NotNull(businessResult, "businessResult");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Deletes every history row of the domain carrying each number. The loop stops at
                // the first error, and Complete is then skipped.
                foreach (int nrLiaisonASupprimer in listeNrLiaisonASupprimer)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(" DELETE FROM GCGestCom.RegCaveHisto WHERE NrLiaison = @NRLIAISON AND DomaineId = @DOMAINEID"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.SetParam(ParametresSQLStock.RegCaveHisto.NrLiaison.ParameterName, nrLiaisonASupprimer);
                        command.ExecuteNonQuery();
                    }

                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Chargement du fichier d'export
        /// </summary>
        public static List<RegCaveIterationMVTCM> ChargerListeRegCaveIterationMVTCM(Guid entrFiscId,
                                                                                      StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat,
                                                                                      DateTime dtLiaison,
                                                                                      DateTime dtMoisCourant,
                                                                                      out Guid marquageEditionId,
                                                                                      out int nbEcritures,
                                                                                      out DateTime dtSystemeMax,
                                                                                      out List<CorresDetail> listeCorresAbs,
                                                                                      out bool marquerEcritures,
                                                                                      BusinessResult businessResult)
        {
            // Builds the lines of one cave-register export in three steps. First it tags the
            // matching movement headers with a new marking Guid. Then it reads the tagged details
            // with their correspondence codes and merges identical lines. Finally it sets
            // DestNomAbr from the client code of each source document. The out values feed
            // MarquerRegCaveNrLiaison, and listeCorresAbs lists, by type, the GC codes met without
            // any correspondence.
            Requires.NotNull(businessResult, "businessResult");

            // A new Guid on every call, so each run marks its own set of headers, and the later
            // queries can pick exactly that set.
            marquageEditionId = Guid.NewGuid();
            // These are the values the caller gets when nothing matches or a query fails:
            // SqlMinValue, 0, an empty list and false.
            dtSystemeMax = DateHelper.SqlMinValue;
            nbEcritures = 0;
            listeCorresAbs = new List<CorresDetail>();
            marquerEcritures = false;


            // The same fragment, using aliases M and MD, filters both the marking UPDATE and the
            // detail SELECT, so both see the same movements.
            string clauseWhere = ConstructionClauseWhere(choixMvtComptaMat);

            // Every join is a LEFT JOIN, so a movement stays in the result even without a
            // correspondence, product, title or address. Missing values come back as nulls and
            // turn into the empty strings that trigger the listeCorresAbs branches below. CD and
            // CD2 join the same EntrFiscId and differ only by TypeCorresId, 'SOCIE' or 'LIEUX'.
            string jointure = " GCComptaMat.MvtComptaMatDetail MD" +
                              " left join GCGestCom.CorresDetailGuid CD on MD.DomaineId=CD.DomaineId AND MD.EntrFiscId = CD.CodeId and CD.TypeCorresId = 'SOCIE' " +
                              " left join GCGestCom.CorresDetailGuid CD2 on MD.DomaineId=CD2.DomaineId AND MD.EntrFiscId = CD2.CodeId and CD2.TypeCorresId = 'LIEUX'" +
                              " left join GCGestCom.CorresDetailGuid CD3 on MD.DomaineId=CD3.DomaineId AND MD.MillesimeId = CD3.CodeId" +
                              " left join GCComptaMat.VinAlc VA on MD.DomaineId=VA.DomaineId AND MD.VinAlcId = VA.Id" +
                              " left join GCGestCom.FamPdt FAM on MD.DomaineId=FAM.DomaineId AND MD.VinAlcId = FAM.VinAlcId" +
                              " left join GCGestCom.Produit PDT on FAM.DomaineId=PDT.DomaineId AND FAM.Id = PDT.FamPdtId and PDT.TypeProduitId = 'V'" +
                              " left join GCGestCom.CorresDetailGuid CD4 on PDT.DomaineId=CD4.DomaineId  AND PDT.Id = CD4.CodeId and CD4.TypeCorresId = 'TYPPR'" +
                              " left join GCGestCom.CorresDetailGuid CD5 on PDT.DomaineId=CD5.DomaineId AND PDT.Id = CD5.CodeId and CD5.TypeCorresId = 'REVEN' " +
                              " left join GCGestCom.CorresDetailNum CDN on MD.DomaineId=CDN.DomaineId AND MD.Centilisation = CDN.CodeId" +
                              " left join GCComptaMat.TitreMvtDetail TD on MD.DomaineId=TD.DomaineId AND MD.TitreMvtDetailId = TD.Id" +
                              " left join GCComptaMat.TitreMvt T on T.DomaineId=TD.DomaineId AND TD.TitreMvtId = T.Id" +
                              " left join IW.Country PA on MD.CountryId = PA.Id" +
                              " left join GCComptaMat.EntrFisc E on MD.DomaineId=E.DomaineId AND MD.EntrFiscId = E.Id" +
                              " left join Commun.AdrPostale AP on T.DomaineId=AP.DomaineId AND T.DestAdresseId = AP.Id" +
                              " left join GCComptaMat.MvtComptaMat M on MD.DomaineId=M.DomaineId AND MD.MvtComptaMatId = M.Id" +
                              " left join GCGestCom.Produit Produit on MD.DomaineId=Produit.DomaineId AND MD.ProduitId = Produit.Id" +
                              " left join IW.Country PADEST on AP.Pays = PADEST.Id";

            List<RegCaveIterationMVTCM> listeMVTCM = new List<RegCaveIterationMVTCM>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // One batch marks and counts. The UPDATE sets MarquageEditionId on every header
                // with at least one detail satisfying clauseWhere. @@ROWCOUNT is copied right
                // after it, because the next statement would reset it. The batch then returns that
                // count and the latest DtSysteme among the marked headers. A header marked by an
                // earlier run is overwritten with this run's Guid.
                string requete = " DECLARE @NBLIGNE integer" +
                                 " DECLARE @DTSYSTEMMAX DateTime2" +
                                 " UPDATE GcComptaMat.MvtComptaMat" +
                                 " SET MarquageEditionId = @MARQUAGEEDITIONID" +
                                 " FROM GcComptaMat.MvtComptaMat M WHERE EXISTS(SELECT MvtComptaMatId FROM " +
                                 " GcComptaMat.MvtComptaMatDetail MD WHERE (MvtComptaMatId=M.Id) AND " +
                                 clauseWhere + ") SET " +
                                 " @NBLIGNE = @@ROWCOUNT" +
                                 " SET " +
                                 " @DTSYSTEMMAX = (SELECT MAX(DtSysteme) FROM GCComptaMat.MvtComptaMat WHERE (MarquageEditionId = @MARQUAGEEDITIONID))" +
                                 " SELECT @NBLIGNE, @DTSYSTEMMAX ";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // @MARQUAGEEDITIONID is both written by the UPDATE and used to find the
                    // maximum DtSysteme in the same batch.
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MarquageEditionId.ParameterName, marquageEditionId);
                    command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, dtLiaison);
                    command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // When no header was marked, MAX(DtSysteme) is null, so the second
                            // column is cast only for a non-zero count, and dtSystemeMax otherwise
                            // stays at SqlMinValue. For example, 12 marked headers give
                            // nbEcritures 12 and the largest of their 12 DtSysteme values.
                            nbEcritures = (int)reader[0];
                            if (nbEcritures != 0)
                            {
                                dtSystemeMax = (DateTime)reader[1];
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    // récupération du contenu du fichier d'export MVTCM trié par date de mouvement
                    using (DataAccessCommand command = session.CreateSqlCommand(" SELECT MD.Id, MD.EntrFiscId, MD.MillesimeId, MD.EtatFiscalLogeId, MD.CountryId, MD.MvtComptaMatNatureId, MD.Degre" +
                                                                                ", MD.Volume, MD.RegCaveNrLiaison, MD.Dt, MD.Quantite, MD.DrmId, Produit.Code" +
                                                                                ", CD.CodeCorres as SocieteCorres" +
                                                                                ", CD.CodeId as SocieteCodeId" +
                                                                                ", CD2.CodeCorres as LieuCorres" +
                                                                                ", CD2.CodeId as LieuCodeId" +
                                                                                ", CD3.CodeCorres as MillesimeCorres" +
                                                                                ", CD3.CodeId as MillesimeCodeId" +
                                                                                ", CD4.CodeCorres as FamVinAlcCorres" +
                                                                                ", CD4.CodeId as FamVinAlcCodeId" +
                                                                                ", CD5.CodeCorres as RevendicationCorres" +
                                                                                ", CDN.CodeCorres as CentilisationCorres" +
                                                                                ", CDN.CodeId as CentilisationCodeId" +
                                                                                ", MD.EntrFiscId, MD.MillesimeId, PDT.Id as ProduitId,MD.Centilisation" +
                                                                                ", ISNULL(T.TypeTitreMvtId, MD.TypeTitreMvtId) AS TypeTitreMvtId" +
                                                                                ", T.NrTitreMvt" +
                                                                                ", T.EstEnlevPropriete" +
                                                                                ", T.DestNom" +
                                                                                ", " + SQLHelperGC.ConstruireAppelObtentionAppartenanceUE("PA", "MD.Dt") + " as UE" +
                                                                                ", VA.CouleurId" +
                                                                                ", E.SystValTitreId" +
                                                                                ", M.PieceReference" +
                                                                                ", AP.CodePostal" +
                                                                                ", AP.Ville" +
                                                                                ", AP.Libelle" +
                                                                                ", AP.Pays" +
                                                                                ", Commun.RenvoyerLibelle(PADEST.ResourceId, @PAYSID, @LANGUEID) as LibPays" +
                                                                                " FROM " + jointure +
                                                                                " WHERE " + clauseWhere +
                                                                                " AND M.MarquageEditionId = @MARQUAGEEDITIONID" +
                                                                                " ORDER BY MD.Dt"))
                    {
                        // Every parameter of clauseWhere, of the label function and of the mark
                        // must be bound, because the statement references all of them.
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                        command.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());
                        command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, dtLiaison);
                        command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId);
                        command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MarquageEditionId.ParameterName, marquageEditionId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                RegCaveIterationMVTCM mouvement = new RegCaveIterationMVTCM();

                                string pieceReference = reader.LitDataReader<string>("PieceReference", "");
                                string nrTitreMvt = reader.LitDataReader<string>("NrTitreMvt", "");
                                // TypeTitreMvtId already prefers the title's type over the
                                // detail's own through ISNULL in the SELECT.
                                string typeTitreMvtId = reader.LitDataReader<string>("TypeTitreMvtId", "");
                                string etatFiscalLogeId = reader.LitDataReader<string>("EtatFiscalLogeId", "");
                                string societeCorres = reader.LitDataReader<string>("SocieteCorres", "");
                                string lieuCorres = reader.LitDataReader<string>("LieuCorres", "");
                                string famVinAlcCorres = reader.LitDataReader<string>("FamVinAlcCorres", "");
                                string millesimeCorres = reader.LitDataReader<string>("MillesimeCorres", "");
                                string centilisationCorres = reader.LitDataReader<string>("CentilisationCorres", "");
                                string revendicationCorres = reader.LitDataReader<string>("RevendicationCorres", "");

                                mouvement.MvtComptaMatNatureId = reader.LitDataReader<string>("MvtComptaMatNatureId", "");

                                // An empty company correspondence leaves CodeSociete unset and
                                // records the EntrFiscId under an Abs entry of listeCorresAbs.
                                // That entry is created on first need, and each Guid is added to
                                // it only once. The four blocks below follow the same pattern for
                                // Lieu, Millesime, TypeProduit and Centilisation.
                                if (string.IsNullOrEmpty(societeCorres))
                                {
                                    Guid codeGCAbs = reader.LitDataReader<Guid>("EntrFiscId", Guid.Empty);
                                    CorresDetail corresAbs = listeCorresAbs.Find(l => l.TypeCorresId == StockCst.TypeCorresEnum.Abs);
                                    if (corresAbs == null)
                                    {
                                        corresAbs = new CorresDetail
                                        {
                                            TypeCorresId = StockCst.TypeCorresEnum.Abs
                                        };
                                        CodeCorresp codeCorresp = new CodeCorresp
                                        {
                                            CodeGCGuid = codeGCAbs
                                        };
                                        corresAbs.Codes.Add(codeCorresp);
                                        listeCorresAbs.Add(corresAbs);
                                    }
                                    else
                                    {
                                        CodeCorresp codeCorresp = corresAbs.Codes.Find(l => l.CodeGCGuid == codeGCAbs);
                                        if (codeCorresp == null)
                                        {
                                            codeCorresp = new CodeCorresp
                                            {
                                                CodeGCGuid = codeGCAbs
                                            };
                                            corresAbs.Codes.Add(codeCorresp);
                                        }
                                    }
                                }
                                else
                                {
                                    mouvement.CodeSociete = societeCorres;
                                }

                                // The place check also records the EntrFiscId, but under a Lieu
                                // entry. Like the Abs block, it does not skip an empty Guid; the
                                // next three blocks do skip an empty or zero GC code.
                                if (string.IsNullOrEmpty(lieuCorres))
                                {
                                    Guid codeGCAbs = reader.LitDataReader<Guid>("EntrFiscId", Guid.Empty);
                                    CorresDetail corresLieu = listeCorresAbs.Find(l => l.TypeCorresId == StockCst.TypeCorresEnum.Lieu);
                                    if (corresLieu == null)
                                    {
                                        corresLieu = new CorresDetail
                                        {
                                            TypeCorresId = StockCst.TypeCorresEnum.Lieu
                                        };
                                        CodeCorresp codeCorresp = new CodeCorresp
                                        {
                                            CodeGCGuid = codeGCAbs
                                        };
                                        corresLieu.Codes.Add(codeCorresp);
                                        listeCorresAbs.Add(corresLieu);
                                    }
                                    else
                                    {
                                        CodeCorresp codeCorresp = corresLieu.Codes.Find(l => l.CodeGCGuid == codeGCAbs);
                                        if (codeCorresp == null)
                                        {
                                            codeCorresp = new CodeCorresp
                                            {
                                                CodeGCGuid = codeGCAbs
                                            };
                                            corresLieu.Codes.Add(codeCorresp);
                                        }
                                    }
                                }
                                else
                                {
                                    mouvement.CodeLieu = lieuCorres;
                                }

                                if (string.IsNullOrEmpty(millesimeCorres))
                                {
                                    // A movement with no MillesimeId adds nothing to
                                    // listeCorresAbs, and its Millesime stays unset.
                                    Guid codeGCAbs = reader.LitDataReader<Guid>("MillesimeId", Guid.Empty);
                                    if (!GuidHelper.IsNullOrEmpty(codeGCAbs))
                                    {
                                        CorresDetail corresMillesime = listeCorresAbs.Find(l => l.TypeCorresId == StockCst.TypeCorresEnum.Millesime);
                                        if (corresMillesime == null)
                                        {
                                            corresMillesime = new CorresDetail
                                            {
                                                TypeCorresId = StockCst.TypeCorresEnum.Millesime
                                            };
                                            CodeCorresp codeCorresp = new CodeCorresp
                                            {
                                                CodeGCGuid = codeGCAbs
                                            };
                                            corresMillesime.Codes.Add(codeCorresp);
                                            listeCorresAbs.Add(corresMillesime);
                                        }
                                        else
                                        {
                                            CodeCorresp codeCorresp = corresMillesime.Codes.Find(l => l.CodeGCGuid == codeGCAbs);
                                            if (codeCorresp == null)
                                            {
                                                codeCorresp = new CodeCorresp
                                                {
                                                    CodeGCGuid = codeGCAbs
                                                };
                                                corresMillesime.Codes.Add(codeCorresp);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    mouvement.Millesime = millesimeCorres;
                                }

                                if (string.IsNullOrEmpty(famVinAlcCorres))
                                {
                                    // The product id comes from PDT, the product of type 'V'
                                    // linked to the movement's VinAlc family, not from
                                    // MD.ProduitId.
                                    Guid codeGCAbs = reader.LitDataReader<Guid>("ProduitId", Guid.Empty);
                                    if (!GuidHelper.IsNullOrEmpty(codeGCAbs))
                                    {
                                        CorresDetail corresVinAlc = listeCorresAbs.Find(l => l.TypeCorresId == StockCst.TypeCorresEnum.TypeProduit);
                                        if (corresVinAlc == null)
                                        {
                                            corresVinAlc = new CorresDetail
                                            {
                                                TypeCorresId = StockCst.TypeCorresEnum.TypeProduit
                                            };
                                            CodeCorresp codeCorresp = new CodeCorresp
                                            {
                                                CodeGCGuid = codeGCAbs
                                            };
                                            corresVinAlc.Codes.Add(codeCorresp);
                                            listeCorresAbs.Add(corresVinAlc);
                                        }
                                        else
                                        {
                                            CodeCorresp codeCorresp = corresVinAlc.Codes.Find(l => l.CodeGCGuid == codeGCAbs);
                                            if (codeCorresp == null)
                                            {
                                                codeCorresp = new CodeCorresp
                                                {
                                                    CodeGCGuid = codeGCAbs
                                                };
                                                corresVinAlc.Codes.Add(codeCorresp);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    mouvement.TypeProduit = famVinAlcCorres;
                                }

                                // Centilisation is numeric, so a missing code is kept in CodeGCNum
                                // and deduplicated by value. For example, 75 seen on three rows
                                // without correspondence is listed once.
                                if (string.IsNullOrEmpty(centilisationCorres))
                                {
                                    decimal codeGCAbs = reader.LitDataReader<decimal>("Centilisation", 0);
                                    if (codeGCAbs != 0)
                                    {
                                        CorresDetail corresCentil = listeCorresAbs.Find(l => l.TypeCorresId == StockCst.TypeCorresEnum.Centilisation);
                                        if (corresCentil == null)
                                        {
                                            corresCentil = new CorresDetail
                                            {
                                                TypeCorresId = StockCst.TypeCorresEnum.Centilisation
                                            };
                                            CodeCorresp codeCorresp = new CodeCorresp
                                            {
                                                CodeGCNum = codeGCAbs
                                            };
                                            corresCentil.Codes.Add(codeCorresp);
                                            listeCorresAbs.Add(corresCentil);
                                        }
                                        else
                                        {
                                            CodeCorresp codeCorresp = corresCentil.Codes.Find(l => l.CodeGCNum == codeGCAbs);
                                            if (codeCorresp == null)
                                            {
                                                codeCorresp = new CodeCorresp
                                                {
                                                    CodeGCNum = codeGCAbs
                                                };
                                                corresCentil.Codes.Add(codeCorresp);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    mouvement.CodeFlacon = centilisationCorres;
                                }

                                // Revendication is copied as read, empty when no correspondence
                                // exists, and never adds anything to listeCorresAbs.
                                mouvement.Revendication = revendicationCorres;

                                // La régie est déduite de l'état fiscal logé et du type de titre
                                mouvement.Regie = RegistreCaveRules.DonnerCodeRegieLiaisonRegistreChampenois(etatFiscalLogeId, typeTitreMvtId);

                                // Degree is read as a double and later compared exactly when lines
                                // are merged.
                                mouvement.Degre = reader.LitDataReader<double>("Degre", 0);

                                mouvement.NrTitreMvt = nrTitreMvt;

                                mouvement.CodeProduitGC = reader.LitDataReader<string>("Code", "");

                                // The first two characters of PieceReference go to TypeDocOrigine
                                // and the rest to NrDocOrigine. For example, "FA000123" gives "FA"
                                // and "000123", and "FA" alone gives "FA" and "". A one-character
                                // or empty reference leaves both unset.
                                if (pieceReference.Length > 1)
                                {
                                    // Zone sur une alpha sur 2 caractères qui définit le type de document de référence origine du mouvement
                                    mouvement.TypeDocOrigine = pieceReference.Substring(0, 2);
                                    //Zone alpha sur 18 caractères qui définit le numéro de document de réf à l'origine du mouvement
                                    mouvement.NrDocOrigine = pieceReference.Substring(2, pieceReference.Length - 2);
                                }

                                mouvement.Volume = reader.LitDataReader<decimal>("Volume", 0);

                                // Quantity is summed into NbFlacons when lines merge, as Volume
                                // is.
                                mouvement.NbFlacons = reader.LitDataReader<double>("Quantite", 0);

                                // On cherche dans la même liste s'il n'existe pas déjà un mouvement identique (les flacons d'un même cru de champagne donnent lieu par exemple à une ligne cumulée).                            
                                RegCaveIterationMVTCM existMouvement = listeMVTCM.Find(l => string.Equals(l.CodeSociete, mouvement.CodeSociete, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.CodeLieu, mouvement.CodeLieu, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.TypeProduit, mouvement.TypeProduit, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.CodeFlacon, mouvement.CodeFlacon, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.Regie, mouvement.Regie, StringComparison.OrdinalIgnoreCase)
                                                                                            && l.Degre == mouvement.Degre
                                                                                            && string.Equals(l.NrTitreMvt, mouvement.NrTitreMvt, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.CodeProduitGC, mouvement.CodeProduitGC, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.TypeDocOrigine, mouvement.TypeDocOrigine, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(l.NrDocOrigine, mouvement.NrDocOrigine, StringComparison.OrdinalIgnoreCase)
                                                                                            );
                                if (existMouvement != null)
                                {
                                    existMouvement.Volume += mouvement.Volume;

                                    existMouvement.NbFlacons += mouvement.NbFlacons;
                                }
                                else
                                {

                                    // The remaining fields are read only for the first row of each
                                    // merged line.
                                    string countryId = reader.LitDataReader<string>("CountryId", "");
                                    bool ue = reader.LitDataReader<bool>("UE", false);
                                    string couleurId = reader.LitDataReader<string>("CouleurId", "");
                                    bool estEnlevPropriete = reader.LitDataReader<bool>("EstEnlevPropriete", false);
                                    string systValTitreId = reader.LitDataReader<string>("SystValTitreId", "");
                                    string libelle = reader.LitDataReader<string>("Libelle", "");
                                    DateTime dtDateMvt = reader.LitDataReader<DateTime>("Dt", DateTime.Now);
                                    string empreinte = "";

                                    // NrTransfert holds the link number already on the detail, or
                                    // 0 when it has none.
                                    mouvement.NrTransfert = reader.LitDataReader<int>("RegCaveNrLiaison", 0);

                                    // Movements dated before the first day of dtMoisCourant's
                                    // month are moved to that first day. With dtMoisCourant on day
                                    // 17, a movement from the previous month is exported on day 1
                                    // of the current month, while one from day 9 of the current
                                    // month keeps its date.
                                    DateTime dtFirstDayCurrentMonth = new DateTime(dtMoisCourant.Year, dtMoisCourant.Month, 1);
                                    if (DateHelper.ComparesDates(dtDateMvt, dtFirstDayCurrentMonth, DateComparisonType.DatesPartiellementRenseignees) < 0)
                                    {
                                        mouvement.Dt = dtFirstDayCurrentMonth;
                                    }
                                    else
                                    {
                                        mouvement.Dt = dtDateMvt;
                                    }

                                    // Destination comes from the movement's CountryId. The France
                                    // ISO2 code gives "FRANC", a country flagged UE for the
                                    // movement date gives "CEE", and anything else gives "HCEE".
                                    if (countryId == CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2])//France
                                    {
                                        mouvement.Destination = "FRANC";
                                    }
                                    else if (ue)
                                    {
                                        mouvement.Destination = "CEE";
                                    }
                                    else
                                    {
                                        mouvement.Destination = "HCEE";
                                    }

                                    // couleur du vin tranquille :
                                    if (string.Equals(couleurId, ParametreCst.CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.Couleur = "1";
                                    }
                                    else if (string.Equals(couleurId, ParametreCst.CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.Couleur = "2";
                                    }
                                    else if (string.Equals(couleurId, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.Couleur = "3";
                                    }

                                    // CodeTitreMvt keeps the raw title type, while TypeTitreMvt
                                    // below holds a one-digit code.
                                    mouvement.CodeTitreMvt = typeTitreMvtId;

                                    // The removal flag takes priority over the validation system.
                                    // Of the other cases, only ValidationCRM copies NrTitreMvt
                                    // into empreinte, which becomes NrEmpreinte. An unknown
                                    // SystValTitreId leaves TypeTitreMvt unset.
                                    if (estEnlevPropriete)
                                    {
                                        mouvement.TypeTitreMvt = "1";//ENLEVPROP
                                    }
                                    else if (StringHelperGc.EstEgaleAValeurEnum(systValTitreId, ParametreCst.SystValidationTitreEnum.EnregistrementCRM, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.TypeTitreMvt = "5";//5=Transit
                                    }
                                    else if (StringHelperGc.EstEgaleAValeurEnum(systValTitreId, ParametreCst.SystValidationTitreEnum.ValidationCRM, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.TypeTitreMvt = "3";//Acquit
                                        empreinte = nrTitreMvt;
                                    }
                                    else if (StringHelperGc.EstEgaleAValeurEnum(systValTitreId, ParametreCst.SystValidationTitreEnum.ValidationHorsCRM, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.TypeTitreMvt = "2";//AccompDocAdmini
                                    }
                                    else if (StringHelperGc.EstEgaleAValeurEnum(systValTitreId, ParametreCst.SystValidationTitreEnum.ExportSansPA, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mouvement.TypeTitreMvt = "4";//exportation immédiate    
                                    }

                                    // le code raison sociale destinataire n'est pas géré : laisser à blanc par défaut
                                    mouvement.DestNomAbr = "";

                                    // raison sociale destinataire
                                    mouvement.DestNom = reader.LitDataReader<string>("DestNom", "");

                                    // formatage de l'adresse de l'article
                                    string adrMvt = "";
                                    string adrMvt2 = "";
                                    string adrMvt3 = "";

                                    if (libelle.Length < 33)//33 : taille max fichier plat (82 car => 33 + 33 + 16)
                                    {
                                        adrMvt = libelle;
                                    }
                                    else // >=33
                                    {
                                        // Longer labels are cut into 33-character pieces. A
                                        // 70-character label gives characters 0–32, 33–65 and
                                        // 66–69 on the three lines; a 40-character one gives 0–32
                                        // and 33–39, with DestAdr3 left empty.
                                        adrMvt = libelle.Substring(0, 33);
                                        if (libelle.Length < 66)
                                        {
                                            adrMvt2 = libelle.Substring(33, libelle.Length - 33);
                                        }
                                        else //>=66
                                        {
                                            adrMvt2 = libelle.Substring(33, 33);
                                            adrMvt3 = libelle.Substring(66, libelle.Length - 66);
                                        }
                                    }

                                    mouvement.DestAdr1 = adrMvt;
                                    mouvement.DestAdr2 = adrMvt2;
                                    mouvement.DestAdr3 = adrMvt3;

                                    // City, postal code, country id and localized country name
                                    // come from the title's destination address and stay empty
                                    // when the movement has no title.
                                    mouvement.DestVille = reader.LitDataReader<string>("Ville", "");

                                    mouvement.DestCP = reader.LitDataReader<string>("CodePostal", "");

                                    mouvement.DestCodePays = reader.LitDataReader<string>("Pays", "");

                                    mouvement.DestLibPays = reader.LitDataReader<string>("LibPays", "");

                                    mouvement.NrEmpreinte = empreinte;
                                    listeMVTCM.Add(mouvement);
                                }
                            }

                            // marquerEcritures is set before zero-volume lines are dropped, so it
                            // is true whenever any line was read, even if all lines are then
                            // removed.
                            if (listeMVTCM.Any())
                            {
                                marquerEcritures = true;
                            }

                            // Drops lines whose summed volume is 0; i-- keeps the index on the
                            // element that shifts into the removed slot. For example, volumes 5,
                            // 0, 0, 3 leave 5 and 3, with both zeros caught.
                            for (int i = 0; i < listeMVTCM.Count; i++)
                            {
                                RegCaveIterationMVTCM mouvement = listeMVTCM[i];
                                if (mouvement.Volume.Equals(0))
                                {
                                    listeMVTCM.Remove(mouvement);
                                    i--;
                                }
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    // TotalRegistreCave has no case in ConstructionClauseWhere, so this lookup
                    // uses the base filter only. It is not restricted to this run's mark and
                    // covers every open register detail up to dtLiaison.
                    string clauseWhereTotal = ConstructionClauseWhere(StockCst.ChoixMvtComptaMatEnum.TotalRegistreCave);

                    using (DataAccessCommand command = session.CreateSqlCommand(" SELECT DO.TypeDocument, DO.NrDocument, CL.Code as CodeTiers " +
                                                                                " FROM GCComptaMat.MvtComptaMatDetail MD " +
                                                                                " INNER JOIN GCGestCom.DocDetail DD on MD.DomaineId=DD.DomaineId AND DD.MvtComptaMatDetailId = MD.Id" +
                                                                                " INNER JOIN GCGestCom.Document DO on DO.DomaineId=DD.DomaineId AND DO.Id = DD.DocumentId" +
                                                                                " INNER JOIN CFGIP.VueClient CL ON CL.DomaineId = DO.DomaineId AND CL.TiersId = DO.TiersId" +
                                                                                " INNER JOIN GCComptaMat.MvtComptaMat M on MD.DomaineId=M.DomaineId AND MD.MvtComptaMatId = M.Id" +
                                                                                " WHERE " + clauseWhereTotal +
                                                                                " GROUP BY DO.TypeDocument, DO.NrDocument, CL.Code"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, dtLiaison);
                        command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Pairs are kept in a list, so duplicate keys are allowed, and Find
                            // later returns the first one.
                            List<KeyValuePair<string, string>> codesTiersDocumentsSources = new List<KeyValuePair<string, string>>();
                            while (reader.Read())
                            {
                                string typeDocument = reader.LitDataReader<string>("TypeDocument", "");
                                string nrDocument = reader.LitDataReader<string>("NrDocument", "");
                                string codeTiers = reader.LitDataReader<string>("CodeTiers", "");
                                // The key is TypeDocument followed by NrDocument, mirroring how
                                // PieceReference was split. For example, "FA" and "000123" give
                                // "FA000123", which a line with TypeDocOrigine "FA" and
                                // NrDocOrigine "000123" finds.
                                KeyValuePair<string, string> codeTiersDocument = new KeyValuePair<string, string>(typeDocument + nrDocument, codeTiers);
                                codesTiersDocumentsSources.Add(codeTiersDocument);
                            }

                            foreach (RegCaveIterationMVTCM item in listeMVTCM)
                            {
                                KeyValuePair<string, string> codeTiersDocumentSource = codesTiersDocumentsSources.Find(l => string.Equals(l.Key, item.TypeDocOrigine + item.NrDocOrigine, StringComparison.OrdinalIgnoreCase));
                                // A failed Find returns the default pair, whose Key is null, so
                                // unmatched lines keep the empty DestNomAbr set earlier.
                                if (codeTiersDocumentSource.Key != null)
                                {
                                    item.DestNomAbr = codeTiersDocumentSource.Value;
                                }
                            }
                        }
                    }
                }


                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeMVTCM;
        }

        public static bool VerifierRegCaveCloture(Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, BusinessResult businessResult)
        {
            // Returns false as soon as one detail carrying marquageEditionId still matches the
            // base register filter with @DATE set to dtFinDeclaration, that is, it still has no
            // DrmId and is dated up to that end. Otherwise it returns true, including when the
            // query reads nothing.
            Requires.NotNull(businessResult, "businessResult");

            string clauseWhere = ConstructionClauseWhere(StockCst.ChoixMvtComptaMatEnum.TotalRegistreCave);

            bool siRegCaveCloture = true;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // The IF EXISTS batch returns a single 1 or 0, which the reader casts to int.
                using (DataAccessCommand command = session.CreateSqlCommand(" IF EXISTS(" +
                                                                            " SELECT MD.Id " +
                                                                            "  From GcComptaMat.MvtComptaMatDetail MD " +
                                                                            "    INNER JOIN GcComptaMat.MvtComptaMat M On MD.DOmaineId=M.DomaineId AND M.Id = MD.MvtComptaMatId " +
                                                                            " WHERE M.MarquageEditionId = @MARQUAGEEDITIONID" +
                                                                            " AND " + clauseWhere +
                                                                            " ) SELECT 1 ELSE SELECT 0 "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MarquageEditionId.ParameterName, marquageEditionId);
                    command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, dtFinDeclaration);
                    command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read() && (int)reader[0] == 1)
                        {
                            siRegCaveCloture = false;
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return siRegCaveCloture;
        }

        /// <summary>
        /// Mettre le numéro d'enregistrement du Registre Cave
        /// </summary>
        public static void MarquerRegCaveNrLiaison(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, Guid marquageEditionId,
                                              int nbEcrituresMarquees, DateTime dtSystemeMax, int nouveauNrLiaison, BusinessResult businessResult)
        {


            // Writes nouveauNrLiaison onto the details of one export run after checking that the
            // marked headers are unchanged. nbEcrituresMarquees, dtSystemeMax and
            // marquageEditionId must be the values ChargerListeRegCaveIterationMVTCM returned for
            // that same export.
            Requires.NotNull(businessResult, "businessResult");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Counts headers that still carry the mark and whose DtSysteme is no later than
                // dtSystemeMax. A header re-marked by a later export run, or whose DtSysteme moved
                // past that maximum, drops out of this count.
                using (DataAccessCommand command = session.CreateSqlCommand(" SELECT Count(Id)" +
                                                                            " FROM GcComptaMat.MvtComptaMat" +
                                                                            " WHERE (DomaineId = @DOMAINEID) AND (MarquageEditionId=@MARQUAGEEDITIONID) AND (DtSysteme <= @DTSYSTEME)"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MarquageEditionId.ParameterName, marquageEditionId);
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.DtSysteme.ParameterName, dtSystemeMax);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // nb stays 0 when no row is read, which differs from any non-zero marked
                        // count.
                        int nb = 0;
                        if (reader.Read())
                        {
                            nb = (int)reader[0];
                        }

                        // For example, 12 headers marked at export but 11 counted now adds a
                        // blocking EcritureExportModifiee violation. The update below is then
                        // skipped, and Complete is never called.
                        if (nbEcrituresMarquees != nb)
                        {
                            businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.EcritureExportModifiee, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.RegistreCave.EcritureExportModifiee);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // choixMvtComptaMat must be the value used for the export; with another value,
                    // a different subset of the marked headers' details would get the number.
                    string clauseWhere = ConstructionClauseWhere(choixMvtComptaMat);

                    // clauseWhere already holds the DrmId-is-null and registre filters, so only
                    // details of the same kind that are still open get the new link number. Like
                    // the export query, this UPDATE also filters on @MARQUAGEEDITIONID.
                    using (DataAccessCommand command = session.CreateSqlCommand(" UPDATE GcComptaMat.MvtComptaMatDetail " +
                                                                                " SET RegCaveNrLiaison = @REGCAVENRLIAISON" +
                                                                                " FROM GcComptaMat.MvtComptaMatDetail MD " +
                                                                                " INNER JOIN GcComptaMat.MvtComptaMat M ON MD.DomaineId=M.DomaineId AND M.Id = MD.MvtComptaMatId" +
                                                                                " WHERE " + clauseWhere +
                                                                                " AND M.MarquageEditionId = @MARQUAGEEDITIONID"))
                    {
                        // @DOMAINEID, @DATE and @ENTRFISCID feed clauseWhere, and
                        // @MARQUAGEEDITIONID limits the update to the headers this run marked.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MarquageEditionId.ParameterName, marquageEditionId);
                        command.SetParam(ParametresSQLDeclarations.MvtComptaMat.DtSysteme.ParameterName, dtSystemeMax);
                        command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId);
                        command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, dtLiaison);
                        command.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.RegCaveNrLiaison.ParameterName, nouveauNrLiaison);

                        command.ExecuteNonQuery();
                    }
                }


                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer un numéro d'enregistrement du Registre Cave
        /// </summary>
        public static void DemarquerFichier(List<int> listeNrLiaisonAVider, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(listeNrLiaisonAVider, "listeNrLiaisonAVider");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegistreCaveDAL)))
            {
                // Clears both RegCaveNrLiaison and DrmId on every domain detail with each number.
                // Those details then match the "DrmId is null" condition of
                // ConstructionClauseWhere again, so a later export can pick them up. Unlike the
                // other loops, this one does not stop on an error; only the final check decides
                // Complete.
                foreach (int nrLiaison in listeNrLiaisonAVider)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(" UPDATE GcComptaMat.MvtComptaMatDetail SET RegCaveNrLiaison = null, DrmId = null" +
                                                                                " WHERE RegCaveNrLiaison = @REGCAVENRLIAISON" +
                                                                                " AND DomaineId = @DOMAINEID"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.RegCaveNrLiaison.ParameterName, nrLiaison);

                        command.ExecuteNonQuery();
                    }
                }


                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion

        /// <summary>
        /// Remplit les paramètres SQL avec les valeurs de l'objet charge utile.
        /// </summary>        
        /// <param name="corresDetail">Objet CorresDetail à partir duquel sont renseignés les paramètres</param>
        /// <param name="command">Commande SQL à renseigner</param>
        private static void RemplirCorresDetailParametreSql(CorresDetail corresDetail,
                                                            DataAccessCommand command)
        {
            // Binds the functionality code and the database value that EnumHelper gives for
            // TypeCorresId; callers bind @DOMAINEID themselves.
            command.SetParam(ParametresSQLStock.CorresDetail.FonctionnaliteCorresId.ParameterName, corresDetail.FonctionnaliteCorresId);
            command.SetParam(ParametresSQLStock.CorresDetail.TypeCorresId.ParameterName, EnumHelper.GetDataValue<StockCst.TypeCorresEnum>(corresDetail.TypeCorresId));
        }

        /// <summary>
        /// Remplit les paramètres SQL avec les valeurs de l'objet charge utile.
        /// </summary>        
        /// <param name="regCaveHisto">Objet RegCaveHisto à partir duquel sont renseignés les paramètres</param>
        /// <param name="command">Commande SQL à renseigner</param>
        private static void RemplirRegCaveHistoParametreSql(RegCaveHisto regCaveHisto,
                                                            DataAccessCommand command)
        {
            // Binds every column of a history row. Dt goes to the shared Date parameter, and the
            // domain always comes from GCService, not from regCaveHisto.
            command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, regCaveHisto.Id);
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, regCaveHisto.Dt);
            command.SetParam(ParametresSQLStock.RegCaveHisto.DtFin.ParameterName, regCaveHisto.DtFin);
            command.SetParam(ParametresSQLStock.RegCaveHisto.Commentaire.ParameterName, regCaveHisto.Commentaire);
            command.SetParam(ParametresSQLStock.RegCaveHisto.NomFichier.ParameterName, regCaveHisto.NomFichier);
            command.SetParam(ParametresSQLStock.RegCaveHisto.NrLiaison.ParameterName, regCaveHisto.NrLiaison);
            command.SetParam(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, regCaveHisto.EntrFiscId);

        }

        private static string ConstructionClauseWhere(StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat)
        {
            // Base filter: the register filter from ImpressionDRMDAL for alias MD, then domain,
            // date up to @DATE, tax entity, header not cancelled, no DRM yet and the cave
            // register. The register code and the SousCRD code below are inlined from constants.
            string clauseWhere = ImpressionDRMDAL.FiltreRegistreCave("MD") +
                                 " AND MD.DomaineId = @DOMAINEID" +
                                 " AND MD.Dt <= @DATE" +
                                 " AND MD.EntrFiscId = @ENTRFISCID" +
                                 " AND M.EstAnnule = 0" +
                                 " AND MD.DrmId is null" +
                                 " AND MD.RegistreId = '" +
                                 EnumHelper.GetDataValue<ParametreCst.Registre>(ParametreCst.Registre.RegistreCave) + "'";

            // PlatEtLoge keeps SousCRD details that have neither a title detail nor a title type.
            // Enlevement keeps details that have a title detail or a title type, plus untitled
            // ones whose EtatFiscalLogeId is not SousCRD. Any other choice, such as
            // TotalRegistreCave, adds nothing. Because SQL's <> is not true for null, an untitled
            // detail with a null EtatFiscalLogeId matches neither PlatEtLoge nor Enlevement.
            switch (choixMvtComptaMat)
            {
                case StockCst.ChoixMvtComptaMatEnum.PlatEtLoge:
                    clauseWhere += " AND MD.EtatFiscalLogeId = '" +
                                   ParametreCst.EtatFiscalLogeCode.SousCRD +
                                   "' AND MD.TitreMvtDetailId is null" +
                                   " AND MD.TypeTitreMvtId is null";
                    break;

                case StockCst.ChoixMvtComptaMatEnum.Enlevement:
                    clauseWhere += " AND ((MD.TitreMvtDetailId is not null" +
                                   " OR MD.TypeTitreMvtId is not null)" +
                                   " OR (MD.TitreMvtDetailId is null" +
                                   " AND MD.TypeTitreMvtId is null AND MD.EtatFiscalLogeId <> '" +
                                   ParametreCst.EtatFiscalLogeCode.SousCRD + "'))";
                    break;
            }

            return clauseWhere;
        }
    }
}
