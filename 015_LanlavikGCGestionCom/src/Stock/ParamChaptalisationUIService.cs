using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// service de l'entité des paramètres d'une chaptalisation
    /// </summary>
    public class ParamChaptalisationUIService : UIServiceEntityCacheBase<ParamChaptalisationUIService, TypeAdditionEnum, ParamChaptalisation>
    {
        /// <summary>
        /// Permet de charger le premier element de la collection.
        /// </summary>
        /// <returns>Un resultat d'affaire contenant l'element recherché s'il existe.</returns>
        protected override BusinessResult<ParamChaptalisation> ChargerElement()
        {
            // The service returns a single settings object, which the base class caches.
            return ServiceProviderHelper<IChaptalisationService>.Instance.ChargerParamChaptalisation();
        }

        #region ICacheUIServiceBase<ParamChaptalisationUIService,TypeAdditionEnum, ParamChaptalisation> Members
         
        /// <summary>
        /// One cache description shared across the application, so all screens share the same
        /// cached chaptalisation settings.
        /// </summary>
        private static readonly CacheDescription<TypeAdditionEnum, ParamChaptalisation> _paramChaptalisationCacheDescription = new CacheDescription<TypeAdditionEnum, ParamChaptalisation>(ObjectScope.Application);

        protected override CacheDescription<TypeAdditionEnum, ParamChaptalisation> GetCacheDescription()
        {
            return _paramChaptalisationCacheDescription;
        }
        
        #endregion
    }
}
