// Missing from the first commit: SQL parameters of the common tables that the Tiers DALs name
// (partial, with ParametresSQLCommun.cs); their names are the placeholders of the DALs' SQL.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        /// <summary>
        /// Identifiant du domaine (GCService.RenvoyerDomaine), le @DOMAINEID des requêtes communes
        /// </summary>
        public static SqlParameter Commun_ObtientParam_DomaineId
        {
            get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); }
        }

        /// <summary>
        /// Paramètres SQL de la table Commun.Telephone
        /// </summary>
        public static class Telephone
        {
            public static SqlParameter TelephoneId { get { return new SqlParameter("@TelephoneId", SqlDbType.UniqueIdentifier); } }

            public static SqlParameter TypeTelephoneId { get { return new SqlParameter("@TypeTelephoneId", SqlDbType.UniqueIdentifier); } }

            public static SqlParameter Numero { get { return new SqlParameter("@Numero", SqlDbType.NVarChar); } }

            public static SqlParameter DefautFixe { get { return new SqlParameter("@DefautFixe", SqlDbType.Bit); } }

            public static SqlParameter DefautMobile { get { return new SqlParameter("@DefautMobile", SqlDbType.Bit); } }

            public static SqlParameter DefautFax { get { return new SqlParameter("@DefautFax", SqlDbType.Bit); } }
        }
    
        /// <summary>
        /// Paramètres SQL de la table Commun.CoordonneesTelephone
        /// </summary>
        public static class CoordonneesTelephone
        {
            public static SqlParameter TelephoneId { get { return new SqlParameter("@TelephoneId", SqlDbType.UniqueIdentifier); } }

            public static SqlParameter CoordonneesId { get { return new SqlParameter("@CoordonneesId", SqlDbType.UniqueIdentifier); } }
        }

        /// <summary>
        /// Paramètres SQL de la table Commun.Email
        /// </summary>
        public static class Email
        {
            public static SqlParameter EmailId { get { return new SqlParameter("@EmailId", SqlDbType.UniqueIdentifier); } }

            public static SqlParameter Adresse { get { return new SqlParameter("@Adresse", SqlDbType.NVarChar); } }

            public static SqlParameter Defaut { get { return new SqlParameter("@Defaut", SqlDbType.Bit); } }
        }

        /// <summary>
        /// Paramètres SQL de la table Commun.CoordonneesEmail
        /// </summary>
        public static class CoordonneesEmail
        {
            public static SqlParameter EmailId { get { return new SqlParameter("@EmailId", SqlDbType.UniqueIdentifier); } }

            public static SqlParameter CoordonneesId { get { return new SqlParameter("@CoordonneesId", SqlDbType.UniqueIdentifier); } }
        }
    }
}
