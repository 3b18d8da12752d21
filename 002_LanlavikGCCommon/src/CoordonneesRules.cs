// Missing from the first commit, written from its callers (part 013 MigrationDepotRules, part 015 CommunTiersModule): the system
// telephone types among a folder's types. A system type is found by its label, the text of the resource
// "GestionCom.Tiers.TypeTelephoneSysteme.<kind>", ignoring case, as part 015's SaisieContactTiersModule finds it (Professionnel,
// Mobile and FaxProfessionnel shown there; Personnel and FaxPersonnel chosen in that form).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class CoordonneesRules
    {
        public static TypeTelephone ObtenirTypeTelephoneProfessionnel(IEnumerable<TypeTelephone> typesTelephone)
        {
            return ObtenirTypeTelephoneSysteme(typesTelephone, "Professionnel");
        }

        public static TypeTelephone ObtenirTypeTelephoneDomicile(IEnumerable<TypeTelephone> typesTelephone)
        {
            return ObtenirTypeTelephoneSysteme(typesTelephone, "Personnel");
        }

        public static TypeTelephone ObtenirTypeTelephoneMobile(IEnumerable<TypeTelephone> typesTelephone)
        {
            return ObtenirTypeTelephoneSysteme(typesTelephone, "Mobile");
        }

        public static TypeTelephone ObtenirTypeTelephoneFaxProfessionnel(IEnumerable<TypeTelephone> typesTelephone)
        {
            return ObtenirTypeTelephoneSysteme(typesTelephone, "FaxProfessionnel");
        }

        public static TypeTelephone ObtenirTypeTelephoneFaxPersonnel(IEnumerable<TypeTelephone> typesTelephone)
        {
            return ObtenirTypeTelephoneSysteme(typesTelephone, "FaxPersonnel");
        }

        /// <summary>The type whose label is the resource text of the system kind; null when none (or no list).</summary>
        private static TypeTelephone ObtenirTypeTelephoneSysteme(IEnumerable<TypeTelephone> typesTelephone, string genre)
        {
            string libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TypeTelephoneSysteme." + genre);
            return (typesTelephone ?? Enumerable.Empty<TypeTelephone>()).FirstOrDefault(type => string.Equals(type.Libelle, libelle, StringComparison.OrdinalIgnoreCase));
        }
    }
}
