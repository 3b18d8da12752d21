/*
 * Exposes the common reference-data UI services and plugs this module into the grouped loading of
 * the base class. The single-cache path does nothing: RechercherDonneesManquantes always returns
 * false, so ChargerCache never calls ChargerRequetesCache and only yields an empty result. Grouped
 * loading instead sends the collected entity names to the common data-provider service in one call
 * and gets back a CommonDonneesRef, which the base class spreads over the registered caches.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    public class CommonDataProvider : DataProviderGCBase<CommonDataProvider, CommonRequetesCache, CommonDonneesRef>
    {
        #region PaysUIService

        public PaysUIService PaysUIService
        {
            get
            {
                // Every accessor follows this pattern, so adding a service means adding a property
                // that passes that service's own DefaultDescription to InstanceFor.
                return InstanceFor<PaysUIService>(PaysUIService.DefaultDescription);
            }
        }
	#endregion	


        #region FormImpressionUIService

        public FormImpressionUIService FormImpressionUIService
        {
            get
            {
                return InstanceFor<FormImpressionUIService>(FormImpressionUIService.DefaultDescription);
            }
        }
        #endregion

        #region EntrepriseFacturanteUIService

        public EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get
            {
                return InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription);
            }
        }
        #endregion

        #region ExoComptaSocieUIService

        public ExoComptaSocieUIService ExoComptaSocieUIService
        {
            get
            {
                return InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription);
            }
        }
        #endregion

        #region bInfosDomaineUIService

        public InfosDomaineUIService InfosDomaineUIService
        {
            get
            {
                return InstanceFor<InfosDomaineUIService>(InfosDomaineUIService.DefaultDescription);
            }
        }
        #endregion

        #region EtatFenetreUIService

        public EtatFenetreUIService EtatFenetreUIService
        {
            get
            {
                return InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription);
            }
        }

        #endregion

        #region DeviseUIService

        public DeviseUIService DeviseUIService
        {
            get
            {
                return InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription);
            }
        }
	#endregion	


        #region ParamQuantiteUIService

        public ParamQuantiteUIService ParamQuantiteUIService
        {
            get
            {
                return InstanceFor<ParamQuantiteUIService>(ParamQuantiteUIService.DefaultDescription);
            }
        }
        #endregion
	#region AideUtilisateurUIService

        public AideUtilisateurUIService AideUtilisateurUIService
        {
            get
            {
                return InstanceFor<AideUtilisateurUIService>(AideUtilisateurUIService.DefaultDescription);
            }
        }

        #endregion

        /// <summary>
        /// Kept empty and successful; ChargerCache never reaches it because
        /// RechercherDonneesManquantes returns false.
        /// </summary>
        protected override void ChargerRequetesCache(CommonRequetesCache requetesCache, out BusinessResult br)
        {
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(CommonRequetesCache requetesCache)
        {
            return false;
        }

        /// <summary>
        /// Called by ChargerDonneesRef with the Name of each registered entity type and never with
        /// an empty list. The properties of the returned object are then matched to the caches by
        /// reflection.
        /// </summary>
        protected override CommonDonneesRef InternalChargerRequetesCacheListe(List<string> listeIdService, out BusinessResult businessResult)
        {
            return ServiceProviderHelper<ICommonDataProviderService>.Instance.ChargerDonneesReference(listeIdService, out businessResult);
       
        }
    }
}
