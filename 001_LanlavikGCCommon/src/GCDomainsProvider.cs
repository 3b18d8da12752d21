// Missing from the first commit, written from its caller (part 015's collaborators' list, which refuses to delete a collaborator,
// or to change the rights of one, whose user is the root user of the domain): the GC's reader of what the platform knows of its
// domains' users, asked through the platform's user service.
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class GCDomainsProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<GCDomainsProvider> Description = new BusinessDataProviderDescription<GCDomainsProvider>(ObjectScope.Application);

        /// <summary>Whether the user of that login is the root user of the domain.</summary>
        public bool IsUserRoot(int domaineId, string login, out BusinessResult br)
        {
            return ServiceProviderHelper<IUtilisateursService>.Instance.EstUtilisateurRacine(domaineId, login, out br);
        }
    }
}
