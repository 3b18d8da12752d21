/*
 * Passes manufacturing-order printing requests straight to ImpressionOrdreFabricationDAL. All
 * three loaders take the same order id and return its order, article and component tables in the
 * DAL's BusinessResult, with no extra checks.
 */
using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionOrdreFabricationService : ServiceBase, IImpressionOrdreFabricationService
    {
        public BusinessResult<DataTable> ChargerDonneesOrdreFabrication(Guid ordreFabricationId)
        {
            return ImpressionOrdreFabricationDAL.ChargerDonneesOrdreFabrication(ordreFabricationId);
        }

        public BusinessResult<DataTable> ChargerDonneesArticle(Guid ordreFabricationId)
        {
            return ImpressionOrdreFabricationDAL.ChargerDonneesArticle(ordreFabricationId);
        }

        public BusinessResult<DataTable> ChargerDonneesComposants(Guid ordreFabricationId)
        {
            return ImpressionOrdreFabricationDAL.ChargerDonneesComposants(ordreFabricationId);
        }
    }
}
