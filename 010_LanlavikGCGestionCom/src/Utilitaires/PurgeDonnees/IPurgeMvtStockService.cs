using System.ServiceModel;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Contrat de purge des mouvements de stocks (avec purge des mouvements liés).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPurgeMvtStockService : IPurgeConcept, IServiceBase
    {
    }

    /// <summary>
    /// Contrat de purge des mouvements de stocks, en sens unique (grosses données en entrée).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPurgeMvtStockServiceOneWay : IPurgeConceptOneWay, IServiceBase
    {
    }
}
