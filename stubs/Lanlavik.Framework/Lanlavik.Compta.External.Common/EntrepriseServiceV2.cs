// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External.Common.IEntrepriseServiceV2):
// bringing a company's record, its bank accounts and its modification date up to date in the accounting's dictionaries
// (the invoicing company screen asks for it after a save, when the accounting licence is on). The program is outside
// these sources; its services are reached through the ServiceProvider.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.Common
{
    [ServiceContract]
    public partial interface IEntrepriseServiceV2
    {
        [OperationContract]
        SimpleBusinessResultV2 MiseAJourComptesBancairesDansDictionnaires(ExternalContextV1 contexte, Guid entrepriseId);

        [OperationContract]
        SimpleBusinessResultV2 MiseAJourDateModificationEntreprise(ExternalContextV1 contexte, Guid entrepriseId, DateTime dateModification);

        [OperationContract]
        SimpleBusinessResultV2 MiseAJourEntrepriseDansDictionnaires(ExternalContextV1 contexte, Guid entrepriseId);
    }
}
