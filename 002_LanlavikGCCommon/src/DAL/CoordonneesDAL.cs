// Missing from the first commit: the reading of the phones and e-mails of the common contact-details tables
// (Commun.Telephone, Commun.Email) that the GC's DALs select with their own queries.
using System.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static class CoordonneesDAL
    {
        /// <summary>A phone from the current row (columns Id, Numero, TypeTelephoneId, DefautFixe, DefautMobile, DefautFax).</summary>
        public static Telephone CreerTelephoneDepuisDataReader(IDataRecord reader)
        {
            return new Telephone
            {
                Id = reader.LitDataReader<System.Guid>("Id"),
                Numero = reader.LitDataReader<string>("Numero"),
                TypeTelephoneId = reader.LitDataReader<System.Guid?>("TypeTelephoneId"),
                DefautFixe = reader.LitDataReader<bool>("DefautFixe"),
                DefautMobile = reader.LitDataReader<bool>("DefautMobile"),
                DefautFax = reader.LitDataReader<bool>("DefautFax")
            };
        }

        /// <summary>An e-mail from the current row (columns Id, Adresse, Defaut).</summary>
        public static Email CreerEmailDepuisDataReader(IDataRecord reader)
        {
            return new Email
            {
                Id = reader.LitDataReader<System.Guid>("Id"),
                Adresse = reader.LitDataReader<string>("Adresse"),
                Defaut = reader.LitDataReader<bool>("Defaut")
            };
        }
    }
}
