// Stand-in for the maker's sign-in context and user service (Lanlavik.Progiciel.ServiceModel, Lanlavik.CFGIP.General.Tiers.Utilisateurs):
// the signed-in user's id, and the service operation that gives the collaborator (GC staff member) a user is linked to.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class AuthenticatedUser
    {
        public Guid Id { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public partial interface IUtilisateursService
    {
        [OperationContract]
        BusinessResult<Guid> RecupereIdentifiantCollaborateurPourUnUtilisateur(Guid utilisateurId);
    }
}
