using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de Migration globale CRM 5.40 ==> 5.72
    /// </summary>
    [StandardFaults]
    [ServiceContract]
    public interface IMigrationTravauxClientStreamingService : IServiceBase
    {
        /// <summary>
        /// Methode de migration des preferences de filtres en table Interops
        /// </summary>
        /// <param name="parametres"> Informations de chargements pour la migration</param>
        [OperationContract]
        MigrationFiltreResponse MigrerListeFiltreInteropTravauxClient(MigrationFiltreParameters parametres);
    }
}
