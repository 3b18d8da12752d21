using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Moulinette;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Provides methods for accessing stock data of containers and contents.
    /// </summary>
    public static class StockContenantDAL1270
    {
        /// <summary>
        /// Retrieves the total stock movement quantity for a specified container within a date range.
        /// </summary>
        /// <param name="contenantId">The identifier of the container.</param>
        /// <param name="dtMin">The minimum date of the range.</param>
        /// <param name="dtMax">The maximum date of the range.</param>
        /// <returns>A business result containing the total stock movement quantity.</returns>
        private static BusinessResult<Decimal> DonnerQuantiteMvtStockParContenantId(Guid contenantId, DateTime dtMin, DateTime dtMax)
        {
            BusinessResult<Decimal> result = new BusinessResult<Decimal>()
            {
                Value = Decimal.Zero
            };

            using (Connect connect = new Connect())
            {
                // Sorties count negative and everything else positive, so the sum is the net
                // volume over the range. Bottling is excluded. A purchase document counts only as
                // an incoming line with a negative volume. Contract work counts only as an
                // outgoing line. SUM yields NULL when no row matches.
                String myReq = "SELECT " +
                                    "SUM(CASE " +
                                            "WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdc.Volume " +
                                        "ELSE msdc.Volume " +
                                        "END) AS VolumeTotal " +
                                "FROM Cuverie.MvtStockDetailContenant msdc " +
                                    "INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=msdc.DomaineId) AND (msdet.Id=msdc.MvtStockDetailId) " +
                                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                                "WHERE " +
                                    "(msdc.DomaineId=@DOMAINEID) " +
                                    "AND (msdc.ContenantId=@CONTENANTID) " +
                                    "AND (msdet.Dt>=@DTMIN) " +
                                    "AND (msdet.Dt<@DTMAX) " +
                                    "AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                                    // on ne tient pas compte des natures suivantes (on extrait toutes les autres) :
                                    " AND (ms.MvtStockNatureId<>@NATUREEMBOUID) " + // pas mise en bouteille
                                    " AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " + // pas doc d'achat à l'envers
                                    " AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID)) ";  // pas travail à facon en entrée (ou d'autres)

                using (SqlCommand cmd = connect.CreateSqlCommand(myReq))
                {
                    try
                    {
                        // The domain id scopes every table in the join. Each join also matches on
                        // DomaineId, so rows from another domain can never pair up.
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst1270.MvtStockSensCode.Sortie));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst1270.MvtStockSensCode.Entree));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", contenantId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                        // The upper bound is strict (Dt < @DTMAX) and goes through
                        // RetraiterDateMax, so the range is half-open. Keep the strict comparison
                        // if that helper changes, or the last day may be counted twice or dropped.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMAX", DateTimeHelper.RetraiterDateMax(dtMax)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst1270.EtatSynchroMvtStock.Sync));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREEMBOUID", StockCst1270.MvtStockNatureCode.MiseEnBouteille));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst1270.MvtStockNatureCode.DocAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst1270.MvtStockNatureCode.TravailAFacon));

                        connect.Open();

                        using (SqlDataReader myReader = cmd.ExecuteReader())
                        {
                            if (myReader.Read())
                            {
                                // VolumeTotal is NULL when no movement matches. In that case the
                                // value stays at the initial zero instead of failing.
                                Decimal? quantiteRecuperee = myReader.GetNullableValue<Decimal>("VolumeTotal");
                                if (quantiteRecuperee.HasValue)
                                {
                                    result.Value += quantiteRecuperee.Value;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlex)
                    {
                        // SQL errors are recorded on the result rather than thrown. The caller
                        // must check IsSuccess, because Value may still be zero.
                        GcSqlExceptionHandler.Analyze(typeof(StockContenantDAL1270), sqlex, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the total stock movement quantity for a specified content (pile of barrels) within a date range.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <param name="dtMin">The minimum date of the range.</param>
        /// <param name="dtMax">The maximum date of the range.</param>
        /// <returns>A business result containing the total stock movement quantity.</returns>
        private static BusinessResult<Decimal> DonnerQuantiteMvtStockParContenuPileId(Guid contenuId, DateTime dtMin, DateTime dtMax)
        {
            BusinessResult<Decimal> result = new BusinessResult<Decimal>()
            {
                Value = Decimal.Zero
            };

            using (Connect connect = new Connect())
            {
                // This is the same net-volume rule as the container query, but it reads the
                // per-content detail table and filters on ContenuId. A pile of barrels is
                // therefore measured per content, not per container.
                String myReq = "SELECT SUM(CASE WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdc.Volume ELSE msdc.Volume END) AS VolumeTotal " +
                               "FROM Cuverie.MvtStockDetailContenu msdc " +
                                    "INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=msdc.DomaineId) AND (msdet.Id=msdc.MvtStockDetailId) " +
                                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                               "WHERE " +
                                    "(msdc.DomaineId=@DOMAINEID) " +
                                    "AND (msdc.ContenuId=@CONTENUID) " +
                                    "AND (msdet.Dt>=@DTMIN) " +
                                    "AND (msdet.Dt<@DTMAX) " +
                                    "AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                                    // on ne tient pas compte des natures suivantes (on extrait toutes les autres) :
                                    " AND (ms.MvtStockNatureId<>@NATUREEMBOUID) " + // pas mise en bouteille
                                    " AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " + // pas doc d'achat à l'envers
                                    " AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID)) ";  // pas travail à facon en entrée (ou d'autres)
                using (SqlCommand cmd = connect.CreateSqlCommand(myReq))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst1270.MvtStockSensCode.Sortie));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst1270.MvtStockSensCode.Entree));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENUID", contenuId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                        // This uses the same half-open date range as the container query.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMAX", DateTimeHelper.RetraiterDateMax(dtMax)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst1270.EtatSynchroMvtStock.Sync));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREEMBOUID", StockCst1270.MvtStockNatureCode.MiseEnBouteille));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst1270.MvtStockNatureCode.DocAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst1270.MvtStockNatureCode.TravailAFacon));

                        connect.Open();

                        using (SqlDataReader myReader = cmd.ExecuteReader())
                        {
                            if (myReader.Read())
                            {
                                Decimal? quantiteRecuperee = myReader.GetNullableValue<Decimal>("VolumeTotal");
                                if (quantiteRecuperee.HasValue)
                                {
                                    result.Value += quantiteRecuperee.Value;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(StockContenantDAL1270), sqlex, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the total stock movement quantity for specified lot and bottle condition identifiers within a date range.
        /// </summary>
        /// <param name="lotId">The identifier of the lot.</param>
        /// <param name="condiBtId">The identifier of the bottle condition.</param>
        /// <param name="dtMin">The minimum date of the range.</param>
        /// <param name="dtMax">The maximum date of the range.</param>
        /// <returns>A business result containing the total stock movement quantity.</returns>
        private static BusinessResult<Decimal> DonnerQuantiteMvtStockParLotIdEtCondiBtId(Guid lotId, Guid condiBtId, DateTime dtMin, DateTime dtMax)
        {
            BusinessResult<Decimal> result = new BusinessResult<Decimal>()
            {
                Value = Decimal.Zero
            };

            // Récupération des lots habillés issus du lot passé en paramètre et associés aux conditionnements des bouteilles et cela, dans tous les cas de figures :
            BusinessResult<HashSet<Guid>> ids = DonnerLotsHabillesParLotIdEtCondiBtId(lotId, condiBtId);
            result.Merge(ids);
            if (!result.IsSuccess)
            {
                return result;
            }
            // The source lot is added after the lookup, so the set is never empty and the
            // table-valued join always includes it. The HashSet keeps it from being listed twice
            // if it is also its own dressed lot.
            ids.Value.Add(lotId);

            using (Connect connect = new Connect())
            {
                // This sums msdet.Volume directly because bottle lots have no per-container detail
                // row. Only lines with the given conditioning are kept.
                String myReq = "SELECT SUM(CASE WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdet.Volume ELSE msdet.Volume END) AS VolumeTotal " +
                               "FROM  " +
                                    "GCGestCom.MvtStockDetail msdet " +
                                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                                    /* Inner join avec table de lots (déjà créée et remplie) + Lot de la cellule */
                                    "INNER JOIN @LOTIDS LOTIDS ON (LOTIDS.Id=msdet.LotId) " +
                               "WHERE " +
                                    "(msdet.DomaineId=@DOMAINEID) " +
                                    "AND (msdet.CondiProduitId=@CONDIBTID) " +
                                    "AND (msdet.Dt>=@DTMIN) " +
                                    "AND (msdet.Dt<@DTMAX) " +
                                    "AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                                    // on ne tient pas compte des natures suivantes (on extrait toutes les autres) :
                                    "AND (ms.MvtStockNatureId<>@NATUREMISEID) " +
                                    "AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " + // pas doc d'achat à l'envers
                                    "AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID)) ";  // pas travail à facon en entrée (ou d'autres)

                using (SqlCommand cmd = connect.CreateSqlCommand(myReq))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst1270.MvtStockSensCode.Sortie));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst1270.MvtStockSensCode.Entree));
                        // Insertion dans une temp table du type de table passé en paramètre puis jointure :
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(ids.Value.ToList(), cmd, "@LOTIDS", false);

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONDIBTID", condiBtId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMAX", DateTimeHelper.RetraiterDateMax(dtMax)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst1270.EtatSynchroMvtStock.Sync));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREMISEID", StockCst1270.MvtStockNatureCode.MiseEnBouteille));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst1270.MvtStockNatureCode.DocAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst1270.MvtStockNatureCode.TravailAFacon));

                        connect.Open();

                        using (SqlDataReader myReader = cmd.ExecuteReader())
                        {
                            if (myReader.Read())
                            {
                                Decimal? quantiteRecuperee = myReader.GetNullableValue<Decimal>("VolumeTotal");
                                if (quantiteRecuperee.HasValue)
                                {
                                    result.Value += quantiteRecuperee.Value;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(StockContenantDAL1270), sqlex, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the total stock movement quantity for a specified content within a date range.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <param name="dtMin">The minimum date of the range.</param>
        /// <param name="dtMax">The maximum date of the range.</param>
        /// <returns>A business result containing the total stock movement quantity.</returns>
        public static BusinessResult<Decimal> DonnerQuantiteMvtStockParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax)
        {
            BusinessResult<decimal> result = new BusinessResult<decimal>()
            {
                Value = Decimal.Zero
            };

            BusinessResult<Decimal> volumeInitial = ContenuDAL1270.DonnerQuantiteInitialeParContenuId(contenuId);
            result.Merge(volumeInitial);
            if (!result.IsSuccess)
            {
                return result;
            }
            // When the initial quantity is zero or negative, the method returns zero without
            // querying any movements.
            if (volumeInitial.Value <= Decimal.Zero)
            {
                // Il n'est jamais entré dans le contenant, soit volume originel negatif, issu d'un désoutillage
                return result;
            }

            /* Récupération du type de contenant, du type de bouteille et du lot associé au contenu */
            Guid? contenantId, condiBtId, lotId, pileBarriquesId;
            // Every id may be null. A content that has no row, or has no bottle lot or pile, falls
            // through to the later branches.
            var resDonneeContenu = DonnerIdentifiantsContenuPourCalculStockContenant(contenuId, out contenantId, out condiBtId, out lotId, out pileBarriquesId);
            result.Merge(resDonneeContenu);
            if (!result.IsSuccess)
            {
                return result;
            }

            /** Récupération de la date de passage d'un contenant dans contenant */
            bool issuDuDesoutillage;
            BusinessResult<DateTime?> dateDebutDescente = TraçabiliteDAL1270.DonnerDateDescendanceContenuDansUnContenant(contenuId, out issuDuDesoutillage);
            result.Merge(dateDebutDescente);
            if (!result.IsSuccess)
            {
                return result;
            }

            if (dateDebutDescente.Value.HasValue)
            {
                // The range is cut off the day before the content went down into its container.
                // For example, if the descent is on 10 March and dtMax is 31 March, dtMax becomes
                // 9 March. This does not apply to contents from a desoutillage or to piles of
                // barrels.
                if ((dateDebutDescente.Value.Value <= dtMax) && !issuDuDesoutillage && !pileBarriquesId.HasValue)
                {
                    // Si on utilise tout de même les mvts stock pour calculer la quantité, on ne remonte par plus loin que la date de descente ("et vice versa")
                    dtMax = dateDebutDescente.Value.Value.AddDays(-1);
                }
            }

            /* Appel à DonnerQuantiteMvtStockParLotIdEtCondiBtId() OU DonnerQuantiteMvtStockParContenuPileId() OU DonnerQuantiteMvtStockParContenantId() */
            if (condiBtId.HasValue && lotId.HasValue)
            {
                BusinessResult<Decimal> qte = DonnerQuantiteMvtStockParLotIdEtCondiBtId(lotId.Value, condiBtId.Value, dtMin, dtMax);
                result.Merge(qte);
                // The sub-result's value replaces the zero here. If the sub-query failed, its
                // error is already merged into the result.
                result.Value = qte.Value;
            }
            else if (pileBarriquesId.HasValue)
            {
                BusinessResult<Decimal> qte = DonnerQuantiteMvtStockParContenuPileId(contenuId, dtMin, dtMax);
                result.Merge(qte);
                result.Value = qte.Value;
            }
            else if (contenantId.HasValue)
            {
                BusinessResult<Decimal> qte = DonnerQuantiteMvtStockParContenantId(contenantId.Value, dtMin, dtMax);
                result.Merge(qte);
                result.Value = qte.Value;
            }

            return result;
        }

        /// <summary>
        /// Donne toutes les informations sur contenu permettant de calculer le stock du conteneur
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu dont on recherche les informations</param>
        /// <param name="contenantId">null ou identifiant du contenant si le contenu est dans un contenant ou non</param>
        /// <param name="condiBtId">null ou identifiant du conditionnement bouteilles si le contenu est une bouteille</param>
        /// <param name="lotId">null ou identifiant du lot bouteille si le contenu est une bouteille</param>
        /// <param name="pileBarriquesId">null ou identifiant de la pile de barriques si le contenant est une pile de barriques</param>
        /// <returns>Une BusinessResult indiquant l'état du traitement</returns>
        public static BusinessResult DonnerIdentifiantsContenuPourCalculStockContenant(Guid contenuId, out Guid? contenantId, out Guid? condiBtId, out Guid? lotId, out Guid? pileBarriquesId)
        {
            BusinessResult result = new BusinessResult();
            // The outputs are set to null before the query, so a missing row or an SQL error
            // leaves every one of them null.
            contenantId = null;
            condiBtId = null;
            lotId = null;
            pileBarriquesId = null;

            using (Connect connect = new Connect())
            {
                // The inner join on Contenant means a content with no container returns no row, so
                // all outputs stay null. The left joins leave CondiBtId, LotId and PileBarriquesId
                // null when the container is neither a bottle lot nor a pile.
                String myReq = "SELECT cu.ContenantId, lb.CondiBtId, lb.LotId, pb.ContenantId as PileBarriquesId "
                                + "FROM Cuverie.Contenu cu "
                                + "INNER JOIN Cuverie.Contenant cont ON (cont.DomaineId=cu.DomaineId) AND (cont.Id=cu.ContenantId) "
                                + "LEFT OUTER JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId=cont.DomaineId) AND (lb.ContenantId=cont.Id) "
                                + "LEFT OUTER JOIN Cuverie.PileBarriques pb ON (pb.DomaineId=cont.DomaineId) AND (pb.ContenantId=cont.Id) "
                                + "WHERE (cu.DomaineId=@DOMAINEID) AND (cu.Id=@CONTENUID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(myReq))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENUID", contenuId));
                        connect.Open();

                        using (SqlDataReader myReader = cmd.ExecuteReader())
                        {
                            // Only the first row is read. Several bottle lots or piles on one
                            // container would give several rows, and only the first one would be
                            // used.
                            if (myReader.Read())
                            {
                                contenantId = myReader.GetNullableValue<Guid>("ContenantId");
                                condiBtId = myReader.GetNullableValue<Guid>("CondiBtId");
                                lotId = myReader.GetNullableValue<Guid>("LotId");
                                pileBarriquesId = myReader.GetNullableValue<Guid>("PileBarriquesId");
                            }
                        }

                    }
                    catch (SqlException sqlex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(StockContenantDAL1270), sqlex, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the list of ids of the lots bottled with the bottle type passed as a parameter</summary>
        /// <remarks>Parcours de l'arbre des lots pour retrouver les lots hab issu de lotId ET dont conditionnement produit = condiBtId récupéré dans detail</remarks>
        /// <param name="lotId">The lot id</param>
        /// <param name="condiBtId">The condi product bottle id</param>
        /// <returns>Ids of the habilles lots (possibly empty)</returns>
        public static BusinessResult<HashSet<Guid>> DonnerLotsHabillesParLotIdEtCondiBtId(Guid lotId, Guid condiBtId)
        {
            BusinessResult<HashSet<Guid>> result = new BusinessResult<HashSet<Guid>>()
            {
                Value = new HashSet<Guid>()
            };

            using (Connect connect = new Connect())
            {
                // This reads one level of HabillageDetail only. Lots dressed from a lot that was
                // itself dressed are not followed.
                String myReq = "SELECT PdtHabilleLotId AS LotId " +
                               "FROM GCGestCom.HabillageDetail hd " +
                               "WHERE (hd.DomaineId=@DOMAINEID) " +
                                    "AND (hd.PdtUtiliseLotId=@LOTID) " +
                                    "AND (hd.CondiUtiliseProduitId=@CONDIBTID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(myReq))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@LOTID", lotId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONDIBTID", condiBtId));

                        connect.Open();

                        using (SqlDataReader myReader = cmd.ExecuteReader())
                        {
                            while (myReader.Read())
                            {
                                // Duplicate dressed lots collapse in the set.
                                result.Value.Add(myReader.GetValue<Guid>("LotId"));
                            }
                        }
                    }
                    catch (SqlException sqlex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(StockContenantDAL1270), sqlex, result);
                    }
                }
            }

            return result;
        }
    }
}
