// Stand-in for the maker's CFGIP directory (Lanlavik.CFGIP.General.Tiers.CollaborateurService; Lanlavik.CFGIP.General.Tiers.
// Utilisateurs: UtilisateursService, UtilisateurRules, ContenuUtilisateur, Utilisateur): the collaborators (CFGIP.Collaborateur:
// PersonnePhysiqueTiersId, Code, as the GC's SQL reads it) and the users of the domain with their applications and roles, in the
// tables the GC's synchronisation lists (CFGIP.Utilisateur, CFGIP.UtilisateurApplication, CFGIP.UtilisateurRole,
// CFGIP.PersonnePhysiqueUtilisateur), with parameters in the caller's data-access session. No file shows those tables' columns;
// chosen: Utilisateur(Id, Login, MotDePasse), UtilisateurApplication(UtilisateurId, Application: the enum's name),
// UtilisateurRole(UtilisateurId, RoleId), PersonnePhysiqueUtilisateur(PersonnePhysiqueTiersId, UtilisateurId). The content asked
// (ContenuUtilisateur) says which parts of a user are written or read: the login, the applications, the roles (the profile).
// UtilisateursService answers the platform's user contract (IUtilisateursService) from the same tables, hosted by the GC server
// start: the users, the collaborator a user is linked to (Guid.Empty when none); whether a user is the domain's root user is
// the sign-in platform's, which is not rebuilt: that question is refused with an error.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.CFGIP.General.Tiers
{
    using Application = Lanlavik.CFGIP.Common.Application;

    public partial class CollaborateurService
    {
        /// <summary>Records the collaborator (its person and its code) linked to its user.</summary>
        public BusinessResult EnregistrerCollaborateur(Collaborateur collaborateur)
        {
            BusinessResult result = EnregistrerCollaborateurSansUtilisateur(collaborateur);
            if (result.IsSuccess && collaborateur.Utilisateur != null)
            {
                result.Merge(new UtilisateursService().AjouteLienUtilisateurTiers(collaborateur.Id, collaborateur.Utilisateur.Id));
            }
            return result;
        }

        /// <summary>Records the collaborator (its person and its code), linked to no user.</summary>
        public BusinessResult EnregistrerCollaborateurSansUtilisateur(Collaborateur collaborateur)
        {
            Requires.NotNull(collaborateur, "collaborateur");
            BusinessResult result = new PersonnePhysiqueService().EnregistrerPersonnePhysique(collaborateur);
            AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.Collaborateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID) "
                + "UPDATE CFGIP.Collaborateur SET Code = @CODE WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID "
                + "ELSE INSERT INTO CFGIP.Collaborateur(DomaineId, PersonnePhysiqueTiersId, Code) VALUES (@DOMAINEID, @ID, @CODE); "
                + "DELETE FROM CFGIP.PersonnePhysiqueUtilisateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID",
                "ID", collaborateur.Id, "CODE", collaborateur.Code);
            return result;
        }

        /// <summary>Removes the collaborator and its link to a user (its person stays: PersonnePhysiqueService).</summary>
        public void SupprimeCollaborateur(Guid collaborateurId, ConnectBase connexion, BusinessResult result)
        {
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.PersonnePhysiqueUtilisateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID; "
                + "DELETE FROM CFGIP.Collaborateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID", "ID", collaborateurId);
        }

        /// <summary>The collaborators of the domain, each with its code and its user (null when it has none).</summary>
        public BusinessResult<IEnumerable<Collaborateur>> LireListeCollaborateur()
        {
            BusinessResult<IEnumerable<Collaborateur>> result = new BusinessResult<IEnumerable<Collaborateur>>();
            List<Collaborateur> liste = new List<Collaborateur>();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT C.PersonnePhysiqueTiersId, C.Code, PU.UtilisateurId FROM CFGIP.Collaborateur C "
                    + "LEFT JOIN CFGIP.PersonnePhysiqueUtilisateur PU ON PU.DomaineId = C.DomaineId AND PU.PersonnePhysiqueTiersId = C.PersonnePhysiqueTiersId "
                    + "WHERE C.DomaineId = @DOMAINEID ORDER BY C.Code"))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        Guid? utilisateurId = lecteur.GetNullableValue<Guid>("UtilisateurId");
                        liste.Add(new Collaborateur
                        {
                            Id = lecteur.GetGuidValue("PersonnePhysiqueTiersId"),
                            Code = lecteur.GetStringValue("Code"),
                            Utilisateur = utilisateurId.HasValue ? new Utilisateur { Id = utilisateurId.Value } : null
                        });
                    }
                }
                session.Complete();
            }
            result.Value = liste;
            return result;
        }
    }
}

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    using Application = Lanlavik.CFGIP.Common.Application;

    public partial class Utilisateur
    {
        /// <summary>The ids of the user's roles (null: not read, or left as stored).</summary>
        [DataMember] public List<Guid> Roles { get; set; }

        /// <summary>The user's applications (null: not read, or left as stored).</summary>
        [DataMember] public List<Application> Applications { get; set; }
    }

    public static partial class UtilisateurRules
    {
        /// <summary>The user of the collaborator: its id, its login (the collaborator's code) and the applications given.</summary>
        public static Utilisateur DonnerUtilisateurDepuisCollaborateurEtApplications(Collaborateur collaborateur, List<Application> applications)
        {
            Requires.NotNull(collaborateur, "collaborateur");
            return new Utilisateur
            {
                Id = collaborateur.Utilisateur == null ? Guid.Empty : collaborateur.Utilisateur.Id,
                Identification = new Identification { Login = collaborateur.Code },
                Applications = new List<Application>(applications ?? new List<Application>())
            };
        }
    }

    public partial class UtilisateursService : IUtilisateursService
    {
        public static readonly int UtilisateurRacineInconnu = BusinessErrorKinds.GetNewId(990000, 37);

        private static bool AvecLogin(ContenuUtilisateur contenu)
        {
            return contenu != ContenuUtilisateur.Application;
        }

        private static bool AvecApplications(ContenuUtilisateur contenu)
        {
            return contenu == ContenuUtilisateur.Application || contenu == ContenuUtilisateur.IdentiteEtApplications || contenu == ContenuUtilisateur.ProfilUtilisateur;
        }

        /// <summary>Records the users to create and to update (the parts the content names) and removes the users given, in one session.</summary>
        public BusinessResult EnregistrerListeUtilisateurs(List<Utilisateur> aCreer, List<Utilisateur> aModifier, List<Guid> aSupprimer, Application application, ContenuUtilisateur contenu)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                foreach (Utilisateur utilisateur in aCreer ?? new List<Utilisateur>())
                {
                    AnnuaireSql.Executer(result, "INSERT INTO CFGIP.Utilisateur(DomaineId, Id, Login) VALUES (@DOMAINEID, @ID, @LOGIN)",
                        "ID", utilisateur.Id, "LOGIN", utilisateur.Identification == null ? null : utilisateur.Identification.Login);
                    Ecrire(utilisateur, application, contenu, result);
                }
                foreach (Utilisateur utilisateur in aModifier ?? new List<Utilisateur>())
                {
                    if (AvecLogin(contenu) && utilisateur.Identification != null)
                    {
                        AnnuaireSql.Executer(result, "UPDATE CFGIP.Utilisateur SET Login = @LOGIN WHERE DomaineId = @DOMAINEID AND Id = @ID",
                            "ID", utilisateur.Id, "LOGIN", utilisateur.Identification.Login);
                    }
                    Ecrire(utilisateur, application, contenu, result);
                }
                foreach (Guid utilisateurId in aSupprimer ?? new List<Guid>())
                {
                    // With an application, the user only loses it; with none, the user and all it holds go.
                    if (application != Application.Aucune)
                    {
                        AnnuaireSql.Executer(result, "DELETE FROM CFGIP.UtilisateurApplication WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID AND Application = @APPLICATION",
                            "ID", utilisateurId, "APPLICATION", application.ToString());
                        continue;
                    }
                    AnnuaireSql.Executer(result, "DELETE FROM CFGIP.UtilisateurRole WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID; "
                        + "DELETE FROM CFGIP.UtilisateurApplication WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID; "
                        + "DELETE FROM CFGIP.PersonnePhysiqueUtilisateur WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID; "
                        + "DELETE FROM CFGIP.Utilisateur WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", utilisateurId);
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        public void EnregistrerListeUtilisateurs(List<Utilisateur> aCreer, List<Utilisateur> aModifier, List<Guid> aSupprimer, Application application, ContenuUtilisateur contenu, out BusinessResult br)
        {
            br = EnregistrerListeUtilisateurs(aCreer, aModifier, aSupprimer, application, contenu);
        }

        /// <summary>Replaces the user's applications and roles that it carries (and the content names).</summary>
        private static void Ecrire(Utilisateur utilisateur, Application application, ContenuUtilisateur contenu, BusinessResult result)
        {
            List<Application> applications = utilisateur.Applications;
            if (applications == null && application != Application.Aucune)
            {
                applications = new List<Application> { application };
            }
            if (AvecApplications(contenu) && applications != null)
            {
                AnnuaireSql.Executer(result, "DELETE FROM CFGIP.UtilisateurApplication WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID", "ID", utilisateur.Id);
                foreach (Application app in applications)
                {
                    AnnuaireSql.Executer(result, "INSERT INTO CFGIP.UtilisateurApplication(DomaineId, UtilisateurId, Application) VALUES (@DOMAINEID, @ID, @APPLICATION)",
                        "ID", utilisateur.Id, "APPLICATION", app.ToString());
                }
            }
            if (contenu == ContenuUtilisateur.ProfilUtilisateur && utilisateur.Roles != null)
            {
                AnnuaireSql.Executer(result, "DELETE FROM CFGIP.UtilisateurRole WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID", "ID", utilisateur.Id);
                foreach (Guid roleId in utilisateur.Roles)
                {
                    AnnuaireSql.Executer(result, "INSERT INTO CFGIP.UtilisateurRole(DomaineId, UtilisateurId, RoleId) VALUES (@DOMAINEID, @ID, @ROLEID)",
                        "ID", utilisateur.Id, "ROLEID", roleId);
                }
            }
        }

        /// <summary>Stores the user's password, already encoded by the caller.</summary>
        public void ModifierMotDePasseUtilisateur(Guid utilisateurId, string motDePasseCrypte, out BusinessResult br)
        {
            br = new BusinessResult();
            AnnuaireSql.Executer(br, "UPDATE CFGIP.Utilisateur SET MotDePasse = @MOTDEPASSE WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", utilisateurId, "MOTDEPASSE", motDePasseCrypte);
        }

        /// <summary>Links the third party (a natural person) to the user.</summary>
        public BusinessResult AjouteLienUtilisateurTiers(Guid tiersId, Guid utilisateurId)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.PersonnePhysiqueUtilisateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID; "
                + "INSERT INTO CFGIP.PersonnePhysiqueUtilisateur(DomaineId, PersonnePhysiqueTiersId, UtilisateurId) VALUES (@DOMAINEID, @ID, @UTILISATEURID)",
                "ID", tiersId, "UTILISATEURID", utilisateurId);
            return result;
        }

        public BusinessResult<bool> UtilisateurExiste(Guid utilisateurId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = AnnuaireSql.Existe(result, "SELECT COUNT(*) FROM CFGIP.Utilisateur WHERE DomaineId = @DOMAINEID AND Id = @ID", utilisateurId);
            return result;
        }

        /// <summary>The user linked to the third party (an empty id when none).</summary>
        public BusinessResult<Guid> LireUtilisateurIdPourTiersId(Guid tiersId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT UtilisateurId FROM CFGIP.PersonnePhysiqueUtilisateur WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID", "ID", tiersId))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    if (lecteur.Read())
                    {
                        result.Value = lecteur.GetGuidValue("UtilisateurId");
                    }
                }
                session.Complete();
            }
            return result;
        }

        public BusinessResult<IEnumerable<Application>> ObtenirApplicationsUtilisateur(Guid utilisateurId)
        {
            BusinessResult<IEnumerable<Application>> result = new BusinessResult<IEnumerable<Application>>();
            List<Application> applications = new List<Application>();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                LireApplications(session, utilisateurId, applications);
                session.Complete();
            }
            result.Value = applications;
            return result;
        }

        private static void LireApplications(DataAccessSession session, Guid utilisateurId, List<Application> applications)
        {
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT Application FROM CFGIP.UtilisateurApplication WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID", "ID", utilisateurId))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                while (lecteur.Read())
                {
                    Application application;
                    if (Enum.TryParse(lecteur.GetStringValue("Application"), out application))
                    {
                        applications.Add(application);
                    }
                }
            }
        }

        /// <summary>The users who have the application (all of them for Aucune), with the parts the content names.</summary>
        public BusinessResult<List<Utilisateur>> LireListeUtilisateurs(Application application, ContenuUtilisateur contenu)
        {
            BusinessResult<List<Utilisateur>> result = new BusinessResult<List<Utilisateur>>();
            List<Utilisateur> utilisateurs = new List<Utilisateur>();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT U.Id, U.Login FROM CFGIP.Utilisateur U WHERE U.DomaineId = @DOMAINEID AND (@APPLICATION IS NULL "
                    + "OR EXISTS (SELECT 1 FROM CFGIP.UtilisateurApplication UA WHERE UA.DomaineId = U.DomaineId AND UA.UtilisateurId = U.Id AND UA.Application = @APPLICATION))",
                    "APPLICATION", application == Application.Aucune ? null : application.ToString()))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        utilisateurs.Add(new Utilisateur { Id = lecteur.GetGuidValue("Id"), Identification = new Identification { Login = lecteur.GetStringValue("Login") } });
                    }
                }
                foreach (Utilisateur utilisateur in utilisateurs)
                {
                    if (AvecApplications(contenu))
                    {
                        utilisateur.Applications = new List<Application>();
                        LireApplications(session, utilisateur.Id, utilisateur.Applications);
                    }
                    if (contenu == ContenuUtilisateur.ProfilUtilisateur)
                    {
                        utilisateur.Roles = new List<Guid>();
                        using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT RoleId FROM CFGIP.UtilisateurRole WHERE DomaineId = @DOMAINEID AND UtilisateurId = @ID", "ID", utilisateur.Id))
                        using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                        {
                            while (lecteur.Read())
                            {
                                utilisateur.Roles.Add(lecteur.GetGuidValue("RoleId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            result.Value = utilisateurs;
            return result;
        }

        public List<Utilisateur> LireListeUtilisateurs(Application application, ContenuUtilisateur contenu, out BusinessResult br)
        {
            BusinessResult<List<Utilisateur>> result = LireListeUtilisateurs(application, contenu);
            br = result;
            return result.Value;
        }

        /// <summary>The collaborator (its natural person's id) linked to the user; Guid.Empty when none is.</summary>
        public BusinessResult<Guid> RecupereIdentifiantCollaborateurPourUnUtilisateur(Guid utilisateurId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid> { Value = Guid.Empty };
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT C.PersonnePhysiqueTiersId FROM CFGIP.PersonnePhysiqueUtilisateur PU "
                    + "INNER JOIN CFGIP.Collaborateur C ON C.DomaineId = PU.DomaineId AND C.PersonnePhysiqueTiersId = PU.PersonnePhysiqueTiersId "
                    + "WHERE PU.DomaineId = @DOMAINEID AND PU.UtilisateurId = @ID", "ID", utilisateurId))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    if (lecteur.Read())
                    {
                        result.Value = lecteur.GetGuidValue("PersonnePhysiqueTiersId");
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>Whether the user of that login is the domain's root user: the sign-in platform's, not known here (refused).</summary>
        public bool EstUtilisateurRacine(int domaineId, string login, out BusinessResult br)
        {
            br = new BusinessResult();
            br.AddError(UtilisateurRacineInconnu, "The sign-in platform is not available: whether '{0}' is the root user of the domain is not known.", login);
            return false;
        }
    }
}
