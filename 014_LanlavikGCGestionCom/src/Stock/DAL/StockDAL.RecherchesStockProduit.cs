/*
 * Reads stock-related product data for the current domain from the GCGestCom tables. It can reload
 * cached product list entries, resolve a single product from its family, conditioning, vintage and
 * cuvée, and test whether matching stock exists. It can also sum physical quantities, list
 * distinct lot/product pairs and cut a stock consultation result into pages. Each method opens its
 * own GCDataAccessSession tied to a BusinessResult, binds the domain returned by
 * GCService.RenvoyerDomaine, reads the rows and calls Complete on the session only while that
 * result still reports success. No state is shared between the methods, so they can be called in
 * any order.
 */
using Lanlavik.Data;
using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {
        /// <summary>
        /// Permet de renvoyer la liste des produits de Stock partiellements alimenté
        /// </summary>
        public static List<ProduitListeRequeteCache> ChargerProduitStockListeRequeteCache(List<ProduitListeRequeteCache> listeACharger, BusinessResult businessResult)
        {
            // An empty input list gives null, not an empty list, so callers must handle null in
            // both this case and the no-row case below.
            if (listeACharger.Count == 0)
            {
                return null;
            }
            else
            {
                List<ProduitListeRequeteCache> requeteCache = new List<ProduitListeRequeteCache>();
                // The join on the @PDTIDS table parameter keeps only the requested Ids, and the
                // domain filter can drop more, so the result may hold fewer entries than the
                // input.
                string requete = @"SELECT Pdt.Id, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId FROM GCGestCom.Produit AS Pdt INNER JOIN @PDTIDS PDTIDS ON PDTIDS.Id = Pdt.Id " +
                                 " WHERE Pdt.DomaineId=@DOMAINEID";
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // Each cache entry must hold a Guid under the "Id" key, or the cast
                        // throws; those Ids fill the PDTIDS table joined in the query.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeACharger.Select(elementCache => (Guid)elementCache.CleTechnique["Id"]).ToList(), cmd, "PDTIDS", false);
                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ProduitListeRequeteCache infoRequeteCache = new ProduitListeRequeteCache();
                                infoRequeteCache.Entite = new GestionCom.Produits.ProduitListe();
                                // Only the simple columns selected above (Id, Code, LibelleCourt,
                                // TypeProduitId) are filled in.
                                AlimenterProduitStockListeSimple(reader, infoRequeteCache.Entite);
                                // The technical key is rebuilt from the freshly loaded entity
                                // rather than copied from the input entry.
                                infoRequeteCache.CleTechnique = EntityKey.Create(infoRequeteCache.Entite);
                                requeteCache.Add(infoRequeteCache);
                            }
                            reader.Close();
                        }
                    }
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                // An empty result is reported as null, in the same way as an empty input.
                return requeteCache.Count > 0 ? requeteCache : null;
            }
        }

        /// <summary>
        /// Rechercher du stock d'un produit unique suivant les paramètres
        /// </summary>
        public static Guid RechercherStockProduitUnique(ComptaMat.Parametre.VinAlc vinAlc, Guid condiId, Guid? millesimeId, Guid? CuveeId, BusinessResult gestionErreurs)
        {
            // Stays Guid.Empty unless exactly one product matches.
            Guid resultat = Guid.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(StockDAL)))
            {
                // TOP 2 is enough to tell one match from several: a second row means the criteria
                // are ambiguous.
                string requete =
                    "SELECT TOP 2 GCGestCom.Produit.Id " +

                    " FROM GCGestCom.Produit " +
                    " INNER JOIN GCGestCom.FamPdt " +
                    " ON GCGestCom.FamPdt.Id = GCGestCom.Produit.FamPdtId " +
                    " AND GCGestCom.FamPdt.DomaineId = GCGestCom.Produit.DomaineId " +

                    " WHERE (GCGestCom.FamPdt.Code=@CODE)" +
                    " AND (GCGestCom.Produit.DomaineId=@DOMAINEID)" +
                    " AND (GCGestCom.Produit.TypeProduitId = @TYPEPRODUITID " +
                    " OR GCGestCom.Produit.TypeProduitId = @TYPEPRODUITID2)" +
                    " AND  (GCGestCom.Produit.CondiProduitId = @CONDIPRODUITID)" +
                    " AND (GCGestCom.Produit.Visibilite <= @VISIBILITE)";

                // Vintage and cuvée filters are added only for a non-null, non-empty Guid;
                // otherwise every vintage or cuvée matches. The parameter block below must test
                // the same conditions so each added clause has its value.
                if (!GuidHelper.IsNullOrEmpty(millesimeId))
                {
                    requete += " AND (MillesimeId = @MILLESIMEID) ";
                }
                if (!GuidHelper.IsNullOrEmpty(CuveeId))
                {
                    requete += " AND (CuveeId = @CUVEEID) ";
                }

                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.FamPdt.Code.ParameterName, vinAlc.Code));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.CondiProduitId.ParameterName, condiId));
                    // Both commercialisable and non-commercialisable product types are accepted
                    // through the two type parameters.
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, Produits.ProduitCst.TypeProduit.COMMERCIALISABLE));
                    // The "2" suffix builds the second type parameter name that the OR clause of
                    // the query uses.
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "2", Produits.ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    // Visibilite <= VISIBLE keeps only products whose visibility code is at most
                    // the visible level.
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.Visibilite.ParameterName, CommonCst.Visibilite.VISIBLE));
                    if (!GuidHelper.IsNullOrEmpty(millesimeId))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ComptaMat.Parametre.DAL.ParametresSQL.Millesime.MillesimeId.ParameterName, millesimeId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(CuveeId))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Cuvees.CuveesId.ParameterName, CuveeId));
                    }

                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A null Id column also gives Guid.Empty.
                            resultat = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty);
                            // A second row means several products match, so the result is reset.
                            // For example, two bottlings of the same wine with no vintage filter
                            // give Guid.Empty rather than an arbitrary one.
                            if (reader.Read())
                            {
                                resultat = Guid.Empty;
                            }
                        }
                        reader.Close();
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Vérification que les stocks compteurs existent et sont positifs
        /// </summary>
        public static BusinessResult<bool> ExisteProduitComVracAvecStock(ComptaMat.Parametre.VinAlc vinAlc, Guid? millesimeId)
        {
            // vinAlc must not be null, since its Id, Millesime flag and code drive the query.
            Requires.NotNull(vinAlc, "vinAlc");

            BusinessResult<bool> result = new BusinessResult<bool>
            {
                Value = false
            };

            System.Text.StringBuilder requete = new System.Text.StringBuilder();
            // TOP(1) 1 only tests for existence, so the reader gets at most one row and the values
            // read do not matter.
            requete.AppendLine("SELECT TOP(1) 1 FROM GCGestCom.Stock s");
            requete.AppendLine(" INNER JOIN GCGestCom.Produit p ON p.DomaineId = s.DomaineId AND p.Id = s.ProduitId");
            requete.AppendLine(" INNER JOIN GCGestCom.FamPdt fp ON fp.DomaineId = p.DomaineId AND fp.Id = p.FamPdtId");
            // The wine is reached through the product family (FamPdt.VinAlcId), not through a
            // column of the product.
            requete.AppendLine(" INNER JOIN GCComptaMat.VinAlc va ON va.DomaineId = fp.DomaineId AND va.Id = fp.VinAlcId");
            requete.AppendLine(" LEFT JOIN GCGestCom.Produit condi ON condi.DomaineId = p.DomaineId AND condi.Id = p.CondiProduitId");
            // Only commercialisable products with a positive physical quantity count. Because
            // condi.EstLoge = 0 is in the WHERE clause, a product with no conditioning product is
            // excluded despite the LEFT JOIN, since NULL never equals 0.
            requete.AppendLine(" WHERE s.DomaineId = @DOMAINEID AND va.Id = @VINALCID AND S.QuantitePhysique > 0 AND condi.EstLoge = 0 AND p.TypeProduitId = @TYPEPDTCOM");

            // The vintage filter applies only when the wine is vintage-tracked and an Id was
            // given; otherwise stock of every vintage counts.
            if (vinAlc.Millesime && millesimeId.HasValue)
            {
                requete.AppendLine(" AND p.MillesimeId = @MILLESIMEID");
            }

            #region Accès à la base de données

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(StockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlc.Id);
                    command.SetParam("TYPEPDTCOM", Produits.ProduitCst.TypeProduit.COMMERCIALISABLE);

                    // Must match the condition above, so the parameter exists exactly when its
                    // clause does.
                    if (vinAlc.Millesime && millesimeId.HasValue)
                    {
                        command.SetParam("MILLESIMEID", millesimeId.Value);
                    }

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Any row read means the stock exists; no row leaves the initial
                            // false.
                            result.Value = true;
                        }

                        reader.Close();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Vérification que des stocks existent pour un lot et produit.
        /// </summary>
        public static BusinessResult<bool> ExisterStockPourLotEtArtic(Guid lotId, Guid produitId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            System.Text.StringBuilder requete = new System.Text.StringBuilder();
            // IF EXISTS ... ELSE always returns one row holding 1 or 0, so the single Read below
            // covers both outcomes.
            requete.Append("IF EXISTS (SELECT Id FROM GcGestCom.Stock ");
            // QuantitePhysique <> 0 counts negative stock as well as positive.
            requete.Append("WHERE DomaineId = @DOMAINEID AND LotId = @LOTID AND ProduitId = @PRODUITID AND QuantitePhysique <> 0) ");
            requete.Append("SELECT 1 AS Result ELSE SELECT 0 As Result ");

            #region Accès à la base de données

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(StockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("LOTID", lotId);
                    command.SetParam("PRODUITID", produitId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Result is 1 when a stock line matches and 0 otherwise.
                            result.Value = reader.GetValue<int>("Result") == 1 ? true : false;
                        }
                        reader.Close();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion Accès à la base de données

            return result;
        }

        /// <summary>
        /// Quantite physique d'un article
        /// </summary>
        public static double DonnerQtPhysique(
            Guid societeId,
            Guid depotId,
            Guid produitId,
            Guid? condiProduitId,
            Guid? millesimeId,
            Guid? cuveeId,
            string etatFiscalLogeId,
            Guid? emplacementId,
            bool paramStockPhyBtParFisca,
            BusinessResult br)
        {
            double result = 0;
            // SUM adds up every stock line that matches the filters, for instance all lots and
            // locations of the product in the depot when the optional filters are absent.
            string requete = "SELECT SUM(QuantitePhysique) AS QuantitePhysique FROM GCGestCom.Stock WHERE ";
            requete += "DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID AND ProduitId=@PRODUITID ";

            // Each optional filter narrows the sum only when its value is a non-null, non-empty
            // Guid; each test is repeated when binding parameters and the two must stay in step.
            if (!GuidHelper.IsNullOrEmpty(condiProduitId))
            {
                requete += " AND CondiProduitId=@CONDIPRODUITID " ;
            }
            if (!GuidHelper.IsNullOrEmpty(millesimeId))
            {
                requete += " AND MillesimeId=@MILLESIMEID " ;
            }
            if (!GuidHelper.IsNullOrEmpty(cuveeId))
            {
                requete += " AND CuveeId=@CUVEEID " ;
            }
            // The fiscal state filter needs both the setting flag and a non-empty string; with the
            // flag off, stock in every fiscal state is added together.
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(etatFiscalLogeId))
            {
                requete += " AND EtatFiscalLogeId=@ETATFISCALLOGEID";
            }
            if (!GuidHelper.IsNullOrEmpty(emplacementId))
            {
                requete += " AND EmplacementId=@EMPLACEMENTID " ;
            }

            #region Accès à la base de données

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(StockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    command.SetParam(Produits.DAL.ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    if (!GuidHelper.IsNullOrEmpty(condiProduitId))
                    {
                        command.SetParam(ParametresSQLStock.Stock.CondiProduitId.ParameterName, condiProduitId);
                    }
                    if (!GuidHelper.IsNullOrEmpty(millesimeId))
                    {
                        command.SetParam(ComptaMat.Parametre.DAL.ParametresSQL.Millesime.MillesimeId.ParameterName, millesimeId);
                    }
                    if (!GuidHelper.IsNullOrEmpty(cuveeId))
                    {
                        command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, cuveeId);
                    }
                    if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(etatFiscalLogeId))
                    {
                        command.SetParam(ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, etatFiscalLogeId);
                    }
                    if (!GuidHelper.IsNullOrEmpty(emplacementId))
                    {
                        // This parameter is added through Parameters.Add with SqlParameterHelper,
                        // while the others use SetParam.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, emplacementId));
                    }

                    // GetValueOrDefault gives 0 when the scalar result holds no value, such as
                    // when no stock line matches and SUM returns NULL.
                    result = command.ExecuteScalar().CommandResultAsDouble.GetValueOrDefault();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion Accès à la base de données

            return result;
        }

        /// <summary>
        /// Donne la liste du stock à partir d'une liste de produitId
        /// </summary>
        public static BusinessResult<List<Stock>> DonnerListeStockAvecListeProduitId(List<Guid> listeProduitId)
        {
            // The list must not be null; its Ids are sent as a table parameter carrying the domain
            // and each Guid.
            Requires.NotNull(listeProduitId, "listeProduitId");

            BusinessResult<List<Stock>> result = new BusinessResult<List<Stock>>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(StockDAL)))
            {
                // DISTINCT gives one row per lot and product pair, however many stock lines share
                // it.
                string requeteSelect = @" SELECT DISTINCT LotId, ProduitId 
                                    FROM GCGestCom.Stock S
                                    INNER JOIN @LISTEPRODUITID ListeProduitId ON ListeProduitId.DomainId = S.DomaineId AND ListeProduitId.Value = S.ProduitId
                                    WHERE S.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSelect))
                {
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeProduitId, "@LISTEPRODUITID", command);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        List<Stock> listeStock = new List<Stock>();
                        while (reader.Read())
                        {
                            Stock stock = new Stock();
                            stock.LotId = reader.GetGuidValue("LotId");
                            stock.ProduitId = reader.GetGuidValue("ProduitId");
                            // Each Stock object carries only LotId and ProduitId; its other
                            // properties are left unset.
                            listeStock.Add(stock);
                        }
                        // Set only after every row is read, so the value stays unset if the reader
                        // fails.
                        result.Value = listeStock;
                        reader.Close();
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
        /// Permet de renvoyer une liste de consultStockElement suivant les critères passés en paramètres
        /// </summary>
        public static List<ConsultStockElement> DonnerListeConsultStockElementSuivantCritere(ConsultStockRequete requete, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, BusinessResult businessResult)
        {
            // Sort criteria are finalised on the parameter object before the full query runs.
            ConsultStockRules.DonnerListeCriteresTriFinaux(parametre.CriteresTri);
            List<ConsultStockElement> resultat = null;
            autresPagesACharger = false;
            // The overload returns the full result set; paging is then done in memory by trimming
            // this list.
            resultat = DonnerListeConsultStockElementSuivantCritere(requete, parametre, out dtDerniereEcriture, businessResult);
            if (businessResult.IsSuccess)
            {
                if (resultat.Count > 0)
                {
                    // Drops the pages already shown. For example, with a page size of 50 and
                    // numDernierePageChargee = 2, the first 100 rows are removed, so the list must
                    // hold at least that many rows.
                    if (numDernierePageChargee != 0) // Ce n'est pas la première fois qu'on charge le contenu de cette colonne (l'utilisateur a scrollé)
                    {
                        resultat.RemoveRange(0, numDernierePageChargee * Nombre_Max_ConsultStockElement);
                    }
                    // Keeps one page and flags that more remain. Continuing the example, 130
                    // remaining rows are cut to 50 and autresPagesACharger becomes true; 40 rows
                    // would be kept whole and the flag would stay false.
                    if (resultat.Count > Nombre_Max_ConsultStockElement) // On a chargé davantage de rangées du résultat de la procédure qu'il n'y en a à afficher dans la grille
                    {
                        resultat.RemoveRange(Nombre_Max_ConsultStockElement, resultat.Count - Nombre_Max_ConsultStockElement);
                        autresPagesACharger = true;
                    }

                }
                return resultat;
            }
            else
            {
                // On failure null is returned, while autresPagesACharger keeps false and
                // dtDerniereEcriture holds whatever the overload set.
                return null;
            }
        }
    }
}
