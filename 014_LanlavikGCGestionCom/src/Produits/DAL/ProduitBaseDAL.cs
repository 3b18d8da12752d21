/*
 * Loads product records (ProduitBase) of the current domain from GCGestCom.Produit: one by id, a
 * list by ids optionally narrowed by product type, those tied to given INAO appellations, or only
 * the ids of products available in the TPV catalogue. A ProduitBaseChargementEnum flags value
 * drives both DonnerRequeteSelection, which builds the column list and joins, and
 * RenvoyerProduitBaseAPartirDataReader with its helpers, which read the matching columns back, so
 * the two must change together. Each public method opens a GCDataAccessSession tied to a
 * BusinessResult and completes it only while that result is successful. With the Stock flag,
 * quantities are loaded through StockDAL after the session closes.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    /// <summary>
    /// Data Access Layer for ProduitBase
    /// </summary>
    public static class ProduitBaseDAL
    {
        /// <summary>
        /// Chargement d'un ProduitBase par son ID
        /// </summary>
        /// <param name="id">ID du ProduitBase</param>
        /// <param name="produitBaseChargement">Ce que l'on souhaite récupérer comme informations un plus du produit de base</param>
        /// <param name="br">Business result</param>
        /// <returns>Un ProduitBase</returns>
        public static ProduitBase ChargerProduitBaseParId(Guid id, ProduitBaseChargementEnum produitBaseChargement, BusinessResult br)
        {
            // The BusinessResult is required because it collects errors raised by the session, the
            // command and the stock load, and it decides whether the session is completed.
            Requires.NotNull(br, "br");

            ProduitBase produitBase = null;

            // The session is bound to br, so database errors are recorded in br rather than
            // returned, and br.IsSuccess is checked afterwards to decide what happens next.
            using (var session = new GCDataAccessSession(br, typeof(ProduitBaseDAL)))
            {
                // The WHERE clause is appended after the joins built by DonnerRequeteSelection, so
                // the query stays valid whatever flags are set.
                string requete = DonnerRequeteSelection(produitBaseChargement);
                // Filtering on DomaineId as well as Id keeps the lookup inside the current domain;
                // a product id from another domain yields no row.
                requete += " WHERE P.DomaineId=@DOMAINEID AND P.Id=@ID ";

                using (var accessCommand = session.CreateSqlCommand(requete))
                {
                    accessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    accessCommand.SetParam("@ID", id);

                    // At most one row is expected; when no row comes back, produitBase stays null
                    // and the stock step below is skipped.
                    using (var reader = accessCommand.ExecuteReader())
                    { if (reader.Read()) { produitBase = RenvoyerProduitBaseAPartirDataReader(reader, produitBaseChargement); } }
                }

                // Complete is reached only on success, so a failed read leaves the session
                // uncompleted.
                if (br.IsSuccess)
                { session.Complete(); }
            }

            // --------------------------------------------------------------------------------
            // On charge la quantité du Produit en Stock
            // --------------------------------------------------------------------------------
            if (br.IsSuccess && produitBase != null)
            {

                // The stock load runs outside the session above and only when the caller asked for
                // Stock; DonnerRequeteSelection adds P.DepotDefautId under the same flag.
                if ((produitBaseChargement & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
                {
                    // The list is created before the query, so a failing stock load leaves the
                    // product with an empty list rather than null.
                    produitBase.ListeStockNullable = new List<Stock.Stock>();

                    // Only ProduitId and UniteStockId are set, so the stock query here has no
                    // company or depot narrowing, unlike the list version which goes through
                    // InitialiserStock.
                    Stock.Stock stock = new Stock.Stock()
                    {
                        ProduitId = produitBase.Id,
                        UniteStockId = produitBase.UniteStockId
                    };
                    // ChargerQuantiteStock fills the quantity on this same Stock instance and
                    // reports its own result, which is merged into br so a stock error also marks
                    // the whole load as failed.
                    br.Merge(StockDAL.ChargerQuantiteStock(stock));

                    if (br.IsSuccess)
                    {
                        // The stock is attached only if br is still successful after the merge, so
                        // a failed stock load leaves the list empty.
                        produitBase.ListeStockNullable.Add(stock);
                    }
                }
            }

            // Returns null when no product matches the id in this domain; br then carries no
            // violation for that case.
            return produitBase;
        }

        /// <summary>
        /// Chargement des ProduitBase via une liste de produit id
        /// </summary>
        /// <param name="listeId">Liste des Id des Produits à charger</param>
        /// <param name="produitBaseChargement">Les donnée à charger</param>
        /// <param name="filtreCompl">Filtre supplémentaire, précis besoin de chargement ciblé</param>
        /// <param name="br">Résultat retourné par la méthode si il y a erreur</param>
        /// <returns>Liste de ProduitBase chargé</returns>
        public static List<ProduitBase> ChargerListeProduitBaseParId(List<Guid> listeId, ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilterCompl filtreCompl, BusinessResult br)
        {
            Requires.NotNull(br, "br");
            // listeId must not be null; an empty list is allowed and changes the query, see below.
            Requires.NotNull(listeId, "listeId");

            List<ProduitBase> result = new List<ProduitBase>();

            using (var session = new GCDataAccessSession(br, typeof(ProduitBaseDAL)))
            {
                // The command is created with empty text because table-valued parameters must be
                // attached to it while the query text is still being assembled; the text is set
                // once it is complete.
                using (var accessCommand = session.CreateSqlCommand(""))
                {

                    string requete = DonnerRequeteSelection(produitBaseChargement);

                    // When listeId is empty no join is added, so the query is not restricted by id
                    // and returns every product of the domain that passes the other joins.
                    if (listeId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeId, "@LISTEPRODUIT", accessCommand);
                        // The ids are passed as a table-valued parameter of (DomainId, Value) rows
                        // and joined on both columns, which keeps the list restricted to the
                        // current domain.
                        requete += "INNER JOIN @LISTEPRODUIT LISTEPRODUIT ON LISTEPRODUIT.DomainId =P.DomaineId AND LISTEPRODUIT.[Value] = P.Id ";
                    }

                    // filtreCompl is optional; without it there is no type restriction, and the
                    // stock load later uses no company or depot.
                    if (filtreCompl != null)
                    {
                        List<string> listeTypeProduitsId = new List<string>();
                        
                        // TypeProduit in the filter is treated as a bit set: each enum value whose
                        // bits are all present in it is kept and converted to its database code
                        // through EnumHelper.GetDataValue.
                        foreach (TypeProduitEnum typeProduit in Enum.GetValues(typeof(TypeProduitEnum)))
                        {
                            if ((filtreCompl.TypeProduit & typeProduit) == typeProduit)
                            {
                                listeTypeProduitsId.Add(EnumHelper.GetDataValue<TypeProduitEnum>(typeProduit));
                            }
                        }

                        // If no enum value matches the filter, no join is added and every product
                        // type is returned.
                        if (listeTypeProduitsId.Count > 0)
                        {
                            // The selected type codes are sent as a string table parameter and
                            // matched with an inner join on P.TypeProduitId, giving an IN-like
                            // filter without building SQL text per value.
                            DataAccessTableParameterString tableParam = new DataAccessTableParameterString("@LISTETYPEPRODUITID");
                            
                            foreach (string valeur in listeTypeProduitsId)
                            {
                                tableParam.AddLine(valeur);
                            }

                            accessCommand.SetParam(tableParam);

                            requete += "INNER JOIN @LISTETYPEPRODUITID LISTETYPEPRODUITID ON LISTETYPEPRODUITID.[Value] = P.TypeProduitId ";
                        }
                    }

                    // The WHERE clause comes after all joins, so it is appended last; the domain
                    // parameter name must match the @DOMAINEID written here.
                    requete += " WHERE P.DomaineId = @DOMAINEID ";

                    accessCommand.CommandText = requete;
                    accessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = accessCommand.ExecuteReader())
                    {
                        // Every row read becomes a ProduitBase with the fields chosen by
                        // produitBaseChargement.
                        while (reader.Read())
                        {
                            ProduitBase produitBase = RenvoyerProduitBaseAPartirDataReader(reader, produitBaseChargement);
                            if (produitBase != null) { result.Add(produitBase); }
                        }
                    }
                }

                // Completing only on success leaves the session uncompleted if any error was
                // recorded in br.
                if (br.IsSuccess)
                { session.Complete(); }
            }

            // --------------------------------------------------------------------------------
            // On charge les quantités des articles en Stock ( s'il y en a d'après les articles ) 
            // --------------------------------------------------------------------------------
            if (br.IsSuccess)
            {
                // Stock is loaded for the whole list in grouped queries after the session is
                // closed, and its result is merged so stock errors fail the overall call.
                if ((produitBaseChargement & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
                {
                    br.Merge(ChargerListeProduitBaseStock(filtreCompl, result));
                }
            }
            // The list is returned even when br holds errors, so callers should check br before
            // relying on it.
            return result;
        }
        /// <summary>
        /// Renvoi la liste des stocks pour les articles donnés
        /// </summary>
        /// <param name="filtreCompl">Filtre du produit en argument, peut contenir des paramètres pour charger uniquement les stocks d'une société et d'un dépôt.</param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static BusinessResult ChargerListeProduitBaseStock(ProduitBaseChargementFilterCompl filtreCompl, List<ProduitBase> result)
        {
            // This method builds its own result and returns it; the caller merges it into its br.
            BusinessResult br = new BusinessResult();
            // Each key is a Stock template (company, depot, unit) and its value lists the ids of
            // products sharing that template, so one stock query is issued per distinct template
            // instead of one per product.
            Dictionary<Stock.Stock, List<Guid>> listeStockProduit = new Dictionary<Stock.Stock, List<Guid>>();
            // The dictionary is created without this comparer, so lookups use it explicitly
            // through Keys.Contains and the loop below rather than the dictionary's own key
            // matching.
            var comparer = new StockEqualityComparer();
           

            // --------------------------------------------------------------------------------
            // Initialise la liste des couples stock/liste de produitId;
            // --------------------------------------------------------------------------------
            foreach (ProduitBase pdtBase in result)
            {
                // Every product gets a fresh empty list first, so a product with no stock row
                // returned ends with an empty list, not null.
                pdtBase.ListeStockNullable = new List<Stock.Stock>();
                // Builds the grouping key from the product's stock unit and the filter's company
                // and depot, possibly replaced by the product's default depot.
                Stock.Stock stock = InitialiserStock(pdtBase, filtreCompl);

                // If an equivalent template already exists, the product id is added to that group;
                // the new stock instance is then dropped.
                if (listeStockProduit.Keys.Contains(stock,comparer))
                {
                    foreach (KeyValuePair<Stock.Stock, List<Guid>> item in listeStockProduit)
                    {
                        // Only entries equal to the new template under StockEqualityComparer
                        // receive the id.
                        if (comparer.Equals(item.Key, stock))
                        {
                            item.Value.Add(pdtBase.Id);
                        }
                    }
                }
                else
                {
                    // First product for this template: a new group is started with the template as
                    // key.
                    List<Guid> list = new List<Guid>();
                    list.Add(pdtBase.Id);
                    listeStockProduit.Add(stock, list);
                }
            }


            // --------------------------------------------------------------------------------
            // Boucle sur la liste des couples stock/liste de produit pour charger les quantités
            // --------------------------------------------------------------------------------
            foreach (KeyValuePair<Stock.Stock, List<Guid>> item in listeStockProduit)
            {
                // One quantity query per group; the third argument is passed as null, and the
                // group's company, depot and unit narrow the stock rows for the listed products.
                var retourStock = StockDAL.ChargerQuantiteStockListeProduit(
                    item.Key.SocieteId,
                    item.Key.DepotId,
                    null,
                    item.Key.UniteStockId,
                    item.Value);
                // Merged before the results are used, so any error from one group is kept in the
                // returned result while the other groups still run.
                br.Merge(retourStock);

                foreach (Stock.Stock stock in retourStock.Value)
                {
                    // A returned stock row is matched back to a product by id and, ignoring case,
                    // by stock unit; the first matching product in the list receives it.
                    ProduitBase pdt = result.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, stock.ProduitId) && string.Compare(p.UniteStockId, stock.UniteStockId, StringComparison.OrdinalIgnoreCase) == 0);
                    if (pdt != null)
                    {
                        // Products can receive several stock rows if the query returns more than
                        // one for the same product and unit.
                        pdt.ListeStockNullable.Add(stock);
                    }
                }
            }

            // Holds the merged results of every group query; its success tells the caller whether
            // all stock loads succeeded.
            return br;
        }

        /// <summary>
        /// Initialise la société et le dépot du Stock selon les filtres passés.
        /// </summary>
        /// <param name="produitBase"></param>
        /// <param name="filtreCompl"></param>
        /// <returns></returns>
        private static Stock.Stock InitialiserStock(ProduitBase produitBase, ProduitBaseChargementFilterCompl filtreCompl)
        {
            // The stock unit always comes from the product, so products with different units never
            // share a group.
            Stock.Stock stock = new Stock.Stock()
                {
                    UniteStockId = produitBase.UniteStockId
                };

            // Without a filter, SocieteId and DepotId keep their default values.
            if (filtreCompl != null)
            {
                // A filter with no company or depot sets Guid.Empty; for example a filter with
                // StockSocieteId set and StockDepotId null gives that company and Guid.Empty as
                // depot.
                stock.SocieteId = filtreCompl.StockSocieteId.HasValue ? filtreCompl.StockSocieteId.Value : Guid.Empty;
                stock.DepotId = filtreCompl.StockDepotId.HasValue ? filtreCompl.StockDepotId.Value : Guid.Empty;
            }
            // When ReprendreDepotArticle is set, the product's default depot takes priority over
            // the filter's depot, but only if the product has one; DepotDefautId is read only
            // under the Stock flag, which is also the only path that calls this method.
            if (filtreCompl != null && filtreCompl.ReprendreDepotArticle)
            {
                // Alimenter le dépôt avec celui de l'article en priorité.
                if (produitBase.DepotDefautId != null)
                {
                    stock.DepotId = produitBase.DepotDefautId.Value;
                }
            }

            // Two products with the same unit, company and depot produce equal templates and so
            // fall into one group.
            return stock;
        }


        /// <summary>
        /// Chargement de la liste des ProduitBase via leur IDs
        /// </summary>
        /// <param name="filtres">Les filtres de recherches</param>
        /// <param name="nombreProduit">Le nombre max de produits qui doivent être retournés</param>
        /// <returns>La liste des ProduitBase filtrés</returns>
        public static BusinessResult<List<Guid>> ChargerListeIdProduitTPV(ProduitBaseChargementFilter filtres, int nombreProduit)
        {
            // Value starts as an empty list so a successful search with no id read still returns a
            // list; the violation branches set it to null.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();

            using (var session = new GCDataAccessSession(br, typeof(ProduitBaseDAL)))
            {
                #region prepareRequetes

                // Two queries share the same joins and WHERE clause: the count decides whether the
                // id list is fetched at all.
                string requeteCount = "SELECT COUNT(*) FROM GCGestCom.TPVProduit TPVP ";
                string requeteSelect = "SELECT TPVP.ProduitId FROM GCGestCom.TPVProduit TPVP ";

                // The join to Produit is needed because the WHERE clause and the filters test
                // columns of P.
                string requeteJointure = " INNER JOIN GCGestCom.Produit P on TPVP.DomaineId=P.DomaineId AND P.Id = TPVP.ProduitId";

                // Restricts to TPV entries of the current domain that are marked available and
                // whose product has Visibilite '0'.
                string requeteWhere = " WHERE TPVP.DomaineId=@DOMAINEID";
                requeteWhere += " AND TPVP.EstDisponible='1'";
                requeteWhere += " AND P.Visibilite='0'";

                List<SqlParameter> listeParametresFiltres = new List<SqlParameter>();
                // Appends an AND condition for each filter that has values and collects the
                // matching SqlParameters; a null filter adds nothing.
                CompleterClauseWhere(ref requeteWhere, filtres, listeParametresFiltres);

                // The count command is built first; the same command object is reused for the
                // select, so the parameters added here stay attached and serve both queries.
                using (var accessCommand = session.CreateSqlCommand(requeteCount + requeteJointure + requeteWhere))
                {
                    accessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // Each filter value has its own numbered parameter, added one by one to the
                    // command.
                    if (listeParametresFiltres.Count > 0)
                    {
                        //ajout des filtres
                        foreach (SqlParameter param in listeParametresFiltres)
                        {
                            accessCommand.Parameters.Add(param);
                        }
                    }

                    // COUNT(*) always returns one row, so its value is read directly as an int.
                    int count = accessCommand.ExecuteScalar().CommandResultAsInt.Value;

                    #endregion prepareRequetes

                    #region gestionViolationsCount
                    // Count zero with every filter empty means no product is yet assigned to the
                    // TPV catalogue at all, reported as DoitAffecterArticles rather than as an
                    // empty search.
                    if (count == 0
                        && filtres.ListeCar1.IsNullOrEmpty()
                        && filtres.ListeCar2.IsNullOrEmpty()
                        && filtres.ListeCar3.IsNullOrEmpty()
                        && filtres.ListeCar4.IsNullOrEmpty()
                        && filtres.ListeCar5.IsNullOrEmpty()
                        && filtres.ListeCar6.IsNullOrEmpty()
                        && filtres.ListeCar7.IsNullOrEmpty()
                        && filtres.ListeCar8.IsNullOrEmpty()
                        && filtres.ListeCar9.IsNullOrEmpty()
                        && filtres.ListeCondiProduitId.IsNullOrEmpty()
                        && filtres.ListeCuveeId.IsNullOrEmpty()
                        && filtres.ListeEmballageId.IsNullOrEmpty()
                        && filtres.ListeFamilleId.IsNullOrEmpty()
                        && filtres.ListeMillesimeId.IsNullOrEmpty()
                        && filtres.CodeArticle.IsNullOrEmpty()
                        && filtres.LibelleArticle.IsNullOrEmpty())
                    {
                        // Si aucun critère d'affinage, on demande d'affecter des articles
                        br.Violations.Add(BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffecterArticles, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CatalogueTPV.DoitAffecterArticles);
                        // Value is cleared so callers see no list alongside the error.
                        br.Value = null;
                    }
                    else if (nombreProduit > 0 && count > nombreProduit || count == 0)
                    {
                        // Count zero reaching this branch means some filter was given, so the
                        // filters matched nothing.
                        if (count == 0)
                        {
                            br.Violations.Add(BusinessErrorKindsGestionCom.CatalogueTPV.AucunProduitPourFiltre, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CatalogueTPV.AucunProduitPourFiltre);
                        }
                        else
                        {
                            // More matches than nombreProduit: the caller is asked to narrow the
                            // filters and no ids are loaded.
                            br.Violations.Add(BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffinerFiltres, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CatalogueTPV.DoitAffinerFiltres);
                        }
                        // Value is null in both violation cases, just as in the branch above.
                        br.Value = null;
                    #endregion gestionViolations
                    }


                    else // on recupère les articles à afficher
                    {
                        // Only the SELECT part changes; joins, WHERE clause and parameters are
                        // those used by the count, so the rows read match the number counted.
                        accessCommand.CommandText = requeteSelect + requeteJointure + requeteWhere;

                        #region remplissageResultat
                        using (var reader = accessCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Missing or null ProduitId values read as Guid.Empty and are
                                // skipped below.
                                Guid id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "ProduitId", Guid.Empty);
                                if (!GuidHelper.IsNullOrEmpty(id)) { br.Value.Add(id); }
                            }
                        }
                        #endregion remplissageResultat
                    }
                #region init

                }

                // Completion depends on br.IsSuccess, and each violation above is added at Error
                // level, so the session is left uncompleted whenever one was reported.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion init

            return br;
        }

        /// <summary>
        /// Méthode de service de DAL Layer
        /// </summary>
        /// <param name="listeAppellationINAO">Liste des appellations INAO consernées</param>
        /// <param name="produitBaseChargement">Informations à charger pour les produits</param>
        /// <returns>La liste des produits concernées par les appellations filtrées</returns>
        public static BusinessResult<List<ProduitBase>> ChargerListeProduitSelonAppellationINAO(List<int> listeAppellationINAO,
            ProduitBaseChargementEnum produitBaseChargement)
        {
            // Value starts as an empty list so a search with no match returns an empty list, not
            // null.
            BusinessResult<List<ProduitBase>> br = new BusinessResult<List<ProduitBase>>() { Value = new List<ProduitBase>() };

            using (var session = new GCDataAccessSession(br, typeof(ProduitBaseDAL)))
            {
                StringBuilder sb = new StringBuilder();
                // The joins below reference alias F, which DonnerRequeteSelection only declares
                // when ProduitInfos is set, so callers must include that flag for the query to be
                // valid.
                sb.Append(DonnerRequeteSelection(produitBaseChargement));
                // Links each product's family to its wine/alcohol record, whose InaoAppellationId
                // is matched against the requested list.
                sb.Append(" INNER JOIN GCComptaMat.VinAlc V ON V.DomaineId = F.DomaineId AND V.Id = F.VinAlcId ");
                // The appellation ids go in as a (DomainId, Value) table parameter, joined on both
                // columns to stay inside the domain.
                sb.Append(" INNER JOIN @listeAppellationINAO listeAppellationINAO ON listeAppellationINAO.DomainId = V.DomaineId AND listeAppellationINAO.Value = V.InaoAppellationId ");
                // Excludes products with Visibilite '2' and the product whose code equals the
                // wine/alcohol record's code.
                sb.Append(" WHERE P.DomaineId=@DOMAINEID AND P.Visibilite <> '2' AND P.Code <> V.Code ");

                using (var accessCommand = session.CreateSqlCommand(sb.ToString()))
                {
                    accessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainInt(listeAppellationINAO, "@listeAppellationINAO", accessCommand);

                    // Every row is added without a null check, since
                    // RenvoyerProduitBaseAPartirDataReader returns a new object for each row.
                    using (var reader = accessCommand.ExecuteReader())
                    { while (reader.Read()) { br.Value.Add(RenvoyerProduitBaseAPartirDataReader(reader, produitBaseChargement)); } }
                }

                if (br.IsSuccess)
                { session.Complete(); }
            }

            return br;
        }

        #region Méthodes privées

        /// <summary>
        /// Renvoi la requête de selection pour charger un produit base
        /// </summary>
        /// <param name="produitBaseChargement">Indique les informations à charger</param>
        /// <returns>La requête de sélection</returns>
        private static String DonnerRequeteSelection(ProduitBaseChargementEnum produitBaseChargement)
        {
            // These base columns are selected whatever flags are set and are read unconditionally
            // by RenvoyerProduitBaseAPartirDataReader.
            String requeteSelection = "SELECT P.Id,P.Code,P.LibelleCourt,P.TypeProduitId,P.UniteStockId,P.UniteVenteCode,P.Visibilite";

            // Reads from aliases F and M, whose joins are added further down under the same flag;
            // Millesime is the year's code, not its id.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
            { requeteSelection += ",P.Degre,F.TypeFamPdtId,P.EstRemisable,P.QuantiteColis,P.Tare, P.Volume, P.Cubage, M.Code As Millesime "; }

            // Each flag below adds columns that the matching Renvoyer helper reads by name, so
            // column names and flags must stay aligned with those readers.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique)
            { requeteSelection += ",P.FamPdtId,P.CuveeId,P.MillesimeId,P.CondiProduitId,P.EmbalProduitId,P.Car1,P.Car2,P.Car3,P.Car4,P.Car5,P.Car6,P.Car7,P.Car8,P.Car9"; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification)
            { requeteSelection += ",P.CodeCourt,P.Structure,P.CodeBarre"; }

            // TPVP columns come from a left join, so products without a TPV row return nulls, read
            // back as false or null.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication)
            { requeteSelection += ",TPVP.EstDisponible,TPVP.EstPrixForce,TPVP.PrixCaisse,TPVP.UniteCaisse,P.EstPublieExportConnecteur,P.TypePrixExportConnecteurId,P.PrixExportConnecteur,P.UniteExportConnecteur, P.EstPublieBalance"; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.DepotDefaut) == ProduitBaseChargementEnum.DepotDefaut)
            { requeteSelection = requeteSelection ?? ""; }

            // Lot and stock settings are read by RenvoyerProduitParamStockEtLotAPartirDataReader.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
            { requeteSelection += ",P.GestionStockLot,P.IndicationLot"; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.Palette) == ProduitBaseChargementEnum.Palette)
            { requeteSelection = requeteSelection ?? ""; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.Proprietes) == ProduitBaseChargementEnum.Proprietes)
            { requeteSelection = requeteSelection ?? ""; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.CompositionNomenclature) == ProduitBaseChargementEnum.CompositionNomenclature)
            { requeteSelection = requeteSelection ?? ""; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif)
            { requeteSelection = requeteSelection ?? ""; }

            // DepotDefautId is needed by InitialiserStock when a filter asks to reuse the
            // product's depot.
            if ((produitBaseChargement & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
            { requeteSelection += ",P.DepotDefautId"; }

            // Joins must follow FROM and precede any JOIN or WHERE the callers append, so callers
            // add their clauses after this text.
            requeteSelection += " FROM GCGestCom.Produit P ";


            // Left join so products without a family are still returned, with null family columns.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
            { requeteSelection += " LEFT OUTER JOIN GCGestCom.FamPdt F ON P.FamPdtId=F.Id AND F.DomaineId=P.DomaineId "; }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication)
            { requeteSelection += " LEFT OUTER JOIN GCGestCom.TPVProduit TPVP ON TPVP.ProduitId=P.Id AND TPVP.DomaineId=P.DomaineId "; }

            // Added after the TPVP join but under the same flag as F, so ProduitInfos brings both
            // F and M.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
            { requeteSelection += " LEFT OUTER JOIN GCComptaMat.Millesime M ON M.Id = P.MillesimeId AND M.DomaineId=P.DomaineId "; }

            return requeteSelection;
        }

        /// <summary>
        /// Renvoi la clause where pour une donnée collection de données
        /// </summary>
        /// <param name="liste">Item concerné dans la clause when</param>
        /// <param name="nomChamp">Champ concerné dans la clause where</param>
        /// <param name="nomParam">nom du paramètre sql à utiliser</param>
        /// <param name="listeParameters">La liste des paramètres de la requête</param>
        /// <returns>Une string composant la clause where à passer à la requête</returns>
        private static String DonnerClauseWhereFilter(IList liste, String nomChamp, String nomParam, List<SqlParameter> listeParameters)
        {
            // A null or empty list returns an empty string, so the filter adds no condition.
            if (liste != null && liste.Count > 0)
            {
                bool isGuid = false;

                // The element type is decided from the first item only; every item is then cast to
                // that type.
                if (liste[0] is Guid)
                {
                    isGuid = true;
                }

                // paramList gathers the parameter names for the IN list; nulList becomes an IS
                // NULL test when any item is empty.
                string paramList = String.Empty;
                String nulList = String.Empty;

                // Parameter names take the item index as suffix, so indexes skipped for empty
                // Guids leave gaps, for example @FID_0,@FID_2.
                for (var i = 0; i < liste.Count; i++)
                {
                    if (isGuid)
                    {
                        // An empty Guid gets no parameter and instead turns on the IS NULL test
                        // for the column.
                        if (GuidHelper.IsNullOrEmpty((Guid)liste[i]))
                        {
                            nulList = nomChamp + " IS NULL";
                        }
                        else
                        {
                            if (paramList.Length > 0)
                            {
                                paramList += ",";
                            }
                            paramList += nomParam + '_' + i.ToString(CultureInfo.InvariantCulture);
                            // Each name is built with the invariant culture so the suffix is plain
                            // digits whatever the current culture.
                            listeParameters.Add(SqlParameterHelper.GetParameter(nomParam + '_' + i.ToString(CultureInfo.InvariantCulture), (Guid)liste[i]));
                        }
                    }

                    else
                    {
                        // Strings always get a parameter, even when empty.
                        if (paramList.Length > 0)
                        {
                            paramList += ",";
                        }
                        paramList += nomParam + '_' + i.ToString(CultureInfo.InvariantCulture);
                        listeParameters.Add(SqlParameterHelper.GetParameter(nomParam + '_' + i.ToString(CultureInfo.InvariantCulture), (String)liste[i]));

                        // An empty or null string also adds IS NULL, so that item matches both its
                        // own value and missing values.
                        if (String.IsNullOrEmpty((String)liste[i]))
                        {
                            nulList = nomChamp + " IS NULL";
                        }
                    }
                }


                // Values and an empty marker together: with [g1, Empty, g2] on P.FamPdtId and @FID
                // the result is " AND (P.FamPdtId IN (@FID_0,@FID_2) OR P.FamPdtId IS NULL)".
                if (!string.IsNullOrEmpty(paramList) && !string.IsNullOrEmpty(nulList))
                {
                    return " AND (" + nomChamp + " IN (" + paramList + ") OR " + nulList + ")";
                }
                if (!string.IsNullOrEmpty(paramList))
                {
                    // Values only: a plain IN list joined with AND to the existing clause.
                    return " AND " + nomChamp + " IN (" + paramList + ") ";
                }
                if (!string.IsNullOrEmpty(nulList))
                {
                    // Only empty markers: the column must be null.
                    return " AND " + nulList;
                }
            }

            return String.Empty;
        }
        
        /// <summary>
        /// Renvoi la clause where pour une donnée
        /// </summary>
        /// <param name="valeurChamp">Valeur recherchée dans le champ</param>
        /// <param name="nomChamp">Champ concerné dans la clause where</param>
        /// <param name="nomParam">nom du paramètre sql à utiliser</param>
        /// <param name="listeParameters">La liste des paramètres de la requête</param>
        /// <returns>Une string composant la clause where à passer à la requête</returns>
        private static String DonnerClauseWhereFilterContientChamp(string valeurChamp, String nomChamp, String nomParam, List<SqlParameter> listeParameters)
        {
            // Only null skips the filter; an empty string still adds a LIKE '%%' test, which
            // matches every non-null value.
            if (valeurChamp != null)
            {
                listeParameters.Add(SqlParameterHelper.GetParameter(nomParam, valeurChamp));
                // The value stays a parameter and the wildcards are concatenated in SQL, so the
                // search is a contains match on the column.
                return " AND " + nomChamp + " LIKE ('%'+" + nomParam + "+'%') ";
            }

            return String.Empty;
        }

        /// <summary>
        /// Complété la clause where avant d'executer la requête de sélection pour charger les produits selon les filtres
        /// </summary>
        /// <param name="clauseWhere">Clause where à compléter</param>
        /// <param name="filtres">Filtres de la requête</param>
        /// <param name="listeParametresFiltres">Parametre de la requête</param>
        private static void CompleterClauseWhere(ref string clauseWhere, ProduitBaseChargementFilter filtres, List<SqlParameter> listeParametresFiltres)
        {
            // With null filters the clause is left unchanged.
            if (filtres != null)
            {
                #region caracteristiques
                //famille
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeFamilleId, "P.FamPdtId", "@FID", listeParametresFiltres);
                //millesime
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeMillesimeId, "P.MillesimeId", "@MID", listeParametresFiltres);
                //condi produit
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCondiProduitId, "P.CondiProduitId", "@CPID", listeParametresFiltres);
                //cuvee
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCuveeId, "P.CuveeId", "@CID", listeParametresFiltres);
                //emballage
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeEmballageId, "P.EmbalProduitId", "@EID", listeParametresFiltres);
                //caractéristiques
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar1, "P.Car1", "@CAR1", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar2, "P.Car2", "@CAR2", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar3, "P.Car3", "@CAR3", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar4, "P.Car4", "@CAR4", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar5, "P.Car5", "@CAR5", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar6, "P.Car6", "@CAR6", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar7, "P.Car7", "@CAR7", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar8, "P.Car8", "@CAR8", listeParametresFiltres);
                clauseWhere += DonnerClauseWhereFilter(filtres.ListeCar9, "P.Car9", "@CAR9", listeParametresFiltres);
                #endregion

                #region preparationPour SQL Server 2014
                // CodeArticle et Libelle Article mais s'excluant mutuellement
                if (!String.IsNullOrWhiteSpace(filtres.CodeArticle) && !String.IsNullOrWhiteSpace(filtres.LibelleArticle) && filtres.CodeArticle.Equals(filtres.LibelleArticle))
                {
                    // When code and label hold the same text, either one may match: code contains
                    // it, or the label contains it with case- and accent-insensitive collation.
                    clauseWhere += " AND ( ";
                    clauseWhere += "P.Code LIKE ('%'+@CODE+'%') ";
                    clauseWhere += "OR P.LibelleCourt COLLATE Latin1_general_CI_AI LIKE ('%'+@LIBELLE+'%'))";
                    // Both parameters carry the same text, kept separate so each LIKE has its own
                    // name.
                    listeParametresFiltres.Add(SqlParameterHelper.GetParameter("@CODE", filtres.CodeArticle));
                    listeParametresFiltres.Add(SqlParameterHelper.GetParameter("@LIBELLE", filtres.LibelleArticle));

                }
                else // CodeArticle et LibelleArticle s'excluant mutuellement mais avec deux valeurs différente
                {
                    // Otherwise each value that is not null narrows the result independently with
                    // AND.
                    clauseWhere += DonnerClauseWhereFilterContientChamp(filtres.CodeArticle, "P.Code", "@CODE", listeParametresFiltres);
                    clauseWhere += DonnerClauseWhereFilterContientChamp(filtres.LibelleArticle, "P.LibelleCourt", "@LIBELLE", listeParametresFiltres);
                }
                #endregion 
            }
        }

        /// <summary>
        /// Renvoi le ProduitBase à partir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <param name="produitBaseChargement">Ce que l'on souhaite récupérer comme informations un plus du produit de base</param>
        /// <returns>Un ProduitBase</returns>
        private static ProduitBase RenvoyerProduitBaseAPartirDataReader(IDataReader reader, ProduitBaseChargementEnum produitBaseChargement)
        {
            // A new object is returned for every row; callers decide whether to keep it.
            var produitBase = new ProduitBase();

            // A null Id reads as Guid.Empty.
            produitBase.Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty);
            produitBase.Code = LectureEtConversionDonnees.LitDataReader<String>(reader, "Code", String.Empty);
            produitBase.LibCourt = LectureEtConversionDonnees.LitDataReader<String>(reader, "LibelleCourt", String.Empty);
            produitBase.TypeProduitId = LectureEtConversionDonnees.LitDataReader<String>(reader, "TypeProduitId", String.Empty);
            produitBase.UniteStockId = LectureEtConversionDonnees.LitDataReader<String>(reader, "UniteStockId", String.Empty);
            produitBase.UniteVenteCode = LectureEtConversionDonnees.LitDataReader<String>(reader, "UniteVenteCode", String.Empty);
            // Visibilite is read twice through two helpers: one gives EstVisible, defaulting to
            // true, the other EstInutilisable, defaulting to false.
            produitBase.EstVisible = LectureEtConversionDonnees.LitDataReaderVisibilite(reader, "Visibilite", true);
            produitBase.EstInutilisable = LectureEtConversionDonnees.LitDataReaderInutilisable(reader, "Visibilite", false);

            // Each flag reads the columns DonnerRequeteSelection added under the same flag;
            // sub-objects for unset flags keep their default values.
            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
            { produitBase.ProduitInfos = RenvoyerProduitInfosAPartirDataReader(reader); }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique)
            { produitBase.ProduitCaracteristique = RenvoyerProduitCaracteristiqueAPartirDataReader(reader); }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification)
            { produitBase.ProduitIdentification = RenvoyerProduitIdentificationAPartirDataReader(reader); }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication)
            { produitBase.ProduitPublication = RenvoyerProduitPublicationAPartirDataReader(reader); }

            if ((produitBaseChargement & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
            { produitBase.ProduitParamStockEtLot = RenvoyerProduitParamStockEtLotAPartirDataReader(reader); }

            // Read only under Stock because that is the only flag that selects P.DepotDefautId.
            if ((produitBaseChargement & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
            { 
                // Renvoie null si pas d'enregistrement.
                produitBase.DepotDefautId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "DepotDefautId", null);
            }

            return produitBase;
        }


        /// <summary>
        /// Renvoi les paramètres spéciaux de lot et de stock à partir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <returns>paramètres spéciaux de lot et de stock à partir du DataReader</returns>
        private static ProduitParamStockEtLot RenvoyerProduitParamStockEtLotAPartirDataReader(IDataReader reader)
        {
            // Missing or null values read as false for both lot settings.
            ProduitParamStockEtLot produitParamStockEtLot = new ProduitParamStockEtLot()
            {
                GestionStockLot = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "GestionStockLot", false),
                IndicationLot = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "IndicationLot", false)
            };

            return produitParamStockEtLot;
        }

        /// <summary>
        /// Renvoi les Informations du produit à partir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <returns>Informations du produit à partir du DataReader</returns>
        private static ProduitInfos RenvoyerProduitInfosAPartirDataReader(IDataReader reader)
        {
            // Columns come from P, from the left-joined F and from the left-joined M, so a product
            // with no family or year gets defaults here.
            var produitInfos = new ProduitInfos()
            {
                Degre = LectureEtConversionDonnees.LitDataReader<Nullable<Double>>(reader, "Degre", null),
                EstVinAlc = (LectureEtConversionDonnees.LitDataReader<String>(reader, "TypeFamPdtId", String.Empty) == ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL),
                EstRemisable = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "EstRemisable", false),
                QuantiteColis = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantiteColis", 0d),
                Tare = LectureEtConversionDonnees.LitDataReader<Decimal>(reader, "Tare", Decimal.Zero),
                Volume = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Volume", decimal.Zero),
                Cubage = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Cubage", decimal.Zero),
                Millesime = LectureEtConversionDonnees.LitDataReader<string>(reader, "Millesime", null)
            };

            return produitInfos;
        }

        /// <summary>
        /// Renvoi les Caracteristiques du produit à partir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <returns>Caracteristiques du produit à partir du DataReader</returns>
        private static ProduitCaracteristique RenvoyerProduitCaracteristiqueAPartirDataReader(IDataReader reader)
        {
            // Family, cuvée, year, packaging and container ids stay null when absent, while the
            // nine characteristic codes default to an empty string.
            var produitCaract = new ProduitCaracteristique()
            {
                FamilleId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "FamPdtId", null),
                CuveeId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "CuveeId", null),
                MillesimeId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "MillesimeId", null),
                CondiId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "CondiProduitId", null),
                EmballageId = LectureEtConversionDonnees.LitDataReader<Nullable<Guid>>(reader, "EmbalProduitId", null),
                Car1 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car1", String.Empty),
                Car2 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car2", String.Empty),
                Car3 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car3", String.Empty),
                Car4 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car4", String.Empty),
                Car5 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car5", String.Empty),
                Car6 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car6", String.Empty),
                Car7 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car7", String.Empty),
                Car8 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car8", String.Empty),
                Car9 = LectureEtConversionDonnees.LitDataReader<String>(reader, "Car9", String.Empty)
            };

            return produitCaract;
        }

        /// <summary>
        /// Renvoi les Identifications du produit à pratir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <returns>Les Identifications du produit</returns>
        private static ProduitIdentification RenvoyerProduitIdentificationAPartirDataReader(IDataReader reader)
        {
            // The Structure column feeds EstStructure; null reads as false.
            var produitCaract = new ProduitIdentification()
            {
                CodeCourt = LectureEtConversionDonnees.LitDataReader<String>(reader, "CodeCourt", String.Empty),
                EstStructure = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "Structure", false),
                CodeBarre = LectureEtConversionDonnees.LitDataReader<String>(reader, "CodeBarre", String.Empty)
            };

            return produitCaract;
        }

        /// <summary>
        /// Renvoi les Publications du produit à partir du DataReader
        /// </summary>
        /// <param name="reader">Le DataReader</param>
        /// <returns>Les Publications du produit à partir du DataReader</returns>
        private static ProduitPublication RenvoyerProduitPublicationAPartirDataReader(IDataReader reader)
        {
            // The TPV fields come from the left-joined TPVP row, so products absent from the TPV
            // catalogue read as not published, with no forced price or unit; the connector and
            // scale fields come from P.
            var produitPublication = new ProduitPublication()
            {
                EstPublieTPV = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "EstDisponible", false),
                EstPrixForceTPV = LectureEtConversionDonnees.LitDataReader<Boolean>(reader, "EstPrixForce", false),
                PrixForceTPV = LectureEtConversionDonnees.LitDataReader<Nullable<Double>>(reader, "PrixCaisse", null),
                UnitePrixForceTPV = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteCaisse", null),

                EstPublieExportConnecteur = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstPublieExportConnecteur", false),
                TypePrixExportConnecteurId = LectureEtConversionDonnees.LitDataReaderEnum<TypePrixExportConnecteurEnum?>(reader, "TypePrixExportConnecteurId", null),
                PrixExportConnecteur = LectureEtConversionDonnees.LitDataReader<Nullable<Double>>(reader, "PrixExportConnecteur", null),
                UniteExportConnecteur = LectureEtConversionDonnees.LitDataReaderString(reader, "UniteExportConnecteur", null),

                EstPublieBalance = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstPublieBalance", false)
            };

            return produitPublication;
        }

        #endregion
    }
}
