/*
 * Creates an administrator collaborator for the installed licence's domain and returns its new
 * user identifier. Execute builds the collaborator with ObtenirAdministrateur and makes its code
 * unique through the tiers service. It then validates it as a natural person, saves it, passes it
 * to the tiers interop and links a messaging parameter to the new user. Each step's BusinessResult
 * is merged into one BusinessResult<Guid>. The code check, code generation and validation return
 * early on failure, and Value is filled only if every merged result succeeded.
 */
using System;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Progiciel = Lanlavik.Progiciel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Internet;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Messaging;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Module de création d'un Administrateur
    /// </summary>
    public class CreationAdministrateurModule : Lanlavik.GC.IModuleProxy
    {
        #region Context

        /// <summary>
        /// Created on first read of Context and bound to this module; Execute uses it to resolve
        /// the messaging parameters provider.
        /// </summary>
        private Lanlavik.ComponentModel.ObjectContext _context;

        /// <summary>
        /// Contexte d'injection du module
        /// </summary>
        public ObjectContext Context
        {
            get
            {
                if (this._context == null)
                {
                    this._context = new ObjectContext(this);
                }

                return this._context;
            }
        }

        #endregion

        /// <summary>
        /// Exécute le traitement de création de l'Administrateur
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public object Execute(object param)
        {
            BusinessResult<Guid> administrateurIdResult = new BusinessResult<Guid>();

            CollaborateurGC administrateur = ObtenirAdministrateur();

            // Code Existant
            var codeExiste = ServiceProviderHelper<ITiersService>.Instance.CodeTiersExiste(administrateur.Code);
            // The merge and check come before codeExiste.Value is read, so a failed lookup stops
            // here instead of acting on a meaningless value.
            administrateurIdResult.Merge(codeExiste);

            if (!administrateurIdResult.IsSuccess)
            {
                return administrateurIdResult;
            }

            if (codeExiste.Value)
            {
                // Reached only when the code built from the domain id is already taken; the
                // service derives a free code from it.
                var newCode = ServiceProviderHelper<ITiersService>.Instance.DonnerCodeUnique(administrateur.Code);
                administrateurIdResult.Merge(newCode);

                if (!administrateurIdResult.IsSuccess)
                {
                    return administrateurIdResult;
                }

                administrateur.Code = newCode.Value;
            }

            var validationResult = PersonnePhysiqueRules.Valider((ITiersPersonnePhysique)administrateur);
            administrateurIdResult.Merge(validationResult);

            if (!administrateurIdResult.IsSuccess)
            {
                return administrateurIdResult;
            }

            // Sauver Administrateur
            var administrateurResult = ServiceProviderHelper<ICollaborateurGCService>.Instance.SauverCollaborateurGC(administrateur, false, true);
            administrateurIdResult.Merge(administrateurResult);

            // Synchronisation de l'identifiant Progiciel (propagation dans tiers interop)
            TiersInteropServiceProxy.Instance.SauverCollaborateur(administrateur.Id);

            // Ajout du paramètre utilisateur d'envoi d'e-mail
            var parametersResult = this.Context.InstanceFor<MessagingParametersDataProvider>(MessagingParametersDataProvider.DefautDescription).GetMessagingParameters();
            administrateurIdResult.Merge(parametersResult);

            // The save result was merged above, so a failed save also makes IsSuccess false and
            // skips linking the mail parameter.
            if (administrateurIdResult.IsSuccess && parametersResult.Value != null)
            {
                // Takes the first parameter for which Id.IsNullOrEmpty() is false; if there is
                // none, no user mail parameter is added and the creation still succeeds.
                MessagingParameter parameterFrom = parametersResult.Value.FirstOrDefault(p => !p.Id.IsNullOrEmpty());

                if (parameterFrom != null)
                {
                    var userParemeterMailSaveResult = ServiceProviderHelper<IParametresInternetService>.Instance.UtilisateurParametreMailAjouterPourUtilisateur(parameterFrom.Id, administrateur.UtilisateurId.Value);
                    administrateurIdResult.Merge(userParemeterMailSaveResult);
                }
            }

            if (administrateurIdResult.IsSuccess)
            {
                // UtilisateurId was set to a fresh Guid in ObtenirAdministrateur, so .Value cannot
                // throw here.
                administrateurIdResult.Value = administrateur.UtilisateurId.Value;
            }

            return administrateurIdResult;
        }

        /// <summary>
        /// Récupère les informations nécessaire à la créartion de l'administrateur
        /// </summary>
        /// <returns>Le CollaborateurGC contenant les informations</returns>
        private static CollaborateurGC ObtenirAdministrateur()
        {
            CollaborateurGC administrateur = new CollaborateurGC();
            // The assignments below run after initialisation, so they override whatever it sets
            // for the same members.
            CollaborateurGCRules.Initialiser(administrateur);

            string domainUid = ClientContext.Current.InstalledLicence.Domain.Id.ToString(CultureInfo.CurrentUICulture);
            // The code keeps at most the last 7 characters, e.g. a domain id string "123456789"
            // gives "3456789", while a 5-character id is kept whole.
            administrateur.Code = domainUid.Length <= 7 ? domainUid : domainUid.Substring(domainUid.Length - 7);

            string domainName = ClientContext.Current.InstalledLicence.Domain.Name;
            // The usage name keeps at most the first 30 characters of the domain name.
            administrateur.PersonnePhysique.Description.NomUsage = domainName.Length <= 30 ? domainName : domainName.Substring(0, 30);

            administrateur.UtilisateurId = Guid.NewGuid();
            administrateur.UtilisateurGC = true;
            administrateur.UtilisateurCO = true;
            administrateur.DroitSaisie = CommonCst.DroitSaisieCollaborateurEnum.Restreint;

            return administrateur;
        }
    }
}
