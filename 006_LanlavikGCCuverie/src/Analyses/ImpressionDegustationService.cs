/*
 * Supplies the data behind a tasting printout: each method passes its arguments unchanged to the
 * matching static ImpressionDegustationDAL loader and returns that BusinessResult<DataTable> as
 * is, so errors and empty results come from the DAL.
 */
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Analyses.DAL;

using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Data;


namespace Lanlavik.GC.Cuverie.Analyses
{
    public class ImpressionDegustationService : ServiceBase, IImpressionDegustationService
    {
        public BusinessResult<DataTable> ChargerImpressionCriteresDegustation(Guid profilDegustationId, TypeCritereMesureEnum typeCritere)
        {
            return ImpressionDegustationDAL.ChargerCriteresDegustation(profilDegustationId, typeCritere);
        }

        /// <summary>
        /// The dt argument is not used here; it is only forwarded to ChargerDegustation.
        /// </summary>
        public BusinessResult<DataTable> ChargerImpressionDegustation(Guid degustationId, DateTime dt)
        {
            return ImpressionDegustationDAL.ChargerDegustation(degustationId, dt);
        }

        public BusinessResult<DataTable> ChargerImpressionMesuresDegustation(Guid degustationId, TypeCritereMesureEnum typeCritere)
        {
            return ImpressionDegustationDAL.ChargerMesuresDegustation(degustationId, typeCritere);
        }
        public BusinessResult<DataTable> ChargerImpressionDegustateurs(Guid degustationId)
        {
            return ImpressionDegustationDAL.ChargerDegustateurs(degustationId);
        }
    }
}
