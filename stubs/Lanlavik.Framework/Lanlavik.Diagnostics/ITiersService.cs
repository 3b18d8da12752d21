// Stand-in for the maker's platform service that recodes a dossier (renumbers a new dossier's third parties under its code),
// reached by the GC's database-initialisation interop (part 009's InitBaseSQLInteropService) through the ServiceProvider.
// Declared in Lanlavik.Diagnostics: of the namespaces that file reaches, it is the only one that no other user of the GC's
// own ITiersService (Lanlavik.GC.GestionCom.Tiers, part 010) also opens, so the name stays single for every file.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Diagnostics
{
    [ServiceContract]
    public partial interface ITiersService
    {
        [OperationContract]
        void RecodifierDossier(Guid dossierId, string codeDossier, BusinessResult resultat);
    }
}
