using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Cache des pays, par code ; la liste vient des données de référence communes.
    /// </summary>
    public class PaysUIService : UIServiceListeCacheBase<PaysUIService, string, Pays>
    {
        private static readonly CacheDescription<string, Pays> PaysCacheDescription = new CacheDescription<string, Pays>(ObjectScope.Session);

        protected override CacheDescription<string, Pays> GetCacheDescription()
        {
            return PaysCacheDescription;
        }

        protected override IEnumerable<Pays> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ServiceProviderHelper<ICommonDataProviderService>.Instance.ChargerDonneesReference(new List<string> { typeof(Pays).Name }, out br);
            return donneesRef == null ? null : donneesRef.Pays;
        }

        /// <summary>Le pays du cache dont le code ISO (alpha-2 ou alpha-3) est codeIso ; null quand aucun.</summary>
        public Pays DonnerPaysParCodeIso(string codeIso, out BusinessResult br)
        {
            var liste = DonnerListe(out br);
            return liste == null ? null : PaysRules.DonnerPaysParCodeIso(codeIso, new List<Pays>(liste));
        }

        /// <summary>Le pays du code ISO codeIso, avec le résultat de la lecture du cache.</summary>
        public BusinessResult<Pays> DonnerPaysParCodeIso(string codeIso)
        {
            BusinessResult br;
            var resultat = new BusinessResult<Pays> { Value = DonnerPaysParCodeIso(codeIso, out br) };
            resultat.Merge(br);
            return resultat;
        }
    }
}
