using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.CFGIP.General.Tiers.Validation;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using Lanlavik.GC.Common.Dal;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.CFGIP.Common;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service pour les collaborateurs GC
    /// </summary>
    public class CollaborateurGCService : ServiceBase, ICollaborateurGCService
    {        
        /// <summary>
        /// Pour ajouter ou rajouter des collaborateurs en doublon pour les comptes IAH
        /// </summary>
        /// <returns>BusinessResult de la méthode</returns>
        public BusinessResult<List<Guid>> AjouterCollaborateursIAH()
        {
            // Value starts as an empty list so callers get a list even when no account code is
            // returned or nothing new is created.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            foreach (string code in GC.Common.Tiers.UtilisateurRules.DonnerCodesUtilisateursIAH())
            {
                // The fixed password is passed as is; it is hashed by PasswordHelper only after
                // the staff member has been saved. Visibility false makes these accounts hidden.
                BusinessResult<Guid> result = SauverCollaborateurGCUniciteNonBloquante(code, "MOT_DE_PASSE_IAH", false);

                // Merging before the check means the first failure stops the loop, and the ids
                // already collected stay in Value.
                resultat.Merge(result);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // An empty id means the code already existed and nothing was created. This is not
                // an error, so the account is left out and the loop goes on. Running the method
                // again only adds the missing accounts.
                if (result.Value.IsEqual(Guid.Empty))
                {
                    continue;
                }

                resultat.Value.Add(result.Value);
            }
            return resultat;
        }
        
        /// <summary>
        /// Ajouter un collaborateurGC, le code de l'utilisateur doit être unique
        /// S'il ne l'est pas, une erreur bloquante est émise sauf si le collaborateur est un compte IAH.
        /// </summary>
        /// <param name="code">code du collaborateur</param>
        /// <param name="motDePasse">mot de passe du collaborateur</param>
        /// <param name="visibilite">visibilite du collaborateur</param>        
        /// <returns>BusinessResult de la méthode</returns>
        private BusinessResult<Guid> SauverCollaborateurGCUniciteNonBloquante(string code, string motDePasse, bool visibilite)
        {
            // The Guid value stays Guid.Empty unless a new staff member is saved. Callers read
            // that as "code already taken".
            BusinessResult<Guid> finalResult = new BusinessResult<Guid>();

            // A fresh user id is assigned here, so SauverCollaborateurCFGIP takes the branch that
            // creates or updates a user account. Both application flags are set, so the account
            // gets both applications.
            CollaborateurGC collaborateur = new CollaborateurGC
            {
                Code = code
                , MotDePasse = motDePasse
                , UtilisateurId = Guid.NewGuid()
                , UtilisateurGC = true
                , UtilisateurCO = true
                , GestionRolesTiers = new RolesTiers { EstCollaborateur = true }
            };

            // Initialiser must run before NomUsage is set, because PersonnePhysique is read right
            // after it.
            CollaborateurGCRules.Initialiser(collaborateur);
            collaborateur.PersonnePhysique.Description.NomUsage = collaborateur.Code;
            // les collaborateurs GC sont visibles par défaut, seuls les collaborateurs AWI sont invisibles
            collaborateur.Visibilite = visibilite;

            // On gère le code pour pouvoir vérifier l'unicité tout de suite
            BusinessResult<string> tiersResult = (new TiersService()).GererCode(collaborateur.Code, collaborateur.PersonnePhysique);

            // GererCode is called only for its uniqueness check here. Its returned code is not
            // copied back, and SauverCollaborateurGC is later told to skip coding.
            finalResult.Merge(tiersResult);

            // The duplicate flag must be read before Clear removes that violation. Once it is
            // cleared, only the saved bool keeps that information.
            bool codeExisteDeja = finalResult.HasViolations(ErreursCommunes.CodeExisteDeja);
            if (!finalResult.IsSuccess)
            {
                // Only the duplicate-code violation is dropped. Any other violation is still a
                // failure and stops the method.
                finalResult.Clear(ErreursCommunes.CodeExisteDeja);
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
            }

            // When the code already exists, nothing is saved and the result succeeds with an empty
            // Guid.
            if (!codeExisteDeja)
            {
                // Ce n'est pas le cas, on enregistre donc le collaborateur
                // On gère ici le cas pour les deux comptes IAH, obligatoirement dans la société de l'utilisateur
                BusinessResult<string> resultSauver = SauverCollaborateurGC(collaborateur, false, true);

                finalResult.Merge(resultSauver);
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                // The id is set before the password step, so a password failure still returns the
                // created id along with the error.
                finalResult.Value = collaborateur.Id;

                // On sauve le bon mot de passe associé à l'utilisateur
                BusinessResult result;
                (new UtilisateursService()).ModifierMotDePasseUtilisateur(collaborateur.UtilisateurId.Value, PasswordHelper.CryptPassword(collaborateur.MotDePasse), out result);
                finalResult.Merge(result);
            }
                       
            return finalResult;
        }

        /// <summary>
        /// Ajouter un collaborateur en vérifiant l'unicité du code
        /// </summary>
        /// <param name="collaborateur">Le collaborateur GC à ajouter</param>
        /// <param name="ignorerGestionCode">true ignorer la codification</param>
        /// <param name="enregistrerRole">true enregistrer les roles</param>
        /// <returns>BusinessResult de la méthode</returns>
        public BusinessResult<string> SauverCollaborateurGC(CollaborateurGC collaborateur, bool ignorerGestionCode, bool enregistrerRole = true)
        {
            // Throws on null before any data access.
            Requires.NotNull(collaborateur, "collaborateur");
            BusinessResult<string> finalResult = new BusinessResult<string>();

            // Loading by id tells creation and update apart. A null value with a success result
            // means no staff record exists yet.
            BusinessResult<CollaborateurGC> collaborateurInitial = CollaborateurGCDal.ChargerCollaborateurGC(collaborateur.Id);
            finalResult.Merge(collaborateurInitial);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }
            
            bool creation = (collaborateurInitial.Value == null);
            // Coding only happens on creation. On update the code passed in is kept and Value
            // stays null.
            if (creation && !ignorerGestionCode)
            {
                BusinessResult<String> tiersResult = (new TiersService()).GererCode(collaborateur.Code, collaborateur.PersonnePhysique);
                finalResult.Merge(tiersResult);

                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                // The code returned by GererCode replaces the one given, so the caller's object
                // holds the final code afterwards.
                collaborateur.Code = tiersResult.Value;
                finalResult.Value = tiersResult.Value;
            }

            // The session is completed only when every step succeeded. Each early return leaves it
            // uncompleted.
            using (GCDataAccessSession session = new GCDataAccessSession(finalResult, typeof(CollaborateurGCDal)))
            {
                // Sauvegarde des collaborateurs dans CF
                finalResult.Merge(SauverCollaborateurCFGIP(collaborateur));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }                
                finalResult.Merge(CollaborateurGCDal.SauverCollaborateurGC(collaborateur));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                // Sauvegarde des droits sur les tiers dans collaborateurGC
                // On sauvegarde rien si le collaborateurGC voit tout ou s'il a des droits associés à son DroitSaisie
                if (collaborateur.DroitSaisie == CommonCst.DroitSaisieCollaborateurEnum.ToutSaufAutreCollaborateur)
                {
                    finalResult.Merge(CollaborateurGCDal.DonnerDroitConsultationATousCollaborateursSauf(collaborateur.Id));
                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }
                }

                // Sellers also get their usability flag mirrored on the seller side, so both sides
                // agree.
                if (collaborateur.GestionRolesTiers.EstVendeur)
                {
                    finalResult.Merge(new VendeurService().ModifierUtilisabiliteVendeur(collaborateur.Id, collaborateur.Inutilisable));
                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }
                }

                // Phones and e-mails are attached to the contact-details id of the person record
                // and to the staff id. PersonnePhysique.Coordonnees must therefore be loaded.
                CoordonneesService coordonneesService = new CoordonneesService();

                finalResult.Merge(coordonneesService.SauverTelephones(collaborateur.Telephones, collaborateur.PersonnePhysique.Coordonnees.Id, collaborateur.Id));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                finalResult.Merge(coordonneesService.SauverEmails(collaborateur.Emails, collaborateur.PersonnePhysique.Coordonnees.Id, collaborateur.Id));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
                
                // Roles are written only when asked and only when a user is linked. Staff members
                // without an account keep no roles.
                if (enregistrerRole)
                {
                    if (collaborateur.UtilisateurId.HasValue)
                    {
                        // The user built here carries only the id and the role ids. It is sent as
                        // an update limited to the profile content of the commercial application.
                        Utilisateur user = GC.Common.Tiers.UtilisateurRules.CreerUtilisateurParIdEtRoles(collaborateur.UtilisateurId.Value, collaborateur.RolesIds);
                        BusinessResult result;
                        (new UtilisateursService()).EnregistrerListeUtilisateurs(new List<Utilisateur>(), new List<Utilisateur> { user }, new List<Guid>(), CFGIP.Common.Application.GestionCommercialeXPBureau, ContenuUtilisateur.ProfilUtilisateur, out result);
                        finalResult.Merge(result);
                    }
                }

                if (finalResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return finalResult;
        }

        /// <summary>
        /// Ajouter un collaborateur en prenant à compte que le collaborateur de CFGIP existe déjà
        /// </summary>
        /// <param name="collaborateur">Le collaborateur GC à ajouter</param>
        /// <returns>BusinessResult de la méthode</returns>        
        public static BusinessResult AjouterCollaborateurGCAvecUtilisateurDejaCreer(CollaborateurGC collaborateur)
        {
            // The user account must already exist: UtilisateurId.Value is read without a check and
            // throws if it has no value.
            Requires.NotNull(collaborateur, "collaborateur");
            BusinessResult finalResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(finalResult, typeof(CollaborateurGCDal)))
            {
                // Sauvegarde des collaborateurs dans CF, en prenant compte que l'utilisateur existe déjà
                finalResult.Merge(AjouterCollaborateurCFGIPAvecUtilisateurDéjaCreer(collaborateur));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
                finalResult.Merge(CollaborateurGCDal.SauverCollaborateurGC(collaborateur));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                // Sauvegarde des droits sur les tiers dans collaborateurGC
                // On sauvegarde rien si le collaborateurGC voit tout ou s'il a des droits associés à son DroitSaisie
                if (collaborateur.DroitSaisie == CommonCst.DroitSaisieCollaborateurEnum.ToutSaufAutreCollaborateur)
                {
                    finalResult.Merge(CollaborateurGCDal.DonnerDroitConsultationATousCollaborateursSauf(collaborateur.Id));
                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }
                }

                if (collaborateur.GestionRolesTiers.EstVendeur)
                {
                    finalResult.Merge(new VendeurService().ModifierUtilisabiliteVendeur(collaborateur.Id, collaborateur.Inutilisable));
                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }
                }

                CoordonneesService coordonneesService = new CoordonneesService();

                finalResult.Merge(coordonneesService.SauverTelephones(collaborateur.Telephones, collaborateur.PersonnePhysique.Coordonnees.Id, collaborateur.Id));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                finalResult.Merge(coordonneesService.SauverEmails(collaborateur.Emails, collaborateur.PersonnePhysique.Coordonnees.Id, collaborateur.Id));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                UtilisateursService utilisateursService = new UtilisateursService();

                Utilisateur user = GC.Common.Tiers.UtilisateurRules.CreerUtilisateurParIdEtRoles(collaborateur.UtilisateurId.Value, collaborateur.RolesIds);
                BusinessResult result;
                // Roles are always saved here, with no HasValue check, because the user id is a
                // precondition.
                utilisateursService.EnregistrerListeUtilisateurs(new List<Utilisateur>(), new List<Utilisateur> { user }, new List<Guid>(), CFGIP.Common.Application.GestionCommercialeXPBureau, ContenuUtilisateur.ProfilUtilisateur, out result);
                finalResult.Merge(result);

                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
                
                // The link between user and third party is made last, once the user holds its
                // roles.
                finalResult.Merge(utilisateursService.AjouteLienUtilisateurTiers(collaborateur.Id, collaborateur.UtilisateurId.Value));
                
                if (finalResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return finalResult;
        }

        /// <summary>
        /// Méthode de création du collaborateur CFGIP pour le cas où utilisateur existe déjà
        /// </summary>
        /// <param name="collaborateur">le CollaborateurGC à sauver</param>
        /// <returns>le résultat de l'opération</returns>
        private static BusinessResult AjouterCollaborateurCFGIPAvecUtilisateurDéjaCreer(CollaborateurGC collaborateur)
        {
            // The shared record is saved without touching the user. The user then receives only
            // its application list, never its password.
            CFGIP.General.Tiers.Collaborateur CollaborateurCFGIP = CollaborateurGCRules.DonnerCollaborateurCFGIPParCollaborateurGC(collaborateur);
            CollaborateurCFGIP.Utilisateur = new Utilisateur { Id = collaborateur.UtilisateurId.Value };

            BusinessResult resultat = (new CollaborateurService()).EnregistrerCollaborateurSansUtilisateur(CollaborateurCFGIP);
            // Mise à jour des applications
            List<CFGIP.Common.Application> applications = new List<CFGIP.Common.Application>();
            if (collaborateur.UtilisateurGC)
            {
                applications.Add(CFGIP.Common.Application.GestionCommercialeXPBureau);
            }
            if (collaborateur.UtilisateurCO)
            {
                applications.Add(CFGIP.Common.Application.CommuniqueXPBureau);
            }

            // On ne prend pas en compte le mot de passe dans cette méthode
            Utilisateur user = CFGIP.General.Tiers.Utilisateurs.UtilisateurRules.DonnerUtilisateurDepuisCollaborateurEtApplications(CollaborateurCFGIP, applications);

            BusinessResult<bool> resultUserExiste = (new UtilisateursService()).UtilisateurExiste(collaborateur.UtilisateurId.Value);
            resultat.Merge(resultUserExiste);
            // An existing user is updated, and a missing one is created. In both cases only the
            // application content is sent here, unlike SauverCollaborateurCFGIP, which sends the
            // profile content.
            if (resultUserExiste.Value)
            {
                // Utilisateur existe déjà et par le modale de sélection du collaborateur (donc forcément non restreint) c est un rajout d'application eton lui rajoute les rôles
                resultat.Merge((new UtilisateursService()).EnregistrerListeUtilisateurs(null, new List<Utilisateur> { user }, null, CFGIP.Common.Application.Aucune, ContenuUtilisateur.Application));
            }
            else
            {
                // L'utilisateur n'existe pas encore, on le crée
                resultat.Merge((new UtilisateursService()).EnregistrerListeUtilisateurs(new List<Utilisateur> { user }, null, null, CFGIP.Common.Application.Aucune, ContenuUtilisateur.Application));
            }
            return resultat;
        }

        /// <summary>
        /// Ajoute ou Met à jour le collaborateur pour les nouvelles entreprises sans modifier le mot de passe de l'utilisateur.
        /// </summary>
        /// <param name="listeCollaborateurGCADupliquer">collaborateurGC à ajouter ou modifier</param>
        /// <returns>le résultat de la méthode</returns>
        internal BusinessResult SauverListeCollaborateurGCPourDuplication(List<CollaborateurGC> listeCollaborateurGCADupliquer)
        {
            BusinessResult finalResult = new BusinessResult();

            // The existing staff list is loaded first, so that SupprimerOuRecodierTiersListe can
            // match the incoming staff against it.
            BusinessResult<IEnumerable<CollaborateurGC>> results = ChargerCollaborateursGC();
            finalResult.Merge(results);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }
            List<CollaborateurGC> listeCollaborateurGCExistant = results.Value.ToList();

            foreach (CollaborateurGC collaborateurGC in DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeCollaborateurGCADupliquer, listeCollaborateurGCExistant))
            {
                // The check reads this step's own result, not the merged one. An earlier failure
                // for another staff member must not skip the ones that follow.
                BusinessResult<string> resultat = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(collaborateurGC.Code);
                finalResult.Merge(resultat);
                if (!resultat.IsSuccess)
                {
                    // Il faut renvoyer la violation en erreur pour ne pas avoir d'erreur non gérées
                    finalResult.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, collaborateurGC.Code);
                    continue;
                }

                // An empty value means the code is kept. A value means the code was recoded
                // because of a deleted third party.
                if (!resultat.Value.IsNullOrEmpty())
                {
                    // Cas d'un tiers supprimé
                    collaborateurGC.Code = resultat.Value;
                }

                // On utilise cette méthode qui sauve tous les CollaborateurGC pour ne pas évoquer le changement de mot de passe.
                BusinessResult compteResult = SauverCollaborateurGC(collaborateurGC, true, false);
                // A failed save gets an error naming the code, and that staff member's roles are
                // not duplicated.
                if (!compteResult.IsSuccess)
                {
                    // Il faut renvoyer la violation en erreur pour ne pas avoir d'erreur non gérées
                    compteResult.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, collaborateurGC.Code);
                }
                finalResult.Merge(compteResult);
                if (!compteResult.IsSuccess)
                {
                    continue;
                }

                // Dupliquer les rôles du collaborateurGC
                finalResult.Merge(DuplicationParametragesService.EnregistrerRolesTiers(collaborateurGC, TypeDenomination.PasDeDenomination));
            }

            return finalResult;
        }

        /// <summary>
        /// Méthode de création du collaborateur CFGIP
        /// </summary>
        /// <param name="collaborateur">le CollaborateurGC à sauver</param>
        /// <returns>le résultat de l'opération</returns>
        private static BusinessResult SauverCollaborateurCFGIP(CollaborateurGC collaborateur)
        {
            // Mapped before the branch, because both branches save this shared record.
            CFGIP.General.Tiers.Collaborateur CollaborateurCFGIP = CollaborateurGCRules.DonnerCollaborateurCFGIPParCollaborateurGC(collaborateur);

            // With a user id, the shared record is saved with its user and the user gets its
            // applications. Without one, any earlier user link is removed.
            if (collaborateur.UtilisateurId.HasValue)
            {
                CollaborateurCFGIP.Utilisateur = new Utilisateur { Id = collaborateur.UtilisateurId.Value };
                BusinessResult resultat = (new CollaborateurService()).EnregistrerCollaborateur(CollaborateurCFGIP);
                // Mise à jour des applications
                List<CFGIP.Common.Application> applications = new List<CFGIP.Common.Application>();
                if (collaborateur.UtilisateurGC)
                {
                    applications.Add(CFGIP.Common.Application.GestionCommercialeXPBureau);
                }
                if (collaborateur.UtilisateurCO)
                {
                    applications.Add(CFGIP.Common.Application.CommuniqueXPBureau);
                }

                // On ne prend pas en compte le mot de passe dans cette méthode
                Utilisateur user = CFGIP.General.Tiers.Utilisateurs.UtilisateurRules.DonnerUtilisateurDepuisCollaborateurEtApplications(CollaborateurCFGIP, applications);

                BusinessResult<bool> resultUserExiste = (new UtilisateursService()).UtilisateurExiste(collaborateur.UtilisateurId.Value);
                resultat.Merge(resultUserExiste);
                // Existing users get an update and new ones are created. Only the profile content
                // is sent, so the password is not changed.
                if (resultUserExiste.Value)
                {
                    // Utilisateur existe déjà et par le modale de sélection du collaborateur (donc forcément non restreint) c est un rajout d'application eton lui rajoute les rôles
                    resultat.Merge((new UtilisateursService()).EnregistrerListeUtilisateurs(null, new List<Utilisateur> { user }, null, CFGIP.Common.Application.Aucune, ContenuUtilisateur.ProfilUtilisateur));
                }
                else
                {
                    // L'utilisateur n'existe pas encore, on le crée
                    resultat.Merge((new UtilisateursService()).EnregistrerListeUtilisateurs(new List<Utilisateur> { user }, null, null, CFGIP.Common.Application.Aucune, ContenuUtilisateur.ProfilUtilisateur));
                }

                return resultat;
            }
            
            BusinessResult result = new BusinessResult();
            UtilisateursService utilisateurService = new UtilisateursService();
            // On cherche si ce collaborateur avait un utilisateurId avant finalisation de la sauvegarde
            BusinessResult<Guid> utilisateurIdResult = utilisateurService.LireUtilisateurIdPourTiersId(collaborateur.Id);
            result.Merge(utilisateurIdResult);
            if (result.IsSuccess)
            {
                if (!utilisateurIdResult.Value.IsNullOrEmpty())
                {
                    // Il avait un utilisateurId, mais plus désormais
                    result.Merge(utilisateurService.EnregistrerListeUtilisateurs(null, null, new List<Guid>{ utilisateurIdResult.Value }, CFGIP.Common.Application.Aucune, ContenuUtilisateur.ProfilUtilisateur));
                }
                if (result.IsSuccess)
                {
                    result.Merge((new CollaborateurService()).EnregistrerCollaborateurSansUtilisateur(CollaborateurCFGIP));
                }
            }            
            
            return result;
        }

        /// <summary>
        /// Méthode qui supprime le collaborateur GC
        /// </summary>
        /// <param name="idCollaborateurGC">CDS Id du collaborateur GC</param>
        /// <param name="idUtilisateur">CFGIP Id de l'utilisateur</param>
        /// <param name="possedeAutreRole">Vrai si le tiers possède autre rôle</param>
        /// <returns>Le résultat de la méthode</returns>
        public BusinessResult SupprimerCollaborateurGC(Guid idCollaborateurGC, Guid? idUtilisateur, bool possedeAutreRole)
        {
            BusinessResult resultat = new BusinessResult();

            // Deletion runs from the dependent data up to the person. Comments, application
            // entries and the GC row go before the shared record and the user.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CollaborateurGCDal)))
            {
                resultat.Merge(CollaborateurGCDal.SupprimerCommentaireCollaborateur(idCollaborateurGC));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                resultat.Merge(EntreeApplicationService.SupprimerCollaborateurSocieteEntreeApplicationParCollaborateurId(idCollaborateurGC));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                resultat.Merge(CollaborateurGCDal.SupprimerCollaborateurGC(idCollaborateurGC));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                BusinessResult result = new BusinessResult();
                (new CollaborateurService()).SupprimeCollaborateur(idCollaborateurGC, null, result);
                resultat.Merge(result);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The user is removed for the commercial application only when an id is given.
                if (idUtilisateur.HasValue)
                {
                    resultat.Merge((new UtilisateursService()).EnregistrerListeUtilisateurs(null, null, new List<Guid> { idUtilisateur.Value }, CFGIP.Common.Application.GestionCommercialeXPBureau, ContenuUtilisateur.Identite));
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }
                }

                
                // Phones, e-mails and the person are kept when the third party still has another
                // role, because that role still uses them.
                if (!possedeAutreRole)
                {
                    CoordonneesService coordonneesService = new CoordonneesService();
                    resultat.Merge(coordonneesService.SupprimerEmailsParTiersId(idCollaborateurGC));
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }

                    resultat.Merge(coordonneesService.SupprimerTelephonesParTiersId(idCollaborateurGC));
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }

                    resultat.Merge((new PersonnePhysiqueService()).SupprimerPersonnePhysique(idCollaborateurGC));
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }                       

            return resultat;
        }

        /// <summary>
        /// Charger les collaborateurs GC depuis la liste de identifiants
        /// </summary>
        /// <param name="listeId">Liste d'identifiants pris en compte</param>
        /// <returns>Le résultat de la méthode avec la liste de l'identifiants triée par code</returns>
        public BusinessResult<IEnumerable<CollaborateurGC>> ChargerListeCollaborateurGCParId(List<Guid> listeId)
        {
            // Ids are loaded one by one in the given order; the first failure stops the load.
            Requires.NotNull(listeId, "listeId");

            BusinessResult<IEnumerable<CollaborateurGC>> finalResult = new BusinessResult<IEnumerable<CollaborateurGC>>();
            List<CollaborateurGC> Collaborateurs = new List<CollaborateurGC>();
            foreach (Guid idCollaborateur in listeId)
            {
                BusinessResult<CollaborateurGC> resultat = CollaborateurGCDal.ChargerCollaborateurGC(idCollaborateur);
                finalResult.Merge(resultat);
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
                // An unknown id adds a null entry, so the output keeps one entry per id.
                Collaborateurs.Add(resultat.Value);
            }
            finalResult.Value = Collaborateurs;
            return finalResult;
        }

        /// <summary>
        /// Charger les collaborateurs GC ayant des applications CO
        /// </summary>
        /// <returns>Le résultat de la méthode avec  la liste de l'identifiants triée par code</returns>
        public BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGC()
        {
            // The default filter is used, and staff without a user are included.
            return ChargerCollaborateursGCInternal(new TiersFiltre(), true);
        }

        /// <summary>
        /// Charger les collaborateurs GC avec des filtres
        /// </summary>
        /// <param name="filtre">Filtre pour le chargement</param>
        /// <returns>Le résultat de la méthode avec  la liste de l'identifiants triée par code</returns>
        public BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGCAvecFiltre(TiersFiltre filtre)
        {
            return ChargerCollaborateursGCInternal(filtre, true);
        }

        /// <summary>
        /// Charger les collaborateurs GC ayant des applications CO
        /// </summary>
        /// <param name="filtre">Filtre pour le chargement</param>
        /// <param name="prendreNonUtilisateurs">true on prendre pas l'utilisateur false on ne prend pas l'utilisateur</param>
        /// <returns>Le résultat de la méthode avec  la liste de l'identifiants triée par code</returns>
        private BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGCInternal(TiersFiltre filtre, bool prendreNonUtilisateurs)
        {
            BusinessResult<IEnumerable<CollaborateurGC>> finalResult = new BusinessResult<IEnumerable<CollaborateurGC>>();

            // On charge la liste des collaborateurs GC
            BusinessResult<IEnumerable<CollaborateurGC>> collaborateurGCXpModele20Result = CollaborateurGCDal.ChargerCollaborateursGCAvecFiltre(filtre);
            finalResult.Merge(collaborateurGCXpModele20Result);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }

            // Stays empty when the DAL returns null or no rows, so Find below never runs on null.
            List<CollaborateurGC> collaborateurGCXpModele20List = new List<CollaborateurGC>();

            if (!collaborateurGCXpModele20Result.Value.IsNullOrEmpty())
            {
                collaborateurGCXpModele20List = collaborateurGCXpModele20Result.Value.ToList();
            }

            BusinessResult<IEnumerable<CFGIP.General.Tiers.Collaborateur>> collaborateurResult = (new CollaborateurService()).LireListeCollaborateur();
            finalResult.Merge(collaborateurResult);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }

            List<CFGIP.General.Tiers.Collaborateur> collaborateurList = collaborateurResult.Value.ToList();

            // On supprime les utilisateurs masqués pour les imports depuis une licence
            foreach (string codeUtilisateur in GC.Common.Tiers.UtilisateurRules.DonnerCodesUtilisateursMasques(new LicenceProviderParInstalledLicence(ServiceContext.Current.InstalledLicence)))
            {
                collaborateurList.Remove(collaborateurList.FirstOrDefault(c => string.Equals(c.Code, codeUtilisateur, StringComparison.Ordinal)));
            }

            BusinessResult<List<Guid>> ListeIdCollaGC = CollaborateurGCDal.ChargerListeIdentifiantsCollaborateursGC();
            finalResult.Merge(ListeIdCollaGC);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }

            IList<CollaborateurGC> collaborateurGCList = new List<CollaborateurGC>();
            PersonnePhysiqueService personnePhysiqueService = new PersonnePhysiqueService();
            CoordonneesService coordonneesService = new CoordonneesService();

            // On ne veut que les collaborateurs non supprimés mais aussi les 2 non masqués dans les scripts CDS : ceux des IAH (Identifiants Assistance Hotline)
            foreach (CFGIP.General.Tiers.Collaborateur collaborateurCFGIP in collaborateurList)
            {
                // The shared staff list drives the loop. A shared record without a GC row gets
                // null here.
                CollaborateurGC collaborateurGC = collaborateurGCXpModele20List.Find(x => x.Id.IsEqual(collaborateurCFGIP.Id));
                
                // Returns true only when no GC row was loaded and the id is not among the known GC
                // ids; the GC row is then built into collaborateurGC.
                bool modification = ConstructionCollaborateurGC(collaborateurCFGIP, ref collaborateurGC, ListeIdCollaGC.Value);

                if (collaborateurGC == null)
                {
                    continue;
                }

                // With prendreNonUtilisateurs false, only staff with a linked user are kept.
                if (!(prendreNonUtilisateurs || collaborateurCFGIP.Utilisateur != null))
                {
                    continue;
                }

                collaborateurGCList.Add(collaborateurGC);

                // The code and the user link always come from the shared record, which overrides
                // the GC row.
                collaborateurGC.Code = collaborateurCFGIP.Code;
                if (collaborateurCFGIP.Utilisateur != null)
                {
                    collaborateurGC.UtilisateurId = collaborateurCFGIP.Utilisateur.Id;
                }

                BusinessResult<PersonnePhysique> personne = personnePhysiqueService.LirePersonnePhysique(collaborateurGC.Id);
                finalResult.Merge(personne);

                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                collaborateurGC.PersonnePhysique = personne.Value;

                // Cas d'utilisateurs CFGIP liés à un des rôles du GC
                if (collaborateurGC.UtilisateurId.HasValue)
                {
                    // On charge les rôles sélectionnés pour l'utilisateur du collaborateur
                    BusinessResult<List<Guid>> resultat = ObtenirListeRolesSelectionnes(collaborateurGC.UtilisateurId.Value);
                    finalResult.Merge(resultat);

                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }

                    collaborateurGC.RolesIds.AddRange(resultat.Value);
                }

                BusinessResult<List<Telephone>> telephonesResult = coordonneesService.ChargerTelephonesParTiersId(collaborateurGC.Id);
                finalResult.Merge(telephonesResult);

                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                collaborateurGC.Telephones.AddRange(telephonesResult.Value);

                BusinessResult<List<Email>> emailsResult = coordonneesService.ChargerEmailsParTiersId(collaborateurGC.Id);
                finalResult.Merge(emailsResult);

                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }

                collaborateurGC.Emails.AddRange(emailsResult.Value);

                // Cas d'utilisateurs CFGIP liés à l'application CO et GC
                if (collaborateurGC.UtilisateurId.HasValue)
                {
                    BusinessResult<IEnumerable<CFGIP.Common.Application>> applications = (new UtilisateursService()).ObtenirApplicationsUtilisateur(collaborateurCFGIP.Utilisateur.Id);
                    finalResult.Merge(applications);
                    if (!finalResult.IsSuccess)
                    {
                        return finalResult;
                    }

                    if (applications.Value.Contains(CFGIP.Common.Application.GestionCommercialeXPBureau))
                    {
                        collaborateurGC.UtilisateurGC = true;
                    }
                    if (applications.Value.Contains(CFGIP.Common.Application.CommuniqueXPBureau))
                    {
                        collaborateurGC.UtilisateurCO = true;
                    }
                }

                if (!modification)
                {
                    continue;
                }

                // Saved without coding, so the existing code is kept, and roles are rewritten.
                finalResult.Merge(SauverCollaborateurGC(collaborateurGC, true, true));
                if (!finalResult.IsSuccess)
                {
                    return finalResult;
                }
            }

            finalResult.Value = collaborateurGCList;
            // Other roles are assigned to the whole list in one pass after the loop.
            finalResult.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, finalResult.Value));
            
            return finalResult;
        }

        /// <summary>
        /// Construction du collaborateur GC à retourner
        /// </summary>
        /// <param name="collaborateurCFGIP">Collaborateur de CFGIP</param>
        /// <param name="collaborateurGC">Collaborateur GC</param>
        /// <param name="listeTotalIdCollaGC">Liste d'identifiants des collaborateurs GC</param>
        /// <returns>CollaborateurGC avec modification ou non</returns>
        private static bool ConstructionCollaborateurGC(CFGIP.General.Tiers.Collaborateur collaborateurCFGIP, ref CollaborateurGC collaborateurGC, List<Guid> listeTotalIdCollaGC)
        {
            // A staff member who already has a GC row needs no construction.
            if (collaborateurGC != null)
            {
                return false;
            }

            // An id known to GC but missing from the filtered load is not rebuilt.
            if (listeTotalIdCollaGC.Any(x => x.IsEqual(collaborateurCFGIP.Id)))
            {
                return false;
            }

            collaborateurGC = new CollaborateurGC();
            collaborateurGC.Id = collaborateurCFGIP.Id;
            collaborateurGC.Code = collaborateurCFGIP.Code;
            if (collaborateurCFGIP.Utilisateur != null)
            {
                collaborateurGC.UtilisateurId = collaborateurCFGIP.Utilisateur.Id;
            }
            collaborateurGC.MotDePasse = collaborateurCFGIP.Password;
            collaborateurGC.GestionRolesTiers = new RolesTiers();
            // Rebuilt staff are visible by default and have no roles on the third party.
            collaborateurGC.Visibilite = true;

            return true;
        }

        /// <summary>
        /// Charge la liste des roles désignés pour l'utilisateur en paramètre
        /// </summary>
        /// <param name="utilisateurId">L'identifiant de l'utilisateur</param>
        /// <returns>liste des roles de l'utilisatuer</returns>
        private static BusinessResult<List<Guid>> ObtenirListeRolesSelectionnes(Guid utilisateurId)
        {
            // Value starts empty, so an unknown user or a user with null roles yields an empty
            // list, not null.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            BusinessResult result;
            // All users of the commercial application are read and then filtered in memory for
            // this one id.
            List<Utilisateur> Utilisateurs = (new UtilisateursService()).LireListeUtilisateurs(CFGIP.Common.Application.GestionCommercialeXPBureau, ContenuUtilisateur.ProfilUtilisateur, out result);
            resultat.Merge(result);
            if (resultat.IsSuccess && Utilisateurs != null)
            {
                Utilisateur Utilisateur = Utilisateurs.FirstOrDefault(u => u.Id.IsEqual(utilisateurId));
                if (Utilisateur != null && Utilisateur.Roles != null)
                {
                    resultat.Value.AddRange(Utilisateur.Roles);
                }
            }

            return resultat;
        }        

        /// <summary>
        /// Charger les collaborateurs des utilisateurs GC
        /// </summary>
        /// <returns>Le résultat de la méthode avec  la liste de l'identifiants triée par code</returns>
        public BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursUtilisateurs()
        {
            BusinessResult<IEnumerable<CollaborateurGC>> finalResult = new BusinessResult<IEnumerable<CollaborateurGC>>();

            // Unusable and hidden staff are included, but only those with a linked user.
            BusinessResult<IEnumerable<CollaborateurGC>> collaborateurGCXpModele20Result = ChargerCollaborateursGCInternal(new TiersFiltre {PrendreInutilisables = true, PrendreNonVisibles = true }, false);
            finalResult.Merge(collaborateurGCXpModele20Result);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }

            List<Utilisateur> utilisateursCFGIPRestreints;
            BusinessResult<List<Utilisateur>> utilisateursResult = new UtilisateursService().LireListeUtilisateurs(CFGIP.Common.Application.GestionCommercialeXPBureau, ContenuUtilisateur.IdentiteEtApplications);
            finalResult.Merge(utilisateursResult);
            if (!finalResult.IsSuccess)
            {
                return finalResult;
            }

            // Only users that actually have the commercial application are kept.
            utilisateursCFGIPRestreints = utilisateursResult.Value.Where(u => u.Applications.Contains(CFGIP.Common.Application.GestionCommercialeXPBureau)).ToList();
            // The filter is deferred: it runs when the caller enumerates, against the list
            // captured here.
            finalResult.Value = collaborateurGCXpModele20Result.Value.Where(c => utilisateursCFGIPRestreints.Any(u => u.Id.IsEqual(c.UtilisateurId)));

            return finalResult;
        }
    }
}
