/*
 * Fills a DataRow's columns from a product, one column per requested field descriptor, and works
 * out which parts of the product a given field list needs. RenseignerColonnesInterop walks the
 * field list and picks a RenvoyerValeur overload from each field's TypeValeur (string, double,
 * DateTime or Stream). It writes each result under the field's NomRG column. Each overload matches
 * the field's NomId case-insensitively against ArticleBaseRGChampCst names and reads from one part
 * of the product: the interop complement, the free zones, the images or the per-language
 * descriptions. ChargementEnum sorts the same names into those families, so its flags name the
 * parts of the product that the fill step will read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Ce type fournit des mthodes de transformations facilitant permettant de rcuprer des informations sur les articles.
    /// </summary>
    public static class ArticleBaseRGTransformation
    {
        #region [ CHAMPS ARTICLES ]
        /// <summary>
        /// Permet de renseigner les colonnes d'une ligne de DataTable avec les champs correspondant de l'article.
        /// </summary>
        /// <param name="ligne">ligne  renseigner.</param>
        /// <param name="listeChampArticle">Liste des champs d'Articles associs aux future colonnes de la ligne.</param>
        /// <param name="produit">L'article</param>
        /// <param name="codeLangue">Le code langue courant</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampArticle, ProduitBase produit, string codeLangue)
        {
            // A null product leaves the row untouched and returns before the argument checks, so a
            // null row or field list is not reported in that case.
            if (produit == null)
                return;

            Requires.NotNull(ligne, "ligne");
            Requires.NotNull(listeChampArticle, "listeChampArticle");

            // BeginEdit holds the assignments below as the row's proposed version, and EndEdit at
            // the end commits them together. Row events and constraint checks are deferred until
            // then instead of running per column.
            ligne.BeginEdit();
            // These locals are reused across iterations, which is harmless because every overload
            // assigns its out parameter on every path, so no value carries over from one field to
            // the next.
            string valeurString;
            double? valeurDouble;
            DateTime? valeurDate;
            Stream valeurStream;

            // Fields are handled in list order. A field whose TypeValeur is exactly none of the
            // four types is skipped. Two fields with the same NomRG both write, and the later one
            // wins.
            foreach (RGChampBase champArtic in listeChampArticle)
            {
                if (champArtic.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(champArtic, produit, codeLangue, out valeurString);
                    // A null result leaves the column as it was, which is DBNull for a new row. An
                    // empty string is still written: the free-zone and description helpers return
                    // string.Empty when their data or language is missing, whereas an unknown
                    // NomId or a null interop complement gives null.
                    if (valeurString != null)
                        ligne[champArtic.NomRG] = valeurString;
                }
                else if (champArtic.TypeValeur == typeof(double))
                {
                    RenvoyerValeur(champArtic, produit, out valeurDouble);
                    // A nullable with a value is boxed as a plain double, so the target column
                    // must accept double. The DataRow indexer throws if no column is named NomRG.
                    if (valeurDouble != null)
                        ligne[champArtic.NomRG] = valeurDouble;
                }
                else if (champArtic.TypeValeur == typeof(DateTime))
                {
                    // The nullable DateTime is boxed as a plain DateTime, so the target column
                    // must accept that type.
                    RenvoyerValeur(champArtic, produit, out valeurDate);
                    if (valeurDate != null)
                        ligne[champArtic.NomRG] = valeurDate;
                }
                else if (champArtic.TypeValeur == typeof(Stream))
                {
                    RenvoyerValeur(champArtic, produit, out valeurStream);
                    // The Stream overload always supplies a stream, empty when the product has no
                    // usable image, so this test always passes and every image field receives a
                    // stream.
                    if (valeurStream != null)
                        ligne[champArtic.NomRG] = valeurStream;
                }
            }
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoi la valeur associ au champ.
        /// </summary>
        /// <param name="champArtic">Le champ</param>
        /// <param name="produit">Le produit</param>
        /// <param name="codeLangue">Le code langue</param>
        /// <param name="valeur">Valeur retour</param>
        private static void RenvoyerValeur(RGChampBase champArtic, ProduitBase produit, string codeLangue, out string valeur)
        {
            // Starts null so that a NomId matching no branch, or a branch whose source object is
            // absent, yields null and the caller leaves the column alone.
            valeur = null;
            // All name comparisons ignore case, so a descriptor spelled in any case still maps to
            // the same property.
            if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.NomUE, StringComparison.OrdinalIgnoreCase))
            {
                if (produit.ProduitComplementeInterop != null)
                    valeur = produit.ProduitComplementeInterop.NomenclatureUE;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.LibLong, StringComparison.OrdinalIgnoreCase)
                || String.Equals(champArtic.NomId, ArticleBaseRGChampCst.LibarLib, StringComparison.OrdinalIgnoreCase) //6/05/2015 : pour le produit RG Vente on prend le champs LibarLib
                    )
            {
                // LibarLib is served from the same LibLong property as LibLong itself, so both
                // descriptors produce the same text.
                if (produit.ProduitComplementeInterop != null)
                    valeur = produit.ProduitComplementeInterop.LibLong;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlAlpha1, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlAlpha2, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlAlpha3, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlAlpha4, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlList1, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlList2, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlList3, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlList4, StringComparison.OrdinalIgnoreCase)
                )
            {
                // Unlike the interop branches, this helper returns string.Empty rather than null
                // when the product has no free zones, so the column is then overwritten with an
                // empty string.
                valeur = DonnerValeurProduitZoneLibre(champArtic.NomId, produit);
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.GTIN, StringComparison.OrdinalIgnoreCase))
            {
                if (produit.ProduitComplementeInterop != null)
                    valeur = produit.ProduitComplementeInterop.GTIN;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.Description, StringComparison.OrdinalIgnoreCase)
                || String.Equals(champArtic.NomId, ArticleBaseRGChampCst.DescriptionDetaillee, StringComparison.OrdinalIgnoreCase)
                || String.Equals(champArtic.NomId, ArticleBaseRGChampCst.Conseil, StringComparison.OrdinalIgnoreCase)
                )
            {
                // Descriptions depend on the language: only the entry whose Langue equals
                // codeLangue is used, and a missing entry gives an empty string.
                valeur = DonnerValeurProduitDescription(champArtic.NomId, produit, codeLangue);
            }
        }

        /// <summary>
        /// Renvoi la valeur associ au composant zone libre du produit.
        /// </summary>
        /// <param name="nomColonne">Le nom de la colonne</param>
        /// <param name="produit">Le produit</param>
        /// <returns></returns>
        private static string DonnerValeurProduitZoneLibre(string nomColonne, ProduitBase produit)
        {
            // With no free-zone object every name gives an empty string. The final else does the
            // same for a name outside the eight string zones, although RenvoyerValeur only calls
            // this helper with those eight.
            if (produit.ProduitZonesLibres == null)
                return string.Empty;
            else
            {
                if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlAlpha1, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlAlpha1;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlAlpha2, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlAlpha2;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlAlpha3, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlAlpha3;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlAlpha4, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlAlpha4;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlList1, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlList1;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlList2, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlList2;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlList3, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlList3;
                else if (String.Equals(nomColonne, ArticleBaseRGChampCst.ZlList4, StringComparison.OrdinalIgnoreCase))
                    return produit.ProduitZonesLibres.ZlList4;
                else return string.Empty;
            }
        }

        /// <summary>
        /// Renvoi la valeur associ au composant description du produit.
        /// </summary>
        /// <param name="nomColonne">Le nom de la colonne</param>
        /// <param name="produit">Le produit</param>
        /// <param name="codeLangue">Le code langue</param>
        /// <returns></returns>
        private static string DonnerValeurProduitDescription(string nomColonne, ProduitBase produit, string codeLangue)
        {
            if (produit.ListeProduitDescriptionNullable != null)
            {
                // Find returns the first description whose Langue matches codeLangue ignoring
                // case; for example, "FR" matches "fr". Later entries with the same language are
                // ignored, and a null codeLangue matches only an entry whose Langue is also null.
                ProduitDescription prodDesc = produit.ListeProduitDescriptionNullable.Find(d => String.Equals(d.Langue, codeLangue, StringComparison.OrdinalIgnoreCase));

                if (prodDesc != null)
                {
                    if (String.Equals(nomColonne, ArticleBaseRGChampCst.Description, StringComparison.OrdinalIgnoreCase))
                        return prodDesc.Description;
                    else if (String.Equals(nomColonne, ArticleBaseRGChampCst.DescriptionDetaillee, StringComparison.OrdinalIgnoreCase))
                        return prodDesc.DescriptionDetaillee;
                    else if (String.Equals(nomColonne, ArticleBaseRGChampCst.Conseil, StringComparison.OrdinalIgnoreCase))
                        return prodDesc.Conseils;
                    else
                        return string.Empty;
                }
            }

            // Reached when the description list is null or holds no entry for the language. A
            // NomId that is not a description name is handled by the inner else.
            return string.Empty;
        }

        /// <summary>
        /// Transfre la valeur du champs article dans la colonne.
        /// </summary>
        /// <param name="champArtic">Le champ</param>
        /// <param name="produit">Le produit</param>
        /// <param name="valeur">Valeur retour</param>
        private static void RenvoyerValeur(RGChampBase champArtic, ProduitBase produit, out double? valeur)
        {
            // Each numeric field maps to one property. When the object holding it is null the
            // result is null, so the column keeps its current value. An unmatched NomId also gives
            // null.
            if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.PoidsNet, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitComplementeInterop == null) ? (double?)null : produit.ProduitComplementeInterop.PoidsNet;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlNum1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (double?)null : produit.ProduitZonesLibres.ZlNum1;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlNum2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (double?)null : produit.ProduitZonesLibres.ZlNum2;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlNum3, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (double?)null : produit.ProduitZonesLibres.ZlNum3;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlNum4, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (double?)null : produit.ProduitZonesLibres.ZlNum4;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.PoidsNetDynamique, StringComparison.OrdinalIgnoreCase))
            {
                // The dynamic weight, tare and volume come from the interop complement, like
                // PoidsNet, and are not read from the free zones.
                valeur = (produit.ProduitComplementeInterop == null) ? (double?)null : produit.ProduitComplementeInterop.PoidsNetDynamique;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.TareDynamique, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitComplementeInterop == null) ? (double?)null : produit.ProduitComplementeInterop.TareDynamique;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.VolumeDynamique, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitComplementeInterop == null) ? (double?)null : produit.ProduitComplementeInterop.VolumeDynamique;
            }
            else
            {
                valeur = null;
            }
        }

        /// <summary>
        /// Transfre la valeur du champs article dans la colonne.
        /// </summary>
        /// <param name="champArtic">Le champ</param>
        /// <param name="produit">Le produit</param>
        /// <param name="valeur">Valeur retour</param>
        private static void RenvoyerValeur(RGChampBase champArtic, ProduitBase produit, out DateTime? valeur)
        {
            // Only the two free-zone dates are supported; any other NomId, or a product without
            // free zones, gives null.
            if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlDate1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (DateTime?)null : produit.ProduitZonesLibres.ZlDate1;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ZlDate2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (produit.ProduitZonesLibres == null) ? (DateTime?)null : produit.ProduitZonesLibres.ZlDate2;
            }
            else
            {
                valeur = null;
            }
        }

        /// <summary>
        /// Transfre la valeur du champs article dans la colonne.
        /// </summary>
        /// <param name="champArtic">Le champ</param>
        /// <param name="produit">Le produit</param>
        /// <param name="valeur">Valeur retour</param>
        private static void RenvoyerValeur(RGChampBase champArtic, ProduitBase produit, out Stream valeur)
        {
            Stream vValeur;

            if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ImagePetite, StringComparison.OrdinalIgnoreCase))
            {
                // An image counts as present only if its stream exists and has a Length above
                // zero; a zero-length stream is treated as no image.
                vValeur = (produit.ProduitImage != null && produit.ProduitImage.Vignette != null && produit.ProduitImage.Vignette.Length > 0) ? produit.ProduitImage.Vignette : null;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ImageMoyenne, StringComparison.OrdinalIgnoreCase))
            {
                vValeur = (produit.ProduitImage != null && produit.ProduitImage.Moyenne != null && produit.ProduitImage.Moyenne.Length > 0) ? produit.ProduitImage.Moyenne : null;
            }
            else if (String.Equals(champArtic.NomId, ArticleBaseRGChampCst.ImageReelle, StringComparison.OrdinalIgnoreCase))
            {
                vValeur = (produit.ProduitImage != null && produit.ProduitImage.Grande != null && produit.ProduitImage.Grande.Length > 0) ? produit.ProduitImage.Grande : null;
            }
            else
            {
                vValeur = null;
            }

            // The stored image is decoded by System.Drawing and re-encoded as a bitmap into a new
            // MemoryStream, so the column receives BMP data whatever format was stored. Data that
            // cannot be decoded makes FromStream throw. Without an image an empty MemoryStream is
            // returned rather than null.
            if (vValeur != null)
            {
                Stream s = new MemoryStream();
                // FromStream reads from the stored stream's current position, so the image data
                // must start there.
                System.Drawing.Image image = System.Drawing.Image.FromStream(vValeur);
                image.Save(s, System.Drawing.Imaging.ImageFormat.Bmp);
                valeur = s;
            }
            else
                valeur = new MemoryStream();
        }
        #endregion

        /// <summary>
        /// Grce  une liste de champs article, indique le chargement ncessaire pour 
        /// rcuprer toutes les donnes ncessaires.
        /// </summary>
        /// <param name="champs">Liste de champs article.</param>
        /// <returns>Le chargement enum</returns>
        public static ProduitBaseChargementEnum ChargementEnum(List<RGChampBase> champs)
        {
            // Starts with no loading and ORs in one flag per family of requested fields. For
            // example, LibLong plus ZlNum1 plus ImagePetite gives ProduitComplementIterop |
            // ProduitZonesLibres | ProduitImage. Fields that match no family add nothing, and an empty
            // list returns None.
            ProduitBaseChargementEnum chargement = ProduitBaseChargementEnum.None;
            // A null list is rejected here, before any flag is computed.
            Requires.NotNull(champs, "champs");

            foreach (RGChampBase champ in champs)
            {
                // The four groups mirror the property families read by the RenvoyerValeur
                // overloads: the interop complement (text, weights, GTIN and dynamic values), the
                // free zones (string, numeric and date), the images and the descriptions. A field
                // added to an overload needs the same grouping here for its family flag to be set.
                if (String.Equals(champ.NomId, ArticleBaseRGChampCst.LibLong, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.LibarLib, StringComparison.OrdinalIgnoreCase) // Pour GE et GV on prend le champ LibarLib
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.PoidsNet, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.NomUE, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.GTIN, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.PoidsNetDynamique, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.VolumeDynamique, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.TareDynamique, StringComparison.OrdinalIgnoreCase)
                )
                {
                    chargement |= ProduitBaseChargementEnum.ProduitComplementIterop;
                }
                else if (String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlAlpha1, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlAlpha2, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlAlpha3, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlAlpha4, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlNum1, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlNum2, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlNum3, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlNum4, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlList1, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlList2, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlList3, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlList4, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlDate1, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ZlDate2, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    chargement |= ProduitBaseChargementEnum.ProduitZonesLibres;
                }
                else if (String.Equals(champ.NomId, ArticleBaseRGChampCst.ImagePetite, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ImageMoyenne, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(champ.NomId, ArticleBaseRGChampCst.ImageReelle, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    chargement |= ProduitBaseChargementEnum.ProduitImage;
                }
                else if (String.Equals(champ.NomId, ArticleBaseRGChampCst.Description, StringComparison.OrdinalIgnoreCase)
                || String.Equals(champ.NomId, ArticleBaseRGChampCst.DescriptionDetaillee, StringComparison.OrdinalIgnoreCase)
                || String.Equals(champ.NomId, ArticleBaseRGChampCst.Conseil, StringComparison.OrdinalIgnoreCase)
                )
                {
                    // The description flag does not depend on the language; the language only
                    // matters later, when the fill step picks one entry.
                    chargement |= ProduitBaseChargementEnum.ProduitDescription;
                }
            }

            return chargement;
        }
    }
}
