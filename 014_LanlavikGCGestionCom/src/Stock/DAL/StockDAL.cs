/*
 * Builds the SQL WHERE fragment used to list products and stock items from a ProduitListeFilter.
 * ConstruireWhereSuivantProduitStockListeFilter starts from a mandatory domain condition and
 * appends one " AND ..." condition for each filter member that is set. Most values stay as named
 * parameters (@CODE, @DEPOTID, @CUVEEID and so on) that the query running the fragment must bind,
 * while some constants are written inline as quoted literals. The load mode changes a few
 * conditions: list-product mode relaxes vintage and cuvée for bulk wines, and stock mode adds
 * depot, company and fiscal-state filters. The fragment uses table aliases (Pdt, CondiPdt, FamPdt,
 * VinAlc, VinAlcInner, PdtAddit, TPVProduit) that the surrounding query must declare, and
 * ConstruireRequeteAvecAssocieAUneFamilleVinAlcEffervescent supplies one of the family
 * sub-conditions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using IW.Data;
using Lanlavik.GC.GestionCom.Entities;
using System.Globalization;
using IP.DataBase;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.Services;
using System.Transactions;
using Lanlavik.GC.Gamma.Services;
using GC.Gamma.Services;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.Contracts;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Parametres.Services;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Services;
using CFGIP.General.Entities;
using Lanlavik.GC.GestionCom.Stock.TypeTablesDal;
using IP.Data;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Rules;
using Lanlavik.ComptaMat.Rules;
using IP.Services;
using static Lanlavik.ServiceModel.RpcManager;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Comptelica;
using Lanlavik.GC.GestionCom.FactureElec;
using Lanlavik.GC.GestionCom.Stocks.DAL;
using Lanlavik.GC.GestionCom.Divers;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès des données d'un élément de stock
    /// </summary>
    #region public static class StockDAL
    public static partial class StockDAL
    {
        const int Nombre_Max_ConsultStockElement = 1000;
        const int Nombre_Max_ProduitStockList = 3500;

        private static string ConstruireWhereSuivantProduitStockListeFilter(ProduitListeFilter filtre, ProduitListeCst.ProduitListeModeChargementEnum modeChargement)
        {
            // All conditions go into this one builder in the order below. The oenological Replace
            // near the end depends on that order, because it rewrites text that is already in the
            // builder.
            StringBuilder constructionOfWhere = new StringBuilder();

            //Domaine
            constructionOfWhere.Append("Pdt.DomaineId = @DOMAINEID");

            //Code
            if (!string.IsNullOrEmpty(filtre.Code))
            {
                constructionOfWhere.Append(" AND Pdt.Code = @CODE");
            }

            //Liibellé court
            if (!string.IsNullOrEmpty(filtre.LibCourt))
            {
                // The pattern comes entirely from the @LibelleRecherche value; no wildcard is
                // added here. A plain value therefore matches only an exact short label unless the
                // caller includes wildcards.
                constructionOfWhere.Append(" AND Pdt.LibCourt LIKE @LibelleRecherche");
            }

            //Code court
            if (!string.IsNullOrEmpty(filtre.CodeCourt))
            {
                constructionOfWhere.Append(" AND Pdt.CodeCourt = @CODECOURT");
            }

            if (filtre.AfficherProduitsDispoTPV)
            {
                constructionOfWhere.Append(" AND TPVProduit.EstDisponible = 1 ");
            }

            //Visibilité
            constructionOfWhere.Append(" AND (Pdt.Visibilite <= @VISIBILITE OR Pdt.Visibilite IS NULL)");

            //Conditionnement
            if ((filtre.ConditionnementId != null) && (!filtre.ConditionnementId.Value.Equals(Guid.Empty)))
            {
                // The condition is added only when an id is given and it is not Guid.Empty. An
                // empty Guid is treated the same as no filter.
                constructionOfWhere.Append(" AND Pdt.CondiProduitId = @CONDIPRODUITID");
            }

            //Afficher uniquement les produits avec gestion de stock
            if (!filtre.AfficherProduitsNonGereStock)
            {
                // The flag is negated, so by default (false) only products that have a stock unit
                // are listed. Setting AfficherProduitsNonGereStock drops this restriction and adds
                // nothing else.
                constructionOfWhere.Append(" AND NOT Pdt.UniteStockId IS NULL ");
            }

            //Afficher uniquement les produits avec gestion de stock par lot
            if (filtre.GestionStockLot)
            {
                constructionOfWhere.Append(" AND Pdt.GestionStockLot = 1 ");
            }

            //Afficher uniquement les produits avec indication de lot obligatoire
            if (filtre.IndicationLotObligatoire)
            {
                constructionOfWhere.Append(" AND Pdt.IndicationLot = 1 ");
            }

            //Conditionnement
            if (filtre.VolumeConditionnement != null)
            {
                constructionOfWhere.Append(" AND CondiPdt.Volume = @VOLUMECONDITIONNEMENT");
            }

            //Filtre sur le conditionnement logé des produits en vrac
            if (filtre.FiltreConditionnementVrac == ProduitListeCst.FiltreConditionnementVrac.AfficherseulementProduitVrac)
            {
                // Only the AfficherseulementProduitVrac value adds a condition. Every other value
                // of FiltreConditionnementVrac leaves the query unchanged.
                constructionOfWhere.Append(" AND CondiPdt.EstLoge = 0");
            }

            #region Filtre Type
            // listeParametresTypeProduit collects comma-separated entries for a "pdt.TypeProduitId
            // IN (...)" list. typeFiltreFile records that at least one entry was added.
            // typeProduitCommentaire holds an extra OR alternative that is written right after the
            // IN list.
            string listeParametresTypeProduit = "";
            var typeFiltreFile = false;
            bool appliquerTypeArticleSansTypeCommercial = false;
            string typeProduitCommentaire = "";

            // The commercial flag takes priority over the commercialisable flag. When both are
            // set, appliquerTypeArticleSansTypeCommercial is true, so the next block is skipped
            // and only ProduitCommercialFiltre goes into the list.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CommmercialFiltre) == ProduitListeCst.TypeProduitListeEnum.CommmercialFiltre)
            {
                appliquerTypeArticleSansTypeCommercial = true;
                typeFiltreFile = true;
                listeParametresTypeProduit = ParametresSQLProduit.TypeProduit.ProduitCommercialFiltre;
            }
            //Si on a le filtre sur le type article et sur le type commercial, avec type commercial 
            //c'est juste des produits commerciaux (ou commercialisable?)
            if (!appliquerTypeArticleSansTypeCommercial && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CommercialisableFiltre) == ProduitListeCst.TypeProduitListeEnum.CommercialisableFiltre)
            {
                typeFiltreFile = true;

                // A separator is added only when the list already has an entry, so entries are
                // joined by single commas. For example, flags Vrac and ArticleCompose give "<vrac>
                // , <compose>" with no leading or trailing comma.
                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.ProduitCommercialisableFiltre;
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac) == ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitVrac.ParameterName;
                // on ajoute le fait que ce soit un conditionnement en volume (vrac) et non logé
                typeProduitCommentaire = " OR (CondiPdt.Volume > 0 AND CondiPdt.EstLoge = 'false') ";
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ArticleCompose) == ProduitListeCst.TypeProduitListeEnum.ArticleCompose)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitArticleCompose.ParameterName;
            }


            //Filtre produitdérivé
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitDrive) == ProduitListeCst.TypeProduitListeEnum.ProduitDrive)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName;
            }
            // Whether the additional-product type is included is decided by StockRules from the
            // whole flag set, not by a single flag test like the blocks around it.
            if (StockRules.EstFiltreSurTypeProduitAdditionnel(filtre.TypeProduitListe))
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitAdditionnel.ParameterName;
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CuveFiltre) == ProduitListeCst.TypeProduitListeEnum.CuveFiltre)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.ProduitCuveFiltre;
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CuveSansEntretienFiltre) == ProduitListeCst.TypeProduitListeEnum.CuveSansEntretienFiltre)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.ProduitCuveSansEntretienFiltre;
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CommentaireVente) == ProduitListeCst.TypeProduitListeEnum.CommentaireVente)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                // Sale comments add two entries, the line comment type and the footer comment
                // type. The second separator is written unconditionally because a first entry has
                // just been added.
                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitCommentaireLigne;
                listeParametresTypeProduit += " , ";
                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitCommentairePied;
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitMetierSeche) == ProduitListeCst.TypeProduitListeEnum.TypeProduitMetierSeche)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitMetiereSeche.ParameterName;
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitOeno) == ProduitListeCst.TypeProduitListeEnum.TypeProduitOeno)
            {
                typeFiltreFile = true;

                if (!string.IsNullOrEmpty(listeParametresTypeProduit))
                {
                    listeParametresTypeProduit += " , ";
                }

                listeParametresTypeProduit += ParametresSQLProduit.TypeProduit.TypeProduitOeno.ParameterName;
            }

            // The whole type condition is skipped when no type flag added an entry. In that case
            // products of every type pass this part.
            if (!string.IsNullOrEmpty(listeParametresTypeProduit))
            {
                if (typeFiltreFile)
                {
                    string complementProduitAdditionnel = null;

                    // When StockRules asks to include or exclude derived additional products, a
                    // second clause is built. Its shape is " ( (pdt.TypeProduitId = <derived type>
                    // AND pdt.Code IN (<codes>) )) ", with three opening and three closing
                    // parentheses.
                    if (StockRules.InclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe) || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                    {
                        complementProduitAdditionnel = " ( " + "(pdt.TypeProduitId = " + ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName;
                        complementProduitAdditionnel += " AND pdt.Code IN (";

                        if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.SucreAjoutPasCorrigerAcidite)
                            || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            // Each code entry is the Code parameter name joined to a product code
                            // constant. Under the exclusion rule both the sugar and the MCR
                            // entries are always written.
                            complementProduitAdditionnel += ParametresSQLProduit.Produits.Code.ParameterName + ProduitCst.CodeProduitCst.SUCRE;
                        }

                        // The comma is written only when both codes follow, which means either
                        // both flags are set or the exclusion rule applies. For example, MCR alone
                        // gives "IN (<MCR entry>)" with no stray comma.
                        if ((filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.MCR) && filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.SucreAjoutPasCorrigerAcidite))
                            || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            complementProduitAdditionnel += " , ";
                        }

                        if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.MCR) || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            complementProduitAdditionnel += ParametresSQLProduit.Produits.Code.ParameterName + ProduitCst.CodeProduitCst.MCR;
                        }

                        complementProduitAdditionnel += ")";
                        complementProduitAdditionnel += " )) ";

                        // Exclusion removes the matching derived products from the rows the type
                        // list selects. Inclusion adds them as an alternative, so they pass even
                        // if their type id is not in the list.
                        if (StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            complementProduitAdditionnel = " AND NOT (" + complementProduitAdditionnel + ") ";
                        }
                        else
                        {
                            complementProduitAdditionnel = " OR (" + complementProduitAdditionnel + ") ";
                        }
                        // This opens three parentheses: two for the grouping and one for the IN
                        // list. The " ) " below closes the IN list, the additional-type block
                        // opens and closes its own pair, and the closing appends further down
                        // close the last two, so the parentheses stay balanced.
                        constructionOfWhere.Append(" AND ((pdt.TypeProduitId IN ( ");
                        constructionOfWhere.Append(listeParametresTypeProduit);
                        constructionOfWhere.Append(" ) ");
                        constructionOfWhere.Append(typeProduitCommentaire);

                        // With inclusion, rows chosen by the type list must also have an
                        // additional product type matching the requested sugar and/or MCR
                        // identifiers. The entries are separated the same way as the codes above.
                        if (StockRules.InclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            constructionOfWhere.Append(" AND (PdtAddit.TypePdtAdditionnelId IN (");

                            if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.SucreAjoutPasCorrigerAcidite))
                            {
                                constructionOfWhere.Append(ParametresSQLProduit.Produits.TypePdtAdditionnelId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.SUCRE);
                            }

                            if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.MCR) && filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.SucreAjoutPasCorrigerAcidite))
                            {
                                constructionOfWhere.Append(" , ");
                            }

                            if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.MCR))
                            {
                                constructionOfWhere.Append(ParametresSQLProduit.Produits.TypePdtAdditionnelId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MCR);
                            }
                            constructionOfWhere.Append(" )) ");
                        }
                    }
                    else
                    {
                        // When no derived-additional rule applies, this opens two parentheses. The
                        // " ) " and " ) " appends below close them. For types A and B with no bulk
                        // alternative, the result is " AND (pdt.TypeProduitId IN ( A , B ) ) ".
                        constructionOfWhere.Append(" AND (pdt.TypeProduitId IN ( ");
                        constructionOfWhere.Append(listeParametresTypeProduit);

                    }

                    constructionOfWhere.Append(" ) ");


                    constructionOfWhere.Append(typeProduitCommentaire);

                    // In the plain branch complementProduitAdditionnel is still null, and
                    // StringBuilder.Append with a null string appends nothing.
                    constructionOfWhere.Append(complementProduitAdditionnel);
                    constructionOfWhere.Append(" ) ");

                }
                else
                {
                    constructionOfWhere.Append(listeParametresTypeProduit);
                }
            }
            #endregion

            #region filtre article liq de pression
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitLiquideur) == ProduitListeCst.TypeProduitListeEnum.ProduitLiquideur)
            {
                // Each of these flags restricts the derived-product id. Each value is written as
                // the ProduitDeriveId parameter name joined to a derived-product constant. When
                // several flags are set, all the conditions apply together with AND.
                constructionOfWhere.Append(" AND Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MCR);
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitPoirees) == ProduitListeCst.TypeProduitListeEnum.ProduitPoirees)
            {
                constructionOfWhere.Append(" AND (Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MOUT);
                constructionOfWhere.Append(" OR Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.REBECHES + ") ");
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitPoireesVinAlcool) == ProduitListeCst.TypeProduitListeEnum.ProduitPoireesVinAlcool)
            {
                constructionOfWhere.Append(" AND Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MOUT);
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitDriveBaseEffervesecent) == ProduitListeCst.TypeProduitListeEnum.ProduitDriveBaseEffervesecent)
            {
                // The appellation id is written as an integer literal and the two booleans as 0.
                // Only non-vintage, non-reserve wines of that appellation match.
                constructionOfWhere.Append(" AND VinAlcInner.INAOAppellationId = " + (int)ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);
                constructionOfWhere.Append(" AND VinAlcInner.EstMillesime = 0 ");
                constructionOfWhere.Append(" AND VinAlcInner.EstReserve = 0 ");
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitLiquideurBlanc) == ProduitListeCst.TypeProduitListeEnum.ProduitLiquideurBlanc)
            {
                constructionOfWhere.Append(" AND Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIQEX);
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitLiquideurChampagne) == ProduitListeCst.TypeProduitListeEnum.ProduitLiquideurChampagne)
            {
                constructionOfWhere.Append(" AND Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIQCH);
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitLiees) == ProduitListeCst.TypeProduitListeEnum.ProduitLiees)
            {
                constructionOfWhere.Append(" AND (Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIES);
                constructionOfWhere.Append(" OR Pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.BVD + ") ");
            }

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ExcluLies) == ProduitListeCst.TypeProduitListeEnum.ExcluLies)
            {
                // The family type is written inline between quotes. Rows pass if they are in the
                // wine and alcohol family or are the derived product named by the BVD entry.
                constructionOfWhere.Append(" AND ( FamPdt.TypeFamPdtId = '" + ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL + "'");
                constructionOfWhere.Append(" OR pdt.ProduitDeriveId = " + ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.BVD + ") ");
            }

            if (!filtre.AfficherProduitBourbes)
            {
                // Products with the @PDTBOURBES code are excluded unless AfficherProduitBourbes is
                // set. The @PDTVCI code below is excluded in every case, with no flag to turn that
                // off.
                constructionOfWhere.Append(" AND (pdt.Code <> @PDTBOURBES)");
            }

            constructionOfWhere.Append(" AND (pdt.Code <> @PDTVCI) ");
            #endregion

            #region filtre cararactéristique


            // With no characteristic filter object, no characteristic condition is added.
            // Otherwise, each non-empty Carac1 to Carac9 value adds an equality test on the
            // matching Car column.
            if (filtre.ProduitCaracFilter != null)
            {
                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac1))
                {
                    constructionOfWhere.Append(" AND Pdt.Car1 = @CAR1");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac2))
                {
                    constructionOfWhere.Append(" AND Pdt.Car2 = @CAR2");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac3))
                {
                    constructionOfWhere.Append(" AND Pdt.Car3 = @CAR3");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac4))
                {
                    constructionOfWhere.Append(" AND Pdt.Car4 = @CAR4");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac5))
                {
                    constructionOfWhere.Append(" AND Pdt.Car5 = @CAR5");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac6))
                {
                    constructionOfWhere.Append(" AND Pdt.Car6 = @CAR6");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac7))
                {
                    constructionOfWhere.Append(" AND Pdt.Car7 = @CAR7");
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac8))
                {
                    constructionOfWhere.Append(" AND Pdt.Car8 = @CAR8");
                }
                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac9))
                {
                    constructionOfWhere.Append(" AND Pdt.Car9 = @CAR9");
                }
            }
            #endregion

            //Millesime
            if (filtre.MillesimeId != null && !filtre.MillesimeId.Value.Equals(Guid.Empty))
            {
                // In list-product mode with the bulk flag, bulk wine products pass whatever their
                // vintage. For example, filtering vintage X still lists every product of type
                // PRODUIT_VIN_ALCOOL_VRAC next to the products of vintage X. In other modes the
                // vintage must match exactly.
                if (modeChargement == ProduitListeCst.ProduitListeModeChargementEnum.ChargementListeProduit
                    && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac) == ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac)
                {
                    constructionOfWhere.Append(" AND (Pdt.MillesimeId = @MILLESIMEID OR Pdt.TypeProduitId = '" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC + "')");
                }
                else
                {
                    constructionOfWhere.Append(" AND Pdt.MillesimeId = @MILLESIMEID");
                }
            }

            if (!string.IsNullOrEmpty(filtre.CouleurId))
            {
                constructionOfWhere.Append(" AND VinAlc.CouleurId = @COULEURSID ");
            }

            // An appellation id of zero or less counts as no filter, the same as null.
            if (filtre.INAOAppellationId != null && filtre.INAOAppellationId.Value > 0)
            {
                constructionOfWhere.Append(" AND VinAlc.INAOAppellationId = @INAOAPPELLATIONID ");
            }

            if (!string.IsNullOrEmpty(filtre.QualiteAlcId))
            {
                constructionOfWhere.Append(" AND VinAlc.QualiteAlcId = @QUALITESALCID ");
            }

            if (!filtre.ListeLibelleFiscal.IsNullOrEmpty())
            {
                constructionOfWhere.Append(" AND VinAlc.DRMDematLibelleFiscalId IN (");
                // The fiscal labels are written inline as quoted literals, not as parameters. Each
                // single quote is doubled and a null entry becomes an empty literal. For example,
                // the labels {"A'B", null} give IN ('A''B', '').
                constructionOfWhere.Append(string.Join(", ", filtre.ListeLibelleFiscal.Select(l => string.Format(CultureInfo.InvariantCulture, @"'{0}'", (l ?? string.Empty).Replace("'", "''")))));
                constructionOfWhere.Append(")");
            }


            if (!filtre.VinAlcId.IsNullOrEmpty())
            {
                constructionOfWhere.Append(" AND VinAlcInner.Id = @VINALCID ");
            }

            if (!filtre.CuveeId.IsNullOrEmpty())
            {
                // This is the same relaxation as for vintage: in list-product mode with the bulk
                // flag, bulk wine products pass whatever their cuvée.
                if (modeChargement == ProduitListeCst.ProduitListeModeChargementEnum.ChargementListeProduit
                    && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac) == ProduitListeCst.TypeProduitListeEnum.TypeProduitVrac)
                {
                    constructionOfWhere.Append(" AND (Pdt.CuveeId = @CUVEEID OR Pdt.TypeProduitId = '" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC + "')");
                }
                else
                {
                    constructionOfWhere.Append(" AND Pdt.CuveeId = @CUVEEID ");
                }
            }


            if (!filtre.FamPdtId.IsNullOrEmpty())
            {
                constructionOfWhere.Append(" AND Pdt.FamPdtId = @FAMPDTID ");
            }

            // Depot, company and fiscal-state filters apply only in stock-list mode. In
            // product-list mode they are ignored even when set.
            if (modeChargement == ProduitListeCst.ProduitListeModeChargementEnum.ChargementListeStock)
            {
                if (filtre.DepotId != null && !filtre.DepotId.Value.Equals(Guid.Empty))
                {
                    constructionOfWhere.Append(" AND Pdt.DepotId = @DEPOTID");
                }

                if (filtre.SocieteId != null && !filtre.SocieteId.Value.Equals(Guid.Empty))
                {
                    constructionOfWhere.Append(" AND Pdt.SocieteId = @SOCIETEID");
                }

                if (!string.IsNullOrEmpty(filtre.EtatFiscalId))
                {
                    constructionOfWhere.Append(" AND Pdt.EtatFiscalLogeId = @ETATFISCALLOGEID");
                }
            }

            //Filtre sur le type de conditionnement
            if (!((int)filtre.FiltreTypeConditionnement).Equals((int)ProduitListeCst.FiltreTypeConditionnement.Aucun))
            {
                // With several selected values the OR alternatives are wrapped in parentheses.
                // Without them, the OR would bind looser than the earlier AND conditions and let
                // rows skip them. With one value, a plain " AND " is enough.
                bool plusieursValeurSelectionne = filtre.FiltreTypeConditionnement.IsMultiValuesSelected();

                if (plusieursValeurSelectionne)
                {
                    constructionOfWhere.Append(" AND ( ");
                }
                else
                {
                    constructionOfWhere.Append(" AND ");
                }

                string separateurOr = "";

                // separateurOr is empty on the first pass, so OR goes only between items. Any item with
                // no matching case still gets an OR in front of it, which would leave a dangling "
                // OR ".
                foreach (var itemFiltreTypeConditionnement in global::Lanlavik.GC.GestionCom.Divers.EnumExtensions.GetAllSelectedItems<ProduitListeCst.FiltreTypeConditionnement>(filtre.FiltreTypeConditionnement))
                {
                    //On l'ajoute ensuite (dans le cas de plusieurs valeurs)
                    constructionOfWhere.Append(separateurOr);

                    switch (itemFiltreTypeConditionnement)
                    {
                        case ProduitListeCst.FiltreTypeConditionnement.AvecConditionnement:
                            // Selecting both AvecConditionnement and SansConditionnement gives "
                            // AND ( (NOT ... IS NULL) OR (... IS NULL) ) ", which matches every
                            // product.
                            constructionOfWhere.Append(" (NOT Pdt.CondiProduitId IS NULL) ");
                            break;

                        case ProduitListeCst.FiltreTypeConditionnement.SansConditionnement:
                            constructionOfWhere.Append(" (Pdt.CondiProduitId IS NULL) ");
                            break;
                    }

                    separateurOr = " OR ";
                }


                if (plusieursValeurSelectionne)
                {
                    constructionOfWhere.Append(" ) ");
                }
            }

            //Filtre sur la famille de produit
            if (filtre.FiltreFamille != ProduitListeCst.FiltreFamille.NePasTrierSurLesTypesFamille)
            {
                // The equality Pdt.FamPdtId = FamPdt.Id ties each row to its own family, and the
                // selected family alternatives are ORed inside the inner parentheses.
                constructionOfWhere.Append(" AND ( (Pdt.FamPdtId  = FamPdt.Id) AND ( ");

                string separateurOr = "";

                foreach (var itemFiltreFamille in global::Lanlavik.GC.GestionCom.Divers.EnumExtensions.GetAllSelectedItems<ProduitListeCst.FiltreFamille>(filtre.FiltreFamille))
                {
                    //On l'ajoute ensuite (dans le cas de plusieurs valeurs)
                    constructionOfWhere.Append(separateurOr);
                    switch (itemFiltreFamille)
                    {
                        case ProduitListeCst.FiltreFamille.Boissons:
                            constructionOfWhere.Append(" FamPdt.TypeFamPdtId = '");
                            constructionOfWhere.Append(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL);
                            constructionOfWhere.Append("'");
                            break;

                        case ProduitListeCst.FiltreFamille.NonBoissons:
                            constructionOfWhere.Append(" FamPdt.TypeFamPdtId = '");
                            constructionOfWhere.Append(ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE);
                            constructionOfWhere.Append("'");
                            break;
                        case ProduitListeCst.FiltreFamille.VinAlcEffervescentAvecAssocie:
                            // The returned text has no inner parentheses. Because AND binds
                            // tighter than OR, it matches wine-family products of the
                            // sparkling-base type, or any product whose VinAlcInner type is one of
                            // the four sparkling types.
                            constructionOfWhere.Append(ConstruireRequeteAvecAssocieAUneFamilleVinAlcEffervescent().ToString());
                            break;
                        default:
                            break;
                    }

                    separateurOr = " OR ";
                }

                constructionOfWhere.Append(" ) ) ");

            }

            // The VCI family is hidden unless AfficherFamilleVCI is set or sale comments are
            // requested. Requesting sale comments alone is enough to keep that family.
            if (!filtre.AfficherFamilleVCI && !((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CommentaireVente) == ProduitListeCst.TypeProduitListeEnum.CommentaireVente))
            {
                constructionOfWhere.Append(" AND FamPdt.EstFamilleVCI = 0 ");
            }

            //Couplage de l'affichage du type produit TypeProduitOeno
            if (filtre.AfficherProduitsOenoPourMutage && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.TypeProduitOeno) == ProduitListeCst.TypeProduitListeEnum.TypeProduitOeno)
            {
                // The oenological vat product type is added to the type IN list built above, so it
                // widens only the type test and every other filter still applies to it.
                constructionOfWhere.Replace("pdt.TypeProduitId IN ( ", "pdt.TypeProduitId IN ( '" + ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE + "' , ");
            }

            // A null value adds nothing. NonLogeSeulement and LogeSeulement test CondiPdt.EstLoge
            // against 0 and 1, and any other value also adds nothing.
            if (filtre.ContenantLogeVrac != null)
                switch (filtre.ContenantLogeVrac.Value)
                {
                    case ProduitListeCst.ContenantLogeVrac.NonLogeSeulement:
                        constructionOfWhere.Append(" AND CondiPdt.EstLoge = 0 ");
                        break;
                    case ProduitListeCst.ContenantLogeVrac.LogeSeulement:
                        constructionOfWhere.Append(" AND CondiPdt.EstLoge = 1 ");
                        break;
                    default:
                        break;
                }




            return constructionOfWhere.ToString();
        }

        /// <summary>
        /// Returns the builder itself, so the caller must call ToString. The fragment starts with a
        /// space and no leading AND or OR, because the family loop writes the separators around it.
        /// </summary>
        private static StringBuilder ConstruireRequeteAvecAssocieAUneFamilleVinAlcEffervescent()
        {
            StringBuilder construction = new StringBuilder();
            construction.Append(" FamPdt.TypeFamPdtId = '");
            construction.Append(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL);
            construction.Append("'");
            construction.Append(" AND VinAlcInner.TypeVinAlcId = '");
            construction.Append(ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent);
            construction.Append("'");
            construction.Append(" OR VinAlcInner.TypeVinAlcId = '");
            construction.Append(ParametreCst.TypeVinAlcCode.VinMousseux);
            construction.Append("'");
            construction.Append(" OR VinAlcInner.TypeVinAlcId = '");
            construction.Append(ParametreCst.TypeVinAlcCode.VinMousseuxCremant);
            construction.Append("'");
            construction.Append(" OR VinAlcInner.TypeVinAlcId = '");
            construction.Append(ParametreCst.TypeVinAlcCode.VinMousseuxMethTradition);
            construction.Append("'");
            construction.Append(" OR VinAlcInner.TypeVinAlcId = '");
            construction.Append(ParametreCst.TypeVinAlcCode.VinPetillant);
            construction.Append("'");
            return construction;
        }

    }
    #endregion
}
