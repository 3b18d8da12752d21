using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.Internal;

using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;

using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de règles métiers pour les interfaces <see cref="ILocalisationStock"/>
    /// </summary>
    public static class ILocalisationStockRules
    {
        #region Méthodes Statiques

        #region Méthodes Statiques Publiques

        #region Vérification

        /// <summary>
        /// Vérifie la présence des informations nécessaires de <see cref="ILocalisationStock"/>
        /// </summary>
        /// <param name="entiteAVerifier">Entité à vérifier</param>
        /// <param name="businessResult">Gestion des erreurs de vérification</param>
        public static void VerifierDonneesRenseignees(ILocalisationStock entiteAVerifier, bool GereEmplacement, BusinessResult businessResult)
        {
            // Each missing field adds its own error, so all of them are reported in one pass.
            if (entiteAVerifier.DepotId == Guid.Empty)
            {
                businessResult.EntitiesRef[entiteAVerifier].PropertiesRef["DepotId"].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
            if (entiteAVerifier.SocieteId == Guid.Empty)
            {
                businessResult.EntitiesRef[entiteAVerifier].PropertiesRef["SocieteId"].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }
            // The spot is checked only when a depot is present and spots are managed. The single &
            // evaluates both sides, which is harmless here.
            if (entiteAVerifier.DepotId != Guid.Empty & GereEmplacement)
            {
                // This flags a spot that is null or set to Guid.Empty.
                if (entiteAVerifier.EmplacementId.HasValue ? (entiteAVerifier.EmplacementId.HasValue ? entiteAVerifier.EmplacementId.GetValueOrDefault() == Guid.Empty : true) : true)
                {
                    businessResult.EntitiesRef[entiteAVerifier].PropertiesRef["EmplacementId"].Violations.Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
