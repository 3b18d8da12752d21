using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.TPV
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Entry point for the till's cached services; each property gives back the shared instance for
    /// its default description.
    /// </summary>
    public class TPVDataProvider : DataProviderGCBase<TPVDataProvider, TPVRequetesCache>
    {

        #region Les classes métier

        /// <summary>
        /// Service associé à la classe TPVJourneeCaisse
        /// </summary>
        public JourneeCaisseUIService JourneeCaisseUIService
        {
            // Through InstanceFor, callers share one cache per description instead of each
            // building its own.
            get { return InstanceFor<JourneeCaisseUIService>(UIServiceCacheBase<JourneeCaisseUIService, Guid, TPVJourneeCaisse>.DefaultDescription); }
        }


        /// <summary>
        /// Service associé à la classe ParamGenCaisse
        /// </summary>
        public ParamGenCaisseUIService ParamGenCaisseUIService
        {
            get { return InstanceFor<ParamGenCaisseUIService>(UIServiceCacheBase<ParamGenCaisseUIService, EntityKey, ParamGenCaisse>.DefaultDescription); }
        }

        /// <summary>
        /// Méthode pour la gestion des Gratuités
        /// </summary>
        public GratuiteUIService GratuiteUIService
        {
            get { return InstanceFor<GratuiteUIService>(UIServiceCacheBase<GratuiteUIService, Guid, Gratuite>.DefaultDescription); }
        }

        /// <summary>
        /// Charge les requêtes depuis le serveur
        /// </summary>
        /// <param name="requetesCache">Requêtes dans lesquelles mettre les objets.</param>
        /// <param name="br">Le résultat de chargement des objets.</param>
        protected override void ChargerRequetesCache(TPVRequetesCache requetesCache, out BusinessResult br)
        {
            // Returns an empty success: this provider preloads no queries, and each service loads
            // its own list when first asked.
            br = new BusinessResult();
        }

        /// <summary>
        /// Recherche les données manquantes dans les requêtes en cache
        /// </summary>
        /// <param name="requetesCache">Requetes à vérifier</param>
        /// <returns>True si la recherche a fourni des résultats (au moins un objet)</returns>
        protected override bool RechercherDonneesManquantes(TPVRequetesCache requetesCache)
        {
            // Always false, so a cache miss never starts a search for missing data here.
            return false;
        }
        

        /// <summary>
        /// Service représentant la liste des icones de mode de règlements pour la gestion de caisse
        /// </summary>
        public IconeModeReglementUIService IconeModeReglementUIService
        {
            get { return InstanceFor<IconeModeReglementUIService>(UIServiceCacheBase<IconeModeReglementUIService, string, Common.Icone>.DefaultDescription); }
        }

        /// <summary>
        /// Service associé à la classe Site
        /// </summary>
        public SiteUIService SiteUIService
        {
            get { return InstanceFor<SiteUIService>(UIServiceCacheBase<SiteUIService, Guid, Site>.DefaultDescription); }
        }

        /// <summary>
        /// Service associé à la classe EntrepriseFacturante
        /// </summary>
        public EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get { return InstanceFor<EntrepriseFacturanteUIService>(UIServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription); }
        }
        #endregion Les classes métier
    }
}
