// Missing from the first commit, written from its caller (part 013 TiersTransformation, GC-6350): a CFGIP address with its
// email and telephones as a GC postal address. The fields are copied as part 014's SaisieEntrepriseFacturanteService and part
// 015's TitreMouvementView copy them (the complement on a second line of the label); the telephones go into the slots that
// MigrationDepotRules reads back: the default landline in Telephone1, the default mobile in Telephone2, the default fax in Fax1.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class AdresseRules
    {
        public static AdressePostale AdresseCFGIPEtCoordonneesVersAdressePostale(Lanlavik.CFGIP.General.Tiers.Adresse adresse, string email, IEnumerable<Telephone> telephones)
        {
            AdressePostale adressePostale = new AdressePostale { EMail = email };
            if (adresse != null)
            {
                adressePostale.Libelle = string.IsNullOrWhiteSpace(adresse.Complement) ? adresse.LibelleAdresse : adresse.LibelleAdresse + "\r\n" + adresse.Complement;
                adressePostale.CodePostal = adresse.CodePostal;
                adressePostale.Ville = adresse.Commune;
                adressePostale.Pays = adresse.Pays;
            }

            List<Telephone> numeros = (telephones ?? Enumerable.Empty<Telephone>()).Where(t => t != null && !string.IsNullOrWhiteSpace(t.Numero)).ToList();
            adressePostale.Telephone1 = Numero(numeros, numeros.FirstOrDefault(t => t.DefautFixe));
            adressePostale.Telephone2 = Numero(numeros, numeros.FirstOrDefault(t => t.DefautMobile));
            adressePostale.Fax1 = Numero(numeros, numeros.FirstOrDefault(t => t.DefautFax));
            // no file shows where the other numbers go (their kind is a folder's type); chosen: the first in Telephone3
            adressePostale.Telephone3 = Numero(numeros, numeros.FirstOrDefault());
            return adressePostale;
        }

        /// <summary>The number of the telephone, taken out of the list so that it fills one slot only.</summary>
        private static string Numero(List<Telephone> numeros, Telephone telephone)
        {
            if (telephone == null)
            {
                return null;
            }
            numeros.Remove(telephone);
            return telephone.Numero;
        }
    }
}
