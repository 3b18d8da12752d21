/*
 * Loads, checks, saves, duplicates and deletes supplier records. Each supplier combines a general
 * tiers part (natural person, or company with its establishment, phones, emails, roles) and a
 * commercial part (billing, accounting, forms, taxes, free zones, trade fairs, delivery addresses,
 * notes). Every step returns a BusinessResult that the caller merges into its own and usually
 * checks before going on. So the first failure stops the chain and the errors pile up in one
 * result. Multi-step loads, saves and deletes run inside a GCDataAccessSession, and Complete is
 * called only at the end of the successful path. Duplication loads suppliers with every optional
 * block, then saves them again under new or checked codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.Rules;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Rules.Tiers;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.Common;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using Lanlavik.GC.Common.Entities.Transferts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Utilitaires;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Stateless service: every method creates the services and results it needs, so one instance
	/// can serve any number of calls.
	/// </summary>
	public class FournisseurService : Lanlavik.ServiceModel.ServiceBase, IFournisseurService
	{
		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParId(Guid fournisseurId, InfosAChargerFournisseurEnum infosACharger)
		{
			// The GCDataAccessSession takes this result, so errors merged into br during the load
			// are visible to the session.
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(FournisseurService)))
			{
				// Informations retour client fournisseur
				BusinessResult<InformationsRetourClientFournisseur> brInformationRetourClientFournisseur = FournisseurDAL.ChargerInformationsRetourCient(fournisseurId);
				// The return information is loaded before the supplier itself, and a failure here
				// ends the load before any supplier data is read.
				br.Merge(brInformationRetourClientFournisseur);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Fournisseur
				BusinessResult<FournisseurSaisie> brRecupererInformationSuivantEnum = this.RecupererInformationSuivantEnum(fournisseurId, infosACharger);
				// The tuple below is built even when this load failed, so callers must test
				// IsSuccess before trusting Item1.
				br.Merge(brRecupererInformationSuivantEnum);

				br.Value = new Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>(brRecupererInformationSuivantEnum.Value, brInformationRetourClientFournisseur.Value);
				// Everything from here on needs a loaded supplier: an unknown id (null Item1)
				// returns success with no identity, contact or tax data, and the session is not
				// completed.
				if (br.IsSuccess && br.Value != null && br.Value.Item1 != null)
				{
					// The other roles of the tiers are added to the one-element array, so
					// GestionRolesTiers is filled even if the caller did not set that flag.
					br.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, new FournisseurSaisie[] { br.Value.Item1 }));
					if (!br.IsSuccess)
					{
						return br;
					}

					// Personne physique ou entreprise
					BusinessResult<PersonnePhysique> brPersonnePhysique = new PersonnePhysiqueService().LirePersonnePhysique(fournisseurId);
					br.Merge(brPersonnePhysique);
					if (br.IsSuccess)
					{
						// A supplier is either a natural person or a company. A null
						// PersonnePhysique is what sends the code to the company branch below.
						br.Value.Item1.PersonnePhysique = brPersonnePhysique.Value;
						if (br.Value.Item1.PersonnePhysique == null)
						{
							BusinessResult<Entreprise> brEntreprise = new EntrepriseService().LireEntreprise(fournisseurId);
							br.Merge(brEntreprise);
							if (br.IsSuccess)
							{
								BusinessResult<List<Etablissement>> brEtablissements = new EtablissementService().LireListeEtablissements(fournisseurId);
								br.Merge(brEtablissements);
								br.Value.Item1.Entreprise = brEntreprise.Value;
								// Only the first establishment is kept. An empty list gives a null
								// Etablissement.
								br.Value.Item1.Etablissement = brEtablissements.Value.FirstOrDefault();
							}
						}

						// The denomination type is worked out from which of PersonnePhysique or
						// Entreprise is set, so it must run after both lookups.
						br.Value.Item1.TypeDenomination = TiersRules.MettreAjourTypeDenomination(br.Value.Item1.PersonnePhysique, br.Value.Item1.Entreprise);

						if (br.IsSuccess)
						{
							CoordonneesService coordonneesService = new CoordonneesService();
							// Telephones
							BusinessResult<List<Telephone>> brTelephones = coordonneesService.ChargerTelephonesParTiersId(fournisseurId);
							br.Merge(brTelephones);
							if (br.IsSuccess)
							{
								// Emails
								BusinessResult<List<Email>> brEmails = coordonneesService.ChargerEmailsParTiersId(fournisseurId);
								br.Merge(brEmails);
								if (br.IsSuccess)
								{
									// Phones and emails are added only after both loads succeed,
									// so a failed email load never leaves the phones half
									// attached.
									br.Value.Item1.Telephones.AddRange(brTelephones.Value);
									br.Value.Item1.Emails.AddRange(brEmails.Value);

									// Taxes
									BusinessResult<List<string>> brTaxes = ChargerTaxes(fournisseurId);
									br.Merge(brTaxes);
									if (br.IsSuccess)
									{
										br.Value.Item1.Taxes.AddRange(brTaxes.Value);

										// Reached only when every step above succeeded. Each early
										// return or failed check leaves the session uncompleted
										// when it is disposed.
										session.Complete();
									}
								}
							}
						}
					}
				}
			}

			return br;
		}

		/// <summary>
		/// The methods from here to ChargerListeFormesDocumentsParFournisseurId pass the id
		/// straight to the data layer. RecupererInformationSuivantEnum uses them to load each
		/// optional block.
		/// </summary>
		public BusinessResult<InformationsFacturation> ChargerInformationsFacturationParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerInformationsFacturationParFournisseurId(fournisseurId);
		}

		public BusinessResult<InformationsAccises> ChargerInformationsAccisesParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerInformationsAccisesParFournisseurId(fournisseurId);
		}

		public BusinessResult<InformationsComptables> ChargerInformationsComptablesParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerInformationsComptablesParFournisseurId(fournisseurId);
		}

		public BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerRegroupementTransfertParFournisseurId(fournisseurId);
		}

		public BusinessResult<InformationsGRC> ChargerInformationsGRCParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerInformationsGRCParFournisseurId(fournisseurId);
		}

		public BusinessResult<ListeFormesDocuments> ChargerListeFormesDocumentsParFournisseurId(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerListeFormesDocument(fournisseurId);
		}

		public BusinessResult<ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParFournisseurId(Guid fournisseurId)
		{
			// Collects the four typed kinds of free-zone value into one flat list, in this order:
			// list, numeric, alphanumeric, date.
			BusinessResult<ListeValeursZonesLibresTiers> br = new BusinessResult<ListeValeursZonesLibresTiers>();

			// The container exists before any load, so a caller gets a list, possibly partial,
			// even after an early failure.
			br.Value = new ListeValeursZonesLibresTiers();

			// Valeur sous forme de liste
			BusinessResult<List<ValeurZoneLibreTiers>> brValeursListe = FournisseurDAL.ChargerListeValeursZonesLibresListeParFournisseurId(fournisseurId);
			br.Merge(brValeursListe);
			// On failure the method returns at once with whatever kinds were already added. For
			// example, a failing numeric load returns only the list-type values.
			if (!br.IsSuccess)
			{
				return br;
			}

			// A null list counts as "no values of this kind". Example: 2 list values, a null
			// numeric list, 0 alphanumeric and 1 date value give 3 entries.
			if (brValeursListe.Value != null)
			{
				br.Value.ValeursZonesLibres.AddRange(brValeursListe.Value);
			}

			// Valeur de type numerique
			BusinessResult<List<ValeurZoneLibreTiers>> brValeursNumerique = FournisseurDAL.ChargerListeValeursZonesLibresNumeriqueParFournisseurId(fournisseurId);
			br.Merge(brValeursNumerique);
			if (!br.IsSuccess)
			{
				return br;
			}

			if (brValeursNumerique.Value != null)
			{
				br.Value.ValeursZonesLibres.AddRange(brValeursNumerique.Value);
			}

			//	Valeur de type alphanumerique
			BusinessResult<List<ValeurZoneLibreTiers>> brValeursAlphanumerique = FournisseurDAL.ChargerListeValeursZonesLibresAlphanumeriqueParFournisseurId(fournisseurId);
			br.Merge(brValeursAlphanumerique);
			if (!br.IsSuccess)
			{
				return br;
			}

			if (brValeursAlphanumerique.Value != null)
			{
				br.Value.ValeursZonesLibres.AddRange(brValeursAlphanumerique.Value);
			}

			// Valeur de type date
			BusinessResult<List<ValeurZoneLibreTiers>> brValeursDate = FournisseurDAL.ChargerListeValeursZonesLibresDateParFournisseurId(fournisseurId);
			br.Merge(brValeursDate);
			if (!br.IsSuccess)
			{
				return br;
			}

			if (brValeursDate.Value != null)
			{
				br.Value.ValeursZonesLibres.AddRange(brValeursDate.Value);
			}

			return br;
		}

		private BusinessResult<FournisseurSaisie> RecupererInformationSuivantEnum(Guid fournisseurId, InfosAChargerFournisseurEnum infosACharger)
		{
			// Always loads the base supplier, then adds each optional block whose flag is set in
			// infosACharger. Example: InformationsFacturation | ZonesLibres loads the base record,
			// billing and free zones, and nothing else.
			BusinessResult<FournisseurSaisie> br = FournisseurDAL.ChargerFournisseurParId(fournisseurId);

			// HasFlag is true only when every bit of the named flag is set in infosACharger.
			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.InformationsFacturation))
			{
				// Informations de facturation
				BusinessResult<InformationsFacturation> brInformationsFacturation = this.ChargerInformationsFacturationParFournisseurId(fournisseurId);
				br.Merge(brInformationsFacturation);
				// A failed or empty block load leaves that property untouched, but the merged
				// error still marks the whole result as failed.
				if (br.IsSuccess && brInformationsFacturation.Value != null)
				{
					br.Value.InformationsFacturation = brInformationsFacturation.Value;
				}
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.InformationsComptables))
			{
				// Informations comptables
				BusinessResult<InformationsComptables> brInformationsComptables = this.ChargerInformationsComptablesParFournisseurId(fournisseurId);
				br.Merge(brInformationsComptables);
				if (br.IsSuccess && brInformationsComptables.Value != null)
				{
					br.Value.InformationsComptables = brInformationsComptables.Value;
				}
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.RegroupementsTransfertsDocuments))
			{
				// Regroupements ou transferts de documents
				BusinessResult<RegroupementsTransfertsDocuments> brRegroupementTransfert = this.ChargerRegroupementsTransfertsDocumentsParFournisseurId(fournisseurId);
				br.Merge(brRegroupementTransfert);
				if (br.IsSuccess && brRegroupementTransfert.Value != null)
				{
					br.Value.RegroupementsTransfertsDocuments = brRegroupementTransfert.Value;
				}
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.InformationsGRC))
			{
				//Informations GRC
				BusinessResult<InformationsGRC> brInformationsGRC = this.ChargerInformationsGRCParFournisseurId(fournisseurId);
				br.Merge(brInformationsGRC);
				if (br.IsSuccess && brInformationsGRC.Value != null)
				{
					br.Value.InformationsGRC = brInformationsGRC.Value;
				}
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.InformationsAccises))
			{
				//Informations Accises
				BusinessResult<InformationsAccises> brInformationsAccises = this.ChargerInformationsAccisesParFournisseurId(fournisseurId);
				br.Merge(brInformationsAccises);
				if (br.IsSuccess && brInformationsAccises.Value != null)
				{
					br.Value.InformationsAccises = brInformationsAccises.Value;
				}
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.ZonesLibres))
			{
				// ChargerZonesLibres, ChargerInformationsForme and ChargerAdresseLivraison write
				// straight into br.Value rather than returning a result.
				this.ChargerZonesLibres(fournisseurId, br);
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.FormesDocuments))
			{
				this.ChargerInformationsForme(fournisseurId, br);
			}

			if (infosACharger.HasFlag(InfosAChargerFournisseurEnum.AdresseLivraison))
			{
				ChargerAdresseLivraison(fournisseurId, br);
			}

			return br;
		}

		private void ChargerInformationsForme(Guid fournisseurId, BusinessResult<FournisseurSaisie> br)
		{
			// An empty default list is used when the stored forms fail to load or are null. That
			// way InitialiserListeFormeDocuments always has a list to build from.
			ListeFormesDocuments listeFormesDocuments = new ListeFormesDocuments();

			BusinessResult<ListeFormesDocuments> brListeFormesDocuments = ChargerListeFormesDocumentsParFournisseurId(fournisseurId);
			br.Merge(brListeFormesDocuments);
			if (br.IsSuccess && brListeFormesDocuments.Value != null)
			{
				listeFormesDocuments = brListeFormesDocuments.Value;
			}

			// The supplier's form list is always replaced by a fresh object, so forms from earlier
			// loads never leak into it.
			br.Value.ListeFormesDocuments = new ListeFormesDocuments();
			br.Value.ListeFormesDocuments.FormesDocuments.AddRange(ClientFournisseurRules.InitialiserListeFormeDocuments(listeFormesDocuments));

			// The language is read only while the result is still successful. A null language
			// leaves LangageId at its default.
			if (br.IsSuccess)
			{
				// Charger la langue sélectionnée
				BusinessResult<string> brLangue = FournisseurDAL.ChargerLangageParFournisseurId(fournisseurId);
				br.Merge(brLangue);
				if (br.IsSuccess && brLangue.Value != null)
				{
					br.Value.ListeFormesDocuments.LangageId = brLangue.Value;
				}
			}
		}

		/// <summary>
		/// Fetches the supplier's delivery addresses as a stream and deserializes it with
		/// DataContractSerializer as a List&lt;AdresseLivraison&gt;.
		/// </summary>
		private static void ChargerAdresseLivraison(Guid fournisseurId, BusinessResult<FournisseurSaisie> br)
		{
			AdresseLivraisonStreamingService adresseLivraisonStreamingService = new AdresseLivraisonStreamingService();
			AdressesLivraisonChargerParameters parameters = new AdressesLivraisonChargerParameters();
			parameters.TiersId = fournisseurId;
			// Four marks the supplier side of the shared delivery-address tables.
			parameters.TypeTiers = TypeTiersEnum.Four;
			AdressesLivraisonChargerStreamResponse response = adresseLivraisonStreamingService.ChargerAdressesLivraisonsParTiersId(parameters);
			DataContractSerializer serializer = new DataContractSerializer(typeof(List<AdresseLivraison>));
			// The stream is read before the service result is merged, so the addresses are
			// deserialized whatever that result holds.
			List<AdresseLivraison> reponses = (List<AdresseLivraison>)serializer.ReadObject(response.Stream);
			br.Merge(response.Br);
			if (br.IsSuccess && response != null)
			{
				// Addresses are appended, not swapped in, so any addresses already in
				// AdressesLivraison are kept.
				br.Value.AdressesLivraison.AddRange(reponses);
			}
		}

		/// <summary>
		/// Fills the free zones in two stages. First an empty value list is built from the
		/// free-zone definitions of the supplier tiers type. Then the stored values are copied into
		/// the matching entries.
		/// </summary>
		private void ChargerZonesLibres(Guid fournisseurId, BusinessResult<FournisseurSaisie> br)
		{
			ParamGenTiersService paramGenTiersService = new ParamGenTiersService();
			BusinessResult<ParamGenTiers> brListeZonesLibres = paramGenTiersService.ChargerParamGenTiersEtZonesLibres(TypeTiersEnum.Four);
			br.Merge(brListeZonesLibres);
			// This test uses the result of the definition load itself, not the combined br, so
			// earlier failures in br do not stop this block.
			if (brListeZonesLibres.IsSuccess && brListeZonesLibres.Value != null)
			{
				// Liste zone libre
				br.Value.ListeValeursZonesLibresTiers = ClientFournisseurRules.ListeTiersZoneLibreVersListeValeurZoneLibre(brListeZonesLibres.Value.ListeZonesLibres);

				BusinessResult<ListeValeursZonesLibresTiers> brListeValeurZonesLibres = this.ChargerListeValeursZonesLibresParFournisseurId(fournisseurId);
				br.Merge(brListeValeurZonesLibres);
				if (br.IsSuccess && brListeValeurZonesLibres.Value != null)
				{
					ClientFournisseurRules.AlimenterValeurZoneLibre(br.Value.ListeValeursZonesLibresTiers.ValeursZonesLibres, brListeValeurZonesLibres.Value.ValeursZonesLibres);
				}
			}
		}

		private static BusinessResult<List<string>> ChargerTaxes(Guid fournisseurId)
		{
			return FournisseurDAL.ChargerTaxesParFournisseurId(fournisseurId);
		}

		public BusinessResult<DonneesRetourClientFournisseur> GererCodeFournisseurEtCompteComptable(PersonnePhysique personnePhysique, string code, Guid familleTiersId, string compteComptable)
		{
			// The instance overload always takes the interactive path (depuisImport false), which
			// looks the supplier up by id rather than by code.
			return GererCodeFournisseurEtCompteComptable(personnePhysique, code, familleTiersId, compteComptable, false);
		}

		/// <summary>
		/// Works out the code and accounting account for a supplier and reports possible clashes.
		/// It returns Code, CompteComptable, CompteDejaUtilise and CodeExistantEnCompta without
		/// saving anything.
		/// </summary>
		public static BusinessResult<DonneesRetourClientFournisseur> GererCodeFournisseurEtCompteComptable(Lanlavik.CFGIP.General.Tiers.Tiers tiers, string code, Guid familleTiersId, string compteComptable, bool depuisImport)
		{
			Requires.NotNull(tiers, "tiers");
			BusinessResult<DonneesRetourClientFournisseur> br = new BusinessResult<DonneesRetourClientFournisseur>();
			br.Value = new DonneesRetourClientFournisseur();
			TiersService tierService = new TiersService();
			BusinessResult<bool> brFournisseurTrouve;
			// During an import the tiers may have no stored id yet, so the lookup goes by code.
			// Otherwise it goes by tiers id.
			if (depuisImport)
			{
				brFournisseurTrouve = FournisseurDAL.VerifierExistenceCode(code);
			}
			else
			{
				brFournisseurTrouve = FournisseurDAL.VerifierExistenceId(tiers.Id);
			}

			br.Merge(brFournisseurTrouve);
			if (!br.IsSuccess)
			{
				return br;
			}

			// Only a supplier not found yet gets its code processed by TiersService.GererCode. A
			// known supplier keeps the code it was given.
			if (!brFournisseurTrouve.Value)
			{
				BusinessResult<string> brCodeGeree = tierService.GererCode(code, tiers);
				br.Merge(brCodeGeree);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Mise à jour du compte comptable à associer (de préférence celui du paramétrage famille)
				if (brCodeGeree.Value != null && string.IsNullOrEmpty(compteComptable))
				{
					BusinessResult<string> brMettreAJourCompteComptable = MettreAJourCompteComptable(familleTiersId, brCodeGeree.Value, depuisImport);
					br.Merge(brMettreAJourCompteComptable);
					// The derived value replaces compteComptable even when the family lookup
					// failed or found nothing, so the account can become null here.
					compteComptable = brMettreAJourCompteComptable.Value;
				}

				br.Value.Code = brCodeGeree.Value;
			}
			else
			{
				br.Value.Code = code;
			}

			// The clash check runs with the final account, so it also covers a derived account.
			BusinessResult<bool> brCompteDejaUtilise = FournisseurDAL.VerifierSiCompteComptableDejaUtilise(compteComptable, tiers.Id);
			br.Merge(brCompteDejaUtilise);
			if (!br.IsSuccess)
			{
				return br;
			}

			br.Value.CompteDejaUtilise = brCompteDejaUtilise.Value;
			br.Value.CompteComptable = compteComptable;

			// Checks the final code, which is the processed code for new suppliers and the given
			// code for existing ones.
			BusinessResult<bool> brCodeExisteDejaEnCompta = FournisseurDAL.VerifierPresenceTiersEnCompta(br.Value.Code);
			br.Merge(brCodeExisteDejaEnCompta);
			if (!br.IsSuccess)
			{
				return br;
			}

			br.Value.CodeExistantEnCompta = brCodeExisteDejaEnCompta.Value;

			return br;
		}

		/// <summary>
		/// Builds the account as the family's supplier account prefix followed by the supplier
		/// code. Example: prefix "401" and code "DUPONT" give "401DUPONT".
		/// </summary>
		private static BusinessResult<string> MettreAJourCompteComptable(Guid familleTiersId, string codeFournisseur, bool depuisImport)
		{
			BusinessResult<string> br = new BusinessResult<string>();

			FamilleTiersService familleTiersService = new FamilleTiersService();
			BusinessResult<FamilleTiers> brFamilleTiers = familleTiersService.ChargerFamilleTiersParId(familleTiersId);
			br.Merge(brFamilleTiers);
			if (br.IsSuccess)
			{
				// An unknown family outside an import returns success with a null Value. Only
				// during an import does it add the FamilleInexistantePourCreationCompte error.
				if (brFamilleTiers.Value != null)
				{
					br.Value = brFamilleTiers.Value.RadicalCpteFournisseur + codeFournisseur;
				}
				else if (depuisImport)
				{
					br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.FamilleInexistantePourCreationCompte, BusinessErrorResGestionCom.ClientFournisseur.FamilleInexistantePourCreationCompte);
				}
			}

			return br;
		}

		public BusinessResult<List<FournisseurListe>> ChargerListeFournisseursAvecEmails(List<string> listeEmails)
		{
			return FournisseurDAL.ChargerListeFournisseursAvecEmails(listeEmails);
		}

		public BusinessResult<List<TiersCommunOdyssey>> ChargerListeFournisseursOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
		{
			return FournisseurDAL.ChargerListeFournisseursOdysseyAvecListeIdTiers(listeTiersIds);
		}

		#region Chargements
		/// <summary>
		/// The navigation loaders from here down first turn a direction or code into an id, then
		/// call ChargerFournisseurParId.
		/// </summary>
		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerDernierFournisseur(InfosAChargerFournisseurEnum infosACharger)
		{
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();

			// First and last need no starting code, so an empty string is passed.
			BusinessResult<Guid> brIdFournisseur = FournisseurDAL.DonnerIdFournisseur(string.Empty, GcNavigationSensEnum.DernierTiers);
			br.Merge(brIdFournisseur);
			// An empty Guid means nothing was found (for example, an empty table or the end of the
			// list). br then stays successful with a null Value.
			if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(brIdFournisseur.Value))
			{
				// br is replaced, not merged, so only messages from the full load reach the
				// caller.
				br = this.ChargerFournisseurParId(brIdFournisseur.Value, infosACharger);
			}

			return br;
		}

		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurPrecedent(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger)
		{
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
			// Previous and next are taken relative to the given supplier code.
			BusinessResult<Guid> brIdFournisseur = FournisseurDAL.DonnerIdFournisseur(codeFournisseur, GcNavigationSensEnum.Precedent);
			br.Merge(brIdFournisseur);
			if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(brIdFournisseur.Value))
			{
				br = this.ChargerFournisseurParId(brIdFournisseur.Value, infosACharger);
			}

			return br;
		}

		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurSuivant(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger)
		{
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
			BusinessResult<Guid> brIdFournisseur = FournisseurDAL.DonnerIdFournisseur(codeFournisseur, GcNavigationSensEnum.Suivant);
			br.Merge(brIdFournisseur);
			if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(brIdFournisseur.Value))
			{
				br = this.ChargerFournisseurParId(brIdFournisseur.Value, infosACharger);
			}

			return br;
		}

		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerPremierFournisseur(InfosAChargerFournisseurEnum infosACharger)
		{
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
			BusinessResult<Guid> brIdFournisseur = FournisseurDAL.DonnerIdFournisseur(string.Empty, GcNavigationSensEnum.Premier);
			br.Merge(brIdFournisseur);
			if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(brIdFournisseur.Value))
			{
				br = this.ChargerFournisseurParId(brIdFournisseur.Value, infosACharger);
			}

			return br;
		}

		public BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParCode(string code, InfosAChargerFournisseurEnum infosACharger)
		{
			BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
			// An unknown code gives an empty Guid and so a successful result with a null Value.
			// SauverListeFournisseursPourDuplicationParametrage relies on this to detect new
			// suppliers.
			BusinessResult<Guid> brFournisseurId = FournisseurDAL.ChargerIdFournisseurParCode(code);
			br.Merge(brFournisseurId);
			if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(brFournisseurId.Value))
			{
				br = this.ChargerFournisseurParId(brFournisseurId.Value, infosACharger);
			}

			return br;
		}

		/// <summary>
		/// Returns the id of every supplier matched by a default ClientFournisseurLookupFilter,
		/// taken from the keys of the lookup dictionary.
		/// </summary>
		public BusinessResult<List<Guid>> ChargerListeFournisseurIdPourDuplication()
		{
			BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
			br.Value = new List<Guid>();
			BusinessResult<Dictionary<Guid, FournisseurListe>> brValeur = FournisseurDAL.ChargerFournisseurListesBase(new ClientFournisseurLookupFilter());
			br.Merge(brValeur);
			if (!br.IsSuccess)
			{
				return br;
			}

			br.Value.AddRange(brValeur.Value.Keys);

			return br;
		}

		/// <summary>
		/// Loads each listed supplier in full, with its note, for duplication, keeping the order of
		/// listeId.
		/// </summary>
		public BusinessResult<List<FournisseurSaisie>> ChargerListeFournisseursPourDuplication(List<Guid> listeId)
		{
			Requires.NotNull(listeId, "listeId");

			BusinessResult<List<FournisseurSaisie>> br = new BusinessResult<List<FournisseurSaisie>>();
			br.Value = new List<FournisseurSaisie>();
			// RecupererInformationSuivantEnum tests eight of these flags. AccisesParametres and
			// GestionRolesTiers are still passed along with the others.
			InfosAChargerFournisseurEnum infosACharger = InfosAChargerFournisseurEnum.AccisesParametres |
														 InfosAChargerFournisseurEnum.AdresseLivraison |
														 InfosAChargerFournisseurEnum.InformationsGRC |
														 InfosAChargerFournisseurEnum.FormesDocuments |
														 InfosAChargerFournisseurEnum.InformationsFacturation |
														 InfosAChargerFournisseurEnum.InformationsComptables |
														 InfosAChargerFournisseurEnum.RegroupementsTransfertsDocuments |
														 InfosAChargerFournisseurEnum.InformationsAccises |
														 InfosAChargerFournisseurEnum.ZonesLibres |
														 InfosAChargerFournisseurEnum.GestionRolesTiers;
			foreach (Guid fournisseurId in listeId)
			{
				BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur = this.ChargerFournisseurParId(fournisseurId, infosACharger);
				br.Merge(brFournisseur);
				// The first supplier that fails to load ends the loop and returns the suppliers
				// loaded so far.
				if (!br.IsSuccess)
				{
					return br;
				}

				// CommentaireStreamingService
				BusinessResult<string> brCommentaire = ChargerCommentaire(fournisseurId);
				br.Merge(brCommentaire);

				if (br.IsSuccess)
				{
					if (brCommentaire.Value != null)
					{
						// A null comment leaves BlocNotes as loaded, which
						// SauverFournisseursADupliquer takes to mean "no note to save".
						brFournisseur.Value.Item1.BlocNotes = brCommentaire.Value;
					}
				}

				br.Value.Add(brFournisseur.Value.Item1);
			}

			return br;
		}

		/// <summary>
		/// Reads the free-text note stored under the key "Contenu" for the tiers. The Value stays
		/// null when there is no note or it is empty.
		/// </summary>
		public static BusinessResult<string> ChargerCommentaire(Guid tiersId)
		{
			BusinessResult<string> br = new BusinessResult<string>();
			using (MemoryStream stream = new MemoryStream())
			{
				// On crée un ressource string vide qu'on met dans le stream pour qu'il sache quelle ressource il doit compléter
				CommentaireStreamParameters parameter = CreerCommentaireStreamParameter(new Commentaires { ValeursCommentaires = { { "Contenu", string.Empty } } }, stream, tiersId);
				CommentaireStreamingService commentaireService = new CommentaireStreamingService();
				// The response is disposed before the memory stream, and the stream stays open for
				// the whole service call.
				using (StreamResponse response = commentaireService.ChargerCommentaire(parameter))
				{
					CommentairesResponse lesResultats = CommentairesStreamingHelper.LireReponse(response.Stream);
					br.Merge(response.Br);
					// Count is checked first, so an empty response dictionary never gets an
					// indexed lookup.
					if (br.IsSuccess && lesResultats.ValeursCommentaires.Count > 0 && !StringHelper.IsNullOrEmpty(lesResultats.ValeursCommentaires["Contenu"]))
					{
						br.Value = lesResultats.ValeursCommentaires["Contenu"];
					}
				}
			}

			return br;
		}
		#endregion
		/// <summary>
		/// Wraps a serialized Commentaires object in streaming parameters aimed at the
		/// FournisseurCommentaire table of the GCGestCom schema, keyed by FournisseurId. The caller
		/// owns the stream and must keep it open until the service call ends.
		/// </summary>
		private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, Guid tiersId)
		{
			// On passe par l'objet permettant d'obtenir les données XML
			DataContractSerializer serializer = new DataContractSerializer(typeof(Commentaires));
			// On sérialise dans le stream
			serializer.WriteObject(stream, commentaires);
			// On reset la position dans le stream pour se retrouver au début
			stream.Position = 0;
			CommentaireStreamParameters parameter = new CommentaireStreamParameters()
			{
				// La on met en InStream le stream
				InStream = stream,
				IdentifiantsDescriptions = new Dictionary<string, object> { { "FournisseurId", tiersId } },
				NomTable = "FournisseurCommentaire",
				SchemaBdd = "GCGestCom"
			};
			return parameter;
		}

		/// <summary>
		/// Saves suppliers copied from another setup. First it sorts out which already exist by
		/// code, then saves each remaining one under a checked code. The caller's list is changed:
		/// some suppliers are removed from it.
		/// </summary>
		internal BusinessResult SauverListeFournisseursPourDuplicationParametrage(List<FournisseurSaisie> listeFournisseurADupliquer)
		{
			BusinessResult br = new BusinessResult();
			List<FournisseurSaisie> listeFournisseurExistant = new List<FournisseurSaisie>();
			List<FournisseurSaisie> fournisseurAEnlever = new List<FournisseurSaisie>();
			foreach (FournisseurSaisie fournisseurASauver in listeFournisseurADupliquer)
			{
				//On vérifie si le four existe déjà
				BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brChargementFournisseurExistant = this.ChargerFournisseurParCode(fournisseurASauver.Code, InfosAChargerFournisseurEnum.GestionRolesTiers);
				br.Merge(brChargementFournisseurExistant);
				if (!br.IsSuccess)
				{
					return br;
				}

				if (brChargementFournisseurExistant.Value != null
					&& brChargementFournisseurExistant.Value.Item1 != null)
				{
					// An existing supplier with no other role goes to listeFournisseurExistant,
					// which SupprimerOuRecodierTiersListe compares against. Existing suppliers
					// that hold another role are not added.
					if (brChargementFournisseurExistant.Value.Item1.GestionRolesTiers == null ||
						!GestionRolesTiersRules.PossedeAutreRole(brChargementFournisseurExistant.Value.Item1))
					{
						listeFournisseurExistant.Add(brChargementFournisseurExistant.Value.Item1);
					}
				}
				else
				{
					// A supplier not found by code and flagged EstDepot is taken out of the
					// duplication list.
					if (fournisseurASauver.GestionRolesTiers.EstDepot)
					{
						//Lister les fournisseurs qui sont déjà des Dépots et qui sont à dupliquer.
						fournisseurAEnlever.Add(fournisseurASauver);
					}
				}
			}

			//Supprimer les fournisseurs qui sont déjà des Dépots
			foreach (FournisseurSaisie fournisseurADedoublonner in fournisseurAEnlever)
			{
				// Removal happens after the loop so the list is never changed while being
				// enumerated.
				listeFournisseurADupliquer.Remove(fournisseurADedoublonner);
			}

			// Save failures here add an error but do not stop the loop, so the other suppliers are
			// still tried and every failing code is reported.
			foreach (FournisseurSaisie fournisseurASauver in DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeFournisseurADupliquer, listeFournisseurExistant))
			{
				// deuxieme recodification du code. Si dédoublonné entre la première et la deuxième boucle.
				BusinessResult<string> brCodeRecodifie = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(fournisseurASauver.Code);
				br.Merge(brCodeRecodifie);
				if (!brCodeRecodifie.IsSuccess)
				{
					br.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, new object[] { fournisseurASauver.Code });
				}
				else
				{
					// An empty recoded value means the current code is kept.
					if (!brCodeRecodifie.Value.IsNullOrEmpty())
					{
						fournisseurASauver.Code = brCodeRecodifie.Value;
					}

					BusinessResult brSauverFournisseur = SauverFournisseur(fournisseurASauver);
					br.Merge(brSauverFournisseur);
					if (!brSauverFournisseur.IsSuccess)
					{
						br.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, new object[] { fournisseurASauver.Code });
					}

					// Runs even when the save above failed. Its own errors are merged into the
					// same result.
					br.Merge(this.SauverFournisseursADupliquer(fournisseurASauver));
				}
			}

			return br;
		}

		/// <summary>
		/// Saves the parts that the main supplier save does not write (one delivery address, the
		/// note, roles). It also saves the supplier again when it holds another role.
		/// </summary>
		private BusinessResult SauverFournisseursADupliquer(FournisseurSaisie fournisseur)
		{
			BusinessResult br = new BusinessResult();

			//Adresse de livraison
			if (fournisseur.AdressesLivraison.Any())
			{
				List<AdresseLivraison> listeAdressesLiv = new List<AdresseLivraison>();
				// Only the first delivery address is copied, and its default packaging id is
				// cleared before saving.
				AdresseLivraison adresse = fournisseur.AdressesLivraison.FirstOrDefault();
				adresse.EmballageParDefautId = null;
				listeAdressesLiv.Add(adresse);

				br.Merge(SauverAdressesLivraison(fournisseur, listeAdressesLiv));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			//Bloc note
			if (fournisseur.BlocNotes != null)
			{
				br.Merge(SauverBlocNote(fournisseur.BlocNotes, fournisseur.Id));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			// Sauvegarde de la liste des formes.
			foreach (FormeDocumentTiers forme in fournisseur.ListeFormesDocuments.FormesDocuments)
			{
				// Avec l'id on ne pourra pas sauver la forme
				forme.FormModeleMailId = null;
			}

			// On n'enregistre ici que les fournisseurs qui possèdent un autre rôle.
			if (fournisseur.GestionRolesTiers != null && GestionRolesTiersRules.PossedeAutreRole(fournisseur))
			{
				br.Merge(this.SauverFournisseur(fournisseur));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			// Roles are always recorded, whatever the result of the role test above.
			br.Merge(DuplicationParametragesService.EnregistrerRolesTiers(fournisseur, fournisseur.TypeDenomination));
			
			return br;
		}

		/// <summary>
		/// Saves the note as a "Contenu" entry in the FournisseurCommentaire table, keyed by
		/// FournisseurId.
		/// </summary>
		private static BusinessResult SauverBlocNote(string blocNote, Guid id)
		{
			BusinessResult resultat = new BusinessResult();
			CommentaireStreamingService commentaireStreamingService = new CommentaireStreamingService();
			CommentaireStreamParameters paramatres = new CommentaireStreamParameters();

			// On crée un stream pour envoyer les données de sauvegarde (ici c'est un memoryStream mais rien ne l'empêche de devenir un FileStream)
			// Le usings est obligatoire pour delete le stream même si une execption est lancée entre temps
			using (MemoryStream memoryStream = new MemoryStream())
			{
				Commentaires commentaires = new Commentaires();
				commentaires.ValeursCommentaires.Add("Contenu", blocNote);
				DataContractSerializer serializer = new DataContractSerializer(typeof(Commentaires));
				serializer.WriteObject(memoryStream, commentaires);
				// Without this rewind the service would read from the end of the stream and find
				// no note.
				memoryStream.Position = 0;
				paramatres.InStream = memoryStream;

				paramatres.IdentifiantsDescriptions = new Dictionary<string, object> { { "FournisseurId", id } };
				paramatres.NomTable = "FournisseurCommentaire";
				paramatres.SchemaBdd = "GCGestCom";
				ResponseBase response = commentaireStreamingService.EnregistrerCommentaire(paramatres);
				resultat.Merge(response.Br);
			}

			return resultat;
		}

		/// <summary>
		/// Serializes the given addresses and sends them as the supplier's delivery addresses (type
		/// Four).
		/// </summary>
		private static BusinessResult SauverAdressesLivraison(FournisseurSaisie four, List<AdresseLivraison> listeAdressesLiv)
		{
			BusinessResult br = new BusinessResult();
			AdresseLivraisonStreamingService adresseServices = new AdresseLivraisonStreamingService();
			AdressesLivraisonStreamParameters parameters = new AdressesLivraisonStreamParameters();

			using (MemoryStream stream = new MemoryStream())
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(List<AdresseLivraison>));
				serializer.WriteObject(stream, listeAdressesLiv);
				stream.Position = 0;
				parameters.InStream = stream;
				parameters.TiersId = four.Id;
				parameters.TypeTiers = TypeTiersEnum.Four;
				AdressesLivraisonSauverResponse response = adresseServices.SauverAdressesLivraisons(parameters);
				br.Merge(response.Br);
			}

			return br;
		}

		#region Sauvegarde

		/// <summary>
		/// Cette méthode sauvegarde le fournisseur et les informations l'accompagnant :
		/// - Entité CFGIP : entreprise etc...
		/// - Entité GC fournisseur
		/// </summary>
		/// <param name="fournisseurASauver">Le fournisseur à sauver</param>
		public BusinessResult SauverFournisseur(FournisseurSaisie fournisseurASauver)
		{
			// Validation runs before any session opens, so an invalid code returns without
			// starting one.
			Requires.NotNull(fournisseurASauver, "fournisseurASauver");

			BusinessResult br = new BusinessResult();
			// The id comes from ClientFournisseurRules rather than straight from the entity.
			Guid fournisseurId = ClientFournisseurRules.RecupererFournisseurId(fournisseurASauver);

			ParamGenTiersService tiersParamGenTiersService = new ParamGenTiersService();
			BusinessResult<ParamGenTiers> brParamGenTiers = tiersParamGenTiersService.ChargerParamGenTiers();
			br.Merge(brParamGenTiers);

			// If the general parameters load as null, code validation is skipped and the save goes
			// on.
			if (br.IsSuccess && brParamGenTiers.Value != null)
			{
				br.Merge(TiersRules.ValiderCode(fournisseurASauver, brParamGenTiers.Value.TypeCodification));
			}

			if (!br.IsSuccess)
			{
				return br;
			}

			using (var session = new GCDataAccessSession(br, typeof(FournisseurService)))
			{
				// Existence, read once, decides later between insert and update in
				// AjouterOuModifierFournisseur.
				BusinessResult<bool> brExistance = FournisseurDAL.VerifierExistenceId(fournisseurId);
				br.Merge(brExistance);
				if (!br.IsSuccess)
				{
					return br;
				}

				// True means the tiers has just been converted between natural person and company,
				// and the conversion already saved the new identity.
				BusinessResult<bool> brPersonneMorale = EnregistrerFournisseurCFGIPSuiteModificationDenomination(fournisseurId, fournisseurASauver);
				br.Merge(brPersonneMorale);
				if (!br.IsSuccess)
				{
					return br;
				}

				//Si il y a eu une transformation on prend la nouvelle entité
				if (!brPersonneMorale.Value)
				{
					// Without a conversion, the identity matching TypeDenomination is saved. For a
					// company, its establishment is saved too.
					if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
					{
						PersonnePhysiqueService personnePhysiqueService = new PersonnePhysiqueService();
						br.Merge(personnePhysiqueService.EnregistrerPersonnePhysique(fournisseurASauver.PersonnePhysique));
					}
					else
					{
						br.Merge(EnregistrerEntrepriseEtEtablissement(fournisseurASauver));
					}
				}

				if (!br.IsSuccess)
				{
					return br;
				}

				// Enregistrement du fournisseur CFGIP
				br.Merge(EnregistrerFournisseurCFGIP(fournisseurASauver));
				if (!br.IsSuccess)
				{
					return br;
				}

				br.Merge(this.AjouterOuModifierFournisseur(fournisseurASauver, fournisseurId, brExistance.Value));
				if (!br.IsSuccess)
				{
					return br;
				}

				// Phones and emails hang off the coordinates of whichever identity matches
				// TypeDenomination. So the matching PersonnePhysique or Entreprise must have its
				// Coordonnees set.
				if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					//Enregistrer les infos du fournisseur relatif aux tables Téléphones et Email.
					br.Merge(CoordonneesService.SauverTelephonesParCoordonneesId(fournisseurASauver.Telephones, fournisseurASauver.PersonnePhysique.Coordonnees.Id));
					if (!br.IsSuccess)
					{
						return br;
					}

					br.Merge(CoordonneesService.SauverEmailsParCoordonneesId(fournisseurASauver.Emails, fournisseurASauver.PersonnePhysique.Coordonnees.Id));
				}
				else
				{
					//Enregistrer les infos du fournisseur relatif aux tables Téléphones et Email.
					br.Merge(CoordonneesService.SauverTelephonesParCoordonneesId(fournisseurASauver.Telephones, fournisseurASauver.Entreprise.Coordonnees.Id));
					if (!br.IsSuccess)
					{
						return br;
					}

					br.Merge(CoordonneesService.SauverEmailsParCoordonneesId(fournisseurASauver.Emails, fournisseurASauver.Entreprise.Coordonnees.Id));
				}	

				// Complete is reached only when every earlier step succeeded. The result of the
				// last email save is not checked first.
				session.Complete();
			}

			return br;
		}

		/// <summary>
		/// Marks the supplier unusable first when asked. Then it inserts or updates depending on
		/// whether the id existed at the start of the save.
		/// </summary>
		private BusinessResult AjouterOuModifierFournisseur(FournisseurSaisie fournisseurASauver, Guid fournisseurId, bool existance)
		{
			BusinessResult br = new BusinessResult();

			if (fournisseurASauver.Inutilisable)
			{
				br.Merge(this.RendreFournisseurInutilisable(fournisseurId));
			}

			if (br.IsSuccess)
			{
				if (!existance)
				{
					br.Merge(AjouterFournisseur(fournisseurId, fournisseurASauver));
				}
				else
				{
					br.Merge(ModifierFournisseur(fournisseurId, fournisseurASauver));
				}
			}

			return br;
		}

		/// <summary>
		/// Updates the supplier. Each child set (forms, taxes, free zones, fairs) is rewritten by
		/// delete-then-insert, but only when its property is non-null. A null property leaves the
		/// stored rows as they are.
		/// </summary>
		private static BusinessResult ModifierFournisseur(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = new BusinessResult();

			// An update that carries accounting information must have a non-blank account. A null
			// InformationsComptables skips this rule.
			if (fournisseurASauver.InformationsComptables != null && string.IsNullOrWhiteSpace(fournisseurASauver.InformationsComptables.CompteComptable))
			{
				br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableObligatoire);
			}

			if (!br.IsSuccess)
			{
				return br;
			}

			br.Merge(FournisseurDAL.ModifierFournisseur(fournisseurASauver));
			if (!br.IsSuccess)
			{
				return br;
			}

			if (fournisseurASauver.ListeFormesDocuments != null)
			{
				// The language is saved with the forms because both live in ListeFormesDocuments.
				br.Merge(FournisseurDAL.SauverLangage(fournisseurId, fournisseurASauver.ListeFormesDocuments.LangageId));
				if (br.IsSuccess)
				{
					br.Merge(ModifierFormes(fournisseurId, fournisseurASauver));
				}

				if (!br.IsSuccess)
				{
					return br;
				}
			}

			if (fournisseurASauver.Taxes != null)
			{
				br.Merge(ModifierTaxes(fournisseurId, fournisseurASauver));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			if (fournisseurASauver.ListeValeursZonesLibresTiers != null)
			{
				br.Merge(ModifierZoneLibres(fournisseurId, fournisseurASauver));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			if (fournisseurASauver.InformationsGRC != null)
			{
				br.Merge(ModifierFoires(fournisseurId, fournisseurASauver));
			}

			return br;
		}

		/// <summary>
		/// Replaces every trade fair link of the supplier: all are deleted, then each id in
		/// FoiresSalon is added. An empty list removes all links.
		/// </summary>
		private static BusinessResult ModifierFoires(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			////////// Suppression
			BusinessResult br = FournisseurDAL.SupprimerFoireSalon(fournisseurId);
			if (!br.IsSuccess)
			{
				return br;
			}

			////////// Ajout
			foreach (Guid foireSalonId in fournisseurASauver.InformationsGRC.FoiresSalon)
			{
				br.Merge(FournisseurDAL.AjouterFournisseurFoireSalon(fournisseurId, foireSalonId));
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			return br;
		}

		/// <summary>
		/// Deletes every stored free-zone value, then re-adds each value that holds data.
		/// </summary>
		private static BusinessResult ModifierZoneLibres(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			////////// Suppression
			BusinessResult br = FournisseurDAL.SupprimerZoneLibre(fournisseurId);

			////////// Ajout
			if (fournisseurASauver.ListeValeursZonesLibresTiers != null)
			{
				foreach (ValeurZoneLibreTiers valeurZoneLibre in fournisseurASauver.ListeValeursZonesLibresTiers.ValeursZonesLibres)
				{
					// The check sits at the top of the loop, so a failed delete stops before any
					// insert. A failure on the last insert still shows in the returned result.
					if (!br.IsSuccess)
					{
						return br;
					}

					// A zone with no date, list id, text or number is skipped. Clearing a zone in
					// the input therefore removes its stored row.
					if (valeurZoneLibre.ValeurDate == null && valeurZoneLibre.ValeurListeId.IsNullOrEmpty() && string.IsNullOrEmpty(valeurZoneLibre.ValeurTexte) && valeurZoneLibre.ValeurNumerique == null)
					{
						continue;
					}

					br.Merge(FournisseurDAL.AjoutValeurZoneLibre(fournisseurId, valeurZoneLibre));
				}
			}

			return br;
		}

		/// <summary>
		/// Deletes all taxes of the supplier, then inserts each string in Taxes. An empty list
		/// leaves none.
		/// </summary>
		private static BusinessResult ModifierTaxes(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			////////// Suppression
			BusinessResult br = FournisseurDAL.SupprimerTaxes(fournisseurId);
			foreach (string taxe in fournisseurASauver.Taxes)
			{
				if (!br.IsSuccess)
				{
					return br;
				}

				////////// Ajout
				br.Merge(FournisseurDAL.AjouterTaxes(fournisseurId, taxe));
			}

			return br;
		}

		/// <summary>
		/// Deletes all document forms, then re-adds only forms that have a mail form, a paper form
		/// or a mail template id.
		/// </summary>
		private static BusinessResult ModifierFormes(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			////////// Suppression
			BusinessResult br = FournisseurDAL.SupprimerFormes(fournisseurId);

			////////// Ajout
			if (fournisseurASauver.ListeFormesDocuments != null)
			{
				foreach (FormeDocumentTiers forme in fournisseurASauver.ListeFormesDocuments.FormesDocuments)
				{
					if (!br.IsSuccess)
					{
						return br;
					}

					if (string.IsNullOrEmpty(forme.FormMail) && string.IsNullOrEmpty(forme.FormPapier) && forme.FormModeleMailId.IsNullOrEmpty())
					{
						continue;
					}

					br.Merge(FournisseurDAL.AjouterFormesDocuments(fournisseurId, forme));
				}
			}

			return br;
		}

		/// <summary>
		/// Inserts the base supplier row first, then its details, which depend on it.
		/// </summary>
		private static BusinessResult AjouterFournisseur(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = FournisseurDAL.AjouterFournisseur(fournisseurASauver);
			if (!br.IsSuccess)
			{
				return br;
			}

			BusinessResult brAjoutDetail = AjouterDetailsFournisseur(fournisseurId, fournisseurASauver);
			br.Merge(brAjoutDetail);

			return br;
		}

		/// <summary>
		/// Saves the child data of a new supplier. Taxes and InformationsGRC.FoiresSalon are
		/// iterated without a null test, so the caller must set them.
		/// </summary>
		private static BusinessResult AjouterDetailsFournisseur(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = new BusinessResult();
			br.Merge(EnregistrerListeFormeDocuments(fournisseurId, fournisseurASauver));

			foreach (string taxe in fournisseurASauver.Taxes)
			{
				if (!br.IsSuccess)
				{
					return br;
				}

				br.Merge(FournisseurDAL.AjouterTaxes(fournisseurId, taxe));
			}

			if (!br.IsSuccess)
			{
				return br;
			}

			foreach (Guid foireSalonId in fournisseurASauver.InformationsGRC.FoiresSalon)
			{
				if (!br.IsSuccess)
				{
					return br;
				}

				br.Merge(FournisseurDAL.AjouterFournisseurFoireSalon(fournisseurId, foireSalonId));
			}

			if (fournisseurASauver.ListeValeursZonesLibresTiers != null)
			{
				foreach (ValeurZoneLibreTiers valeurZoneLibre in fournisseurASauver.ListeValeursZonesLibresTiers.ValeursZonesLibres)
				{
					if (!br.IsSuccess)
					{
						return br;
					}

					// Uses the same empty-value rule as ModifierZoneLibres, so inserts and updates
					// store the same rows for the same input.
					if (valeurZoneLibre.ValeurDate == null && valeurZoneLibre.ValeurListeId.IsNullOrEmpty() && string.IsNullOrEmpty(valeurZoneLibre.ValeurTexte) && valeurZoneLibre.ValeurNumerique == null)
					{
						continue;
					}

					br.Merge(FournisseurDAL.AjoutValeurZoneLibre(fournisseurId, valeurZoneLibre));
				}
			}

			return br;
		}

		/// <summary>
		/// Saves the language and then each form holding data. This is the opposite of the skip
		/// test in ModifierFormes.
		/// </summary>
		private static BusinessResult EnregistrerListeFormeDocuments(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = new BusinessResult();

			if (fournisseurASauver.ListeFormesDocuments != null)
			{
				br.Merge(FournisseurDAL.SauverLangage(fournisseurId, fournisseurASauver.ListeFormesDocuments.LangageId));
				if (!br.IsSuccess)
				{
					return br;
				}

				foreach (FormeDocumentTiers forme in fournisseurASauver.ListeFormesDocuments.FormesDocuments)
				{
					if (!string.IsNullOrEmpty(forme.FormMail) || !string.IsNullOrEmpty(forme.FormPapier) || !forme.FormModeleMailId.IsNullOrEmpty())
					{
						br.Merge(FournisseurDAL.AjouterFormesDocuments(fournisseurId, forme));
					}

					if (!br.IsSuccess)
					{
						return br;
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Converts the input into a CFGIP supplier and saves it. When no accounting information is
		/// given, it reuses the stored account so the account is not lost.
		/// </summary>
		private static BusinessResult EnregistrerFournisseurCFGIP(FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = new BusinessResult();
			// On récupère les informations du FournisseurCFGIP
			FournisseurCFGIP fournisseurCFGIP = ClientFournisseurRules.TransformerFournisseurSaisieVersFournisseurCFGIP(fournisseurASauver);
			// Le service métier de FournisseurCFGIP
			Lanlavik.CFGIP.General.Tiers.FournisseurService fournisseurService = new Lanlavik.CFGIP.General.Tiers.FournisseurService();
			//Vérifier si l'objet InformationsComptables est nulle c'est que l' assistant a été fermer donc faut garder l'ancienné système de stockage de compte comptable
			if (fournisseurASauver.InformationsComptables == null)
			{
				//Récupérer le CompteComptable 
				BusinessResult<InformationsComptables> brChargerInfoComptable = FournisseurDAL.ChargerInformationsComptablesParFournisseurId(fournisseurCFGIP.TiersId);

				br.Merge(brChargerInfoComptable);
				if (br.IsSuccess && brChargerInfoComptable.Value != null)
				{
					//Affecter la valeur à fournisseurCFGIP.NumeroCompte
					fournisseurCFGIP.NumeroCompte = brChargerInfoComptable.Value.CompteComptable;
					fournisseurCFGIP.ListeNumeroCompte = new List<string>();
					fournisseurCFGIP.ListeNumeroCompte.Add(brChargerInfoComptable.Value.CompteComptable);
				}
			}
			if (!br.IsSuccess)
			{
				return br;
			}

			// Création OU modification
			br = fournisseurService.EnregistreFournisseur(fournisseurCFGIP);

			return br;
		}

		/// <summary>
		/// The company is saved first, because its Id is copied into the establishment's
		/// EntrepriseTiersId before the establishment is saved.
		/// </summary>
		private static BusinessResult EnregistrerEntrepriseEtEtablissement(FournisseurSaisie fournisseurASauver)
		{
			BusinessResult br = new BusinessResult();
			EntrepriseService entrepriseService = new EntrepriseService();
			br.Merge(entrepriseService.EnregistreEntreprise(fournisseurASauver.Entreprise));
			if (!br.IsSuccess)
			{
				return br;
			}

			fournisseurASauver.Etablissement.EntrepriseTiersId = fournisseurASauver.Entreprise.Id;
			EtablissementService etablissementService = new EtablissementService();
			br.Merge(etablissementService.EnregistreEtablissement(fournisseurASauver.Etablissement, false));
			return br;
		}

		/// <summary>
		/// Converts an existing tiers when its stored identity no longer matches the wanted
		/// TypeDenomination, and returns true when it did. A new supplier, or one whose kind is
		/// unchanged, returns false.
		/// </summary>
		private static BusinessResult<bool> EnregistrerFournisseurCFGIPSuiteModificationDenomination(Guid fournisseurId, FournisseurSaisie fournisseurASauver)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();
			br.Value = false;
			BusinessResult<bool> brExiste = FournisseurDAL.VerifierExistenceId(fournisseurId);
			br.Merge(brExiste);

			// Si le fournisseur existe déjà vérification de la dénomination.
			if (br.IsSuccess && brExiste.Value)
			{
				EntrepriseService entreService = new EntrepriseService();
				BusinessResult<Entreprise> brCharger = entreService.LireEntreprise(fournisseurId);
				br.Merge(brCharger);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Stored as a natural person (no company) but now meant to be a company, or stored
				// as a company but now a natural person. Only these two mismatches trigger a
				// conversion.
				if ((brCharger.Value == null && fournisseurASauver.TypeDenomination != TypeDenomination.PersonnePhysique)
					 || (brCharger.Value != null && fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique))
				{
					TransformationTiersService transfoService = new TransformationTiersService();
					if (brCharger.Value == null)
					{
						// Natural person to company: converts using the input Entreprise, then
						// saves the input establishment.
						br.Merge(transfoService.TransformePersonnePhysiqueEnEntreprise(fournisseurASauver.Entreprise));
						if (br.IsSuccess)
						{
							EtablissementService etablissementService = new EtablissementService();
							br.Merge(etablissementService.EnregistreEtablissement(fournisseurASauver.Etablissement, false));
						}
					}
					else
					{
						EtablissementService etablissementService = new EtablissementService();
						// Company to natural person: the establishments are read before the
						// conversion, then the first one is deleted.
						BusinessResult<List<Etablissement>> brChargerEtablissement = etablissementService.LireListeEtablissements(fournisseurId);
						br.Merge(brChargerEtablissement);
						if (!br.IsSuccess)
						{
							return br;
						}

						br.Merge(transfoService.TransformeEntrepriseEnPersonnePhysique(fournisseurASauver.PersonnePhysique));
						if (br.IsSuccess && brChargerEtablissement.Value.FirstOrDefault() != null)
						{
							br.Merge(etablissementService.SupprimeEtablissement(brChargerEtablissement.Value.FirstOrDefault().Id));
						}
					}

					// Set even if a conversion step failed. The caller checks IsSuccess before
					// relying on it.
					br.Value = true;
				}
			}

			return br;
		}

		public BusinessResult RendreFournisseurInutilisable(Guid fournisseurId)
		{
			return FournisseurDAL.RendreInutilisable(fournisseurId);
		}

		/// <summary>
		/// Deletes a supplier, linked data first and the supplier rows after. The shared identity
		/// (phones, emails, natural person or company) goes too when the tiers has no other role.
		/// Nothing is committed unless suppressionPhysique is true.
		/// </summary>
		public BusinessResult SupprimerFournisseurParId(Guid fournisseurId, TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique)
		{
			BusinessResult br = new BusinessResult();

			// Service _metier pour le tiers CFGIP
			Lanlavik.CFGIP.General.Tiers.FournisseurService fournisseurCFGIPService = new Lanlavik.CFGIP.General.Tiers.FournisseurService();
			// Service _metier pour le contact
			ContactService contactService = new ContactService();

			using (var session = new GCDataAccessSession(br, typeof(ClientService)))
			{
				//Suppr des correspondances des tiers des fichiers connecteurs
				br.Merge(new ConnecteurService().SupprimerCorrespondancesTiersConnecteur(null, new List<Guid> { fournisseurId }));
				if (!br.IsSuccess)
				{
					return br;
				}

				// Suppr des contacts
				BusinessResult brSupprimerContacts = contactService.SupprimerContacts(fournisseurId);
				br.Merge(brSupprimerContacts);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Suppr des adresses de livraison
				BusinessResult brSupprimerAdresseLivraison = AdresseLivraisonService.SupprimerAdressesLivraison(fournisseurId, TypeTiersEnum.Four);
				br.Merge(brSupprimerAdresseLivraison);
				if (!br.IsSuccess)
				{
					return br;
				}

				//Suppr des relations entre le tiers et les operations ou les campagnes
				BusinessResult brSupprimerRelationsTiers = CampagneCommunicationService.SupprimerRelationsTiers(fournisseurId);
				br.Merge(brSupprimerRelationsTiers);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Suppr fournisseurs
				BusinessResult brSupprimerFournisseur = FournisseurDAL.SupprimerFournisseurParId(fournisseurId);
				br.Merge(brSupprimerFournisseur);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Suppr dans les tables fournisseurs CFGIP
				BusinessResult brSupprimerFournisseurCFGIP = fournisseurCFGIPService.SupprimerFournisseur(fournisseurId);
				br.Merge(brSupprimerFournisseurCFGIP);
				if (!br.IsSuccess)
				{
					return br;
				}

				// Si le tiers est seulement fournisseur on supprime la personne physique et son entreprise. Sinon c'est qu'il a d'autres rôles.
				if (!possedeAutreRole)
				{
					// Suppr tel et emails
					CoordonneesService coordonneesService = new CoordonneesService();
					BusinessResult brSupprimerTelephones = coordonneesService.SupprimerTelephonesParTiersId(fournisseurId);
					br.Merge(brSupprimerTelephones);
					if (!br.IsSuccess)
					{
						return br;
					}

					BusinessResult brSupprimerEmails = coordonneesService.SupprimerEmailsParTiersId(fournisseurId);
					br.Merge(brSupprimerEmails);
					if (!br.IsSuccess)
					{
						return br;
					}

					// Suppr PP / Entrepise
					if (typeDenomination == TypeDenomination.PersonnePhysique)
					{
						Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueService personnePhysiqueService = new Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueService();
						// The CFGIP deletions use the session's connection, so they take part in
						// the same session as the deletions above.
						BusinessResult brSupprimerPP = personnePhysiqueService.SupprimerPersonnePhysique(fournisseurId, session.Connection);
						br.Merge(brSupprimerPP);
					}
					else
					{
						Lanlavik.CFGIP.General.Tiers.EntrepriseService entrepriseService = new Lanlavik.CFGIP.General.Tiers.EntrepriseService();
						BusinessResult brSupprimerEntreprise = entrepriseService.SupprimeEntreprise(fournisseurId, session.Connection, CFGIP.Common.Application.Odyssey);
						br.Merge(brSupprimerEntreprise);
					}
				}

				// With suppressionPhysique false, every step still runs but the session is never
				// completed.
				if (br.IsSuccess && suppressionPhysique)
				{
					session.Complete();
				}
			}

			return br;
		}
		#endregion
	}
}
