/*
 * Copies a product's values into interop data rows and Article records, and classifies product
 * type codes. RenseignerColonnesInterop walks a list of field descriptors and, by each
 * descriptor's value type, calls one of two RenvoyerValeur overloads; these match the descriptor's
 * NomId case-insensitively against known field constants and read the value from the product or
 * from one of its sub-objects. ChargementEnum scans the same kind of descriptor list and returns
 * one ProduitBaseChargementEnum value, chosen by the last recognised field. ProduitBaseRules
 * builds an Article from a product, maps product type ids to article type ids, and groups product
 * types into tank, commercial and quantity-discountable sets. All methods are static and no state
 * is shared between calls.
 */
using System;

namespace Lanlavik.GC.GestionCom.Produits
{
    #region ProduitBaseRGTransformation

    /// <summary>
    /// Class permettant de faire les transformations concernant le RG du ProduitBase
    /// </summary>
    public static class ProduitBaseRGTransformation
    {
        #region RenseignerColonnesInterop

        /// <summary>
        /// Remplir les valeurs dans le champs de ProduitBase passer en paramatere dans la data row
        /// </summary>
        /// <param name="ligne">La DataRow dans laquelle on rajoute les valeurs</param>
        /// <param name="listeChampArticle">Les champs associés a ProduitBase</param>
        /// <param name="produit">L'entité ProduitBase source</param>
        /// <returns>Rien, mais rempli la ligne</returns>
        public static void RenseignerColonnesInterop(System.Data.DataRow ligne, 
                                                    System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> listeChampArticle,
                                                    ProduitBase produit)
        {
            // A null product returns at once, before the argument checks below, so a null row or a
            // null field list goes unnoticed in that case and the row is not touched.
            if (produit == null)
                return;

            // These checks run only when there is a product to copy, because of the early return
            // above.
            Lanlavik.Requires.NotNull(ligne, "ligne");
            Lanlavik.Requires.NotNull(listeChampArticle, "listeChampArticle");

            // BeginEdit and EndEdit group every column assignment of the loop into a single edit
            // of the DataRow.
            ligne.BeginEdit();

            // Each descriptor supplies the target column name (NomRG) and the value type, which
            // picks the lookup overload; descriptors of any type other than string or double are
            // skipped without writing anything.
            foreach (Lanlavik.GC.Common.RGChampBase champArticle in listeChampArticle)
            {
                // The comparison is on the exact Type object, so a descriptor typed as int,
                // decimal or object matches neither branch.
                if (champArticle.TypeValeur == typeof(string))
                {
                    string valeurString;
                    // The out parameter's declared type, string here, selects the string overload
                    // of RenvoyerValeur.
                    RenvoyerValeur(champArticle, produit, out valeurString);
                    // Null means either an unrecognised field or a missing source value, and in
                    // both cases the cell keeps its current content; an empty string is not null
                    // and does overwrite the cell, as happens for Millesime when the product has
                    // no ProduitInfos.
                    if (valeurString != null)
                        ligne[champArticle.NomRG] = valeurString;
                }
                else if (champArticle.TypeValeur == typeof(double))
                {
                    double? valeurDouble;
                    // The double? out parameter selects the numeric overload, which handles only
                    // Tare, Degre, Volume and QuantiteColis.
                    RenvoyerValeur(champArticle, produit, out valeurDouble);
                    // Only a value that is present is written, so a missing numeric value leaves
                    // the column as it was.
                    if (valeurDouble.HasValue)
                        ligne[champArticle.NomRG] = valeurDouble;
                }
            }

            // Closes the edit opened before the loop.
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoyer la valeur du champ double demander
        /// </summary>
        /// <param name="champProduit">Le champ demander</param>
        /// <param name="produit">l'entité de laquelle on recupere la valeur</param>
        /// <param name="valeur">La valeur du champ</param>
        private static void RenvoyerValeur(Lanlavik.GC.Common.RGChampBase champProduit,
                                         ProduitBase produit, out double? valeur)
        {
            // Field ids are compared with OrdinalIgnoreCase, so a descriptor whose NomId differs
            // from the constant only in letter case still matches. Each branch returns null when
            // the product or its ProduitInfos is null.
            if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Tare,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitInfos == null
                                            ? (double?)null
                                            : System.Convert.ToDouble(produit.ProduitInfos.Tare, System.Globalization.CultureInfo.CurrentUICulture);
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Degre,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // Degre is assigned without conversion, so a missing Degre stays null and the
                // column is left untouched, unlike Tare and Volume.
                valeur = produit == null || produit.ProduitInfos == null
                                         ? (double?)null
                                         : produit.ProduitInfos.Degre;
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Volume,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // Volume is nullable (the Article conversion below tests HasValue); a Volume with
                // no value converts to 0 here, so the column receives 0 rather than keeping its
                // content.
                valeur = produit == null || produit.ProduitInfos == null
                                         ? (double?)null
                                         : System.Convert.ToDouble(produit.ProduitInfos.Volume, System.Globalization.CultureInfo.CurrentUICulture);
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.QuantiteColis,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // QuantiteColis is passed through like Degre, without conversion.
                valeur = produit == null || produit.ProduitInfos == null
                                         ? (double?)null
                                         : produit.ProduitInfos.QuantiteColis;
            }
            else
            {
                // Any other field id, including string fields sent to this overload by mistake,
                // yields null and nothing is written.
                valeur = null;
            }
        }

        /// <summary>
        /// Renvoyer la valeur du champ string demander
        /// </summary>
        /// <param name="champProduit">Le champ demander</param>
        /// <param name="produit">l'entité de laquelle on recupere la valeur</param>
        /// <param name="valeur">La valeur du champ</param>
        private static void RenvoyerValeur(Lanlavik.GC.Common.RGChampBase champProduit, 
                                         ProduitBase produit, out string valeur)
        {
            //Modifier la valeur se trouvant dans la data row en fonction du champ
            if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Code,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // Code and LibelleCourt are read from the product itself, the Car1 to Car9 fields
                // from ProduitCaracteristique, and CodeAbrege and CodeBarre from
                // ProduitIdentification.
                valeur = produit == null ? null : produit.Code;
            }
            else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car1,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // A product without ProduitCaracteristique yields null for every CarN field, so
                // those columns keep their previous values.
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car1;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car2,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car2;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car3,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car3;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car4,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car4;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car5,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car5;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car6,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car6;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car7,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car7;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car8,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car8;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Car9,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitCaracteristique == null
                                         ? null
                                         : produit.ProduitCaracteristique.Car9;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.CodeAbrege,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // The CodeAbrege field is filled from the CodeCourt property of the
                // identification.
                valeur = produit == null || produit.ProduitIdentification == null
                                         ? null
                                         : produit.ProduitIdentification.CodeCourt;
            }
                else if(string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.CodeBarre,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null || produit.ProduitIdentification == null
                                         ? null
                                         : produit.ProduitIdentification.CodeBarre;
            }
                else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.LibelleCourt,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit == null ? null : produit.LibCourt;
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.TypeProduitParadox,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // The product type id is first read as is, then translated into a one-letter code
                // by the chain below.
                valeur = produit == null ? null : produit.TypeProduitId;

                // A null id stays null and writes nothing, while an empty id skips translation and
                // is written as an empty string.
                if (!string.IsNullOrEmpty(valeur))
                {
                    // Each type constant is compared ignoring case; for example an id equal to
                    // COMMERCIALISABLE in any letter case becomes "C". An id matching none of the
                    // ten branches, such as one of the tank types, is not translated and is
                    // written to the column unchanged.
                    if (string.Equals(valeur,
                                      ProduitCst.TypeProduit.COMMERCIALISABLE,
                                      System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "C";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.NON_COMMERCIALISABLE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "N";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.CAPSULE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "A";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.CONDITIONNEMENT,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "D";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.EMBALLAGE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "E";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.COLIS_COMPOSE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "O";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.PALETTE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "B";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.PALETTE_STANDARD,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "S";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "V";
                    }
                    else if (string.Equals(valeur,
                                           ProduitCst.TypeProduit.PRODUIT_DERIVE,
                                           System.StringComparison.OrdinalIgnoreCase))
                    {
                        valeur = "R";
                    }
                }
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.StructureON,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // This branch never returns null: it gives CODE_OUI only when
                // ProduitIdentification exists and EstStructure is true, and CODE_NON in every
                // other case, including a missing identification, so the column is always written.
                valeur = produit == null || produit.ProduitIdentification == null || !produit.ProduitIdentification.EstStructure
                    ?
                        Lanlavik.GC.Common.CommonCst.CODE_NON
                    :
                    Lanlavik.GC.Common.CommonCst.CODE_OUI;
            }
            else if (string.Equals(champProduit.NomId,
                              ProduitBaseRGChampCst.Millesime,
                              System.StringComparison.OrdinalIgnoreCase))
            {
                // With no ProduitInfos the result is an empty string, which overwrites the column;
                // with ProduitInfos present a null Millesime leaves the column untouched.
                valeur = produit == null || produit.ProduitInfos == null
                                         ? string.Empty
                                         : produit.ProduitInfos.Millesime;
            }
            else
            {
                // An unrecognised string field id gives null and nothing is written for it.
                valeur = null;
            }
        }

        #endregion

        #region ChargementEnum

        /// <summary>
        /// Série l'enum correct à partir des champs de produit passé en paramètre
        /// </summary>
        /// <param name="champs">Liste de champs de produit</param>
        /// <returns>Série ProduitBaseChargementEnum en fonction des produits passés en paramètre.
        /// ProduitBaseChargementEnum.None Indique que la liste passée en paramètre est vide</returns>
        public static ProduitBaseChargementEnum ChargementEnum(System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champs)
        {
            // An empty list keeps None, meaning only the base product is loaded.
            ProduitBaseChargementEnum enumRetour = ProduitBaseChargementEnum.None;

            // The checks run after the default is set; an empty list passes and the method returns
            // None.
            Lanlavik.Requires.NotNull(champs, "champs");

            // Each recognised field overwrites the result and unknown ids leave it unchanged, so
            // only the last recognised field counts. For example [Car1, Tare] gives ProduitInfos,
            // [Car1, Code] gives None, and [Car1, an unknown id] gives ProduitCaracteristique.
            foreach (Lanlavik.GC.Common.RGChampBase champProduit in champs)
            {
                #region Cas par prochaines entités

                if (System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Code,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.LibelleCourt,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.TypeProduitParadox,
                                 System.StringComparison.OrdinalIgnoreCase))
                {
                    // Code, LibelleCourt and TypeProduitParadox are read from the product itself,
                    // and they reset any earlier choice to None.
                    enumRetour = ProduitBaseChargementEnum.None;
                }
                else if (string.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car1,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car2,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car3,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car4,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car5,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car6,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car7,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car8,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Car9,
                                 System.StringComparison.OrdinalIgnoreCase))
                {
                    // The nine CarN fields are the ones RenvoyerValeur reads from
                    // ProduitCaracteristique.
                    enumRetour = ProduitBaseChargementEnum.ProduitCaracteristique;
                }
                else if (System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.CodeAbrege,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.CodeBarre,
                                 System.StringComparison.OrdinalIgnoreCase)
                    ||System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.StructureON,
                                 System.StringComparison.OrdinalIgnoreCase))
                {
                    // StructureON belongs to this group because its value comes from
                    // ProduitIdentification.EstStructure, just like CodeAbrege and CodeBarre.
                    enumRetour = ProduitBaseChargementEnum.ProduitIdentification;
                }
                else if (System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Tare,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Degre,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Volume,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.QuantiteColis,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Cubage,
                                 System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(champProduit.NomId,
                                 ProduitBaseRGChampCst.Millesime,
                                 System.StringComparison.OrdinalIgnoreCase)
                    )
                {
                    // Tare, Degre, Volume, QuantiteColis and Millesime are read from ProduitInfos
                    // by RenvoyerValeur; Cubage is also placed in this group.
                    enumRetour = ProduitBaseChargementEnum.ProduitInfos;
                }

                #endregion
            }

            // A single enum value is returned; the loop assigns each result and never combines
            // results with a bitwise or.
            return enumRetour;
        }
        #endregion

    }
    #endregion

    #region ProduitBaseRules

    /// <summary>
    /// Class contenant les règles de gestion du ProduitBase
    /// </summary>
    public static class ProduitBaseRules
    {
        #region TransformerProduitBaseEnArticleInterop

        /// <summary>
        /// Crée un Article à partir d'un ProduitBase dans le cadre des interops.
        /// Les propriétés des Article qui ne sont pas valorisées sont mises à leur valeur par défaut.
        /// </summary>
        /// <param name="produit">Le ProduitBase contenant les données à transférer à l'Article</param>
        /// <param name="famArtCode">Le code de la famille des Article à initialiser.</param>
        /// <param name="condiCode">Le code de la conditionnement de l'Article à initialiser</param>
        /// <returns>L'Article, le code est toujours en majuscule.</returns>
        public static Article TransformerProduitBaseEnArticleInterop(ProduitBase produit, string famArtCode, string condiCode)
        {
            // Properties that are not assigned below keep the defaults of a new Article.
            Article article = new Article();

            // The product and its Code must be non-null, because both are dereferenced with no
            // check.
            article.ProduitId = produit.Id;
            // Using the invariant culture keeps the upper-casing the same on any machine, for
            // example "ab12" becomes "AB12".
            article.Code = produit.Code.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            // A type id that is not recognised gives an empty article type.
            article.TypeArticle = DonnerTypeArticleSuivantTypeProduit(produit.TypeProduitId);

            article.LibCourt = produit.LibCourt;
            article.UniteStockId = produit.UniteStockId;

            // When stock is kept in the KG unit, the net weight is set to 1 for each stock unit;
            // other units keep the default weight.
            if (article.UniteStockId == GC.GestionCom.Stock.StockCst.UniteStockCode.KG)
            { article.PoidsNet = 1d; }

            article.FamArtCode = famArtCode;
            article.Condi = condiCode;

            // The volume is copied, cast from double to decimal, only when ProduitInfos exists and
            // Volume has a value; otherwise the Article default stays.
            if (produit.ProduitInfos != null && produit.ProduitInfos.Volume.HasValue)
            { article.Volume = (decimal)produit.ProduitInfos.Volume; }

            // A visible product gives 0 and a hidden one gives 1; the next line then forces 2 for
            // an unusable product, so EstVisible true with EstInutilisable true still gives 2.
            article.Visibilite = produit.EstVisible ? 0 : 1;
            if (produit.EstInutilisable) { article.Visibilite = 2; }

            // Without ProduitComplementeInterop the alert threshold is 0 and the long label is an
            // empty string.
            article.SeuilAlerte = produit.ProduitComplementeInterop != null ? produit.ProduitComplementeInterop.SeuilAlerte : 0;
            article.LibLong = produit.ProduitComplementeInterop != null ? produit.ProduitComplementeInterop.LibLong : string.Empty;

            // Without ProduitParamStockEtLot, StockLot and LotObligatoire keep the defaults of a
            // new Article.
            if (produit.ProduitParamStockEtLot != null)
            {
                // The boolean lot-management flag is stored as the common yes/no codes, CODE_OUI
                // or CODE_NON.
                article.StockLot = produit.ProduitParamStockEtLot.GestionStockLot ? Lanlavik.GC.Common.CommonCst.CODE_OUI : Lanlavik.GC.Common.CommonCst.CODE_NON;
                article.LotObligatoire = produit.ProduitParamStockEtLot.IndicationLot;
            }

            // Loge and Bib are false when the product has no ProduitCaracteristique.
            article.Loge = produit.ProduitCaracteristique != null ? produit.ProduitCaracteristique.EstLoge : false;
            article.Bib = produit.ProduitCaracteristique != null ? produit.ProduitCaracteristique.EstBib : false;

            return article;
        }

        /// <summary>
        /// Détermine le type de l'Article en fonction du type de produit passé.
        /// </summary>
        /// <param name="typeProduitId">Le type du produit dont on veut avoir le type d'Article.</param>
        /// <returns>Le type de l'Article.</returns>
        public static string DonnerTypeArticleSuivantTypeProduit(string typeProduitId)
        {
            // The checks run in order, ignore letter case, and return at the first match; an id
            // that matches no constant falls through to an empty string.
            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_CAPSULE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_COLIS_COMPOSE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_COMMERC; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CONDITIONNEMENT, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_CONDI; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.EMBALLAGE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_EMBAL; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.NON_COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_NON_COMMERC; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.PALETTE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_PALETTE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.PALETTE_STANDARD, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_PALETTE_STD; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_DERIVES; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.ARTICLE_VRAC_VIN_ALCOOL; }

            // These last five tank and dry-goods types are exactly the set that EstProduitCuve
            // accepts; each maps to a CUVE_ARTICLE code.
            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CUVE_MODELE_BARRIQUE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.CUVE_ARTICLE_BARRIQUE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.CUVE_ARTICLE_ENTRETIEN; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.CUVE_ARTICLE_OENOLOGIQUE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.MATIERE_SECHE, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.CUVE_ARTICLE_MATIERE_SECHE; }

            if (String.Equals(typeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase))
            { return ProduitCst.TypeArtic.CUVE_ARTICLE_ADDITIONNEL; }

            return string.Empty;
        }
        #endregion

        #region EstProduitCuve

        /// <summary>
        /// Permet de savoir si un type correspond à un produit Cuve ou non
        /// </summary>
        /// <param name="typeProduitId">Le type de produit à vérifier</param>
        /// <returns>Vrai si c'est un produit Cuve Faux sinon</returns>
        public static bool EstProduitCuve(string typeProduitId)
        {
            // The comparison here uses the string == operator, which is exact and case-sensitive,
            // unlike the OrdinalIgnoreCase mapping above, so the id must match the constant's
            // letter case.
            return typeProduitId == ProduitCst.TypeProduit.CUVE_MODELE_BARRIQUE ||
                typeProduitId == ProduitCst.TypeProduit.MATIERE_SECHE ||
                typeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE ||
                typeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN ||
                typeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL;
        }
        #endregion

        #region EstProduitCommercial
        /// <summary>
        /// Définit si le produit courant est un produit commerciaslisable
        /// </summary>
        /// <param name="produit">Le produit à vérifier</param>
        /// <returns>Vrai si c'est un produit Commercial Faux sinon</returns>
        public static bool EstProduitCommercial(ProduitBase produit)
        {
            // The product must be non-null. Only these six types count as commercial;
            // PALETTE_STANDARD, COLIS_COMPOSE, PRODUIT_DERIVE, PRODUIT_VIN_ALCOOL_VRAC and the
            // tank types do not. Like EstProduitCuve, the comparison is case-sensitive.
            return produit.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE ||
                        produit.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE ||
                        produit.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT ||
                        produit.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE ||
                        produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE ||
                        produit.TypeProduitId == ProduitCst.TypeProduit.PALETTE;
        }
        #endregion

        #region EstProduitRemisable

        /// <summary>
        /// Définit si le produit est remisable quantitativement ou non.
        /// </summary>
        /// <param name="produit">Le produit à vérifier</param>
        /// <returns>Vrai si il est remisable quantitativement, Faux sinon.</returns>
        public static bool EstProduitRemisableQuantitativement(this ProduitBase produit)
        {
            // Declared as an extension method, so it can be called as
            // produit.EstProduitRemisableQuantitativement(); the product must be non-null, because
            // its TypeProduitId is read.
            bool estRemisable = false;

            // Commercial types qualify only when ProduitInfos exists and its EstRemisable flag is
            // true.
            if (EstProduitCommercial(produit) && produit.ProduitInfos != null && produit.ProduitInfos.EstRemisable)
            {
                estRemisable = true;
            }
            else
            {
                // A standard pallet qualifies whatever its ProduitInfos holds, so a
                // PALETTE_STANDARD product with null ProduitInfos returns true.
                if (produit.TypeProduitId == ProduitCst.TypeProduit.PALETTE_STANDARD)
                {
                    estRemisable = true;
                }
                else if (produit.TypeProduitId == ProduitCst.TypeProduit.COLIS_COMPOSE && produit.ProduitInfos != null && produit.ProduitInfos.EstRemisable)
                {
                    // A composite parcel follows the same rule as commercial types and needs
                    // ProduitInfos with EstRemisable true; with null ProduitInfos it returns
                    // false.
                    estRemisable = true;
                }
            }

            // Every other type, including the tank types, stays false.
            return estRemisable;
        }
        #endregion
    } 
    #endregion
}
