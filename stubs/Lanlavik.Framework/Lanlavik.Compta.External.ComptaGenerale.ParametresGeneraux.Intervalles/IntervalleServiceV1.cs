// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External...Intervalles): whether an
// account lies in a numbered interval of a company. The program is outside these sources; its services are reached through
// the ServiceProvider.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Intervalles
{
    public partial interface IIntervalleServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<bool> TesterAppartenanceCompteIntervalle(ExternalContextV1 contexte, Guid entrepriseId, short numeroIntervalle, string numeroCompte);
    }
}
