using System.ServiceModel;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Contrat de purge des mouvements métiers (avec purge des mouvements liés).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPurgeMvtMetiersService : IPurgeConcept, IServiceBase
    {
    }

    /// <summary>
    /// Contrat de purge des mouvements métiers, en sens unique (grosses données en entrée).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPurgeMvtMetiersServiceOneWay : IPurgeConceptOneWay, IServiceBase
    {
    }
}
