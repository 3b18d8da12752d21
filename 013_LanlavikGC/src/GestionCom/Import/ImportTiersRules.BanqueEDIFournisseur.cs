/*
 * Per-column import handlers for a tiers (client, supplier or both): each takes one imported cell
 * value and writes it onto the in-memory object being built, grouped by banking, direct-debit
 * mandate (RUM), EDI, identification, supplier and family data, plus the initialisers that create
 * the sub-objects those handlers write into. The banking handlers first call InitialiserBanques so
 * that a default account exists, then all of them fill that same first account, so bank columns
 * can arrive in any order. Several supplier and family handlers look up an entity in the shared
 * ImportTiersAnnexes dictionaries and change that shared object rather than the tiers. Problems
 * with a value are mostly appended to the tiers' ErreurImport text while the handler still returns
 * a new BusinessResult; only the comité and parrain lookups return the loader's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Gamma;
using Lanlavik.GC.GestionCom.Iabs;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common.Import;
using Tools.IP.GC;
using Tools.IW.GC;
using Lanlavik.GC.Common.Stocks;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
	public static partial class ImportTiersRules
	{
		#region Banque

		private static BusinessResult TraiterImportEtablissement(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			// Creates the default account only on the first bank column for this tiers, so the
			// FirstOrDefault below finds the account that earlier columns already filled rather
			// than a fresh one.
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().CodeBanque = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportNumCompte(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().NumeroCompte = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportGuichet(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().CodeGuichet = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportCle(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, 
														string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().CleRib = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportDomiciliation(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().Domiciliation = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportIBAN(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			// The IBAN is stored as given; the country check below only records an error and does
			// not reject the value.
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().Iban = valeurAModifier;
			Pays pays = null;
			// Values of two characters or fewer skip the lookup, leave pays null and so end in the
			// error branch.
			if (valeurAModifier.Length > 2)
			{
				// The country is taken from the first two characters with a case-sensitive match
				// on Pays.Id; for example "FR76..." is matched against "FR", while "fr76..." finds
				// no country.
				pays = importTiersDonneesAnnexes.ListePays.Where(p => string.Equals(p.Id, valeurAModifier.Substring(0, 2))).FirstOrDefault();
			}

			if (pays != null)
			{
				// This overrides the country that InitialiserBanques may have set on the account
				// by default.
				tiers.ListeCompteBancaireTemporaire.FirstOrDefault().Pays = pays.Id;
			}
			else
			{
				// Appended to ErreurImport, so several bad columns accumulate in one message; the
				// returned result does not carry the error.
				tiers.ErreurImport += ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Banques.PaysIbanIncorrect);
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportBIC(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserBanques(tiers, importTiersDonneesAnnexes);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().CodeBic = valeurAModifier;

			return new BusinessResult();
		}
		#endregion
		#region Autorisation Prélèvement (RUM)

		private static BusinessResult TraiterImportRUM(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
														string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserRUM(tiers, fournisseur);
			// Dereferences the first mandate of the first account without a null check, so it
			// relies on InitialiserRUM having created both.
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations.FirstOrDefault().Numero = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportDateSignature(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserRUM(tiers, fournisseur);
			DateTime dt;
			// Parsed with the current culture; text that does not parse leaves the signature date
			// unchanged and records no error.
			if (DateTime.TryParse(valeurAModifier, out dt))
			{
				tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations.FirstOrDefault().DateSignature = dt;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportEtat(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
														string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			InitialiserRUM(tiers, fournisseur);
			tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations.FirstOrDefault().Etat = valeurAModifier;

			return new BusinessResult();
		}
		#endregion
		#region EDI

		private static BusinessResult TraiterImportGLNFacturation(ClientAImporter clientAImporter, string valeurAModifier, IFournisseurDonneesImportTiers fournisseur,
																string paysAppli)
		{
			// Writes into InformationsEDI, so InitialiserClient must have run for this client
			// first.
			clientAImporter.InformationsEDI.GLNFacturation = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportGLNLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes,
																 string paysAppli)
		{
			// Blank values neither create a delivery address nor overwrite an existing GLN.
			if (!string.IsNullOrWhiteSpace(valeurAModifier))
			{
				InitialiserAdresseLivraison(clientFournisseur, paysAppli);
				// Only the first delivery address receives the GLN.
				AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
				if (adresseLivraison != null)
				{
					adresseLivraison.GLNLivraison = valeurAModifier;
				}
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportGLNCommande(ClientAImporter clientAImporter, string valeurAModifier, IFournisseurDonneesImportTiers fournisseur,
																string paysAppli)
		{
			if (!string.IsNullOrWhiteSpace(valeurAModifier))
			{
				InitialiserAdresseLivraison(clientAImporter, paysAppli);
				clientAImporter.InformationsEDI.GLNCommande = valeurAModifier;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportDematerialisation(ClientAImporter clientAImporter, string valeurAModifier, IFournisseurDonneesImportTiers fournisseur,
																		string paysAppli)
		{
			// Case-insensitive match on CommonCst.CODE_OUI; any other value, including empty or
			// null, turns invoice dematerialisation off.
			if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
			{
				clientAImporter.InformationsEDI.DematerialisationFactures = true;
			}
			else
			{
				clientAImporter.InformationsEDI.DematerialisationFactures = false;
			}

			return new BusinessResult();
		}
		#endregion
		#region Identification

		private static BusinessResult TraiterImportNridentification(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes,
																	string paysAppli)
		{
			// The number goes to the TiersExport of the physical person or of the company
			// depending on TypeDenomination, so TypeDenomination must be set before this column is
			// handled.
			if (clientFournisseur.TypeDenomination == TypeDenomination.PersonnePhysique)
			{
				clientFournisseur.PersonnePhysique.TiersExport.NrIdentification = valeurAModifier;
			}
			else
			{
				clientFournisseur.Entreprise.TiersExport.NrIdentification = valeurAModifier;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportNrTVAintracommunautaire(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes,
																			string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			tiers.Entreprise.NrTvaIntracommunautaire = valeurAModifier;

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportType(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, 
														string paysAppli, IFournisseurDonneesImportTiers fournisseur)
		{
			return new BusinessResult();
		}

		private static BusinessResult TraiterImportComiteEntreprise(ClientAImporter clientAImporter, string valeurAModifier, IFournisseurDonneesImportTiers fournisseur, string paysAppli)
		{
			BusinessResult<Client> br = new BusinessResult<Client>();
			// An empty value skips the lookup and returns the fresh, empty result.
			if (!string.IsNullOrEmpty(valeurAModifier))
			{
				br = fournisseur.ChargerClientParCode(valeurAModifier);
				// A failed load is returned as is; a successful load that finds no client only
				// appends the "not found" message and still returns the successful result.
				if (br.IsSuccess)
				{
					if (br.Value != null)
					{
						clientAImporter.ComiteEntrepriseId = br.Value.Id;
					}
					else
					{
						clientAImporter.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.CeIntrouvable");
					}
				}
			}

			return br;
		}

		private static BusinessResult TraiterImportParrain(ClientAImporter clientAImporter, string valeurAModifier, IFournisseurDonneesImportTiers fournisseur, string paysAppli)
		{
			BusinessResult<Client> br = new BusinessResult<Client>();
			// Same lookup as for the works council: empty skips, a failed load propagates through
			// br, and an unknown code appends an error without failing.
			if (!string.IsNullOrEmpty(valeurAModifier))
			{
				br = fournisseur.ChargerClientParCode(valeurAModifier);
				if (br.IsSuccess)
				{
					if (br.Value != null)
					{
						clientAImporter.ParrainId = br.Value.Id;
					}
					else
					{
						clientAImporter.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.ParrainIntrouvable");
					}
				}
			}

			return br;
		}
		#endregion
		#region Fournisseur

		private static BusinessResult TraiterImportAutreIdentifiant(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																		ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// Only applied when the application country equals the second entry of
			// CommonCst.Pays.Pays_Espagne, compared case-insensitively; otherwise the value is
			// ignored.
			if (String.Equals(paysAppli, CommonCst.Pays.Pays_Espagne[1], StringComparison.OrdinalIgnoreCase))
			{
				fournisseurAImporter.AutreIdentifiant = valeurAModifier;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportNomTransporteur(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport,
																	ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			List<AdresseLivraison> listeAdressesLivraisons = fournisseurAImporter.AdressesLivraisons;
			if (!listeAdressesLivraisons.IsNullOrEmpty())
			{
				AdresseLivraison adresseLivraison = listeAdressesLivraisons.FirstOrDefault();
				if (adresseLivraison != null)
				{
					// Finds the carrier by the id already stored on the first delivery address, so
					// the carrier column must have been handled before this one.
					Transporteur transporteur = importTiersDonneesAnnexes.DicoTransporteurParCode.Values.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, adresseLivraison.TransporteurId));
					if (transporteur != null)
					{
						if (!string.IsNullOrWhiteSpace(valeurAModifier))
						{
							// Renames the shared carrier held in the annex data, so every tiers of
							// this import that references it sees the new name.
							transporteur.Entreprise.Description.Nom = valeurAModifier;
						}
						else
						{
							// A blank name falls back to the carrier code, so the name is never
							// left empty.
							transporteur.Entreprise.Description.Nom = transporteur.Code;
						}
					}
				}
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportInutilisable(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport,
																	ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// Ordinal, exact comparison: "1" gives usable but hidden, "2" gives unusable and
			// hidden, and anything else, including " 1" or empty, gives usable and visible.
			if (String.Equals(valeurAModifier, "1", StringComparison.Ordinal))
			{
				fournisseurAImporter.Inutilisable = false;
				fournisseurAImporter.Visibilite = false;
			}
			else if (String.Equals(valeurAModifier, "2", StringComparison.Ordinal))
			{
				fournisseurAImporter.Inutilisable = true;
				fournisseurAImporter.Visibilite = false;
			}
			else
			{
				fournisseurAImporter.Inutilisable = false;
				fournisseurAImporter.Visibilite = true;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportLibelleModeReglement(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																		ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// Matches the payment-mode code previously imported into InformationsFacturation,
			// case-insensitively, and then edits the shared ModeReglement object from the annex
			// data.
			ModeReglement modeReglement = importTiersDonneesAnnexes.DicoModeReglementParCode.Values.FirstOrDefault(m => String.Equals(m.Code, fournisseurAImporter.InformationsFacturation.ModeReglement, StringComparison.OrdinalIgnoreCase));
			
			if (modeReglement != null)
			{
				if (!string.IsNullOrWhiteSpace(valeurAModifier))
				{
					// A blank label falls back to the code.
					modeReglement.Libelle = valeurAModifier;
				}
				else
				{
					modeReglement.Libelle = modeReglement.Code;
				}
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportLibelleDelaiReglement(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport,
																		ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// Same pattern as the payment mode: the delay code already on the supplier selects a
			// shared DelaiReglement whose label is set, or reset to its code when blank.
			DelaiReglement delai = importTiersDonneesAnnexes.DicoDelaisReglementParCode.Values.FirstOrDefault(d => String.Equals(d.Code, fournisseurAImporter.InformationsFacturation.DelaiReglement, StringComparison.OrdinalIgnoreCase));

			if (delai != null)
			{
				if (!string.IsNullOrWhiteSpace(valeurAModifier))
				{
					delai.Libelle = valeurAModifier;
				}
				else
				{
					delai.Libelle = delai.Code;
				}
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportAutoliquidation(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																	ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			if (String.Equals(paysAppli, CommonCst.Pays.Pays_Espagne[1], StringComparison.OrdinalIgnoreCase))
			{
				BooleanHelper.ConvertirStringEnBooleen(valeurAModifier);
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportNumeroIdentificationCifNif(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																				ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			if (String.Equals(paysAppli, CommonCst.Pays.Pays_Espagne[1], StringComparison.OrdinalIgnoreCase))
			{
				// Unlike the interprofession number, an empty value is written too and clears
				// CifNif.
				fournisseurAImporter.CifNif = valeurAModifier;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportTypeIdentifiantEspagne(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																			ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			int valeur;

			// Non-numeric text such as "abc" fails TryParse and leaves TypeIdentification
			// untouched.
			if (String.Equals(paysAppli, CommonCst.Pays.Pays_Espagne[1], StringComparison.OrdinalIgnoreCase) && int.TryParse(valeurAModifier, out valeur))
			{
				fournisseurAImporter.TypeIdentification = valeur;
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportNumeroInterprofession(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport, 
																			ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// Blank values are ignored, so an existing interprofession number is kept.
			if (String.Equals(paysAppli, CommonCst.Pays.Pays_Espagne[1], StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(valeurAModifier))
			{
				fournisseurAImporter.NumeroInterprofession = valeurAModifier;
			}

			return new BusinessResult();
		}
		#endregion

		#region FamilleTiers
		private static BusinessResult TraiterImportLibelleFamille(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport,
																	ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			// The family is found by the FamilleTiersId already set on the supplier, so the family
			// column must come first; the label is written on the shared FamilleTiers.
			FamilleTiers familleTiers = importTiersDonneesAnnexes.DicoFamilleTiersParCode.Values.FirstOrDefault(f => GuidHelper.IsEqual(f.Id, fournisseurAImporter.FamilleTiersId));
			
			if (familleTiers != null)
			{
				if (!string.IsNullOrWhiteSpace(valeurAModifier))
				{
					familleTiers.Libelle = valeurAModifier;
				}
				else
				{
					familleTiers.Libelle = familleTiers.Code;
				}
			}

			return new BusinessResult();
		}

		private static BusinessResult TraiterImportTypeFacturationFamille(FournisseurAImporter fournisseurAImporter, string valeurAModifier, ImportDonneesManager infosImport,
																			ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
		{
			FamilleTiers familleTiers = importTiersDonneesAnnexes.DicoFamilleTiersParCode.Values.FirstOrDefault(f => GuidHelper.IsEqual(f.Id, fournisseurAImporter.FamilleTiersId));

			if (familleTiers != null)
			{
				if (!string.IsNullOrWhiteSpace(valeurAModifier))
				{
					// "T" in either case selects DetailFamille; every other value, blank included,
					// selects TotalClient.
					if (String.Equals(valeurAModifier, "T", StringComparison.OrdinalIgnoreCase))
					{
						familleTiers.TypeFacturation = TiersCst.TypeFacturationEnum.DetailFamille;
					}
					else
					{
						familleTiers.TypeFacturation = TiersCst.TypeFacturationEnum.TotalClient;
					}
				}
				else
				{
					familleTiers.TypeFacturation = TiersCst.TypeFacturationEnum.TotalClient;
				}
			}

			return new BusinessResult();
		}
		#endregion

		#region Initialisations

		/// <summary>
		/// Builds a new tiers with fresh ids, the client role set, usable and visible, and an
		/// address in the application country.
		/// </summary>
		private static void InitialiserTiers(TiersAImporter tiers, string paysAppli)
		{
			tiers.Id = Guid.NewGuid();
			tiers.GestionRolesTiers = new RolesTiers();
			tiers.GestionRolesTiers.EstClient = true;
			tiers.Inutilisable = false;
			tiers.Visibilite = true;

			tiers.Coordonnees = new Coordonnees() { Id = Guid.NewGuid() };

			tiers.Adresse = new Adresse() { Id = Guid.NewGuid(), Pays = paysAppli };

			// Starts the tiers with an empty set of free-zone values.
			tiers.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
			
			tiers.Etablissement = new Etablissement();
			// Initialiser runs before the ids are assigned below, so the shared tiers id is the
			// one that remains.
			EtablissementRules.Initialiser(tiers.Etablissement);

			PersonnePhysique personnePhysique = new PersonnePhysique();
			PersonnePhysiqueRules.Initialiser(personnePhysique);
			// The physical person, the company and both TiersExport objects all carry the tiers
			// id, so whichever TypeDenomination is used, its data is linked to the same tiers.
			personnePhysique.Id = tiers.Id;
			personnePhysique.TiersExport.Id = personnePhysique.Id;
			tiers.PersonnePhysique = personnePhysique;

			Entreprise entreprise = new Entreprise();
			EntrepriseRules.Initialiser(entreprise);
			entreprise.Id = tiers.Id;
			entreprise.TiersExport.Id = entreprise.Id;
			// The company's head-office address also defaults to the application country.
			entreprise.Description.AdresseSiegeSocial.Pays = paysAppli;
			tiers.Entreprise = entreprise;
		}

		/// <summary>
		/// Each sub-object is replaced by a new instance, so calling this after columns have been
		/// imported would discard their values.
		/// </summary>
		private static void InitialiserClientFournisseur(ClientFournisseurAImporter clientFournisseur)
		{
			clientFournisseur.LivrerAAdresseFact = GestionMultiAdressesEnum.GestionMultiAdresses;
			clientFournisseur.Etablissement = new Etablissement();
			EtablissementRules.Initialiser(clientFournisseur.Etablissement);
			clientFournisseur.InformationsAccises = new InformationsAccises();
			clientFournisseur.InformationsComptables = new InformationsComptables();
			clientFournisseur.InformationsFacturation = new InformationsFacturation();
			// The CRM creation date is today with the time part removed.
			clientFournisseur.InformationsGRC = new InformationsGRC() { DtCreation = DateTime.Now.Date };
			clientFournisseur.ListeFormesDocuments = new ListeFormesDocuments();
			clientFournisseur.RegroupementsTransfertsDocuments = new RegroupementsTransfertsDocuments();
		}

		private static void InitialiserClient(ClientAImporter client)
		{
			// EDI handlers write into this object; calling it again would drop GLN and
			// dematerialisation values already imported.
			client.InformationsEDI = new InformationsEDI();
		}

		private static void InitialiserBanques(TiersAImporter tiers, ImportTiersAnnexes importTiersDonneesAnnexes)
		{
			// Only acts when there is no account yet, so repeated calls from each bank column keep
			// a single account.
			if (tiers.ListeCompteBancaireTemporaire.IsNullOrEmpty())
			{
				CompteBancaire compteBancaire = new CompteBancaire();
				// The created account is marked as the default one and gets its own id.
				compteBancaire.EstDefaut = true;
				compteBancaire.Id = Guid.NewGuid();

				// The account country defaults to "FR" only if that code exists in the country
				// list; otherwise Pays stays unset until an IBAN provides one.
				Pays pays = importTiersDonneesAnnexes.ListePays.Where(p => String.Equals(p.Id, "FR")).FirstOrDefault();
				if (pays != null)
				{
					compteBancaire.Pays = pays.Id;
				}

				tiers.ListeCompteBancaireTemporaire.Add(compteBancaire);
			}
		}

		#endregion
	}
}
