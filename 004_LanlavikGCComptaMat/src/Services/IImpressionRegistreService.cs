// Missing from the first commit, written from its callers (part 005's electronic-filing data provider, part 015's
// advanced DRM help): the WCF contract of the register print service (movement lines of a register over a period).
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionRegistreService : IServiceBase
    {
        /// <summary>Lignes du registre d'entrées/sorties sur la période et l'entrepôt fiscal demandés.</summary>
        [OperationContract]
        List<ImpressionMvtComptaMatDetail> ChargerRegistreESIterations(ImpressionRegistreES impressionRegistreES, ExoComptaMat exoComptaMat, bool mouvementsAvecDetail, out BusinessResult businessResult);

        /// <summary>Lignes d'un autre registre (VCI...) sur la période et l'entrepôt fiscal demandés.</summary>
        [OperationContract]
        List<ImpressionMvtComptaMatDetail> ChargerRegistreAutresIterations(ImpressionRegistreAutre impressionRegistreAutre, out BusinessResult businessResult);
    }
}
