/*
 * Supplies the address-book screen with captions, a right and data, delegating the data reads to
 * services resolved through ServiceProviderHelper. Two captions come from application resources.
 * The colla caption is empty, and the right for its checkbox is None. Filtered reads go to
 * IGCCarnetAdressesService. Block reads and the call count go to ICarnetAdressesService, where the
 * block method takes idAPartirDe and returns idSuivant.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers.CarnetAdresses;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Parametres.Tiers.CarnetAdresses;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Parametre.Tiers.CarnetAdresses
{
    public class CarnetAdressesDataProvider : BusinessDataProviderBase, ICarnetAdressesDataProvider
    {
        public string ChaineVoirClient()
        {
            return ApplicationResources.Instance.GetString("Common.Parametres.Tiers.CarnetAdresses.CarnetAdressesDataProvider.VoirClient");
        }

        /// <summary>
        /// Returns an empty caption, unlike the two resource-backed captions beside it.
        /// </summary>
        public string ChaineVoirColla()
        {
            return string.Empty;
        }

        public string ChaineVoirTiers()
        {
            return ApplicationResources.Instance.GetString("Common.Parametres.Tiers.CarnetAdresses.CarnetAdressesDataProvider.VoirTiers");
        }

        /// <summary>
        /// Returns None no matter the user or context.
        /// </summary>
        public RightType VoirCheckBoxPourVoirColla()
        {
            return RightType.None;
        }

        public BusinessResult<List<TiersCarnetAdresses>> LireListeCarnetAdresses(CriteresListeCarnetAdresses criteresListeCarnetAdresses)
        {
            return ServiceProviderHelper<IGCCarnetAdressesService>.Instance.DonnerListeTiersCarnetAdressesSelonFiltre(criteresListeCarnetAdresses);
        }

        /// <summary>
        /// Both the list and idSuivant come straight from ICarnetAdressesService. This provider
        /// keeps no paging state of its own between calls.
        /// </summary>
        public BusinessResult<List<TiersCarnetAdresses>> LireListeCarnetAdressesParBloc(CriteresListeCarnetAdresses criteresListeCarnetAdresses, Guid idAPartirDe, out Guid idSuivant)
        {
            return ServiceProviderHelper<ICarnetAdressesService>.Instance.LireListeCarnetAdressesParBloc(criteresListeCarnetAdresses, idAPartirDe, out idSuivant);
        }

        /// <summary>
        /// Lit le nombre de pages nécessaire pour afficher la recherche : en appelant le service du Client 
        /// </summary>
        /// <param name="criteresListeCarnetAdresses">Les critères ayant servis à la recherche</param>
        /// <returns>le nombre de pages nécesaire pour afficher la recherche</returns>
        public BusinessResult<int> LireNombresAppelsServices(CriteresListeCarnetAdresses criteresListeCarnetAdresses)
        {
            return ServiceProviderHelper<ICarnetAdressesService>.Instance.LireNombresAppelsServices(criteresListeCarnetAdresses);
        }

        /// <summary>
        /// The new modifier hides the base class's DefaultDescription. References through this type
        /// get a description built for CarnetAdressesDataProvider with ObjectScope.Session.
        /// </summary>
        public new static BusinessDataProviderDescription<CarnetAdressesDataProvider> DefaultDescription = new BusinessDataProviderDescription<CarnetAdressesDataProvider>(ObjectScope.Session);
    }
}
