/*
 * Prepares the inputs for a stock calculation. CreerFiltre builds a filter whose list criteria all
 * start empty. InitialiserPourInventaire builds inventory options on such a filter for one
 * company, a set of depots and an end date, and appends a fixed series of grouping criteria.
 * DonnerListeParamSelonTypePdtReqInventaire reads the filter's article type, appends product-type
 * conditions to a SQL builder the caller owns, and returns the SqlParameter list that binds them.
 * The text and the list must be used together, because each placeholder appended to the builder is
 * bound only in the returned list.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text;
    using System.Linq;

    /// <summary>
    /// The class holds no state; each call builds new objects, so callers may change what they get
    /// back without affecting later calls.
    /// </summary>
    public static class CalculStockRules
    {
        /// <summary>
        /// Crée le filtre pour le calcul du stock
        /// </summary>
        /// <returns>Filtre</returns>
        public static CalculStockFiltre CreerFiltre()
        {
            // Every list criterion is created empty rather than left null, so callers can Add or
            // AddRange to any of them directly without a null check.
            return new CalculStockFiltre()
            {
                Societes = new List<System.Guid>(),
                Depots = new List<System.Guid>(),
                Conditionnements = new List<System.Guid>(),
                Cuvees = new List<System.Guid>(),
                DetentionsDroit = new List<string>(),
                Emplacements = new List<System.Guid>(),
                EtatsFiscaux = new List<string>(),
                FamillesArt = new List<System.Guid>(),
                Lots = new List<System.Guid>(),
                Millesimes = new List<System.Guid>(),
                Produits = new List<System.Guid>()
            };
        }

        /// <summary>
        /// Initialise les options pour un inventaire
        /// </summary>
        /// <param name="typeArticles">Type d'article</param>
        /// <param name="paramStockPhyBtParFisca">Paramètre indiquant si on calcul les stocks par état fiscal</param>
        /// <param name="dateInventaire">Date d'inventaire</param>
        /// <param name="societeId">Id de la société</param>
        /// <param name="listeDepot">Liste des dépots</param>
        /// <param name="detentionDroit">Droit de détention</param>
        public static CalculStockOptions InitialiserPourInventaire
            (StockCst.StockTypeArticleEnum typeArticles,
             bool paramStockPhyBtParFisca,
             System.DateTime dateInventaire,
             System.Guid societeId,
             List<System.Guid> listeDepot,
             string detentionDroit)
        {
            // An inventory switches off the journal and the period in/out figures and uses litres.
            // Filtres comes from CreerFiltre, which gives the Add and AddRange calls below lists
            // to work on rather than null.
            CalculStockOptions options = new CalculStockOptions()
            {
                // Initialisation des filtres
                 EntreeSortiePeriode = false,
                 StockJournal = false,
                 UniteVolume = StockCst.CalculStockUniteEnum.L,
                 Filtres  = CreerFiltre(),
            };
            options.Filtres.TypeArticles = typeArticles;
            // The inventory date becomes the filter's end date; no start date is set here.
            options.Filtres.DtFin = dateInventaire;
            options.Filtres.Societes.Add(societeId);
            // AddRange copies the caller's depot ids. A null listeDepot makes List.AddRange throw
            // ArgumentNullException, and an empty one leaves Depots empty.
            options.Filtres.Depots.AddRange(listeDepot);
            // A null or empty detentionDroit adds nothing, so DetentionsDroit stays an empty list.
            if (!string.IsNullOrEmpty(detentionDroit))
            {
                options.Filtres.DetentionsDroit.Add(detentionDroit);
            }

            // Initialisation des critères de regroupemements
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Article);
            // This method appends thirteen criteria in a fixed order, from Article down to
            // AucunCritere, for every inventory whatever the article type.
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Conditionnement);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Millesime);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Depot);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Lot);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Emplacement);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.DetentionDroit);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Cuvee);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.FamilleArticle);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.FamilleLande);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.Landes);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.EtiquetteBarre);
            options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.AucunCritere);
            // EtatFiscalBt is appended last, and only when the parameter is true, which gives
            // fourteen criteria instead of thirteen.
            if (paramStockPhyBtParFisca)
            {
                options.Regroupements.Add(StockCst.StockCritereRegroupementEnum.EtatFiscalBt);
            }

            return options;
        }

        /// <summary>
        /// Retourne la liste des paramètres des requetes de comptage selon le type de produit
        /// </summary>
        /// <param name="filtre">Filtres de la requete d'inventaire</param>
        /// <param name="sbReq">Requete d'inventaire</param>
        /// <returns>retourne la liste des paramètres des requetes</returns>
        public static List<SqlParameter> DonnerListeParamSelonTypePdtReqInventaire(CalculStockFiltre filtre, StringBuilder sbReq)
        {
            // Both arguments are required because the method reads the filter and may append to
            // the builder.
            Requires.NotNull(filtre, "filtre");
            Requires.NotNull(sbReq, "sbReq");

            // Article types other than Vin, MatierePalette and Capsule match no branch. For those,
            // the list comes back empty and sbReq is left unchanged.
            List<SqlParameter> listeParamatres = new List<SqlParameter>();
            // Si c'est un inventaire cuves 
            if (filtre.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                // For wine the method only produces parameters and appends nothing to sbReq. The
                // caller's query must therefore already reference @TYPEFAMPDTID and @CONDI_VRAC.
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@CONDI_VRAC", ProduitCst.CodeCondiCst.Vrac));
            }

            // Si c'est un inventaire matière
            else if (filtre.TypeArticles == StockCst.StockTypeArticleEnum.MatierePalette)
            {
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));
                // The fragment starts with AND, so sbReq must already hold a condition to chain
                // onto. It also opens a parenthesis that one of the branches below must close.
                string rajoutRequete = "AND (P.TypeProduitId=@TYPEPRODUITID0 OR P.TypeProduitId=@TYPEPRODUITID1 OR P.TypeProduitId=@TYPEPRODUITID2 OR P.TypeProduitId=@TYPEPRODUITID3";

                // Paramètres communs aux deux cas
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.CONDITIONNEMENT));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID1", ProduitCst.TypeProduit.EMBALLAGE));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID2", ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID3", ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));

                // ModeCuve adds MATIERE_SECHE as a fifth type and closes the group; ModeERP is not
                // read in this case. For example, ModeCuve true binds @TYPEPRODUITID0 to 4 plus
                // @TYPEFAMPDTID, six parameters in all.
                if (filtre.ModeCuve)
                {
                    rajoutRequete += " OR P.TypeProduitId=@TYPEPRODUITID4) ";

                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID4", ProduitCst.TypeProduit.MATIERE_SECHE));
                }
                else
                {
                    // @TYPEPRODUITID4 is bound here to a different product type than in the
                    // ModeCuve branch. A name only has to match the fragment built in the same
                    // branch.
                    rajoutRequete += " OR P.TypeProduitId=@TYPEPRODUITID4 OR P.TypeProduitId=@TYPEPRODUITID5 OR P.TypeProduitId=@TYPEPRODUITID6 OR P.TypeProduitId=@TYPEPRODUITID7 OR P.TypeProduitId=@TYPEPRODUITID8";

                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID4", ProduitCst.TypeProduit.COMMERCIALISABLE));
                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID5", ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID6", ProduitCst.TypeProduit.CAPSULE));
                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID7", ProduitCst.TypeProduit.PRODUIT_DERIVE));
                    listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID8", ProduitCst.TypeProduit.PALETTE));

                    // With ModeERP true, ten product types are bound (@TYPEPRODUITID0 to 9) plus
                    // @TYPEFAMPDTID, eleven parameters in all. With ModeERP false, binding stops
                    // at @TYPEPRODUITID8 and the branch only closes the parenthesis, ten
                    // parameters in all.
                    if (filtre.ModeERP)
                    {
                        rajoutRequete += " OR P.TypeProduitId=@TYPEPRODUITID9) ";

                        listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID9", ProduitCst.TypeProduit.MATIERE_SECHE));
                    }
                    else
                    {
                        rajoutRequete += ") ";
                    }
                }

                // The fragment is appended only after every branch has closed the group, so sbReq
                // receives it with its parentheses balanced.
                sbReq.Append(rajoutRequete);
            }

            // Si c'est un inventaire capsule 
            else if (filtre.TypeArticles == StockCst.StockTypeArticleEnum.Capsule)
            {
                // Capsules are narrowed to a single product type, then Beret capsules and three
                // colours are excluded. Each appended fragment is followed by the parameters it
                // names, which keeps the text and the list in step.
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));
                sbReq.Append(" AND P.TypeProduitId=@TYPEPRODUITID0 ");
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.CAPSULE));

                sbReq.Append("AND P.TypeCapsuleId<>@TYPECAPSULE ");
                // GetDataValue supplies the value of the Beret enum member that TypeCapsuleId is
                // compared against.
                listeParamatres.Add(SqlParameterHelper.GetParameter("@TYPECAPSULE", ParametreCst.TypeCapsuleEnum.Beret.GetDataValue()));

                sbReq.Append("AND P.CouleurCapsuleId NOT IN (@COULEURCAPSULE0, @COULEURCAPSULE1, @COULEURCAPSULE2) ");
                listeParamatres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE0", ParametreCst.CouleurCapsuleCode.Rouge));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE1", ParametreCst.CouleurCapsuleCode.JauneOr));
                listeParamatres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE2", ParametreCst.CouleurCapsuleCode.Blanche));
            }

            return listeParamatres;
        }
    }
}
