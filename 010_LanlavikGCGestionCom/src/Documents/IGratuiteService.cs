/*
 * Declares a WCF contract to read every Gratuite entry and to save changes in one call that
 * carries both the entries to write and the ids to delete.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Remises;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    [ServiceContract]
    [StandardFaults]
    public interface IGratuiteService : IServiceBase
    {
        [OperationContract]
        BusinessResult<IEnumerable<Gratuite>> ChargerListe();    

        [OperationContract]
        BusinessResult SauverListe(List<Gratuite> listeASauvegarder, List<System.Guid> listeIdGratuiteASupprimer);
    }
}
