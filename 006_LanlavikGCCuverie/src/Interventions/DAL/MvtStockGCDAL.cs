using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    public static class MvtStockGCDAL
    {
        #region ChargerMvtsStocksGCParContenantId
        /// <summary>
        /// Loads synchronised stock movements linked to a vat within [dtMin, dtMax), excluding
        /// bottling, purchase and contract-work movements by the rules of the query.
        /// </summary>
        private static BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCParContenantId(Guid contenantId, DateTime dtMin, DateTime dtMax)
        {
            // Retourne la liste de mouvements de stocks de gestion commerciale effectués pour le contenant

            // Conditions de la cause where de la requete select

            // Aucune distinction n'est effectuée au niveau des mouvements de stocks sur le type de flux
            // Les mouvements de stocks de vrac de type "Embouteillage" sont aussi concernés s'il n'y a pas de distinction entre MBF et ME

            BusinessResult<List<MvtStockGC>> result = new BusinessResult<List<MvtStockGC>> { Value = new List<MvtStockGC>() };

            string requete =
                    "SELECT msdet.Id, msdet.Dt, msdet.Volume, ms.MvtStockNatureId, ms.NrPiece, doc.NrDocument, doc.TiersId, doc.TypeDocument " +
                    "FROM Cuverie.MvtStockDetailContenant msdc " +
                    "INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=msdc.DomaineId) AND (msdet.Id=msdc.MvtStockDetailId) " +
                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                    "LEFT JOIN GCGestCom.Document doc on (doc.DomaineId=msdet.DomaineId) and (doc.MvtStockId=ms.Id) " +
                    "WHERE (msdc.DomaineId=@DOMAINEID) " +
                    "AND (msdc.ContenantId=@CONTENANTID) " +
                    "AND (msdet.Dt>=@DTMIN) " +
                    "AND (msdet.Dt<@DTMAX) " +
                    "AND (msdet.EtatSynchronisationId=@ETATSYNCID) " +
                    "AND (ms.MvtStockNatureId<>@NATUREEMBOUID) " +
                    "AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " +
                    "AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID))"; //Travail à façon ne doit pas apparaître dans l'historique des transferts de quantité (sens sortie)

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MvtStockGCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst.MvtStockSensCode.Sortie));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst.MvtStockSensCode.Entree));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", contenantId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                    // dtMax goes through RetraiterDateMax because the query uses a strict Dt <
                    // @DTMAX bound, while dtMin is compared inclusively as given.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMAX", DateTimeHelper.RetraiterDateMax(dtMax)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst.EtatSynchroMvtStock.Sync));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREEMBOUID", StockCst.MvtStockNatureCode.MiseEnBouteille));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst.MvtStockNatureCode.DocAchat));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst.MvtStockNatureCode.TravailAFacon));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Document columns come from a LEFT JOIN, so NrDocument, TiersId and
                            // TypeDocument may be null for movements without a document. That is
                            // why they are read with nullable or string getters.
                            MvtStockGC mvtStockGC = new MvtStockGC
                            {
                                MvtStockDetailId = reader.GetNullableValue<Guid>("Id"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                Volume = reader.GetValue<decimal>("Volume"),
                                MvtStockNatureId = reader.GetStringValue("MvtStockNatureId"),
                                NrDocument = reader.GetStringValue("NrDocument"),
                                NrPiece = reader.GetNullableValue<int>("NrPiece"),
                                TiersId = reader.GetNullableValue<Guid>("TiersId"),
                                TypeDocument = reader.GetStringValue("TypeDocument")
                            };

                            result.Value.Add(mvtStockGC);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Complete is called only on success. Otherwise disposing the session leaves
                    // it uncompleted.
                    session.Complete();
                }
            }

            return result;
        }
        #endregion

        #region ChargerMvtsStocksGCParLotIdEtCondiBtId
        /// <summary>
        /// Loads movements for a lot with a given packaging, and for the lots dressed from it,
        /// within [dtMin, dtMax).
        /// </summary>
        private static BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCParLotIdEtCondiBtId(Guid lotId, Guid condiBtId, DateTime dtMin, DateTime dtMax)
        {
            // Retourne la liste des mouvements de stocks de gestion commerciale effectués correspondant au lotid ET la condibtid spécifiés en paramètre

            // Conditions de la cause where de la requete select

            // Cette méthode a pour rôle de récupérer tous les mouvements de stocks correspondant aux lotId ET condiBtId fournis en paramètre d'entrée 
            // auxquels on rajoute les lots ayant eu les mêmes condiBt : lots originaux et habillés (si lot original !)

            // exemple : bouteille C = 1hl 100% Sauvignon --> C.lotid = 1, C.condibr = 1
            //          Mise 2000 bouteilles avec un pourcentage de perte de 5%
            //          Soit mise.qte = 2100 bl avec 100 bl de déchets
            //          Lot obtenu mis M --> M.lotid = 2, M.lotidinitial = 1, M.condibt = 1
            //          Embouteillage d'un volume de 98 du contenu de M
            //          Le mouvement stock correspondant concernera
            //              volume = 98 bl
            //              lotid=2 et condiBt=1
            //          TIREBOUCHON (appel par refresh qui charge toutes les saisies)
            //          1er Cas : on souhaite charger tous les mvts de stocks correspondant aux lotId =1 et condiBt=1
            //              --> lotid=1 et condibt=1 mais aussi lotid=2 et condibt=1 (nous appelons cette opération habillage de lot)
            //          2eme Cas: on souhaite charger tous les mvts de stocks correspondant aux lotId =2 et condiBt=1
            //              --> lotid=2 et condiBt=1

            BusinessResult<List<MvtStockGC>> result = new BusinessResult<List<MvtStockGC>> { Value = new List<MvtStockGC>() };

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MvtStockGCDAL)))
            {
                // Récupération des lotids de mouvements de stocks correspondant au lotId fourni en paramètre ET
                // habillés d'un lot initial ayant le condiBt fourni en paramètre
                BusinessResult<HashSet<Guid>> barlotsHabilles =
                    StockContenantDAL.DonnerLotsHabillesParLotIdEtCondiBtId(lotId, condiBtId);
                // Merge the dressed-lot lookup into result so its failure stops the query and is
                // reported to the caller.
                result.Merge(barlotsHabilles);

                if (result.IsSuccess)
                {

                    // lots à prendre en compte pour les calculs de transferts de quantité
                    barlotsHabilles.Value.Add(lotId);

                    // Bloc SQL
                    string requete = "SELECT msdet.Id, msdet.Dt, msdet.Volume, ms.MvtStockNatureId, ms.NrPiece, doc.NrDocument, doc.TiersId, doc.TypeDocument " +
                                    "FROM GCGestCom.MvtStockDetail msdet " +
                                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                                    "INNER JOIN @LOTIDS LOTIDS ON (LOTIDS.Id=msdet.LotId) " +
                                    "LEFT JOIN GCGestCom.Document doc on (doc.DomaineId=msdet.DomaineId) and (doc.MvtStockId=ms.Id) " +
                                    "WHERE (msdet.DomaineId=@DOMAINEID) AND (msdet.CondiProduitId=@CONDIBTID) AND (msdet.Dt>=@DTMIN) AND (msdet.Dt<@DTMAX) AND msdet.EtatSynchronisationId=@ETATSYNCID " +
                                    "AND (ms.MvtStockNatureId<>@NATUREMISEID) " +
                                    "AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " +
                                    "AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID)) ";

                    using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                    {
                        // Paramètres SQL de la requête

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst.MvtStockSensCode.Sortie));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst.MvtStockSensCode.Entree));
                        // The lot set goes to SQL Server as a table-valued parameter joined as
                        // @LOTIDS. This keeps the query text fixed however many lots there are.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(barlotsHabilles.Value.ToList(), cmd, "@LOTIDS", false);
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONDIBTID", condiBtId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMIN", dtMin));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTMAX", DateTimeHelper.RetraiterDateMax(dtMax)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst.EtatSynchroMvtStock.Sync));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREMISEID", StockCst.MvtStockNatureCode.MiseEnBouteille));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst.MvtStockNatureCode.DocAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst.MvtStockNatureCode.TravailAFacon));

                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                MvtStockGC mvtStockGC = new MvtStockGC()
                                {
                                    MvtStockDetailId = reader.GetNullableValue<Guid>("Id"),
                                    Dt = reader.GetValue<DateTime>("Dt"),
                                    Volume = reader.GetValue<decimal>("Volume"),
                                    MvtStockNatureId = reader.GetStringValue("MvtStockNatureId"),
                                    NrDocument = reader.GetStringValue("NrDocument"),
                                    NrPiece = reader.GetNullableValue<int>("NrPiece"),
                                    TiersId = reader.GetNullableValue<Guid>("TiersId"),
                                    TypeDocument = reader.GetStringValue("TypeDocument")
                                };
                                result.Value.Add(mvtStockGC);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region ChargerMvtsStocksGCParContenuId
        /// <summary>
        /// Entry point that routes a content to the loader matching its identifiers: lot and
        /// packaging, bulk rotation, or vat.
        /// </summary>
        public static BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax)
        {
            // Retourne la liste de mouvements de stocks de gestion commerciale effectués pour le contenu spécifié

            BusinessResult<List<MvtStockGC>> result = new BusinessResult<List<MvtStockGC>> { Value = new List<MvtStockGC>() };

            // This session is built with typeof(StockContenantDAL), while the other methods of
            // this class pass typeof(MvtStockGCDAL).
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(StockContenantDAL)))
            {
                // Déterminer dans un premier temps s'il s'agit d'un contenu plein ou bien d'un contenu initiant le contenu abregé de commencement du suivi
                // En effet dans cette deuxième configuration de contenu, le contenu en question correspond au reliquat qui n'a jamais été bouteillé.
                // Sur ce reliquat il est possible qu'il est été ramené à la cave à partir d'un CContenant et de ce fait les mouvements de stocks
                // correspondant ne doivent pas être pris en comptent dans les transferts de quantité comme pour un travail à façon.

                BusinessResult<decimal> brQuantiteInitiale = ContenuDAL.DonnerQuantiteInitialeParContenuId(contenuId);
                result.Merge(brQuantiteInitiale);

                // A zero or negative initial quantity marks the remainder content that started the
                // tracking, which is never loaded. The result then stays a success with an empty
                // list, as with a full content whose identifiers match no branch.
                if (result.IsSuccess && brQuantiteInitiale.Value > 0)
                {
                    Guid? contenantId, condiBtId, lotId, rotationVracId;
                    // Quantité initiale strictement positive --> Il s'agit d'un contenu plein présent dans l'un des contenants
                    BusinessResult brIdentifiants =
                        StockContenantDAL.DonnerIdentifiantsContenuPourCalculStockContenant(contenuId, out contenantId, out condiBtId, out lotId, out rotationVracId);
                    result.Merge(brIdentifiants);

                    if (result.IsSuccess)
                    {
                        bool indicateurDescendance;
                        // L'ancienneté / la descendance est déterminée sur la date du mouvement d'approvisionnement du contenant
                        BusinessResult<DateTime?> brDtDescendance = TraçabiliteDAL.DonnerDateDescendanceContenuDansUnContenant(contenuId, out indicateurDescendance);
                        result.Merge(brDtDescendance);

                        // Return early on failure so that no movement is loaded from an incomplete
                        // descent date. The using block disposes the session without Complete
                        // being called.
                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        if (brDtDescendance.Value.HasValue)
                        {
                            // Cut the range only when the descent date falls inside it, the
                            // content has no bulk rotation and indicateurDescendance is false.
                            // dtMax becomes the day before that date, so movements from that day
                            // on belong to the child content and not to this one. For example, a
                            // descent date of 15 March gives a dtMax of 14 March.
                            if (brDtDescendance.Value.Value <= dtMax && !indicateurDescendance && !rotationVracId.HasValue)
                            {
                                // mémoriser début du transfert de quantité du contenu enfant
                                dtMax = brDtDescendance.Value.Value.AddDays(-1);
                            }
                        }

                        // The branches are exclusive and in priority order: bottled lot first,
                        // then bulk rotation, then vat. The lot and vat branches replace
                        // result.Value with their list, so that list is returned directly. The
                        // rotation branch appends to the empty list created above.
                        if (condiBtId.HasValue && lotId.HasValue)
                        {
                            BusinessResult<List<MvtStockGC>> brMvtsStocks =
                                ChargerMvtsStocksGCParLotIdEtCondiBtId(lotId.Value, condiBtId.Value, dtMin, dtMax);
                            result.Merge(brMvtsStocks);
                            result.Value = brMvtsStocks.Value;
                        }
                        else if (rotationVracId.HasValue)
                        {
                            BusinessResult<List<MvtStockGC>> brMvtsStocks =
                                ChargerMvtsStocksGCContenuId(contenuId);
                            result.Merge(brMvtsStocks);

                            if (result.IsSuccess && brMvtsStocks.Value != null && brMvtsStocks.Value.Any())
                            {
                                result.Value.AddRange(brMvtsStocks.Value);
                            }
                        }
                        else if (contenantId.HasValue)
                        {
                            BusinessResult<List<MvtStockGC>> brMvtsStocks =
                                ChargerMvtsStocksGCParContenantId(contenantId.Value, dtMin, dtMax);
                            result.Merge(brMvtsStocks);
                            result.Value = brMvtsStocks.Value;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region ChargerMvtsStocksGCContenuId
        /// <summary>
        /// Same filters as the vat query, but keyed on the content link table and with no date
        /// bounds.
        /// </summary>
        private static BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCContenuId(Guid contenuId)
        {
            // Retourne la liste de mouvements de stocks de gestion commerciale effectués pour le contenu spécifié

            // Conditions de la cause where de la requete select

            // Aucune distinction n'est effectuée au niveau des mouvements de stocks sur le type de flux
            // Les mouvements de stocks de vrac de type "Embouteillage" sont aussi concernés s'il n'y a pas de distinction entre MBF et ME

            BusinessResult<List<MvtStockGC>> result = new BusinessResult<List<MvtStockGC>> { Value = new List<MvtStockGC>() };

            string requete =
                    "SELECT msdet.Id, msdet.Dt, msdet.Volume, ms.MvtStockNatureId, ms.NrPiece, doc.NrDocument, doc.TiersId, doc.TypeDocument " +
                    "FROM Cuverie.MvtStockDetailContenu msdc " +
                    "INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=msdc.DomaineId) AND (msdet.Id=msdc.MvtStockDetailId) " +
                    "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msdet.DomaineId) AND (ms.Id=msdet.MvtStockId) " +
                    "LEFT JOIN GCGestCom.Document doc on (doc.DomaineId=msdet.DomaineId) and (doc.MvtStockId=ms.Id) " +
                    "WHERE (msdc.DomaineId=@DOMAINEID) " +
                    "AND (msdc.ContenuId=@CONTENUID) " +
                    "AND (msdet.EtatSynchronisationId=@ETATSYNCID) " +
                    "AND (ms.MvtStockNatureId<>@NATUREEMBOUID) " +
                    "AND (ms.MvtStockNatureId<>@DOCACID OR (ms.MvtStockNatureId=@DOCACID AND msdet.MvtStockSensId=@MVTSTOCKENTREEID AND msdet.Volume <0)) " +
                    "AND (ms.MvtStockNatureId<>@TRAVAILID OR (ms.MvtStockNatureId=@TRAVAILID AND msdet.MvtStockSensId=@MVTSTOCKSORTIEID))"; //Travail à façon ne doit pas apparaître dans l'historique des transferts de quantité (sens sortie)

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MvtStockGCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKSORTIEID", StockCst.MvtStockSensCode.Sortie));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKENTREEID", StockCst.MvtStockSensCode.Entree));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENUID", contenuId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCID", StockCst.EtatSynchroMvtStock.Sync));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@NATUREEMBOUID", StockCst.MvtStockNatureCode.MiseEnBouteille));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOCACID", StockCst.MvtStockNatureCode.DocAchat));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@TRAVAILID", StockCst.MvtStockNatureCode.TravailAFacon));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MvtStockGC mvtStockGC = new MvtStockGC
                            {
                                MvtStockDetailId = reader.GetNullableValue<Guid>("Id"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                Volume = reader.GetValue<decimal>("Volume"),
                                MvtStockNatureId = reader.GetStringValue("MvtStockNatureId"),
                                NrDocument = reader.GetStringValue("NrDocument"),
                                NrPiece = reader.GetNullableValue<int>("NrPiece"),
                                TiersId = reader.GetNullableValue<Guid>("TiersId"),
                                TypeDocument = reader.GetStringValue("TypeDocument")
                            };

                            result.Value.Add(mvtStockGC);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion


        #region ChargerMvtStockGCParEntreeStockId
        /// <summary>
        /// Loads amount and document data of the movement behind one stock entry, matched on
        /// es.MvtId.
        /// </summary>
        public static BusinessResult<MvtStockGC> ChargerMvtStockGCParEntreeStockId(Guid entreeStockId)
        {
            // Retourne le mouvement de stock de gestion commerciale correspondant à l'entrée en stock spécifiée

            BusinessResult<MvtStockGC> result = new BusinessResult<MvtStockGC> { Value = new MvtStockGC() };

            string requete =
                    "SELECT msdet.Volume, ms.MvtStockNatureId, ms.NrPiece, doc.NrDocument, doc.TiersId, doc.TypeDocument " +
                    "FROM Cuverie.EntreeStock es " +
                    "INNER JOIN GCGestCom.MvtStockDetail msdet on (msdet.DomaineId=es.DomaineId) and (msdet.Id=es.MvtStockDetailId) " +
                    "INNER JOIN GCGestCom.MvtStock ms on (ms.DomaineId=msdet.DomaineId) and (ms.Id=msdet.MvtStockId) " +
                    "LEFT JOIN GCGestCom.Document doc on (doc.DomaineId=msdet.DomaineId) and (doc.MvtStockId=ms.Id) " +
                    "WHERE (es.DomaineId=@DOMAINEID) AND (es.MvtId=@MVTID)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MvtStockGCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("MVTID", entreeStockId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read. When nothing matches, Value stays a new
                        // empty MvtStockGC and the result still counts as a success. Callers
                        // therefore cannot tell "no movement" from a failure by IsSuccess alone.
                        if (reader.Read())
                        {
                            // Id and Dt are not selected by this query, so MvtStockDetailId and Dt
                            // keep the defaults of a new MvtStockGC.
                            result.Value.Volume = reader.GetValue<decimal>("Volume");
                            result.Value.MvtStockNatureId = reader.GetStringValue("MvtStockNatureId");                            
                            result.Value.NrDocument = reader.GetStringValue("NrDocument");
                            result.Value.NrPiece = reader.GetNullableValue<int>("NrPiece");
                            result.Value.TiersId = reader.GetNullableValue<Guid>("TiersId");
                            result.Value.TypeDocument = reader.GetStringValue("TypeDocument");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region ChargerMvtStockGCParMiseBtId
        /// <summary>
        /// Loads the entry-side movement of a bottling, matched on mbc.MvtId.
        /// </summary>
        public static BusinessResult<MvtStockGC> ChargerMvtStockGCParMiseBtId(Guid miseBtId)
        {
            // Retourne le mouvement de stock de gestion commerciale (sens entrée) correspondant à la mise en bouteille spécifiée

            BusinessResult<MvtStockGC> result = new BusinessResult<MvtStockGC> { Value = new MvtStockGC() };

            //Sélection des infos du mouvement de la mise bt
            string requete =
                    "SELECT TOP 1 msdet.Volume, ms.MvtStockNatureId, ms.NrPiece, doc.NrDocument, doc.TiersId, doc.TypeDocument " +
                    "FROM Cuverie.MiseBt mbc " +
                    "INNER JOIN GCGestCom.MiseBt mbgc ON mbgc.DomaineId = mbc.DomaineId AND mbgc.Id = mbc.MiseBtId " +
                    "INNER JOIN GCGestCom.MvtStock ms on (ms.DomaineId=mbgc.DomaineId) and (ms.Id=mbgc.MvtStockId) " +
                    "INNER JOIN GCGestCom.MvtStockDetail msdet on (msdet.DomaineId=ms.DomaineId) and (msdet.MvtStockId=ms.Id) " +
                    "LEFT JOIN GCGestCom.Document doc on (doc.DomaineId=msdet.DomaineId) and (doc.MvtStockId=ms.Id) " +
                    "WHERE (mbc.DomaineId=@DOMAINEID) AND (mbc.MvtId=@MVTID) AND (msdet.MvtStockSensId='E')";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MvtStockGCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("MVTID", miseBtId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // As for stock entries, only amount and document fields are read.
                            // Detail id and date keep their defaults.
                            result.Value.Volume = reader.GetValue<decimal>("Volume");
                            result.Value.MvtStockNatureId = reader.GetStringValue("MvtStockNatureId");
                            result.Value.NrDocument = reader.GetStringValue("NrDocument");
                            result.Value.NrPiece = reader.GetNullableValue<int>("NrPiece");
                            result.Value.TiersId = reader.GetNullableValue<Guid>("TiersId");
                            result.Value.TypeDocument = reader.GetStringValue("TypeDocument");
                        }
                    }
                }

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
