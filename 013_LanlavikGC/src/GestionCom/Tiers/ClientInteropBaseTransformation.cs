/*
 * Builds ClientBase business objects from ClientBaseInterop data. ClientBaseInteropVersClientBase
 * copies the header fields first. Then, for each ClientChargementEnum flag set in the request, it
 * calls one converter per section (billing, billing and delivery addresses, delivery, free zones,
 * EDI, miscellaneous) and attaches the result. Sections whose flag is absent are not assigned and
 * keep what the ClientBase constructor gives them. Nullable interop values expose EstNull and are
 * copied only when a value is present, so the targets otherwise keep their defaults.
 */
using System;
using Lanlavik;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Permet de transformer les objets Tiers ClientInteropBase => ClientBase
	/// Actuellement, ne prend en charge que la transformation des propriétés simples
	/// les listes doivent être commandés dans le module qui appelle cette dll
	/// </summary>
	public static class ClientInteropBaseTransformation
	{
		#region methodes publiques
		/// <summary>
		/// Methode qui permet de transformer ClientInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="clientInterop"></param>
		/// <param name="infosEnTeteACharger"></param>
		/// <returns>ClientBase</returns>
		public static ClientBase ClientBaseInteropVersClientBase(ClientBaseInterop clientInterop, ClientChargementEnum infosEnTeteACharger)
		{
			// A null interop client returns null rather than an empty object.
			ClientBase clientBase = null;
			if (clientInterop != null)
			{
				clientBase = new ClientBase();
				// With ClientChargementEnum.None the caller gets a fresh ClientBase with no field
				// copied, not even Id.
				if (infosEnTeteACharger != ClientChargementEnum.None)
				{	
					// Header fields are copied for any request other than None, whatever sections
					// are flagged.
					clientBase.Id = clientInterop.Id;
					clientBase.Code = clientInterop.Code;
					clientBase.Nom = clientInterop.Nom;
					clientBase.FamTiersId = clientInterop.FamTiersId;
					clientBase.EstInutilisable = clientInterop.EstInutilisable;
					clientBase.EstVisible = clientInterop.EstVisible;
					clientBase.Email = clientInterop.Email;
					// Each section is tested with (flags & X) == X, so a section is loaded only
					// when all its bits are set. Example: Facturation | ZoneLibre fills
					// Facturation and ZoneLibre and leaves both addresses, Livraison, EDI and
					// Divers unassigned.
					if ((infosEnTeteACharger & ClientChargementEnum.Facturation) == ClientChargementEnum.Facturation)
					{
						// ClientFacturationInteropVersClientFacturation reads facturationInterop
						// without a null check, so clientInterop.Facturation must be non-null
						// whenever this flag is requested.
						clientBase.Facturation = ClientFacturationInteropVersClientFacturation(clientInterop.Facturation);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.AdresseFacturation) == ClientChargementEnum.AdresseFacturation)
					{
						// The same address converter serves both addresses; it returns null for a
						// null interop address, so this flag can be set even when the address is
						// absent.
						clientBase.AdresseFacturation= ClientAdresseInteropVersClientAdresse(clientInterop.AdresseFacturation);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.Livraison) == ClientChargementEnum.Livraison)
					{
						// As with billing, the delivery converter dereferences its argument, so
						// Livraison must be present when this flag is set.
						clientBase.Livraison = ClientLivraisonInteropVersClientLivraison(clientInterop.Livraison);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.AdresseLivraison) == ClientChargementEnum.AdresseLivraison)
					{
						clientBase.AdresseLivraison = ClientAdresseInteropVersClientAdresse(clientInterop.AdresseLivraison);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.ZoneLibre) == ClientChargementEnum.ZoneLibre)
					{
						clientBase.ZoneLibre = ClientZoneLibreInteropVersClientZoneLibre(clientInterop.ZoneLibre);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.EDI) == ClientChargementEnum.EDI)
					{
						clientBase.EDI = ClientEDIInteropVersClientEDI(clientInterop.EDI);
					}
					if ((infosEnTeteACharger & ClientChargementEnum.Divers) == ClientChargementEnum.Divers)
					{
						clientBase.Divers = ClientDiversInteropVersClientDivers(clientInterop.Divers);
					}
				}
			}
			return clientBase;
		}
		
		#endregion
		
		#region methodes privees
			
		/// <summary>
		/// Méthode qui permet de transformer ClientFacturationInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="facturationInterop"></param>
		/// <returns>ClientBaseFacturation</returns>
		private static ClientBaseFacturation ClientFacturationInteropVersClientFacturation(ClientBaseFacturationInterop facturationInterop)
		{
			ClientBaseFacturation clientBaseFacturation = new ClientBaseFacturation();
			clientBaseFacturation.ClientId = facturationInterop.ClientId;
			clientBaseFacturation.CategorieTarifaire = facturationInterop.CategorieTarifaire;
			// The mode is chosen by an ordinal, case-sensitive comparison: only the exact string
			// "T" gives TypeFacturation.HT; any other value, including null, an empty string or
			// "t", gives TypeFacturation.TTC.
			if(facturationInterop.HtTtc=="T"){
				clientBaseFacturation.HtTtc = TypeFacturation.HT;
			}
			else
			{
				clientBaseFacturation.HtTtc = TypeFacturation.TTC;
			}
			// The authorised outstanding amount is copied only when present; when EstNull is true
			// the property keeps whatever default ClientBaseFacturation gives it.
			if(!facturationInterop.MontantEncoursAutorise.EstNull){
				clientBaseFacturation.MontantEncoursAutorise = facturationInterop.MontantEncoursAutorise.Valeur;
			}
			clientBaseFacturation.RemiseLigne = facturationInterop.RemiseLigne;
			clientBaseFacturation.RistournePied = facturationInterop.RistournePied;
			clientBaseFacturation.SituationTVA = facturationInterop.SituationTVA;
			clientBaseFacturation.SiteInternet = facturationInterop.SiteInternet;
			// The interop property NrTVA feeds the business property NrTva, whose letter case
			// differs.
			clientBaseFacturation.NrTva = facturationInterop.NrTVA;
			clientBaseFacturation.NrAccise = facturationInterop.NrAccise;
			return clientBaseFacturation; 
		}
		
		/// <summary>
		/// Méthode qui permet de transformer ClientBaseLivraisonInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="livraisonInterop"></param>
		/// <returns>ClientBaseLivraison</returns>
		private static ClientBaseLivraison ClientLivraisonInteropVersClientLivraison(ClientBaseLivraisonInterop livraisonInterop)
		{
			// Only ClientId and Remarque are carried over for delivery; Remarque is what the RG
			// transformation exposes as the delivery remark.
			ClientBaseLivraison clientBaseLivraison = new ClientBaseLivraison();
			clientBaseLivraison.ClientId = livraisonInterop.ClientId;
			clientBaseLivraison.Remarque = livraisonInterop.Remarque;
			return clientBaseLivraison;
		}
		
		/// <summary>
		/// Méthode qui permet de transformer ClientZoneLibreInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="clientZoneLibreInterop"></param>
		/// <returns>ClientBaseZoneLibre</returns>
		public static ClientBaseZoneLibre ClientZoneLibreInteropVersClientZoneLibre(ClientBaseZoneLibreInterop clientZoneLibreInterop)
		{
			// Unlike the billing and delivery converters, this one returns null for a null input,
			// so ClientBase.ZoneLibre is set to null when the interop client has no free zone.
			ClientBaseZoneLibre clientBaseZoneLibre = null;
			if (clientZoneLibreInterop != null)
			{
				clientBaseZoneLibre = new ClientBaseZoneLibre();
				clientBaseZoneLibre.ClientId = clientZoneLibreInterop.ClientId;
				clientBaseZoneLibre.ZlListe1 = clientZoneLibreInterop.ZlListe1;
				clientBaseZoneLibre.ZlListe2 = clientZoneLibreInterop.ZlListe2;
				clientBaseZoneLibre.ZlListe3 = clientZoneLibreInterop.ZlListe3;
				clientBaseZoneLibre.ZlListe4 = clientZoneLibreInterop.ZlListe4;
				clientBaseZoneLibre.ZlListe5 = clientZoneLibreInterop.ZlListe5;
				clientBaseZoneLibre.ZlListe6 = clientZoneLibreInterop.ZlListe6;
				clientBaseZoneLibre.ZlAlpha1 = clientZoneLibreInterop.ZlAlpha1;
				clientBaseZoneLibre.ZlAlpha2 = clientZoneLibreInterop.ZlAlpha2;
				clientBaseZoneLibre.ZlAlpha3 = clientZoneLibreInterop.ZlAlpha3;
				clientBaseZoneLibre.ZlAlpha4 = clientZoneLibreInterop.ZlAlpha4;
				// Numeric and date free zones follow the EstNull pattern: a null interop value
				// leaves the business property at its default rather than overwriting it. Dates
				// are read through DateValeur, numbers through Valeur.
				if(clientZoneLibreInterop.ZlNum1.EstNull==false){
					clientBaseZoneLibre.ZlNum1 = clientZoneLibreInterop.ZlNum1.Valeur;
				}
				if(clientZoneLibreInterop.ZlNum2.EstNull==false){
					clientBaseZoneLibre.ZlNum2 = clientZoneLibreInterop.ZlNum2.Valeur;
				}
				if(clientZoneLibreInterop.ZlNum3.EstNull==false){
					clientBaseZoneLibre.ZlNum3 = clientZoneLibreInterop.ZlNum3.Valeur;
				}
				if(clientZoneLibreInterop.ZlNum4.EstNull==false){
					clientBaseZoneLibre.ZlNum4 = clientZoneLibreInterop.ZlNum4.Valeur;
				}
				if(clientZoneLibreInterop.ZlDate1.EstNull==false){
					clientBaseZoneLibre.ZlDate1 = clientZoneLibreInterop.ZlDate1.DateValeur;
				}
				if(clientZoneLibreInterop.ZlDate2.EstNull==false){
					clientBaseZoneLibre.ZlDate2 = clientZoneLibreInterop.ZlDate2.DateValeur;
				}
				// BlocNote is the only free-zone text passed through
				// DeserialisationCRLFInteropRules.RemplacerLFParCRLF instead of being copied as
				// is.
				clientBaseZoneLibre.BlocNote = DeserialisationCRLFInteropRules.RemplacerLFParCRLF(clientZoneLibreInterop.BlocNote);
			}
			return clientBaseZoneLibre;
		}
		
		/// <summary>
		/// Méthode qui permet de transformer ClientBaseDiversInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="clientDiversInterop"></param>
		/// <returns>ClientBaseDivers</returns>
		public static ClientBaseDivers ClientDiversInteropVersClientDivers(ClientBaseDiversInterop clientDiversInterop)
		{
			// Null input yields null; otherwise only ClientId and CompteCentralisateur are copied.
			ClientBaseDivers clientBaseDivers = null;
			if (clientDiversInterop != null)
			{
				clientBaseDivers = new ClientBaseDivers();
				clientBaseDivers.ClientId = clientDiversInterop.ClientId;
				clientBaseDivers.CompteCentralisateur = clientDiversInterop.CompteCentralisateur;
			}		
			return clientBaseDivers;		
		}
		
		/// <summary>
		/// Méthode qui permet de transformer ClientEDIInterop, préparés par le CO, en objet métier GC
		/// </summary>
		/// <param name="clientEDIInterop"></param>
		/// <returns>ClientBaseEDI</returns>
		public static ClientBaseEDI ClientEDIInteropVersClientEDI(ClientBaseEDIInterop clientEDIInterop)
		{
			// Null input yields null; otherwise the two GLN values are copied unchanged.
			ClientBaseEDI clientBaseEDI = null;
			if (clientEDIInterop != null)
			{
				clientBaseEDI = new ClientBaseEDI();
				clientBaseEDI.ClientId = clientEDIInterop.ClientId;
				clientBaseEDI.GLNFacturation = clientEDIInterop.GLNFacturation;
				clientBaseEDI.GLNLivraison = clientEDIInterop.GLNLivraison;
			}	
			return clientBaseEDI;
		}
		
		/// <summary>
		/// Méthode qui permet de transformer ClientAdresse, préparé par le CO, en objet métier GC
		/// </summary>
		/// <param name="clientAdresseInterop"></param>
		/// <returns>ClientBaseAdresse</returns>
		public static ClientBaseAdresse ClientAdresseInteropVersClientAdresse(ClientBaseAdresseInterop clientAdresseInterop)
		{
			// The interop address is flat, while the business one nests its fields in an
			// AdressePostale. A new AdressePostale is created on each call, so the billing and
			// delivery addresses never share an instance.
			ClientBaseAdresse clientAdresse = null;
			if (clientAdresseInterop != null)
			{
				clientAdresse = new ClientBaseAdresse();
				clientAdresse.ClientId = clientAdresseInterop.ClientId;
				clientAdresse.AdressePostale = new AdressePostale();
				clientAdresse.AdressePostale.CodePostal = clientAdresseInterop.CodePostal;
				clientAdresse.AdressePostale.EMail = clientAdresseInterop.EMail;
				clientAdresse.AdressePostale.Fax1 = clientAdresseInterop.Fax1;
				clientAdresse.AdressePostale.Fax2 = clientAdresseInterop.Fax2;
				// Libelle is the only address field passed through RemplacerLFParCRLF; all the
				// others are copied as is.
				clientAdresse.AdressePostale.Libelle = DeserialisationCRLFInteropRules.RemplacerLFParCRLF(clientAdresseInterop.Libelle);
				clientAdresse.AdressePostale.Nom = clientAdresseInterop.Nom;
				clientAdresse.AdressePostale.Pays = clientAdresseInterop.Pays;
				clientAdresse.AdressePostale.Prenom = clientAdresseInterop.Prenom;
				clientAdresse.AdressePostale.Telephone1 = clientAdresseInterop.Telephone1;
				clientAdresse.AdressePostale.Telephone2 = clientAdresseInterop.Telephone2;
				clientAdresse.AdressePostale.Telephone3 = clientAdresseInterop.Telephone3;
				clientAdresse.AdressePostale.Titre = clientAdresseInterop.Titre;
				clientAdresse.AdressePostale.Ville = clientAdresseInterop.Ville;
			}
			return clientAdresse;
		}		

		#endregion
	}
}
