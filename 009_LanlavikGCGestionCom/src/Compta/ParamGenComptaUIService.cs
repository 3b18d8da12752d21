namespace Lanlavik.GC.GestionCom.Compta
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;

    /// <summary>
    ///     Service pour la gestion des paramètres généraux comptables
    /// </summary>
    public class ParamGenComptaUIService : UIServiceEntityCacheBase<ParamGenComptaUIService, System.Guid, ParamGenCompta>
    {
        private static CacheDescription<System.Guid, ParamGenCompta> paramGenComptaCacheDescription = new CacheDescription<System.Guid, ParamGenCompta>(
            ObjectScope.PerResolve);

        protected override CacheDescription<System.Guid, ParamGenCompta> GetCacheDescription()
        {
            return paramGenComptaCacheDescription;
        }

        protected override BusinessResult<ParamGenCompta> ChargerElement()
        {
            return ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamGenCompta();
        }

        /// <summary>
        /// Permet d'obtenir l'objet paramGénéralComptabilité
        /// </summary>
        /// <returns>Le paramGenCompta avec les infos de compta enrichies</returns>
        public BusinessResult<ParamGenCompta> DonnerElementAvecInfosCompta()
        {
            // Le paramétrages général ne contient plus l'information sur les radicaux de compte client et fournisseur car 
            // ceci est maintenant une information propre pour le dossier comptable. 
            var resultParamGenCompta = base.DonnerElement();


            // The accounting file settings are only loaded when the general parameters exist,
            // because they are copied into that object.
            if (resultParamGenCompta.IsSuccess && resultParamGenCompta.Value != null)
            {
                var resultatDonneeCompta = base.InstanceFor<ComptaDossierParamUIService>(ComptaDossierParamUIService.DefaultDescription).DonnerElement();

                // Merging the second result means that a failure to load the accounting file
                // settings marks the whole result as failed, even though Value is still set.
                resultParamGenCompta.Merge(resultatDonneeCompta);

                if (resultParamGenCompta.IsSuccess && resultatDonneeCompta.Value != null)
                {
                    // The accounting file settings take priority: they overwrite the client and
                    // supplier prefixes held in the cached general parameters object.
                    ParamGenComptaUIRules.AlimenterDepuisComptaDossierParam(resultParamGenCompta.Value, resultatDonneeCompta.Value);
                }
            }

            return resultParamGenCompta;
        }
    }
}
