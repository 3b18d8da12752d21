// Stand-in for the maker's CFGIP platform (Lanlavik.CFGIP.General.Parametres.Droits): whether a user is linked to an
// application, and the rights settings service (ParametresDroitsService, IParametresDroitsService) that the GC server start
// hosts. The sign-in platform, which switches rights management on and defines the functions and roles, is not rebuilt: the
// service answers as a platform on which rights management is not switched on, with no function and no role. Whether a
// user is linked to an application is read from the users' applications that UtilisateursService writes
// (CFGIP.Utilisateur, CFGIP.UtilisateurApplication), with parameters; nobody signed in (no login) is linked to none.
// The platform's services are reached through the ServiceProvider.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    public partial interface IParametresDroitsService
    {
        [OperationContract]
        bool UtilisateurEstLieApplication(string login, Lanlavik.CFGIP.Common.Application application, out BusinessResult br);
    }

    public partial class ParametresDroitsService : IParametresDroitsService
    {
        /// <summary>Rights management is not switched on for any application.</summary>
        public bool GestionDesDroitsActivee(Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            br = new BusinessResult();
            return false;
        }

        /// <summary>The application's functions: none is defined.</summary>
        public List<Fonctionnalite> LireArbreFonctionnalites(Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            br = new BusinessResult();
            return new List<Fonctionnalite>();
        }

        /// <summary>The functions the user was given a right on: none is defined.</summary>
        public List<Fonctionnalite> LireListeFonctionnalitesDroitsUtilisateur(Lanlavik.CFGIP.Common.Application application, string login, Guid societeId, CriteresEtendueFonctionnalite etendue, out BusinessResult br)
        {
            br = new BusinessResult();
            return new List<Fonctionnalite>();
        }

        /// <summary>The roles that hold the function: none is defined.</summary>
        public List<Guid> LireRolesLieAFonctionnalite(Lanlavik.CFGIP.Common.Application application, string codeModule, string codeFonctionnalite, out BusinessResult br)
        {
            br = new BusinessResult();
            return new List<Guid>();
        }

        /// <summary>The roles of the application: none is defined.</summary>
        public List<Role> LireListeRoles(Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            br = new BusinessResult();
            return new List<Role>();
        }

        /// <summary>Whether the user of that login has the application (false with no login).</summary>
        public bool UtilisateurEstLieApplication(string login, Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            br = new BusinessResult();
            if (string.IsNullOrEmpty(login))
            {
                return false;
            }
            using (DataAccessSession session = new DataAccessSession(br))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT COUNT(*) FROM CFGIP.Utilisateur U INNER JOIN CFGIP.UtilisateurApplication UA "
                + "ON UA.DomaineId = U.DomaineId AND UA.UtilisateurId = U.Id WHERE U.DomaineId = @DOMAINEID AND U.Login = @LOGIN AND UA.Application = @APPLICATION",
                "LOGIN", login, "APPLICATION", application.ToString()))
            {
                bool lie = Convert.ToInt32(commande.ExecuteScalar().CommandResult) > 0;
                session.Complete();
                return lie;
            }
        }
    }
}
