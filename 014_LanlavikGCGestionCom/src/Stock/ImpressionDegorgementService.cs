namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service pour l'impression d'un dégorgement
    /// </summary>
    public class ImpressionDegorgementService : ServiceBase, IImpressionDegorgementService
    {
        /// <summary>
        /// Charge les données d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les données du dégorgement</returns>
        public BusinessResult<DataTable> ChargerDonneesDegorgement(Guid degorgementId)
        {
            // Each method in this service returns one separate table for a single dégorgement id.
            // The printed report is built from these tables.
            return ImpressionDegorgementDAL.ChargerDonneesDegorgement(degorgementId);
        }

        /// <summary>
        /// Charge les données du MCR Liqueur d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les données MCR du dégorgement</returns>
        public BusinessResult<DataTable> ChargerDonneesMcrLiqueur(Guid degorgementId)
        {
            // Returns the data for the MCR liqueur used by this dégorgement.
            return ImpressionDegorgementDAL.ChargerDonneesMcrLiqueur(degorgementId);
        }

        /// <summary>
        /// Charge les produits obtenus d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les produits obtenus du dégorgement</returns>
        public BusinessResult<DataTable> ChargerProduitObtenu(Guid degorgementId)
        {
            return ImpressionDegorgementDAL.ChargerDonneesProduitObtenu(degorgementId);
        }

        /// <summary>
        /// Charge les BVD et Lies d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les BVD et Lies, du dégorgement</returns>
        public BusinessResult<DataTable> ChargerBvdLies(Guid degorgementId)
        {
            // The BVD and lies are returned together in a single table.
            return ImpressionDegorgementDAL.ChargerDonneesBvdLies(degorgementId);
        }

        /// <summary>
        /// Charge les données sur les retours doseuse d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les données de retour doseuse du dégorgement</returns>
        public BusinessResult<DataTable> ChargerRetourDoseuse(Guid degorgementId)
        {
            // Returns the filling-machine returns recorded for this dégorgement.
            return ImpressionDegorgementDAL.ChargerDonneesRetourDoseuse(degorgementId);
        }

        /// <summary>
        /// Charge les fournitures d'un dégorgement
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        /// <returns>Les fournitures matériels et accessoires du dégorgement</returns>
        public BusinessResult<DataTable> ChargerFourniture(Guid degorgementId)
        {
            // Covers both the materials and the accessories.
            return ImpressionDegorgementDAL.ChargerDonneesFournitures(degorgementId);
        }
    }
}
