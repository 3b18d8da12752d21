// Missing from the first commit, written from its callers (part 005's DRM print reads the INAO appellation, denomination
// and product of a wine by id through the client caches of ParametreComptaMatDataProvider): the WCF contract that carries
// the ComptaMat reference requests to the loader the server's own services already use.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    [StandardFaults]
    public interface IParametreComptaMatDataProviderService : IServiceBase
    {
        /// <summary>Donne à chaque requête l'entité de sa clé (laissée nulle quand la table ne l'a pas).</summary>
        [OperationContract]
        ParametreComptaMatRequetesCache Charger(ParametreComptaMatRequetesCache requetes, out BusinessResult businessResult);
    }

    public partial class ParametreComptaMatDataProviderService : ServiceBase, IParametreComptaMatDataProviderService
    {
    }
}
