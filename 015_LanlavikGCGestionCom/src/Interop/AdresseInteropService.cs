using System;
using System.Xml.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	using RepresentantFiscal = Lanlavik.GC.GestionCom.Tiers.RepresentantFiscal;
	/// <summary>Service d'interopérabilité réalisant la connection entre le langage Delphi et le langage Net pour le module Gestion commerciale (partie Adresse)</summary>
	public class AdresseInteropService : InteropServiceBase
	{
		/// <summary>Nom de la classe servant de cible à l'interopérabilité</summary>
		protected override string ClassNameInterop 
		{
			get {
				// Name of the native class the bridge targets; it must match the manager unit the
				// command constants are kept in sync with.
				return "TAdresseInteropManager";
			}
		}

		#region Commandes
			// ATTENTION - liste à maintenir synchronisée avec <Lanlavik\Client\Source\Adresse\Interop\LanlavikClient.Adresse.Interop.TAdresseInteropManager.pas>
			private const string COMMANDE_DONNERCOMPLEMENTCLIENTADRFAC = "COMMANDE_DONNERCOMPLEMENTCLIENTADRFAC";
			/// <summary>
			/// Each value is compared case-insensitively against the command sent by the native
			/// side, so only the spelling matters, not the case; renaming a value here without the
			/// native side leaves that command going to the base handler.
			/// </summary>
			private const string COMMANDE_DONNERCOMPLEMENTCLIENTADRLIV = "COMMANDE_DONNERCOMPLEMENTCLIENTADRLIV";
			private const string COMMANDE_DONNERCOMPLEMENTSOCIETEADR = "COMMANDE_DONNERCOMPLEMENTSOCIETEADR";
			private const string COMMANDE_DONNERCOMPLEMENTREPREFISCADR = "COMMANDE_DONNERCOMPLEMENTREPREFISCADR";
			private const string COMMANDE_DONNERCOMPLEMENTBUREAUDOUANEADR = "COMMANDE_DONNERCOMPLEMENTBUREAUDOUANEADR";
			private const string COMMANDE_DONNERCOMPLEMENTREPRESENTANTADR = "COMMANDE_DONNERCOMPLEMENTREPRESENTANTADR";
			private const string COMMANDE_DONNERCOMPLEMENTTRANSPORTEURADR = "COMMANDE_DONNERCOMPLEMENTTRANSPORTEURADR";
			private const string COMMANDE_DONNERCOMPLEMENTDEPOTADR = "COMMANDE_DONNERCOMPLEMENTDEPOTADR";
			private const string COMMANDE_DONNERCOMPLEMENTFOURNISSEURFACADR = "COMMANDE_DONNERCOMPLEMENTFOURNISSEURFACADR";
			private const string COMMANDE_DONNERCOMPLEMENTFOURNISSEURLIVADR = "COMMANDE_DONNERCOMPLEMENTFOURNISSEURLIVADR";
		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur d'instance
		/// </summary>
		[Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils (si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
		public AdresseInteropService()
		{
			
		}

		#endregion

		#region CallFromNativeWorld
		/// <summary>
		/// Méthode interceptant les appels depuis Delphi.
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">CallBackEventArgs avec la command, les arguments envoyés depuis Delphi et le résultat classique à retourner.
		/// De plus possibilité de lui affecter un BusinessResult</param>
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			// Every branch copies the serialized text into Result and also attaches the full
			// BusinessResult, so the native side gets the data and the errors or messages merged
			// from the underlying services.
			if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTSOCIETEADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseEntrepriseFacturante((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTCLIENTADRLIV, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseLivClient((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTCLIENTADRFAC, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseFacClient((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTREPREFISCADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseRepresentantFiscal((string) e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTBUREAUDOUANEADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseBureauDouane((string) e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTREPRESENTANTADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementRepresentant((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTTRANSPORTEURADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementTransporteur((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTDEPOTADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementDepot((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTFOURNISSEURFACADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseFacFournisseur((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else if (string.Compare(e.Command, COMMANDE_DONNERCOMPLEMENTFOURNISSEURLIVADR, StringComparison.OrdinalIgnoreCase) == 0)
			{
				BusinessResult<string> resultat = DonnerComplementAdresseLivFournisseur((string)e.Arguments);
				e.Result = resultat.Value;
				e.BusinessResult = resultat;
			}
			else
			{
				// Commands not handled here are passed to the base class, so a command added on
				// the native side without a branch here never reaches these methods.
				base.CallFromNativeWorld(sender, e);
			}
		}
		#endregion
		#region Méthodes privées

		/// <summary>
		/// On recupère les informations de l'adresse utile côté Delphi
		/// </summary>
		/// <param name="adresse">adresse de l'entité</param>
		/// <param name="adresseInterop">Adresse Complément utile côté Delphi</param>
		private static void RenseignerAdresseInfosInterop(Adresse adresse, AdresseInfosInterop adresseInterop)
		{
			// A null address leaves the interop object untouched; callers then serialize an object
			// holding only its default values.
			if (adresse != null)
			{
				// Null and empty values are both normalized to an empty string, so the serialized
				// output always carries all six fields, never null.
				adresseInterop.Complement = string.IsNullOrEmpty(adresse.Complement) ? string.Empty : adresse.Complement;
				adresseInterop.BoitePostale = string.IsNullOrEmpty(adresse.BoitePostale) ? string.Empty : adresse.BoitePostale;
				adresseInterop.CPDistribution = string.IsNullOrEmpty(adresse.CodePostalBureauDistrib) ? string.Empty : adresse.CodePostalBureauDistrib ;
				adresseInterop.CommuneDistribution = string.IsNullOrEmpty(adresse.CommuneBureauDistrib) ? string.Empty : adresse.CommuneBureauDistrib;
				adresseInterop.Cedex = string.IsNullOrEmpty(adresse.Cedex) ? string.Empty : adresse.Cedex;
				// The department is exposed under the name Province on the interop side.
				adresseInterop.Province = string.IsNullOrEmpty(adresse.Departement) ? string.Empty : adresse.Departement;
			}
		}
		
		/// <summary>
		/// Permet la completion des informations concernant l'adresse de facturation d'un  client
		/// </summary>
		/// <param name="codeClient">Code du client pour lequel on souhaite completer les informations d'Adresse</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseFacClient(string codeClient)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			// Only billing data is requested, so delivery addresses are not relied on here.
			BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> resultatClientService = ServiceProviderHelper<IClientService>.Instance.ChargerClientParCode(codeClient, InfosAChargerClientEnum.DonneesFacturation);
			resultat.Merge(resultatClientService);
			// On failure or a missing client the method still serializes an empty interop object;
			// the caller must check the BusinessResult, not the text alone, to detect an error.
			if (resultat.IsSuccess && resultatClientService.Value != null && resultatClientService.Value.Item1 != null)
			{
				// A private individual uses the address from its description, while any other
				// denomination type uses the registered office address of the company.
				if (resultatClientService.Value.Item1.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					if (resultatClientService.Value.Item1.PersonnePhysique != null && resultatClientService.Value.Item1.PersonnePhysique.Description != null)
					{
						RenseignerAdresseInfosInterop(resultatClientService.Value.Item1.PersonnePhysique.Description.Adresse, adresseInterop);

						// On met le NR pour la liaison avec EBP
						if (resultatClientService.Value.Item1.PersonnePhysique.TiersExport != null)
						{
							// The identification number is only filled when export data exists;
							// otherwise it keeps whatever default the interop type gives it.
							adresseInterop.NrIdentification = resultatClientService.Value.Item1.PersonnePhysique.TiersExport.NrIdentification;
						}
					}
				}
				else
				{
					if (resultatClientService.Value.Item1.Entreprise != null && resultatClientService.Value.Item1.Entreprise.Description != null)
					{
						RenseignerAdresseInfosInterop(resultatClientService.Value.Item1.Entreprise.Description.AdresseSiegeSocial, adresseInterop);

						// On met le NR pour la liaison avec EBP
						if (resultatClientService.Value.Item1.Entreprise.TiersExport != null)
						{
							adresseInterop.NrIdentification = resultatClientService.Value.Item1.Entreprise.TiersExport.NrIdentification;
						}
					}
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant l'adresse de livraison d'un  client
		/// </summary>
		/// <param name="codeClient">Code du client pour lequel on souhaite completer les informations d'Adresse</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseLivClient(string codeClient)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();

			BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> resultatClientService = ServiceProviderHelper<IClientService>.Instance.ChargerClientParCode(codeClient, InfosAChargerClientEnum.DonneesLivraison);

			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultatClientService);
			// The address lookup and the identification number are both skipped when the client
			// has no delivery address list, even if it has export data.
			if (resultat.IsSuccess && resultatClientService.Value != null && resultatClientService.Value.Item1 != null && resultatClientService.Value.Item1.AdressesLivraison != null)
			{
				// Récupère l'unique adresse de livraison, sinon l'adresse par défaut
				if (resultatClientService.Value.Item1.AdressesLivraison.Count == 1)
				{
					// With exactly one delivery address it is used whether or not it is flagged as
					// default.
					RenseignerAdresseInfosInterop(resultatClientService.Value.Item1.AdressesLivraison[0].Adresse, adresseInterop);
				}
				else
				{
					// With zero or several addresses only the first one flagged as default is
					// taken; if none is flagged the address fields stay at their defaults.
					var adresseParDefault = resultatClientService.Value.Item1.AdressesLivraison.Find(a => a.AdresseParDefaut);
					if (adresseParDefault != null)
					{
						RenseignerAdresseInfosInterop(adresseParDefault.Adresse, adresseInterop);
					}
				}

				// The identification number is taken independently of which delivery address was
				// chosen, or whether one was found at all.
				if (resultatClientService.Value.Item1.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					if (resultatClientService.Value.Item1.PersonnePhysique != null && resultatClientService.Value.Item1.PersonnePhysique.TiersExport != null)
					{
						adresseInterop.NrIdentification = resultatClientService.Value.Item1.PersonnePhysique.TiersExport.NrIdentification;
					}
				}
				else
				{
					if (resultatClientService.Value.Item1.Entreprise != null && resultatClientService.Value.Item1.Entreprise.TiersExport != null)
					{
						adresseInterop.NrIdentification = resultatClientService.Value.Item1.Entreprise.TiersExport.NrIdentification;
					}
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant l'adresse de représentant fiscal
		/// </summary>
		/// <param name="codeRepresentantFiscal">Code pour lequel on souhaite completer les informations d'Adresse</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseRepresentantFiscal(string codeRepresentantFiscal)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			BusinessResult<Guid> resultId = ServiceProviderHelper<ITiersService>.Instance.ChargerTiersIdParCode(codeRepresentantFiscal);
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultId);
			// An empty or null id means no matching third party for this code, and the second
			// service is then not called.
			if (resultat.IsSuccess && !resultId.Value.IsNullOrEmpty())
			{
				BusinessResult<RepresentantFiscal> resultatRepresentantFiscal = ServiceProviderHelper<IRepresentantFiscalService>.Instance.ChargerRepresentantFiscalParId(resultId.Value);
				// This second result is merged but not checked for success; only a non-null entity
				// with a description fills the address.
				resultat.Merge(resultatRepresentantFiscal);
				if (resultatRepresentantFiscal.Value != null && resultatRepresentantFiscal.Value.Entreprise != null && resultatRepresentantFiscal.Value.Entreprise.Description != null)
				{
					RenseignerAdresseInfosInterop(resultatRepresentantFiscal.Value.Entreprise.Description.AdresseSiegeSocial, adresseInterop);
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant le bureau de douane
		/// </summary>
		/// <param name="codeBureau">Code du bureau de douane</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseBureauDouane(string codeBureau)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			TiersFiltre filtre = new TiersFiltre();
			// An empty filter is passed so all customs offices are loaded, then the code is
			// matched in memory.
			BusinessResult<System.Collections.Generic.IEnumerable<BureauDouanes>> resultData = ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanesAvecFiltre(filtre);
			resultat.Merge(resultData);
			// Success is not checked here; any returned list is searched even if the merged result
			// carries errors.
			if (resultData.Value != null)
			{
				foreach (BureauDouanes bureau in resultData.Value)
				{
					// The match is case-insensitive and the first match wins; if several offices
					// share a code differing only in case, later ones are ignored.
					if (string.Compare(bureau.Code, codeBureau, StringComparison.OrdinalIgnoreCase) == 0)
					{
						RenseignerAdresseInfosInterop(bureau.Adresse,adresseInterop);
						break;
					}
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant le représentant
		/// </summary>
		/// <param name="codeRepresentant">Code référence du represenant</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementRepresentant(string codeRepresentant)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			BusinessResult<Representant> resultData = ServiceProviderHelper<IRepresentantService>.Instance.ChargerRepresentantParCode(codeRepresentant);
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultData);
			// Only the individual's personal address is used for a sales rep; no identification
			// number is sent.
			if (resultData.Value != null && resultData.Value.PersonnePhysique != null && resultData.Value.PersonnePhysique.Description != null)
			{
				RenseignerAdresseInfosInterop(resultData.Value.PersonnePhysique.Description.Adresse, adresseInterop);
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant le transporteur
		/// </summary>
		/// <param name="codeTransporteur">Code du transporteur</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementTransporteur(string codeTransporteur)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			// Only the company description is loaded, which is enough for the registered office
			// address and the export data read below.
			InfosAChargerTransporteurEnum infosACharger = InfosAChargerTransporteurEnum.DescriptionEntreprise;
			BusinessResult<Transporteur> resultData = ServiceProviderHelper<ITransporteurService>.Instance.ChargerTransporteurParCode(infosACharger, codeTransporteur);
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultData);
			if (resultData.Value != null && resultData.Value.Entreprise != null && resultData.Value.Entreprise.Description != null)
			{
				RenseignerAdresseInfosInterop(resultData.Value.Entreprise.Description.AdresseSiegeSocial, adresseInterop);

				// On met le NR pour la liaison avec EBP
				if (resultData.Value.Entreprise.TiersExport != null)
				{
					// As for clients, the number is only sent when export data is present on the
					// carrier's company.
					adresseInterop.NrIdentification = resultData.Value.Entreprise.TiersExport.NrIdentification;
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant le dépôt
		/// </summary>
		/// <param name="codeDepot">Code du depot</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementDepot(string codeDepot)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			BusinessResult<Depot> resultData = ServiceProviderHelper<IDepotService>.Instance.ChargerParCode(codeDepot);
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultData);
			// A depot holds its address directly; a null address is tolerated by the fill helper.
			if (resultData.Value != null)
			{
				RenseignerAdresseInfosInterop(resultData.Value.Adresse, adresseInterop);
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant l'adresse de facturation d'un  fournisseur
		/// </summary>
		/// <param name="codeFournisseur">codeFournisseur du fournisseur pour lequel on souhaite completer les informations d'Adresse</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseFacFournisseur(string codeFournisseur)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> resultatFournisseurService = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParCode(codeFournisseur, InfosAChargerFournisseurEnum.DonneesFacturation);
			resultat.Merge(resultatFournisseurService);
			// Unlike the client billing case, success is not checked here and no identification
			// number is filled for suppliers.
			if (resultatFournisseurService.Value != null && resultatFournisseurService.Value.Item1 != null)
			{
				if (resultatFournisseurService.Value.Item1.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					if (resultatFournisseurService.Value.Item1.PersonnePhysique != null && resultatFournisseurService.Value.Item1.PersonnePhysique.Description != null)
					{
						RenseignerAdresseInfosInterop(resultatFournisseurService.Value.Item1.PersonnePhysique.Description.Adresse, adresseInterop);
					}
				}
				else
				{
					if (resultatFournisseurService.Value.Item1.Entreprise != null && resultatFournisseurService.Value.Item1.Entreprise.Description != null)
					{
						RenseignerAdresseInfosInterop(resultatFournisseurService.Value.Item1.Entreprise.Description.AdresseSiegeSocial, adresseInterop);
					}
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant l'adresse de livraison d'un fournisseur
		/// </summary>
		/// <param name="codeFournisseur">Code du fournisseur pour lequel on souhaite completer les informations d'Adresse</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseLivFournisseur(string codeFournisseur)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();

			BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> resultatFournisseurService = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParCode(codeFournisseur, InfosAChargerFournisseurEnum.DonneesLivraison);

			AdresseInfosInterop adresseInterop = new AdresseInfosInterop();

			resultat.Merge(resultatFournisseurService);
			// Same selection rule as client delivery: a single address is taken as is, otherwise
			// the first one flagged as default.
			if (resultat.IsSuccess && resultatFournisseurService.Value != null && resultatFournisseurService.Value.Item1 != null && resultatFournisseurService.Value.Item1.AdressesLivraison != null)
			{
				// Récupère l'unique adresse de livraison, sinon l'adresse par défaut
				if (resultatFournisseurService.Value.Item1.AdressesLivraison.Count == 1)
				{
					RenseignerAdresseInfosInterop(resultatFournisseurService.Value.Item1.AdressesLivraison[0].Adresse, adresseInterop);
				}
				else
				{
					var adresseParDefault = resultatFournisseurService.Value.Item1.AdressesLivraison.Find(a => a.AdresseParDefaut);
					if (adresseParDefault != null)
					{
						RenseignerAdresseInfosInterop(adresseParDefault.Adresse, adresseInterop);
					}
					
				}
			}
			resultat.Value = SerializeHelper.Serialize(adresseInterop);
			return resultat;
		}

		/// <summary>
		/// Permet la completion des informations concernant une tenue dentreprise facturante
		/// </summary>
		/// <param name="codeEntreprise">Code entreprise facturante</param>
		/// <returns>BusinessResult contenant les informations sérialisées de l'adresse</returns>
		private static BusinessResult<string> DonnerComplementAdresseEntrepriseFacturante(string codeEntreprise)
		{
			BusinessResult<string> resultat = new BusinessResult<string>();
			BusinessResult<EntrepriseFacturante> resultatEntrepriseFacturanteService = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.ChargerEntrepriseFacturanteParCode(codeEntreprise);

			resultat.Merge(resultatEntrepriseFacturanteService);

			// Every link down to the registered office address must be present before anything is
			// serialized.
			if (resultatEntrepriseFacturanteService.IsSuccess && resultatEntrepriseFacturanteService.Value != null && resultatEntrepriseFacturanteService.Value.Dossier != null &&
				resultatEntrepriseFacturanteService.Value.Dossier.Entreprise != null && resultatEntrepriseFacturanteService.Value.Dossier.Entreprise.Description != null &&
				resultatEntrepriseFacturanteService.Value.Dossier.Entreprise.Description.AdresseSiegeSocial != null)
			{
				// The interop object is only created on this path, so on failure or a missing
				// address Value stays unset instead of holding an empty serialized object, unlike
				// every other command here.
				AdresseInfosInterop adresseInterop = new AdresseInfosInterop();
				RenseignerAdresseInfosInterop(resultatEntrepriseFacturanteService.Value.Dossier.Entreprise.Description.AdresseSiegeSocial, adresseInterop);
				if (resultatEntrepriseFacturanteService.Value.Dossier.Entreprise.TiersExport != null)
				{
					// The identification number comes from the company of the billing company's
					// file, like for clients and carriers.
					adresseInterop.NrIdentification = resultatEntrepriseFacturanteService.Value.Dossier.Entreprise.TiersExport.NrIdentification;
				}
				resultat.Value = SerializeHelper.Serialize(adresseInterop);
			}
			return resultat;
		}

		#endregion
	}
}
