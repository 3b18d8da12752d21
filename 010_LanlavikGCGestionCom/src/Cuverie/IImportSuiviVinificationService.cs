// Missing from the first commit, written from its implementation (part 006 ImportSuiviVinificationService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres.Import;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportSuiviVinificationService : IServiceBase
    {
        [OperationContract]
        BusinessResult ImporterCriteresAnalytiques(List<CritereAnaImporte> listeCriteresAnaImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterProfilsMesure(List<ProfilMesureImporte> listeProfilsMesureImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterStades(List<StadeImporte> listeStadesImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterCriteresDegustation(List<CritereDegustationImporte> listeCriteresDegustationImportesAEnregistrer);
    }
}
