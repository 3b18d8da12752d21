/*
 * Reads the data behind a bottling ("mise en bouteille") printout, and reads and writes one
 * per-domain setting. Every query is filtered on the domain from GCService.RenvoyerDomaine and
 * runs in its own GCDataAccessSession tied to that method's result, and the session is completed
 * only when the result is still a success. ChargerDonneesMiseBouteille builds the header table and
 * then calls ChargerListeCuveMisesBt, which writes the vat codes into the header row's Cuve
 * column. ChargerDonneesLotBouteille returns detail lines whose MiseBtDetailId is the key that
 * ChargerDonneesMatiereSeche expects. ChargerChampsUnique returns the company and stock settings
 * as single values.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// DAL Impression Mises en bouteilles.
    /// </summary>
    public static class ImpressionMisesBtDAL
    {
        /// <summary>
        /// Charger les données d'une mise en bouteille.
        /// </summary>
        /// <param name="miseBouteilleId">La mise en bouteille id.</param>
        /// <returns>business result.</returns>
        public static BusinessResult<DataTable> ChargerDonneesMiseBouteille(Guid miseBouteilleId)
        {
            // Handed to the session below and filled with any error; Value is set only at the end,
            // once every step has succeeded.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                DataTable resultatSql = new DataTable();
                // The invariant culture keeps the table's sorting and formatting the same whatever
                // the client's culture.
                resultatSql.Locale = CultureInfo.InvariantCulture;
                StringBuilder sqlRequest = new StringBuilder();

                // PuUtilise is divided by the packaging product's volume, so a PuUtilise of 7.50
                // with a 0.75 volume gives a Prix of 10.
                sqlRequest.Append("SELECT M.Id AS MiseBtId, M.Dt, M.NrPiece AS Nr,O.NrOrdre AS NrOrdre, D.Code AS DepotCode, D.Nom AS DepotLib,DepotBt.Code AS DepotBtCode,DepotBt.Nom AS DepotBtLib, M.TiersId, ");
                sqlRequest.Append("P.Code AS ArticleVracCode, P.LibelleCourt AS ArticleVracLib, F.Code AS FamilleCode, F.LibelleCourt AS FamilleLib, ");
                sqlRequest.Append("Mille.Code AS Millesime, C.Libelle AS Chateau,M.VolUtilise AS Volume, L.NrLot AS Lot, ");
                sqlRequest.Append("(M.PuUtilise/CP.Volume) AS Prix, M.Degre, M.Commentaire AS Observations, ");
                // Cuve and the supplier columns are typed NULL placeholders; only Cuve is filled
                // in this class, from ChargerListeCuveMisesBt.
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS Cuve, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurCode, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurNom, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurTitre, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurPrenom ");
                sqlRequest.Append("FROM GCGestCom.MiseBt M ");
                sqlRequest.Append("INNER JOIN GCGestCom.Depot D ON M.DomaineId = D.DomaineId AND M.ProduitUtiliseDepotId = D.Id ");
                sqlRequest.Append("INNER JOIN GCGestCom.Depot DepotBt ON M.DomaineId = DepotBt.DomaineId AND M.ProduitObtenuDepotId = DepotBt.Id ");
                sqlRequest.Append("INNER JOIN GCGestCom.Produit P ON M.DomaineId = P.DomaineId AND M.ProduitId = P.Id ");
                sqlRequest.Append("INNER JOIN GCGestCom.FamPdt F ON P.DomaineId = F.DomaineId AND P.FamPdtId = F.Id ");
                // CP is a second alias of Produit, reached through the bulk article's
                // CondiProduitId; its Volume is the divisor for Prix.
                sqlRequest.Append("INNER JOIN GCGestCom.Produit CP ON M.DomaineId = CP.DomaineId AND P.CondiProduitId = CP.Id ");
                // Vintage, cuvee and lot are optional, so they use LEFT JOIN and come back NULL
                // when the bottling has none.
                sqlRequest.Append("LEFT JOIN GCComptaMat.Millesime Mille ON M.DomaineId = Mille.DomaineId AND M.MillesimeId = Mille.Id ");
                sqlRequest.Append("LEFT JOIN GCGestCom.Cuvee C ON M.DomaineId = C.DomaineId AND M.CuveeId = C.Id ");
                sqlRequest.Append("LEFT JOIN GCGestCom.Lot L ON M.DomaineId = L.DomaineId AND M.LotId= L.Id ");
                // The parentheses join the order link to its manufacturing order before the LEFT
                // JOIN, so NrOrdre is NULL when no order is linked. A bottling linked to several
                // orders yields one row per order.
                sqlRequest.Append("LEFT JOIN (GCGestCom.OrdreFabricationMiseBt OM ");
                sqlRequest.Append("INNER JOIN GCGestCom.OrdreFabrication O on OM.DomaineId = O.DomaineId AND OM.OrdreFabricationId = O.Id) ");
                sqlRequest.Append("ON M.DomaineId = OM.DomaineId AND M.Id = OM.MiseBtId ");
                sqlRequest.Append("WHERE M.DomaineId = @DOMAINEID AND M.Id = @MISEBOUTEILLEID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlRequest.ToString()))
                {
                    // Both parameters are needed because every join and the WHERE clause match on
                    // DomaineId as well as on the id.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MISEBOUTEILLEID", miseBouteilleId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The reader's rows are copied into a new table named "TableMisesBt",
                        // which replaces the empty table made above.
                        resultatSql = DataTableRules.ConvertDataReaderToDataTable(reader, "TableMisesBt");
                    }
                }

                // If the bottling is not found there is no row to fill, and the vat lookup is
                // skipped.
                if (resultatSql.Rows.Count > 0)
                {
                    // Only the first row receives the vat list. The merged result is checked next,
                    // so a failure in the lookup stops this session from completing and leaves
                    // Value unset.
                    result.Merge(ChargerListeCuveMisesBt(miseBouteilleId, resultatSql.Rows[0]));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = resultatSql;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger la liste des cuves d'une mises en bouteilles.
        /// </summary>
        /// <param name="miseBouteilleId">Id miseBouteille à décomposer.</param>
        /// <param name="ligne">Ligne de la mise en bouteille à compléter</param>
        /// <returns>Result de l'opération</returns>
        private static BusinessResult ChargerListeCuveMisesBt(Guid miseBouteilleId, DataRow ligne)
        {
            // Gets the vat codes through MiseBt, MiseBtDetail, the stock movement detail that
            // shares the detail's Id, and that detail's container links. It joins them with ";"
            // into the given row.
            BusinessResult result = new BusinessResult();
            // Stays empty when no container is linked, and the Cuve column is then left NULL.
            List<string> listeCuvesCode = new List<string>();

            // Opens its own session while the caller's session is still open.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                StringBuilder sqlRequest = new StringBuilder();
                sqlRequest.Append("select C.Code ");
                sqlRequest.Append("FROM GCGestCom.MiseBt M ");
                sqlRequest.Append("INNER JOIN GCGestCom.MiseBtDetail Md ON M.DomaineId = Md.DomaineId AND M.Id = MD.MiseBtId ");
                // The movement detail is matched on the same Id as the bottling detail line.
                sqlRequest.Append("INNER JOIN GCGestCom.MvtStockMetierDetail MvtM ON MvtM.DomaineId = Md.DomaineId AND MvtM.Id = Md.Id ");
                sqlRequest.Append("INNER JOIN GCGestCom.MvtStockMetierDetailContenant MvtC ON MvtM.DomaineId = MvtC.DomaineId AND MvtM.Id= MvtC.MvtStockMetierDetailId ");
                sqlRequest.Append("INNER JOIN Cuverie.Contenant C ON MvtC.DomaineId = C.DomaineId AND MvtC.ContenantId = C.Id ");
                sqlRequest.Append("WHERE M.DomaineId = @DOMAINEID AND M.Id = @MISEBOUTEILLEID ");
                // Grouping on the code returns each vat once even when several lines use it. With
                // no ORDER BY, the order of the codes is whatever the database returns.
                sqlRequest.Append("GROUP BY C.Code ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlRequest.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MISEBOUTEILLEID", miseBouteilleId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeCuvesCode.Add(reader.GetStringValue("Code"));
                        }
                    }
                }

                // The row is edited only after the query succeeds, so a failed read leaves the
                // caller's Cuve column untouched.
                if (result.IsSuccess)
                {
                    session.Complete();

                    if (!listeCuvesCode.IsEmpty())
                    {
                        ligne.BeginEdit();
                        // For example, the codes C1 and C3 become "C1;C3".
                        ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.Cuve] = string.Join(";", listeCuvesCode);
                        ligne.EndEdit();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les champs à traiter en 'Unique'.
        /// </summary>
        /// <param name="miseBouteilleId">La mise en bouteille id.</param>
        /// <returns>business result.</returns>
        public static BusinessResult<ImpressionMisesBtChampsUnique> ChargerChampsUnique(Guid miseBouteilleId)
        {
            BusinessResult<ImpressionMisesBtChampsUnique> result = new BusinessResult<ImpressionMisesBtChampsUnique>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                StringBuilder sqlRequest = new StringBuilder();
                // Returned with its default values when no row matches, because the fields are set
                // only inside reader.Read().
                ImpressionMisesBtChampsUnique résultat = new ImpressionMisesBtChampsUnique();

                // Reads the company's code and name and three stock settings; the two flags are
                // turned into yes/no codes below.
                sqlRequest.Append("SELECT S.Code AS CodeSociete, S.RaisonSociale AS NomSociete, P.ValorisationStock, P.GestStockTirBou AS GestionStockTiresBouches, P.UtilArtGererStockTirBou AS UtilArtGererStockTirBou ");
                sqlRequest.Append("FROM GCGestCom.MiseBt M ");
                sqlRequest.Append("INNER JOIN Commun.Societe S ON M.DomaineId = S.DomaineId AND M.SocieteId = S.Id ");
                // ParamStock is joined on the domain alone, so every ParamStock row of the domain
                // matches; only the first row read is used.
                sqlRequest.Append("INNER JOIN GCGestCom.ParamStock P ON M.DomaineId = P.DomaineId ");
                sqlRequest.Append("WHERE M.DomaineId = @DOMAINEID AND M.Id = @MISEBOUTEILLEID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlRequest.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MISEBOUTEILLEID", miseBouteilleId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            résultat.CodeSociete = reader.GetStringValue("CodeSociete");
                            résultat.NomSociete = reader.GetStringValue("NomSociete");
                            // Gives CODE_OUI only when GestionStockTiresBouches is true and
                            // UtilArtGererStockTirBou is false. True and true gives CODE_NON, and
                            // so does a false GestionStockTiresBouches.
                            if (reader.GetValue<bool>("GestionStockTiresBouches") && !reader.GetValue<bool>("UtilArtGererStockTirBou"))
                            {
                                résultat.GestionStockTiresBouches = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                résultat.GestionStockTiresBouches = CommonCst.CODE_NON;
                            }

                            // Turns the boolean stock valuation setting into the yes/no code.
                            if (reader.GetValue<bool>("ValorisationStock"))
                            {
                                résultat.ValorisationStock = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                résultat.ValorisationStock = CommonCst.CODE_NON;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = résultat;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les données d'une mise en bouteille.
        /// </summary>
        /// <param name="miseBouteilleId">La mise en bouteille id.</param>
        /// <returns>business result.</returns>
        public static BusinessResult<DataTable> ChargerDonneesLotBouteille(Guid miseBouteilleId)
        {
            // Returns one row per bottling detail line; its MiseBtDetailId is the key that
            // ChargerDonneesMatiereSeche takes.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                DataTable resultatSql = new DataTable();
                resultatSql.Locale = CultureInfo.InvariantCulture;
                StringBuilder sqlRequest = new StringBuilder();

                // Volume is the quantity times the packaging volume, so 1200 units at 0.75 give
                // 900.
                sqlRequest.Append("SELECT D.Id AS MiseBtDetailId, P.Code AS ArticleCode, P.LibelleCourt AS ArticleLib,D.Quantite, (D.Quantite * C.Volume) AS Volume, ");
                sqlRequest.Append("L.NrLot AS LotMise, D.PrixUnitaire AS Pu, C.Code AS ConditionnementCode, C.LibelleCourt AS ConditionnementLib, ");
                // PresenceMatiereSeche is 'O' when the line has at least one MiseBtFourniture row
                // and 'N' otherwise. DernierLot is always 'N' here.
                sqlRequest.Append("D.CodeContenant AS LotBt,(CASE WHEN F.Id is null THEN 'N' ELSE 'O' END) AS PresenceMatiereSeche, ");
                sqlRequest.Append("'N' AS DernierLot, msi.ContreEtiquette AS ContreEtiquette ");
                sqlRequest.Append("FROM GCGestCom.MiseBt M ");
                sqlRequest.Append("INNER JOIN GCGestCom.MiseBtDetail D ON M.DomaineId = D.DomaineId AND M.Id = D.MiseBtId ");
                sqlRequest.Append("INNER JOIN GCGestCom.Produit P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id ");
                sqlRequest.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = C.DomaineId AND D.CondiProduitId = C.Id ");
                sqlRequest.Append("LEFT JOIN GCGestCom.Lot L ON D.DomaineId = L.DomaineId AND D.LotId = L.Id ");
                // A line can have several supply rows, and this join repeats the line once per
                // row.
                sqlRequest.Append("LEFT JOIN GCGestCom.MiseBtFourniture F ON D.DomaineId = F.DomaineId AND D.Id = F.MiseBtDetailId ");
                sqlRequest.Append("LEFT JOIN GCGestCom.MvtStockInstruction msi ON msi.DomaineId = D.DomaineId AND msi.Id = D.MvtStockInstructionId ");
                sqlRequest.Append("WHERE M.DomaineId = @DOMAINEID AND M.Id = @MISEBOUTEILLEID ");
                // The GROUP BY lists every selected expression, so a line with three supply rows
                // comes back as one row with 'O' rather than three rows.
                sqlRequest.Append("GROUP BY D.Id, P.Code, P.LibelleCourt,D.Quantite, (D.Quantite * C.Volume),L.NrLot, D.PrixUnitaire, C.Code, C.LibelleCourt, ");
                sqlRequest.Append("D.CodeContenant,CASE WHEN F.Id is null THEN 'N' ELSE 'O' END, msi.ContreEtiquette");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlRequest.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MISEBOUTEILLEID", miseBouteilleId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The rows are copied into a table named "TableLotBt".
                        resultatSql = DataTableRules.ConvertDataReaderToDataTable(reader, "TableLotBt");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = resultatSql;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les données d'une matière sèche.
        /// </summary>
        /// <param name="miseBouteilleDetailId">miseBouteilleDetailId id.</param>
        /// <returns>business result.</returns>
        public static BusinessResult<DataTable> ChargerDonneesMatiereSeche(Guid miseBouteilleDetailId)
        {
            // Lists the dry goods recorded for one bottling detail line, keyed by a MiseBtDetailId
            // from ChargerDonneesLotBouteille.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                DataTable resultatSql = new DataTable();
                resultatSql.Locale = CultureInfo.InvariantCulture;
                StringBuilder sqlRequest = new StringBuilder();

                // Pu comes from the supply row's Pmpa column. The supplier columns are NULL
                // placeholders that are never filled here.
                sqlRequest.Append("SELECT P.Id AS ProduitId, P.Code AS ArticleCode, P.LibelleCourt AS ArticleLib, F.Quantite, F.Pmpa AS Pu, L.NrLot AS LotMise, D.Code AS DepotCode, D.Nom AS DepotLib, F.TiersId, ");
                // The stock unit label comes from Commun.RenvoyerLibelle, called with the unit's
                // ResourceId and the client's country and language ids.
                sqlRequest.Append("Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) AS UniteStock, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurCode, ");
                sqlRequest.Append("CAST (NULL AS VARCHAR) AS FournisseurNom ");
                sqlRequest.Append("FROM GCGestCom.MiseBtFourniture F ");
                sqlRequest.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = F.DomaineId AND P.Id = F.ProduitId ");
                sqlRequest.Append("INNER JOIN GCGestCom.Depot D ON F.DomaineId = D.DomaineId AND F.DepotId = D.Id ");
                // This join matches UniteStock on its Id alone, with no DomaineId condition.
                sqlRequest.Append("INNER JOIN GCGestCom.UniteStock U ON F.UniteStockId = U.Id ");
                // The lot is optional, so LotMise is NULL for supplies with no lot.
                sqlRequest.Append("LEFT JOIN GCGestCom.Lot L ON F.DomaineId = L.DomaineId AND F.LotId = L.Id ");
                sqlRequest.Append("WHERE F.DomaineId = @DOMAINEID AND F.MiseBtDetailId = @MISEBOUTEILLEDETAILID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlRequest.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MISEBOUTEILLEDETAILID", miseBouteilleDetailId);
                    // Supplies the values for @PAYSID and @LANGUEID used by the label function in
                    // the SELECT.
                    cmd.SetParam("PAYSId", GCService.RenvoyerPaysClient());
                    cmd.SetParam("LANGUEID", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The rows are copied into a table named "TableMatiereSeche".
                        resultatSql = DataTableRules.ConvertDataReaderToDataTable(reader, "TableMatiereSeche");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = resultatSql;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger le code de forme du format Datamatrix.
        /// </summary>
        /// <returns>Le code de forme</returns>
        internal static BusinessResult<string> ChargerCodeForme()
        {
            BusinessResult<string> result = new BusinessResult<string>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                // Stays empty when the domain has no ParamMiseBt row, so callers get an empty
                // string rather than null.
                string codeFormat = string.Empty;
                StringBuilder requeteSql = new StringBuilder();
                requeteSql.Append("SELECT CodeForme FROM GCGestCom.ParamMiseBt  ");
                requeteSql.Append("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read; the query is expected to return one row per
                        // domain.
                        if (reader.Read())
                        {
                            codeFormat = reader.GetStringValue("CodeForme");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    // Set only on success, so a failed read leaves Value unset rather than empty.
                    result.Value = codeFormat;
                }
            }

            return result;
        }

        /// <summary>
        /// Sauver le code de forme.
        /// </summary>
        /// <param name="codeForme">Le code de forme.</param>
        /// <returns>Résultat</returns>
        internal static BusinessResult SauverCodeForme(string codeForme)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionMisesBtDAL)))
            {
                StringBuilder requeteSql = new StringBuilder();
                // Only an UPDATE is issued, so a domain with no ParamMiseBt row is left unchanged,
                // and no row is created for it.
                requeteSql.Append("UPDATE GCGestCom.ParamMiseBt SET CodeForme=@CODEFORME ");
                requeteSql.Append("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODEFORME", codeForme);
                    // The count of affected rows is not checked, so an update that matches no row
                    // still reaches the IsSuccess check.
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // Completion depends on the result alone, so the update is treated as
                    // successful when no error was recorded during the command.
                    session.Complete();
                }
            }

            return result;
        }
    }
}
