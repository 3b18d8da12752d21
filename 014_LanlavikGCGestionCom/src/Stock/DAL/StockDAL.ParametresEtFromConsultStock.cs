/*
 * Builds the parameters and the FROM clause of a stock consultation query from a request, its
 * criteria values and a parameter object that holds an ordered list of sort criteria.
 * RenseignerParametresConsultStockSuivantRequete binds scope filters (domain, companies, depots,
 * locations), product-type constants through AjouterParametresTypeProduitPourtypeProduitFinal, and
 * one filter per criterion, walking the criteria list up to the criterion the user chose.
 * DonnerFromSuivantCritere returns the matching FROM text, using CritereAPrendreEnCompte to decide
 * the colour join. The two must stay in step: for example, "@EMPIDS" is bound as a table parameter
 * exactly when there is more than one location, and only then does the FROM clause join it.
 */
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {
        /// <summary>
        /// Fills command with every parameter the consultation query may reference. It takes its
        /// values from requete and its criteria order from parametre or from a list built for the
        /// request. detailVentil decides whether the criterion chosen by the user gets its own
        /// filter bound.
        /// </summary>
        private static void RenseignerParametresConsultStockSuivantRequete(DataAccessCommand command, ConsultStockRequete requete, ConsultStockParam parametre, DetailVentillationConsultStock detailVentil)
        {
            // Same object as requete.ConsultStockCriteresInfo. The switch below tests values
            // through the long path and binds them through this alias, so both read the same data.
            var critereInfos = requete.ConsultStockCriteresInfo;
            List<ConsultStockCritere> criteresTri;
            // Product types based on consultation criteria follow the configured sort order in
            // parametre. Other types use a list built from the request, so the two orders can
            // differ.
            if (StockRules.TypeProduitBaseSurConsultStockCritere(requete.ConsultStockCriteresInfo.ConsultStockTypeProduit))
            {
                criteresTri = parametre.CriteresTri;
            }
            else
            {
                criteresTri = ConstruireListeCriteresPourAutresArticles(requete);
            }

            // The domain is bound for every request, whatever the other filters are.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            // No companies means no company parameter. One company is bound as a single id.
            // Several companies are handed to a helper with the "@SOCIE" prefix, so the SQL text
            // has to use the names that helper produces.
            if (requete.ListeSocietes.Items.Count > 0)
            {
                if (requete.ListeSocietes.Items.Count == 1)
                {
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, requete.ListeSocietes.Items[0].GuidId);
                }
                else
                {
                    LectureEtConversionDonnees.RenseignerParamSQLInSuivantListeIdTechnique(requete.ListeSocietes.Items.GuidCollectionToList(), "@SOCIE", command);
                }
            }

            // Depots follow the same three cases as companies: none, a single id, or a list passed
            // to the helper with the "@DEPOT" prefix.
            if (requete.ListeDepots.Items.Count > 0)
            {
                if (requete.ListeDepots.Items.Count == 1)
                {
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, requete.ListeDepots.Items[0].GuidId);
                }
                else
                {
                    LectureEtConversionDonnees.RenseignerParamSQLInSuivantListeIdTechnique(requete.ListeDepots.Items.GuidCollectionToList(), "@DEPOT", command);
                }
            }

            // One location is bound as a scalar id. Several locations become the "@EMPIDS" table
            // parameter, which DonnerFromSuivantCritere joins with an INNER JOIN under the same
            // count > 1 test. An empty list binds nothing.
            if (requete.ListeEmplacements.Items.Count == 1)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, requete.ListeEmplacements.Items[0].GuidId));
            }
            else if (requete.ListeEmplacements.Items.Count > 1)
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(requete.ListeEmplacements.Items.Select(emplacement => emplacement.GuidId).ToList(), command, "@EMPIDS", false);
            }

            //Paramètres suivant type produit
            AjouterParametresTypeProduitPourtypeProduitFinal(command, critereInfos.ConsultStockTypeProduit);
            // The stock-unit parameter is added for every product type except wines and spirits.
            if (critereInfos.ConsultStockTypeProduit != ConsultStockTypeProduit.VinsEtAlcools)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, parametre.UniteStockId));
            }

            // Walks the criteria in order and binds a filter for each one that has a value. Where
            // the walk stops depends on detailVentil. Take the list [FamPdt, Millesime, Condi]
            // with Millesime chosen: Aucun or TousLesProduits binds only FamPdt, and
            // DetailParDepot binds FamPdt and Millesime.
            foreach (var critere in criteresTri)
            {
                // For these two modes the loop exits before the chosen criterion's filter is
                // bound. If no criterion is chosen, the comparison with the null value never
                // matches and the whole list is walked.
                if (detailVentil == DetailVentillationConsultStock.TousLesProduits || detailVentil == DetailVentillationConsultStock.Aucun)
                {
                    if (critere == requete.ConsultStockCritere) break;
                }

                switch (critere)
                {
                    // Each case adds its parameter only when the request carries a non-empty
                    // value. A missing value leaves the parameter out of the command altogether
                    // rather than binding an empty one.
                    case ConsultStockCritere.FamPdt:
                        if (!requete.ConsultStockCriteresInfo.FamPdtId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, critereInfos.FamPdtId));
                        }
                        break;
                    case ConsultStockCritere.Millesime:
                        if (!requete.ConsultStockCriteresInfo.MillesimeId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.Millesime.MillesimeId.ParameterName, critereInfos.MillesimeId));
                        }
                        break;
                    case ConsultStockCritere.Condi:
                        if (!requete.ConsultStockCriteresInfo.CondiId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Stock.CondiProduitId.ParameterName, critereInfos.CondiId));
                        }
                        break;
                    case ConsultStockCritere.Cuvee:
                        if (!requete.ConsultStockCriteresInfo.CuveeId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Cuvees.CuveesId.ParameterName, critereInfos.CuveeId));
                        }
                        break;
                    case ConsultStockCritere.Embal:
                        if (!requete.ConsultStockCriteresInfo.EmballageId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.EmbalProduitId.ParameterName, critereInfos.EmballageId));
                        }
                        break;
                    // The nine characteristics are plain strings, so they are tested with
                    // String.IsNullOrEmpty instead of the id check used above.
                    case ConsultStockCritere.Car1:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac1))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car1.ParameterName, critereInfos.Carac1));
                        }
                        break;
                    case ConsultStockCritere.Car2:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac2))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car2.ParameterName, critereInfos.Carac2));
                        }
                        break;
                    case ConsultStockCritere.Car3:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac3))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car3.ParameterName, critereInfos.Carac3));
                        }
                        break;
                    case ConsultStockCritere.Car4:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac4))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car4.ParameterName, critereInfos.Carac4));
                        }
                        break;
                    case ConsultStockCritere.Car5:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac5))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car5.ParameterName, critereInfos.Carac5));
                        }
                        break;
                    case ConsultStockCritere.Car6:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac6))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car6.ParameterName, critereInfos.Carac6));
                        }
                        break;
                    case ConsultStockCritere.Car7:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac7))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car7.ParameterName, critereInfos.Carac7));
                        }
                        break;
                    case ConsultStockCritere.Car8:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac8))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car8.ParameterName, critereInfos.Carac8));
                        }
                        break;
                    case ConsultStockCritere.Car9:
                        if (!String.IsNullOrEmpty(requete.ConsultStockCriteresInfo.Carac9))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Car9.ParameterName, critereInfos.Carac9));
                        }
                        break;
                    case ConsultStockCritere.Produit:
                        if (!requete.ConsultStockCriteresInfo.ProduitId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, critereInfos.ProduitId));
                        }
                        break;
                    case ConsultStockCritere.Lot:
                        if (!requete.ConsultStockCriteresInfo.LotId.IsNullOrEmpty())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Lots.LotsId.ParameterName, critereInfos.LotId));
                        }
                        break;
                    case ConsultStockCritere.Couleur:
                        if (!string.IsNullOrEmpty(requete.ConsultStockCriteresInfo.CouleurId))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.Couleurs.CouleursId.ParameterName, critereInfos.CouleurId));
                        }
                        break;
                    // Criteria without a case here bind nothing but still count toward the stop
                    // tests.
                    default:
                        break;
                }

                // In depot-detail mode the exit comes after the switch, so the chosen criterion's
                // own filter is bound before the loop ends. Any detailVentil value other than the
                // three tested here walks the entire list.
                if (detailVentil == DetailVentillationConsultStock.DetailParDepot)
                {
                    if (critere == requete.ConsultStockCritere) break;
                }
            }
        }
        /// <summary>
        /// Adds the constant parameters that restrict the query to one product category. Several
        /// categories bind a set of type codes, and the simple categories bind a single
        /// TypeProduitId. Articles and MarchandisesFinis share the article family and differ in the
        /// Structure flag (true against false) and in the derived-product codes. An unlisted value
        /// adds nothing.
        /// </summary>
        private static void AjouterParametresTypeProduitPourtypeProduitFinal(DataAccessCommand command, ConsultStockTypeProduit typeProduitFinal)
        {
            switch (typeProduitFinal)
            {
                case ConsultStockTypeProduit.VinsEtAlcools:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeFamPdt.TypeFamPdtId.ParameterName, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL));
                    // The SqlParameter built here is used only for its name. Its NVarChar type and
                    // size are not passed on, because only ParameterName reaches GetParameter.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(new SqlParameter("@TYPEPRODUITVRACID", SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE).ParameterName, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(new SqlParameter("@TYPEPRODUITCOM", SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE).ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(new SqlParameter("@TYPEPRODUITNONCOM", SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE).ParameterName, ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    break;
                // The same commercial and non-commercial codes as for wines, but restricted to the
                // article family and to products with Structure set to true.
                case ConsultStockTypeProduit.Articles:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(new SqlParameter("@TYPEPRODUITCOM", SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE).ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(new SqlParameter("@TYPEPRODUITNONCOM", SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE).ParameterName, ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeFamPdt.TypeFamPdtId.ParameterName, ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Structure.ParameterName, true));
                    break;
                case ConsultStockTypeProduit.MarchandisesFinis:
                    // Here the names are plain strings. They must match the names used in the
                    // Articles and wine branches, since the same SQL may refer to either set.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITCOM", ProduitCst.TypeProduit.COMMERCIALISABLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITNONCOM", ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITDERIVE", ProduitCst.TypeProduit.PRODUIT_DERIVE));
                    // Each derived-product parameter name is "@PRODUITDERIVE" followed by the code
                    // itself, and its value is that same code. Changing a code therefore renames
                    // the parameter the SQL must reference.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVE" + ProduitCst.CodeProduitCst.SUCRE, ProduitCst.CodeProduitCst.SUCRE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVE" + ProduitCst.CodeProduitCst.MCR, ProduitCst.CodeProduitCst.MCR));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeFamPdt.TypeFamPdtId.ParameterName, ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Structure.ParameterName, false));
                    break;
                // The remaining single-type categories each bind only TypeProduitId, with the type
                // code for that category.
                case ConsultStockTypeProduit.Capsule:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CAPSULE));
                    break;
                case ConsultStockTypeProduit.Emballage:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.EMBALLAGE));
                    break;
                case ConsultStockTypeProduit.Palette:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.PALETTE));
                    break;
                case ConsultStockTypeProduit.Condis:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT));
                    break;
                case ConsultStockTypeProduit.MarchandisesSeches:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.MATIERE_SECHE));
                    break;
                case ConsultStockTypeProduit.ProduitOenologiques:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));
                    break;
                // Additional products bind their own type code together with the same
                // derived-product parameters as MarchandisesFinis.
                case ConsultStockTypeProduit.ProduitsAdditionels:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITDERIVE", ProduitCst.TypeProduit.PRODUIT_DERIVE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVE" + ProduitCst.CodeProduitCst.SUCRE, ProduitCst.CodeProduitCst.SUCRE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVE" + ProduitCst.CodeProduitCst.MCR, ProduitCst.CodeProduitCst.MCR));
                    break;
                case ConsultStockTypeProduit.PdtEntretien:
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns true when critere is the criterion chosen by the user, or comes before it in
        /// param.CriteresTri. Take the list [FamPdt, Couleur, Millesime] with Millesime chosen:
        /// asking about Couleur returns true. With FamPdt chosen it returns false. When no
        /// criterion is chosen the result is false for every critere.
        /// </summary>
        private static bool CritereAPrendreEnCompte(ConsultStockCritere critere, ConsultStockRequete requete, ConsultStockParam param)
        {
            if (!requete.ConsultStockCritere.HasValue) return false;
            if (critere == requete.ConsultStockCritere.Value) return true;
            foreach (var item in param.CriteresTri)
            {
                if (requete.ConsultStockCritere.Value == item)//on arrete de chercher sur la liste générale des critères dès qu'on trouve le critère choisi par l'utilisateur car on a utilisé cette liste en amont
                    break;
                // This is reached only for items placed before the chosen criterion, because the
                // check above ends the scan once that criterion is found.
                if (item == critere) return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the FROM clause that matches the parameters bound above. Joins are added
        /// according to the product type, the chosen criterion, the number of locations and the
        /// breakdown mode.
        /// </summary>
        private static string DonnerFromSuivantCritere(ConsultStockRequete requete, ConsultStockParam param, DetailVentillationConsultStock detailVentil)
        {
            // Records whether PdtEmbal has already been joined, so the wine branch below does not
            // add the same alias a second time.
            bool articleJointAEmballage = false;
            // The stock view joined to product family and lot is present in every query, and each
            // join is keyed on DomaineId as well as the row id. Every later join refers back to
            // these aliases.
            var query = " FROM GCGestCom.VueProduitStock as PdtStock " +
                 " LEFT OUTER JOIN GCGestCom.FamPdt as FamPdt ON FamPdt.DomaineId = PdtStock.DomaineId AND FamPdt.Id = PdtStock.FamPdtId " +
                 " LEFT OUTER JOIN GCGestCom.Lot AS Lot ON PdtStock.DomaineId = Lot.DomaineId AND Lot.Id = PdtStock.LotId";

            // The extra criterion joins are added only for product types based on consultation
            // criteria. Other types keep just the base joins plus the location and depot joins
            // further down.
            if (StockRules.TypeProduitBaseSurConsultStockCritere(requete.ConsultStockCriteresInfo.ConsultStockTypeProduit))
            {
                // With no breakdown, the table that labels the chosen criterion is joined. Only
                // Millesime, Cuvee and Embal need a join here, and every other criterion adds
                // nothing.
                if (detailVentil == DetailVentillationConsultStock.Aucun)
                {
                    switch (requete.ConsultStockCritere)
                    {
                        case ConsultStockCritere.Millesime:
                            query += "  LEFT OUTER JOIN GCComptaMat.Millesime AS Millesime ON PdtStock.DomaineId = Millesime.DomaineId AND PdtStock.MillesimeId = Millesime.Id ";
                            break;
                        case ConsultStockCritere.Cuvee:
                            query += "  LEFT OUTER JOIN GCGestCom.Cuvee AS Cuvee ON PdtStock.DomaineId = Cuvee.DomaineId AND PdtStock.CuveeId = Cuvee.Id ";
                            break;
                        case ConsultStockCritere.Embal:
                            query += " LEFT OUTER JOIN GCGestCom.Produit AS PdtEmbal ON PdtStock.DomaineId = PdtEmbal.DomaineId AND PdtEmbal.Id = PdtStock.EmbalProduitId";
                            articleJointAEmballage = true;
                            break;
                        default:
                            break;
                    }
                }

                // VinAlc is reached through FamPdt.VinAlcId, and it is joined only when Couleur is
                // the chosen criterion or precedes it in the sort order.
                if (CritereAPrendreEnCompte(ConsultStockCritere.Couleur, requete, param))
                {
                    query += " LEFT OUTER JOIN GCComptaMat.VinAlc AS VinAlc ON FamPdt.DomaineId = VinAlc.DomaineId AND VinAlc.Id = FamPdt.VinAlcId ";
                }

                // This test repeats the enclosing one and so always holds here. As a result
                // PdtCondi is joined for every criteria-based product type.
                if (StockRules.TypeProduitBaseSurConsultStockCritere(requete.ConsultStockCriteresInfo.ConsultStockTypeProduit))
                {
                    query += " LEFT OUTER JOIN GCGestCom.Produit AS PdtCondi ON PdtStock.DomaineId = PdtCondi.DomaineId AND PdtCondi.Id = PdtStock.CondiProduitId";
                }

                // Wines and spirits always need PdtEmbal. It is added here unless the Embal case
                // already joined it, because a second join under the same alias would make the SQL
                // invalid.
                if (!articleJointAEmballage && requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.VinsEtAlcools)
                {
                    query += " LEFT OUTER JOIN GCGestCom.Produit AS PdtEmbal ON PdtStock.DomaineId = PdtEmbal.DomaineId AND PdtEmbal.Id = PdtStock.EmbalProduitId";
                }
            }

            // Joins the "@EMPIDS" table parameter, which is bound only when there is more than one
            // location. With a single location the filter comes from the scalar parameter instead.
            if (requete.ListeEmplacements.Items.Count > 1)
            {
                query += " INNER JOIN @EMPIDS EMPIDS ON PdtStock.EmplacementId = EMPIDS.Id ";
            }

            // The depot breakdown needs depot and location rows for labels. Both are LEFT OUTER
            // joins, so stock rows with no matching depot or location are kept.
            if (detailVentil == DetailVentillationConsultStock.DetailParDepot)
            {
                query += " LEFT OUTER JOIN GCGestCom.Depot AS Depot ON PdtStock.DomaineId = Depot.DomaineId AND PdtStock.DepotId = Depot.Id ";
                query += " LEFT OUTER JOIN GCGestCom.Emplacement AS Emplacement ON PdtStock.DomaineId = Emplacement.DomaineId AND PdtStock.EmplacementId = Emplacement.Id ";
            }

            // The text starts with " FROM" and has no WHERE clause, so the caller appends it after
            // the select list and adds the conditions that use the parameters bound above.
            return query;
        }
    }
}
