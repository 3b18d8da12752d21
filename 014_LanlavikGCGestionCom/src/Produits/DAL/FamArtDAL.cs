/*
 * Reads and writes article family rows in GCGestCom.FamPdt, and every query is filtered on the
 * domain returned by GCService.RenvoyerDomaine. Each method opens a GCDataAccessSession tied to a
 * BusinessResult and calls Complete only when that result is still successful, so an error
 * recorded during the call leaves the session uncompleted. Sauver decides between ModifierFamArt
 * and AjouterFamArt, and each of those opens its own session nested inside the one Sauver opened.
 * Every method that builds FamArt objects from rows goes through AlimenterFamArt. The two
 * Champagne helpers load families whose VinAlc carries a Champagne appellation and find which
 * candidate families have no matching VinAlc combination yet, using a temporary table and an
 * EXCEPT query.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using static Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.GestionCom.Stock.DAL;
using static Lanlavik.GC.GestionCom.Stock.DAL.ParametresSQLStock;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    /// <summary>
    /// Classe d'accès aux données de la famille article
    /// </summary>
    public static class FamArtDAL
    {
        /// <summary>
        /// Supprimer une famille d'article.
        /// </summary>
        /// <param name="famArtId">id de la famille d'article à supprimer.</param>
        /// <param name="businessResult">résultat métier.</param>
        public static void Supprimer(Guid famArtId, BusinessResult businessResult)
        {
            // The delete is filtered on the domain as well as the Id. An Id from another domain,
            // or one that no longer exists, deletes nothing, and the affected-row count is not
            // checked, so nothing is reported either.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(
                    " DELETE FROM GCGestCom.FamPdt WHERE DomaineId=@DOMAINEID AND Id = @FAMPDTID "))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.SetParam(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famArtId);

                    dataCommand.ExecuteNonQuery();
                }

                // Complete is reached only when nothing has marked businessResult as failed. The
                // same gate closes every method of this class.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Sauver famille d'article.
        /// </summary>
        /// <param name="famArt">la famille d'article à sauver.</param>
        /// <param name="businessResult">résultat métier.</param>
        public static void Sauver(FamArt famArt, BusinessResult businessResult)
        {
            // This outer session wraps both the update attempt and the fallback insert, and each
            // of those opens its own session around its command.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                // An empty Id means the family has never been stored, so it goes straight to the
                // insert, which assigns a new Guid.
                if (famArt.Id.IsNullOrEmpty())
                {
                    AjouterFamArt(famArt, businessResult);
                }
                else if (!ModifierFamArt(famArt, businessResult) && businessResult.IsSuccess)
                {
                    // This is the fallback when the UPDATE touched no row. For example, Id G is
                    // supplied but no row with G exists in the current domain, so ModifierFamArt
                    // returns false. AjouterFamArt keeps G because it only generates an Id when
                    // the Id is empty, so the row is created under the caller's Id. The IsSuccess
                    // test stops an insert from following a failed update.
                    AjouterFamArt(famArt, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Modifier la famille d'article.
        /// </summary>
        /// <param name="famArt">la famille d'article à modifier.</param>
        /// <param name="businessResult">résultat métier.</param>
        /// <returns>True, s'il y a une ligne modifiée.</returns>
        private static bool ModifierFamArt(FamArt famArt, BusinessResult businessResult)
        {
            // This stays false unless the trailing SELECT @@ROWCOUNT reports at least one updated
            // row.
            bool nRecord = false;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                // The batch ends with SELECT @@ROWCOUNT, so the number of rows the UPDATE changed
                // comes back as a one-row result set named NBRECORD. EstFamilleVCI, LibSubst and
                // FamPdtVCIId are not in the SET list, so a save leaves them as stored. LibSubst
                // and FamPdtVCIId are changed only by MajLibSubst and MettreAJourFamPdtVCI.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(
                    " UPDATE GCGestCom.FamPdt SET UniteStockId=@UNITESTOCKID,  VinAlcId=@VINALCID, TypeFamPdtId=@TYPEFAMPDTID, Code=@CODE, LibelleCourt=@LIBCOURT,  StockDetailCuvee=@STOCKDETAILCUVEE, GestionUniteStock=@GESTIONUNITESTOCK, Fourniture=@FOURNITURE, StockDetailLot=@STOCKDETAILLOT,  LotObligatoire=@LOTOBLIGATOIRE, StockDetailLotVrac=@STOCKDETAILLOTVRAC, LotObligVrac=@LOTOBLIGVRAC, StockDetailLotTirBou=@STOCKDETAILLOTTIRBOU,  LotObligTirBou=@LOTOBLIGTIRBOU, Visibilite=@VISIBILITE " +
                    " WHERE (DomaineId=@DOMAINEID AND Id=@FAMPDTID) " +
                    " SELECT @@ROWCOUNT AS NBRECORD "))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famArt.Id));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, famArt.UniteStockId));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(VinAlc.VinAlcId.ParameterName, famArt.VinAlcId));
                    // TypeFamArt and UniteStockId are bound as the strings that AlimenterFamArt
                    // reads back with GetStringValue.
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeFamPdt.TypeFamPdtId.ParameterName, famArt.TypeFamArt));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.Code.ParameterName, famArt.Code));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LibCourt.ParameterName, famArt.Libelle));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailCuvee.ParameterName, famArt.StockDetailCuvee));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.GestionUniteStock.ParameterName, famArt.GestionUniteStock));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.Fourniture.ParameterName, famArt.Fourniture));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLot.ParameterName, famArt.StockDetailLot));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligatoire.ParameterName, famArt.LotObligatoire));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLotVrac.ParameterName, famArt.StockDetailLotVrac));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligVrac.ParameterName, famArt.LotObligatoireVrac));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLotTirBou.ParameterName, famArt.StockDetailTireBouche));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligTirBou.ParameterName, famArt.LotObligatoireTireBouche));
                    // Visibilite is converted by RenvoieParamVisibilite before binding.
                    // AlimenterFamArt reads it back with the matching LitDataReaderVisibilite, so
                    // the two conversions must stay in step.
                    dataCommand.SetParam(ParametresSQLCommun.Visibilite.ParameterName, LectureEtConversionDonnees.RenvoieParamVisibilite(famArt.Visibilite));

                    // ExecuteReader is used rather than ExecuteNonQuery because the batch returns
                    // the row count as a result set.
                    using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                    {
                        if (myDataReader.Read())
                        {
                            // The count is cast to int, the type SQL Server gives @@ROWCOUNT. A
                            // value of 0 means no row with this Id exists in the current domain,
                            // and Sauver then falls back to an insert.
                            nRecord = (int)myDataReader["NBRECORD"] > 0;
                        }
                        else
                        {
                            nRecord = false;
                        }
                    }
                }
                
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return nRecord;
        }

        /// <summary>
        /// Ajout famille d'article.
        /// </summary>
        /// <param name="famArt">la famille d'article à ajouter.</param>
        /// <param name="businessResult">résultat métier.</param>
        private static void AjouterFamArt(FamArt famArt, BusinessResult businessResult)
        {
            // This mutates the caller's object. After a new family is inserted, famArt.Id holds
            // the generated Guid, so the caller can refer to the new row.
            if (famArt.Id.IsNullOrEmpty())
            {
                famArt.Id = Guid.NewGuid();
            }

            using (var dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                // Unlike the UPDATE, the INSERT writes EstFamilleVCI. LibSubst and FamPdtVCIId are
                // not listed, so on a new row they are left to the table.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("INSERT INTO GCGestCom.FamPdt (Id, UniteStockId,  VinAlcId, TypeFamPdtId, DomaineId, Code, LibelleCourt,  StockDetailCuvee, GestionUniteStock, Fourniture, StockDetailLot,  LotObligatoire, StockDetailLotVrac, LotObligVrac, StockDetailLotTirBou,  LotObligTirBou, Visibilite, EstFamilleVCI ) VALUES (@FAMPDTID, @UNITESTOCKID, @VINALCID, @TYPEFAMPDTID, @DOMAINEID, @CODE,  @LIBCOURT, @STOCKDETAILCUVEE, @GESTIONUNITESTOCK, @FOURNITURE, @STOCKDETAILLOT,  @LOTOBLIGATOIRE, @STOCKDETAILLOTVRAC, @LOTOBLIGVRAC, @STOCKDETAILLOTTIRBOU,  @LOTOBLIGTIRBOU, @VISIBILITE, @ESTFAMILLEVCI )"))
                {
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famArt.Id));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, famArt.UniteStockId));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(VinAlc.VinAlcId.ParameterName, famArt.VinAlcId));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeFamPdt.TypeFamPdtId.ParameterName, famArt.TypeFamArt));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)GCService.RenvoyerDomaine()));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.Code.ParameterName, famArt.Code));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LibCourt.ParameterName, famArt.Libelle));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailCuvee.ParameterName, famArt.StockDetailCuvee));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.GestionUniteStock.ParameterName, famArt.GestionUniteStock));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.Fourniture.ParameterName, famArt.Fourniture));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLot.ParameterName, famArt.StockDetailLot));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligatoire.ParameterName, famArt.LotObligatoire));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLotVrac.ParameterName, famArt.StockDetailLotVrac));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligVrac.ParameterName, famArt.LotObligatoireVrac));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.StockDetailLotTirBou.ParameterName, famArt.StockDetailTireBouche));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LotObligTirBou.ParameterName, famArt.LotObligatoireTireBouche));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.EstFamilleVCI.ParameterName, famArt.EstFamilleVCI));
                    dataCommand.SetParam(ParametresSQLCommun.Visibilite.ParameterName, LectureEtConversionDonnees.RenvoieParamVisibilite(famArt.Visibilite));
                    dataCommand.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charger famille article par identifiant.
        /// </summary>
        /// <param name="famArtId">id de la famille d'article à charger.</param>
        /// <param name="businessResult">résultat métier.</param>
        /// <returns>une famille d'article.</returns>
        public static FamArt ChargerParId(Guid famArtId, BusinessResult businessResult)
        {
            // This remains null when no row matches, or when the query throws a SqlException that
            // is caught below.
            FamArt famArt = null;
            const string SQLSELECT =
                "SELECT Id, UniteStockId,  VinAlcId, TypeFamPdtId, DomaineId, Code, LibelleCourt,   StockDetailCuvee, GestionUniteStock, Fourniture, StockDetailLot,  LotObligatoire, StockDetailLotVrac, LotObligVrac, StockDetailLotTirBou,  LotObligTirBou, VinAlcId, Visibilite, LibSubst, FamPdtVCIId, EstFamilleVCI " +
                " FROM GCGestCom.FamPdt WHERE (DomaineId=@DOMAINEID AND Id = @FAMPDTID)";

            using (var dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(SQLSELECT))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // An empty Guid is sent as NULL. Because Id = NULL is not true under standard
                    // SQL null comparison, no row is read and null is returned rather than a row
                    // with an empty Id.
                    dataCommand.SetParam(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famArtId.IsNullOrEmpty() ? (Guid?)null : famArtId);

                    // This is the only method of the class with a catch. A SqlException is passed
                    // to GcSqlExceptionHandler.Analyze together with businessResult instead of
                    // propagating, so loops such as ChargerListeFamArt keep going with the next
                    // Id.
                    try
                    {
                        using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                        {
                            // Only the first row is used, and any further row is ignored.
                            if (myDataReader.Read())
                            {
                                famArt = new FamArt();
                                AlimenterFamArt(famArt, myDataReader);
                            }
                        }
                    }
                    catch (SqlException sqlException)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(FamArtDAL), sqlException, businessResult);
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return famArt;
        }

        /// <summary>
        /// Alimente les propriétés à partir d'un datareader.
        /// </summary>
        /// <param name="famArt">Famille sur laquelle on alimente les propriétés.</param>
        /// <param name="dataReader">DataAccessReader contenant les données à reporter sur la famille d'article.</param>
        private static void AlimenterFamArt(FamArt famArt, DataAccessReaderResult dataReader)
        {
            // Columns are read by name. Every SELECT that feeds this method must therefore include
            // each column read here. Selected columns that are not read, such as DomaineId and
            // FamPdtVCIId, and VinAlcId being listed twice in those SELECTs, have no effect on the
            // mapping.
            famArt.Id = dataReader.GetGuidValue("Id");
            famArt.Code = dataReader.GetStringValue("Code");
            famArt.Fourniture = dataReader.GetValue<bool>("Fourniture", false);
            famArt.GestionUniteStock = dataReader.GetValue<bool>("GestionUniteStock", false);
            famArt.Libelle = dataReader.GetStringValue("LibelleCourt");
            famArt.LotObligatoire = dataReader.GetValue<bool>("LotObligatoire", false);
            // Column names and property names differ for the TirBou and Vrac fields, for example
            // LotObligTirBou maps to LotObligatoireTireBouche and StockDetailLotTirBou maps to
            // StockDetailTireBouche. Renaming either side means editing this mapping, the UPDATE
            // and the INSERT together.
            famArt.LotObligatoireTireBouche = dataReader.GetValue<bool>("LotObligTirBou", false);
            famArt.LotObligatoireVrac = dataReader.GetValue<bool>("LotObligVrac", false);
            famArt.StockDetailCuvee = dataReader.GetValue<bool>("StockDetailCuvee", false);
            famArt.StockDetailLot = dataReader.GetValue<bool>("StockDetailLot", false);
            famArt.StockDetailLotVrac = dataReader.GetValue<bool>("StockDetailLotVrac", false);
            famArt.StockDetailTireBouche = dataReader.GetValue<bool>("StockDetailLotTirBou", false);
            famArt.TypeFamArt = dataReader.GetStringValue("TypeFamPdtId");
            famArt.UniteStockId = dataReader.GetStringValue("UniteStockId");
            // Only the key is set here. The VinAlc object that ControlerChangementMillesime and
            // DeterminerFamillesChampagneACreer read is not set by this mapping.
            famArt.VinAlcId = dataReader.GetGuidValue("VinAlcId");
            famArt.Visibilite = LectureEtConversionDonnees.LitDataReaderVisibilite(dataReader, "Visibilite", true);
            // LibSubst is read back here but is written only by MajLibSubst, never by Sauver.
            famArt.LibSubst = dataReader.GetStringValue("LibSubst");
            famArt.EstFamilleVCI = dataReader.GetValue<bool>("EstFamilleVCI", false);
        }

        /// <summary>
        /// Charger liste famille d'article par liste d'identifiant.
        /// </summary>
        /// <param name="listeFamArtId">les ids famille d'article à charger.</param>
        /// <param name="businessResult">résultat métier.</param>
        /// <returns>LA liste des familles d'article.</returns>
        public static List<FamArt> ChargerListeFamArt(List<Guid> listeFamArtId, BusinessResult businessResult)
        {
            // The result keeps the input order and is filled by one ChargerParId call per Id, each
            // in its own session, so n Ids cost n round trips. ChargerListeFamArtParId does the
            // same work in one query.
            var listeFamArt = new List<FamArt>();
            FamArt famArt;
            foreach (Guid famArtId in listeFamArtId)
            {
                // Ids with no row, including empty Guids that ChargerParId turns into NULL, are
                // skipped silently. Duplicate Ids give duplicate entries. The shared
                // businessResult collects any error while the loop carries on.
                famArt = ChargerParId(famArtId, businessResult);
                if (famArt != null)
                {
                    listeFamArt.Add(famArt);
                }
            }

            return listeFamArt;
        }

        /// <summary>
        /// Charger liste famille d'article.
        /// </summary>
        /// <param name="businessResult">résultat métier.</param>
        /// <returns>LA liste des familles d'article.</returns>
        public static List<FamArt> ChargerListeFamArt(BusinessResult businessResult)
        {
            // This loads every family of the current domain. The query has no ORDER BY, so the
            // list order is whatever the server returns.
            var listeFamArt = new List<FamArt>();
            const string SQLSELECT =
                "SELECT Id, UniteStockId,  VinAlcId, TypeFamPdtId, DomaineId, Code, LibelleCourt,   StockDetailCuvee, GestionUniteStock, Fourniture, StockDetailLot,  LotObligatoire, StockDetailLotVrac, LotObligVrac, StockDetailLotTirBou,  LotObligTirBou, VinAlcId, Visibilite, LibSubst, FamPdtVCIId, EstFamilleVCI" +
                " FROM GCGestCom.FamPdt WHERE(DomaineId = @DOMAINEID)";
            using (var dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(SQLSELECT))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                    {
                        while (myDataReader.Read())
                        {
                            var famArt = new FamArt();
                            AlimenterFamArt(famArt, myDataReader);

                            listeFamArt.Add(famArt);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return listeFamArt;
        }

        #region GestionProduit
        /// <summary>
        /// Contrôler le changement de millésime d'une famille.
        /// </summary>
        /// <param name="famille">La famille.</param>
        /// <param name="businessResult"><see cref="BusinessResult"/></param>
        internal static void ControlerChangementMillesime(FamArt famille, BusinessResult businessResult)
        {
            // Nothing is checked when the family or its VinAlc is missing. The caller must
            // populate VinAlc, since AlimenterFamArt does not set it.
            if (famille != null && famille.VinAlc != null)
            {
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
                {
                    string requetteSQL;
                    // Millesime holds the target state. When it is true, any commercialisable
                    // product of this family without a MillesimeId blocks the change. When it is
                    // false, any such product with a MillesimeId blocks it.
                    if (famille.VinAlc.Millesime)
                    {
                        // On vérifie la présence de produits affectés à la famille d'article
                        // Sans millésime => on passe en millésimé
                        requetteSQL = "SELECT TOP(1) Code FROM GCGestCom.Produit WHERE (DomaineId=@DOMAINEID) AND (MillesimeId IS NULL) AND (TypeProduitId=@TYPEPRODUITID) AND (FamPdtId = @FAMPDTID) ";
                    }
                    else
                    {
                        // On vérifie la présence de produits affectés à la famille d'article
                        // Avec millésime => on passe en non millésimé
                        requetteSQL = "SELECT TOP(1) Code FROM GCGestCom.Produit WHERE (DomaineId=@DOMAINEID) AND (FamPdtId=@FAMPDTID) AND (NOT MillesimeId IS NULL) AND (TypeProduitId=@TYPEPRODUITID) ";
                    }

                    using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(requetteSQL))
                    {
                        dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famille.Id));
                        // Only products of type ProduitCst.TypeProduit.COMMERCIALISABLE are
                        // considered, so products of any other type never block the change.
                        dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));

                        using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                        {
                            // TOP(1) limits the report to one offending product, identified by its
                            // Code, even when several exist.
                            if (myDataReader.Read())
                            {
                                // The message is chosen by the state of the blocking product. A
                                // family moving to non-vintage is blocked by a vintage product,
                                // which gives ModifImpossibeProduitAssocieMillesime; the reverse
                                // case gives ModifImpossibeProduitAssocieNonMillesime. In both
                                // cases the violation is attached to the Millesime property of the
                                // family's VinAlc child entity.
                                if (!famille.VinAlc.Millesime)
                                {
                                    businessResult.EntitiesRef[famille].PropertiesRef["VinAlc"].EntityChildRef[famille.VinAlc].PropertiesRef["Millesime"].Violations.Add(
                                       BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible,
                                       BusinessViolationLevel.Error,
                                       BusinessErrorResComptaMat.VinAlc.ModifImpossibeProduitAssocieMillesime,
                                       (string)myDataReader["Code"]);
                                }
                                else
                                {
                                    businessResult.EntitiesRef[famille].PropertiesRef["VinAlc"].EntityChildRef[famille.VinAlc].PropertiesRef["Millesime"].Violations.Add(
                                       BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible,
                                       BusinessViolationLevel.Error,
                                       BusinessErrorResComptaMat.VinAlc.ModifImpossibeProduitAssocieNonMillesime,
                                       (string)myDataReader["Code"]);
                                }
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Met à jour le libellé de substitution.
        /// </summary>
        /// <param name="famArtId">Identifiant de la famille de l'article.</param>
        /// <param name="lib">Libellée de substitution.</param>
        /// <param name="br">Le résultat métier.</param>
        public static void MajLibSubst(Guid famArtId, string lib, BusinessResult br)
        {
            // Only LibSubst is changed. Sauver's UPDATE never touches this column, so a
            // substitution label survives later saves of the family.
            using (var dataAccessSession = new GCDataAccessSession(br, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(" UPDATE GCGestCom.FamPdt SET LibSubst=@LIBSUBST WHERE (DomaineId=@DOMAINEID) AND (Id=@FAMPDTID) "))
                {
                    // An Id with no row in the current domain updates nothing. The affected-row
                    // count is not read, so this is not reported.
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famArtId));
                    dataCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.LibSubst.ParameterName, lib));

                    dataCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }
        }

        /// <summary>
        /// Charger les familles d'articles en fonction de leur identifiant.
        /// </summary>
        /// <param name="famArtIds">Liste d'identifiant des familles d'articles.</param>
        /// <param name="br">Le résultat métier.</param>
        /// <returns>Liste des familles d'articles.</returns>
        public static List<FamArt> ChargerListeFamArtParId(List<Guid> famArtIds, BusinessResult br)
        {
            // A null list is rejected up front. An empty list returns an empty result without
            // opening a session or touching the database.
            Requires.NotNull(famArtIds, "famArtIds");
            var lFamArt = new List<FamArt>();

            if (famArtIds.Count > 0)
            {
                // The Ids travel as the table-valued parameter @IDS, whose rows carry DomainId and
                // Value. The join requires IDS.DomainId to equal F.DomaineId, and the WHERE
                // requires that to be the current domain. A row of @IDS therefore only matches
                // when its DomainId is the current domain. The query has no ORDER BY, so input
                // order is not kept, and Ids without a row produce no output.
                const string SQLSELECT =
                   "SELECT F.Id, F.UniteStockId,  F.VinAlcId, F.TypeFamPdtId, F.DomaineId, F.Code, F.LibelleCourt,   F.StockDetailCuvee, F.GestionUniteStock, F.Fourniture, F.StockDetailLot,  F.LotObligatoire, F.StockDetailLotVrac, F.LotObligVrac, F.StockDetailLotTirBou,  F.LotObligTirBou, F.VinAlcId, F.Visibilite, F.LibSubst, F.FamPdtVCIId, F.EstFamilleVCI " +
                   " FROM GCGestCom.FamPdt F " +
                   " INNER JOIN @IDS IDS ON IDS.DomainId = F.DomaineId AND IDS.Value = F.Id " +
                   " WHERE F.DomaineId=@DOMAINEID";

                using (var dataAccessSession = new GCDataAccessSession(br, typeof(FamArtDAL)))
                {
                    using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(SQLSELECT))
                    {
                        dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // SQLHelperGC fills @IDS from the Guid list. Rows it produces for any
                        // domain other than the current one are dropped by the join.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(famArtIds, "@IDS", dataCommand);

                        using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                        {
                            while (myDataReader.Read())
                            {
                                var famArt = new FamArt();
                                // Id is read here and then read again by AlimenterFamArt, which
                                // overwrites it from the same column.
                                famArt.Id = LectureEtConversionDonnees.LitDataReader(myDataReader, "Id", Guid.Empty);
                                AlimenterFamArt(famArt, myDataReader);

                                lFamArt.Add(famArt);
                            }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }

            return lFamArt;
        }

        
        /// <summary>
        /// Met à jour la famille d'article VCI pour la famille principale.
        /// </summary>
        /// <param name="famPdtPrincipaleId">Identifiant de la famille.</param>
        /// <param name="famPdtVCI">Identifiant de la famille VCI.</param>
        /// <returns><see cref="BusinessResult"/>.</returns>
        public static BusinessResult MettreAJourFamPdtVCI(Guid famPdtPrincipaleId, Guid? famPdtVCI)
        {
            // This method creates and returns its own BusinessResult instead of taking one.
            // Callers must inspect the returned value to learn whether the update succeeded.
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(FamArtDAL)))
            {
                // Only FamPdtVCIId changes. An Id with no row in the current domain updates
                // nothing, and that goes unreported because the affected-row count is not read.
                using (var command = session.CreateSqlCommand(" UPDATE GCGestCom.FamPdt SET FamPdtVCIId = @FAMPDTVCIID WHERE DomaineId = @DOMAINEID " +
                                                               " AND Id = @ID "))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FAMPDTVCIID", famPdtVCI);
                    command.SetParam("ID", famPdtPrincipaleId);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Charger la famille d'article en fonction de son code.
        /// </summary>
        /// <param name="code">Le code de la famille d'article.</param>
        /// <returns>Résulat métier typé contenant la famille d'article.</returns>
        public static BusinessResult<FamArt> ChargerParCode(string code)
        {
            // Value is a fresh FamArt before the query runs, so it is never null. When no row has
            // this Code in the current domain, the caller receives an unfilled FamArt and must
            // test its fields, for example Id, rather than test for null.
            var result = new BusinessResult<FamArt>();
            result.Value = new FamArt();
            const string SQLSELECT =
                "SELECT Id, UniteStockId,  VinAlcId, TypeFamPdtId, DomaineId, Code, LibelleCourt,   StockDetailCuvee, GestionUniteStock, Fourniture, StockDetailLot,  LotObligatoire, StockDetailLotVrac, LotObligVrac, StockDetailLotTirBou,  LotObligTirBou, VinAlcId, Visibilite, LibSubst, FamPdtVCIId, EstFamilleVCI " +
                " FROM GCGestCom.FamPdt WHERE (DomaineId=@DOMAINEID AND Code = @CODE)";

            using (var dataAccessSession = new GCDataAccessSession(result, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(SQLSELECT))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The Code comparison is done by the database, so case sensitivity follows the
                    // column's collation.
                    dataCommand.SetParam("@CODE", code);

                    using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                    {
                        // Only the first matching row is read. If several families in the domain
                        // share the Code, which one is returned depends on the order the server
                        // returns rows.
                        if (myDataReader.Read())
                        {
                            AlimenterFamArt(result.Value, myDataReader);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les familles d'articles de type VCI champenois.
        /// </summary>
        /// <returns>Les familles d'articles de type champenois VCI.</returns>
        public static BusinessResult<List<FamArt>> ChargerFamilleChampagne()
        {
            // Value starts as an empty list, so a domain with no matching family returns an empty,
            // non-null list.
            BusinessResult<List<FamArt>> result = new BusinessResult<List<FamArt>>();
            result.Value = new List<FamArt>();
            // A family qualifies through its VinAlc row, joined on both Id and domain, when that
            // row's InaoAppellationId equals either InaoAppellation.AOP_CHAMPAGNE or
            // InaoAppellation.AOP_CHAMPAGNE_VIN_BASE.
            const string BUSINESSRULE = "SELECT F.Id, F.UniteStockId,  F.VinAlcId, F.TypeFamPdtId, F.DomaineId, F.Code, F.LibelleCourt,   F.StockDetailCuvee, F.GestionUniteStock, F.Fourniture, F.StockDetailLot,  F.LotObligatoire, F.StockDetailLotVrac, F.LotObligVrac, F.StockDetailLotTirBou,  F.LotObligTirBou, F.VinAlcId, F.Visibilite, F.LibSubst, F.FamPdtVCIId, F.EstFamilleVCI " +
                                  " FROM GCGestCom.FamPdt F INNER JOIN GCComptaMat.VinAlc VA ON VA.Id = F.VinAlcId AND F.DomaineId = VA.DomaineId " +
                                  " WHERE F.DomaineId=@DOMAINEID AND (VA.InaoAppellationId = @APPELLATIONCHAMPAGNE OR VA.InaoAppellationId = @APPELLATIONCHAMPAGNEBASE)";

            using (var dataAccessSession = new GCDataAccessSession(result, typeof(FamArtDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(BUSINESSRULE))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.SetParam("@APPELLATIONCHAMPAGNE", InaoAppellation.AOP_CHAMPAGNE);
                    dataCommand.SetParam("@APPELLATIONCHAMPAGNEBASE", InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

                    using (DataAccessReaderResult myDataReader = dataCommand.ExecuteReader())
                    {
                        while (myDataReader.Read())
                        {
                            var famArt = new FamArt();
                            AlimenterFamArt(famArt, myDataReader);

                            result.Value.Add(famArt);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Dertermine les familles d'articles de type champenois à créer.
        /// </summary>
        /// <param name="listeFamilleChampagne">La liste des familles de type champenois.</param>
        /// <returns>La liste des familles à créer. </returns>
        public static BusinessResult<List<FamArt>> DeterminerFamillesChampagneACreer(List<FamArt> listeFamilleChampagne)
        {
            // Every family in the list must carry a VinAlc, because its fields are read for each
            // row inserted below. result.Value is assigned only on success and is not assigned
            // otherwise.
            Requires.NotNull(listeFamilleChampagne, "listeFamilleChampagne");
            BusinessResult<List<FamArt>> result = new BusinessResult<List<FamArt>>();
            List<FamArt> toutesLesFamilles = new List<FamArt>();
            using (var dataAccessSession = new GCDataAccessSession(result, typeof(FamArtDAL)))
            {
                // One command object is reused for the whole sequence, so every statement goes
                // through the same command. #tempVinAlc is a SQL Server temporary table scoped to
                // its connection, so the later statements depend on running on the connection that
                // created it.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // Création d'une table temporaire.
                    string squelSqlNext = " IF object_id('tempdb..#tempVinAlc') IS NOT NULL " +
                        " DROP TABLE #tempVinAlc " +
                        " SELECT " + string.Format(CultureInfo.InvariantCulture, "{0}.InaoProduitId, {0}.TypeVinAlcId, {0}.InaoAppellationId, {0}.InaoDenominationId, {0}.QualiteAlcId, {0}.EstReserve, {0}.EstMillesime", "VA") + " INTO #tempVinAlc " +
                        " FROM GCComptaMat.VinAlc VA " +
                        " WHERE 1 = 0 ";
                    // This drops any #tempVinAlc left over, then runs SELECT ... INTO with WHERE 1
                    // = 0. That copies the seven VinAlc column definitions into the temporary
                    // table without copying any row.
                    dataCommand.CommandText = squelSqlNext;
                    dataCommand.ExecuteNonQuery();

                    // Insertion dans la table temporaire.
                    squelSqlNext = "INSERT INTO #tempVinAlc VALUES("
                        + "@InaoProduitId,@TypeVinAlcId,@InaoAppelationId,@InaoDenominationId, @QualiteAlcId,@EstReserve, @Millesime) ";
                    // The INSERT names no columns, so its seven values must stay in the order of
                    // the SELECT list that created the table. Parameter names such as
                    // InaoAppelationId and Millesime differ from the column names; they only need
                    // to match the SetParam calls below.
                    dataCommand.CommandText = squelSqlNext;
                    foreach (FamArt individu in listeFamilleChampagne)
                    {
                       
                        // One INSERT runs per candidate. Candidates sharing the same combination
                        // are inserted as duplicate rows, which EXCEPT later collapses.
                        dataCommand.SetParam("InaoProduitId", individu.VinAlc.InaoProduitId);
                        dataCommand.SetParam("TypeVinAlcId", individu.VinAlc.TypeVinAlcId);
                        dataCommand.SetParam("InaoAppelationId", individu.VinAlc.InaoAppelationId);
                        dataCommand.SetParam("InaoDenominationId", individu.VinAlc.InaoDenominationId);
                        dataCommand.SetParam("QualiteAlcId", individu.VinAlc.QualiteAlcId);
                        dataCommand.SetParam("EstReserve", individu.VinAlc.EstReserve);
                        dataCommand.SetParam("Millesime", individu.VinAlc.Millesime);
                        dataCommand.ExecuteNonQuery();
                        // Parameters are cleared after each row so the next row starts from an
                        // empty set. This is also why the domain parameter is added only after the
                        // loop: set before it, it would be cleared.
                        dataCommand.ClearParams();
                    }
                    
                    // EXCEPT.
                    string squelSqlTemp = " SELECT " + string.Format(CultureInfo.InvariantCulture, "{0}.InaoProduitId, {0}.TypeVinAlcId, {0}.InaoAppellationId, {0}.InaoDenominationId, {0}.QualiteAlcId, {0}.EstReserve, {0}.EstMillesime", "tva") +
                     " FROM #tempVinAlc tva " +
                     " EXCEPT " +
                     " SELECT " + string.Format(CultureInfo.InvariantCulture, "{0}.InaoProduitId, {0}.TypeVinAlcId, {0}.InaoAppellationId, {0}.InaoDenominationId, {0}.QualiteAlcId, {0}.EstReserve, {0}.EstMillesime", "VA") +
                     " FROM GCGestCom.FamPdt fpdt " +
                     " INNER JOIN GCComptaMat.VinAlc VA ON fpdt.DomaineId = VA.DomaineId AND fpdt.VinAlcId = VA.Id " +
                     " WHERE fpdt.DomaineId = @DOMAINEID ";

                    // EXCEPT returns the distinct combinations present in the temporary table but
                    // absent from every family of the current domain. EXCEPT treats NULLs as
                    // equal, so a candidate with a NULL InaoDenominationId matches an existing
                    // family whose VinAlc is also NULL there. For example, candidates with
                    // combinations A, B and C, checked against existing families holding A and C,
                    // yield only B.
                    dataCommand.CommandText = squelSqlTemp;
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each returned combination is mapped back to the first candidate with
                            // equal values. The int? comparisons treat two nulls as equal, as
                            // EXCEPT does, and QualiteAlcId is compared ignoring case. Because
                            // EXCEPT returns each combination once, candidates that share a
                            // combination contribute only the first of them. First throws
                            // InvalidOperationException if no candidate matches.
                            toutesLesFamilles.Add(listeFamilleChampagne.First(f => f.VinAlc.InaoProduitId == reader.GetValue<int?>("InaoProduitId", null)
                                                                             && f.VinAlc.InaoAppelationId == reader.GetValue<int?>("InaoAppellationId", null)
                                                                             && f.VinAlc.InaoDenominationId == reader.GetValue<int?>("InaoDenominationId", null)
                                                                             && string.Equals(f.VinAlc.QualiteAlcId, reader.GetStringValue("QualiteAlcId"), StringComparison.OrdinalIgnoreCase)
                                                                             && f.VinAlc.TypeVinAlcId == reader.GetValue<int?>("TypeVinAlcId", null)
                                                                             && f.VinAlc.EstReserve == reader.GetValue<bool>("EstReserve")
                                                                             && f.VinAlc.Millesime == reader.GetValue<bool>("EstMillesime")));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The list is published only on success, so callers get either the complete
                    // set of families to create or no value at all.
                    result.Value = toutesLesFamilles;
                    dataAccessSession.Complete();
                }
            }

            return result;
        }
    }
}
