/*
 * Builds two SQL fragments for a stock consultation: the column list for the chosen grouping
 * criterion, and the WHERE condition that filters stock rows.
 * DonnerColonnesConsultStockSuivantCritere returns either aliased select columns or the same
 * columns without aliases, and adds extra columns for negoce products and the calculation mode.
 * DonnerConsutlStockWhereSuivantRequete combines fixed domain and visibility filters, product-type
 * filters, company, depot and location filters, then one equality or IS NULL test per criterion.
 * It walks an ordered criterion list taken from param.CriteresTri or built by
 * ConstruireListeCriteresPourAutresArticles. The fragments use the table aliases PdtStock, FamPdt,
 * Millesime, PdtCondi, Cuvee, PdtEmbal, Lot and VinAlc, and named @ parameters that the
 * surrounding query must join and bind under exactly these names.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Contracts;
using Lanlavik.GC.GestionCom.Stock.Entities;
using Lanlavik.GC.GestionCom.Stock.Rules;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe de StockDAL
    /// </summary>
    public static partial class StockDAL
    {
        #region Méthodes privées

        #region donnerColonnesConsultStockSuivantCritere

        /// <summary>
        /// Permet de donner les mots clefs SQL permettant de sélectionner les différents critères de la recherche.
        /// </summary>
        /// <param name="requete">Le critère de consultation de stock.</param>
        /// <param name="parametre">Le mode de calcul des quantités.</param>
        /// <param name="clauseSelect">La clause select doit être construite.</param>
        /// <param name="codeRequete">Le code de la requête à utiliser.</param>
        /// <returns>Les mots clefs SQL permettant de sélectionner les différents critères de la recherche</returns>
        private static string DonnerColonnesConsultStockSuivantCritere(ConsultStockRequete requete,
                                                                       ConsultStockParam parametre, bool clauseSelect, string codeRequete)
        {
            // Starts empty, so a null criterion leaves only the negoce columns and the codeRequete
            // prefix, when those apply.
            var requeteSql = "";

            // A null criterion skips the switch entirely but still goes on to the negoce columns
            // and the codeRequete prefix below.
            if (requete.ConsultStockCritere != null)
                switch (requete.ConsultStockCritere.Value)
                {
                    // Aucun returns at once, so unlike a null criterion it gets no negoce columns
                    // and no codeRequete prefix.
                    case ConsultStockCritere.Aucun:
                        return "";
                    case ConsultStockCritere.FamillePdt:
                        // In every case the select branch aliases the columns as Id and Libelle,
                        // giving each criterion the same column names. The other branch lists the
                        // same columns bare, without aliases.
                        if (clauseSelect)
                            requeteSql = " PdtStock.FamPdtId AS Id, FamPdt.LibelleCourt AS Libelle ";
                        else
                            requeteSql = " PdtStock.FamPdtId, FamPdt.LibelleCourt ";
                        break;
                    // Millesime reads its key and code from the Millesime alias, not from
                    // PdtStock.
                    case ConsultStockCritere.Millesime:
                        if (clauseSelect)
                            requeteSql = " Millesime.Id AS Id, Millesime.Code AS Libelle ";
                        else
                            requeteSql = " Millesime.Id, Millesime.Code ";
                        break;
                    // Condi takes both columns from the PdtCondi alias, which the negoce columns
                    // below also read.
                    case ConsultStockCritere.Condi:
                        if (clauseSelect)
                            requeteSql = " PdtCondi.Id AS Id, PdtCondi.LibelleCourt AS Libelle ";
                        else
                            requeteSql = " PdtCondi.Id , PdtCondi.LibelleCourt ";
                        break;
                    case ConsultStockCritere.Cuvee:
                        if (clauseSelect)
                            requeteSql = " Cuvee.Id AS Id, Cuvee.Libelle AS Libelle ";
                        else
                            requeteSql = " Cuvee.Id, Cuvee.Libelle ";
                        break;
                    // Embalage pairs the key stored on PdtStock with the label from the PdtEmbal
                    // alias.
                    case ConsultStockCritere.Embalage:
                        if (clauseSelect)
                            requeteSql = " PdtStock.EmbalProduitId AS Id, PdtEmbal.LibelleCourt AS Libelle";
                        else
                            requeteSql = " PdtStock.EmbalProduitId , PdtEmbal.LibelleCourt ";
                        break;
                    // For Carac1 to Carac9, Id and Libelle are the same PdtStock column. Id
                    // therefore holds the characteristic's text value rather than a key.
                    case ConsultStockCritere.Carac1:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car1 AS Id, PdtStock.Car1 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car1 , PdtStock.Car1 ";
                        break;
                    case ConsultStockCritere.Carac2:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car2 AS Id, PdtStock.Car2 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car2 , PdtStock.Car2 ";
                        break;
                    case ConsultStockCritere.Carac3:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car3 AS Id, PdtStock.Car3 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car3 , PdtStock.Car3 ";
                        break;
                    case ConsultStockCritere.Carac4:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car4 AS Id, PdtStock.Car4 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car4 , PdtStock.Car4 ";
                        break;
                    case ConsultStockCritere.Carac5:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car5 AS Id, PdtStock.Car5 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car5 , PdtStock.Car5 ";
                        break;
                    case ConsultStockCritere.Carac6:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car6 AS Id, PdtStock.Car6 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car6 , PdtStock.Car6 ";
                        break;
                    case ConsultStockCritere.Carac7:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car7 AS Id, PdtStock.Car7 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car7 , PdtStock.Car7 ";
                        break;
                    case ConsultStockCritere.Carac8:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car8 AS Id, PdtStock.Car8 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car8 , PdtStock.Car8 ";
                        break;
                    case ConsultStockCritere.Carac9:
                        if (clauseSelect)
                            requeteSql = " PdtStock.Car9 AS Id, PdtStock.Car9 AS Libelle ";
                        else
                            requeteSql = " PdtStock.Car9 , PdtStock.Car9 ";
                        break;
                    // Produit returns two columns beyond Id and Libelle: GestionStockLot and the
                    // product Code.
                    case ConsultStockCritere.Produit:
                        if (clauseSelect)
                            requeteSql =
                                " PdtStock.ProduitId AS Id, PdtStock.Code AS Libelle, PdtStock.GestionStockLot AS GestionStockLot, PdtStock.Code AS Code";
                        else
                            requeteSql =
                                " PdtStock.ProduitId, PdtStock.Code, PdtStock.GestionStockLot, PdtStock.Code ";
                        break;
                    // Lot takes the key from PdtStock and the label from the Lot alias's NrLot
                    // column.
                    case ConsultStockCritere.Lot:
                        if (clauseSelect)
                            requeteSql = " PdtStock.LotId AS Id, Lot.NrLot AS Libelle";
                        else
                            requeteSql = " PdtStock.LotId, Lot.NrLot ";
                        break;
                    // Couleur yields only an Id column, with no Libelle, and reads it from the
                    // VinAlc alias.
                    case ConsultStockCritere.Couleur:
                        if (clauseSelect)
                            requeteSql = " VinAlc.CouleurId AS Id";
                        else
                            requeteSql = " VinAlc.CouleurId ";
                        break;
                    // An unlisted criterion value yields no criterion columns, but the negoce
                    // columns below are still appended.
                    default:
                        requeteSql = "";
                        break;
                }

            // For negoce products, unit, conditioning and packaging columns are appended. Each
            // fragment begins with a comma, so it relies on criterion columns coming before it.
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit ==
                ConsultStockTypeProduit.ProduitNegoce)
            {
                if (clauseSelect)
                {
                    requeteSql +=
                        " , PdtStock.UniteStockId AS UniteStockId, PdtCondi.Code AS PdtCondiCode, PdtCondi.EstLoge AS PdtCondiLoge, PdtCondi.Volume AS PdtCondiVolume, PdtEmbal.QuantiteColis AS QtColis ";
                }
                else
                {
                    requeteSql +=
                        " , PdtStock.UniteStockId , PdtCondi.Code, PdtCondi.EstLoge , PdtCondi.Volume, PdtEmbal.QuantiteColis ";
                }

                // Only the EtatFiscal mode adds the fiscal state column.
                if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.EtatFiscal)
                {
                    if (clauseSelect)
                    {
                        requeteSql += " , PdtStock.EtatFiscalLogeId AS EtatFiscal";
                    }
                    else
                    {
                        requeteSql += " , PdtStock.EtatFiscalLogeId ";
                    }
                }

                // Only the DetentionDroit mode adds this column. The mode holds a single value, so
                // at most one of these two extra columns is appended.
                if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.DetentionDroit)
                {
                    if (clauseSelect)
                    {
                        requeteSql += " , PdtStock.DetentionDroitId AS DetentionDroit";
                    }
                    else
                    {
                        requeteSql += " , PdtStock.DetentionDroitId ";
                    }
                }
            }

            // The prefix is applied to the select form only; the unaliased form ignores
            // codeRequete. Example: codeRequete "C" with Millesime gives "C,  Millesime.Id AS Id,
            // Millesime.Code AS Libelle ".
            if (clauseSelect && !string.IsNullOrEmpty(codeRequete))
            {
                requeteSql = codeRequete + ", " + requeteSql;
            }

            // The result begins with a space or a comma, so callers can join it straight onto
            // surrounding SQL.
            return requeteSql;
        }

        #endregion

        #region ConstruireListeCriteresPourAutresArticles

        /// <summary>
        /// Construire une liste de critère en fonction de la requête et du type de produit de la requête
        /// chapeau et produit negocient pour la comptabilité matiere (fabrication/condi)
        /// </summary>
        /// <param name="requete">Le critère de consultation de stock.</param>
        /// <returns> la liste des critères construite</returns>
        private static List<ConsultStockCritere> ConstruireListeCriteresPourAutresArticles(ConsultStockRequete requete)
        {
            // on construit une liste de critère en fonction du type de produit stock
            List<ConsultStockCritere> listeCriteres = new List<ConsultStockCritere>();

            // d'abord le type de famille produit, si on a cette info, cela doit être filtré en premier
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.ProduitFabrique)
                listeCriteres.Add(ConsultStockCritere.FamillePdt);

            // ensuite on ajoute le(s) criteres sélectionner par l'utilisateur
            if (requete.ConsultStockCritere != null)
            {
                // pour si l'utilisateur a selelectionne les lots, on doit aussi ajoute le produit pour pouvoir eventuelle filtrer le produit
                if (requete.ConsultStockCritere.Value == ConsultStockCritere.Lot)
                    listeCriteres.Add(ConsultStockCritere.Produit);

                // on l'ajoute dans la liste
                listeCriteres.Add(requete.ConsultStockCritere.Value);
            }

            // The order matters because the WHERE builder stops at the requested criterion.
            // Example: ProduitFabrique with Lot selected gives [FamillePdt, Produit, Lot];
            // ProduitChapeau with Cuvee gives [Cuvee]; a null criterion on a non-fabrique product
            // gives an empty list.
            return listeCriteres;
        }

        #endregion

        #region donnerConsutlStockWhereSuivantRequete

        /// <summary>
        /// Permet de donner la condition (where) de la consultation du stock suivant la requête.
        /// </summary>
        /// <param name="requete">La requête de consultation du stock.</param>
        /// <param name="param">Paramêtre de consultation de stock</param>
        /// <param name="detailVentillation">le type de ventilation.</param>
        /// <returns>La condition (where) de la consultation du stock.</returns>
        private static string DonnerConsutlStockWhereSuivantRequete(ConsultStockRequete requete,
                                                                    ConsultStockParam param,
                                                                    DetailVentillationConsultStock detailVentillation)
        {
            // The criterion list comes from param.CriteresTri when StockRules accepts the product
            // type. Otherwise it is built by ConstruireListeCriteresPourAutresArticles, so its
            // order decides which filters the loop below applies.
            var criteresInfo = requete.ConsultStockCriteresInfo;

            #region Critères

            //Paramêtrage des critères du consult stock trié suivant petit poid, grand poid ou depotPdtCriteres
            List<ConsultStockCritere> criteres;
            // on construit une liste de critère en fonction du type de produit, einsi pour le chapeau vin ou negocie vin, 2 critères traités par une requete SQL
            if (StockRules.TypeProduitBaseSurConsultStockCritere(requete.ConsultStockCriteresInfo.ConsultStockTypeProduit))
                criteres = param.CriteresTri;
            else
                criteres = ConstruireListeCriteresPourAutresArticles(requete);

            #endregion
            // Every fragment after the first begins with " AND", so the domain filter must be
            // appended first for the condition to be valid SQL.
            var clause = new StringBuilder();

            // The domain filter is always present, whatever the request.
            clause.Append(" (PdtStock.DomaineId = @DOMAINEID) ");

            // Keeps only rows whose visibility is at most 1. The zero-quantity and empty-lot
            // filters that follow also test PdtStock.QuantitePhysique and the sale and purchase
            // order quantities for non-zero values.
            clause.Append(" AND (PdtStock.Visibilite <=1) ");

            //Afficher les stocks en zero uniquement si ils sont visibles. Sinon le résultat en db peut être négatif
            //tache 33674 Critères de stock à 0 toujours non renseignés
            clause.Append(" AND (ISNULL(Lot.Visibilite,0) = 0 OR (PdtStock.QuantitePhysique <> 0 OR PdtStock.QuantiteBRVente <> 0 OR PdtStock.QuantiteBCVente <> 0 OR PdtStock.QuantiteBCAchat <> 0)) ");

			//Critère afficher les lots du stock vides
			if(!requete.AfficherLotsStockZero)
			    clause.Append(" AND (PdtStock.LotId is null OR (PdtStock.QuantitePhysique <> 0 OR PdtStock.QuantiteBRVente <> 0 OR PdtStock.QuantiteBCVente <> 0 OR PdtStock.QuantiteBCAchat <> 0)) ");

            #region Where suivant Famille et Unité

            //Si le type du produit est base
            if (criteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.ProduitNegoce)
            {
                //Le type du produit famille pdt
                clause.Append(" AND (FamPdt.TypeFamPdtId = @TYPEFAMPDTID) ");


                // Negoce products filter on the family type and three product-type parameters.
                // They get no unit and no Structure filter, unlike the else branch.
                clause.Append(
                    " AND (PdtStock.TypeProduitId IN(@TYPEPRODUITVRACID, @TYPEPRODUITCOM, @TYPEPRODUITNONCOM) )");
            }
            else
            {
                //Le type du produit identifié
                if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.ProduitFabrique)
                {
                    // Manufactured products accept commercial, non-commercial and derived types.
                    clause.Append(" AND (PdtStock.TypeProduitId IN (@TYPEPRODUITCOM, @TYPEPRODUITNONCOM, @TYPEPRODUITDERIVE) )");
                    // The parameter names are built by concatenating "@PRODUITDERIVE" with the
                    // SUCRE and MCR code constants, so the caller must bind parameters under
                    // exactly those concatenated names.
                    clause.Append(" AND NOT (PdtStock.Code IN (@PRODUITDERIVE" + Produits.ProduitCst.CodeProduitCst.SUCRE + ", @PRODUITDERIVE" + Produits.ProduitCst.CodeProduitCst.MCR + ") )");
                }
                else if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit ==
                         ConsultStockTypeProduit.ProduitChapeau)
                {
                    // Chapeau products accept only the commercial and non-commercial types.
                    clause.Append(" AND (PdtStock.TypeProduitId IN (@TYPEPRODUITCOM, @TYPEPRODUITNONCOM) )");
                }
                else if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit ==
                         ConsultStockTypeProduit.ProduitVracNegoce)
                {
                    // The outer parentheses keep the OR inside this condition. Since AND binds
                    // tighter than OR in SQL, without them the OR would let derived products
                    // bypass the domain and visibility filters above.
                    clause.Append(" AND (");
                    clause.Append(" (PdtStock.TypeProduitId = @TYPEPRODUITID) ");
                    clause.Append(" OR ");
                    clause.Append(" (PdtStock.Code IN (@PRODUITDERIVE" + Produits.ProduitCst.CodeProduitCst.SUCRE + ", @PRODUITDERIVE" + Produits.ProduitCst.CodeProduitCst.MCR + ") )");
                    clause.Append(" )");
                }
                else
                {
                    // Any other product type is matched on the single @TYPEPRODUITID parameter,
                    // and also gets the unit filter that follows.
                    clause.Append(" AND (PdtStock.TypeProduitId = @TYPEPRODUITID) ");
                }

                //Cas particulier lors de la recherche d'un produit vrac, on a les romise elabo dont l'unite stock est BTS ou LIT
                //La pesée est donc faussée. De plus, les produit vrac negoce dont l'unite stock est plutot BTS et la pesée faussée également
                if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit != ConsultStockTypeProduit.ProduitVracNegoce)
                    clause.Append(" AND (PdtStock.UniteStockId = @UNITESTOCKID) ");

                //Le type du produit id, millesime et structure
                if (criteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.ProduitChapeau ||
                    criteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.ProduitFabrique)
                {
                    // Chapeau and fabrique products also get the family type filter and the
                    // @STRUCTURE filter. The negoce branch adds the family type filter but never
                    // the Structure one.
                    clause.Append(" AND (FamPdt.TypeFamPdtId = @TYPEFAMPDTID) ");
                    clause.Append(" AND (PdtStock.Structure = @STRUCTURE) ");
                }
            }

            #endregion

            #region Where suivant les societe et dépot

            // An empty company list adds no company filter at all. One company uses @SOCIETEID.
            // Several produce an IN list from the helper with parameter prefix "@SOCIE", which the
            // caller must bind under the same generated names.
            if (requete.ListeSocietes.Items.Count > 0)
            {
                if (requete.ListeSocietes.Items.Count == 1)
                    clause.Append(" AND (PdtStock.SocieteId = @SOCIETEID) ");
                else
                    clause.Append(" AND PdtStock.SocieteId IN " +
                                  LectureEtConversionDonnees.ConstruireSQLInSuivantListeIdTechnique(
                                      requete.ListeSocietes.Items.GuidCollectionToList(), "@SOCIE"));
            }

            // Depots follow the same rule: none means no filter, one uses @DEPOTID, several use an
            // IN list with the prefix "@DEPOT".
            if (requete.ListeDepots.Items.Count > 0)
            {
                if (requete.ListeDepots.Items.Count == 1)
                    clause.Append(" AND (PdtStock.DepotId = @DEPOTID) ");
                else
                    clause.Append(" AND PdtStock.DepotId IN " +
                                  LectureEtConversionDonnees.ConstruireSQLInSuivantListeIdTechnique(
                                      requete.ListeDepots.Items.GuidCollectionToList(), "@DEPOT"));
            }

            // Only exactly one location produces a filter; zero or several locations add nothing.
            // The parameter name comes from ParametresSQLStock rather than from a literal.
            if (requete.ListeEmplacements.Items.Count == 1)
                clause.Append(string.Format(CultureInfo.InvariantCulture,
                                            " AND (PdtStock.EmplacementId = {0}) ",
                                            ParametresSQLStock.Emplacements.EmplacementsId.ParameterName));

            #endregion
            #region Where suivant chaque critères choisit

            // Once set, this flag stops the loop before the current criterion is filtered.
            var detailJusqua = false;
            // Each criterion adds an equality test when its value in the request is set, and an IS
            // NULL test otherwise. A missing value therefore selects the rows that have no value,
            // not all rows.
            foreach (var critere in criteres)
            {
                // For the zero enum value and for TousLesProduits, the loop stops before the
                // requested criterion, so only the criteria ahead of it are filtered. Example:
                // [FamillePdt, Produit, Lot] with Lot requested filters FamillePdt and Produit
                // only.
                if (detailVentillation == 0 && critere == requete.ConsultStockCritere)
                    detailJusqua = true;

                // If the requested criterion is null or absent from the list, the comparison never
                // matches and every listed criterion is filtered.
                if (detailVentillation == DetailVentillationConsultStock.TousLesProduits && critere == requete.ConsultStockCritere) // TousLesProduits
                    detailJusqua = true;

                // The break happens before the switch, so the requested criterion adds no
                // condition in these two modes.
                if (detailJusqua)
                    break;

                // Criteria not handled by the switch add nothing and the loop moves on.
                switch (critere)
                {
                    // FamillePdt tests the joined FamPdt.Id column. The other criteria test
                    // columns on PdtStock or VinAlc.
                    case ConsultStockCritere.FamillePdt:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.FamPdtId))
                            clause.Append(" AND (FamPdt.Id IS NULL ) ");
                        else
                            clause.Append(" AND (FamPdt.Id = @FAMPDTID) ");

                        break;
                    // A null or empty MillesimeId (per GuidHelper) selects rows with no millesime.
                    case ConsultStockCritere.Millesime:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.MillesimeId))
                            clause.Append(" AND (PdtStock.MillesimeId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.MillesimeId = @MILLESIMEID) ");

                        break;
                    // The key is tested on CondiProduitId, while the column list reads
                    // PdtCondi.Id.
                    case ConsultStockCritere.Condi:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.CondiId))
                            clause.Append(" AND (PdtStock.CondiProduitId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.CondiProduitId = @CONDIPRODUITID) ");

                        break;
                    case ConsultStockCritere.Cuvee:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.CuveeId))
                            clause.Append(" AND (PdtStock.CuveeId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.CuveeId = @CUVEEID) ");

                        break;
                    // The emballage key is tested on EmbalProduitId, the same column the column
                    // list selects for this criterion.
                    case ConsultStockCritere.Embalage:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.EmballageId))
                            clause.Append(" AND (PdtStock.EmbalProduitId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.EmbalProduitId = @EMBALPRODUITID) ");

                        break;
                    // The characteristic values are compared as strings. An empty string selects
                    // rows where the column IS NULL, not rows holding an empty string.
                    case ConsultStockCritere.Carac1:
                        if (string.IsNullOrEmpty(criteresInfo.Carac1))
                            clause.Append(" AND (PdtStock.Car1 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car1 = @CAR1) ");

                        break;
                    case ConsultStockCritere.Carac2:
                        if (string.IsNullOrEmpty(criteresInfo.Carac2))
                            clause.Append(" AND (PdtStock.Car2 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car2 = @CAR2) ");

                        break;
                    case ConsultStockCritere.Carac3:
                        if (string.IsNullOrEmpty(criteresInfo.Carac3))
                            clause.Append(" AND (PdtStock.Car3 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car3 = @CAR3) ");

                        break;
                    case ConsultStockCritere.Carac4:
                        if (string.IsNullOrEmpty(criteresInfo.Carac4))
                            clause.Append(" AND (PdtStock.Car4 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car4 = @CAR4) ");

                        break;
                    case ConsultStockCritere.Carac5:
                        if (string.IsNullOrEmpty(criteresInfo.Carac5))
                            clause.Append(" AND (PdtStock.Car5 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car5 = @CAR5) ");

                        break;
                    case ConsultStockCritere.Carac6:
                        if (string.IsNullOrEmpty(criteresInfo.Carac6))
                            clause.Append(" AND (PdtStock.Car6 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car6 = @CAR6) ");

                        break;
                    case ConsultStockCritere.Carac7:
                        if (string.IsNullOrEmpty(criteresInfo.Carac7))
                            clause.Append(" AND (PdtStock.Car7 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car7 = @CAR7) ");

                        break;
                    case ConsultStockCritere.Carac8:
                        if (string.IsNullOrEmpty(criteresInfo.Carac8))
                            clause.Append(" AND (PdtStock.Car8 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car8 = @CAR8) ");

                        break;
                    case ConsultStockCritere.Carac9:
                        if (string.IsNullOrEmpty(criteresInfo.Carac9))
                            clause.Append(" AND (PdtStock.Car9 IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.Car9 = @CAR9) ");

                        break;
                    // Produit is also added ahead of Lot for non-negoce types, so a lot search can
                    // be narrowed to one product.
                    case ConsultStockCritere.Produit:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.ProduitId))
                            clause.Append(" AND (PdtStock.ProduitId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.ProduitId = @PRODUITID) ");
                        break;
                    // A null or empty LotId selects stock rows with no lot.
                    case ConsultStockCritere.Lot:
                        if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.LotId))
                            clause.Append(" AND (PdtStock.LotId IS NULL ) ");
                        else
                            clause.Append(" AND (PdtStock.LotId = @LOTID) ");

                        break;
                    // The color filter uses the parameter name @COULEURSID, which the caller must
                    // bind under that name.
                    case ConsultStockCritere.Couleur:
                        if (string.IsNullOrEmpty(criteresInfo.CouleurId))
                            clause.Append(" AND (VinAlc.CouleurId IS NULL ) ");
                        else
                            clause.Append(" AND (VinAlc.CouleurId = @COULEURSID) ");

                        break;
                }

                // DetailParDepot stops only after the requested criterion has been added, so it is
                // filtered too. Example: [FamillePdt, Produit, Lot] with Lot requested filters all
                // three. Any other mode value never stops early.
                if (detailVentillation == DetailVentillationConsultStock.DetailParDepot && critere == requete.ConsultStockCritere) // Détail par dépot
                    break;
            }

            #endregion

            // Construction de la condition de la requete (where)
            return clause.ToString();
        }

        #endregion

        #endregion
    }
}
