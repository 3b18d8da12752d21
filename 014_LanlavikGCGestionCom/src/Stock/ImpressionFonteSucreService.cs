namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service pour l'impression de la fonte sucre
    /// </summary>
    public class ImpressionFonteSucreService : ServiceBase, IImpressionFonteSucreService
    {
        /// <summary>
        /// Charge les données de la fonte sucre
        /// </summary>
        /// <param name="fonteSucreId">Id de la fonte sucre</param>
        /// <returns>Les données de la fonte sucre</returns>
        public BusinessResult<DataTable> ChargerDonneesFonteSucre(Guid fonteSucreId)
        {
            // Returns the header data of the sugar melting. The related movements are loaded
            // separately by ChargerDonneesFonteSucreDetail.
            return ImpressionFonteSucreDAL.ChargerDonneesFonteSucre(fonteSucreId);
        }

        /// <summary>
        /// Charge les données des mouvements associés à une fonte sucre
        /// </summary>
        /// <param name="fonteSucreId">Id de la fonte sucre</param>
        /// <returns>Les données des mouvements de la fonte sucre</returns>
        public BusinessResult<DataTable> ChargerDonneesFonteSucreDetail(Guid fonteSucreId)
        {
            // Returns the movements linked to the same fonteSucreId, for the detail section of the
            // printout.
            return ImpressionFonteSucreDAL.ChargerDonneesFonteSucreDetail(fonteSucreId);
        }
    }
}
