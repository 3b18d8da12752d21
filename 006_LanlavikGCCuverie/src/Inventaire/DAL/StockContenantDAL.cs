/*
 * Computes the net stock movement volume of one contenu between two dates.
 * DonnerQuantiteMvtStockParContenuId is the entry point. It first requires a positive initial
 * quantity, then reads the contenu's contenant, lot, condi and pile identifiers. It may pull dtMax
 * back using a traceability date, and then hands off to one of three private summing queries: by
 * lot plus condi, by pile contenu, or by contenant. Every summing query signs exit volumes
 * negative and keeps only synchronised movements in the window [dtMin, adjusted dtMax). Each
 * method opens its own GCDataAccessSession bound to its BusinessResult and completes it only on
 * success. Failures travel upward through Merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using sc = Lanlavik.GC.Common;
using sd = Lanlavik.Data;
using sds = Lanlavik.Data.SqlClient;
using scdp = Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using scss = Lanlavik.GC.GestionCom.Stock.StockCst;

namespace Lanlavik.GC.Cuverie.Inventaire.DAL
{
    /// <summary>
    /// Classe d'accès aux données concernant le stock contenant.
    /// </summary>
    public static class StockContenantDAL
    {
        /// <summary>
        /// Donnes the quantité mvt stock par contenant id.
        /// </summary>
        /// <param name="contenantId">The contenant id.</param>
        /// <param name="dtMin">The dt min.</param>
        /// <param name="dtMax">The dt max.</param>
        /// <returns>Quantité de lines de MvtStock</returns>
        private static sd.BusinessResult<decimal> DonnerQuantiteMvtStockParContenantId(System.Guid contenantId, System.DateTime dtMin, System.DateTime dtMax)
        {
            // Value starts at zero because SUM over no matching rows yields NULL. The reader step
            // below then adds nothing, so an empty window returns 0.
            sd.BusinessResult<decimal> methodResult = new sd.BusinessResult<decimal>() { Value = decimal.Zero };
            // Volumes come from the per-contenant detail rows (msdc.Volume) and are signed by the
            // movement direction. For example, an entry of 30 and an exit of 50 give 30 - 50 =
            // -20. MiseEnBouteille movements are always excluded. DocAchat movements count only
            // when they are entries whose detail volume (msdet.Volume, not msdc.Volume) is
            // negative. TravailAFacon movements count only when they are exits.
            string strComm =
               // On cherche à exclure les mouvements des lots qui sont passées par des mvts astaff  :
               " SELECT SUM(CASE WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdc.Volume ELSE msdc.Volume END) AS VolumeTotal " +
                " FROM Cuverie.MvtStockDetailContenant msdc " +
                " INNER JOIN GCGestCom.MvtStockDetail msdet" +
                " ON (msdet.DomaineId=msdc.DomaineId)" +
                " AND (msdet.Id=msdc.MvtStockDetailId)" +
                " INNER JOIN GCGestCom.MvtStock ms " +
                " ON (ms.DomaineId=msdet.DomaineId)" +
                " AND (ms.Id=msdet.MvtStockId)" +
                " WHERE (msdc.DomaineId=@DOMAINEID)" +
                " AND (msdc.ContenantId=@CONTENANTID)" +
                " AND (msdet.Dt>=@DTMIN)" +
                " AND (msdet.Dt<@DTMAX)" +
                " AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                " AND (ms.MvtStockNatureId<>@NATUREEMBOUID)" +
                " AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0))" +
                " AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID))";

            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                {
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter(scdp.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Both direction codes are bound because the query uses Sortie for signing and
                    // for the TravailAFacon filter, and Entree for the DocAchat filter.
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", scss.MvtStockSensCode.Sortie));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", scss.MvtStockSensCode.Entree));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@CONTENANTID", contenantId));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                    // dtMin is an inclusive bound. dtMax is passed through RetraiterDateMax before
                    // it is used as the exclusive bound (msdet.Dt < @DTMAX), so callers pass the
                    // raw end date.
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMAX", sc.DateTimeHelper.RetraiterDateMax(dtMax)));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@ETATSYNCID", scss.EtatSynchroMvtStock.Sync));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@NATUREEMBOUID", scss.MvtStockNatureCode.MiseEnBouteille));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DOCACID", scss.MvtStockNatureCode.DocAchat));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@TRAVAILID", scss.MvtStockNatureCode.TravailAFacon));

                    // The aggregate yields a single row, whose VolumeTotal is NULL when nothing
                    // matches. In that case the zero initial value is kept.
                    using (var dar = cmd.ExecuteReader())
                        if (dar.Read())
                        {
                            decimal? val = sd.DataReaderHelper.GetNullableValue<decimal>(dar, "VolumeTotal");
                            if (val.HasValue)
                                methodResult.Value += val.Value;
                        }
                }
                // When the result carries an error the session is disposed without Complete, so
                // nothing done in it is committed.
                if (methodResult.IsSuccess)
                    session.Complete();
            }

            return methodResult;
        }

        /// <summary>
        /// Donnes the quantité mvt stock par contenu pile id.
        /// </summary>
        /// <param name="contenuId">The contenu id.</param>
        /// <param name="dtMin">The dt min.</param>
        /// <param name="dtMax">The dt max.</param>
        /// <returns>Quantité de lines de MvtStock</returns>
        private static sd.BusinessResult<decimal> DonnerQuantiteMvtStockParContenuPileId(System.Guid contenuId, System.DateTime dtMin, System.DateTime dtMax)
        {
            // Same computation as the contenant variant, but it reads
            // Cuverie.MvtStockDetailContenu filtered on the contenu id. The caller uses this path
            // when the contenu sits in a pile of barrels.
            sd.BusinessResult<decimal> methodResult = new sd.BusinessResult<decimal>() { Value = decimal.Zero };
            // Signing and nature filters are identical to the contenant query: exits are negative,
            // MiseEnBouteille is excluded, DocAchat counts only for negative entries and
            // TravailAFacon only for exits. Only the detail table and the id column differ, so a
            // change to one filter rule has to be made in all three summing queries.
            string strComm =
               // On cherche à exclure les mouvements des lots qui sont passées par des mvts astaff  :
               " SELECT SUM(CASE WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdc.Volume ELSE msdc.Volume END) AS VolumeTotal " +
                " FROM Cuverie.MvtStockDetailContenu msdc " +
                " INNER JOIN GCGestCom.MvtStockDetail msdet" +
                " ON (msdet.DomaineId=msdc.DomaineId)" +
                " AND (msdet.Id=msdc.MvtStockDetailId)" +
                " INNER JOIN GCGestCom.MvtStock ms" +
                " ON (ms.DomaineId=msdet.DomaineId)" +
                " AND (ms.Id=msdet.MvtStockId)" +
                " WHERE (msdc.DomaineId=@DOMAINEID)" +
                " AND (msdc.ContenuId=@CONTENUID)" +
                " AND (msdet.Dt>=@DTMIN)" +
                " AND (msdet.Dt<@DTMAX)" +
                " AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                " AND (ms.MvtStockNatureId<>@NATUREEMBOUID)" +
                " AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0))" +
                " AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID))";
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                {
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter(scdp.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", scss.MvtStockSensCode.Sortie));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", scss.MvtStockSensCode.Entree));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@CONTENUID", contenuId));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                    // The upper date goes through RetraiterDateMax here too, keeping the three
                    // variants on the same window semantics.
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMAX", sc.DateTimeHelper.RetraiterDateMax(dtMax)));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@ETATSYNCID", scss.EtatSynchroMvtStock.Sync));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@NATUREEMBOUID", scss.MvtStockNatureCode.MiseEnBouteille));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DOCACID", scss.MvtStockNatureCode.DocAchat));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@TRAVAILID", scss.MvtStockNatureCode.TravailAFacon));

                    // SUM returns one row. A NULL total leaves Value at zero.
                    using (var dar = cmd.ExecuteReader())
                        if (dar.Read())
                        {
                            decimal? val = sd.DataReaderHelper.GetNullableValue<decimal>(dar, "VolumeTotal");
                            if (val.HasValue)
                                methodResult.Value += val.Value;
                        }
                }

                if (methodResult.IsSuccess)
                    session.Complete();
            }
            return methodResult;
        }
        /// <summary>
        /// Donnes the quantité mvt stock par lot id et condi BT id.
        /// </summary>
        /// <param name="lotId">The lot id.</param>
        /// <param name="condiBtId">The condi bt id.</param>
        /// <param name="dtMin">The dt min.</param>
        /// <param name="dtMax">The dt max.</param>
        /// <returns>Quantité de lines de MvtStock</returns>
        private static sd.BusinessResult<decimal> DonnerQuantiteMvtStockParLotIdEtCondiBtId(System.Guid lotId, System.Guid condiBtId, System.DateTime dtMin, System.DateTime dtMax)
        {
            // Sums volumes for a bottle lot and every lot listed as habillé from it with the same
            // condi. These volumes are taken directly from GCGestCom.MvtStockDetail rather than
            // from a contenant or contenu detail table.
            sd.BusinessResult<decimal> methodResult = new sd.BusinessResult<decimal>() { Value = decimal.Zero };
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                // The habillé lots are fetched inside this method's session. If that lookup fails,
                // Merge makes methodResult unsuccessful, the query is skipped and 0 is returned
                // without completing the session.
                var resultLotsHabilles = DonnerLotsHabillesParLotIdEtCondiBtId(lotId, condiBtId);
                methodResult.Merge(resultLotsHabilles);
                if (methodResult.IsSuccess)
                {
                    // The source lot is added to the set returned by the lookup. This way the
                    // query covers the lot itself plus its derived lots, and the HashSet keeps it
                    // from appearing twice if it is also listed as a derived lot.
                    resultLotsHabilles.Value.Add(lotId);
                    // @LOTIDS is a table-valued parameter joined on LotId, so only movements of
                    // the collected lots with CondiProduitId equal to condiBtId are summed. The
                    // exclusions match the other two summing queries, bound here under the name
                    // @NATUREMISEID.
                    string strComm =
                        // On cherche à exclure les mouvements des lots qui sont passées par des mvts astaff  :
                        " SELECT SUM(CASE WHEN msdet.MvtStockSensId=@MVTSTOCKSORTIEID THEN -msdet.Volume ELSE msdet.Volume END) AS VolumeTotal" +
                        " FROM GCGestCom.MvtStockDetail msdet " +
                        " INNER JOIN GCGestCom.MvtStock ms" +
                        " ON (ms.DomaineId=msdet.DomaineId)" +
                        " AND (ms.Id=msdet.MvtStockId)" +
                        " INNER JOIN @LOTIDS LOTIDS" +
                        " ON (LOTIDS.Id=msdet.LotId)" +
                        " WHERE (msdet.DomaineId=@DOMAINEID)" +
                        " AND (msdet.CondiProduitId=@CONDIBTID)" +
                        " AND (msdet.Dt>=@DTMIN)" +
                        " AND (msdet.Dt<@DTMAX)" +
                        " AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                       " AND (ms.MvtStockNatureId<>@NATUREMISEID)" +
                        " AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0))" +
                       " AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID)) ";
                    using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                    {
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter(scdp.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", scss.MvtStockSensCode.Sortie));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", scss.MvtStockSensCode.Entree));
                        // The collected lot ids are loaded into the @LOTIDS table parameter. The
                        // set always holds at least lotId, so the join never runs against an empty
                        // list.
                        sc.DAL.SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(resultLotsHabilles.Value.ToList(), cmd, "@LOTIDS", false);
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@CONDIBTID", condiBtId));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DTMAX", sc.DateTimeHelper.RetraiterDateMax(dtMax)));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@ETATSYNCID", scss.EtatSynchroMvtStock.Sync));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@NATUREMISEID", scss.MvtStockNatureCode.MiseEnBouteille));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@DOCACID", scss.MvtStockNatureCode.DocAchat));
                        cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@TRAVAILID", scss.MvtStockNatureCode.TravailAFacon));

                        // Single aggregate row. A NULL total when no movement matches leaves Value
                        // at zero.
                        using (var dar = cmd.ExecuteReader())
                            if (dar.Read())
                            {
                                decimal? val = sd.DataReaderHelper.GetNullableValue<decimal>(dar, "VolumeTotal");
                                if (val.HasValue)
                                    methodResult.Value += val.Value;
                            }
                    }
                }

                // Reached both after a successful query and after a failed lot lookup; only the
                // successful case commits.
                if (methodResult.IsSuccess)
                    session.Complete();
            }

            return methodResult;
        }


        /// <summary>
        /// Donnes the quantité mvt stock par contenu id.
        /// </summary>
        /// <param name="contenuId">The contenu id.</param>
        /// <param name="dtMin">The dt min.</param>
        /// <param name="dtMax">The dt max.</param>
        /// <returns>Quantité de lines de MvtStock</returns>
        public static sd.BusinessResult<decimal> DonnerQuantiteMvtStockParContenuId(System.Guid contenuId, System.DateTime dtMin, System.DateTime dtMax)
        {
            // Returns 0 without querying movements when the initial quantity is zero or negative,
            // or when any lookup fails.
            sd.BusinessResult<decimal> methodResult = new sd.BusinessResult<decimal>() { Value = decimal.Zero };
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                // The initial quantity is read first; movement volumes are only computed for a
                // contenu that started with stock.
                var quantiteInitial = Cuverie.Traçabilite.DAL.ContenuDAL.DonnerQuantiteInitialeParContenuId(contenuId);
                methodResult.Merge(quantiteInitial);
                if (methodResult.IsSuccess && quantiteInitial.Value > decimal.Zero)
                {
                    System.Nullable<System.Guid> contenantId, condiBtId, lotId, pileBarriquesId;
                    // The out identifiers decide below which summing query is used. They all stay
                    // null when the contenu is not found.
                    methodResult.Merge(DonnerIdentifiantsContenuPourCalculStockContenant(contenuId, out contenantId, out condiBtId, out lotId, out pileBarriquesId));
                    if (methodResult.IsSuccess)
                    {
                        bool hasPerdre;
                        // Gets the date at which the contenu's descendance went into a contenant,
                        // along with the hasPerdre flag used just below.
                        var resultDateReccord = Cuverie.Traçabilite.DAL.TraçabiliteDAL.DonnerDateDescendanceContenuDansUnContenant(contenuId, out hasPerdre);
                        methodResult.Merge(resultDateReccord);
                        // This early return leaves the using block, so the session is disposed
                        // without Complete.
                        if (!methodResult.IsSuccess)
                            return methodResult;
                        if (resultDateReccord.Value.HasValue)
                        {
                            // When that date falls on or before dtMax, hasPerdre is false and the
                            // contenu is not in a barrel pile, the window is cut to end the day
                            // before. For example, with dtMax on the 31st and a date on the 15th,
                            // dtMax becomes the 14th, so later movements are ignored.
                            if (resultDateReccord.Value.Value <= dtMax &&
                                !hasPerdre &&
                                !pileBarriquesId.HasValue)
                                dtMax = resultDateReccord.Value.Value.AddDays(-1);
                        }
                        // The order matters. Lot plus condi wins over pile, and pile wins over
                        // contenant. If none of these ids is set, Value stays 0 and the result is
                        // still successful.
                        if (lotId.HasValue && condiBtId.HasValue)
                        {
                            var result = DonnerQuantiteMvtStockParLotIdEtCondiBtId(lotId.Value, condiBtId.Value, dtMin, dtMax);
                            methodResult.Merge(result);
                            // The sub-result's Value replaces the accumulated value rather than
                            // being added to it. This is safe because the zero start is the only
                            // prior value.
                            methodResult.Value = result.Value;
                        }
                        else if (pileBarriquesId.HasValue)
                        {
                            // The pile branch queries by contenuId, not by the pile's contenant
                            // id, so movements are taken from the per-contenu detail table.
                            var result = DonnerQuantiteMvtStockParContenuPileId(contenuId, dtMin, dtMax);
                            methodResult.Merge(result);
                            methodResult.Value = result.Value;
                        }
                        else if (contenantId.HasValue)
                        {
                            var result = DonnerQuantiteMvtStockParContenantId(contenantId.Value, dtMin, dtMax);
                            methodResult.Merge(result);
                            methodResult.Value = result.Value;
                        }
                    }
                }

                if (methodResult.IsSuccess)
                    session.Complete();
            }

            return methodResult;
        }

        /// <summary>
        /// Donnes the identifiants contenu pour calcul stock contenant.
        /// </summary>
        /// <param name="contenuId">The contenu id.</param>
        /// <param name="contenantId">The contenant id.</param>
        /// <param name="condiBtId">The condi bt id.</param>
        /// <param name="lotId">The lot id.</param>
        /// <param name="pileBarriquesId">The pile barriques id.</param>
        /// <returns>BusinessResult</returns>
        public static sd.BusinessResult DonnerIdentifiantsContenuPourCalculStockContenant(System.Guid contenuId, out System.Nullable<System.Guid> contenantId, out System.Nullable<System.Guid> condiBtId, out System.Nullable<System.Guid> lotId, out System.Nullable<System.Guid> pileBarriquesId)
        {
            // Fills the four out ids from one query; the returned BusinessResult carries only
            // success or failure.
            sd.BusinessResult methodResult = new sd.BusinessResult();

            // The out parameters are cleared before any query. A caller then sees all nulls when
            // no row matches or when the reader never runs.
            contenantId = null;
            condiBtId = null;
            lotId = null;
            pileBarriquesId = null;
            // The inner join on Contenant returns no row when the contenu's contenant row is
            // missing. The left joins leave CondiBtId and LotId null when the contenant is not a
            // LotBouteilles, and PileBarriquesId null when it is not a PileBarriques.
            string strComm =
                " SELECT cu.ContenantId, lb.CondiBtId, lb.LotId, pb.ContenantId as PileBarriquesId" +
                " FROM Cuverie.Contenu cu" +
                " INNER JOIN Cuverie.Contenant cont" +
                " ON (cont.DomaineId=cu.DomaineId)" +
                " AND (cont.Id=cu.ContenantId)" +
                " LEFT OUTER JOIN Cuverie.LotBouteilles lb" +
                " ON (lb.DomaineId=cont.DomaineId)" +
                " AND (lb.ContenantId=cont.Id)" +
                " LEFT OUTER JOIN Cuverie.PileBarriques pb" +
                " ON (pb.DomaineId=cont.DomaineId)" +
                " AND (pb.ContenantId=cont.Id)" +
                " WHERE (cu.DomaineId=@DOMAINEID)" +
                " AND (cu.Id=@CONTENUID)";
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                {
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter(scdp.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@CONTENUID", contenuId));

                    // Only the first row is read. If the joins produce several rows for one
                    // contenu, the others are ignored.
                    using (var dar = cmd.ExecuteReader())
                        if (dar.Read())
                        {
                            contenantId = sd.DataReaderHelper.GetNullableValue<System.Guid>(dar, "ContenantId");
                            condiBtId = sd.DataReaderHelper.GetNullableValue<System.Guid>(dar, "CondiBtId");
                            lotId = sd.DataReaderHelper.GetNullableValue<System.Guid>(dar, "LotId");
                            pileBarriquesId = sd.DataReaderHelper.GetNullableValue<System.Guid>(dar, "PileBarriquesId");

                        }
                }

                if (methodResult.IsSuccess)
                    session.Complete();
            }

            return methodResult;
        }

        /// <summary>
        /// Donnes the lots habilles par lot id et condi BT id.
        /// </summary>
        /// <param name="lotId">The lot id.</param>
        /// <param name="condiBtId">The condi BT id.</param>
        /// <returns>hashset de lots</returns>
        public static sd.BusinessResult<System.Collections.Generic.HashSet<System.Guid>> DonnerLotsHabillesParLotIdEtCondiBtId(System.Guid lotId, System.Guid condiBtId)
        {
            // The set starts empty, so a lot with no habillage rows returns an empty but non-null
            // set. The caller can then add to it directly.
            sd.BusinessResult<System.Collections.Generic.HashSet<System.Guid>> methodResult = new sd.BusinessResult<HashSet<System.Guid>>() { Value = new HashSet<Guid>() };
            // Selects the PdtHabilleLotId of every GCGestCom.HabillageDetail row whose used lot
            // and used condi match the arguments, within the current domain.
            string strComm = @"SELECT PdtHabilleLotId AS LotId FROM GCGestCom.HabillageDetail hd WHERE (hd.DomaineId=@DOMAINEID) AND (hd.PdtUtiliseLotId=@LOTID) AND (hd.CondiUtiliseProduitId=@CONDIBTID)";
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(methodResult, typeof(StockContenantDAL)))
            {
                using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                {
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter(scdp.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@LOTID", lotId));
                    cmd.Parameters.Add(sds.SqlParameterHelper.GetParameter("@CONDIBTID", condiBtId));

                    using (var dar = cmd.ExecuteReader())
                        while (dar.Read())
                        {
                            // The value is read as non-nullable Guid. Repeated lot ids across rows
                            // collapse into one entry of the HashSet.
                            methodResult.Value.Add(sd.DataReaderHelper.GetValue<Guid>(dar, "LotId"));
                        }
                }

                // The session is completed only on success, as in the other methods, so an error
                // leaves the collected set uncommitted in the session's terms.
                if (methodResult.IsSuccess)
                    session.Complete();
            }

            return methodResult;
        }
    }
}
