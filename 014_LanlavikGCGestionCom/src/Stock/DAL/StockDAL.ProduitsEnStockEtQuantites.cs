/*
 * Loads product lists and stock quantities from the GCGestCom.VueProduitStock view, and gathers
 * the data a stock movement detail needs before the stock is updated. ChargerListeProduitEnStock
 * builds its SQL from the filter, using ConstruireSupplementJoin for the joins and the where and
 * parameter helpers of the same partial class. It turns each row into a ProduitListe and keeps it
 * only if ProduitStockListeAAjouter accepts it on available stock and wine/alcohol criteria.
 * ChargerQuantiteStock and ChargerQuantiteStockListeProduit both have
 * ConstruireRequeteChargerQuantiteStock fill their command, adding one filter, select column and
 * group-by column for each Stock criterion that is set. MajInternalAvecMvtStockDetail resolves the
 * related objects through ChargerDonneesUtiles, converts the movement to a Stock, calls GererPmpa
 * when it applies, then calls MajStockInternal. The loading methods complete their
 * GCDataAccessSession only while the business result is still successful.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {
        #region Fonctions Statiques Privées
        
	    /// <summary>
        /// Construit la requête de jointures suivant les critères du filtre sur les produits en stock
        /// </summary>
        /// <param name="filtre">Filtre sur les produits en stock</param>
        /// <param name="modeChargement">Mode de chargement de la listeProduit</param>
        /// <returns>la requête de jointures</returns>
        private static string ConstruireSupplementJoin(ProduitListeFilter filtre,ProduitListeCst.ProduitListeModeChargementEnum modeChargement)
        {
		    string condiJoin = "";
            // When VolumeConditionnement is set, the join on CondiPdt is inner, so products with
            // no matching CondiProduitId are dropped. Otherwise it is a left outer join, which
            // keeps them with null CondiPdt columns.
            if(filtre.VolumeConditionnement!=null)
            {
                condiJoin = " INNER JOIN GCGestCom.Produit CondiPdt ON Pdt.DomaineId=CondiPdt.DomaineId AND Pdt.CondiProduitId = CondiPdt.Id ";
            }
            else
            {
                condiJoin = " LEFT OUTER JOIN GCGestCom.Produit CondiPdt ON Pdt.DomaineId=CondiPdt.DomaineId AND Pdt.CondiProduitId = CondiPdt.Id ";
            }
            // FamPdt is always left-joined, and both VinAlc joins below refer to the FamPdt alias,
            // so this join must come before them.
            condiJoin += " LEFT OUTER JOIN GCGestCom.FamPdt FamPdt ON Pdt.DomaineId=FamPdt.DomaineId AND Pdt.FamPdtId = FamPdt.Id ";
            
            
			// The left outer VinAlc join is added only when colour, alcohol quality, fiscal labels
			// or an appellation is filtered. An INAOAppellationId of zero or less counts as unset,
			// so that filter alone does not add the join.
			if(!string.IsNullOrEmpty(filtre.CouleurId)||!string.IsNullOrEmpty(filtre.QualiteAlcId)||(!EnumerableHelper.IsNullOrEmpty(filtre.ListeLibelleFiscal)) || (filtre.INAOAppellationId.HasValue && filtre.INAOAppellationId.Value>0))
            {
                condiJoin += " LEFT OUTER JOIN GCComptaMat.VinAlc VinAlc ON VinAlc.DomaineId=FamPdt.DomaineId AND FamPdt.VinAlcId = VinAlc.Id ";
            }

            // VinAlcInner is an inner join under its own alias, so it can sit alongside VinAlc.
            // When a VinAlcId is given or the family filter is VIN, it keeps only products whose
            // family links to an existing VinAlc.
            if(!GuidHelper.IsNullOrEmpty(filtre.VinAlcId) || filtre.FiltreFamille == ProduitListeCst.FiltreFamille.VIN)
            {
                condiJoin += " INNER JOIN GCComptaMat.VinAlc VinAlcInner ON VinAlcInner.DomaineId=FamPdt.DomaineId AND FamPdt.VinAlcId = VinAlcInner.Id ";
            }
            // Left outer join, so products without a TPVProduit row stay in the result with null
            // TPV columns.
            if (filtre.AfficherProduitsDispoTPV)
            {
                condiJoin += " LEFT OUTER JOIN GCGestCom.TPVProduit TPVProduit ON Pdt.DomaineId=TPVProduit.DomaineId AND TPVProduit.ProduitId = Pdt.Id ";
            }
            // HasFlag is true if either flag is present, so a filter that combines both flags
            // still adds only one PdtAddit join.
            if(filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.VinCommercialisable)
                || filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.BouteilleVin))
            {
                // The product key depends on the mode: Simple joins on Pdt.Id, while other modes
                // join on Pdt.ProduitId, which is the product column of the stock view used by the
                // Completee query.
                if(modeChargement == ProduitListeCst.ProduitListeModeChargementEnum.Simple)
                    condiJoin += " LEFT JOIN Cuverie.PdtAdditionnel PdtAddit ON PdtAddit.DomaineId = Pdt.DomaineId AND PdtAddit.ProduitId = Pdt.Id ";
                else
                {
                    condiJoin += " LEFT JOIN Cuverie.PdtAdditionnel PdtAddit ON PdtAddit.DomaineId = Pdt.DomaineId AND PdtAddit.ProduitId = Pdt.ProduitId ";
                }
            }

            return condiJoin;
        }

        /// <summary>
        /// Reads the fields that are always needed, then, only in Etendu mode, creates
        /// ProduitInfosListe from the stock columns. A null QtPhysique becomes 0.0. In any other
        /// mode ProduitInfosListe is not set here, so the StockDispo check in
        /// ProduitStockListeAAjouter is skipped for those rows.
        /// </summary>
        private static ProduitListe RenvoyerProduitStockListe(IDataReader dataReader, ProduitListeCst.ProduitInfosChargementEnum etendu)
        {
            var produit = new ProduitListe();
            AlimenterProduitStockListeSimple(dataReader, produit);

            if (etendu == ProduitListeCst.ProduitInfosChargementEnum.Etendu)
            {
                produit.ProduitInfosListe = new ProduitInfosListe();
                produit.ProduitInfosListe.CondiId = LectureEtConversionDonnees.LitDataReader(dataReader, "CondiProduitId", default(Guid?));
                produit.ProduitInfosListe.CuveeId = LectureEtConversionDonnees.LitDataReader(dataReader, "CuveeId", default(Guid?));
                produit.ProduitInfosListe.EtatFiscalId = LectureEtConversionDonnees.LitDataReader(dataReader, "EtatFiscalLogeId", (string)null);
                produit.ProduitInfosListe.MillesimeId = LectureEtConversionDonnees.LitDataReader(dataReader, "MillesimeId", default(Guid?));
                produit.ProduitInfosListe.StockDisponible = LectureEtConversionDonnees.LitDataReader(dataReader, "QtPhysique", 0.0);
                produit.ProduitInfosListe.UniteStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "UniteStockId", (string)null);
            }
            return produit;
        }

        private static void AlimenterProduitStockListeSimple(IDataReader dataReader, ProduitListe produit)
        {
            // The "Id" column is read here, which the stock query provides by aliasing
            // Pdt.ProduitId as Id.
            produit.Code = LectureEtConversionDonnees.LitDataReader(dataReader, "Code", (string)null);
            produit.LibCourt = LectureEtConversionDonnees.LitDataReader(dataReader, "LibelleCourt", (string)null);
            produit.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
            produit.TypeProduitId = LectureEtConversionDonnees.LitDataReader(dataReader, "TypeProduitId", (string)null);
        }

        /// <summary>
        /// Charge la liste des produits en stock
        /// </summary>
        public static List<ProduitListe> ChargerListeProduitEnStock(ProduitListeFilter filtre,
            ProduitListeCst.ProduitInfosChargementEnum etendueChargement, ProduitListeCst.ProduitListeVentilation ventilationStock, bool limiterNbResultats, BusinessResult businessResult)
        {
            // The VinAlc list is loaded only when a compatibility or taxable-category criterion is
            // set. Otherwise it stays null, and ProduitStockListeAAjouter reads a null list as "no
            // wine/alcohol check".
            var produits = new List<ProduitListe>();

            List<VinAlc> vinAlcs = null;
            if (!GuidHelper.IsNullOrEmpty(filtre.VinAlcIdCompatible) || !string.IsNullOrEmpty(filtre.CategPdtImposableId))
            {
                vinAlcs = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, businessResult);
            }
            // If loading VinAlc recorded a failure, no query runs and an empty list is returned.
            if (businessResult.IsSuccess)
            {
                using (var gcDataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
                {
                    // Completee mode is passed to the join, where and parameter builders alike, so
                    // PdtAddit is joined on Pdt.ProduitId, the stock view's product column.
                    string supplJoin = ConstruireSupplementJoin(filtre, ProduitListeCst.ProduitListeModeChargementEnum.Completee);
                    string sqlQry = "";

                        // Only AucuneVentilation builds a query. For any other value sqlQry stays
                        // empty, nothing is read, and the empty list is returned.
                        if (ventilationStock == ProduitListeCst.ProduitListeVentilation.AucuneVentilation)
                        {
                                    // The available quantity is physical plus purchase orders
                                    // minus sales orders minus sales delivery notes, summed over
                                    // every view row that shares the grouped columns. For example,
                                    // rows totalling 100 physical, 20 BCAchat, 30 BCVente and 10
                                    // BrVente give a QtPhysique of 80. View columns that are not
                                    // grouped, such as depot, are summed together.
                                    sqlQry = "SELECT Pdt.ProduitId as Id, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId, Pdt.CondiProduitId, Pdt.CuveeId, Pdt.EtatFiscalLogeId, "
                                             + " Pdt.MillesimeId, Pdt.UniteStockId, Sum(Pdt.QuantitePhysique + Pdt.QuantiteBCAchat - Pdt.QuantiteBCVente - Pdt.QuantiteBrVente) as QtPhysique, FamPdt.VinAlcId "
                                             + " FROM GCGestCom.VueProduitStock Pdt "
                                             + supplJoin
                                             + " WHERE " + ConstruireWhereSuivantProduitStockListeFilter(filtre, ProduitListeCst.ProduitListeModeChargementEnum.Completee)
                                             + " GROUP BY Pdt.ProduitId, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId, Pdt.CondiProduitId, Pdt.CuveeId, Pdt.EtatFiscalLogeId, "
                                             + " Pdt.MillesimeId, Pdt.UniteStockId, FamPdt.VinAlcId "
                                             + " ORDER BY Pdt.Code ";
                        }

                    if (!string.IsNullOrEmpty(sqlQry))
                    {
                        using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(sqlQry))
                        {
                            RenseignerParametresSQLProduitStockListeFilter(command, filtre, ProduitListeCst.ProduitListeModeChargementEnum.Completee);

                            using (DataAccessReaderResult dataReader = command.ExecuteReader())
                            {
                                // i counts every row read, including rows that the filter later
                                // rejects, so the limit applies to raw rows and not to kept
                                // products.
                                int i = 0;
                                while (dataReader.Read())
                                {
                                    i++;
                                    if (limiterNbResultats)
                                    {
                                        // The row after Nombre_Max_ProduitStockList triggers the
                                        // stop. A blocking violation is added and a new empty list
                                        // is returned from inside the using block, so the session
                                        // is disposed without Complete.
                                        if (i> Nombre_Max_ProduitStockList)
                                        {
                                            businessResult.Violations.Add(ErreursCommunes.TropDeDonneesACharger, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Produit.TropDeProduitsAAfficher);
                                            return new List<ProduitListe>();
                                        }
                                    }
                                    // Each row is built before it is filtered, because
                                    // ProduitStockListeAAjouter reads both the built product (its
                                    // stock) and the reader (its VinAlcId).
                                    ProduitListe produit = RenvoyerProduitStockListe(dataReader, etendueChargement);
                                    if (ProduitStockListeAAjouter(dataReader, produit, filtre, vinAlcs))
                                    {
                                        produits.Add(produit);
                                    }
                                }
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }
            return produits;
        }

        /// <summary>
        /// Works out whether a loaded row stays in the list. It uses a local BusinessResult, so
        /// compatibility violations decide the outcome here and never reach the caller's result.
        /// </summary>
        private static bool ProduitStockListeAAjouter(IDataReader dataReader, ProduitListe pdt, ProduitListeFilter filtre, List<VinAlc> listeVinAlc)
        {
            BusinessResult businessResult = new BusinessResult();
            bool produitStockListeAAjouter = true;
            if (filtre.StockDispo != null)
            {
                if (filtre.StockDispo != null && pdt != null && pdt.ProduitInfosListe != null)
                {
                    // A product whose available stock equals the requested minimum is kept. With
                    // StockDispo 10, a stock of 10 passes and 9.5 is rejected.
                    if (pdt.ProduitInfosListe.StockDisponible < filtre.StockDispo.Value)
                    {
                        return false;
                    }
                }
            }
            // A null listeVinAlc means the caller set neither the compatibility nor the category
            // criterion. In that case every non-null product is accepted.
            if (dataReader != null && pdt != null && filtre != null && listeVinAlc != null)
            {
                if (GuidHelper.IsNullOrEmpty(filtre.VinAlcIdCompatible) && string.IsNullOrEmpty(filtre.CategPdtImposableId))
                {
                    produitStockListeAAjouter = true;
                }
                else
                {
                    // The current VinAlcId comes from the FamPdt.VinAlcId column of the row. A row
                    // without one, or whose id is not in the loaded list, is rejected before any
                    // other check.
                    Guid? vinAlcIdCourant = null;
                    vinAlcIdCourant = dataReader.GetValue<Guid?>(
                        "VinAlcId",
                        vinAlcIdCourant
                    );

                    VinAlc vinAlcCourant = null;
                    if (!GuidHelper.IsNullOrEmpty(vinAlcIdCourant))
                    {
                        vinAlcCourant = listeVinAlc.Find(vin => vin.Id == vinAlcIdCourant);
                        if (vinAlcCourant == null)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                    if (!GuidHelper.IsNullOrEmpty(filtre.VinAlcIdCompatible))
                    {
                        if (!GuidHelper.IsNullOrEmpty(vinAlcIdCourant))
                        {
                            // The reference VinAlc must also be in the loaded list, otherwise the
                            // product is rejected.
                            VinAlc vinFiltre = listeVinAlc.FirstOrDefault(vin => vin.Id == filtre.VinAlcIdCompatible.Value);
                            if (vinFiltre == null)
                            {
                                produitStockListeAAjouter = false;
                            }
                            else
                            {                                
                                // Only blocking violations from EstCompatible reject the product,
                                // so a rule that raises only warnings still keeps it.
                                businessResult.Merge(VinAlcRules.EstCompatible(vinAlcCourant, vinFiltre));
                                produitStockListeAAjouter = !businessResult.HasViolations(BusinessViolationLevel.Blocking);
                            }
                        }
                        else
                        {
                            produitStockListeAAjouter = false;
                        }
                    }
                    // The category check runs only if the product is still accepted. vinAlcCourant
                    // cannot be null here because the earlier branches return. The product passes
                    // if at least one of its DroitsTaxes entries has the requested
                    // CategPdtImposableId.
                    if (produitStockListeAAjouter && !string.IsNullOrEmpty(filtre.CategPdtImposableId))
                    {
                        produitStockListeAAjouter = vinAlcCourant.DroitsTaxes.Exists(d => d.CategPdtImposableId == filtre.CategPdtImposableId);
                    }
                }
            }
            else
            {
                produitStockListeAAjouter = (pdt != null);
            }

            return produitStockListeAAjouter;
        }

        /// <summary>
        /// Charge les quantités d'un stock
        /// </summary>
        public static BusinessResult<Stock> ChargerQuantiteStock(Stock stock)
        {
            // The stock passed in is both the criteria and the target: its quantities are
            // overwritten from the first result row and it is returned as Value. If no row
            // matches, its quantities keep their previous values.
            Requires.NotNull(stock, "stock");
            BusinessResult<Stock> businessResult = new BusinessResult<Stock>();
            using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // The command starts with empty text, because
                // ConstruireRequeteChargerQuantiteStock sets both CommandText and the parameters.
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(""))
                {                    
                    ConstruireRequeteChargerQuantiteStock(stock, null,command);

                    using (IDataReader dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. With no product list, the builder queries
                        // just stock.ProduitId, but the grouping by unit and other columns can
                        // still produce several rows.
                        if (dataReader.Read())
                        {                            
                            stock.QtBRVente = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBRVente", 0.0);
                            stock.QtBCVente = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBCVente", 0.0);
                            stock.QtBCAchat = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBCAchat", 0.0);
                            stock.QtPhysique = LectureEtConversionDonnees.LitDataReader(dataReader, "QtPhysique", 0.0);

                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = stock;
                    gcDataAccessSession.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Charge les quantités en stock pour un liste de produit à l'aide de la vue vueProduitStock
        /// /!\ Attention cela signifie que l'unité des quantités rendues est l'unité de stock du produit.
        /// </summary>
        /// <param name="societeId">|'null' alors ignoré</param>
        /// <param name="depotId">|'null' alors ignoré</param>
        /// <param name="emplacementId">|'null' alors ignoré</param>
        public static BusinessResult<List<Stock>> ChargerQuantiteStockListeProduit(Guid? societeId, Guid? depotId, Guid? emplacementId, string uniteStockId, IEnumerable<Guid> listeProduitId)
        {
            BusinessResult<List<Stock>> businessResult = new BusinessResult<List<Stock>>();
            // Value is initialised up front, so callers receive an empty list rather than null
            // when no row matches.
            businessResult.Value = new List<Stock>();
            using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(""))
                {
                    // Null societe or depot ids become Guid.Empty, which the query builder treats
                    // as "not set", so those columns are neither filtered nor grouped.
                    Stock stock = new Stock() { SocieteId = societeId != null ? societeId.Value : Guid.Empty, DepotId = depotId != null ? depotId.Value : Guid.Empty, EmplacementId = emplacementId, UniteStockId = uniteStockId};


                    ConstruireRequeteChargerQuantiteStock(stock, listeProduitId, command);

                    using (IDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row gets a deep copy of the template, so the list entries do
                            // not share one object. Each copy keeps the template's societe, depot,
                            // emplacement and unit, and takes the product id and quantities from
                            // its row.
                            Stock stockCourant = CloneableManager.DeepCopy(stock);
                            stockCourant.ProduitId = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
                            stockCourant.QtBRVente = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBRVente", 0.0);
                            stockCourant.QtBCVente = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBCVente", 0.0);
                            stockCourant.QtBCAchat = LectureEtConversionDonnees.LitDataReader(dataReader, "QtBCAchat", 0.0);
                            stockCourant.QtPhysique = LectureEtConversionDonnees.LitDataReader(dataReader, "QtPhysique", 0.0);

                            businessResult.Value.Add(stockCourant);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Assembles the query from four builders appended in a fixed order: select, from/join,
        /// where, group by. Every optional criterion appends to three of them at once, so the
        /// selected columns always match the grouping.
        /// </summary>
        private static void ConstruireRequeteChargerQuantiteStock(Stock stock, IEnumerable<Guid> listeProduitId, DataAccessCommand command)
        {
            StringBuilder strBuildSelect = new StringBuilder();
            StringBuilder strBuildSelectJoin = new StringBuilder();
            StringBuilder strBuildWhere = new StringBuilder();
            StringBuilder strBuildGroupby = new StringBuilder();

            strBuildSelect.Append(" SELECT ProduitId, UniteStockId ");
            // Joining a table-valued parameter on domain and product id restricts the view to the
            // requested products without building an IN list.
            strBuildSelectJoin.Append(" FROM GCGestCom.VueProduitStock vps INNER JOIN @tableListeProduitId tableListeProduitId ");
            strBuildSelectJoin.Append(" ON tableListeProduitId.DomainId = vps.DomaineId AND tableListeProduitId.Value = vps.ProduitId ");

            strBuildWhere.Append(" WHERE (DomaineId = @DOMAINEID)");

            strBuildGroupby.Append(" GROUP BY ProduitId, UniteStockId ");

            // An empty or null list falls back to the single product of the stock template.
            if (EnumerableHelper.IsNullOrEmpty(listeProduitId))
            {
                listeProduitId = new List <Guid>(){stock.ProduitId};
            }

            Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainGuid DAT = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeProduitId, "tableListeProduitId");
	        
            command.SetParam(DAT);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

            if (!string.IsNullOrEmpty(stock.UniteStockId))
            {
                strBuildWhere.Append(" AND (UniteStockId = @UNITESTOCKID) ");
                command.SetParam("UNITESTOCKID", stock.UniteStockId);
            }
            // Each criterion that is set adds its column to select, where and group by. With only
            // SocieteId set, the query becomes SELECT ProduitId, UniteStockId, SocieteId, sums …
            // WHERE DomaineId and SocieteId match, GROUP BY ProduitId, UniteStockId, SocieteId.
            if (!GuidHelper.IsNullOrEmpty(stock.SocieteId))
            {
                strBuildSelect.Append(",SocieteId ");
                strBuildWhere.Append(" AND (SocieteId = @SOCIETEID) ");
                strBuildGroupby.Append(",SocieteId ");
                command.SetParam("SOCIETEID", stock.SocieteId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.DepotId))
            {
                strBuildSelect.Append(",DepotId ");
                strBuildWhere.Append(" AND (DepotId = @DEPOTID) ");
                strBuildGroupby.Append(",DepotId ");
                command.SetParam("depotId", stock.DepotId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.LotId))
            {
                strBuildSelect.Append(",LotId ");
                strBuildWhere.Append(" AND (LotId = @LOTID) ");
                strBuildGroupby.Append(",LotId ");
                command.SetParam("lotId", stock.LotId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.CuveeId))
            {
                strBuildSelect.Append(",CuveeId ");
                strBuildWhere.Append(" AND (CuveeId = @CUVEEID) ");
                strBuildGroupby.Append(",CuveeId ");
                command.SetParam("CuveeId", stock.CuveeId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.MillesimeId))
            {
                strBuildSelect.Append(",MillesimeId ");
                strBuildWhere.Append(" AND (MillesimeId = @MILLESIMEID) ");
                strBuildGroupby.Append(",MillesimeId ");
                command.SetParam("MillesimeId", stock.MillesimeId);
            }
            if (!string.IsNullOrEmpty(stock.DetentionDroitId))
            {
                strBuildSelect.Append(",DetentionDroitId ");
                strBuildWhere.Append(" AND (DetentionDroitId = @DETENTIONDROITID) ");
                strBuildGroupby.Append(",DetentionDroitId ");
                command.SetParam("DetentionDroitId", stock.DetentionDroitId);
            }
            if (!string.IsNullOrEmpty(stock.EtatFiscalLogeId))
            {
                strBuildSelect.Append(",EtatFiscalLogeId ");
                strBuildWhere.Append(" AND (EtatFiscalLogeId = @ETATFISCALLOGEID) ");
                strBuildGroupby.Append(",EtatFiscalLogeId ");
                command.SetParam("etatFiscalLogeId", stock.EtatFiscalLogeId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.CondiProduitId))
            {
                strBuildSelect.Append(",CondiProduitId ");
                strBuildWhere.Append(" AND (CondiProduitId = @CONDIPRODUITID) ");
                strBuildGroupby.Append(",CondiProduitId ");
                command.SetParam("CondiProduitId", stock.CondiProduitId);
            }
            if (!GuidHelper.IsNullOrEmpty(stock.EmplacementId))
            {
                strBuildSelect.Append(",EmplacementId ");
                strBuildWhere.Append(" AND (EmplacementId = @EMPLACEMENTID) ");
                strBuildGroupby.Append(",EmplacementId ");
                command.SetParam("emplacementId", stock.EmplacementId);
            }
            // A degree that is null, zero or negative is treated as unset and adds no filter.
            if (stock.Degre != null && stock.Degre > 0)
            {
                strBuildSelect.Append(",Degre ");
                strBuildWhere.Append(" AND (Degre = @DEGRE) ");
                strBuildGroupby.Append(", Degre ");
                command.SetParam("DEGRE", stock.Degre.Value);
            }
            // The four quantities are summed separately, unlike the product list query, which
            // combines them into one available figure.
            strBuildSelect.Append(",  SUM(QuantiteBCAchat) AS QtBCAchat, SUM(QuantiteBCVente) AS QtBCVente, SUM(QuantitePhysique) AS QtPhysique, SUM(QuantiteBRVente) AS QtBRVente");


            StringBuilder chaineQry = new StringBuilder();
            chaineQry.Append(strBuildSelect);
            chaineQry.Append(strBuildSelectJoin);
            chaineQry.Append(strBuildWhere);
            chaineQry.Append(strBuildGroupby);
            command.CommandText = chaineQry.ToString();
        }

        /// <summary>
        /// Resolves the product, packaging, family, VinAlc, depot and stock settings for a movement
        /// detail. It first takes whatever the optional provider holds, then loads from the DAL
        /// anything that is missing or does not match the ids of the movement. DAL errors build up
        /// in one result, and loading goes on after them. Only a missing product stops early.
        /// </summary>
        private static BusinessResult ChargerDonneesUtiles(
            FournisseurAncetreMvtBase fournisseurDonnees,
            MvtStockDetail mvtStockDetail, bool estLogicielViticole,
            out Produit produit, out Conditionnement condi, out FamArt famArt, out VinAlc vinAlc, out Depot depot, out ParamStock paramStock)
        {
            // Every out value starts as null, so the method can return early, or without a
            // provider, without leaving any out value unassigned.
            produit = null;
            condi = null;
            famArt = null;
            vinAlc = null;
            depot = null;
            paramStock = null;
            if (fournisseurDonnees != null)
            {
                produit = fournisseurDonnees.ProduitUtilise(new Guid?(mvtStockDetail.ProduitId));
                condi = fournisseurDonnees.CondiUtilise(mvtStockDetail.CondiId);
                if (produit != null)
                {
                    famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
                }
                if (estLogicielViticole && famArt != null)
                {
                    vinAlc = fournisseurDonnees.VinAlcUtilise(new Guid?(famArt.VinAlcId));
                }
                depot = fournisseurDonnees.DepotUtilise(new Guid?(mvtStockDetail.DepotId));
                paramStock = fournisseurDonnees.ParamStock;
            }
            BusinessResult businessResult = new BusinessResult();
            // A cached product is replaced when its id differs from the movement's. If the
            // movement has no product id, no load is attempted and the ProduitInexistant branch
            // below follows.
            if (produit == null || !GuidHelper.IsEqual(mvtStockDetail.ProduitId, produit.Id))
            {
                if (!GuidHelper.IsNullOrEmpty(mvtStockDetail.ProduitId))
                {
                    produit = ProduitDAL.ChargerProduitParId(mvtStockDetail.ProduitId, businessResult);
                }
            }
            if (produit != null)
            {
                if (famArt == null || !GuidHelper.IsEqual(produit.FamPdtId, famArt.Id))
                {
                    if (!GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                    {
                        famArt = FamArtDAL.ChargerParId(produit.FamPdtId.Value, businessResult);
                    }
                }
                // The VinAlc is reloaded when it is missing or its id differs from the family's
                // VinAlcId, and only when the family has one.
                if (estLogicielViticole && (vinAlc == null || !GuidHelper.IsEqual(famArt.VinAlcId, vinAlc.Id)) && famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                {
                    vinAlc = VinAlcDAL.ChargerVinAlcParId(famArt.VinAlcId, VinAlcChargementEnum.Simple, businessResult);
                }
            }
            else
            {
                // Without a product nothing else can be resolved, so a blocking violation is
                // returned. Out values already taken from the provider stay as they were.
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Produit.ProduitInexistant);
                return businessResult;
            }
            // Packaging is loaded only when the provider did not supply it and the movement names
            // one. The separate result of ProduitService is merged so that its errors are
            // reported.
            if (condi == null && !GuidHelper.IsNullOrEmpty(mvtStockDetail.CondiId))
            {
                BusinessResult resultCondi;
                condi = new ProduitService().ChargerConditionnementParId(mvtStockDetail.CondiId.Value, out resultCondi);
                businessResult.Merge(resultCondi);
            }
            if (depot == null && !GuidHelper.IsNullOrEmpty(mvtStockDetail.ProduitId))
            {
                depot = DepotDAL.ChargerParId(mvtStockDetail.DepotId, businessResult);
            }
            // Stock settings are loaded once when the provider has none.
            if (paramStock == null)
            {
                paramStock = ParamStockDAL.ChargerParamStock(false, businessResult);
            }
            return businessResult;
        }

        /// <summary>
        /// Applies one movement detail to the stock. estLogicielViticole is fixed to true, so the
        /// VinAlc is always resolved. Each stage returns as soon as the accumulated result is no
        /// longer successful, so no stock is written after an error.
        /// </summary>
        internal static void MajInternalAvecMvtStockDetail(bool annulation, MvtStockDetail mvtStockDetail, out BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees = null, bool? existeLigneInventairePost = null)
        {
            bool estLogicielViticole = true;
            Produit produit;
            Conditionnement condi;
            FamArt famArt;
            VinAlc vinAlc;
            Depot depot;
            ParamStock paramStock;
            businessResult = ChargerDonneesUtiles(fournisseurDonnees, mvtStockDetail, estLogicielViticole, out produit, out condi, out famArt, out vinAlc, out depot, out paramStock);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            BusinessResult businessResultRules;
            // A movement without packaging passes false for the Loge flag. The annulation flag is
            // handed to the rules that build the Stock.
            Stock stock = StockRules.MvtStockDetailVersStock(annulation, mvtStockDetail, produit, famArt, vinAlc, estLogicielViticole, depot.GestionEmplacement, paramStock, condi != null && condi.Loge, out businessResultRules);
            businessResult.Merge(businessResultRules);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            // GererPmpa runs only for physical-quantity movements when the stock settings enable
            // valuation. existeLigneInventairePost is passed through to it unchanged.
            if (mvtStockDetail.TypeStockQteId == StockCst.TypeStockQte.Physique && paramStock != null && paramStock.ValorisationStock)
            {
                businessResult.Merge(GererPmpa(stock, mvtStockDetail, produit, paramStock, annulation, existeLigneInventairePost));
                if (!businessResult.IsSuccess)
                {
                    return;
                }
            }
            // The stock is written last, with its errors added to the same result that the caller
            // receives through the out parameter.
            StockDAL.MajStockInternal(stock, businessResult);
        }
        #endregion
    }
}
