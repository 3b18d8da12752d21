// Stands in for the maker's platform (Lanlavik.CFGIP.General.Parametres.Tiers): the third parties' settings service
// (the titles, "civilités") and its client data provider, which keeps the titles once read until told to forget them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    [ServiceContract]
    public partial interface IParametresTiersService
    {
        [OperationContract]
        List<Titre> LireListeTitres(out BusinessResult businessResult);
    }

    public partial class ParametresTiersBusinessDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<ParametresTiersBusinessDataProvider> DefaultDescription = new BusinessDataProviderDescription<ParametresTiersBusinessDataProvider>(ObjectScope.Application);

        private List<Titre> _titres;

        /// <summary>The titles, read from the service the first time (a failed read is not kept).</summary>
        public List<Titre> LireListeTitres(out BusinessResult businessResult)
        {
            if (_titres != null)
            {
                businessResult = new BusinessResult();
                return _titres;
            }
            List<Titre> titres = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeTitres(out businessResult);
            if (businessResult.IsSuccess)
            {
                _titres = titres ?? new List<Titre>();
            }
            return titres;
        }

        /// <summary>The title of the given id, or of the given code when no id is given (null when none matches).</summary>
        public BusinessResult<Titre> LireTitre(Titre titre)
        {
            BusinessResult br;
            List<Titre> titres = LireListeTitres(out br);
            var resultat = new BusinessResult<Titre>();
            resultat.Merge(br);
            if (resultat.IsSuccess && titres != null)
            {
                resultat.Value = titre.Id != Guid.Empty
                    ? titres.FirstOrDefault(t => t.Id == titre.Id)
                    : titres.FirstOrDefault(t => string.Equals(t.Code, titre.Code, StringComparison.OrdinalIgnoreCase));
            }
            return resultat;
        }

        public void InvalideCacheTitre()
        {
            _titres = null;
        }
    }
}
