namespace Lanlavik.GC.GestionCom.Concerto.DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Regroupe toutes les classes de paramètres pour accéter aux procs stokées Concerto
    /// </summary>
    public static class ParametresSQLConcerto
    {
        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe ParametresConcerto
        /// </summary>
        public static class ParamConcerto
        {
            /// <summary>
            /// Id
            /// </summary>
            public static SqlParameter Id
            {
                // As in the document parameters, each read returns a new SqlParameter, so one
                // instance is never shared between commands. Callers set Value, with DBNull.Value
                // for null.
                get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Numéro de ressortissant
            /// </summary>
            public static SqlParameter NrRessortissant
            {
                // NVarChar with no Size, so the length is inferred from each value assigned.
                get { return new SqlParameter("@NRRESSORTISSANT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Opérateur
            /// </summary>
            public static SqlParameter Operateur
            {
                get { return new SqlParameter("@OPERATEUR", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Certificat
            /// </summary>
            public static SqlParameter Certificat
            {
                // NVarChar with inferred size, so long certificate text is sent in full and any
                // truncation is left to the procedure's declared type.
                get { return new SqlParameter("@CERTIFICAT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Compteur
            /// </summary>
            public static SqlParameter Compteur
            {
                // Int maps to a 32-bit signed value, so the counter cannot exceed 2,147,483,647.
                get { return new SqlParameter("@COMPTEUR", SqlDbType.Int); }
            }
        }
    }
}
