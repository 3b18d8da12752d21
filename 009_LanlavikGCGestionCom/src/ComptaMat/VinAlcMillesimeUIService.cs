// Missing from the first commit, written from its callers (part 015's product-in-stock view and stock entry views): the
// client cache of the degrees recorded per wine/alcohol and vintage, read from the hosted IVinAlcService (part 004).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class VinAlcMillesimeUIService
    {
        public static readonly ObjectDescription<VinAlcMillesimeUIService> DefaultDescription = new ObjectDescription<VinAlcMillesimeUIService>(ObjectScope.Session);

        private readonly Dictionary<Tuple<Guid, Guid>, VinAlcMillesime> _cache = new Dictionary<Tuple<Guid, Guid>, VinAlcMillesime>();

        /// <summary>Le degré du vin/alcool pour ce millésime (null s'il n'y en a pas), gardé en cache une fois trouvé.</summary>
        public VinAlcMillesime DonnerElementParEntityKey(Guid vinAlcId, Guid millesimeId, out BusinessResult businessResult)
        {
            var cle = Tuple.Create(vinAlcId, millesimeId);
            VinAlcMillesime vinAlcMillesime;
            if (_cache.TryGetValue(cle, out vinAlcMillesime))
            {
                businessResult = new BusinessResult();
                return vinAlcMillesime;
            }
            vinAlcMillesime = ServiceProviderHelper<IVinAlcService>.Instance.ChargerVinAlcMillesime(vinAlcId, millesimeId, out businessResult);
            if (businessResult.IsSuccess && vinAlcMillesime != null)
            {
                _cache[cle] = vinAlcMillesime;
            }
            return vinAlcMillesime;
        }

        /// <summary>Le degré du vin/alcool pour ce millésime, la clé donnant VinAlcId et MillesimeId (la saisie des coupages et
        /// des déclassements/replis, qui la construisent sur un VinAlcMillesime).</summary>
        public VinAlcMillesime DonnerElement(EntityKey cle, out BusinessResult businessResult)
        {
            object millesimeId = cle["MillesimeId"];
            return DonnerElementParEntityKey((Guid)cle["VinAlcId"], millesimeId == null ? Guid.Empty : (Guid)millesimeId, out businessResult);
        }

        /// <summary>Vide le cache : les degrés seront relus du serveur (la saisie des pertes, quand un degré a changé).</summary>
        public void InvaliderListe()
        {
            _cache.Clear();
        }

        public BusinessResult<VinAlcMillesime> DonnerElementParEntityKey(Guid vinAlcId, Guid millesimeId)
        {
            BusinessResult businessResult;
            var resultat = new BusinessResult<VinAlcMillesime> { Value = DonnerElementParEntityKey(vinAlcId, millesimeId, out businessResult) };
            resultat.Merge(businessResult);
            return resultat;
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public VinAlcMillesimeUIService VinAlcMillesimeUIService
        {
            get { return InstanceFor<VinAlcMillesimeUIService>(VinAlcMillesimeUIService.DefaultDescription); }
        }
    }
}
