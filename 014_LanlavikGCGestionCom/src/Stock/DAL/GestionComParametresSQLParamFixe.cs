namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Cette classe donne accès aux paramètres SQL pour les requêtes.
    /// </summary>
    internal static class GestionComParametresSQLParamFixe
    {
        /// <summary>
        /// Cette classe donne accès aux paramètres généraux SQL pour les tables du domaines UniteStock
        /// </summary>
        public static class UniteStock
        {
            /// <summary>
            /// Identifiant de UniteStock
            /// </summary>
            /// <value>un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter UniteStockId
            {
                // The identifier is declared as unsized NVarChar rather than UniqueIdentifier, so
                // callers pass it as a string.
                get { return new SqlParameter("@UNITESTOCKID", SqlDbType.NVarChar); }
            }
        }
    }
}
