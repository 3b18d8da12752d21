// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External...Comptes): whether a bank
// account of a company is used in the accounting (the invoicing company screen asks before deleting one). The program is
// outside these sources; its services are reached through the ServiceProvider.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<bool> EstCompteBancaireUtilise(ExternalContextV1 contexte, Guid societeId, Guid compteBancaireId);
    }
}
