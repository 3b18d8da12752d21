namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service pour l'impression de la déclaration de tirage
    /// </summary>
    public class ImpressionDeclarationTirageService : ServiceBase, IImpressionDeclarationTirageService
    {
        /// <summary>
        /// Charge les champs uniques de l'impression de la déclaration de tirage
        /// </summary>
        /// <param name="entrFiscId">L'id de l'entreprise fiscale</param>
        /// <returns>Les champs uniques</returns>
        public BusinessResult<ImpressionDeclarationTirageChampsUniques> ChargerDonneesDeclarationTirageChampsUniques(Guid entrFiscId)
        {
            // All of these are thin pass-throughs to the DAL. Any filtering or error handling is
            // done in ImpressionDeclarationTirageDAL.
            return ImpressionDeclarationTirageDAL.ChargerDonneesDeclarationTirageChampsUniques(entrFiscId);
        }

        /// <summary>
        /// Charge les données détaillées de la déclaration de tirage
        /// </summary>
        /// <param name="dateDebut">Date de début</param>
        /// <param name="dateFin">Date de fin</param>
        /// <param name="entrFiscId">Id de l'entreprise fiscale</param>
        /// <returns>Les données de la déclaration</returns>
        public BusinessResult<DataTable> ChargerDonneesDeclarationTirageDetails(DateTime dateDebut, DateTime dateFin, Guid entrFiscId)
        {
            // The date range and the fiscal entity are passed through exactly as given. Whether
            // the bounds are inclusive is decided by the DAL query.
            return ImpressionDeclarationTirageDAL.ChargerDonneesDeclarationTirageDetails(dateDebut, dateFin, entrFiscId);
        }

        /// <summary>
        /// Charge les données synthèse de la déclaration de tirage
        /// </summary>
        /// <param name="dateDebut">Date de début</param>
        /// <param name="dateFin">Date de fin</param>
        /// <param name="entrFiscId">Id de l'entreprise fiscale</param>
        /// <returns>Les données de la déclaration</returns>
        public BusinessResult<DataTable> ChargerDonneesDeclarationTirageSynthese(DateTime dateDebut, DateTime dateFin, Guid entrFiscId)
        {
            // This is the summary counterpart of the detail load above and uses the same
            // parameters.
            return ImpressionDeclarationTirageDAL.ChargerDonneesDeclarationTirageSynthese(dateDebut, dateFin, entrFiscId);
        }
    }
}
