/*
 * Loads the data behind the printout of one habillage and reads or updates its form code. Every
 * method opens a GCDataAccessSession tied to its own result object, runs one SQL command filtered
 * on the domain from GCService.RenvoyerDomaine(), and calls session.Complete() only when
 * result.IsSuccess is still true. ChargerChampsUnique returns header values, and
 * ChargerDonneesHabillage returns one row per detail line. That row's HabillageDetailId column is
 * D.Id, which ChargerDonneesMatiereSeche matches against HabillageFourniture.HabillageDetailId to
 * list the dry goods for that line. The methods are static and share no state between calls.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Classe qui représente les méthodes liées aux habillages
    /// </summary>
    public static class ImpressionHabillageDAL
    {
        /// <summary>
        /// Chargement des données uniques pour l'impression de l'habillage
        /// </summary>
        /// <param name="habillageId"> L'id de l'habillage</param>
        /// <returns>Retourne un résultat de méthode </returns>
        public static BusinessResult<ImpressionHabillageChampsUniques> ChargerChampsUnique(Guid habillageId)
        {
            // The same result object is handed to the session and tested afterwards through
            // IsSuccess, so it decides whether the session is completed and whether Value is
            // filled.
            BusinessResult<ImpressionHabillageChampsUniques> result = new BusinessResult<ImpressionHabillageChampsUniques>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionHabillageDAL)))
            {
                var sql = new StringBuilder();

                // Created before the query, so a successful call with no matching habillage still
                // returns an instance whose properties were never set, not null.
                var champsUnique = new ImpressionHabillageChampsUniques();             

                // ParamStock is joined on DomaineId alone, so its flags come from the domain's
                // stock settings rather than from the habillage itself.
                sql.Append("SELECT S.Code AS CodeSociete, S.RaisonSociale AS NomSociete, P.ValorisationStock, P.GestStockTirBou AS GestionStockTiresBouches, P.UtilArtGererStockTirBou AS UtilArtGererStockTirBou ");
                sql.Append("FROM GCGestCom.Habillage H ");
                sql.Append("INNER JOIN Commun.Societe S ON H.DomaineId = S.DomaineId AND H.SocieteId = S.Id ");
                sql.Append("INNER JOIN GCGestCom.ParamStock P ON H.DomaineId = P.DomaineId ");
                sql.Append("WHERE H.DomaineId = @DOMAINEID AND H.Id = @HABILLAGEID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("HABILLAGEID", habillageId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; any further rows produced by the joins are
                        // ignored.
                        if (dataReader.Read())
                        {
                            champsUnique.CodeSociete = dataReader.GetStringValue("CodeSociete");
                            champsUnique.NomSociete = dataReader.GetStringValue("NomSociete");
                            // The flag becomes CODE_OUI only when the domain manages stock for
                            // this case and UtilArtGererStockTirBou is off. For example,
                            // true/false gives CODE_OUI, true/true gives CODE_NON, and false with
                            // either value gives CODE_NON.
                            if(dataReader.GetValue<bool>("GestionStockTiresBouches") && !dataReader.GetValue<bool>("UtilArtGererStockTirBou"))
                            {
                                champsUnique.GestionStockTiresBouches = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                champsUnique.GestionStockTiresBouches = CommonCst.CODE_NON;                   
                            }

                            // The stored boolean is turned into the same yes/no code constants the
                            // report uses for the other flag.
                            if(dataReader.GetValue<bool>("ValorisationStock"))
                            {
                                champsUnique.ValorisationStock = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                champsUnique.ValorisationStock = CommonCst.CODE_NON;
                            }                               
                        }
                    }
                }

                // When the result has failed, the session is disposed without Complete and Value
                // keeps its default.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = champsUnique;
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des données sans le dosage pour l'impression de l'habillage
        /// </summary>
        /// <param name="habillageId"> L'id de l'habillage</param>
        /// <returns>Retourne un résultat de méthode </returns>
        public static BusinessResult<DataTable> ChargerDonneesHabillage(Guid habillageId)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionHabillageDAL)))
            {
                var dataTableHabillageSansDosageLine = new DataTable();
                // An invariant locale keeps the table's formatting and comparisons independent of
                // the machine culture.
                dataTableHabillageSansDosageLine.Locale = CultureInfo.InvariantCulture;

                var sql = new StringBuilder();

                // Produces one row per habillage detail line. The "Tb" columns describe the
                // product used, the "Article" columns the product dressed, and TbPu is always NULL
                // in this query.
                sql.Append("SELECT D.Id AS HabillageDetailId, H.Dt AS DtHabillage, H.NrPiece AS NrHabillage, O.NrOrdre,");
                sql.Append("H.Commentaire, D.PdtUtiliseProduitId,P.Code AS TbCode,P.LibelleCourt AS TbLib,D.QtUtilise AS TbQt, ");
                sql.Append("L.NrLot AS TbLot, CAST (NULL AS VARCHAR) AS TbPu,A.Code AS ArticleCode, A.LibelleCourt AS ArticleLib, ");
                sql.Append("D.QtHabille AS ArticleQt, LH.NrLot AS ArticleLot, D.PuHabille AS ArticlePu,Dep.Code AS DepotCode, ");
                // PresenceMatiereSeche is 'O' when at least one HabillageFourniture row exists for
                // the detail line. The LEFT JOIN on F repeats the line once per supply, so a line
                // with three supplies yields three joined rows that the GROUP BY folds back into
                // one.
                sql.Append("Dep.Nom AS DepotLib,(CASE WHEN F.Id is null THEN 'N' ELSE 'O' END) AS PresenceMatiereSeche, ");
                sql.Append("Condi.LibelleCourt AS TbCondiLib , Condi.Code AS TbCondiCode, Cuvee.Libelle AS TbChateau, Mille.Code AS TbMillesime ");
                sql.Append("FROM GCGestCom.Habillage H ");
                sql.Append("INNER JOIN GCGestCom.HabillageDetail D ON D.DomaineId = H.DomaineId AND D.HabillageId = H.Id ");
                sql.Append("INNER JOIN GCGestCom.Produit P ON D.DomaineId = P.DomaineId AND D.PdtUtiliseProduitId = P.Id ");
                sql.Append("INNER JOIN GCGestCom.Produit A ON D.DomaineId = A.DomaineId AND D.PdtHabilleProduitId = A.Id ");
                sql.Append("INNER JOIN GCGestCom.Depot Dep ON H.DomaineId = Dep.DomaineId AND H.DepotId =Dep.Id ");
                // LEFT JOINs keep the detail line when conditioning, cuvée, vintage or lots are
                // missing; their columns then come back NULL.
                sql.Append("LEFT JOIN GCGestCom.Produit Condi ON D.DomaineId = Condi.DomaineId AND D.CondiUtiliseProduitId =Condi.Id ");
                sql.Append("LEFT JOIN GCGestCom.Cuvee Cuvee ON D.DomaineId = Cuvee.DomaineId AND D.CuveeId = Cuvee.Id ");
                sql.Append("LEFT JOIN GCComptaMat.Millesime Mille ON D.DomaineId = Mille.DomaineId AND D.MillesimeId = Mille.Id ");
                sql.Append("LEFT JOIN GCGestCom.Lot L ON D.DomaineId = L.DomaineId AND D.PdtUtiliseLotId = L.Id ");
                sql.Append("LEFT JOIN GCGestCom.Lot LH ON D.DomaineId = LH.DomaineId AND D.PdtHabilleLotId= LH.Id ");
                // The bracketed join brings in an order number only when the link row has a
                // matching OrdreFabrication. An habillage linked to several orders produces one
                // row per order number, and O.NrOrdre is NULL when there is none.
                sql.Append("LEFT JOIN (GCGestCom.OrdreFabricationHabillage OH  ");
                sql.Append("INNER JOIN GCGestCom.OrdreFabrication O ON OH.DomaineId = O.DomaineId AND OH.OrdreFabricationId = O.Id) ");
                sql.Append("ON OH.DomaineId = H.DomaineId AND OH.HabillageId = H.Id ");
                sql.Append("LEFT JOIN GCGestCom.HabillageFourniture F ON D.DomaineId = F.DomaineId AND D.Id = F.HabillageDetailId ");
                sql.Append("WHERE H.DomaineId = @DOMAINEID AND H.Id = @HABILLAGEID ");
                // The GROUP BY lists every selected expression, including the CASE, so any column
                // added to the SELECT must be added here too or the query fails.
                sql.Append("GROUP BY D.Id, H.Dt, H.NrPiece, O.NrOrdre, H.Commentaire, D.PdtUtiliseProduitId,P.Code, P.LibelleCourt,D.QtUtilise, ");
                sql.Append("L.NrLot,A.Code, A.LibelleCourt, D.QtHabille, LH.NrLot, D.PuHabille, Dep.Code, Dep.Nom, ");
                sql.Append("(CASE WHEN F.Id is null THEN 'N' ELSE 'O' END), Condi.LibelleCourt, Condi.Code, Cuvee.Libelle, Mille.Code ");
                
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {                  
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("HABILLAGEID", habillageId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // The whole reader is turned into a table named "TableHabillage", and that
                        // table replaces the one created above and becomes the result value.
                        dataTableHabillageSansDosageLine = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableHabillage");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = dataTableHabillageSansDosageLine;
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des données matière sèche pour l'impression de l'habillage
        /// </summary>
        /// <param name="habillageDetailId"> l'id de le détail des lot de l'habillage</param>
        /// <returns>Retourne un résultat de méthode </returns>
        public static BusinessResult<DataTable> ChargerDonneesMatiereSeche(Guid habillageDetailId)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionHabillageDAL)))
            {
                var dataTableHabillageMatiereSecheLine = new DataTable();
                dataTableHabillageMatiereSecheLine.Locale = CultureInfo.InvariantCulture;

                var sql = new StringBuilder();

                // Lists the supplies recorded for a single detail line. FournisseurCode and
                // FournisseurNom are always NULL here, while TiersId is returned from the supply
                // row.
                sql.Append("SELECT P.Id AS ProduitId, P.Code AS ArticleCode, P.LibelleCourt AS ArticleLib, F.Quantite, F.Pmpa AS Pu, L.NrLot AS LotMise, D.Code AS DepotCode, D.Nom AS DepotLib, F.TiersId, ");
                // The stock unit label is resolved through Commun.RenvoyerLibelle from the unit's
                // resource id, using the client's country and language set below.
                sql.Append("Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) AS UniteStock, ");
                sql.Append("CAST (NULL AS VARCHAR) AS FournisseurCode, ");
                sql.Append("CAST (NULL AS VARCHAR) AS FournisseurNom ");             
                sql.Append("FROM GCGestCom.HabillageFourniture F ");
                sql.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = F.DomaineId AND P.Id = F.ProduitId ");
                sql.Append("INNER JOIN GCGestCom.Depot D ON F.DomaineId = D.DomaineId AND F.DepotId = D.Id ");
                sql.Append("INNER JOIN GCGestCom.UniteStock U ON F.UniteStockId = U.Id ");
                // LEFT JOIN keeps supplies that have no lot, with LotMise returned as NULL.
                sql.Append("LEFT JOIN GCGestCom.Lot L ON F.DomaineId = L.DomaineId AND F.LotId = L.Id ");
                sql.Append("WHERE F.DomaineId = @DOMAINEID AND F.HabillageDetailId = @HABILLAGEDETAILID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("HABILLAGEDETAILID", habillageDetailId);
                    // The country and language values feed the label function in the SELECT;
                    // without them the unit label cannot be resolved.
                    cmd.SetParam("PAYSId", GCService.RenvoyerPaysClient());
                    cmd.SetParam("LANGUEID", GCService.RenvoyerLangueClient());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Converted into a table named "TableMatiereSeche" that becomes the result
                        // value.
                        dataTableHabillageMatiereSecheLine = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableMatiereSeche");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = dataTableHabillageMatiereSecheLine;
                }
            }

            return result;
        }

        #region création préréglage
        /// <summary>
        /// Chargement du code forme pour l'impression de l'habillage
        /// </summary>
        /// <returns>Retourne un résultat de méthode </returns>
        internal static BusinessResult<string> ChargerCodeForme()
        {
            // Reads the form code stored in the domain's habillage settings.
            BusinessResult<string> result = new BusinessResult<string>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionHabillageDAL)))
            {
                // Stays empty when the domain has no ParamHabillage row, so a successful call can
                // return an empty string.
                string codeForme = string.Empty;
                var sql = new StringBuilder();

                sql.Append("SELECT CodeForme FROM GCGestCom.ParamHabillage  ");
                sql.Append("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is used if the domain has more than one settings row.
                        if (dataReader.Read())
                        {
                            codeForme = dataReader.GetStringValue("CodeForme");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = codeForme;
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde du code forme pour l'impression de l'habillage
        /// </summary>
        /// <param name="codeForme">Le code forme de l'habillage</param>
        /// <returns>Retourne un résultat de méthode </returns>
        internal static BusinessResult SauverCodeForme(string codeForme)
        {
            // Writes the form code back to the domain's habillage settings.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionHabillageDAL)))
            {
                var sql = new StringBuilder();

                // This is an UPDATE only. If the domain has no ParamHabillage row, nothing is
                // written and no row is created.
                sql.Append("UPDATE GCGestCom.ParamHabillage SET CodeForme=@CODEFORME ");
                sql.Append("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CODEFORME", codeForme);
                    // The number of affected rows is not checked, so an update that matched no row
                    // is not signalled in the result.
                    cmd.ExecuteNonQuery();                    
                }

                // Complete is called only on success, so a failed update is left uncommitted when
                // the session is disposed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
