/*
 * Builds the three data sets used to print a manufacturing order: the order header, the article
 * being produced with its company, depot and packaging details, and the list of supplied
 * components. Each public method opens its own GCDataAccessSession, runs a parameterized query
 * limited to the current domain and the given order id, and turns the reader into a DataTable.
 * Rows are then completed in code: header rows get the order's collaborator codes from a second
 * query, and article rows are overwritten with the base-wine supply line when the order has one.
 * The NULL or constant columns in the SELECTs give those later steps a typed column to write into.
 * Each method completes its session and sets the returned Value only while its BusinessResult is
 * still successful.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Contient les méthodes liées aux opérations SQL liées au document ImpressionOdrFab
    /// </summary>
    public static class ImpressionOrdreFabricationDAL
    {
        /// <summary>
        /// Methode qui renvoi les données de l'ordre de fabrication, on comble la dataTable d'enregistrement trouvé en base de données.
        /// </summary>
        /// <param name="ordreFabricationId">Le code de l'ordre de fabrication</param>
        /// <returns>La dataTable d'ordre remplis.</returns>
        public static BusinessResult<DataTable> ChargerDonneesOrdreFabrication(Guid ordreFabricationId)
        {
            // The same result object is given to the session and is later tested with IsSuccess
            // before the session is completed and before Value is set.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionOrdreFabricationDAL)))
            {
                DataTable dt = new DataTable();

                dt.Locale = CultureInfo.InvariantCulture;
                StringBuilder querySQL = new StringBuilder();
                
                querySQL.Append("SELECT O.Id AS OrdreFabricationId, O.Dt,O.NrOrdre AS Num, O.Observations AS Observations, ");
                // EstTermine 0 gives CODE_NON and any other value gives CODE_OUI; a NULL
                // EstTermine does not match WHEN 0, so it also falls into ELSE and prints
                // CODE_OUI. QuotedString turns each constant into an SQL literal.
                querySQL.Append("CASE O.EstTermine WHEN 0 THEN ");
                querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_NON));
                querySQL.Append(" ELSE ");
                querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_OUI));
                querySQL.Append(" END AS Termine, ");
                // Realise is CODE_OUI only when the state id is exactly 'REALI'; any other state,
                // or a NULL state, gives CODE_NON.
                querySQL.Append("CASE O.EtatOrdreFabricationId WHEN 'REALI' then ");
                querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_OUI));
                querySQL.Append(" ELSE ");
                querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_NON));
                querySQL.Append(" END AS Realise, ");
                // Empty Collaborateurs column created here so ChargerCollaborateurs has a string
                // column to fill for each row; it stays NULL when the order has no collaborators.
                querySQL.Append("CAST(Null AS varchar) AS Collaborateurs ");
                querySQL.Append("from GCGestCom.OrdreFabrication AS O ");
                querySQL.Append("WHERE O.DomaineId = @DOMAINEID AND O.Id= @OrdreFabricationId");

                using (DataAccessCommand command = session.CreateSqlCommand(querySQL.ToString()))
                {
                    // The domain id comes from GCService.RenvoyerDomaine, so only rows of the
                    // current domain are read; every query in this class adds the same filter.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.OrdreFabrication.OrdreFabricationId.ParameterName, ordreFabricationId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The table built from the reader, named TableOrdre, replaces the empty
                        // table created above.
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableOrdre");
                    }
                }
                
                // Success is tested at the top of each pass, so a failure merged from the previous
                // row returns at once, without setting Value and without completing the session. A
                // failure on the last row is caught by the IsSuccess tests after the loop instead.
                foreach (DataRow ligneDataTable in dt.Rows)
                {
                    if (result.IsSuccess == false)
                    {
                        return result;
                    }

                    // ChargerCollaborateurs writes the collaborator list straight into this row;
                    // only its success or failure comes back, and it is merged into the header
                    // result.
                    BusinessResult resultChargerCollab = ChargerCollaborateurs((Guid)ligneDataTable["OrdreFabricationId"],
                                                                                ligneDataTable);
                    result.Merge(resultChargerCollab);
                }

                // On any failure the caller gets the result without a Value, so it must check
                // IsSuccess before using the table.
                if (result.IsSuccess)
                {
                    result.Value = dt;
                }

                //On "valide" la transaction.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

       

        /// <summary>
        /// Overwrites the family code and label columns of an article row with the base-wine
        /// product's code and label, puts that supply line's quantity in QtAFabrique, sets
        /// PossedeVinBase to CODE_OUI and stores the EstLoge flag. QtAFabrique, PossedeVinBase and
        /// EstLoge are placeholder columns created by the ChargerDonneesArticle SELECT for this
        /// purpose.
        /// </summary>
        private static void RemplacerVinDeBase(DataRow ligneDataTable, string designationArticle, string codeArticle, double qt, string estLoge)
        {
            // BeginEdit and EndEdit wrap the five assignments so the row is changed as one edit.
            ligneDataTable.BeginEdit();
            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeFamilleArticle] = codeArticle;
            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibFamilleArticle] = designationArticle;
            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.QtAFabrique] = qt;
            // Replaces the 'N' default that the article SELECT puts in every row.
            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PossedeVinBase] = CommonCst.CODE_OUI;
            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.EstLoge] = estLoge;
            ligneDataTable.EndEdit();
        }
        /// <summary>
        /// Methode qui permet de charger les collaborateurs en fonction de l'ordre de fabrication saisie.
        /// </summary>
        /// <param name="ordreFabricationId">Le code de l'ordre de fabrication</param>
        /// <param name="ligneDataTable">La ligne dans laquelle récupèrer le collaborateur de l'ordre de fabrication</param>
        /// <returns>resultat, result c'est le reuslt.IsSucces.</returns>
        private static BusinessResult ChargerCollaborateurs(Guid ordreFabricationId, DataRow ligneDataTable)
        {
            // Collects the codes of the collaborators attached to the order, through the join
            // between the order's tiers and CFGIP.Collaborateur, and joins them with semicolons.
            // Example: codes AB then CD give "AB;CD;", trimmed to "AB;CD". With no match the row
            // is left untouched. There is no ORDER BY, so the order of the codes is whatever the
            // server returns.
            BusinessResult result = new BusinessResult();
            string collaborateur = string.Empty;
            StringBuilder querySQL = new StringBuilder();
            querySQL.Append("select C.Code AS Collaborateur from GCGestCom.OrdreFabricationCollaborateur AS O ");
            querySQL.Append("INNER JOIN CFGIP.Collaborateur C ON O.DomaineId = C.DomaineId AND O.TiersId=C.PersonnePhysiqueTiersId ");
            querySQL.Append(" WHERE O.DomaineId = @DOMAINEID AND O.OrdreFabricationId = @OrdreFabricationId");
            // This method opens its own session, distinct from the one held by
            // ChargerDonneesOrdreFabrication while it calls this method.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionOrdreFabricationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(querySQL.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.OrdreFabrication.OrdreFabricationId.ParameterName, ordreFabricationId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each code is followed by a separator, so the string always ends with
                            // one extra ';' once at least one row has been read.
                            collaborateur = collaborateur + reader.GetStringValue("Collaborateur") + ";";
                        }
                        if (!string.IsNullOrEmpty(collaborateur))
                        {
                            // The string is non-empty here, so Length - 1 is at least 0 and only
                            // the trailing separator is removed.
                            collaborateur = collaborateur.Substring(0, collaborateur.Length - 1);
                            ligneDataTable.BeginEdit();
                            ligneDataTable[ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Collaborateurs] = collaborateur;
                            ligneDataTable.EndEdit();
                        }
                    }
                }
                //On "valide" la transaction.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Methode qui renvoi les données de l'article, on comble la dataTable d'enregistrement trouvé en base de données.
        /// </summary>
        /// <param name="ordreFabricationId">Le code de l'ordre de fabrication</param>
        /// <returns>La dataTable d'article remplis.</returns>
        public static BusinessResult<DataTable> ChargerDonneesArticle(Guid ordreFabricationId)
        {
            // Every INNER JOIN must find a match (company, depot, product, family, conditioning,
            // company description and head-office address); if one is missing, the order yields no
            // row and the returned table is empty. The LEFT JOINs only leave their columns NULL.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionOrdreFabricationDAL)))
            {
                DataTable dt = new DataTable();

                dt.Locale = CultureInfo.InvariantCulture;
                StringBuilder querySQL = new StringBuilder();
                
                querySQL.Append("select P.Id AS ProduitId, O.SocieteId AS SocieteId, L.Id AS LotId, O.Id AS OrdreFabricationId, EFE.Code AS CodeSociete, EFE.RaisonSociale AS RaisonSociale, ");
                // CHAR(13)+CHAR(10) puts the address complement on its own line. A null complement
                // is left out together with its line break.
                querySQL.Append("Ad.Adresse + ISNULL(CHAR(13) + CHAR(10) + Ad.Complement, '') AS AdresseSociete, Ad.CodePostal AS CodePostalSociete, Ad.Commune AS VilleSociete, Ad.CountryId AS PaysSociete, D.Code AS CodeDepot, ");
                querySQL.Append("D.Nom AS NomDepot, E.Libelle AS LibEmplacement, P.Code AS CodeArticle, P.LibelleCourt AS LibArticle, F.Code AS CodeFamilleArticle, ");
                querySQL.Append("F.LibelleCourt AS LibFamilleArticle, Ca.Code AS CodeCondiArticle, Ca.LibelleCourt AS LibCondiArticle, Cu.Code AS CodeCuveeArticle, ");
                querySQL.Append("Cu.Libelle AS LibCuveeArticle, CuO.Code AS CodeCuveeOrdre, CuO.Libelle AS LibCuveeOrdre, Mo.Code AS MillesimeOrdre, ");
                querySQL.Append("Condi.Code AS CodeCondiOrdre, Condi.LibelleCourt AS LibCondiOrdre, Condi.Volume AS CentiCondiOrdre, Emb.Code AS CodeEmbOrdre, ");
                querySQL.Append("Emb.LibelleCourt AS LibEmbOrdre, Ea.Code AS CodeEmbArticle, Ea.LibelleCourt AS LibEmbArticle, M.Code AS MillesimeArticle, ");
                querySQL.Append("L.NrLot AS CodeLot, O.QtAFabriquer AS Qt, O.QtFabriquee AS QtFabriquee,Ins.Destination AS Destination, ");
                querySQL.Append("Ins.ContreEtiquette AS ContreEtiq,Com.InstructionVinVrac AS Instructions, Com.InstructionMatiereSeche AS InstructionsFourn, ");
                querySQL.Append("Com.InstructionCommentaire AS Commentaires, ");
                // Placeholder columns: QtAFabrique, PossedeVinBase and EstLoge may be overwritten
                // by RemplacerVinDeBase; NbCarton, DesignationLot, DesignationArticle and
                // NumFiscal are not filled in this class.
                querySQL.Append("CAST (NULL AS FLOAT) AS QtAFabrique,");
                querySQL.Append("CAST (NULL AS FLOAT) AS NbCarton ");
                querySQL.Append(",CAST (null AS varchar) AS DesignationLot ");
                querySQL.Append(",CAST (null AS varchar) AS DesignationArticle ");
                querySQL.Append(",CAST(null AS varchar) AS NumFiscal ");
                // 'N' is the default for an order without a base-wine supply line.
                querySQL.Append(", 'N' AS PossedeVinBase ");
                querySQL.Append(", CAST (null AS varchar) AS EstLoge ");

                querySQL.Append("from GCGestCom.OrdreFabrication AS O ");
                querySQL.Append("INNER JOIN Commun.VueEntrepriseFacturanteEdition AS EFE ON O.DomaineId = EFE.DomaineId AND O.SocieteId = EFE.Id ");
                querySQL.Append("INNER JOIN GCGestCom.Depot AS D ON O.DomaineId = D.DomaineId AND O.DepotId =D.Id ");
                querySQL.Append("INNER JOIN GCGestCom.Produit AS P ON O.DomaineId = P.DomaineId AND O.ProduitId = P.Id ");
                querySQL.Append("INNER JOIN GCGestCom.FamPdt AS F ON P.DomaineId = F.DomaineId AND P.FamPdtId = F.Id ");
                querySQL.Append("INNER JOIN GCGestCom.Produit AS Condi ON O.DomaineId = Condi.DomaineId AND O.ConditionnementId = Condi.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.OrdreFabricationCommentaires AS Com ON O.DomaineId = Com.DomaineId AND O.Id = Com.OrdreFabricationId ");
                querySQL.Append("LEFT JOIN GCGestCom.Produit AS Ca ON P.DomaineId = Ca.DomaineId AND P.CondiProduitId = Ca.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Cuvee AS Cu ON P.DomaineId = Cu.DomaineId AND P.CuveeId = Cu.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Cuvee AS CuO ON O.DomaineId = CuO.DomaineId AND O.CuveeId = CuO.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Lot AS L ON O.DomaineId = L.DomaineId AND O.LotId = L.Id ");
                // Ea follows a second level of conditioning: the conditioning product's own
                // CondiProduitId. When Ca is NULL, Ea is NULL too.
                querySQL.Append("LEFT JOIN GCGestCom.Produit AS Ea ON Ca.DomaineId = Ea.DomaineId AND Ca.CondiProduitId = Ea.Id ");
                querySQL.Append("LEFT JOIN GCComptaMat.Millesime AS M ON P.DomaineId = M.DomaineId AND P.MillesimeId = M.Id ");
                querySQL.Append("LEFT JOIN GCComptaMat.Millesime AS Mo ON O.DomaineId = Mo.DomaineId AND O.MillesimeId = Mo.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Produit AS Emb ON O.DomaineId = Emb.DomaineId AND O.EmballageId = Emb.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Emplacement AS E ON O.DomaineId = E.DomaineId AND O.EmplacementId = E.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.MvtStockInstruction Ins ON Ins.DomaineId = O.DomaineId AND Ins.Id = O.MvtStockInstructionId ");
                querySQL.Append("INNER JOIN CFGIP.VueEntreprise ENT ON ENT.DomaineId = EFE.DomaineId AND ENT.TiersId = EFE.Id ");
                // Matching ADate to DerniereDescriptionADate keeps only the latest description of
                // the company, from which SiegeSocialId gives the head-office address.
                querySQL.Append("INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = ENT.DomaineId AND ED.EntrepriseTiersId = ENT.TiersId AND ED.ADate = ENT.DerniereDescriptionADate ");
                querySQL.Append("INNER JOIN CFGIP.VueAdresse AS Ad ON ED.DomaineId = Ad.DomaineId AND ED.SiegeSocialId = Ad.Id ");
                querySQL.Append("WHERE O.DomaineId = @DOMAINEID AND O.Id= @OrdreFabricationId");

                using (DataAccessCommand command = session.CreateSqlCommand(querySQL.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.OrdreFabrication.OrdreFabricationId.ParameterName, ordreFabricationId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableArticle");
                    }
                }

                // ExisteVinDansFourniture is called with the order id, not with a value from the
                // row, so each row receives the same base-wine data.
                foreach (DataRow ligneDataTable in dt.Rows)
                {
                    string design, codeArt;
                    double qt;
                    string estLoge;
                    BusinessResult<bool> resultatVinDeBase = ExisteVinDansFourniture(ordreFabricationId, out design, out codeArt, out qt, out estLoge);
                    result.Merge(resultatVinDeBase);
                    // A failure returns at once, without setting Value and without completing the
                    // session.
                    if (result.IsSuccess == false)
                    {
                        return result;
                    }

                    // The row is only changed when a base-wine supply line was found; otherwise it
                    // keeps the family of the produced article and PossedeVinBase 'N'.
                    if (resultatVinDeBase.Value)
                    {
                        RemplacerVinDeBase(ligneDataTable, design, codeArt, qt, estLoge);
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = dt;
                }

                //On "valide" la transaction.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Methode qui renvoi les données du composant, on comble la dataTable d'enregistrement trouvé en base de données.
        /// </summary>
        /// <param name="ordreFabricationId">Le code de l'ordre de fabrication</param>
        /// <returns>La dataTable de composants remplis.</returns>
        public static BusinessResult<DataTable> ChargerDonneesComposants(Guid ordreFabricationId)
        {
            // Lists the supply lines of the order except those whose product family has a
            // VinAlcId, which are the lines ExisteVinDansFourniture looks at. Because FamPdt is
            // LEFT JOINed, a product with no family row also has a NULL VinAlcId and is kept. Rows
            // are sorted by product code.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionOrdreFabricationDAL)))
            {
                DataTable dt = new DataTable();

                dt.Locale = CultureInfo.InvariantCulture;
                StringBuilder querySQL = new StringBuilder();

                querySQL.Append("SELECT P.Id AS ProduitId, F.TiersId AS TiersId,L.Id AS LotId, P.Code AS CodeArticle, P.LibelleCourt AS LibArticle, Fam.Code AS CodeFamilleArticle, ");
                querySQL.Append("Fam.LibelleCourt AS LibFamilleArticle, D.Code AS CodeDepot, D.Nom AS LibDepot, E.Libelle AS LibEmplacement, L.NrLot AS CodeLot, ");
                // The unit label is resolved by Commun.RenvoyerLibelle for the client's country
                // and language, passed as @PAYSID and @LANGUEID below.
                querySQL.Append("F.Qt AS Qt, F.QuantiteDispo AS QtDispo, U.Id AS CodeUnite, Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) AS LibUnite, ");
                // Supplier, lot label, designation and production-step columns are created empty;
                // nothing in this class fills them.
                querySQL.Append("CAST (NULL AS VARCHAR) AS CodeFournisseur, ");
                querySQL.Append("CAST (NULL AS VARCHAR) AS NomFournisseur, ");
                querySQL.Append("CAST (NULL AS VARCHAR) AS PrenomFournisseur, ");
                querySQL.Append("CAST (NULL AS VARCHAR) AS LibLot, ");
                querySQL.Append("CAST (NULL AS VARCHAR) AS DesignationArticle, ");
                querySQL.Append("CAST (NULL AS VARCHAR) AS EtapFabrication ");
                querySQL.Append("FROM GCGestCom.OrdreFabricationFourniture AS F ");
                querySQL.Append("INNER JOIN GCGestCom.Produit P ON F.DomaineId = P.DomaineId AND F.ProduitId = P.Id ");
                querySQL.Append("INNER JOIN GCGestCom.Depot D ON F.DomaineId = D.DomaineId AND F.DepotId = D.Id ");
                // UniteStock is joined on its id alone, with no domain condition, unlike the other
                // tables.
                querySQL.Append("INNER JOIN GCGestCom.UniteStock U ON F.UniteStockId = U.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.FamPdt Fam ON P.DomaineId = Fam.DomaineId AND P.FamPdtId = Fam.Id ");
                querySQL.Append("LEFT JOIN GCGestCom.Emplacement E ON F.DomaineId = E.DomaineId AND F.EmplacementId = E.Id  ");
                querySQL.Append("LEFT JOIN GCGestCom.Lot L ON F.DomaineId = L.DomaineId AND F.LotId = L.Id ");
                querySQL.Append("WHERE F.DomaineId = @DOMAINEID AND F.OrdreFabricationId= @OrdreFabricationId ");
                // This filter on a LEFT JOINed table drops every supply line whose family is
                // linked to a VinAlc row.
                querySQL.Append(" AND Fam.VinAlcId is null ");
                querySQL.Append(" ORDER BY P.Code ");
                using (DataAccessCommand command = session.CreateSqlCommand(querySQL.ToString()))
                {
                    // Country and language are set here because the unit label expression uses
                    // them; the query cannot run without these two parameters.
                    command.SetParam(Common.DAL.ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName
                        , Common.GCService.RenvoyerPaysClient());
                    command.SetParam(Common.DAL.ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName
                        , Common.GCService.RenvoyerLangueClient());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.OrdreFabrication.OrdreFabricationId.ParameterName, ordreFabricationId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        dt = DataTableRules.ConvertDataReaderToDataTable(reader, "TableComposant");
                    }
                }

                // With no matching supply lines the table is empty but still returned as a
                // success.
                if (result.IsSuccess)
                {
                    result.Value = dt;
                }

                //On "valide" la transaction.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Looks for a supply line of the order whose product family is linked to a
        /// GCComptaMat.VinAlc row, and returns true with its designation, code, quantity and
        /// EstLoge flag when one exists. The out values default to empty strings and 0 when none is
        /// found. Only the first row read is used; with several such lines and no ORDER BY, which
        /// one is returned is not fixed.
        /// </summary>
        private static BusinessResult<bool> ExisteVinDansFourniture(Guid ordreFabricationId, out string designationArticle, out string codeArticle, out double qt, out string estloge)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            bool existeVinDeBase = false;
            designationArticle = string.Empty;
            codeArticle = string.Empty;
            qt = 0.0;
            estloge = string.Empty;
            StringBuilder querySQL = new StringBuilder();
            querySQL.Append("SELECT F.Qt, P.Code AS CodeArticle, P.LibelleCourt AS DesignationArticle, ");
            // Conditioning is LEFT JOINed, so a product without conditioning has a NULL EstLoge;
            // NULL does not match WHEN 0 and gives CODE_OUI, while 0 gives CODE_NON.
            querySQL.Append("CASE Condi.EstLoge WHEN 0 THEN ");
            querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_NON));
            querySQL.Append(" ELSE ");
            querySQL.Append(StringHelperGc.QuotedString(CommonCst.CODE_OUI));
            querySQL.Append(" END AS EstLoge ");
            querySQL.Append("FROM GCGestCom.OrdreFabricationFourniture AS F ");
            querySQL.Append("INNER JOIN GCGestCom.Produit P ON F.DomaineId = P.DomaineId AND F.ProduitId = P.Id  ");
            querySQL.Append("LEFT JOIN GCGestCom.Produit Condi ON P.DomaineId = Condi.DomaineId AND P.CondiProduitId = Condi.Id ");
            querySQL.Append("INNER JOIN GCGestCom.FamPdt Fam ON P.DomaineId = Fam.DomaineId AND P.FamPdtId = Fam.Id ");
            // The INNER JOIN to VinAlc keeps only products whose family has a VinAlcId; these are
            // the lines ChargerDonneesComposants leaves out.
            querySQL.Append("INNER JOIN GCComptaMat.VinAlc V ON Fam.DomaineId = V.DomaineId AND Fam.VinAlcId = V.Id ");
            querySQL.Append("WHERE F.DomaineId = @DOMAINEID AND F.OrdreFabricationId= @OrdreFabricationId");
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionOrdreFabricationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(querySQL.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam(ParametresSQLStock.OrdreFabrication.OrdreFabricationId.ParameterName, ordreFabricationId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Reads one row at most; any further base-wine lines of the order are
                        // ignored.
                        if (reader.Read())
                        {
                            designationArticle = reader.GetStringValue("DesignationArticle");
                            codeArticle = reader.GetStringValue("CodeArticle");
                            qt = reader.GetValue<double>("Qt");
                            estloge = reader.GetStringValue("EstLoge");
                            existeVinDeBase = true;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Value is set after the session is closed and only on success; on failure it stays at
            // its default, and the caller returns before using the out values.
            if (result.IsSuccess)
            {
                result.Value = existeVinDeBase;
            }
            return result;
        }
    }
}
