/*
 * Builds and runs the SQL that feeds stock-state printouts in a simplified or an advanced layout,
 * then turns each returned row into report iterations. Each public entry point first calls
 * TransfererOptionEtFiltreVisuel to turn the screen options and criteria into OptionsImpression
 * and FiltresImpression. It then hands them to ChargerDonneesAImprimerPourEditionStock. That
 * method picks the query-shaping objects for the layout, has ConstruireRequeteStockPeriode build
 * the StockPeriode common table expression, appends the result query from
 * ConstruireReqResultatStock, binds the parameters and reads rows through
 * RenseignerDonneesIteration. Reading stops with a blocking violation once the list reaches
 * NB_MAX_ITERATIONS, and the data session is completed only while gestionErreurs still reports
 * success.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.Progiciel;
    using Lanlavik.Progiciel.Contracts.Walnut;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Services;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// DAL utilisée pour l'impression de données de stock.
    /// </summary>
    public static partial class ImpressionStockDAL
    {
        #region Méthodes privées

        /// <summary>
        /// Méthode centrale permettant le renvoi de données pour l'édition des états de stock : edition simplifiée ou avancée.
        /// </summary>
        /// <param name="critFiltres">Critères de sélection.</param>
        /// <param name="options">Options de l'état de stock.</param>
        /// <param name="critTris">Critères de tri.</param>
        /// <param name="stockAvanceChampsAEditer">Champs de l'impression d'état de stock avancée.</param>
        /// <param name="stockAvanceChampsARegrouper">Champs pour le regroupement de l'impression d'état de stock avancée.</param>
        /// <param name="stockAvanceChampsATrier">Champs pour le tri de l'impression d'état de stock avancée.</param>
        /// <param name="existeColonneStockDebutOuFin">Précise si l'état simplifié ou l'état de stock avancé contient une colonne sur le stock début ou fin.</param>
        /// <param name="estRegistreCaveAutonome">Indicateur de cave auto en cours.</param>
        /// <param name="gestionErreurs">Gestion des erreurs.</param>
        /// <returns>Les données pour l'impression de l'état de stock.</returns>
        private static List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStock(
            FiltresImpression critFiltres,
            OptionsImpression options,
            ImpressionStockCritereTri critTris,
            List<ImpressionStockAvanceColonneAEditer> stockAvanceChampsAEditer,
            List<ImpressionStockAvanceColonneARegrouper> stockAvanceChampsARegrouper,
            List<string> stockAvanceChampsATrier,
            bool existeColonneStockDebutOuFin,
            bool estRegistreCaveAutonome,
            BusinessResult gestionErreurs)
        {
            // The list and the two dictionaries below are created once, and the same instances go
            // to every RenseignerDonneesIteration call. Anything recorded while handling one row
            // is therefore still there for the following rows.
            List<ImpressionStockIterationARTICLE> donnees = new List<ImpressionStockIterationARTICLE>();

            // Table pour têt non visible en dictionnaire
            DictionnairesListeCritereTriGuidVide dictCriteresTriGuidVide = new DictionnairesListeCritereTriGuidVide();

            // Table pour les produits ALP en dictionnaire
            Dictionary<string, Guid> dictTempAlp = new Dictionary<string, Guid>();
            // Both labels are looked up once, in the language of the current service context. They
            // reach each row through ParametreDonneesIteration instead of being looked up per row.
            string stringAlp = ApplicationResources.Instance.GetStringByLanguage(GestionComResources.ImpressionSimplifieeStockForm.PasDeLot, ((ServiceContextBase)ServiceContext.Current).Language);
            string stringLtCap = ApplicationResources.Instance.GetStringByLanguage(GestionComResources.ImpressionSimplifieeStockForm.UniteLitreCapsule, ((ServiceContextBase)ServiceContext.Current).Language);

            // The same instance is passed to every row. Only the advanced branch below assigns
            // RuptureStockInfoAvance.
            RuptureStockInfo ruptureStockInfo = new RuptureStockInfo();

            // Each branch of the test below assigns both variables, which satisfies C# definite
            // assignment before they are used.
            StockPeriodeIdJointure stockPeriodeIdJointure;
            StockResultatChampRequete stockResultatChampRequete;

            // The advanced layout builds its column set from the columns to print, group and sort,
            // and its join builder works from that column set. The simplified layout builds
            // columns from the journal flag alone and gives the join builder the filters and sort
            // criteria directly.
            if (!options.EditionSimplifiee)
            {
                // Edition de stock avancé
                stockResultatChampRequete = new StockResultatChampRequete(stockAvanceChampsAEditer, stockAvanceChampsARegrouper, stockAvanceChampsATrier);
                stockPeriodeIdJointure = new StockPeriodeIdJointure(options, stockResultatChampRequete);

                // The break tracker is built from the same StockResultatChampRequete instance that
                // shapes the query.
                ruptureStockInfo.RuptureStockInfoAvance = new RuptureStockInfoJournalAvance(stockResultatChampRequete);
            }
            else
            {
                // Edition de stock simplifié
                stockResultatChampRequete = new StockResultatChampRequete(options.EditionJournal);
                stockPeriodeIdJointure = new StockPeriodeIdJointure(options, critFiltres, critTris);
            }

            // A - préparation de la requête créant la table periodeStock qui servira à constituer la base de la requête pour l'état de stock
            StockPeriodeTable stockPeriodeTable;

            // B - préparation de la requête finale retournant le résultat de l'état de stock
            using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(ImpressionStockDAL)))
            {
                // The command is created with empty text because the statement is assembled piece
                // by piece below. The same command is also passed to ConstruireRequeteStockPeriode
                // and ConstruireReqResultatStock.
                using (DataAccessCommand dataAccessCommand = gcDataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // These four fragments come back from ConstruireRequeteStockPeriode and are
                    // stitched together below. firstSelect comes before the StockPeriode
                    // expression, declareStatements is its column list, finalSelect is its body
                    // and extFirstSelect goes at the very end.
                    string firstSelect;
                    string finalSelect;
                    string declareStatements;
                    string extFirstSelect;

                    // A - préparation de la requête créant la table periodeStock qui servira à constituer la base de la requête pour l'état de stock
                    ConstruireRequeteStockPeriode(
                        critFiltres,
                        options,
                        dataAccessCommand,
                        stockPeriodeIdJointure,
                        stockResultatChampRequete,
                        out stockPeriodeTable,
                        out firstSelect,
                        out finalSelect,
                        out extFirstSelect,
                        out declareStatements);

                    // Passage en long timeout
                    dataAccessCommand.TimeOutLevel = DataAccessCommandTimeoutLevel.Long;
                    // The current timeout, or 0 when none is set, is passed to
                    // CommandTimeOut.DonnerTimeOut with the long level, and the result replaces
                    // the command timeout.
                    dataAccessCommand.TimeOut = CommandTimeOut.DonnerTimeOut(dataAccessCommand.TimeOut.HasValue ? dataAccessCommand.TimeOut.Value : 0, CommandTimeOut.TimeOutEnum.LongTimeOut);

                    // B - préparation de la requête finale retournant le résultat de l'état de stock. Cet état de stock sera soit simplifié ou avancé
                    string filtrerFamilleInvisible = string.Empty;

                    // The #ListeFam prelude is emitted only for a wine-and-spirits selection or
                    // when invisible families must be hidden. For example, ProduitTypeVA false
                    // with VoirFamilleNonVisible true leaves filtrerFamilleInvisible empty, so
                    // nothing is put before firstSelect.
                    if (critFiltres.ProduitTypeVA || (!critFiltres.VoirFamilleNonVisible))
                    {
                        // Dropping #ListeFam first lets SELECT ... INTO succeed when the temporary
                        // table already exists on the connection. Each family of the current
                        // domain is stored with a flag computed by the database function from its
                        // VinAlc row; the left join keeps families that have no such row.
                        filtrerFamilleInvisible = " IF OBJECT_ID('tempdb..#ListeFam') IS NOT NULL DROP Table #ListeFam " +
                                                      "SELECT F.DomaineId, F.Id, " +
                                                        "(SELECT GCComptaMat.EstConcerneParAlcoolPur(va.TypeVinAlcId, va.QualiteAlcId, va.DRMDematLibelleFiscalId)) " +
                                                           "AS EstConcerneParAlcoolPur " +
                                                      "INTO #ListeFam " +
                                                      "FROM GCGestCom.FamPdt F " +
                                                           "LEFT JOIN GCComptaMat.VinAlc va " +
                                                               "ON F.DomaineId = va.DomaineId AND F.VinAlcId = va.Id " +
                                                      "WHERE F.DomaineId = @DOMAINEID ";

                        if (!critFiltres.VoirFamilleNonVisible)
                        {
                            // With VoirFamilleNonVisible false, only families whose Visibilite is
                            // 0 go into #ListeFam.
                            filtrerFamilleInvisible += " AND F.Visibilite = 0 ";
                        }

                        // This closes the prelude statement, because firstSelect is appended
                        // directly after it.
                        filtrerFamilleInvisible += ";";
                    }

                    // The order is: optional #ListeFam prelude, firstSelect, then the StockPeriode
                    // common table expression. The result query is appended right after, because a
                    // SQL Server CTE is visible only to the statement that immediately follows it.
                    dataAccessCommand.CommandText = filtrerFamilleInvisible +
                                                    firstSelect +
                                                    " WITH StockPeriode (" + declareStatements + " ) " +
                                                    "AS (" + finalSelect + ") ";

                    // The result query gets the same StockPeriodeTable, join and column objects
                    // that shaped the StockPeriode part, plus the sort criteria,
                    // estRegistreCaveAutonome and the command itself.
                    string refCommand = ConstruireReqResultatStock(
                        options,
                        critTris,
                        critFiltres,
                        stockPeriodeTable,
                        stockPeriodeIdJointure,
                        stockResultatChampRequete,
                        estRegistreCaveAutonome,
                        dataAccessCommand);

                    dataAccessCommand.CommandText += refCommand;
                    dataAccessCommand.CommandText += extFirstSelect;

                    // Domain, client country and client language are bound on every run, whichever
                    // filters are set.
                    SQLParameterHelper
                        .SqlParameterAjouter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine(), dataAccessCommand);
                    SQLParameterHelper
                        .SqlParameterAjouter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient(), dataAccessCommand);
                    SQLParameterHelper
                        .SqlParameterAjouter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient(), dataAccessCommand);

                    // Sélection avec les Sociétés
                    if (!(EnumerableHelper.IsNullOrEmpty(critFiltres.Societes)))
                    {
                        // Each selection list is bound under its own name only when it has at
                        // least one item. A null or empty list adds no parameter at all.
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.Societes, "@STEIDS"));
                    }

                    // Sélection avec les Dépots
                    if (!(EnumerableHelper.IsNullOrEmpty(critFiltres.Depots)))
                    {
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.Depots, "@DPTIDS"));
                    }

                    // Sélection avec les FamillesVA
                    if (!(EnumerableHelper.IsNullOrEmpty(critFiltres.FamillesVA)))
                    {
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.FamillesVA, "@FVAIDS"));
                    }

                    // Sélection avec les Lots
                    if (!stockPeriodeTable.TableTempLotUtilise && (!(EnumerableHelper.IsNullOrEmpty(critFiltres.Lots))))
                    {
                        // @LOTIDS is not bound when ConstruireRequeteStockPeriode reports that it
                        // put the lots into a temporary table. The same rule applies to
                        // emplacements and products below.
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.Lots, "@LOTIDS"));
                    }

                    // Sélection avec les Emplacements
                    if (!stockPeriodeTable.TableTempEmplacementUtilise && (!(EnumerableHelper.IsNullOrEmpty(critFiltres.Emplacements))))
                    {
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.Emplacements, "@EMPIDS"));
                    }

                    // Sélection avec les Produits
                    if (!stockPeriodeTable.TableTempProduitUtilise && (!(EnumerableHelper.IsNullOrEmpty(StockPeriodeListeProduit(critFiltres.Produits, critFiltres.ProduitsConsultStock)))))
                    {
                        // The product list bound here is the one StockPeriodeListeProduit returns
                        // from Produits and ProduitsConsultStock. It is computed once for the
                        // emptiness test and again for binding.
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(StockPeriodeListeProduit(critFiltres.Produits, critFiltres.ProduitsConsultStock), "@PDTIDS"));
                    }

                    // Sélection avec les Tiers (mode avancé)
                    if (!EnumerableHelper.IsNullOrEmpty(critFiltres.Clients))
                    {
                        // TransfererOptionEtFiltreVisuel copies clients into FiltresImpression
                        // only for an advanced journal edition. In other cases this list is not
                        // filled from the criteria.
                        dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(critFiltres.Clients, "@TIERIDS"));
                    }

                    // The reader is disposed at the end of this block, including when the row
                    // limit ends the loop early.
                    using (DataAccessReaderResult reader = dataAccessCommand.ExecuteReader())
                    {
                        // This is built once for the whole read and carries the filters, options,
                        // sort criteria and the two localized labels to every row.
                        ParametreDonneesIteration paramDonneesIteration = new ParametreDonneesIteration(critFiltres, options, critTris, stringAlp, stringLtCap);

                        while (reader.Read())
                        {
                            // Each call handles the current reader row. It may add to donnees and
                            // update the shared dictionaries and the break tracker, and all of
                            // these persist into the next call.
                            RenseignerDonneesIteration(
                                paramDonneesIteration,
                                stockResultatChampRequete,
                                reader,
                                dictCriteresTriGuidVide,
                                dictTempAlp,
                                ruptureStockInfo,
                                donnees,
                                existeColonneStockDebutOuFin,
                                stockPeriodeIdJointure);

                            // The limit is checked after each row. donnees can therefore pass
                            // NB_MAX_ITERATIONS only by what one call adds, and then the partial
                            // data is discarded and a blocking violation is recorded.
                            if (donnees.Count >= NB_MAX_ITERATIONS)
                            {
                                // On a atteint le seuil alloué à l'impression d'état de stock.
                                donnees.Clear();
                                gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.ImpressionStock.TropDeDonneesAImprimer, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.ImpressionStock.TropDeDonneesAImprimer);
                                break;
                            }
                        }
                    }
                }

                // Complete is called only while gestionErreurs reports success; otherwise the
                // session is disposed without it.
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            // On the row-limit path this list is empty, so callers must check gestionErreurs, not
            // the count, to tell an empty selection from a stopped one.
            return donnees;
        }

        /// <summary>
        /// Turns screen-level options and criteria into OptionsImpression and FiltresImpression. A
        /// non-null typeEdition selects the simplified path, and null selects the advanced path,
        /// which uses the three column lists and avecSelectionAvancee. Selection lists are then
        /// copied and sort fields appended to CritereTri. options and critFiltres are read without
        /// null checks, so both must be supplied.
        /// </summary>
        private static void TransfererOptionEtFiltreVisuel(
            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> avecSelectionAvancee,
            StockCst.TypeEditionSimplifieeStockEnum? typeEdition,
            StockCst.TypeArticleEditionSimplifieeStockEnum? typeArticle,
            ImpressionStockOptions options,
            ImpressionStockCritereFiltre critFiltres,
            List<ImpressionStockAvanceColonneAEditer> champsAEditer,
            List<ImpressionStockAvanceColonneARegrouper> champsARegrouper,
            List<string> champsATrier,
            out OptionsImpression optionsImpression,
            out FiltresImpression filtresImpression)
        {
            // Both outputs are created new on every call, so nothing from an earlier call carries
            // over.
            filtresImpression = new FiltresImpression();
            optionsImpression = new OptionsImpression();

            // Les options communes.
            filtresImpression.DateDebut = critFiltres.DateDebut;
            filtresImpression.DateFin = critFiltres.DateFin;

            // 16.05 TicketWeb 1184
            filtresImpression.SelectionnerNonMouvementes = options.SelectionnerArtNonMouvementes;
            filtresImpression.ExclureStockFinZero = critFiltres.ExclureStockFinZero;
            optionsImpression.AfficherLotsStockZero = options.AfficherLotsStockZero;
            optionsImpression.AfficherArtNonVisibles = options.AfficherArtNonVisibles;
            filtresImpression.VoirFamilleNonVisible = critFiltres.VoirFamilleNonVisible;

            optionsImpression.ChoixLibArticles = options.ChoixLibArticles;
            optionsImpression.ChoixLibDepots = options.ChoixLibDepots;

            if (typeEdition.HasValue)
            {
                // Edition simplifiée du stock.
                optionsImpression.EditionSimplifiee = true;
                optionsImpression.ContreValeurAExprimer = options.VolAExprimer;
                // Only the two detailed capsule movement editions are not stock-state editions.
                // For example, EditionStockDetailleParSec gives EditionEtatStock true.
                optionsImpression.EditionEtatStock = typeEdition.Value != StockCst.TypeEditionSimplifieeStockEnum.EditionMouvementsDetailleCapsule &&
                                                     typeEdition.Value != StockCst.TypeEditionSimplifieeStockEnum.VueSyntheseMouvementsDetailleCapsule;

                optionsImpression.TypeEditionSimplifiee = typeEdition.Value;

                // DetailLot uses the movement-lot option when EditionJournal is true and the
                // stock-lot option when EditionEtatStock is true.
                optionsImpression.DetailLot = (optionsImpression.EditionJournal && options.DetailLotsEtatMvtStock) ||
                                               (optionsImpression.EditionEtatStock && options.DetailLotsEtatStock);

                // Example: EditionQuantitativeCapsule is a stock-state edition, so DetailArticle
                // is true even when options.DetailArticle is false.
                optionsImpression.DetailArticle = optionsImpression.EditionJournal ||
                                                  (optionsImpression.EditionEtatStock && (options.DetailArticle ||
                                                                                          typeEdition == StockCst.TypeEditionSimplifieeStockEnum.EditionDetailleeCapsule ||
                                                                                          typeEdition == StockCst.TypeEditionSimplifieeStockEnum.EditionQuantitativeCapsule));

                // Available-quantity info is turned off only for VueSyntheseMouvements and
                // EditionDetailleeCapsule.
                optionsImpression.AvecInfoQtDisponible = (optionsImpression.TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.VueSyntheseMouvements) &&
                                                          (optionsImpression.TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.EditionDetailleeCapsule);

                // Only EditionStockDetailleParSec sorts by depot.
                optionsImpression.TriParDepot = typeEdition.Value == StockCst.TypeEditionSimplifieeStockEnum.EditionStockDetailleParSec;

                optionsImpression.ChampADetailler = options.ChampADetailler;

                // For a stock-state edition, VinsAlcool selects wines and spirits alone,
                // EditionQuantitativeCapsule selects capsules alone, and anything else selects
                // other products plus capsules. A null typeArticle counts as not VinsAlcool.
                if (optionsImpression.EditionEtatStock)
                {
                    if (typeArticle.HasValue && typeArticle.Value == StockCst.TypeArticleEditionSimplifieeStockEnum.VinsAlcool)
                    {
                        filtresImpression.ProduitTypeVA = true;
                    }
                    else if (typeEdition.Value == StockCst.TypeEditionSimplifieeStockEnum.EditionQuantitativeCapsule)
                    {
                        filtresImpression.ProduitTypeCapsule = true;
                    }
                    else
                    {
                        filtresImpression.ProduitTypeAutre = true;
                        filtresImpression.ProduitTypeCapsule = true;
                    }
                }
                else
                {
                    // Movement editions have no capsule-only case: anything other than VinsAlcool
                    // selects other products and capsules together.
                    if (typeArticle.HasValue && (typeArticle.Value == StockCst.TypeArticleEditionSimplifieeStockEnum.VinsAlcool))
                    {
                        filtresImpression.ProduitTypeVA = true;
                    }
                    else
                    {
                        filtresImpression.ProduitTypeAutre = true;
                        filtresImpression.ProduitTypeCapsule = true;
                    }
                }

                // Counter-value and pure-alcohol volume are both switched on exactly when wines
                // and spirits were selected above.
                optionsImpression.AvecContreValeur = filtresImpression.ProduitTypeVA;
                optionsImpression.PresenceVolumeAlcoolPur = filtresImpression.ProduitTypeVA;

                if (typeEdition.Value == StockCst.TypeEditionSimplifieeStockEnum.VueSyntheseMouvements)
                {
                    filtresImpression.DateDebut = critFiltres.DateDebut;
                }
            }
            else
            {
                // On the advanced path, the edition is a stock-state one only when
                // TypeEditionAvanceeStock is EtatDeStock.
                optionsImpression.EditionSimplifiee = false;
                optionsImpression.EditionEtatStock = options.TypeEditionAvanceeStock == StockCst.TypeEditionAvanceeStockEnum.EtatDeStock;

                // 15.06.15 Tractatnet 9330.
                optionsImpression.AvecContreValeur = true;

                // The counter-value unit comes from StockArtAExprimer here, while the simplified
                // path uses VolAExprimer.
                optionsImpression.ContreValeurAExprimer = options.StockArtAExprimer;
                
                if(champsAEditer != null)
                {
                    foreach (ImpressionStockAvanceColonneAEditer ImpColEditer in champsAEditer)
                    {
                        if(ImpColEditer.NomColonne == "QteCommVente" ||
                           ImpColEditer.NomColonne == "QteCommAch" ||
                           ImpColEditer.NomColonne == "QteReserv")
                        {
                            optionsImpression.AvecInfoQtDisponible = true;
                        }
                    }
                }
                

                // Type flags come straight from the criteria, and the capsule flag follows
                // TypeArtAutre.
                filtresImpression.ProduitTypeVA = critFiltres.TypeArtVA;
                filtresImpression.ProduitTypeAutre = critFiltres.TypeArtAutre;
                filtresImpression.ProduitTypeCapsule = critFiltres.TypeArtAutre;

                // Pure-alcohol volume needs both the wine-and-spirits type and at least one of the
                // eight LAP columns among those to print. With no column list it is false. Names
                // are compared case-sensitively here.
                optionsImpression.PresenceVolumeAlcoolPur = critFiltres.TypeArtVA &&
                                                            champsAEditer != null &&
                                                            champsAEditer.Find(
                                                                c => c.NomColonne == "StockDebutLAP" ||
                                                                     c.NomColonne == "StockFinLAP" ||
                                                                     c.NomColonne == "TotEntreesLAP" ||
                                                                     c.NomColonne == "TotSortiesLAP" ||
                                                                     c.NomColonne == "StockDebutMvtLAP" ||
                                                                     c.NomColonne == "StockFinMvtLAP" ||
                                                                     c.NomColonne == "TotEntreesMvtLAP" ||
                                                                     c.NomColonne == "TotSortiesMvtLAP") != null;

                // The totals' counter-value unit is set only when grouping columns exist. It is
                // VolAExprimer for wines and spirits and LitreAlcoolPur otherwise.
                if (champsARegrouper != null && champsARegrouper.Count > 0)
                {
                    if (filtresImpression.ProduitTypeVA)
                    {
                        optionsImpression.ContreValeurTotauxAvances = options.VolAExprimer;
                    }
                    else
                    {
                        optionsImpression.ContreValeurTotauxAvances = StockCst.VolAExprimerEnum.LitreAlcoolPur;
                    }
                }

                // Movement filters are copied only for journal editions. A document reference is
                // copied only when its document type is selected, so an unselected type keeps its
                // default reference.
                if (optionsImpression.EditionJournal)
                {
                    // 13.06.12 Mantis 2926.
                    filtresImpression.EditionAvanceeSelectionMvt.MvtEntrees = critFiltres.MvtEntrees;
                    filtresImpression.EditionAvanceeSelectionMvt.MvtSorties = critFiltres.MvtSorties;
                    filtresImpression.EditionAvanceeSelectionMvt.NatureMouvementStockEnum = critFiltres.NatureMouvementStock;

                    // Type de Documents.
                    filtresImpression.EditionAvanceeSelectionMvt.BLAchat = critFiltres.BLAchat;
                    filtresImpression.EditionAvanceeSelectionMvt.BLVente = critFiltres.BLVente;
                    filtresImpression.EditionAvanceeSelectionMvt.FactureAchat = critFiltres.FactureAchat;
                    filtresImpression.EditionAvanceeSelectionMvt.FactureVente = critFiltres.FactureVente;
                    filtresImpression.EditionAvanceeSelectionMvt.Inventaires = critFiltres.Inventaires;
                    filtresImpression.EditionAvanceeSelectionMvt.TransfertsDepots = critFiltres.TransfertsDepots;

                    if (filtresImpression.EditionAvanceeSelectionMvt.BLAchat)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefBLAchat = critFiltres.RefBLAchat;
                    }

                    if (filtresImpression.EditionAvanceeSelectionMvt.BLVente)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefBLVente = critFiltres.RefBLVente;
                    }

                    if (filtresImpression.EditionAvanceeSelectionMvt.FactureAchat)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefFactureAchat = critFiltres.RefFactureAchat;
                    }

                    if (filtresImpression.EditionAvanceeSelectionMvt.FactureVente)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefFactureVente = critFiltres.RefFactureVente;
                    }

                    if (filtresImpression.EditionAvanceeSelectionMvt.Inventaires)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefInventaires = critFiltres.RefInventaires;
                    }

                    if (filtresImpression.EditionAvanceeSelectionMvt.TransfertsDepots)
                    {
                        filtresImpression.EditionAvanceeSelectionMvt.RefTransfertsDepots = critFiltres.RefTransfertsDepots;
                    }

                    // Unlike the per-document references above, this reference is copied whatever
                    // types are selected.
                    filtresImpression.EditionAvanceeSelectionMvt.RefPieceStockHorsInventaire = critFiltres.RefPieceStockHorsInventaire;

                    // 15.06.15 Tractatnet 9330.
                    filtresImpression.EditionAvanceeSelectionMvt.AvecSelectionSensMvt = avecSelectionAvancee[StockCst.AvecSelectionEnum.AvecSelectionSensMvt];
                    // The dictionary indexer throws KeyNotFoundException for a missing key.
                    // Whenever this journal block runs, the caller's dictionary must contain
                    // AvecSelectionSensMvt and both document-scope keys.
                    filtresImpression.EditionAvanceeSelectionMvt.AvecSelectionDocVenteHorsRCAAutonome = avecSelectionAvancee[StockCst.AvecSelectionEnum.AvecSelectionDocVenteHorsRCAAutonome];
                    filtresImpression.EditionAvanceeSelectionMvt.AvecSelectionDocAchateHorsRCAAutonome = avecSelectionAvancee[StockCst.AvecSelectionEnum.AvecSelectionDocAchateHorsRCAAutonome];

                    // Gestion de l'état fiscal réel.
                    if (champsAEditer.FirstOrDefault(c => c.NomColonne == "EtatFiscLibMvt") != null)
                    {
                        // Real fiscal state handling is turned on only when EtatFiscLibMvt is
                        // printed, none of the four movement opening or closing stock columns is
                        // printed, and StockPhyBtParFisca is false. The parameter is read only
                        // after the column tests pass. It is read into a new BusinessResult, so
                        // its errors do not reach gestionErreurs.
                        if (champsAEditer.FirstOrDefault(
                            c => c.NomColonne == "StockDebutMvt" ||
                                 c.NomColonne == "StockFinMvt" ||
                                 c.NomColonne == "StockDebutMvtLAP" ||
                                 c.NomColonne == "StockFinMvtLAP") == null &&
                            !ParamStockDAL.ChargerParamStock(new BusinessResult()).StockPhyBtParFisca)
                        {
                            optionsImpression.GererEtatFiscalReel = true;
                        }
                    }

                    // Lot columns are matched case-insensitively here, unlike the exact matches
                    // used above.
                    if (champsAEditer.Exists(c => string.Equals(c.NomColonne, "LotCodeMvt", StringComparison.OrdinalIgnoreCase) || string.Equals(c.NomColonne, "LotDtTirageMvt", StringComparison.OrdinalIgnoreCase) || string.Equals(c.NomColonne, "LotTypeCommercialisationLibMvt", StringComparison.OrdinalIgnoreCase)))
                    {
                        // GererLotReel follows the same rule as the fiscal state: lot movement
                        // columns are printed without any of the four movement opening or closing
                        // stock columns.
                        if (!champsAEditer.Exists(c => string.Equals(c.NomColonne, ParametresEquivalenceResultatSQL.Stock.StockDebutMvt, StringComparison.OrdinalIgnoreCase) || string.Equals(c.NomColonne, ParametresEquivalenceResultatSQL.Stock.StockFinMvt, StringComparison.OrdinalIgnoreCase) || string.Equals(c.NomColonne, ParametresEquivalenceResultatSQL.Stock.StockDebutMvtLAP, StringComparison.OrdinalIgnoreCase) || string.Equals(c.NomColonne, ParametresEquivalenceResultatSQL.Stock.StockFinMvtLAP, StringComparison.OrdinalIgnoreCase)))
                        {
                            optionsImpression.GererLotReel = true;
                        }
                    }
                }

                // Ajout Qt disponible
                optionsImpression.AvecInfoQtDisponible = champsAEditer != null && champsAEditer.Find
                        (c => c.NomColonne == "QteReserv" ||
                            c.NomColonne == "QteCommAch" ||
                            c.NomColonne == "QteCommVente" ||
                            c.NomColonne == "QteCommVenteMvt" ||
                            c.NomColonne == "QteCommAchMvt" ||
                            c.NomColonne == "QteReservMvt") != null;
            }

            // Selection lists are copied into new lists, so later changes to FiltresImpression do
            // not touch the caller's criteria. A null source leaves the target as
            // FiltresImpression creates it.
            if (critFiltres.Societes != null)
            {
                filtresImpression.Societes = new List<Guid>();
                filtresImpression.Societes.AddRange(critFiltres.Societes);
            }

            if (critFiltres.Depots != null)
            {
                filtresImpression.Depots = new List<Guid>();
                filtresImpression.Depots.AddRange(critFiltres.Depots);
            }

            if (critFiltres.Emplacements != null)
            {
                filtresImpression.Emplacements = new List<Guid>();
                filtresImpression.Emplacements.AddRange(critFiltres.Emplacements);
            }            

            // Products and lots are copied only for journal or advanced editions.
            if (optionsImpression.EditionJournal || optionsImpression.EditionAvancee)
            {
                if (critFiltres.Produits != null)
                {
                    filtresImpression.Produits = new List<Guid>();

                    // Faire un distinct sur la liste de produits, si on conserve 2 fois le même produit,
                    // l'état de stock afficher après correction aura un temps d'exécution exponentiel, car la requête fait un OR sur les produits à inclure.
                    HashSet<Guid> produitHashSet = new HashSet<Guid>();
                    // Example: Produits {A, B, A} gives two entries. HashSet enumeration order is
                    // not guaranteed, so the copy may not keep the input order.
                    foreach (Guid produitId in critFiltres.Produits)
                    {
                        produitHashSet.Add(produitId);
                    }

                    filtresImpression.Produits.AddRange(produitHashSet);
                }

                if (critFiltres.Lots != null)
                {
                    filtresImpression.Lots = new List<Guid>();
                    filtresImpression.Lots.AddRange(critFiltres.Lots);
                }
            }

            if (critFiltres.ProduitsConsultStock != null)
            {
                filtresImpression.ProduitsConsultStock = new List<Guid>();
                filtresImpression.ProduitsConsultStock.AddRange(critFiltres.ProduitsConsultStock);
            }

            if (critFiltres.FamillesVA != null)
            {
                filtresImpression.FamillesVA = new List<Guid>();
                filtresImpression.FamillesVA.AddRange(critFiltres.FamillesVA);
            }

            // Clients are kept only for an advanced journal edition and are not copied in any
            // other case.
            if (critFiltres.Clients != null && optionsImpression.EditionAvancee && optionsImpression.EditionJournal)
            {
                filtresImpression.Clients = new List<Guid>();
                filtresImpression.Clients.AddRange(critFiltres.Clients);
            }

            // Sort fields are added only when a sort field list is given, which the simplified
            // entry point never does because it passes null.
            if (champsATrier != null)
            {
                // 03.06.15 Tractatnet 9343 : les options
                if (options.RuptureDepotAvance && optionsImpression.EditionEtatStock)
                {
                    // Si la rupture par dépot est demandée pour l'état de stock avancée.
                    optionsImpression.CritereTri.Add(NomChampAvanceEnum.DepotCode);
                }

                // Vérifier que les éléments cachés mais à trier soient ajoutés dans CritereTri pour l'impression.
                foreach (string chp in champsATrier)
                {
                    // DonnerNomChamp maps a field name to its enum value, and names it maps to
                    // null are skipped. The IndexOf test keeps each value at most once, so a value
                    // already present, including DepotCode added just above, is not added again.
                    NomChampAvanceEnum? nomColsolide = StockResultatChampRequete.DonnerNomChamp(chp);
                    if (nomColsolide != null && optionsImpression.CritereTri.IndexOf(nomColsolide.Value) == -1)
                    {
                        optionsImpression.CritereTri.Add(nomColsolide.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Renvoi le résultat d'une impression d'état de stock simplifié, avec les critères de tri et d'affiche de façon simplifiéee.
        /// </summary>
        /// <param name="typeEdition">Type d'édition demandée.</param>
        /// <param name="typeArticle">Type d'article à afficher dans l'édition.</param>
        /// <param name="critFiltres">Critères de sélection.</param>
        /// <param name="options">Options de l'état de stock.</param>
        /// <param name="critTris">Critères de tri.</param>
        /// <param name="estRegistreCaveAutonome">Indicateur de cave auto en cours.</param>
        /// <param name="gestionErreurs">Gestion des erreurs.</param>
        /// <returns>Les données pour l'impression simplifiée de l'état de stock.</returns>
        public static List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStockSimplifiee(
                                                                                        StockCst.TypeEditionSimplifieeStockEnum typeEdition,
                                                                                        StockCst.TypeArticleEditionSimplifieeStockEnum typeArticle,
                                                                                        ImpressionStockCritereFiltre critFiltres,
                                                                                        ImpressionStockOptions options,
                                                                                        ImpressionStockCritereTri critTris,
                                                                                        bool estRegistreCaveAutonome,
                                                                                        BusinessResult gestionErreurs)
        {
            // The advanced-selection dictionary is built for Mouvement and the column lists are
            // null. The non-null typeEdition puts TransfererOptionEtFiltreVisuel on its simplified
            // path.
            OptionsImpression optionsImpression;
            FiltresImpression filtresImpression;

            TransfererOptionEtFiltreVisuel(
                ImpressionStockRules.DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection.Mouvement),
                typeEdition,
                typeArticle,
                options,
                critFiltres,
                null,
                null,
                null,
                out optionsImpression,
                out filtresImpression);

            // Simplified printouts always pass true for the opening or closing stock column flag,
            // with no advanced column lists, and keep the caller's sort criteria.
            return ChargerDonneesAImprimerPourEditionStock(filtresImpression, optionsImpression, critTris, null, null, null, true, estRegistreCaveAutonome, gestionErreurs);
        }

        /// <summary>
        /// Renvoi le résultat d'une impression d'état de stock avancé, avec les critères de tri et d'affiche avancés.
        /// </summary>
        /// <param name="avecSelectionEnum">Filtres spécifique pour les mouvements et factures.</param>
        /// <param name="critFiltres">Critères de sélection.</param>
        /// <param name="options">Options de l'état de stock.</param>
        /// <param name="champsAEditer">Champs de l'impression d'état de stock avancée.</param>
        /// <param name="champsARegrouper">Champs pour le regroupement de l'impression d'état de stock avancée.</param>
        /// <param name="champsATrier">Champs pour le tri de l'impression d'état de stock avancée.</param>
        /// <param name="estRegistreCaveAutonome">Indicateur de cave auto en cours.</param>
        /// <param name="gestionErreurs">Gestion des erreurs.</param>
        /// <returns>Les données pour l'impression avanceé de l'état de stock.</returns>
        public static List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStockAvancee(
            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> avecSelectionEnum,
            ImpressionStockCritereFiltre critFiltres,
            ImpressionStockOptions options,
            List<ImpressionStockAvanceColonneAEditer> champsAEditer,
            List<ImpressionStockAvanceColonneARegrouper> champsARegrouper,
            List<string> champsATrier,
            bool estRegistreCaveAutonome,
            BusinessResult gestionErreurs)
        {
            // An empty sort-criteria object is passed here. Advanced sort fields travel through
            // champsATrier and CritereTri instead.
            ImpressionStockCritereTri impressionStockCritereTri = new ImpressionStockCritereTri();
            OptionsImpression optionsImpression;
            FiltresImpression filtresImpression;

            // Null typeEdition and typeArticle select the advanced path.
            TransfererOptionEtFiltreVisuel(
                avecSelectionEnum,
                null,
                null,
                options,
                critFiltres,
                champsAEditer,
                champsARegrouper,
                champsATrier,
                out optionsImpression,
                out filtresImpression);

            // The flag is true for every stock-state edition; for a journal edition it is true
            // only when one of the four movement opening or closing stock columns is printed. When
            // EditionEtatStock is false, champsAEditer must not be null because Exists is called
            // on it.
            bool existeColonneStockDebutOuFin = optionsImpression.EditionEtatStock || champsAEditer.Exists(c => c.NomColonne == ParametresEquivalenceResultatSQL.Stock.StockDebutMvt || c.NomColonne == ParametresEquivalenceResultatSQL.Stock.StockFinMvt || c.NomColonne == ParametresEquivalenceResultatSQL.Stock.StockDebutMvtLAP || c.NomColonne == ParametresEquivalenceResultatSQL.Stock.StockFinMvtLAP);

            return ChargerDonneesAImprimerPourEditionStock(
                                                filtresImpression,
                                                optionsImpression,
                                                impressionStockCritereTri,
                                                champsAEditer,
                                                champsARegrouper,
                                                champsATrier,
                                                existeColonneStockDebutOuFin,
                                                estRegistreCaveAutonome,
                                                gestionErreurs);
        }

        #endregion
    }
}
