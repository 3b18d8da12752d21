// Stands in for the maker's rights platform as the collaborators' list (015) uses it (Lanlavik.CFGIP.Common.DroitsDataProvider,
// Lanlavik.CFGIP.General.Parametres.Droits.IParametresDroitsService, Lanlavik.CFGIP.General.Tiers.Utilisateurs.IUtilisateursService):
// the roles of an application and those that hold a function, the users' password change, whether a user is the root user of a
// domain, and the user's rights read again once roles changed. The platform's services are reached through the ServiceProvider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    public partial interface IParametresDroitsService
    {
        /// <summary>The ids of the roles that hold the function (its code) of the module of the application.</summary>
        [OperationContract]
        List<Guid> LireRolesLieAFonctionnalite(Lanlavik.CFGIP.Common.Application application, string codeModule, string codeFonctionnalite, out BusinessResult br);

        /// <summary>The roles defined for the application.</summary>
        [OperationContract]
        List<Role> LireListeRoles(Lanlavik.CFGIP.Common.Application application, out BusinessResult br);
    }
}

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public partial interface IUtilisateursService
    {
        /// <summary>Records the user's new password (already encrypted).</summary>
        [OperationContract]
        void ModifierMotDePasseUtilisateur(Guid utilisateurId, string motDePasseCrypte, out BusinessResult br);

        /// <summary>Whether the user of that login is the root user of the domain.</summary>
        [OperationContract]
        bool EstUtilisateurRacine(int domaineId, string login, out BusinessResult br);
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    public partial class DroitsDataProvider
    {
        /// <summary>The roles defined for the application.</summary>
        public IEnumerable<Role> LireListeRoles(Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            return ServiceProviderHelper<IParametresDroitsService>.Instance.LireListeRoles(application, out br) ?? new List<Role>();
        }

        /// <summary>Forgets the rights of the users read for the application, so that they are read again.</summary>
        public void InvalidateCacheFonctionnalitesDroitsUtilisateur(Lanlavik.CFGIP.Common.Application application)
        {
            lock (_fonctionnalitesDroitsUtilisateur)
            {
                foreach (var cle in _fonctionnalitesDroitsUtilisateur.Keys.Where(k => k.Item1 == application).ToList())
                {
                    _fonctionnalitesDroitsUtilisateur.Remove(cle);
                }
            }
        }
    }

    public static class DroitsDataProviderExtensions
    {
        /// <summary>Whether rights management is active for the application, its errors given back (as the collaborators' list reads it).</summary>
        public static bool GestionDesDroitsActivee(this DroitsDataProvider provider, Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            br = new BusinessResult();
            return provider.GestionDesDroitsActivee(application, ref br);
        }
    }
}
