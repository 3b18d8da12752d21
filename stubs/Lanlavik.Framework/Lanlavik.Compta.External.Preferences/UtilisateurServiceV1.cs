// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External.Administrations.Utilisateurs): the
// removal of a user from the accounting program, once the collaborator linked to it is no longer a user. The program is outside
// these sources; its services are reached through the ServiceProvider.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.Administrations.Utilisateurs
{
    [ServiceContract]
    public partial interface IUtilisateurServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2 SupprimerUtilisateurCompta(ExternalContextV1 contexte, Guid utilisateurId);
    }
}
