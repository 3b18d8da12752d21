using System;

namespace Lanlavik.GC.GestionCom.Compta
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de fourniture des données comptables : Compta --> GC.
    /// </summary>
    public class ComptaDataProvider : Common.DataProviderGCBase<ComptaDataProvider, ComptaRequetesCache>
    {
        #region Properties

        /// <summary>
        /// Obtenir le service d'interopérabilité : TypeComptaEcritureQteUIService.
        /// </summary>
        public TypeComptaEcritureQteUIService TypeComptaEcritureQteUIService
        {
            get
            {
                // Each property resolves its service through the shared description, so every
                // access returns the same instance within that description's scope.
                return InstanceFor<TypeComptaEcritureQteUIService>(Common.UIAncServiceCacheBase<TypeComptaEcritureQteUIService, string, TypeComptaEcritureQte>.DefaultDescription);
            }
        }

        /// <summary>
        /// Gets le service d'interopérabilité : ComptaDossierParamUIService.
        /// </summary>
        public ComptaDossierParamUIService ComptaDossierParamUIService
        {
            get
            {
                return InstanceFor<ComptaDossierParamUIService>(Common.UIServiceEntityCacheBase<ComptaDossierParamUIService, Guid, ComptaDossierParam>.DefaultDescription);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Charge les caches avec les données ramenées.
        /// </summary>
        /// <param name="requetesCache">Requêtes utilisées pour charger le cache.</param>
        /// <param name="br">Le retour opération.</param>
        protected override void ChargerRequetesCache(ComptaRequetesCache requetesCache, out Data.BusinessResult br)
        {
            // Loads nothing. This provider only hands out its services, and each one loads its own
            // data.
            br = new Data.BusinessResult();
        }

        /// <summary>
        /// Effectue les opérations pour rechercher les données qui sont manquantes.
        /// </summary>
        /// <param name="requetesCache">Le conteneur des requêtes utilisées pour charger le cache.</param>
        /// <returns>True s'il faut recharger les données, false sinon.</returns>
        protected override bool RechercherDonneesManquantes(ComptaRequetesCache requetesCache)
        {
            // Always false, so the base class never triggers a reload for this provider.
            return false;
        }

        #endregion Methods
    }
}
