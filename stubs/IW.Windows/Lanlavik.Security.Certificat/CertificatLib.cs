// Stands in for the maker's certificate helper (Lanlavik.Security.Certificat.CertificatLib): lets the user pick a certificate of a store.
using System.Security.Cryptography.X509Certificates;

namespace Lanlavik.Security.Certificat
{
    public static class CertificatLib
    {
        /// <summary>Shows the store's certificates for the user to pick one; null when none is picked.</summary>
        public static X509Certificate2 PickCertificate(StoreLocation storeLocation, StoreName storeName)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                var choix = X509Certificate2UI.SelectFromCollection(store.Certificates, null, null, X509SelectionFlag.SingleSelection);
                return choix.Count > 0 ? choix[0] : null;
            }
            finally
            {
                store.Close();
            }
        }
    }
}
