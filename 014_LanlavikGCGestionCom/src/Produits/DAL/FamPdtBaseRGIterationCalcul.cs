using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Data;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    ///<summary>
    ///Helper utiliser lors de la génération de requêtes pour faire des itérations paginer
    ///Utiliser conjointement avec FamPdtFamPdtBaseRGServices.CreerRequeteMultiIteration
    ///</summary>
    public static class FamPdtBaseRGIterationCalcul
    {
        /// <summary>
        /// Obtient la requête SELECT pour un champ (passer en paramètre lors de la création de clause select pour les itérations)
        /// </summary>
        /// <param name="champ">Le champ dont on doit récupérer la représentation SQL</param>
        /// <param name="alias">L'alias, null pour pas d'alias</param>
        /// <param name="parametresSql">Les paramètres SQL à alimenter</param>
        public static string ChampSQL(RGChampBase champ, string alias, IDataParameterCollection parametresSql)
        {
            // An empty string is returned for any field this helper does not handle, so the caller
            // can tell the field needs no special expression.
            string champSql = "";
            string nomParametreValeur = "";

            // A null or empty alias gives a null prefix, and concatenation turns that into
            // nothing, so the column name stays unqualified.
            string aliasSql = string.IsNullOrEmpty(alias) ? null : alias + ".";

            if (System.String.Equals(champ.NomId, FamPdtBaseRGChampCst.ArticleVinAlc, System.StringComparison.OrdinalIgnoreCase))
            {
                nomParametreValeur = "@FamPdt_ArticleVinAlc_" + CommonCst.CODE_OUI;
                // The yes/no values are passed as parameters rather than literals. Both names are
                // fixed, so calling this twice on the same collection depends on how
                // SqlParameterAjouter treats an existing name.
                champSql = "CASE WHEN " + aliasSql + "VinAlcId IS NOT NULL THEN " + nomParametreValeur;
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_OUI, parametresSql);
                nomParametreValeur = "@FamPdt_ArticleVinAlc_" + CommonCst.CODE_NON;
                champSql += " ELSE " + nomParametreValeur + " END ";
                SQLParameterHelper.SqlParameterAjouter(nomParametreValeur, CommonCst.CODE_NON, parametresSql);
            }

            return champSql;
        }
    }
}
