// Missing from the first commit, written from its caller (part 015's history purge, which shrinks the database once
// the history is purged): the upkeep of the dossier's database. GestionBaseService (part 014) holds it.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    [ServiceContract]
    [StandardFaults]
    public interface IGestionBaseService : IServiceBase
    {
        /// <summary>Gives back to the disk the room the purge freed in the dossier's database.</summary>
        [OperationContract]
        BusinessResult LancerShrinkBase();
    }
}
