/*
 * Stores and reads, per domain, the CodeOnLine partner settings: one parameter row (billing
 * company and article filter) and a set of product-to-container-code mappings. It also builds the
 * product payloads, with allergen and certification flags, for the products it is given. Methods
 * open their own GCDataAccessSession bound to a BusinessResult and call Complete only when that
 * result still reports success. SauverCodeOnline writes the parameter row, then hands the mappings
 * to SauverCorrespondanceConditionnement and merges that result into its own.
 * DonnerListeProduitCodeOnlineParListeProduitId sends three SELECTs in one command and turns the
 * rows into objects through the private Renseigner helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.DAL
{
    /// <summary>
    /// Static class with no fields. Methods that filter by domain fetch it from
    /// GCService.RenvoyerDomaine() each time they build a query, so nothing is cached between
    /// calls.
    /// </summary>
    public static class CodeOnLineDAL
    {
        /// <summary>
        /// Fonction pour sauvergarder les donnees de code online
        /// </summary>
        /// <param name="codeOnLine">le codeOnLine a sauvergarder</param>
        /// <returns>le resultat de la sauvergarde</returns>
        public static BusinessResult SauverCodeOnline(CodeOnLine codeOnLine)
        {
            // The argument is checked before any session is opened, so a null settings object
            // never reaches the database.
            Requires.NotNull(codeOnLine, "codeOnLine");

            // This result is bound to the session and later merged with the mapping result, so a
            // failure in either step stops Complete from being called at the end.
            BusinessResult businessResult = new BusinessResult();

            // The table variable holds exactly one row, so the MERGE either updates the current
            // domain's parameter row or inserts it. Because the match is on DomaineId alone, a
            // domain that starts with one row keeps one row.
            const string QuerySaveCodeOnLine = @"DECLARE @temp table(domaineId int, societeId uniqueidentifier, filtreTravauxArticles nvarchar(30))INSERT INTO @temp values(@DOMAINEID, @SOCIETEID, @FILTRETRAVAUXARTICLES)MERGE INTO GCGestCom.PDTCodeOnlineParam AS Cible USING @temp AS Source ON Source.DomaineId = Cible.DomaineId WHEN MATCHED THEN UPDATE SET Cible.SocieteId = source.SocieteId, Cible.FiltreTravauxArticles = source.FiltreTravauxArticles WHEN NOT MATCHED BY TARGET THEN INSERT(domaineId, societeId, filtreTravauxArticles) VALUES(source.domaineId, source.SocieteId, source.FiltreTravauxArticles); ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CodeOnLineDAL)))
            {
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(QuerySaveCodeOnLine))
                {
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // IdentificationCompte and SelectionProduits are both dereferenced here and on
                    // the next line, so callers must fill in both objects, not just the root.
                    dbCommand.SetParam("SOCIETEID", codeOnLine.IdentificationCompte.EntrepriseFacturanteId);
                    dbCommand.SetParam("FILTRETRAVAUXARTICLES", codeOnLine.SelectionProduits.CodeFiltre);

                    // The parameter row is written before the mappings. Both writes sit inside
                    // this session, and it is completed only after both have run.
                    dbCommand.ExecuteNonQuery();
                }

                // The mapping save opens its own session and returns its own result. Merge folds
                // that result in, so a mapping failure turns this result into a failure. The
                // callee also rejects a null CorrespondanceConditionnement.
                businessResult.Merge(SauverCorrespondanceConditionnement(codeOnLine.CorrespondanceConditionnement));

                // Complete runs only if the parameter write and the merged mapping result are both
                // successful.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Fonction pour sauvegarder les corrsepondances de conditionnems
        /// </summary>
        /// <param name="etapeCorrespondance">l'etape a sauvegarder</param>
        /// <returns>le resultat de la sauvegarde</returns>
        private static BusinessResult SauverCorrespondanceConditionnement(CodeOnLineEtapeCorrespondanceConditionnement etapeCorrespondance)
        {
            Requires.NotNull(etapeCorrespondance, "etapeCorrespondance");

            BusinessResult businessResult = new BusinessResult();
            // Entries whose container code is null, empty or whitespace are dropped here. Because
            // of the MERGE below, dropping an entry means its existing mapping row is deleted, not
            // left unchanged.
            var listeCorrespondancesCoa = etapeCorrespondance.ListeCorrespondances.Where(x => !string.IsNullOrWhiteSpace(x.ConditionnementCodeOnLineCode)).ToList();

            // requête envoyant toutes les correspondances conditionnements
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CodeOnLineDAL)))
            {
                // One command is created without text and reused for the CREATE, every INSERT
                // batch and the final MERGE. The local # temp table is tied to the database
                // connection, so all these statements must go through this same command.
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(null))
                {
                    StringBuilder query = new StringBuilder();
                    // Staging table. It holds the domain, the packaging product id and the
                    // container code for each mapping to keep.
                    query.Append("CREATE TABLE #ttableCorrespondances (DomaineId int, GCConditionnementId uniqueidentifier, CodeOnLineConditionnementId nvarchar(30) )");
                    dbCommand.CommandText = query.ToString();
                    dbCommand.ExecuteNonQuery();
                    query.Clear();

                    // Rows are sent in batches of up to 300. Each row adds two parameters, plus
                    // one shared @DOMAINEID, so a full batch carries 601 parameters. An empty list
                    // skips the loop entirely and leaves the staging table empty.
                    for (var i = 0; i < listeCorrespondancesCoa.Count; i++)
                    {
                        //initialiser le query, seulement pour les 300 premiers
                        if (i % 300 == 0)
                        {
                            // Indexes 0, 300, 600 and so on start a new INSERT statement. Every
                            // other index appends a comma so its row joins the current VALUES
                            // list.
                            query.AppendLine("INSERT INTO #ttableCorrespondances (DomaineId, GCConditionnementId, CodeOnLineConditionnementId) VALUES ");
                        }
                        else
                        {
                            query.Append(",");
                        }

                        // Parameter names use the overall index, for example @IDPRODUIT301 and
                        // @CODECONDI301 for i = 301. They stay unique within a batch, and
                        // ClearParams between batches removes the earlier ones.
                        var idIdProduit = "@IDPRODUIT" + i.ToString();
                        var codeCondi = "@CODECONDI" + i.ToString();
                        query.AppendLine("(@DOMAINEID, " + idIdProduit + ", " + codeCondi + ") ");

                        // ConditionnementIsaVigneId is stored as GCConditionnementId. The MERGE
                        // below matches this value against ProduitId in the target table.
                        dbCommand.SetParam(idIdProduit, listeCorrespondancesCoa[i].ConditionnementIsaVigneId);
                        dbCommand.SetParam(codeCondi, listeCorrespondancesCoa[i].ConditionnementCodeOnLineCode);

                        //executer par paquet
                        if (i % 300 == 299 || i == listeCorrespondancesCoa.Count - 1)
                        {
                            // A batch is sent when it reaches 300 rows (i % 300 == 299) or when it
                            // holds the last row. For 650 rows, batches are sent after i = 299,
                            // 599 and 649, with 300, 300 and 50 rows.
                            dbCommand.CommandText = query.ToString();
                            // DOMAINEID is set again for each batch because ClearParams, two lines
                            // down, removes it together with the row parameters.
                            dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            dbCommand.ExecuteNonQuery();
                            // Clearing the text and the parameters lets the next index, a multiple
                            // of 300, start a fresh INSERT with no stale values.
                            query.Clear();
                            dbCommand.ClearParams();
                        }
                    }

                    // emptying the request
                    query.Clear();
                    // The parameters are cleared again so the MERGE starts with none left over
                    // from the last batch.
                    dbCommand.ClearParams();

                    // The MERGE makes the domain's rows in the target mirror the staging table.
                    // Matching product rows get the new code, new products are inserted, and
                    // target rows of this domain with no staging row are deleted. With an empty
                    // list, every mapping of the domain is deleted.
                    query.AppendLine("MERGE INTO GCGestCom.ProduitPDTCodeOnLineFormatContenant AS Cible ");
                    query.AppendLine("USING #ttableCorrespondances AS Source ");
                    query.AppendLine("ON Source.GCConditionnementId = Cible.ProduitId AND Source.DomaineId = Cible.DomaineId ");
                    query.AppendLine("WHEN MATCHED ");
                    query.AppendLine("THEN UPDATE SET Cible.PDTCodeOnLineFormatContenantCode = Source.CodeOnLineConditionnementId ");
                    query.AppendLine("WHEN NOT MATCHED BY TARGET ");
                    query.AppendLine("THEN INSERT (DomaineId, ProduitId, PDTCodeOnLineFormatContenantCode) ");
                    query.AppendLine("VALUES (@DOMAINEID, Source.GCConditionnementId, Source.CodeOnLineConditionnementId) ");
                    // The extra DomaineId condition limits the DELETE branch to the current
                    // domain. Without it, rows of other domains would be missing from the staging
                    // table and removed as well.
                    query.AppendLine("WHEN NOT MATCHED BY SOURCE AND cible.DomaineId = @DOMAINEID ");
                    query.AppendLine("THEN DELETE ");
                    query.AppendLine("; ");
                    dbCommand.CommandText = query.ToString();
                    // DOMAINEID is needed twice in the MERGE: once for the inserted rows and once
                    // to limit the deletes.
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    dbCommand.ExecuteNonQuery();
                }

                // Complete runs only if the result reports success after the batches and the
                // MERGE.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Fonction retournant les donnees de code onLine
        /// </summary>
        /// <returns>CodeOnLine</returns>
        public static BusinessResult<CodeOnLine> ChargerCodeOnline()
        {
            // Value starts as null. It stays null when the domain has no parameter row.
            BusinessResult<CodeOnLine> businessResult = new BusinessResult<CodeOnLine>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CodeOnLineDAL)))
            {
                // partie selection des produits
                var querySelectionProduit = "SELECT SocieteId, FiltreTravauxArticles FROM GCGestCom.PDTCodeOnLineParam WHERE DomaineId = @DOMAINEID";
                // First read: the domain's parameter row, which gives the company id and the
                // article filter code.
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(querySelectionProduit))
                {
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        // Only the first row is read. If no row comes back, Value is not created.
                        if (dataReader.Read())
                        {
                            businessResult.Value = new CodeOnLine
                            {
                                IdentificationCompte = new CodeOnLineIdentification
                                {
                                    EntrepriseFacturanteId = dataReader.GetValue<Guid>("SocieteId")
                                },
                                SelectionProduits = new CodeOnLineSelectionProduits
                                {
                                    CodeFiltre = dataReader.GetStringValue("FiltreTravauxArticles")
                                }
                            };
                        }
                    }
                }

                // With no parameter row, the method returns before reading mappings and without
                // calling Complete. The caller receives a result whose Value is null.
                if (businessResult.Value == null)
                {
                    return businessResult;
                }

                // partie conditionnement
                var queryconditionnements = "SELECT PDTCodeOnLineFormatContenantCode, ProduitId FROM GCGestCom.ProduitPDTCodeOnLineFormatContenant WHERE DomaineId = @DOMAINEID";
                // Second read: every mapping of the domain. These are the same rows that
                // SauverCorrespondanceConditionnement keeps in sync.
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(queryconditionnements))
                {
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        // The mapping step object is created before the loop. A settings object
                        // that is returned therefore always has one, even when the domain has no
                        // mapping rows.
                        businessResult.Value.CorrespondanceConditionnement = new CodeOnLineEtapeCorrespondanceConditionnement();
                        while (dataReader.Read())
                        {
                            // Each row becomes one mapping. ProduitId goes back into
                            // ConditionnementIsaVigneId, which is the same field the save method
                            // writes from.
                            businessResult.Value.CorrespondanceConditionnement.ListeCorrespondances.Add(new CodeOnLineCorrespondanceConditionnement
                            {
                                ConditionnementIsaVigneId = dataReader.GetValue<Guid>("ProduitId"),
                                ConditionnementCodeOnLineCode = dataReader.GetStringValue("PDTCodeOnLineFormatContenantCode")
                            });
                        }
                    }
                }

                // Complete runs only if both reads left the result successful.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Rechercher les produits qui correspondent aux critères renseigné dans le filtre
        /// </summary>
        /// <param name="listeProduitId">La liste des produits possible</param>
        /// <returns>BusinessResult avec la liste des ProduitId qui correspond</returns>
        public static BusinessResult<IEnumerable<Guid>> ChargerListeProduit(IEnumerable<Guid> listeProduitId)
        {
            BusinessResult<IEnumerable<Guid>> businessResultListeProduit = new BusinessResult<IEnumerable<Guid>>();
            // Value starts as an empty list, so a query that returns no rows still gives an empty,
            // non-null sequence.
            businessResultListeProduit.Value = new List<Guid>();
            StringBuilder queryListeProduit = new StringBuilder();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResultListeProduit, typeof(CodeOnLineDAL)))
            {
                // The command is created with empty text. The text is filled in further down, once
                // the optional join and the parameters are known.
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(""))
                {
                    queryListeProduit.AppendLine("SELECT Produit.Id FROM GcGestCom.Produit ");
                    // When the id list is null or empty, no join is added. The query then returns
                    // every product of the domain that passes the filters below, not an empty set.
                    if (listeProduitId != null && !listeProduitId.IsEmpty())
                    {
                        queryListeProduit.AppendLine("INNER JOIN @LISTEPRODUITSID LISTEPRODUITSID ON LISTEPRODUITSID.DomainId=Produit.DomaineId AND LISTEPRODUITSID.[Value] = Produit.Id");
                        // Each table-parameter line carries the domain and a product id, and the
                        // join compares both columns. Only ids listed for the current domain are
                        // kept.
                        DataAccessTableParameterDomainGuid listeProduitParam = new DataAccessTableParameterDomainGuid("@LISTEPRODUITSID");
                        foreach (var produitId in listeProduitId)
                        {
                            listeProduitParam.AddLine(GCService.RenvoyerDomaine(), produitId);
                        }

                        dbCommand.SetParam(listeProduitParam);
                    }

                    #region request
                    // A product is kept only if it is in the current domain, has
                    // EstPublieCodeOnLine = 1 and has Visibilite other than 2. Results are sorted
                    // by product code.
                    queryListeProduit.AppendLine("WHERE Produit.DomaineId=@DOMAINEID AND Produit.EstPublieCodeOnLine=1 AND Produit.Visibilite<>2");
                    queryListeProduit.AppendLine("ORDER BY Produit.Code");
                    #endregion
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    dbCommand.CommandText = queryListeProduit.ToString();
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row replaces Value with the previous sequence plus the new id,
                            // so the order from ORDER BY Produit.Code is kept.
                            businessResultListeProduit.Value = businessResultListeProduit.Value.Append(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (businessResultListeProduit.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResultListeProduit;

        }

        /// <summary>
        /// renvoi la liste des produits codeonline envoi
        /// </summary>
        /// <param name="listeProduitId">LA liste des produits a executé</param>
        /// <returns>la liste des produits</returns>
        public static BusinessResult<ProduitsCodeOnLineEnvoi> DonnerListeProduitCodeOnlineParListeProduitId(List<Guid> listeProduitId)
        {
            // The list must be non-null. An empty list is handled just below.
            Requires.NotNull(listeProduitId, nameof(listeProduitId));
            BusinessResult<ProduitsCodeOnLineEnvoi> businessResult = new BusinessResult<ProduitsCodeOnLineEnvoi>();
            // Value and its Produits list are created first, so the early return and a query that
            // finds nothing both give an empty product list.
            businessResult.Value = new ProduitsCodeOnLineEnvoi();
            businessResult.Value.Produits = new List<ProduitCodeOnLineEnvoi>();

            // An empty list returns right away, without opening a session or sending a query.
            if (!listeProduitId.Any())
            {
                return businessResult;
            }

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CodeOnLineDAL)))
            {
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(""))
                {
                    StringBuilder query = new StringBuilder();
                    dbCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // A single id is passed as the scalar @PRODUITID. Two or more ids are passed
                    // as the @LISTEPRODUITID table parameter. Each later Count test uses the same
                    // split, so the joins and WHERE clauses always match the parameters actually
                    // set.
                    if (listeProduitId.Count > 1)
                    {
                        DataAccessTableParameterDomainGuid listeProduitParam = new DataAccessTableParameterDomainGuid("@LISTEPRODUITID ");
                        foreach (var produitId in listeProduitId)
                        {
                            listeProduitParam.AddLine(GCService.RenvoyerDomaine(), produitId);
                        }

                        dbCommand.SetParam(listeProduitParam);
                    }
                    else
                    {
                        dbCommand.SetParam("@PRODUITID", listeProduitId[0]);
                    }

                    query.AppendLine(" Select P.Id as ProduitId, P.Code, ");
                    query.AppendLine(" P.LibelleCourt,P.Degre,CONDI.Volume AS Volume, TVAC.PDTCodeOnLineClassificationCode,PFC.PDTCodeOnLineFormatContenantCode,");
                    // The vintage is returned as text. A missing vintage and the vintage code
                    // '9999' both come back as '-1'. Any other case returns the vintage code
                    // itself.
                    query.AppendLine(" CASE WHEN MI.Id IS NULL OR MI.Code = '9999' THEN '-1' ELSE MI.CODE END AS Millesime,");
                    query.AppendLine(" CLR.PDTCodeOnLineCouleurVinCode, TSUC.PDTCodeOnLineTeneurSucreCode, CV.Libelle AS Cuvee, INAO.CodeCodeOnLine,SIG.PDTCodeOnLineSigneIGCode");
                    query.AppendLine(" FROM GCGestCom.Produit P");
                    if (listeProduitId.Count > 1)
                    {
                        // With several ids, the product list is narrowed by joining to the table
                        // parameter on domain and id.
                        query.AppendLine(" inner join @LISTEPRODUITID LISTEPRODUITID ON LISTEPRODUITID.DomainId = P.DomaineId AND LISTEPRODUITID.[Value]=P.Id");
                    }

                    // All joins are LEFT JOINs, so a product with no family, wine type, packaging,
                    // vintage or cuvée still returns a row, with NULL in the matching columns.
                    query.AppendLine(" LEFT JOIN GCGestCom.FamPdt F on F.Id = P.FamPdtId AND F.DomaineId = P.DomaineId");
                    query.AppendLine(" LEFT JOIN GCComptaMat.VinAlc V on V.Id = F.VinAlcId AND P.DomaineId =V.DomaineId");
                    query.AppendLine(" LEFT JOIN GCGestCom.TypeVinAlcPDTCodeOnLineClassification TVAC ON TVAC.TypeVinAlcId = V.TypeVinAlcId");
                    // Volume and the container code come from the packaging product CONDI
                    // (P.CondiProduitId), not from P itself.
                    query.AppendLine(" LEFT JOIN GCGestCom.Produit CONDI on CONDI.Id = P.CondiProduitId AND CONDI.DomaineId = F.DomaineId");
                    // The container code is looked up by the packaging product's id. That is the
                    // key SauverCorrespondanceConditionnement writes to ProduitId.
                    query.AppendLine(" LEFT JOIN GCGestCom.ProduitPDTCodeOnLineFormatContenant PFC ON PFC.ProduitId = CONDI.Id AND PFC.DomaineId = CONDI.DomaineId");
                    query.AppendLine(" LEFT JOIN GcComptaMat.Millesime MI on MI.Id = P.MillesimeId AND MI.DomaineId = P.DomaineId");
                    query.AppendLine(" LEFT JOIN GCComptaMat.InaoAppellation INAO on INAO.Id = V.InaoAppellationId");
                    query.AppendLine(" LEFT JOIN GCGestCom.Cuvee CV on CV.Id = P.CuveeId AND CV.DomaineId = P.DomaineId");
                    query.AppendLine(" LEFT JOIN GCGestCom.CouleurPDTCodeOnLineCouleurVin CLR on CLR.CouleurId = V.CouleurId");
                    query.AppendLine(" LEFT JOIN GCGestCom.ProduitPDTCodeOnLineTeneurSucre TSUC on TSUC.ProduitId = P.Id AND TSUC.DomaineId = P.DomaineId");
                    query.AppendLine("LEFT JOIN GCGestCom.QualiteAlcPDTCodeOnLineSigneIG SIG on SIG.QualiteAlcId=V.QualiteAlcId");
                    query.AppendLine(" WHERE P.DomaineId= @DOMAINEID");
                    if (listeProduitId.Count == 1)
                    {
                        query.AppendLine(" AND P.Id = @PRODUITID");
                    }

                    // Products are sorted by code, and the semicolon that follows closes the first
                    // of three statements sent in one command.
                    query.AppendLine(" ORDER BY P.Code");
                    query.Append(";");
                    // Second statement: one row per allergen code of each selected product,
                    // filtered by the same id list or single id.
                    query.AppendLine(" SELECT PDTCodeOnLineAllergeneCode, DomaineId, ProduitId");
                    query.AppendLine(" FROM GCGestCom.ProduitPDTCodeOnLineAllergene AL");
                    if (listeProduitId.Count > 1)
                    {
                        query.AppendLine(" INNER JOIN @LISTEPRODUITID LISTEPRODUITID ON LISTEPRODUITID.DomainId = AL.DomaineId AND LISTEPRODUITID.[Value] = AL.ProduitId");
                    }

                    query.AppendLine(" WHERE AL.DomaineId = @DOMAINEID");
                    if (listeProduitId.Count == 1)
                    {
                        query.AppendLine(" AND AL.ProduitId = @PRODUITID");
                    }

                    query.Append(";");
                    // Third statement: one row per certification code of each selected product,
                    // filtered the same way.
                    query.AppendLine(" SELECT PDTCodeOnLineCertificationCode, DomaineId, ProduitId");
                    query.AppendLine(" FROM GCGestCom.ProduitPDTCodeOnLineCertification CER");
                    if (listeProduitId.Count > 1)
                    {
                        query.AppendLine(" INNER JOIN @LISTEPRODUITID LISTEPRODUITID ON LISTEPRODUITID.DomainId = CER.DomaineId AND LISTEPRODUITID.[Value]=CER.ProduitId");
                    }

                    query.AppendLine(" WHERE CER.DomaineId = @DOMAINEID");
                    if (listeProduitId.Count == 1)
                    {
                        query.AppendLine(" AND CER.ProduitId = @PRODUITID");
                    }

                    dbCommand.CommandText = query.ToString();

                    // The reader returns the three result sets in the order the statements were
                    // written: products, then allergens, then certifications.
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each product row becomes one payload object, and its
                            // SynchronisationId is set to the product id.
                            ProduitCodeOnLineEnvoi produitCodeOnLineEnvoi = RenseignerProduitCodeOnLineEnvoi(dataReader);

                            businessResult.Value.Produits.Add(produitCodeOnLineEnvoi);
                        }

                        // NextResult moves on to the allergen rows. These reads must follow the
                        // order of the SELECTs above.
                        dataReader.NextResult();

                        while (dataReader.Read())
                        {
                            var produitId = dataReader.GetGuidValue("ProduitId");
                            var codeAllergene = dataReader.GetStringValue("PDTCodeOnLineAllergeneCode");

                            // The allergen row is linked to its product by comparing the row's
                            // ProduitId with each payload's SynchronisationId, using a linear
                            // search through the list.
                            var produitCodeOnlineEnvoi = businessResult.Value.Produits.Find(i => Equals(i.SynchronisationId, produitId));

                            // A product with several allergen rows gets each matching flag set in
                            // turn.
                            RenseignerAllergenes(codeAllergene, produitCodeOnlineEnvoi);
                        }

                        // NextResult moves on to the certification rows.
                        dataReader.NextResult();

                        while (dataReader.Read())
                        {
                            var produitId = dataReader.GetGuidValue("ProduitId");
                            var codeCertification = dataReader.GetStringValue("PDTCodeOnLineCertificationCode");
                            // Certification rows are linked to their product with the same
                            // SynchronisationId search.
                            var produitCodeOnlineEnvoi = businessResult.Value.Produits.Find(i => Equals(i.SynchronisationId, produitId));

                            RenseignerCertifications(codeCertification, produitCodeOnlineEnvoi);
                        }
                    }
                }

                // Complete runs only if all three reads left the result successful.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// fonction pour vérifier si le filtre d'articles est deja utilisé
        /// </summary>
        /// <param name="filtreTravauxArticle">le filtre a chercher</param>
        /// <returns>un booleen représentant si le filtre est utilisé ou non</returns>
        public static BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle)
        {
            // Value starts with the bool default, false.
            BusinessResult<bool> businessResult = new BusinessResult<bool>();
            // A null or empty filter returns false right away, without opening a session.
            if (string.IsNullOrEmpty(filtreTravauxArticle))
            {
                return businessResult;
            }

            // The search is limited to the current domain's parameter row, and TOP 1 is enough
            // because only the existence of a row is tested.
            const string query = "SELECT TOP 1 DomaineId FROM GCGestCom.PDTCodeOnlineParam WHERE DomaineId=@DomaineId AND FiltreTravauxArticles = @FILTRETRAVAUXARTICLES";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CodeOnLineDAL)))
            {
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(query))
                {
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    dbCommand.SetParam("FILTRETRAVAUXARTICLES", filtreTravauxArticle);
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        // Read returns true when at least one row exists, so the flag is true only
                        // if the current domain stores this exact filter code.
                        businessResult.Value = dataReader.Read();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Fonction retournant la liste des formats contenant depuis les données en table
        /// </summary>
        /// <returns>BusinessResult Liste CodeOnLineFormatContenant</returns>
        public static BusinessResult<IEnumerable<CodeOnLineFormatContenant>> ChargerFormatContenant()
        {
            // Value points at this list, which the loop below fills in place, so no reassignment
            // is needed.
            BusinessResult<IEnumerable<CodeOnLineFormatContenant>> business = new BusinessResult<IEnumerable<CodeOnLineFormatContenant>>();
            List<CodeOnLineFormatContenant> listeFormatContenant = new List<CodeOnLineFormatContenant>();
            business.Value = listeFormatContenant;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(business, typeof(CodeOnLineDAL)))
            {
                // This reference list of container formats is not filtered by domain. It is sorted
                // by label.
                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand("SELECT Code, Libelle FROM GCGestCom.PDTCodeOnLineFormatContenant ORDER BY Libelle"))
                {
                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            CodeOnLineFormatContenant formatContenant = new CodeOnLineFormatContenant();
                            // The static DataReaderHelper form reads the same string columns that
                            // other methods read through the extension syntax.
                            formatContenant.Code = DataReaderHelper.GetStringValue(dataReader, "Code");
                            formatContenant.Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle");
                            listeFormatContenant.Add(formatContenant);
                        }
                    }
                }

                if (business.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Fonction retournant les consitionnement de CodeOnLine depuis table
        /// </summary>
        /// <returns>BusinessResult des correspondances de condi</returns>
        public static BusinessResult<List<CodeOnLineCorrespondanceConditionnement>> ChargerCorrespondanceConditionnement()
        {
            BusinessResult<List<CodeOnLineCorrespondanceConditionnement>> business = new BusinessResult<List<CodeOnLineCorrespondanceConditionnement>>();
            // Value starts as an empty list, so a domain with no mappings gives an empty list, not
            // null.
            business.Value = new List<CodeOnLineCorrespondanceConditionnement>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(business, typeof(CodeOnLineDAL)))
            {
                StringBuilder conditionnementQuery = new StringBuilder();
                // The same mapping rows that ChargerCodeOnline reads, but without needing a
                // parameter row for the domain first.
                conditionnementQuery.AppendLine("SELECT PDTCodeOnLineFormatContenantCode, ProduitId ");
                conditionnementQuery.AppendLine("FROM GCGestCom.ProduitPDTCodeOnLineFormatContenant ");
                conditionnementQuery.AppendLine("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(conditionnementQuery.ToString()))
                {
                    dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = dbCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // ProduitId fills ConditionnementIsaVigneId, the field that
                            // SauverCorrespondanceConditionnement writes back to ProduitId.
                            business.Value.Add(new CodeOnLineCorrespondanceConditionnement
                            {
                                ConditionnementIsaVigneId = dataReader.GetValue<Guid>("ProduitId"),
                                ConditionnementCodeOnLineCode = dataReader.GetStringValue("PDTCodeOnLineFormatContenantCode")
                            });
                        }
                    }
                }

                if (business.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Fonction pour supprimer les correspondances
        /// </summary>
        /// <param name="produitId">produitId du produit a supprimer</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerCorrespondanceProduitGS1(Guid produitId)
        {
            // One result tracks all four deletes, and each delete is checked before the next one
            // runs.
            BusinessResult business = new BusinessResult();

            // The session and the command share one scope. The two parameters are set once and
            // reused while CommandText changes between deletes.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(business, typeof(CodeOnLineDAL)))
            using (DataAccessCommand dbCommand = dataAccessSession.CreateSqlCommand(""))
            {
                // All four deletes are limited to the current domain and to this one product.
                dbCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                dbCommand.SetParam("PRODUITID", produitId);

                //Suppression de ProduitPDTCodeOnLineTeneurSucre 
                dbCommand.CommandText = "DELETE GcGestCom.ProduitPDTCodeOnLineTeneurSucre WHERE DomaineId=@DOMAINEID AND ProduitId=@PRODUITID";
                // Sugar-content codes are deleted first, then allergens, certifications and the
                // container-format mapping.
                dbCommand.ExecuteNonQuery();

                // On the first failure, the method returns at once, skipping the remaining deletes
                // and never calling Complete.
                if (!business.IsSuccess)
                {
                    return business;
                }

                //Suppression de ProduitPDTCodeOnLineAllergene 
                dbCommand.CommandText = "DELETE GcGestCom.ProduitPDTCodeOnLineAllergene WHERE DomaineId=@DOMAINEID AND ProduitId=@PRODUITID ";
                dbCommand.ExecuteNonQuery();

                if (!business.IsSuccess)
                {
                    return business;
                }

                //Suppression de ProduitPDTCodeOnLineCertification 
                dbCommand.CommandText = "DELETE GcGestCom.ProduitPDTCodeOnLineCertification WHERE DomaineId=@DOMAINEID AND ProduitId=@PRODUITID ";
                dbCommand.ExecuteNonQuery();

                if (!business.IsSuccess)
                {
                    return business;
                }

                //Suppression de ProduitPDTCodeOnLineFormatContenant 
                dbCommand.CommandText = "DELETE GcGestCom.ProduitPDTCodeOnLineFormatContenant WHERE DomaineId=@DOMAINEID AND ProduitId=@PRODUITID ";
                // This removes the row that SauverCorrespondanceConditionnement writes when this
                // product is used as a packaging product.
                dbCommand.ExecuteNonQuery();

                if (!business.IsSuccess)
                {
                    return business;
                }

                if (business.IsSuccess)
                {
                    // Complete is reached only after all four deletes have run and the result
                    // still reports success.
                    dataAccessSession.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// renseigner le produit code on line envoi
        /// </summary>
        /// <param name="dataReader">le datareader avec les infos</param>
        private static ProduitCodeOnLineEnvoi RenseignerProduitCodeOnLineEnvoi(IDataReader dataReader)
        {
            // The cuvée label is read once and used for both Nom and AncienNom.
            var cuvee = dataReader.GetStringValue("Cuvee");

            // Marque always takes the short label. Nom and AncienNom take the cuvée label when it
            // is non-empty, otherwise the short label. PaysDeProduction is a fixed string, the
            // same for every product. The allergen and certification objects start new, and the
            // later helpers set their flags. The remaining codes come straight from the joined
            // columns.
            ProduitCodeOnLineEnvoi produitCodeOnLineEnvoi = new ProduitCodeOnLineEnvoi
            {
                SynchronisationId = dataReader.GetGuidValue("ProduitId"),
                Marque = dataReader.GetStringValue("LibelleCourt"),
                AncienNom = !cuvee.IsNullOrEmpty() ? cuvee : dataReader.GetStringValue("LibelleCourt"),
                Nom = !cuvee.IsNullOrEmpty() ? cuvee : dataReader.GetStringValue("LibelleCourt"),
                CodeGPC = dataReader.GetStringValue("PDTCodeOnLineClassificationCode"),
                PaysDeProduction = "250",
                CouleurVin = dataReader.GetStringValue("PDTCodeOnLineCouleurVinCode"),
                Allergenes = new AllergenesCodeOnLine(),
                ContenanceEnSucre = dataReader.GetStringValue("PDTCodeOnLineTeneurSucreCode"),
                Certifications = new CertificationsCodeOnLine(),
                GIS = dataReader.GetStringValue("PDTCodeOnLineSigneIGCode"),
                Contenant = dataReader.GetStringValue("PDTCodeOnLineFormatContenantCode"),
                AOC = dataReader.GetStringValue("CodeCodeOnLine"),
                VolumeEnvoi = new List<VolumeCodeOnLine>(),
                Degree = dataReader.GetValue<double>("Degre")
            };

            int vintage;
            // The vintage text is parsed as an int. A missing vintage arrives as '-1', parses to
            // -1, and since -1 is not 9999, Vintage is set to -1. A non-numeric code leaves
            // Vintage unset.
            if (int.TryParse(dataReader.GetStringValue("Millesime"), out vintage) && vintage != 9999)
            {
                produitCodeOnLineEnvoi.Vintage = vintage;
            }

            // The packaging volume is multiplied by 100, so a stored 0.75 is sent as 75.
            decimal volume = dataReader.GetValue<decimal>("Volume") * 100;

            // The scaled value is sent with the centilitre unit code from
            // GestionComCst.CodeOnLine.
            VolumeCodeOnLine volumeProduit = new VolumeCodeOnLine
            {
                Unite = GestionComCst.CodeOnLine.CodeCentilitres,
                Volume = volume
            };

            // Each product gets exactly one volume entry, built from its packaging product.
            produitCodeOnLineEnvoi.VolumeEnvoi.Add(volumeProduit);

            return produitCodeOnLineEnvoi;
        }

        /// <summary>
        /// renseigner les allergenes
        /// </summary>
        /// <param name="codeAllergene">le code de l'allergene</param>
        /// <param name="produitCodeOnline">le produit a renseigner</param>
        private static void RenseignerAllergenes(string codeAllergene, ProduitCodeOnLineEnvoi produitCodeOnline)
        {
            // Only the three allergen codes named in GestionComCst.CodeOnLine are recognised, and
            // any other code changes nothing. Flags are only ever set to true, so several rows for
            // one product add up.
            if (Equals(codeAllergene, GestionComCst.CodeOnLine.CodeAllergeneAE))
            {
                produitCodeOnline.Allergenes.AE = true;
            }
            else if (Equals(codeAllergene, GestionComCst.CodeOnLine.CodeAllergeneAM))
            {
                produitCodeOnline.Allergenes.AM = true;
            }
            else if (Equals(codeAllergene, GestionComCst.CodeOnLine.CodeAllergeneAU))
            {
                produitCodeOnline.Allergenes.AU = true;
            }
        }

        /// <summary>
        /// renseigner les certifications
        /// </summary>
        /// <param name="codeCertification">le code de la certification</param>
        /// <param name="produitCodeOnline">le produit a rensigner</param>
        private static void RenseignerCertifications(string codeCertification, ProduitCodeOnLineEnvoi produitCodeOnline)
        {
            // Eleven certification codes are recognised, and a code that matches none of them is
            // ignored. As with allergens, flags are only set to true, so a product's certification
            // rows add up to the final set of flags.
            if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifAgriBiologique))
            {
                produitCodeOnline.Certifications.AgricultureBiologique = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifBiodyvin))
            {
                produitCodeOnline.Certifications.Biodyvin = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifDemeterLabel))
            {
                produitCodeOnline.Certifications.DemeterLabel = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifEcocertLabel))
            {
                produitCodeOnline.Certifications.EcocertCertificat = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifEuroFeuille))
            {
                produitCodeOnline.Certifications.EuroFeuille = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifHauteValeurEnvironnement))
            {
                produitCodeOnline.Certifications.HauteValeurEnvironnementale = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifNatureProgres))
            {
                produitCodeOnline.Certifications.NatureEtProgres = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifOrigineFranceGarantie))
            {
                produitCodeOnline.Certifications.OrgineFranceGarantie = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifTerraVitis))
            {
                produitCodeOnline.Certifications.TerraVitis = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifVinNaturel))
            {
                produitCodeOnline.Certifications.VinNaturel = true;
            }
            else if (Equals(codeCertification, GestionComCst.CodeOnLine.CertifViticultureDurable))
            {
                produitCodeOnline.Certifications.ViticultureDurable = true;
            }
        }
    }
}
