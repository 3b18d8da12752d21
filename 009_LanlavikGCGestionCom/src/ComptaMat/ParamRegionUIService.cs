// Missing from the first commit, written from its caller (part 005's electronic-filing data provider, which asks for the
// regional settings of a tax warehouse): the client cache of the regional settings by tax warehouse, loaded from
// IParamRegionService (part 004).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamRegionUIService
    {
        public static readonly ObjectDescription<ParamRegionUIService> DefaultDescription = new ObjectDescription<ParamRegionUIService>(ObjectScope.Session);

        private readonly Dictionary<Guid, ParamRegion> _parEntrFisc = new Dictionary<Guid, ParamRegion>();

        /// <summary>
        /// Le paramétrage régional de l'entrepôt fiscal quand il est celui demandé (paramRegionId) ; null sinon, ou si le
        /// service ne le donne pas.
        /// </summary>
        public ParamRegion DonnerElementParEntrFisc(string paramRegionId, Guid entrFiscId)
        {
            ParamRegion paramRegion;
            if (!_parEntrFisc.TryGetValue(entrFiscId, out paramRegion))
            {
                BusinessResult businessResult;
                paramRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParEntrFisc(entrFiscId, out businessResult);
                if (!businessResult.IsSuccess)
                {
                    return null;
                }
                _parEntrFisc[entrFiscId] = paramRegion;
            }
            return paramRegion != null && string.Equals(paramRegion.Id, paramRegionId, StringComparison.Ordinal) ? paramRegion : null;
        }

        /// <summary>
        /// Le paramétrage régional de l'entrepôt fiscal quand il est celui demandé, avec le résultat du service (la saisie du
        /// registre de cave des ventes, 015) : une erreur du service y reste, et aucun paramétrage n'est donné.
        /// </summary>
        public BusinessResult<ParamRegion> DonnerElementParEntrFiscAvecBusinessResult(string paramRegionId, Guid entrFiscId)
        {
            var resultat = new BusinessResult<ParamRegion>();
            ParamRegion paramRegion;
            if (!_parEntrFisc.TryGetValue(entrFiscId, out paramRegion))
            {
                BusinessResult businessResult;
                paramRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParEntrFisc(entrFiscId, out businessResult);
                resultat.Merge(businessResult);
                if (!businessResult.IsSuccess)
                {
                    return resultat;
                }
                _parEntrFisc[entrFiscId] = paramRegion;
            }
            resultat.Value = paramRegion != null && string.Equals(paramRegion.Id, paramRegionId, StringComparison.Ordinal) ? paramRegion : null;
            return resultat;
        }
    }
}
