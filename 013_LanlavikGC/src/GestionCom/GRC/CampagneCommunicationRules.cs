using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers.Entities;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.GRC.Odyssey;
using Lanlavik.GC.GestionCom.Tiers;
using System.IO;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Règles métiers relatives aux <see cref="CampagneCommunication">campagnes de communication</see>.
    /// </summary>
    public static class CampagneCommunicationRules
    {
        /// <summary>
        /// Initialiser la campagne de communication.
        /// </summary>
        /// <param name="campagneCommunicationAInitialiser">La campagne de communication</param>
        /// <exception cref="ArgumentNullException"><c>campagneCommunicationAInitialiser</c> is <c>null</c></exception>
        public static void Initialiser(CampagneCommunication campagneCommunicationAInitialiser)
        {
            // Argument null check
            Requires.NotNull(campagneCommunicationAInitialiser, "campagneCommunicationAInitialiser");

            // A new Id is always assigned, so calling this on an existing campaign turns it into a
            // new one.
            campagneCommunicationAInitialiser.Id = Guid.NewGuid();
            // Valeurs de champs proposées par défaut
            campagneCommunicationAInitialiser.EtapeCreation = EtapeCreationEnum.CreationCampagne;
            campagneCommunicationAInitialiser.CanalEnvoi = CanalEnvoiEnum.CampagneMail;
            // The default name holds the current date and time in the user's culture, so the
            // format depends on regional settings.
            campagneCommunicationAInitialiser.NomCampagne = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.CampagneDu") + " " + DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture);
            campagneCommunicationAInitialiser.DtCreation = DateTime.Now;
            campagneCommunicationAInitialiser.EstVisible = true;
        }

        /// <summary>
        /// Contrôles métier d'une campagne de communication.
        /// </summary>
        /// <param name="campagneCommunicationAControler">La campagne de communication à contrôler. </param>
        /// <returns>Retourne le résultat du contrôle métier.</returns>
        /// <exception cref="ArgumentNullException"><c>campagneCommunicationAControler</c> is <c>null</c></exception>
        public static BusinessResult Controler(CampagneCommunication campagneCommunicationAControler)
        {
            // Argument null check
            Requires.NotNull(campagneCommunicationAControler, "campagneCommunicationAControler");
            BusinessResult brResultat = new BusinessResult();
            // Test du nom de la campagne obligatoire
            if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunicationAControler.NomCampagne))
            {
                brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.NomCampagne]
                                               .Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                               BusinessViolationLevel.Error, BusinessErrorResGestionCom.CampagneCommunication.NomCampagneObligatoire);
            }
            // Test de l'email de l'emetteur
            if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunicationAControler.EmailEmetteur))
            {
                brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.EmailEmetteur].Violations
                                    .Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error,
                                    BusinessErrorResGestionCom.CampagneCommunication.EmailEmetteurObligatoire);
            }
            else
            {
                BusinessResult brTestFormatMailEmetteur;
                // Format is checked only when the value is present, so an empty e-mail gives one
                // "mandatory" error and never a format error as well.
                BusinessHelper.CheckEmail(campagneCommunicationAControler.EmailEmetteur, out brTestFormatMailEmetteur,
                                          BusinessViolationLevel.Error);
                if (brTestFormatMailEmetteur.HasViolations())
                {
                    brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.EmailEmetteur]
                                    .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, BusinessViolationLevel.Error,
                                    BusinessErrorResCommon.Coordonnees.FormatEmailNonValide);
                }
            }
            // Test de l'email de réponse
            if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunicationAControler.EmailReponse))
            {
                brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.EmailReponse].Violations
                        .Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.CampagneCommunication.EmailReponseObligatoire);
            }
            else
            {
                BusinessResult brTestFormatMailReponse;
                BusinessHelper.CheckEmail(campagneCommunicationAControler.EmailReponse, out brTestFormatMailReponse,
                                          BusinessViolationLevel.Error);
                if (brTestFormatMailReponse.HasViolations())
                {
                    brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.EmailReponse].Violations
                        .Add(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, BusinessViolationLevel.Error,
                        BusinessErrorResCommon.Coordonnees.FormatEmailNonValide);
                }
            }
            // Test du nom de l'expéditeur
            if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunicationAControler.NomEmetteur))
            {
                brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.NomEmetteur].Violations
                        .Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.CampagneCommunication.NomEmetteurObligatoire);
            }
            else
            {
                string sCaracIncoherent = string.Empty;
                // Both the name and the allowed set are uppercased with the invariant culture, so
                // the check ignores case and does not depend on the user's locale.
                string sNomEmetteurEnMajuscule = campagneCommunicationAControler.NomEmetteur.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                for (int iPos = 0; iPos < sNomEmetteurEnMajuscule.Length; iPos++)
                {
                    char cCaracNomEmmet = sNomEmetteurEnMajuscule[iPos];
                    // Each invalid character is collected once, so the error message lists the
                    // distinct forbidden characters. Example: "A#B#$" gives "#$".
                    if (!CommonCst.CARACTERES_AUTORISES_CAMPAGNES_COMMUNICATION.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Contains(cCaracNomEmmet) && !(sCaracIncoherent.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Contains(cCaracNomEmmet)))
                    {
                        sCaracIncoherent += cCaracNomEmmet.ToString();
                    }
                }
                // Test des caractères permis sur Odyssey
                if (!StringHelperGc.IsNullOrEmptyWithTrim(sCaracIncoherent))
                {
                    brResultat.EntitiesRef[campagneCommunicationAControler].PropertiesRef[CampagneCommunicationNames.NomEmetteur].Violations
                        .Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.CampagneCommunication.NomEmetteurIncorrect, new object[] { sCaracIncoherent });
                }
            }
            // Lien avec l'action commerciale non obligatoire, mais le destinataire de GRC doit être obligatoire dans ce cas
            if (campagneCommunicationAControler.ActionCommercialePeriodeId.HasValue && !campagneCommunicationAControler.GRCDestinataire && !campagneCommunicationAControler.GRCDestinataireOuvert)
            {
                brResultat.AddError
                    (
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                        BusinessErrorResGestionCom.CampagneCommunication.ErreurRelationGRCObligatoire
                    );
            }
            return brResultat;
        }

        /// <summary>
        /// Dupliquer la campagne de communication sélectionnée dans la liste.
        /// </summary>
        /// <param name="campagneCommunicationADupliquer">La campagne de communication à dupliquer.</param>
        /// <returns>
        /// Nouvelle campagne de communication
        /// </returns>
        /// <exception cref="ArgumentNullException"><c>campagneCommunicationADupliquer</c> is <c>null</c></exception>
        public static CampagneCommunication DupliquerCampagneCommunication(CampagneCommunication campagneCommunicationADupliquer)
        {
            // Argument null check
            Requires.NotNull(campagneCommunicationADupliquer, "campagneCommunicationADupliquer");

            // Création d'une nouvelle campagne de communication avec les informations de la campagne en cours
            CampagneCommunication campagneCommunication = new CampagneCommunication();
            // Clone de l'ensemble des informations
            CloneableManager.DeepCopy(campagneCommunicationADupliquer, campagneCommunication);

            // Réinitialisation de champ pour la création d'une nouvelle campagne
            campagneCommunication.Id = Guid.NewGuid();
            campagneCommunication.EtapeCreation = EtapeCreationEnum.CreationCampagne;
            campagneCommunication.DtCreation = DateTime.Now;
            campagneCommunication.DtEnvoi = null;
            // Clearing the service code and send date makes the copy a new, unsent campaign that
            // is not yet tied to a service job.
            campagneCommunication.CodeOdyssey = string.Empty;
            // The original name is cut to 60 characters before the suffix so repeated duplication
            // does not keep growing the name. Example: a 75-character name keeps its first 60,
            // then " copie " and the current date and time are added.
            campagneCommunication.NomCampagne = campagneCommunicationADupliquer.NomCampagne.Substring(0, campagneCommunicationADupliquer.NomCampagne.Count() > 60 ? 60 : campagneCommunicationADupliquer.NomCampagne.Count()) + " copie " +
                                                DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture);
            // Déassociation d'une action de commerciale s'il y a un existe
            campagneCommunication.ActionCommercialePeriodeId = null;
            // Valeurs par défaut
            campagneCommunication.EstEnvoyee = false;
            campagneCommunication.EstTerminee = false;
            // Recipient counters restart at zero because the copy has no recipients chosen yet.
            campagneCommunication.NbDestinataires = 0;
            campagneCommunication.NbDestinatairesPrecedent = 0;

            return campagneCommunication;
        }

        /// <summary>
        /// Met à jour les valeurs par défaut des paramètres d'envoi avec la dernière campagne de communication créée.
        /// </summary>
        /// <param name="campagneCommunication">Campagne de communication en cours de création.</param>
        /// <param name="param">Paramètre d'envoi des campagnes de communication.</param>
        /// <returns>Retourne un booléen indiquant si le paramètre a été modifié</returns>
        /// <exception cref="ArgumentNullException"><c>campagneCommunication</c> ou <c>ParamCampagneCommunication</c> is <c>null</c></exception>
        public static bool MettreAJourValeursParDefautParamCampagne(CampagneCommunication campagneCommunication, ParamCampagneCommunication param)
        {
            // Argument null check
            Requires.NotNull(campagneCommunication, "campagneCommunication");
            Requires.NotNull(param, "param");

            bool bValeurMaJ = false;

            // Mise à jour de l'email de l'emetteur par défaut
            if (!(string.Equals(param.EmailEmetteurDefaut, campagneCommunication.EmailEmetteur, StringComparison.Ordinal)))
            {
                param.EmailEmetteurDefaut = campagneCommunication.EmailEmetteur;
                bValeurMaJ = true;
            }

            // Mise à jour de l'email de réponse par défaut
            if (!(string.Equals(param.EmailReponseDefaut, campagneCommunication.EmailReponse, StringComparison.Ordinal)))
            {
                param.EmailReponseDefaut = campagneCommunication.EmailReponse;
                bValeurMaJ = true;
            }

            // Mise à jour du nom de l'émettteur par défaut
            if (!(string.Equals(param.NomEmetteurDefaut, campagneCommunication.NomEmetteur, StringComparison.Ordinal)))
            {
                param.NomEmetteurDefaut = campagneCommunication.NomEmetteur;
                bValeurMaJ = true;
            }

            // True when at least one default changed, so the caller saves the settings only when
            // needed.
            return bValeurMaJ;
        }

        /// <summary>
        /// Initialiser les noms des différentes étapes.
        /// </summary>
        /// <returns>Dictionnaire des noms des étapes</returns>
        public static Dictionary<int, string> DonnerNomsEtapesCreationCampagne()
        {
            // Keys 1 to 3 match the order of the creation steps and the three breadcrumb steps
            // below.
            return new Dictionary<int, string>
            {
                { 1, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.CreerCampagne") },
                { 2, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.ChoixDestinataire") },
                { 3, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.RealiserEnvoi") }
            };
        }

        /// <summary>
        /// Convertir une étape de valeur <see cref="EtapeCreationEnum"/> en valeur <see cref="EtapeFilArianeEnum"/>
        /// </summary>
        /// <param name="etapeCreation">Valeur d'une étape de creation de campagne de communication</param>
        /// <returns> Valeur d'une étape de fil d'ariane</returns>
        public static EtapeFilArianeEnum ConvertirEtapeCreationCampagneVersEtapeFilAriane(EtapeCreationEnum etapeCreation)
        {
            switch (etapeCreation)
            {
                case EtapeCreationEnum.CreationCampagne:
                    return EtapeFilArianeEnum.Etape1;
                case EtapeCreationEnum.ChoixDestinataires:
                    return EtapeFilArianeEnum.Etape2;
                case EtapeCreationEnum.ExecutionEnvoi:
                    return EtapeFilArianeEnum.Etape3;
                // Any unknown step falls back to the first step rather than throwing.
                default:
                    return EtapeFilArianeEnum.Etape1;
            }
        }

        /// <summary>
        /// Créer un sous-compte Odyssey pour l'entreprise courante.
        /// </summary>
        /// <param name="idCompteUtilisateur">Le code de l'entreprise courante</param>
        /// <param name="entrepriseFact">L'entreprise facturante correspondant à l'entreprise courante</param>
        /// <param name="titre">Le titre de la civilité</param>
        /// <param name="mdpCompteOdyssey">Le mot de passe du compte Odyssey</param>
        /// <returns>Le compte Odyssey à créer</returns>
        /// <exception cref="ArgumentNullException"><c>entrepriseFact</c> is <c>null</c></exception>
        public static BusinessResult<CreationCompteOdyssey> CreerSousCompteOdyssey(string idCompteUtilisateur, EntrepriseFacturante entrepriseFact, Titre titre, string mdpCompteOdyssey)
        {
            //Argument null check
                Requires.NotNull(entrepriseFact, "entrepriseFact");

            //Variable résultat et création l'objet contenant les informations nécessaires à la création d'un compte Odyssey
            BusinessResult<CreationCompteOdyssey> brInformationCompte = new BusinessResult<CreationCompteOdyssey>();
           
                //Recherche des informations de contact dans l'entreprise
                //Adresse mail par défaut de l'entreprise facturante
                Email emailEntrepFacPrincipal = entrepriseFact.Emails.Find(x => x.Defaut);

                //Telephone principal Fixe
                Telephone telFixePrincipal = entrepriseFact.Telephones.Find(x => x.DefautFixe);

                //Telephone principal Mobile
                Telephone telMobilePrincipal = entrepriseFact.Telephones.Find(x => x.DefautMobile);

                //Telephone principal Fax
                Telephone telFaxPrincipal = entrepriseFact.Telephones.Find(x => x.DefautFax);

                //Entreprise de l'entreprise facturante
                Entreprise entreprise = entrepriseFact.Dossier.Entreprise;

                //Création du compte
                CreationCompteOdyssey compteACreer = new CreationCompteOdyssey();

                //Création des informations du compte Odyssey
                InfosCompteOdyssey infosCompte = new InfosCompteOdyssey();

                //Remplissage des informations du compte
                #region Remplissage informations du compte
                //GroupF
                infosCompte.GroupeFacturation = GestionComCst.CampagneCommunication.GroupeFacturation;

                //Adresse 2
                infosCompte.Adresse2 = idCompteUtilisateur;
                #endregion

                //Création des informations de l'utilisateur du compte Odyssey
                InfosUtilisateurCompteOdyssey infosUtilisateur = new InfosUtilisateurCompteOdyssey();

                //Remplissage des informations de l'utilisateur
                #region Remplissage informations de l'utilisateur
                infosUtilisateur.MotDePasse = new MotDePasse();
                infosUtilisateur.MotDePasse.Type = 3;
                // The plain password is sent base64-encoded in the request body, which encodes it
                // but does not hide it.
                infosUtilisateur.MotDePasse.Password = StringHelperGc.EncoderBase64String(mdpCompteOdyssey);
                infosUtilisateur.EstAdmin = true;
                infosUtilisateur.LogOn = idCompteUtilisateur;
                infosUtilisateur.Salutation = "Salutation";
                infosUtilisateur.AccesSiteWeb = true;
                #endregion

                //Remplissage des caractéristiques supplémentaires du compte
                CaracteristiquesCompteOdyssey caractCompte = new CaracteristiquesCompteOdyssey();
                caractCompte.OptionId = 6;
                caractCompte.JobType = GestionComCst.CampagneCommunication.TypeJobOdysseyMail;
                caractCompte.Parametres = new ParametresCompteOdyssey();
                caractCompte.Parametres.Media = 5;

                #region Remplissage des moyens de contact
                //Remplissage des informations par défaut avec les informations du tiers de Gamma
                brInformationCompte.Merge(CreerSousCompteOdysseyMoyenDeContact(emailEntrepFacPrincipal, telFixePrincipal, telMobilePrincipal, telFaxPrincipal, infosCompte, infosUtilisateur, caractCompte));
                #endregion

                //Remplissage des informations de l'entreprise
                #region Remplissage des informations sur l'entreprise
                brInformationCompte.Merge(CreerSousCompteOdysseyAvecInfoEntreprise(entreprise, infosCompte, infosUtilisateur));
                #endregion

                //Remplissage du titre
                if (titre != null)
                {
                    // Without a civility the title is left unset; this is not an error.
                    infosUtilisateur.Titre = titre.Libelle;
                }

                #region compteACreer
                compteACreer.Informations = infosCompte;
                compteACreer.InformationsUtilisateurs.Add(infosUtilisateur);
                #endregion

                #region Caractéristique Supplémentaire
                compteACreer.Caracteristiques.Add(caractCompte);
                #endregion

                brInformationCompte.Value = compteACreer;

                // Value is set before this check so the result carries the built account even when
                // data is missing.
                if (!brInformationCompte.IsSuccess)
                {
                    // Uses NomEntreprise as filled by the company info step; it may be null if
                    // neither denomination nor name was found.
                    brInformationCompte = FactoriserErreurCreationCompteOdyssey(brInformationCompte, compteACreer.Informations.NomEntreprise, entrepriseFact.Dossier.Code);
                }
           
            return brInformationCompte;
        }

        /// <summary>
        /// Créer les moyens de contact pour les informations d'un compte Odyssey.
        /// </summary>
        /// <param name="emailParDefaut">Premier email par défaut trouvé pour l'entreprise facturante</param>
        /// <param name="telFixeParDefaut">Premier telephone fixe par défaut trouvé pour l'entreprise facturante</param>
        /// <param name="telMobileParDefaut">Premier telephone mobile par défaut trouvé pour l'entreprise facturante</param>
        /// <param name="faxParDefaut">Premier fax par défaut trouvé pour l'entreprise facturante</param>
        /// <param name="infosCompte">Informations du compte (email, telFixe)</param>
        /// <param name="infosUtilisateur">Informations de l'utilisateur (email, telFixe)</param>
        /// <param name="caractCompte">Caractéristique du compte (Adresse email d'émission de la première campagne Odyssey)</param>
        /// <returns>Le résultat du controle métier des moyens de contact</returns>
        private static BusinessResult CreerSousCompteOdysseyMoyenDeContact(Email emailParDefaut, Telephone telFixeParDefaut, Telephone telMobileParDefaut, Telephone faxParDefaut, InfosCompteOdyssey infosCompte, InfosUtilisateurCompteOdyssey infosUtilisateur, CaracteristiquesCompteOdyssey caractCompte)
        {
            BusinessResult brTelEmailValide = new BusinessResult();

            //Remplissage des informations par défaut avec les informations du tiers de Gamma
            if (telFixeParDefaut != null)
            {
                infosCompte.TelFixe = telFixeParDefaut.Numero;
                infosUtilisateur.TelFixe = telFixeParDefaut.Numero;
            }
            else
            {
                // Only the fixed phone and e-mail are mandatory; fax and mobile have fallbacks.
                brTelEmailValide.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurTelFixe"));
            }

            if (faxParDefaut != null)
            {
                infosCompte.Fax = faxParDefaut.Numero;
                infosUtilisateur.Fax = faxParDefaut.Numero;
            }
            else
            {
                // Without a fax, the fixed phone is reused; if that is also missing, TelFixe was
                // never set and the fax stays at its default.
                infosCompte.Fax = infosCompte.TelFixe;
                infosUtilisateur.Fax = infosCompte.TelFixe;
            }

            if (telMobileParDefaut != null)
            {
                infosUtilisateur.TelMobile = telMobileParDefaut.Numero;
            }
            else
            {
                // A missing mobile falls back to the fixed phone in the same way.
                infosUtilisateur.TelMobile = infosCompte.TelFixe;
            }

            if (emailParDefaut != null)
            {
                //Test du bon format d'email
                BusinessResult brBonFormatEmail;
                BusinessHelper.CheckEmail(emailParDefaut.Adresse, out brBonFormatEmail, BusinessViolationLevel.Error);

                //Si le mail est non valide
                if (!brBonFormatEmail.IsSuccess)
                {
                    // An e-mail with a bad format is reported like a missing one, and neither the
                    // user e-mail nor the sending address is filled.
                    brTelEmailValide.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurEmail"));
                }
                else
                {
                    infosUtilisateur.Email = emailParDefaut.Adresse;
                    caractCompte.Parametres.Adresse = RecupererDebutAdresseMail(emailParDefaut.Adresse) + GestionComCst.CampagneCommunication.NomDomaineEnvoiOdyssey;
                }
            }
            else
            {
                brTelEmailValide.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurEmail"));
            }

            return brTelEmailValide;
        }

        /// <summary>
        /// Creater les informations du compte et de l'utilisateur Odyssey à l'aide des informations du tiers de Gamma entreprise concerné
        /// </summary>
        /// <param name="entreprise">Tiers de Gamma de l'entreprise</param>
        /// <param name="infosCompte">Informations du compte Odyssey</param>
        /// <param name="infosUtilisateur">Informations de l'utilisateur Odyssey</param>
        /// <returns>Le résultat du controle metier des informations</returns>
        private static BusinessResult CreerSousCompteOdysseyAvecInfoEntreprise(Entreprise entreprise, InfosCompteOdyssey infosCompte, InfosUtilisateurCompteOdyssey infosUtilisateur)
        {
            BusinessResult brInformationCompteEntreprise = new BusinessResult();

            // With no description, no name, address or error is produced; the account is then
            // built without these fields and no violation tells the caller.
            if(entreprise.Description != null)
            {
            
                //Le nom dans les informations du compte est prioritairement la denomination
                if (entreprise.Description.Denomination != null)
                {
                    // Denomination wins over Nom; the user's last name is set to the same value as
                    // the company name.
                    infosCompte.NomEntreprise = entreprise.Description.Denomination;
                    infosUtilisateur.Nom = entreprise.Description.Denomination;
                }
                else if (entreprise.Description.Nom != null)
                {
                    infosCompte.NomEntreprise = entreprise.Description.Nom;
                    infosUtilisateur.Nom = entreprise.Description.Nom;
                }
                else
                {
                    brInformationCompteEntreprise.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurDenomination"));
                }
            
                //S'il y a un prénom utilisateur
                if (entreprise.Description.Prenom != null)
                {
                    infosUtilisateur.Prenom = entreprise.Description.Prenom;
                }
                else
                {
                    // Without a first name, the user's first name is the same as the last name.
                    infosUtilisateur.Prenom = infosUtilisateur.Nom;
                }
            
                //Création du compte avec les informations liées au siege social de l'entreprise
                brInformationCompteEntreprise.Merge(CreerSousCompteOdysseyAvecInfoSiegeSocialEntreprise(entreprise, infosCompte));
            }

            return brInformationCompteEntreprise;
        }

        /// <summary>
        /// Compléter les informations du compte Odyssey à l'aide des informations du siège social
        /// </summary>
        /// <param name="entreprise">Entreprise concernée</param>
        /// <param name="infosCompte">Informations générales du compte Odyssey</param>
        /// <returns>Le résultat du controle metier</returns>
        private static BusinessResult CreerSousCompteOdysseyAvecInfoSiegeSocialEntreprise(Entreprise entreprise, InfosCompteOdyssey infosCompte)
        {
            BusinessResult brInfosSocialEntrep = new BusinessResult();

            // Each missing part of the head office address adds its own error, so the caller sees
            // every gap at once instead of only the first.
            if (entreprise.Description.AdresseSiegeSocial != null)
            {
                //Remplissage de la ville
                if (!entreprise.Description.AdresseSiegeSocial.Commune.IsNullOrEmpty())
                {
                    infosCompte.Ville = entreprise.Description.AdresseSiegeSocial.Commune;
                }
                else
                {
                    brInfosSocialEntrep.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurCommune"));
                }

                //Remplissage de du pays
                if (!entreprise.Description.AdresseSiegeSocial.Pays.IsNullOrEmpty())
                {
                    infosCompte.Pays = entreprise.Description.AdresseSiegeSocial.Pays;
                }
                else
                {
                    brInfosSocialEntrep.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurPays"));
                }

                //Remplissage de de l'adresse
                if (!entreprise.Description.AdresseSiegeSocial.LibelleAdresse.IsNullOrEmpty())
                {
                    // The service takes the address as a single line here; SeparerLignesAdresse is
                    // not applied.
                    infosCompte.Adresse1 = entreprise.Description.AdresseSiegeSocial.LibelleAdresse.ToString();
                }
                else
                {
                    brInfosSocialEntrep.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurAdresse"));
                }

                //Remplissage du code postal
                if (!entreprise.Description.AdresseSiegeSocial.CodePostal.IsNullOrEmpty())
                {
                    infosCompte.CodePostal = entreprise.Description.AdresseSiegeSocial.CodePostal;
                }
                else
                {
                    brInfosSocialEntrep.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurCodePostal"));
                }
            }
            else
            {
                brInfosSocialEntrep.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurAdresseSiegeSocial"));
            }

            return brInfosSocialEntrep;
        }

        /// <summary>
        /// Factoriser les erreurs de l'appel webService des informations de création de compte Odyssey
        /// </summary>
        /// <param name="brCompteACreer">Business result de l'appel webService</param>
        /// <param name="nomEntreprise">Nom de l'entreprise concernée par la création de compte</param>
        /// <param name="codeDossier">Le code du dossier client Gescom</param>
        /// <returns>Le résultat du controle metier après modification des erreurs si elle existent</returns>
        private static BusinessResult<CreationCompteOdyssey> FactoriserErreurCreationCompteOdyssey(BusinessResult<CreationCompteOdyssey> brCompteACreer, string nomEntreprise, string codeDossier)
        {
            // Only mandatory-data errors are regrouped; other error kinds are left as they are.
            if(brCompteACreer.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire))
            {
                // The regrouped message opens with the folder code and company name, then lists
                // every violation message on its own line, then the closing resource text.
                string msgErreurAffichee = ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurParametresEnvoi", codeDossier + ' ' + nomEntreprise);
                msgErreurAffichee += Environment.NewLine;

                // Every violation is listed, whatever its kind, but only DonneeObligatoire errors
                // are cleared below; an error of another kind would show in the message and also
                // remain on its own.
                foreach(BusinessViolation erreur in brCompteACreer.Violations)
                {
                    msgErreurAffichee += erreur.Message;
                    msgErreurAffichee += Environment.NewLine;
                }
                
                msgErreurAffichee += ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.SuiteErreurParametresEnvoi");
                brCompteACreer.Clear(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire);
                // The separate mandatory-data errors are replaced by one combined error, so the
                // user sees one message instead of one per missing field.
                brCompteACreer.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, msgErreurAffichee);
            }

            return brCompteACreer;
        }


        /// <summary>
        /// Encode les informations de connexion au portail Odyssey
        /// </summary>
        /// <param name="paramCampagneCommunication">Les paramètres de campagne de communications</param>
        /// <returns>Le paramètre de campagne de communication</returns>
        public static ParamCampagneCommunication EncoderInformationsCompteOdyssey(ParamCampagneCommunication paramCampagneCommunication)
        {
            //Argument null check
            Requires.NotNull(paramCampagneCommunication, "paramCampagneCommunication");

            //Encodage de l'identifiant et du mot de passe
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramCampagneCommunication.IdentifiantOdyssey))
            {
                // Only non-blank values are encoded; a blank or whitespace value is kept as it is
                // so later decoding does not run on it.
                paramCampagneCommunication.IdentifiantOdyssey = StringHelperGc.Encoder(paramCampagneCommunication.IdentifiantOdyssey);
            }
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramCampagneCommunication.MdpOdyssey))
            {
                paramCampagneCommunication.MdpOdyssey = StringHelperGc.Encoder(paramCampagneCommunication.MdpOdyssey);
            }

            return paramCampagneCommunication;
        }

        /// <summary>
        /// Décode les informations de connexion au portail Odyssey
        /// </summary>
        /// <param name="paramCampagneCommunication">Les paramètres de campagne de communications</param>
        /// <returns>Le paramètre de campagne de communication</returns>
        public static ParamCampagneCommunication DecoderInformationsCompteOdyssey(ParamCampagneCommunication paramCampagneCommunication)
        {
            //Argument null check
            Requires.NotNull(paramCampagneCommunication, "paramCampagneCommunication");

            //Décodage de l'identifiant et du mot de passe
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramCampagneCommunication.IdentifiantOdyssey))
            {
                // Must match EncoderInformationsCompteOdyssey; decoding a value that was never
                // encoded gives wrong credentials.
                paramCampagneCommunication.IdentifiantOdyssey = StringHelperGc.Decoder(paramCampagneCommunication.IdentifiantOdyssey);
            }
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramCampagneCommunication.MdpOdyssey))
            {
                paramCampagneCommunication.MdpOdyssey = StringHelperGc.Decoder(paramCampagneCommunication.MdpOdyssey);
            }

            return paramCampagneCommunication;
        }

        /// <summary>
        /// Encoder les identifiant et mot de passe Odyssey pour l'envoi en base64 dans le header des requetes WebService Odyssey
        /// </summary>
        /// <param name="identifiantOdyssey">L'identifiant Odyssey</param>
        /// <param name="mdpOdyssey">Le mot de passe Odyssey encodé</param>
        /// <returns>Les identifiant et mot de passe encodé en base64 au format "Identifiant:Mot de passe"</returns>
        public static string EncoderInformationsOdysseyBase64(string identifiantOdyssey, string mdpOdyssey)
        {
            //Formater les informations identifiant et mot de passe sous la forme "Identifiant:Mot de passe"
            return StringHelperGc.EncoderBase64String(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}", identifiantOdyssey, mdpOdyssey));
        }

        /// <summary>
        /// Initialise les headers dans les requetes web pour les connexion au portail Odyssey
        /// </summary>
        /// <param name="identifiantOdyssey">Identifiant Odyssey</param>
        /// <param name="mdpOdyssey">Mot de passe Odyssey</param>
        /// <returns>Un dictionnaire contenant les headers à utiliser pour les requetes Odyssey</returns>
        public static Dictionary<string, string> InitialiserHeadersRequetesOdyssey(string identifiantOdyssey, string mdpOdyssey)
        {
            //Initialisation du dictionnaire
            Dictionary<string, string> dicoHeaders = new Dictionary<string, string>();

            //Ajouter les informations Odyssey encodé en base64
            dicoHeaders.Add("Authorization", string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Basic {0}", EncoderInformationsOdysseyBase64(identifiantOdyssey, mdpOdyssey)));

            return dicoHeaders;
        }


        /// <summary>
        /// Initialise les headers dans les requetes webservice pour les connexion au portail Odyssey -WebService Customer Power-
        /// </summary>
        /// <param name="identifiantsOdyssey">Identifiant et Mot de passe Odyssey encodés en base64</param>
        /// <returns>Un dictionnaire contenant les headers à utiliser pour les requetes Odyssey</returns>
        public static Dictionary<string, string> InitialiserHeadersRequetesCpOdyssey(string identifiantsOdyssey)
        {
            //Initialisation du dictionnaire
            Dictionary<string, string> dicoHeaders = new Dictionary<string, string>();

            //Ajouter les informations Odyssey pour les CP
            dicoHeaders.Add
                ( 
                    "Authorization", 
                    string.Format
                    (
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Basic {0}",
                        identifiantsOdyssey
                    ) 
                );

            return dicoHeaders;
        }



        /// <summary>
        /// Créer l'Url vers la récupération du numéro du job Odyssey à partir du nom de la campagne
        /// </summary>
        /// <param name="nomCampagne">Le nom de la campagne de communication</param>
        /// <returns>L'url vers la récupération du numéro du job Odyssey</returns>
        public static string CreerRequeteRecuperationNumeroJobOdyssey(string nomCampagne)
        {
            // The campaign name is escaped because it can contain spaces or symbols that would
            // break the query string.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "JobSummaries?filterTid={0}", 
                                 EncoderParametreUrl(nomCampagne));
        }

        /// <summary>
        /// Créer l'Url vers la récupération des campagnes Odyssey
        /// </summary>
        /// <returns>L'url vers la récupération des campagnes Odyssey</returns>
        public static string CreerRequeteRecuperationCampagnesOdyssey()
        {
            // The large page size is meant to bring back all jobs in one call, with no paging.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "JobSummaries?pageSize=1000000&filterMedia=5&filterStartDate=2017-01-01&sortField=1&sortDirection=1");
        }

        /// <summary>
        /// Créer l'Url vers la récupération des campagnes Odyssey à partir de la date d'envoi
        /// </summary>
        /// <param name="dateDebutCampagne">Date d'envoi des campagnes</param>
        /// <returns>L'url vers la récupération des campagnes Odyssey</returns>
        public static string CreerRequeteRecuperationCampagnesOdysseyDepuisDate(string dateDebutCampagne)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "JobSummaries?pageSize=1000000&filterMedia=5&filterStartDate={0}&sortField=1&sortDirection=1",
                                 EncoderParametreUrl(dateDebutCampagne));
        }

        /// <summary>
        /// Créer l'Url vers la génération de la liste des adresses d'une campagne Odyssey
        /// </summary>
        /// <returns>L'url vers la génération de la liste des adresses</returns>
        public static string CreerRequeteGenerationListeAdressesCampagneOdyssey()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "HostedListFiles");
        }

        /// <summary>
        /// Créer l'Url vers la récupération des statistiques d'une campagne Odyssey à partir du numéro du job
        /// </summary>
        /// <param name="numeroJobOdyssey">Numéro du job de la campagne Odyssey</param>
        /// <returns>L'url vers la récupération des statistiques d'une campagne Odyssey</returns>
        public static string CreerRequeteRecuperationStatsCampagneOdyssey(string numeroJobOdyssey)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "JobSummaries/{0}/JobItemTrackingInfos?pageSize=1000000",
                                 numeroJobOdyssey);
        }

        /// <summary>
        /// Créer l'url vers l'identifiant de la liste des désabonnés Odyssey
        /// </summary>
        /// <returns>L'url vers l'identifiant de la liste des désabonnés Odyssey</returns>
        public static string CreerRequeteRecuperationIdsListesDesabonnesOdyssey()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "DnsLists");
        }

        /// <summary>
        /// Créer l'Url vers la récupération de la liste des désabonnés Odyssey à partir de l'id de la liste
        /// </summary>
        /// <param name="idListeDesabonnesOdyssey">Identifiant de la liste des désabonnés Odyssey</param>
        /// <returns>L'url vers la récupération de la liste des désabonnés Odyssey</returns>
        public static string CreerRequeteRecuperationListeDesabonnesOdyssey(string idListeDesabonnesOdyssey)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "DnsLists/{0}/DnsAddressInfos?pageSize=1000000&filterOrigin=2",
                                 idListeDesabonnesOdyssey);
        }

        /// <summary>
        /// Créer l'Url vers le réabonnement d'un adresse mail désabonné d'Odyssey
        /// </summary>
        /// <param name="idListeDesabonnesOdyssey">Identifiant de la liste des désabonnés Odyssey</param>
        /// <param name="adresseAReabonner">Adresse mail à réabonner à Odyssey</param>
        /// <returns>L'url vers le réabonnement</returns>
        public static string CreerRequeteReabonnementAdresseOdyssey(string idListeDesabonnesOdyssey, string adresseAReabonner)
        {
            // The address is inserted as it is, without escaping, unlike the parameters escaped
            // with EncoderParametreUrl.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "DnsLists/{0}/DnsAddressInfos/{1}",
                                 idListeDesabonnesOdyssey,
                                 adresseAReabonner);
        }

        /// <summary>
        /// Créer l'Url vers la suppression d'une liste d'adresses dans Odyssey à partir du nom du fichier source de cette liste
        /// </summary>
        /// <param name="nomFichierListeAdresses">Le nom du fichier source de la liste d'adresses</param>
        /// <returns>L'url vers la suppression de la liste d'adresses Odyssey</returns>
        public static string CreerRequeteSuppressionListeAdressesOdyssey(string nomFichierListeAdresses)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCampagneOdyssey + "HostedListFiles/{0}",
                                 nomFichierListeAdresses);
        }



        /// <summary>
        /// Créer l'Url vers la création d'un sous compte Odyssey
        /// </summary>
        /// <returns>L'url vers la création d'un sous compte Odyssey</returns>
        public static string CreerRequeteCreationSousCompteOdyssey()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCompteOdyssey + "ProvisionningLightRequests");
        }

        /// <summary>
        /// Créer l'Url vers la récupération des sous-comptes Odyssey d'un compte Odyssey
        /// </summary>
        /// <returns>L'url vers la récupération des sous-comptes Odyssey d'un compte Odyssey</returns>
        public static string CreerRequeteRecuperationSousComptesOdyssey()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCompteOdyssey + "AccountInfos");
        }

        /// <summary>
        /// Créer l'Url vers le changement de mot de passe de l'utilisateur Odyssey d'un compte Odyssey
        /// </summary>
        /// <param name="idSousCompte">L'identifiant du sous-compte Odyssey</param>
        /// <param name="idUtilisateur">L'identifiant de l'utilisateur Odyssey</param>
        /// <returns>L'url vers le changement de mot de passe de l'utilisateur Odyssey du compte Odyssey</returns>
        public static string CreerRequeteModificationMdpOdyssey(string idSousCompte, string idUtilisateur)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCompteOdyssey + "Accounts/{0}/Users/{1}/ModifyPassword",
                                 idSousCompte, idUtilisateur);
        }

        /// <summary>
        /// Créer l'Url vers la réinitialisation du mot de passe de l'utilisateur Odyssey d'un compte Odyssey
        /// </summary>
        /// <param name="idSousCompte">L'identifiant du sous-compte Odyssey</param>
        /// <param name="idUtilisateur">L'identifiant de l'utilisateur Odyssey</param>
        /// <returns>L'url vers la réinitialisation du mot de passe de l'utilisateur Odyssey du compte Odyssey</returns>
        public static string CreerRequeteReinitialisationMdpOdyssey(string idSousCompte, string idUtilisateur)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 GestionComCst.CampagneCommunication.RequeteBaseCompteOdyssey + "Accounts/{0}/Users/{1}/ResetPassword", 
                                 idSousCompte, idUtilisateur);
        }




        /// <summary>
        /// Créer l'Url vers le redirigement après connexion vers la création d'une campagne mail Odyssey
        /// </summary>
        /// <param name="campagneCommunication">La campagne de communication</param>
        /// <param name="cheminFichierListeTiers">Le chemin d'acces du fichier contenant les adresses des tiers sur Odyssey Robot</param>
        /// <param name="logOn">L'identifiant du compte Odyssey</param>
        /// <param name="password">Le mot de passe non encodé du compte Odyssey</param>
        /// <returns>L'url vers la redirection de la création d'une campagne mail Odyssey</returns>
        public static Uri CreerURLEnvoiCampagneMailOdyssey(CampagneCommunication campagneCommunication, string cheminFichierListeTiers, string logOn, string password)
        {
            //Argument null check
            Requires.NotNull(campagneCommunication, "campagneCommunication");

            // Credentials travel in the query string. The sender field takes only the part before
            // "@" of the sender e-mail, to match the sending address built for the account. Throws
            // if EmailEmetteur is null.
            return new Uri(
                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                              GestionComCst.CampagneCommunication.UrlBaseOdyssey + "Login/Login?Login={0}&Password={1}&RedirectTo=email-send&TID={2}&JobType={3}&HostedList={4}&Alias={5}&EmailFrom={6}&EmailReplyTo={7}&EmailActivateTracking=true",  
                              EncoderParametreUrl(logOn),
                              Uri.EscapeDataString(password),
                              EncoderParametreUrl(campagneCommunication.NomCampagne),
                              GestionComCst.CampagneCommunication.TypeJobOdysseyMail,
                              EncoderParametreUrl(cheminFichierListeTiers),
                              EncoderParametreUrl(campagneCommunication.NomEmetteur),
                              EncoderParametreUrl(RecupererDebutAdresseMail(campagneCommunication.EmailEmetteur)),
                              EncoderParametreUrl(campagneCommunication.EmailReponse)));
        }

        /// <summary>
        /// Créer l'Url vers le redirigement avec le numéro du job après connexion vers les statistiques de la campagne Odyssey
        /// </summary>
        /// <param name="numeroJobOdyssey">Le numéro du job Odyssey</param>
        /// <param name="logOn">L'identifiant du compte Odyssey</param>
        /// <param name="password">Le mot de passe non encodé du compte Odyssey</param>
        /// <returns>L'url vers la redirection des statistiques de la campagne Odyssey</returns>
        public static string CreerURLAccesStatistiquesOdyssey(string numeroJobOdyssey, string logOn, string password)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                GestionComCst.CampagneCommunication.UrlBaseOdyssey + "Login/Login?Login={0}&Password={1}&RedirectTo=StatisticsEmailDetails-Consult&JobNumber={2}", EncoderParametreUrl(logOn), Uri.EscapeDataString(password), EncoderParametreUrl(numeroJobOdyssey));
        }

        /// <summary>
        /// Créer l'Url vers le redirigement après connexion vers les statistiques globales Odyssey
        /// </summary>
        /// <param name="logOn">L'identifiant du compte Odyssey</param>
        /// <param name="password">Le mot de passe non encodé du compte Odyssey</param>
        /// <returns>L'url vers la redirection des statistiques Odyssey</returns>
        public static string CreerURLAccesStatistiquesGlobalesOdyssey(string logOn, string password)
        {
            // The same login URL pattern is used for every redirect; only RedirectTo and its extra
            // parameters change.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                GestionComCst.CampagneCommunication.UrlBaseOdyssey + "Login/Login?Login={0}&Password={1}&RedirectTo=-Consult", EncoderParametreUrl(logOn), Uri.EscapeDataString(password));
        }

        /// <summary>
        /// Créer l'Url vers le redirigement après connexion vers la gestion des templates Odyssey
        /// </summary>
        /// <param name="logOn">L'identifiant du compte Odyssey</param>
        /// <param name="password">Le mot de passe non encodé du compte Odyssey</param>
        /// <returns>L'url vers gestion des templates Odyssey</returns>
        public static string CreerURLAccesTemplatesOdyssey(string logOn, string password)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                GestionComCst.CampagneCommunication.UrlBaseOdyssey + "Login/Login?Login={0}&Password={1}&RedirectTo=Templates-Manage", EncoderParametreUrl(logOn), Uri.EscapeDataString(password));
        }

        /// <summary>
        /// Encode une valeur pour l'insérer dans une url
        /// </summary>
        /// <param name="valeur">La valeur à encoder</param>
        /// <returns>La valeur encodée, ou une chaîne vide si la valeur est nulle</returns>
        private static string EncoderParametreUrl(string valeur)
        {
            // Null gives an empty value instead of an exception, so a missing parameter leaves an
            // empty query value.
            return valeur == null ? string.Empty : Uri.EscapeDataString(valeur);
        }

        /// <summary>
        /// Créer la liste des adresses emails des tiers
        /// </summary>
        /// <param name="listeTiers">La liste des tiers communs à Odyssey</param>
        /// <returns>le résultat du contrôle et la liste des tiers au format CSV</returns>
        public static BusinessResult<string> CreerListeAdressesTiers(IEnumerable<TiersCommunOdyssey> listeTiers)
        {
            //Argument null check
            Requires.NotNull(listeTiers, "listeTiers");

            //La liste des adresses mail
           BusinessResult<string> listeAdressesEmail = new BusinessResult<string>();
           listeAdressesEmail.Value = string.Empty;

            //Créer la liste
           using (StringWriter sw = new StringWriter(System.Globalization.CultureInfo.CurrentCulture))
           {
               using (Lanlavik.Data.CSVDataWriter writer = new CSVDataWriter(sw, System.Globalization.CultureInfo.CurrentUICulture))
               {
                   // The separator is forced to a comma whatever the culture, so the file layout
                   // does not follow regional list separators.
                   writer.FieldSeparator = ',';

                   //Si des tiers sont associés à la campagne de communication
                   if (!listeTiers.IsNullOrEmpty())
                   {
                       foreach (TiersCommunOdyssey tiers in listeTiers)
                       {
                           //Controle mail obligatoire
                           BusinessResult testMail = ControlerMail(tiers);
                           listeAdressesEmail.Merge(testMail);
                           // Recipients with a missing or malformed e-mail are left out of the
                           // CSV; their warnings are still merged into the result so the caller
                           // can report them.
                           if (!testMail.HasViolations())
                           {
                               // Must run before writing so a multi-line Adresse1 is spread over
                               // the five address columns.
                               SeparerLignesAdresse(tiers);

                               // Column order here is the layout of the recipient file; changing
                               // it changes which value lands in each column of the sent list.
                               writer.Write(tiers.Email.SupprimeRetoursALaLigne(), tiers.Code,
                               tiers.Titre, tiers.Nom.SupprimeRetoursALaLigne(), tiers.Prenom.SupprimeRetoursALaLigne(),
                               tiers.NomCommercial.SupprimeRetoursALaLigne(), tiers.Adresse1, tiers.Adresse2, tiers.Adresse3, tiers.Adresse4,
                               tiers.Adresse5, tiers.CodePostal.SupprimeRetoursALaLigne(), tiers.Commune.SupprimeRetoursALaLigne(), tiers.Pays, tiers.TitreFacturation,
                               tiers.NomFacturation.SupprimeRetoursALaLigne(), tiers.PrenomFacturation.SupprimeRetoursALaLigne(), tiers.TitreLivraison,
                               tiers.NomLivraison.SupprimeRetoursALaLigne(), tiers.PrenomLivraison.SupprimeRetoursALaLigne());
                           }
                       }
                   }
               }

               // The quoting added by the CSV writer is kept, so a field holding a comma or a
               // quote stays in its own column.
               listeAdressesEmail.Value = sw.ToString();
           }

            return listeAdressesEmail;
        }

        /// <summary>
        /// Séparer les lignes d'une adresse pour chaque colonne Adresse du tiers commun Odyssey
        /// </summary>
        /// <param name="tiersCommun">Tiers commun Odyssey</param>
        private static void SeparerLignesAdresse(TiersCommunOdyssey tiersCommun)
        {
            if (!StringHelperGc.IsNullOrEmptyWithTrim(tiersCommun.Adresse1))
            {
                using (StringReader stReader = new StringReader(tiersCommun.Adresse1))
                {
                    // At most five lines are used; any extra line of Adresse1 is ignored. Columns
                    // for lines that are absent keep their previous values.
                    for (int iPos = 0; iPos < 5; ++iPos)
                    {
                        string line = stReader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        
                        switch (iPos)
                        {
                            case 0:
                                // Adresse1 is overwritten with its own first line, so after this
                                // call it no longer holds the full address.
                                tiersCommun.Adresse1 = line;
                                break;
                            case 1:
                                tiersCommun.Adresse2 = line;
                                break;
                            case 2:
                                tiersCommun.Adresse3 = line;
                                break;
                            case 3:
                                tiersCommun.Adresse4 = line;
                                break;
                            case 4:
                                tiersCommun.Adresse5 = line;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Contrôle de la validité du mail d'un tiers
        /// </summary>
        /// <param name="tiers">Tiers à controler</param>
        /// <returns>résultat du contrôle</returns>
        public static BusinessResult ControlerMail(TiersCommunOdyssey tiers)
        {
            //Argument null check
            Requires.NotNull(tiers, "tiers");

            BusinessResult brResultat = new BusinessResult();

            // Test de l'email
            if (StringHelperGc.IsNullOrEmptyWithTrim(tiers.Email))
            {
                // A recipient without e-mail is only a warning, so the export skips that recipient
                // and goes on.
                brResultat.Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Warning,
                                BusinessErrorResGestionCom.CampagneCommunication.EmailEmetteurObligatoire, tiers);
            }
            else
            {
                BusinessResult brTestFormatMailEmetteur;
                BusinessHelper.CheckEmail(tiers.Email, out brTestFormatMailEmetteur, BusinessViolationLevel.Error);
                if (brTestFormatMailEmetteur.HasViolations())
                {
                    brResultat.Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, BusinessViolationLevel.Warning,
                                              BusinessErrorResCommon.Coordonnees.FormatEmailNonValide, tiers);
                }
            }

            return brResultat;
        }

        /// <summary>
        /// Effectue les contrôles sur la volumétrie d'envoi associée à l'entreprise
        /// </summary>
        /// <param name="nbDestinataires">Le nombre de destinataires prêts à recevoir la campagne</param>
        /// <param name="nbreMailsRestant">Le nombre de mails restants possibles d'envoyer pour l'entreprise</param>
        /// <param name="nbreMailsMax">Le nombre de mails total pour l'entreprise</param>
        /// <returns>Un resultat vide s'il n'y a pas de problèmes ou un résultat renvoyant des erreurs métier en cas de problèmes</returns>
        public static BusinessResult ControlerVolumetrie(int nbDestinataires, int nbreMailsRestant, int nbreMailsMax)
        {
            //Créer le résultat métier
            BusinessResult brControleConfiguration = new BusinessResult();

            //Contrôle du nombre de mails disponibles
            if (nbDestinataires > 0 && nbDestinataires > nbreMailsRestant)
            {
                brControleConfiguration.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.NbreMailsRestantsInsuffisant,
                                      BusinessErrorResGestionCom.CampagneCommunication.NbreMailsRestantsInsuffisant, nbDestinataires, "(" + nbreMailsMax.ToString() + ")");
            }

            return brControleConfiguration;
        }

        /// <summary>
        /// Créer le nom du fichier de la liste des adresses pour la campagne communication
        /// </summary>
        /// <param name="nomCampagne">Le nom de la campagne communication</param>
        /// <returns>Le nom du fichier de la liste des adresses</returns>
        public static string CreerNomFichierListeAdresses(string nomCampagne)
        {
            //Nom de base du fichier
            string nomFichierListeTiers = GestionComCst.CampagneCommunication.NomFichierListeTiers;

            //S'il y a un nom de communiqué
            if (!StringHelperGc.IsNullOrEmptyWithTrim(nomCampagne))
            {
                //Ajouter le nom de la campagne sans ses caractères non alphanumériques
                nomFichierListeTiers += Regex.Replace(nomCampagne, "[^a-zA-Z0-9]", "");
            }

            //Ajout de l'extension du fichier
            nomFichierListeTiers += CommonCst.ExtensionFichier.FichierCSV;

            return nomFichierListeTiers;
        }

        /// <summary>
        /// Créer un mot de passe standard pour le mot de passe du compte odyssey 
        /// </summary>
        /// <returns>Mot de passe du compte Odyssey</returns>
        public static string CreerMdpCompteOdyssey()
        {
            string mdp = string.Empty;
            // One cryptographic generator is shared by all draws and disposed once the ten
            // characters are picked.
            using (RandomNumberGenerator generateur = new RNGCryptoServiceProvider())
            {
                // The password is always 10 characters in a fixed layout: 4 letters, then 4
                // digits, then 2 special characters. Repeat yields the same set 4 times and one
                // random character is taken from each copy.
                mdp += new string(Enumerable.Repeat(CommonCst.CARACTERES_LETTRES, 4).Select(str => str[TirerIndexAleatoire(generateur, str.Length)]).ToArray());
                mdp += new string(Enumerable.Repeat(CommonCst.CARACTERES_CHIFFRE, 4).Select(str => str[TirerIndexAleatoire(generateur, str.Length)]).ToArray());
                mdp += new string(Enumerable.Repeat(CommonCst.CARACTERES_SPECIFIQUES, 2).Select(str => str[TirerIndexAleatoire(generateur, str.Length)]).ToArray());
            }

            return mdp;
        }

        /// <summary>
        /// Tire un index aléatoire uniforme compris entre 0 (inclus) et la borne (exclue)
        /// </summary>
        /// <param name="generateur">Le générateur aléatoire cryptographique</param>
        /// <param name="borneMax">La borne supérieure exclue</param>
        /// <returns>L'index tiré</returns>
        private static int TirerIndexAleatoire(RandomNumberGenerator generateur, int borneMax)
        {
            // A zero or negative bound would make the modulo below divide by zero; index 0 is
            // returned instead, which still throws in the caller if the character set is empty.
            if (borneMax <= 0)
            {
                return 0;
            }

            byte[] octets = new byte[4];
            // Rejection sampling: limite is the largest multiple of borneMax not above
            // uint.MaxValue, so values at or beyond it are redrawn and the modulo stays uniform.
            // Example with borneMax = 10: uint.MaxValue % 10 = 5, so limite = 4294967290 and draws
            // 4294967290 to 4294967295 are discarded.
            uint limite = uint.MaxValue - (uint.MaxValue % (uint)borneMax);
            uint valeur;
            do
            {
                generateur.GetBytes(octets);
                valeur = BitConverter.ToUInt32(octets, 0);
            }
            while (valeur >= limite);

            // Since valeur < limite and limite is a multiple of borneMax, every result in
            // 0..borneMax-1 has the same number of source values.
            return (int)(valeur % (uint)borneMax);
        }

        /// <summary>
        /// Ajouter une erreur métier par défaut pour un appel webService Odyssey
        /// </summary>
        /// <param name="erreurOdyssey">L'erreur envoyé par le webService Odyssey</param>
        /// <returns>Le résultat métier contenant l'erreur</returns>
        public static BusinessResult AjouterErreurWebServiceOdyssey(ErreurOdyssey erreurOdyssey)
        {
            BusinessResult brInformationCompte = new BusinessResult();

            //S'il y a une erreur envoyé par le webService Odyssey
            if (erreurOdyssey != null)
            {
                //Ajout de l'erreur
                brInformationCompte.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.ErreurWebService, erreurOdyssey.Message);
            }

            return brInformationCompte;
        }

        /// <summary>
        /// Recupere le début d'une adresse mail avant le "@"
        /// </summary>
        /// <param name="adresseMail">L'adresse mail</param>
        /// <returns>Le debut de l'adresse mail avant le "@"</returns>
        private static string RecupererDebutAdresseMail(string adresseMail)
        {
            // Split always returns at least one element, so Any is true and the part before the
            // first "@" is returned; an address without "@" is returned whole. A null address
            // throws here.
            string[] adresseSplittee = adresseMail.Split('@');

            if(adresseSplittee.Any())
            {
                return adresseSplittee[0];
            }

            return string.Empty;
        }
    }
}
