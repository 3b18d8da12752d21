/*
 * Groups the keys of localized error messages into nested static classes, one class per business
 * area. Each field holds only the dotted string that names a message in a resource set. Most keys
 * follow the shape GestionCom.<area>.Erreur.<group>.<name>, where area is Tiers, GRC, Compta,
 * Stock or Divers. A few groups leave out the Erreur segment or use a group segment that differs
 * from their class name. No class has methods or mutable state, so no call order matters. The only
 * ordering rule is C# static initialization, which runs each class's field initializers in textual
 * order before the class is first used.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
	public static partial class BusinessErrorResGestionCom
	{

		#region TableauDeBordGRC

		/// <summary>
		/// Keys here sit under the group segment TableauBordPlanning in the GRC area, not under the
		/// class name, so a search of the resource set for TableauDeBordGRC finds none of them.
		/// </summary>
		public static class TableauDeBordGRC
		{
			/// <summary>
			/// Every field in these classes is static readonly rather than const, so callers in
			/// other assemblies read the string at run time and pick up an edited key without being
			/// recompiled; turning a field into const would copy its value into each caller at
			/// compile time.
			/// </summary>
			public static readonly string ModificationSansRelationSelectionnee = @"GestionCom.GRC.Erreur.TableauBordPlanning.ModificationSansRelationSelectionne";
			public static readonly string ModificationAvecPlusieursRelationsSelectionnees = @"GestionCom.GRC.Erreur.TableauBordPlanning.ModificationAvecPlusieursRelationsSelectionne";
			public static readonly string ActionNecessitantAuMoinsUneRelationSelectionnee = @"GestionCom.GRC.Erreur.TableauBordPlanning.ActionNecessitantAuMoinsUneRelationSelectionnee";
			public static readonly string ConsultationTiersAvecPlusieursRelationsSelectionnees = @"GestionCom.GRC.Erreur.TableauBordPlanning.ConsultationTiersAvecPlusieursRelationsSelectionnees";
		}


		#endregion

		#region SaisieVendeurs

		/// <summary>
		/// Keys are grouped under SaisieVendeurs in the Tiers area while the class is named
		/// Vendeur; the only link between a field and its message is the literal string, so
		/// renaming the field leaves the key unchanged.
		/// </summary>
		public static class Vendeur
		{
			/// <summary>
			/// The two VendeurSurTicketEnAttente keys differ only in their last word (Inutilisable
			/// versus Visible), giving each of the two settings its own message.
			/// </summary>
			public static readonly string VendeurSurTicketEnAttenteNonInutilisable = @"GestionCom.Tiers.Erreur.SaisieVendeurs.VendeurSurTicketEnAttenteNonInutilisable";
			public static readonly string VendeurSurTicketEnAttenteNonVisible = @"GestionCom.Tiers.Erreur.SaisieVendeurs.VendeurSurTicketEnAttenteNonVisible";
			public static readonly string NomVendeurObligatoire = @"GestionCom.Tiers.Erreur.SaisieVendeurs.NomVendeurObligatoire";
		}

		#endregion

		#region SaisieCollaborateurs

		public static class Collaborateur
		{
			/// <summary>
			/// This has the same field name as ClientFournisseur.NomObligatoire but resolves to a
			/// different key, so code must qualify the name with the nested class to get the
			/// intended message.
			/// </summary>
			public static readonly string NomObligatoire											= @"GestionCom.Tiers.Erreur.Collaborateur.NomObligatoire";
			public static readonly string PossedeTravail											= @"GestionCom.Tiers.Erreur.Collaborateur.PossedeTravail";
			public static readonly string PossedeRDV												= @"GestionCom.Tiers.Erreur.Collaborateur.PossedeRDV";
			/// <summary>
			/// Both Avertissement keys still sit under the Erreur segment, so the resource path
			/// does not separate these warnings from the errors around them.
			/// </summary>
			public static readonly string AvertissementCollabRenduInutilisableEstAussiVendeur		= @"GestionCom.Tiers.Erreur.Collaborateur.AvertissementCollabRenduInutilisableEstAussiVendeur";
			public static readonly string AvertissementCollabRenduUtilisableEtaitAussiVendeur		= @"GestionCom.Tiers.Erreur.Collaborateur.AvertissementCollabRenduUtilisableEtaitAussiVendeur";
			/// <summary>
			/// PossedeTravail and PossedeRDV each have a counterpart ending in RendreInutilisable,
			/// which gives the same condition its own key when it is raised while the collaborator
			/// is being made unusable.
			/// </summary>
			public static readonly string PossedeTravauxRendreInutilisable							= @"GestionCom.Tiers.Erreur.Collaborateur.PossedeTravauxRendreInutilisable";
			public static readonly string PossedeRDVRendreInutilisable								= @"GestionCom.Tiers.Erreur.Collaborateur.PossedeRDVRendreInutilisable";
			public static readonly string AtteintNombreMaxUtilisateurs								= @"GestionCom.Tiers.Erreur.Collaborateur.AtteintNombreMaxUtilisateurs";
			/// <summary>
			/// The administrator keys come in variants for making unusable or invisible, for
			/// deleting, and for deleting when a code is present; that last one uses a different
			/// path.
			/// </summary>
			public static readonly string AdministrateurDomaineNonInutilisableOuInvisible			= @"GestionCom.Tiers.Erreur.Collaborateur.AdministrateurDomaineNonInutilisableOuInvisible";
			public static readonly string AdministrateurDomaineNonSupprimible						= @"GestionCom.Tiers.Erreur.Collaborateur.AdministrateurDomaineNonSupprimible";
			public static readonly string CollaborateurEstAdministrateurDroits						= @"GestionCom.Tiers.Erreur.Collaborateur.CollaborateurEstAdministrateurDroits";
			/// <summary>
			/// Unlike the rest of this class, this key lives under
			/// GestionVolumetrieMaxUtilisateursForm and has no Erreur segment, so a search by the
			/// Collaborateur group prefix will not return it.
			/// </summary>
			public static readonly string AdministrateurDomaineAvecCodeNonSupprimible				= @"GestionCom.Tiers.GestionVolumetrieMaxUtilisateursForm.AdministrateurDomaineAvecCodeNonSupprimible";
			public static readonly string CollaborateurAdminDoitEtreUtilisateur						= @"GestionCom.Tiers.Erreur.Collaborateur.CollaborateurAdminDoitEtreUtilisateur";
			public static readonly string AuMoinsUnUtilisateurAvecGestionDroits						= @"GestionCom.Tiers.Erreur.Collaborateur.AuMoinsUnUtilisateurAvecGestionDroits";
			public static readonly string GCObligatoirePourCollaborateurConnecte					= @"GestionCom.Tiers.Erreur.Collaborateur.GCobligatoirePourCollaborateurConnecte";
			/// <summary>
			/// The last three keys each state a rule that at least one application or user must
			/// remain, and one of them covers the attempt to make the last such user unusable.
			/// </summary>
			public static readonly string AuMoinsUneApplicationCochee                               = @"GestionCom.Tiers.Erreur.Collaborateur.AuMoinsUneApplicationCochee";
            public static readonly string AuMoinsUnUtilisateurCO                                    = @"GestionCom.Tiers.Erreur.Collaborateur.AuMoinsUnUtilisateurCO";
            public static readonly string ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO        = @"GestionCom.Tiers.Erreur.Collaborateur.ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO";
        }

		#endregion

		#region Saisie Représentants Fiscaux

		/// <summary>
		/// Keys use the group SaisieRepresentantsFiscaux in the Tiers area rather than the class
		/// name RepresentantFiscal.
		/// </summary>
		public static class RepresentantFiscal
		{
			public static readonly string NomRepresentantFiscalObligatoire							= @"GestionCom.Tiers.Erreur.SaisieRepresentantsFiscaux.NomRepresentantFiscalObligatoire";
			public static readonly string DenominationObligatoire									= @"GestionCom.Tiers.Erreur.SaisieRepresentantsFiscaux.DenominationObligatoire";
			public static readonly string FormeJuridiqueObligatoire									= @"GestionCom.Tiers.Erreur.SaisieRepresentantsFiscaux.FormeJuridiqueObligatoire";
		}
		#endregion

		#region Matrice Client-Fournisseur

		/// <summary>
		/// This is the largest group, with 49 keys for client and supplier records, all under
		/// GestionCom.Tiers.Erreur.ClientFournisseur.
		/// </summary>
		public static class ClientFournisseur
		{
			/// <summary>
			/// The required-field keys end in Obligatoire, and for these the final key segment
			/// repeats the field name exactly.
			/// </summary>
			public static readonly string CodeObligatoire                   = @"GestionCom.Tiers.Erreur.ClientFournisseur.CodeObligatoire";
			public static readonly string FamilleObligatoire				= @"GestionCom.Tiers.Erreur.ClientFournisseur.FamilleObligatoire";
			public static readonly string NomObligatoire					= @"GestionCom.Tiers.Erreur.ClientFournisseur.NomObligatoire";
			public static readonly string DenominationeObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.DenominationeObligatoire";
			public static readonly string PaysObligatoire					= @"GestionCom.Tiers.Erreur.ClientFournisseur.PaysObligatoire";
			public static readonly string FacturationObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.FacturationObligatoire";
			public static readonly string PaysTaxationObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.PaysTaxationObligatoire";
			public static readonly string SituationTvaObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.SituationTvaObligatoire";
			public static readonly string CompteCentralisateurObligatoire	= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteCentralisateurObligatoire";
			public static readonly string CompteComptableObligatoire		= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteComptableObligatoire";
			/// <summary>
			/// Several keys check how a record's accounting account relates to its centralizing
			/// account, its family or the range allowed for the tiers; each case has its own
			/// message.
			/// </summary>
			public static readonly string FamilleInexistantePourCreationCompte = @"GestionCom.Tiers.Erreur.ClientFournisseur.FamilleInexistantePourCreationCompte";
			public static readonly string CompteComptableDifferentCompteCentralisateur = @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteComptableDifferentCompteCentralisateur";
			public static readonly string CompteCentralisateurAvecLettre   = @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteCentralisateurAvecLettre";
			public static readonly string RadicauxComptes                   = @"GestionCom.Tiers.Erreur.ClientFournisseur.RadicauxComptes";
			/// <summary>
			/// SiretA14Caracteres and SiretNonValide are separate keys, so a caller can report the
			/// length rule apart from the general validity message.
			/// </summary>
			public static readonly string SiretA14Caracteres					= @"GestionCom.Tiers.Erreur.ClientFournisseur.SiretA14Caracteres";
			public static readonly string SiretNonValide					= @"GestionCom.Tiers.Erreur.ClientFournisseur.SiretNonValide";
			public static readonly string CompteComptableIntervalleTiers	= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteComptableIntervalleTiers";
			public static readonly string CompteCentralisateurInterdit		= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteCentralisateurInterdit";
			/// <summary>
			/// The field is CompteDejaUtilise but the key ends in CompteComptableUtilise; the
			/// message is found by that string, not by the field name.
			/// </summary>
			public static readonly string CompteDejaUtilise					= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteComptableUtilise";
			public static readonly string CompteComptableDifferentCompteCentralisateurPrimeur	= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur";
			/// <summary>
			/// There are three GLN keys, one each for livraison, commande and facturation, so each
			/// can be reported on its own.
			/// </summary>
			public static readonly string GLNLivraisonObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.GLNLivraisonObligatoire";
			public static readonly string GLNCommandeObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.GLNCommandeObligatoire";
			public static readonly string GLNFacturationObligatoire			= @"GestionCom.Tiers.Erreur.ClientFournisseur.GLNFacturationObligatoire";
			public static readonly string EntrepriseObligatoire				= @"GestionCom.Tiers.Erreur.ClientFournisseur.EntrepriseObligatoire";
			public static readonly string MandatObligatoire					= @"GestionCom.Tiers.Erreur.ClientFournisseur.MandatObligatoire";
            /// <summary>
            /// Mandat and RUM keys come in modification and suppression pairs, plus a separate key
            /// for modifying a mandate that already has payments.
            /// </summary>
            public static readonly string SuppressionMandatImpossible       = @"GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionMandatImpossible";
            public static readonly string ModificationMandatImpossible      = @"GestionCom.Tiers.Erreur.ClientFournisseur.ModificationMandatImpossible";
            /// <summary>
            /// Representant also declares ChangementIncompatibleAvecRoles with its own key under
            /// the Representant group; the two fields carry different strings and cannot replace
            /// each other.
            /// </summary>
            public static readonly string ChangementIncompatibleAvecRoles	= @"GestionCom.Tiers.Erreur.ClientFournisseur.ChangementIncompatibleAvecRoles";
            public static readonly string ModificationRUMImpossible			= @"GestionCom.Tiers.Erreur.ClientFournisseur.ModificationRUMImpossible";
			public static readonly string SuppressionRUMImpossible			= @"GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionRUMImpossible";
            public static readonly string ModificationMandatAvecReglementImpossible = @"GestionCom.Tiers.Erreur.ClientFournisseur.ModificationMandatAvecReglementImpossible";
			public static readonly string SuppressionCompteImpossible		= @"GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionCompteImpossible";
			public static readonly string ModificationCompteUtilise			= @"GestionCom.Tiers.Erreur.ClientFournisseur.ModificationCompteUtilise";
			public static readonly string CompteParDefautObligatoire		= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteParDefautObligatoire";
			public static readonly string ChangementDenominationInterdit	= @"GestionCom.Tiers.Erreur.ClientFournisseur.ChangementDenominationInterdit";
			/// <summary>
			/// CompteMouvemente maps to the key ChangementCompteMouvementInterdit, while the next
			/// field, CompteDejaMouvemente, keeps matching names; these are two distinct resource
			/// entries.
			/// </summary>
			public static readonly string CompteMouvemente					= @"GestionCom.Tiers.Erreur.ClientFournisseur.ChangementCompteMouvementInterdit";
			public static readonly string CompteDejaMouvemente				= @"GestionCom.Tiers.Erreur.ClientFournisseur.CompteDejaMouvemente";
			/// <summary>
			/// The EstTravaux… and EstCourrierMailingOuvert keys share one naming pattern ending in
			/// Ouvert, and CampagneCommunication.EstCampagneCommunicationOuvert follows it in the
			/// GRC area.
			/// </summary>
			public static readonly string EstTravauxClientOuvert			= @"GestionCom.Tiers.Erreur.ClientFournisseur.EstTravauxClientOuvert";
			public static readonly string EstTravauxFournisseurOuvert		= @"GestionCom.Tiers.Erreur.ClientFournisseur.EstTravauxFournisseurOuvert";
			public static readonly string EstTravauxRelationsClientOuvert	= @"GestionCom.Tiers.Erreur.ClientFournisseur.EstTravauxRelationsClientOuvert";
			public static readonly string EstTravauxRelationsFournisseurOuvert = @"GestionCom.Tiers.Erreur.ClientFournisseur.EstTravauxRelationsFournisseurOuvert";
			public static readonly string EstCourrierMailingOuvert			= @"GestionCom.Tiers.Erreur.ClientFournisseur.EstCourrierMailingOuvert";
			public static readonly string AutoLiquidationImpossible			= @"GestionCom.Tiers.Erreur.ClientFournisseur.AutoLiquidationImpossible";
			public static readonly string DateSignatureObligatoire          = @"GestionCom.Tiers.Erreur.ClientFournisseur.DateSignatureObligatoire";
			public static readonly string NumeroRumObligatoire              = @"GestionCom.Tiers.Erreur.ClientFournisseur.NumeroRumObligatoire";
			/// <summary>
			/// CodeExistantEnCompta is a separate key from CompteDejaUtilise, so a code clash and
			/// an account clash can show different wording.
			/// </summary>
			public static readonly string CodeExistantEnCompta				= @"GestionCom.Tiers.Erreur.ClientFournisseur.CodeExistantEnCompta";
            public static readonly string DelaiReglementNonValide           = @"GestionCom.Tiers.Erreur.ClientFournisseur.DelaiReglementNonValide";
            public static readonly string PaysInexistant                    = @"GestionCom.Tiers.Erreur.ClientFournisseur.PaysInexistant";
            public static readonly string FormeNonAutorise                  = @"GestionCom.Tiers.Erreur.ClientFournisseur.FormeNonAutorise";
        }

		#endregion


		#region ParamGenCompta

		/// <summary>
		/// Liste des codes d'erreurs pour les message de ParamGenCompta.xls
		/// </summary>
		public static class ParamGenCompta
		{
			/// <summary>
			/// Kept as a const, so each concatenation below is a compile-time constant. The
			/// trailing dot supplies the separator: this prefix plus "RadicalLongueur" gives
			/// GestionCom.Compta.Erreur.ParamGenCompta.RadicalLongueur. If it became a static
			/// readonly field placed below its users, textual initialization order would
			/// concatenate null and the keys would lose their prefix. ListeParamComptable also has
			/// a CompteHorsTiersCentralisateur field, but its key uses the ListeParamCompta group,
			/// so the two are different messages.
			/// </summary>
			private const string _resourceContext = @"GestionCom.Compta.Erreur.ParamGenCompta.";

			/// <summary>
			/// Contexte de ressource pour l'onglet ParamGenCompta
			/// </summary>
			public static readonly string ResourceContext = _resourceContext;

			/// <summary>
			/// Radical du compte comptable est hors intervalle de liaison du tiers.
			/// </summary>
			public static readonly string RadicalHorsIntervalle = _resourceContext + @"RadicalHorsIntervalle";

			/// <summary>
			/// Compte comptable est hors intervalle de liaison du tiers.
			/// </summary>
			public static readonly string CompteHorsIntervalle = _resourceContext + @"CompteHorsIntervalle";

			/// <summary>
			/// Le radical doit être de la même longueur que le tiers
			/// </summary>
			public static readonly string RadicalLongueur = _resourceContext + @"RadicalLongueur";

			/// <summary>
			/// Le compte est hors du tiers centralisateur.
			/// </summary>
			public static readonly string CompteHorsTiersCentralisateur = _resourceContext + @"CompteHorsTiersCentralisateur";

			/// <summary>
			/// Auto liquidation de TVA bloquée au niveau de la banque avec ResV31.
			/// </summary>
			public static readonly string AutoliquidationTVABloque = _resourceContext + @"AutoliquidationTVABloque";

		}
		#endregion

		#region ListeParamComptable

		/// <summary>
		/// Liste des codes d'erreurs pour les message de ListeParamCompta.cs
		/// </summary>
		public static class ListeParamComptable
		{

			/// <summary>
			/// Le  code du Journal est inexistant.
			/// </summary>
			public static readonly string JournalInexistant = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalInexistant";

			/// <summary>
			/// Le  code du Compte est inexistant.
			/// </summary>
			public static readonly string CompteInexistant = @"GestionCom.Compta.Erreur.ListeParamCompta.CompteInexistant";

			/// <summary>
			/// Le code de la TVA est inexistant.
			/// </summary>
			public static readonly string TvaInexistant = @"GestionCom.compta.Erreur.ListeParamCompta.TvaInexistant";

			/// <summary>
			/// Le code de l' Activité Comptable est inexistant.
			/// </summary>
			public static readonly string ActiviteInexistant = @"GestionCom.Compta.Erreur.ListeParamCompta.ActiviteInexistant";

			/// <summary>
			/// la licence ISACOMPTA de type Compte n'est pas activée
			/// </summary>
			public static readonly string CompteLicenceIsaComptaNonActivee = @"GestionCom.Compta.Erreur.ListeParamCompta.CompteLicenceIsaComptaNonActivee";

			/// <summary>
			/// la licence ISACOMPTA de type Journal n'est pas activée
			/// </summary>
			public static readonly string JournalLicenceIsaComptaNonActivee = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalLicenceIsaComptaNonActivee";

			/// <summary>
			/// la licence ISACOMPTA de type TVA n'est pas activée
			/// </summary>
			public static readonly string TvaLicenceIsaComptaNonActivee = @"GestionCom.Compta.Erreur.ListeParamCompta.TvaLicenceIsaComptaNonActivee";

			/// <summary>
			/// la licence ISACOMPTA de type Activité Comptable n'est pas activée
			/// </summary>
			public static readonly string ActiviteLicenceIsaComptaNonActivee = @"GestionCom.Compta.Erreur.ListeParamCompta.ActiviteLicenceIsaComptaNonActivee";

			/// <summary>
			/// Le radical du compte comptable est hors intervalle de liaison du tiers.
			/// </summary>
			public static readonly string RadicalIntervalleTiers = @"GestionCom.Compta.Erreur.ListeParamCompta.RadicalIntervalleTiers";

			/// <summary>
			/// Le code du journal est obligatoire.
			/// </summary>
			public static readonly string JournalObligatoire = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalObligatoire";

			/// <summary>
			/// Le code du journal n'est pas de type Opération Diverse.
			/// </summary>
			public static readonly string JournalNonTypeOD = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalNonTypeOD";

			/// <summary>
			/// Le code du journal n'est pas de type Achat.
			/// </summary>
			public static readonly string JournalNonTypeAchat = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalNonTypeAchat";

			/// <summary>
			/// Le code du journal n'est pas de type Vente (Avoir).
			/// </summary>
			public static readonly string JournalNonTypeVente = @"GestionCom.Compta.Erreur.ListeParamCompta.JournalNonTypeVente";

			/// <summary>
			/// Le compte est hors du tiers centralisateur.
			/// </summary>
			public static readonly string CompteHorsTiersCentralisateur = "GestionCom.Compta.Erreur.ListeParamCompta.CompteHorsTiersCentralisateur";

		}
		#endregion

		#region Saisie Entreprise Facturante

		/// <summary>
		/// Keys sit under SaisieEntrepriseFacturante; Exercice1 and Exercice2 each get their own
		/// date-order key, and ExercicesNonContigus covers how the two relate.
		/// </summary>
		public static class EntrepriseFacturante
		{
			public static readonly string EntrepriseReferenceObligatoire							= @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.EntrepriseReferenceObligatoire";
			public static readonly string Exercice1OrdreDatesIncorrect								= @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.Exercice1OrdreDatesIncorrect";
			public static readonly string Exercice2OrdreDatesIncorrect								= @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.Exercice2OrdreDatesIncorrect";
			public static readonly string ExercicesNonContigus										= @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.ExercicesNonContigus";
            /// <summary>
            /// The key strings spell ICS in capitals although the field names use Ics; only the
            /// string identifies the message.
            /// </summary>
            public static readonly string LongueurIcsFranceNonValide                                = @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.LongueurICSFranceNonValide";
            public static readonly string PaysIcsNonValide                                          = @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.PaysICSNonValide";
            /// <summary>
            /// CompteComptableUnique and MaJDonneesComptablesImpossible come after the ICS keys and
            /// deal with the accounting side of the billing company rather than its dates or
            /// identifiers.
            /// </summary>
            public static readonly string CompteComptableUnique                                     = @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.CompteComptableUnique";
            public static readonly string MaJDonneesComptablesImpossible                            = @"GestionCom.Tiers.Erreur.SaisieEntrepriseFacturante.MaJDonneesComptablesImpossible";
        }

		#endregion

		#region Banques associé aux tiers
		/// <summary>
		/// The first two fields add a Code prefix that their keys omit, so CodeGuichetObligatoire
		/// resolves to GestionCom.Tiers.Erreur.Banques.GuichetObligatoire.
		/// </summary>
		public static class Banques
		{
			public static readonly string CodeGuichetObligatoire              = @"GestionCom.Tiers.Erreur.Banques.GuichetObligatoire";
			public static readonly string CodeEtablissementObligatoire        = @"GestionCom.Tiers.Erreur.Banques.EtablissementObligatoire";
			public static readonly string NumCompteObligatoire                = @"GestionCom.Tiers.Erreur.Banques.NumCompteObligatoire";
			public static readonly string CleRibObligatoire                   = @"GestionCom.Tiers.Erreur.Banques.CleRibObligatoire";
			public static readonly string CodeBicObligatoire                  = @"GestionCom.Tiers.Erreur.Banques.CodeBicObligatoire";
			public static readonly string IbanObligatoire                     = @"GestionCom.Tiers.Erreur.Banques.IbanObligatoire";
			/// <summary>
			/// PaysIbanIncorrect and IbanNonValide are separate from IbanObligatoire, so a missing
			/// IBAN and one that is present but rejected can map to different messages.
			/// </summary>
			public static readonly string PaysIbanIncorrect                   = @"GestionCom.Tiers.Erreur.Banques.PaysIbanIncorrect";
			public static readonly string IbanNonValide                       = @"GestionCom.Tiers.Erreur.Banques.IbanNonValide";
		}
		#endregion

		#region Représentants
		/// <summary>
		/// Keys under GestionCom.Tiers.Erreur.Representant; the two BaseCommiSurQuantite keys
		/// differ by which set of deductions is named as conflicting with a quantity-based
		/// commission base.
		/// </summary>
		public static class Representant
		{
			public static readonly string RepresentantUtiliseParFamilleTiers = @"GestionCom.Tiers.Erreur.Representant.RepresentantUtiliseParFamilleTiers";
			public static readonly string RepresentantAffecteAClient = @"GestionCom.Tiers.Erreur.Representant.RepresentantAffecteAClient";
			public static readonly string BaseCommiSurQuantiteIncompatibleToutesDeductions	= @"GestionCom.Tiers.Erreur.Representant.BaseCommiSurQuantiteIncompatibleToutesDeductions";
			public static readonly string BaseCommiSurQuantiteIncompatibleDeductionsRistourneEtPort	= @"GestionCom.Tiers.Erreur.Representant.BaseCommiSurQuantiteIncompatibleDeductionsRistourneEtPort";
			/// <summary>
			/// BaseCalculObligatoire is the only required-field key in this group.
			/// </summary>
			public static readonly string BaseCalculObligatoire = @"GestionCom.Tiers.Erreur.Representant.BaseCalculObligatoire";
			public static readonly string ChangementIncompatibleAvecRoles	= @"GestionCom.Tiers.Erreur.Representant.ChangementIncompatibleAvecRoles";
		}
		#endregion
		#region Gestion roles tiers entrés en grilles

		/// <summary>
		/// Liste des codes d'erreurs pour les message de Roles sur Grilles
		/// </summary>
		public static class GestionRolesTiers
		{
			/// <summary>
			/// These keys leave out the Erreur segment and sit under SaisieTiers, although the
			/// class is GestionRolesTiers, so a search by an Erreur prefix will not find them.
			/// </summary>
			public static readonly string FermerFenetreTiers = @"GestionCom.Tiers.SaisieTiers.FermerFenetreTiers";
			/// <summary>
			/// The two role keys mirror each other, one for each direction of the client and
			/// supplier conflict.
			/// </summary>
			public static readonly string UnTiersClientNePeutPasEtreFournisseur = @"GestionCom.Tiers.SaisieTiers.UnTiersClientNePeutPasEtreFournisseur";
			public static readonly string UnTiersFournisseurNePeutPasEtreClient = @"GestionCom.Tiers.SaisieTiers.UnTiersFournisseurNePeutPasEtreClient";
			public static readonly string TransformationDepotIncompatible = @"GestionCom.Tiers.SaisieTiers.TransformationDepotIncompatible";
		}
		#endregion

		#region BureauDouanes
		/// <summary>
		/// This group holds a single key, under GestionCom.Tiers.Erreur.BureauDouanes.
		/// </summary>
		public static class BureauDouanes
		{
			public static readonly string NumeroBureauDouanesObligatoire = @"GestionCom.Tiers.Erreur.BureauDouanes.NumeroBureauDouanesObligatoire";
		}
		#endregion

		#region Mise à jour groupés Client-Fournisseurs.
		/// <summary>
		/// Keys under MajGroupeeClientFournisseur; each names a rule that its value must be a
		/// percentage, one for the footer discount and one for the line discount.
		/// </summary>
		public static class MajGroupeeClientFournisseur
		{
			public static readonly string RistournePiedDoitEtrePourcentage	= @"GestionCom.Tiers.Erreur.MajGroupeeClientFournisseur.RistournePiedDoitEtrePourcentage";
			public static readonly string RemiseALaLigneDoitEtrePourcentage	= @"GestionCom.Tiers.Erreur.MajGroupeeClientFournisseur.RemiseALaLigneDoitEtrePourcentage";
		}
		#endregion

		#region Coupage
		/// <summary>
		/// Builds keys the same way as ParamGenCompta, concatenating a private const prefix in the
		/// Stock area with each name at compile time.
		/// </summary>
		public static class Coupage
		{
			/// <summary>
			/// Unlike ParamGenCompta, this prefix is not exposed publicly, so outside code sees
			/// only the finished keys; for example, MsgFamilleDifferente becomes
			/// GestionCom.Stock.Erreur.Coupage.MsgFamilleDifferente.
			/// </summary>
			private const string _resourceContext = @"GestionCom.Stock.Erreur.Coupage.";

			public static readonly string EntrFiscDifferent									= _resourceContext + @"EntrFiscDifferent";
			/// <summary>
			/// The Fmt suffix is part of the key string itself, so removing it from the string
			/// would point to a different resource entry, whatever the field is called.
			/// </summary>
			public static readonly string ConditionnementNonLogeObligatoireFmt				= _resourceContext + @"ConditionnementNonLogeObligatoireFmt";
			public static readonly string MsgPlusieursLignes								= _resourceContext + @"MsgPlusieursLignes";
			/// <summary>
			/// The two keys containing 85 differ only in millésime versus cépage, so each mismatch
			/// gets its own message.
			/// </summary>
			public static readonly string MsgMillesimeDifferent85Fmt						= _resourceContext + @"MsgMillesimeDifferent85Fmt";
			public static readonly string MsgCepageDifferent85Fmt							= _resourceContext + @"MsgCepageDifferent85Fmt";
			public static readonly string MsgFamilleDifferente								= _resourceContext + @"MsgFamilleDifferente";

			/// <summary>
			/// MsgVolumeTotalZero follows the same prefix rule as the keys above it, resolving to
			/// GestionCom.Stock.Erreur.Coupage.MsgVolumeTotalZero.
			/// </summary>
			public static readonly string MsgVolumeTotalZero								= _resourceContext + @"MsgVolumeTotalZero";
		}
		#endregion

		#region CampagneCommunication

		/// <summary>
		/// Keys under GestionCom.GRC.Erreur.CampagneCommunication, covering the campaign's name,
		/// sender fields, mail quota, tiers selection, sending and deletion.
		/// </summary>
		public static class CampagneCommunication
		{
			public static readonly string NomCampagneObligatoire					= @"GestionCom.GRC.Erreur.CampagneCommunication.NomCampagneObligatoire";
			public static readonly string EmailEmetteurObligatoire					= @"GestionCom.GRC.Erreur.CampagneCommunication.EmailEmetteurObligatoire";
			public static readonly string EmailReponseObligatoire					= @"GestionCom.GRC.Erreur.CampagneCommunication.EmailReponseObligatoire";
			public static readonly string NomEmetteurObligatoire					= @"GestionCom.GRC.Erreur.CampagneCommunication.NomEmetteurObligatoire";
			/// <summary>
			/// NomEmetteurIncorrect is separate from NomEmetteurObligatoire, so an empty sender
			/// name and a rejected one can show different messages.
			/// </summary>
			public static readonly string NomEmetteurIncorrect						= @"GestionCom.GRC.Erreur.CampagneCommunication.NomEmetteurIncorrect";
			public static readonly string NomCampagneExisteDeja						= @"GestionCom.GRC.Erreur.CampagneCommunication.NomCampagneExisteDeja";
			/// <summary>
			/// NbreMailsRestantsInsuffisant and LimiteNbreMailProche are distinct keys, one for a
			/// quota already too small and one for a quota near its limit.
			/// </summary>
			public static readonly string NbreMailsRestantsInsuffisant				= @"GestionCom.GRC.Erreur.CampagneCommunication.NbreMailsRestantsInsuffisant";
			public static readonly string LimiteNbreMailProche						= @"GestionCom.GRC.Erreur.CampagneCommunication.LimiteNbreMailProche";
			public static readonly string AucunTiersSelectionne						= @"GestionCom.GRC.Erreur.CampagneCommunication.AucunTiersSelectionne";
			public static readonly string AucunTiersValideSelectionne				= @"GestionCom.GRC.Erreur.CampagneCommunication.AucunTiersValideSelectionne";
			public static readonly string SuppressionImpossible						= @"GestionCom.GRC.Erreur.CampagneCommunication.SuppressionImpossible";
			/// <summary>
			/// There are four ConnectionInternetIndisponible keys, one per kind of operation
			/// (sending, deletion, subscription, other), and they differ only in their final
			/// suffix.
			/// </summary>
			public static readonly string ConnectionInternetIndisponibleEnvoi		= @"GestionCom.GRC.Erreur.CampagneCommunication.ConnectionInternetIndisponibleEnvoi";
			public static readonly string ConnectionInternetIndisponibleSuppression	= @"GestionCom.GRC.Erreur.CampagneCommunication.ConnectionInternetIndisponibleSuppression";
			public static readonly string ConnectionInternetIndisponibleAbonnement	= @"GestionCom.GRC.Erreur.CampagneCommunication.ConnectionInternetIndisponibleAbonnement";
			public static readonly string ConnectionInternetIndisponibleOperation	= @"GestionCom.GRC.Erreur.CampagneCommunication.ConnectionInternetIndisponibleOperation";
			public static readonly string EnvoiDejaEffectue							= @"GestionCom.GRC.Erreur.CampagneCommunication.EnvoiDejaEffectue";
			public static readonly string EstCampagneCommunicationOuvert			= @"GestionCom.GRC.Erreur.CampagneCommunication.EstCampagneCommunicationOuvert";
			public static readonly string ErreurRelationGRCObligatoire              = @"GestionCom.GRC.Erreur.CampagneCommunication.ErreurRelationGRCObligatoire";
		}
		#endregion

		#region ControleIntegrite

		/// <summary>
		/// Keys in the Divers area under ControleIntegrite; they name checks on data integrity,
		/// record chaining and empreintes rather than checks on entered fields.
		/// </summary>
		public static class ControleIntegrite
		{
			public static readonly string ErreurIntegriteDonnees                = @"GestionCom.Divers.Erreur.ControleIntegrite.ErreurIntegriteDonnees";
			public static readonly string ErreurChainageEnregistrements         = @"GestionCom.Divers.Erreur.ControleIntegrite.ErreurChainageEnregistrements";
			public static readonly string ErreurIntegriteSuiteChainage          = @"GestionCom.Divers.Erreur.ControleIntegrite.ErreurIntegriteSuiteChainage";
			public static readonly string ErreurIntegriteEmpreinteVide          = @"GestionCom.Divers.Erreur.ControleIntegrite.ErreurIntegriteEmpreinteVide";
			public static readonly string ErreurNombreEmpreintes                = @"GestionCom.Divers.Erreur.ControleIntegrite.ErreurNombreEmpreintes";
			/// <summary>
			/// IntegriteNonConforme is the only field here whose name does not start with Erreur,
			/// though its key path still contains the Erreur segment.
			/// </summary>
			public static readonly string IntegriteNonConforme                	= @"GestionCom.Divers.Erreur.ControleIntegrite.IntegriteNonConforme";
        }
		#endregion
	}
}
