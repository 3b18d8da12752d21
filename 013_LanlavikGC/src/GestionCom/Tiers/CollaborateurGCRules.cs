using System;
using Lanlavik;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Constantes;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.AutresEntites;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Classe de gestion des règles métier associées à la classe Collaborateur.
	/// </summary>
	public static class CollaborateurGCRules
	{
		#region Methodes publiques
		
		#region Initialisation
		/// <summary>
		///  Initialise le membre
		/// </summary>
		/// <param name="collaborateur">le collaborateur</param>
		public static void Initialiser(CollaborateurGC collaborateur) 
		{
			// The order matters: the Id is taken from the physical person only after that person
			// has been initialised.
			TiersRules.Initialiser<CollaborateurGC>(collaborateur);
			collaborateur.GestionRolesTiers.EstCollaborateur = true;
			collaborateur.DroitSaisie = CommonCst.DroitSaisieCollaborateurEnum.Magasin;
			collaborateur.PersonnePhysique = new PersonnePhysique();
			PersonnePhysiqueRules.Initialiser(collaborateur.PersonnePhysique);
			collaborateur.Id = collaborateur.PersonnePhysique.Id;
		}
		
		#endregion
		#endregion
		
		#region methodes Transformation
		
		/// <summary>
		/// retourne un collaborateur vu par le CFGIP à partir d'un collaborateur vu par GC 
		/// </summary>
		/// <param name="collaborateur">le collaborateur vu par GC</param>
		/// <returns>le collaborateur vu par l'infrastructure du CFGIP</returns>
		public static CFGIP.General.Tiers.Collaborateur DonnerCollaborateurCFGIPParCollaborateurGC(CollaborateurGC collaborateur) 
		{
			CFGIP.General.Tiers.Collaborateur collaborateurCFGIP = new CFGIP.General.Tiers.Collaborateur{
				Code = collaborateur.Code,
				Password = collaborateur.MotDePasse
			};
			// Collaborateur is cast to PersonnePhysique so the shared completion method can fill
			// in the person's data.
			CollaborateurRules.CompleterCollaborateurAvecPersonnePhysique((PersonnePhysique)collaborateurCFGIP,collaborateur.PersonnePhysique);
			
			return collaborateurCFGIP;
		}

		#endregion

		#region méthodes publiques complémentaires collaborateur
	
		/// <summary>
		/// Méthode pour récupérer le (Code + Prenom + Nom).
		/// </summary>
		/// <param name="collaborateur">le collaborateur dont on veut récupérer les informations</param>
		/// <returns>le collaborateur formatté.</returns>
		public static string DonnerCodePrenomNom(CollaborateurGC collaborateur)
		{
			string code = collaborateur.Code;
			
			// The " - " separator is added when the first name is empty or a usual name is set.
			// Example: code A1, first name Marie, usual name Durand gives "A1 - Marie Durand".
			if(String.IsNullOrWhiteSpace(collaborateur.PersonnePhysique.Prenom) || !String.IsNullOrWhiteSpace(collaborateur.PersonnePhysique.Description.NomUsage)) {
				code += " - ";
			}
	
			if(!String.IsNullOrWhiteSpace(collaborateur.PersonnePhysique.Prenom)) {
				code = code + collaborateur.PersonnePhysique.Prenom + " ";
			}
	
			code+= collaborateur.PersonnePhysique.Description.NomUsage; 
			
			return code;
		}
		
		/// <summary>
		/// Contrôler les modifications sur un Utilisateur Admin: pouvoir être rendu (in)utilisable (individuellement ou par Code/Privilège) et rendu (in)visible
		/// </summary>
		/// <param name="estAdmin">Est un collaborateur admin d'un domaine (droit admin d'application)</param>
		/// <param name="estUtilisateurApplication">Est un utilisateur application (GC ou CO)</param>
		/// <param name="estUtilisateurGC">Est un utilisateur GC</param>
		/// <param name="renduInutilisable">Est devenu inutilisable (edité)</param>
		/// <param name="renduNonVisible">Est devenu non visible (edité)</param>
		/// <param name="renduInutilisableParCode">Si un privilège a été modifié: est devenu variablement inutilisable</param>
		public static BusinessResult ControlerModificationCollaborateurAdmin(bool estAdmin, bool estUtilisateurApplication, bool estUtilisateurGC, 
		                                                                     bool renduInutilisable, bool renduNonVisible, bool renduInutilisableParCode)
		{
			BusinessResult validationLanlavik = new BusinessResult();
			// Applies only to domain administrators; anyone else passes without error.
			if (!estAdmin) return validationLanlavik;
			
			// Only one error is reported: being made unusable or hidden takes precedence over the
			// rule that an administrator must be a GC application user.
			if (renduInutilisable || renduInutilisableParCode || renduNonVisible) {
				validationLanlavik.AddError(BusinessErrorKindsGestionCom.Collaborateur.AdministrateurDomaineNonInutilisableOuInvisible,
				                          BusinessErrorResGestionCom.Collaborateur.AdministrateurDomaineNonInutilisableOuInvisible);
			} else if (!estUtilisateurApplication || !estUtilisateurGC) {
				validationLanlavik.AddError(BusinessErrorKindsGestionCom.Collaborateur.CollaborateurAdminDoitEtreUtilisateur,
				                          BusinessErrorResGestionCom.Collaborateur.CollaborateurAdminDoitEtreUtilisateur);
			}
			return validationLanlavik;
		}
		
		/// <summary>
		/// Contrôler les modifications sur un Utilisateur CO (Compta Online): il doit toujours y avoir au moins 1 utilisateur CO si licence active,
		/// et l'utilisateur CO courant (i.e. celui qui est connecté) ne pourrait pas être rendu inutilisable (au cas où il reste au moins 1 autre utilisateur CO)
		/// </summary>
		/// <param name="estLicenceComptaActive">La licence CO est active</param>
		/// <param name="existeAuMoinsUnAutreUtilisateurCO">Existe au moins un autre utilisateur CO</param>
		/// <param name="estUtilisateurCourantCompta">Est un utilisateur CO</param>
		/// <param name="renduInutilisable">Est devenu inutilisable</param>
		/// <param name="renduInutilisableParCode">Si un privilège a été modifié: est devenu variablement inutilisable</param>
		public static BusinessResult ControlerModificationUtilisateurCO(bool estLicenceComptaActive, bool existeAuMoinsUnAutreUtilisateurCO, bool estUtilisateurCourantCompta, 
		                                                                bool renduInutilisable, bool renduInutilisableParCode)
		{
			BusinessResult validation = new BusinessResult();
			// The rule applies only with an active accounting licence when no other accounting
			// user is left; otherwise nothing is checked.
			if (!estLicenceComptaActive || existeAuMoinsUnAutreUtilisateurCO) return validation;
			
			// If the edited user is not an accounting user, the last accounting user would be
			// lost, so the change is refused.
			if (!estUtilisateurCourantCompta) {
				validation.AddError(BusinessErrorKindsGestionCom.Collaborateur.AuMoinsUnUtilisateurCO,
					                          BusinessErrorResGestionCom.Collaborateur.AuMoinsUnUtilisateurCO);
			} else if (renduInutilisable || renduInutilisableParCode) {
				validation.AddError(BusinessErrorKindsGestionCom.Collaborateur.ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO,
					                          BusinessErrorResGestionCom.Collaborateur.ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO);
			}
			return validation;
		}

		#endregion
	}
}
