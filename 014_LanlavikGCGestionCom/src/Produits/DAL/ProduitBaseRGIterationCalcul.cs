/*
 * Translates a few computed product fields into SQL expressions for the SELECT clause of the paged
 * queries built by ProduitBaseRGServices.CreerRequeteMultiIteration. The field is chosen by a
 * case-insensitive match on champ.NomId. Compared values, and in most branches the returned yes/no
 * codes, are added as named parameters to the caller's collection. Each parameter name is a base
 * name (TypeProduitId, Structure or AConsigner) followed by an underscore and the value, so every
 * value has a distinct name. A field with no matching branch yields an empty string and adds no
 * parameter.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Data;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    ///<summary>
    ///Helper utiliser lors de la génération de requêtes pour faire des itérations paginer
    ///Utiliser conjointement avec ProduitBaseRGServices.CreerRequeteMultiIteration
    ///</summary>
    public static class ProduitBaseRGIterationCalcul
    {
        /// <summary>
        /// Obtient la requête SELECT pour un champ (passer en paramètre lors de la création de clause select pour les itérations)
        /// </summary>
        /// <param name="champ">Le champ dont on doit récupérer la représentation SQL</param>
        /// <param name="alias">L'alias, null pour pas d'alias</param>
        /// <param name="parametresSql">Les paramètres SQL à alimenter</param>
        public static string ChampSQL(RGChampBase champ, string alias, IDataParameterCollection parametresSql)
        {
            // Both strings start empty, so an unrecognised NomId falls through every branch and
            // the method returns "".
            string champSql = "";
            string nomParametreValeur = "";

            // A null or empty alias gives a null prefix, which string concatenation treats as
            // empty, so the column stays unqualified. Alias "p" gives "p.TypeProduitId".
            string aliasSql = string.IsNullOrEmpty(alias) ? null : alias + ".";

            if (System.String.Equals(champ.NomId, ProduitBaseRGChampCst.ArticleCompose, System.StringComparison.OrdinalIgnoreCase))
            {
                // Only this branch writes the yes/no codes as quoted literals in the SQL text. The
                // compared type id is still a parameter, registered on the next line under the
                // same name used in the expression.
                champSql = "CASE WHEN " + aliasSql + "TypeProduitId = " + ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.COLIS_COMPOSE + " THEN '" + CommonCst.CODE_OUI + "' ELSE '" + CommonCst.CODE_NON + "' END ";
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.COLIS_COMPOSE, ProduitCst.TypeProduit.COLIS_COMPOSE, parametresSql);
            }
            else if (System.String.Equals(champ.NomId, ProduitBaseRGChampCst.TypeProduitParadox, System.StringComparison.OrdinalIgnoreCase))
            {
                // Simple CASE on the type id that maps each listed product type to one letter. For
                // example, a row whose TypeProduitId equals ProduitCst.TypeProduit.PALETTE gives
                // 'B', while a type not listed falls to ELSE and returns its own TypeProduitId.
                // Each WHEN value is registered as a parameter right after it is written into the
                // text.
                champSql = " CASE " + aliasSql + "TypeProduitId ";
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.COMMERCIALISABLE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'C'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.COMMERCIALISABLE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.NON_COMMERCIALISABLE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'N'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.NON_COMMERCIALISABLE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CAPSULE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'A'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.CAPSULE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CONDITIONNEMENT;
                champSql += " WHEN " + nomParametreValeur + " THEN 'D'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.CONDITIONNEMENT, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.EMBALLAGE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'E'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.EMBALLAGE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.COLIS_COMPOSE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'O'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.COLIS_COMPOSE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PALETTE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'B'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.PALETTE, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" +  ProduitCst.TypeProduit.PALETTE_STANDARD;
                champSql += " WHEN " + nomParametreValeur + " THEN 'S'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.PALETTE_STANDARD, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                champSql += " WHEN " + nomParametreValeur + " THEN 'V'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, parametresSql);
                nomParametreValeur = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_DERIVE;
                champSql += " WHEN " + nomParametreValeur + " THEN 'R'";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, ProduitCst.TypeProduit.PRODUIT_DERIVE, parametresSql);
                champSql += " ELSE " + aliasSql + "TypeProduitId END";
            }
            else if (System.String.Equals(champ.NomId, ProduitBaseRGChampCst.StructureON, System.StringComparison.OrdinalIgnoreCase))
            {
                // Only Structure = 1 gives the CODE_OUI parameter; 0 and NULL both fall to ELSE
                // and give CODE_NON.
                nomParametreValeur = ParametresSQLProduit.Produits.Structure.ParameterName + "_" + CommonCst.CODE_OUI;
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_OUI, parametresSql);
                champSql = " CASE WHEN " + aliasSql + "Structure = 1 THEN " + nomParametreValeur;
                nomParametreValeur = ParametresSQLProduit.Produits.Structure.ParameterName + "_" + CommonCst.CODE_NON;
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_NON, parametresSql);
                champSql += " ELSE " + nomParametreValeur + " END ";
            }
            else if (System.String.Equals(champ.NomId, ProduitBaseRGChampCst.AConsignerON, System.StringComparison.OrdinalIgnoreCase))
            {
                // Same yes/no pattern for AConsigner: 1 maps to CODE_OUI, and every other value,
                // including NULL, maps to CODE_NON. Here each parameter is added after it appears
                // in the text, which does not change the output.
                nomParametreValeur = ParametresSQLProduit.Produits.AConsigner.ParameterName + "_" + CommonCst.CODE_OUI;
                champSql = " CASE WHEN " + aliasSql +"AConsigner = 1 THEN " + nomParametreValeur;
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_OUI, parametresSql);
                nomParametreValeur = ParametresSQLProduit.Produits.AConsigner.ParameterName + "_" + CommonCst.CODE_NON;
                champSql += " ELSE " + nomParametreValeur + " END ";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_NON, parametresSql);
            }

            // The caller puts this expression in its SELECT list and has to run the query with the
            // same parameter collection, because the expression refers to those parameter names.
            return champSql;
        }
    }
}
