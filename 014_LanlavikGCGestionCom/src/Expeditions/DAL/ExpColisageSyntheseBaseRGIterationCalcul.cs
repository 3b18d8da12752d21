using System;
using System.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    /// <summary>
    /// Base de l'entité ExpColisageSynthese.
    /// Calcul des champs calculés personalisés pour le repeater ColisageSynthese.
    /// </summary>
    public static class ExpColisageSyntheseBaseRGIterationCalcul
    {
        #region Méthodes

        /// <summary>
        /// Obtenir l'expression SQL du champ.
        /// </summary>
        /// <param name="champ">Le champ.</param>
        /// <param name="alias">le alias de la table</param>
        /// <param name="parametresSql">Paramètres SQL.</param>
        /// <returns>
        /// L'expression SQL du champ.
        /// </returns>
        public static string ChampSQL(RGChampBase champ, string alias, IDataParameterCollection parametresSql)
        {
            string strSql = "";
            string strParametreSql = "";
            // With no alias the column stays unqualified; with one, a dot is added.
            string strAlias = string.IsNullOrEmpty(alias) ? null : alias + ".";

            #region Panachage

            if (string.Equals(champ.NomId, ExpColisageSyntheseBaseRGChampCst.Panachage, StringComparison.OrdinalIgnoreCase))
            {
                // Parameter names are built from the code values, so the yes and no parameters
                // keep different names; both codes are passed as parameters, never written into
                // the SQL.
                strParametreSql = "@ColisageSynthese_Panachage_" + CommonCst.CODE_OUI;
                // A colisage is mixed when its synthesis row has more than one detail line; one
                // line or none gives the no code.
                strSql = " CASE WHEN " + strAlias + "NbLignesDetail > 1 THEN " + strParametreSql + " ";
                SQLParameterHelper.SqlParameterAjouter(strParametreSql, CommonCst.CODE_OUI, parametresSql);

                strParametreSql = "@ColisageSynthese_Panachage_" + CommonCst.CODE_NON;
                strSql += " ELSE " + strParametreSql + " END ";
                SQLParameterHelper.SqlParameterAjouter(strParametreSql, CommonCst.CODE_NON, parametresSql);
            }

            #endregion

            // Empty string when the field is not the mixed indicator.
            return strSql;
        }

        #endregion
    }
}
