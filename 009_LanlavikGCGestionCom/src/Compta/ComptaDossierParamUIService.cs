using System;
using Lanlavik.GC.Common.ExternalServices;

namespace Lanlavik.GC.GestionCom.Compta
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de services pour la gestion des paramètres spécifiques comptables.
    /// </summary>
    public class ComptaDossierParamUIService : Common.UIServiceEntityCacheBase<ComptaDossierParamUIService, Guid, ComptaDossierParam>
    {
        #region Fields

        /// <summary>
        /// Description de cache utilisée pour faire le lien avec les caches suivants.
        /// </summary>
        private static Data.CacheDescription<Guid, ComptaDossierParam> comptaDossierParamCacheDescription = new Data.CacheDescription<Guid, ComptaDossierParam>(ComponentModel.ObjectScope.Application);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Retourner la description du cache.
        /// </summary>
        /// <returns>La description du cache avec l'élément comptaDossierParam.</returns>
        protected override Data.CacheDescription<Guid, ComptaDossierParam> GetCacheDescription()
        {
            return comptaDossierParamCacheDescription;
        }

        /// <summary>
        /// Méthode à redéfinir pour spécifier comment l'unité est chargée.
        /// </summary>
        /// <returns>L'objet chargé.</returns>
        protected override Data.BusinessResult<ComptaDossierParam> ChargerElement()
        {
            Data.BusinessResult<ComptaDossierParam> br = new Data.BusinessResult<ComptaDossierParam>();
            // The company is taken from the current folder context at load time. Because the cache
            // is application-scoped, a later change of company does not reload it on its own.
            var societeId = Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
            Data.SimpleBusinessResultV2<Lanlavik.Compta.External.Administrations.Dossiers.DossierParamV1> dossierParam =
                 ServiceModel.ServiceProvider.Instance.GetService<Lanlavik.Compta.External.Common.Dossiers.IDossierServiceV1>().ChargerDossierParam(ExternalServicesHelper.ExternalContextV1, societeId);
            ExternalServicesHelper.Merge(br, dossierParam, Common.BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);
            // A successful call that returns no settings leaves Value null, not an error, so
            // callers must handle a null value.
            if (br.IsSuccess && dossierParam.Value != null)
            {
                br.Value = ComptaDossierParam_CreateFrom(dossierParam.Value);
                // EntrepriseId is not copied from the service data. It is set from the company id
                // used for the request.
                br.Value.EntrepriseId = societeId;
            }

            return br;
        }

        /// <summary>
        /// Transforme ComptaServicePackage.Administrations.Dossiers.DossierParamV1 en ComptaDossierParam.
        /// </summary>
        /// <param name="dossierParamV1">L'instance d'origine.</param>
        /// <returns>La nouvelle instance.</returns>
        private static ComptaDossierParam ComptaDossierParam_CreateFrom(Lanlavik.Compta.External.Administrations.Dossiers.DossierParamV1 dossierParamV1)
        {
            // Callers only pass a non-null value after checking, so this guard fails fast if that
            // check is ever removed.
            Requires.NotNull(dossierParamV1, "dossierParamV1");
            ComptaDossierParam returnCodeParamV1 = new ComptaDossierParam
            {
                CodeRadicalClient = dossierParamV1.CodeRadicalClient,
                CodeRadicalFournisseur = dossierParamV1.CodeRadicalFournisseur,
                LongueurCompte = dossierParamV1.LongueurCompte,
                NbCaracRadicalTiers = dossierParamV1.NbCaracRadicalTiers,
            };

            return returnCodeParamV1;
        }

        #endregion Methods
    }
}
