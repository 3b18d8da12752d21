using System;
using System.ServiceModel.Activation;
using Lanlavik.Data;
using Lanlavik.GC.Entities;
using Lanlavik.GC.Entities.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Import
{
    /// <summary>
    /// Service pour les donneés de la table ParamImportDonnees
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class ImportDonneesService : ServiceBase, IImportDonneesService
    {
        #region région ParamImportDonnees - Statut traitement d'importation
        
        /// <summary>
        /// Obtenir les statuts des imports (stockés en base)
        /// </summary>
        /// <returns>le résultat de l'opération</returns>
        public BusinessResult<ParamImportDonnees> ObtenirStatutImportDonnees()
        {
            // Returns all three flags at once; an estate with no stored record gets all of them
            // false.
            return ImportDonneesDAL.ObtenirStatutImportDonnees();
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import par défaut des parcelles et les TNE associés
        /// </summary>
        /// <param name="estRealise">Indique si l'import par défaut a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult EnregistrerStatutImportParam(bool estRealise)
        {
            // Updates only the default-settings flag; if the estate has no record yet, one is
            // created with the other two flags off.
            return ImportDonneesDAL.EnregistrerStatutImportParam(estRealise);
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import des contrats vin et les alcools purs et/ou des historiques
        /// </summary>
        /// <param name="estRealise">Indique si l'import a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult EnregistrerStatutImportVinAlcOuHisto(bool estRealise)
        {
            // Updates only the wine contract, pure alcohol or history flag; a newly created record
            // has the other two flags off.
            return ImportDonneesDAL.EnregistrerStatutImportVinAlcOuHisto(estRealise);
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import de la table Intrants pour un domaine donné
        /// </summary>
        /// <param name="estRealise">Indique si l'import a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult EnregistrerStatutImportIntrants(bool estRealise)
        {
            // Updates only the inputs inventory flag; a newly created record has the other two
            // flags off.
            return ImportDonneesDAL.EnregistrerStatutImportIntrants(estRealise);
        }

        #endregion région ParamImportDonnees - Statut traitement d'importation
    }
}
