using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Validations;
using Lanlavik.CFGIP.Common.Entities.Validations;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.GC.Rules;
using Lanlavik.ServiceModel;
using AssocRolesTiers = Lanlavik.GC.GestionCom.Tiers.GestionRolesTiersService;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Représente un représentant.
	/// </summary>
	public class RepresentantService : ServiceBase, IRepresentantService
	{
		public BusinessResult<IEnumerable<Representant>> ChargerRepresentantsAvecFiltre(TiersFiltre filtre)
		{
			var result = RepresentantDAL.ChargerRepresentantsAvecFiltre(filtre);
			if (!result.IsSuccess)
			{
				return result;
			}
			// The completion errors are merged into the loaded list's result, so a completion
			// failure turns the whole load into a failure while the value is still returned.
			result.Merge(CompleterInfosRepresentant(result.Value));
			return result;
		}

		public BusinessResult<IEnumerable<Representant>> ChargerRepresentantsSansFiltre()
		{
			// An empty filter is used to mean all representatives.
			return ChargerRepresentantsAvecFiltre(new TiersFiltre());
		}

		public BusinessResult<Representant> ChargerRepresentantParCode(string codeRepresentant)
		{
			var result = RepresentantDAL.ChargerRepresentantParCode(codeRepresentant);

			// A missing representative (a null value) is returned as-is, without completion.
			if (result.IsSuccess && result.Value != null)
			{
				var representants = new List<Representant>();
				representants.Add(result.Value);
				result.Merge(CompleterInfosRepresentant(representants));
			}

			return result;
		}

		public BusinessResult<Representant> ChargerRepresentantParId(Guid idRepresentant)
		{
			var result = RepresentantDAL.ChargerRepresentantParId(idRepresentant);

			if (result.IsSuccess && result.Value != null)
			{
				var representants = new List<Representant>();
				representants.Add(result.Value);
				result.Merge(CompleterInfosRepresentant(representants));
			}

			return result;
		}

		/// <summary>
		/// Loads each id separately and stops at the first failure. Unlike the other loaders, roles
		/// and contact details are not filled in.
		/// </summary>
		public BusinessResult<IEnumerable<Representant>> ChargerListeRepresentantsParId(IEnumerable<Guid> listeRepresentantId)
		{
			Lanlavik.Requires.NotNull(listeRepresentantId, nameof(listeRepresentantId));
			var result = new BusinessResult<IEnumerable<Representant>>();
			var representants = new List<Representant>();
			foreach (var idRepresentant in listeRepresentantId)
			{
				var resultRepresentant = RepresentantDAL.ChargerRepresentantParId(idRepresentant);
				result.Merge(resultRepresentant);
				if (!result.IsSuccess)
				{
					return result;
				}
				representants.Add(resultRepresentant.Value);
			}
			result.Value = representants;
			return result;
		}

		/// <summary>
		/// Fills in roles, identity, phones, e-mails and commission settings on each item, in
		/// place. It stops at the first failure, leaving the remaining items partly filled.
		/// </summary>
		private static BusinessResult CompleterInfosRepresentant(IEnumerable<Representant> listeRepresentant)
		{
			var result = new BusinessResult();

			// On assigne les rôles de tous les représentants trouvés.
			var assocRolesTiersService = new AssocRolesTiers();
			result.Merge(TiersRules.AssignerAutresRolesDesTiers(assocRolesTiersService.ObtenirRoles, listeRepresentant));

			if (!result.IsSuccess)
			{
				return result;
			}

			var personnePhysiqueService = new PersonnePhysiqueService();
			var entrepriseService = new EntrepriseService();
			var coordonneesService = new CoordonneesService();

			foreach (var representant in listeRepresentant)
			{
				// Détermination du type de dénomination.
				var resultPersonnePhysique = personnePhysiqueService.LirePersonnePhysique(representant.Id);
				result.Merge(resultPersonnePhysique);
				if (!result.IsSuccess)
				{
					return result;
				}
				representant.PersonnePhysique = resultPersonnePhysique.Value;

				// The company identity is read only when no natural-person row exists.
				if (representant.PersonnePhysique == null)
				{
					var resultEntreprise = entrepriseService.LireEntreprise(representant.Id);
					result.Merge(resultEntreprise);
					if (!result.IsSuccess)
					{
						return result;
					}
					representant.Entreprise = resultEntreprise.Value;
				}

				representant.TypeDenomination = TiersRules.MettreAjourTypeDenomination(representant.PersonnePhysique, representant.Entreprise);

				// On charge les téléphones du représentant.
				var telephones = coordonneesService.ChargerTelephonesParTiersId(representant.Id);
				result.Merge(telephones);
				if (!result.IsSuccess)
				{
					return result;
				}
				// Phones and e-mails are appended to the lists already on the object. Loading the
				// same instance twice would duplicate them.
				representant.Telephones.AddRange(telephones.Value);

				// On charge les emails du représentant.
				var emails = coordonneesService.ChargerEmailsParTiersId(representant.Id);
				result.Merge(emails);
				if (!result.IsSuccess)
				{
					return result;
				}
				representant.Emails.AddRange(emails.Value);

				// On charge les paramètres commissions du représentant.
				var paramCommi = RepresentantDAL.ChargerParametresCommission(representant.Id);
				result.Merge(paramCommi);
				// A failed commission load is the last step, so the loop continues. The error is
				// still carried in the result.
				if (result.IsSuccess)
				{
					representant.ParamCommi = paramCommi.Value;
				}
			}

			return result;
		}

		/// <summary>
		/// Sauvegarde des représentants pour la duplication de paramétrage, avec vérification pour éviter les doublons
		/// </summary>
		/// <param name="listeRepresentantsADupliquer">Liste des représentants à dupliquer</param>
		/// <returns>BusinessResult</returns>
		internal BusinessResult SauverListeRepresentantsPourDuplicationParametrage(List<Representant> listeRepresentantsADupliquer)
		{
			// Liste retournée par cette méthode
			var result = new BusinessResult();

			// Recherche des représentants déjà existants
			var resultTiersSansFiltre = ChargerRepresentantsSansFiltre();
			result.Merge(resultTiersSansFiltre);
			if (!result.IsSuccess)
			{
				return result;
			}

			// The full list of existing representatives is used to drop or recode the incoming
			// ones that collide with them.
			var listeRepresentantDejaExistants = resultTiersSansFiltre.Value.ToList();

			// Pour chaque représentant à dupliquer
			foreach (var representantADupliquer in DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeRepresentantsADupliquer, listeRepresentantDejaExistants))
			{
				// Recodifier le Code du représentant
				var resultCodeTiers = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(representantADupliquer.Code);
				result.Merge(resultCodeTiers);
				// A failed recode adds a save error naming the original code and skips only this
				// representative. The remaining ones are still processed.
				if (!resultCodeTiers.IsSuccess)
				{
					result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
						BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, representantADupliquer.Code);
					continue;
				}

				// An empty recode result means the existing code is kept.
				if (!resultCodeTiers.Value.IsNullOrEmpty())
				{
					representantADupliquer.Code = resultCodeTiers.Value;
				}

				// Sauvegarder le tiers
				var resultSauvegarde = SauverRepresentant(representantADupliquer, false, true);

				if (!resultSauvegarde.IsSuccess)
				{
					resultSauvegarde.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
						BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, representantADupliquer.Code);
				}

				result.Merge(resultSauvegarde);
				if (!resultSauvegarde.IsSuccess)
				{
					continue;
				}

				// Roles are recorded only for a representative that was saved.
				result.Merge(DuplicationParametragesService.EnregistrerRolesTiers(representantADupliquer, representantADupliquer.TypeDenomination));
			}

			return result;
		}

		/// <summary>
		/// Sauvegarde d’un représentant
		/// </summary>
		/// <param name="representant">Représentant à sauvegarder.</param>
		/// <param name="mettreAJourTauxClientsAssocies">True si on met à jour les tarifs des clients associés.</param>
		/// <param name="ignorerGestionCode">True si on doit ignorer la génération d’un code tiers.</param>
		/// <returns>Contient le code du représentant généré. Renvoie null s’il n’en a pas.</returns>
		public BusinessResult<string> SauverRepresentant(Representant representant, bool mettreAJourTauxClientsAssocies, bool ignorerGestionCode)
		{
			Lanlavik.Requires.NotNull(representant, nameof(representant));

			var result = new BusinessResult<string>();
			var res = RepresentantDAL.ExisteRepresentant(representant.Id);
			result.Merge(res);
			if (!result.IsSuccess)
			{
				return result;
			}

			// Every write below shares this session. If any step fails, the method returns before
			// Complete, so none of the writes are committed.
			using (var session = new GCDataAccessSession(result, typeof(RepresentantDAL)))
			{
				bool identiteReinitialisee = false;

				// Si le code tiers généré automatiquement n'existe pas déjà on le regénère
				// pour être sûr d'être le dernier sinon on entre en DA le Code saisi
				if (!res.Value && !ignorerGestionCode)
				{
					CFGIP.General.Tiers.Tiers tiers;

					// Pour récupérer le Code, on l’assigne à l’un de ses attributs en fonction du type de dénomination.
					if (representant.TypeDenomination == TypeDenomination.ePersonnePhysique)
					{
						tiers = representant.PersonnePhysique;
					}
					else
					{
						tiers = representant.Entreprise;
					}

					// The code is handled on the identity object chosen by the denomination type,
					// so that identity must be filled in. The returned code replaces the one
					// entered, and it also becomes the result value.
					var codeRepresentantPersonne = new TiersService().GererCode(representant.Code, tiers);

					result.Merge(codeRepresentantPersonne);
					if (!result.IsSuccess)
					{
						return result;
					}

					representant.Code = codeRepresentantPersonne.Value;
					result.Value = codeRepresentantPersonne.Value;
				}
				else
				{
					// Vérification des règles de gestion
					result.Merge(VerificationReglesGestionModificationRepresentant(representant));
					if (!result.IsSuccess)
					{
						return result;
					}

					// Mise à jour de l'identité du représentant si nécessaire
					var resultMiseAJourIdentiteRepresentant = EnregistrerRepresentantSuiteModificationDenomination(representant.Id, representant, res.Value);

					result.Merge(resultMiseAJourIdentiteRepresentant);
					if (!result.IsSuccess)
					{
						return result;
					}

					identiteReinitialisee = resultMiseAJourIdentiteRepresentant.Value;
				}

				// Sauvegarde des informations personnelles du représentant.
				if (!identiteReinitialisee)
				{
					if (representant.TypeDenomination == TypeDenomination.ePersonnePhysique)
					{
						// On ajoute la personne physique dans la table
						var resultPersonnePhysique = new PersonnePhysiqueService().EnregistrerPersonnePhysique(representant.PersonnePhysique);
						result.Merge(resultPersonnePhysique);
						if (!result.IsSuccess)
						{
							return result;
						}
					}
					else
					{
						// On ajoute l'entreprise dans la table
						var entrepriseService = new EntrepriseService();
						var resEnregEntreprise = entrepriseService.EnregistreEntreprise(representant.Entreprise);
						result.Merge(resEnregEntreprise);
						if (!result.IsSuccess)
						{
							return result;
						}
					}
				}

				// Sauvegarde des informations du représentant.
				result.Merge(RepresentantDAL.SauverRepresentant(representant));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Sauvegarde des paramètres commissions du représentant.
				result.Merge(RepresentantDAL.SauverParametresCommission(representant.ParamCommi, representant.Id));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Sauvegarde des informations de coordonnées du représentant.
				var coordonneesService = new CoordonneesService();

				// The contact details are stored under the coordinates of whichever identity
				// matches the denomination type. That identity, and its Coordonnees, must not be
				// null here.
				Guid idCoordonnee = representant.TypeDenomination == TypeDenomination.ePersonnePhysique ? representant.PersonnePhysique.Coordonnees.Id : representant.Entreprise.Coordonnees.Id;

				result.Merge(coordonneesService.SauverTelephones(representant.Telephones, idCoordonnee, representant.Id));
				if (!result.IsSuccess)
				{
					return result;
				}

				result.Merge(coordonneesService.SauverEmails(representant.Emails, idCoordonnee, representant.Id));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Mise à jour des tarifs associés si nécessaire.
				if (mettreAJourTauxClientsAssocies)
				{
					// Runs last, after the commission settings have been saved, and uses the same
					// rate (ParamCommi.Taux). Its error is merged, and an error prevents the
					// commit below.
					result.Merge(ClientService.MettreAJourTauxClientsAssociesARepresentant(representant.Id, representant.ParamCommi.Taux));
				}

				// Commit des modifications.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Procède aux modifications nécessaires sur le représentant en cas de changement de type de dénomination.
		/// </summary>
		/// <param name="representantId">Identifiant du représentant</param>
		/// <param name="representantASauver">Représentant à sauver</param>
		/// <param name="representantExiste">Présence de l'enregistrement du représentant en base</param> 
		/// <returns>Le résultat de la réinitialisation.</returns>
		private static BusinessResult<bool> EnregistrerRepresentantSuiteModificationDenomination(Guid representantId, Representant representantASauver, bool representantExiste)
		{
			BusinessResult<bool> result = new BusinessResult<bool>();

			// On ne peut pas changer le type de dénomination d'un représentant si ce dernier possède
			// l'un des rôles suivants :
			// * Représentant Fiscal + Transporteur en même temps que personne physique ;
			// * Collaborateur + Vendeur en même temps que personne morale.
			// Donc on vérifie que, sur le type de dénomination (que vient de mettre l'utilisateur en paramètre de cette méthode),
			// le représentant ne possède aucun rôle de plus que nécessaire.
			result.Merge(VerifierTypeDenominationCompatibleAvecRoles(representantASauver));

			// On met à jour les informations d'identité du représentant.
			if (representantExiste)
			{
				var entrepriseService = new EntrepriseService();

				// Obtention du type de dénomination du représentant dans le fichier.
				BusinessResult<Entreprise> resultPersonneMorale = entrepriseService.LireEntreprise(representantId);
				result.Merge(resultPersonneMorale);
				if (result.IsSuccess)
				{
					// A representative is taken as a legal entity when an Entreprise row is stored
					// for it. A transformation runs only when the stored kind differs from the
					// requested denomination type.
					if ((resultPersonneMorale.Value == default(object) && representantASauver.TypeDenomination != TypeDenomination.ePersonnePhysique)
						|| (resultPersonneMorale.Value != default(object) && representantASauver.TypeDenomination == TypeDenomination.ePersonnePhysique))
					{
						TransformationTiersService transformationTiersService = new TransformationTiersService();

						if (resultPersonneMorale.Value == default(object))
						{
							result.Merge(transformationTiersService.TransformePersonnePhysiqueEnEntreprise(representantASauver.Entreprise));
						}
						else
						{
							result.Merge(transformationTiersService.TransformeEntrepriseEnPersonnePhysique(representantASauver.PersonnePhysique));
						}

						// Traitement réussi.
						result.Value = true;
					}
				}
			}

			return result;
		}


		public static BusinessResult VerifierTypeDenominationCompatibleAvecRoles(Representant representant)
		{
			BusinessResult result = new BusinessResult();

			var roles = representant.GestionRolesTiers;
			bool estRepresentantFiscalOuTransporteur = roles.EstRepresentantFiscal || roles.EstTransporteur;
			bool estCollaborateurOuVendeur = roles.EstCollaborateur || roles.EstVendeur;

			bool estPersonnePhysique = representant.TypeDenomination == TypeDenomination.ePersonnePhysique;
			bool estPersonneMorale = representant.TypeDenomination == TypeDenomination.eEntreprise || representant.TypeDenomination == TypeDenomination.eAssociation;

			// S’il n’y a aucun rôle à vérifier, il n’est pas nécessaire de continuer.
			if (!(roles.EstClient || roles.EstCollaborateur || roles.EstDepot || roles.EstFournisseur || roles.EstRepresentantFiscal || roles.EstTransporteur || roles.EstVendeur) 
				&& (!((estPersonnePhysique && estRepresentantFiscalOuTransporteur) || (estPersonneMorale && estCollaborateurOuVendeur))))
			{
				return result;
			}

			// Représentant Fiscal ou Transporteur pour une personne physique, Collaborateur ou Vendeur pour une personne morale : erreur.
			if (!((estPersonnePhysique && estRepresentantFiscalOuTransporteur) || (estPersonneMorale && estCollaborateurOuVendeur)))
			{
				return result;
			}

			result.AddError<TypeDenomination>(() => representant.TypeDenomination, BusinessErrorKindsGestionCom.Representant.ChangementIncompatibleAvecRoles,
				BusinessErrorResGestionCom.Representant.ChangementIncompatibleAvecRoles, representant.Code);

			return result;
		}
		
		private static BusinessResult VerificationReglesGestionModificationRepresentant(Representant representant)
		{
			var result = new BusinessResult();
			// The family and client usage rules are checked only when the representative is being
			// marked unusable.
			if (representant.Inutilisable)
			{
				// RG 1 : le représentant ne doit pas être utilisé dans une fiche famille tiers
				BusinessResult<string> resultCodeFamilleTiers = RepresentantDAL.ObtenirCodeFamilleTiersAssociee(representant.Id);
				result.Merge(resultCodeFamilleTiers);
				if (!result.IsSuccess)
				{
					return result;
				}

				// Any non-blank family code blocks the save, and that code is quoted in the error.
				if (!string.IsNullOrWhiteSpace(resultCodeFamilleTiers.Value))
				{
					result.AddError(BusinessErrorKindsGestionCom.Representant.RepresentantUtiliseParFamilleTiers,
						BusinessErrorResGestionCom.Representant.RepresentantUtiliseParFamilleTiers, resultCodeFamilleTiers.Value);
					return result;
				}

				// RG 2 : le représentant ne doit pas être associé à un client
				BusinessResult<string> resultAssociationClient = RepresentantDAL.ObtenirCodeClientAssocie(representant.Id);
				result.Merge(resultAssociationClient);
				if (result.IsSuccess && !string.IsNullOrWhiteSpace(resultAssociationClient.Value))
				{
					result.AddError(BusinessErrorKindsGestionCom.Representant.RepresentantAffecteAClient,
						BusinessErrorResGestionCom.Representant.RepresentantAffecteAClient, resultAssociationClient.Value);
				}
			}
			return result;
		}

		/// <summary>
		/// possedeAutreRole keeps the shared contact and identity rows when the party still holds
		/// another role. typeDenomination decides which identity row is deleted.
		/// </summary>
		public BusinessResult SupprimerRepresentant(Guid representantId, bool possedeAutreRole, TypeDenomination typeDenomination)
		{
			var result = new BusinessResult();

			using (var session = new GCDataAccessSession(result, typeof(RepresentantDAL)))
			{
				// Suppression du commentaire.
				result.Merge(RepresentantDAL.SupprimerCommentaireRepresentant(representantId));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Suppression des paramètres commissions.
				result.Merge(RepresentantDAL.SupprimerParametresCommission(representantId));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Suppression du représentant.
				result.Merge(RepresentantDAL.SupprimerRepresentant(representantId));
				if (!result.IsSuccess)
				{
					return result;
				}

				// Suppression des informations de coordonnées du représentant.
				if (!possedeAutreRole)
				{
					var coordonneesService = new CoordonneesService();

					result.Merge(coordonneesService.SupprimerEmailsParTiersId(representantId));
					if (!result.IsSuccess)
					{
						return result;
					}

					result.Merge(coordonneesService.SupprimerTelephonesParTiersId(representantId));
					if (!result.IsSuccess)
					{
						return result;
					}

					// Suppression des informations personnelles du représentant
					if (typeDenomination == TypeDenomination.ePersonnePhysique)
					{
						result.Merge(new PersonnePhysiqueService().SupprimerPersonnePhysique(representantId, null));
					}
					else
					{
						result.Merge(new EntrepriseService().SupprimeEntreprise(representantId, null, CFGIP.Common.Application.IsaPremium));
					}
				}

				// Commit des modifications.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}
	}
}
