using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Classe de gestion des règles métier associées à la classe Client.
	/// </summary>
	public static class ClientRules
	{			
		#region Initialisation
		
		/// <summary>
		/// Méthode qui permet d'initialiser un objet de type Client avec les valeurs par défaut pour créer un nouveau client
		/// <param name="client">le client</param>
		/// </summary>
		public static void Initialisation(Client client)
		{ 
			Requires.NotNull(client, nameof(client));
			
			// Also used before the overload that takes paramTiers, which writes to AdrFact.Pays
			// and so needs this AdressePostale to exist.
			client.AdrFact = new AdressePostale();
			client.FamilleTiers = new FamilleTiers();
			// Guid.Empty marks a client not yet saved.
			client.Id = Guid.Empty;
			client.EnvoyerMailDocTPV = true;
		}
		
		/// <summary>
		/// Méthode qui permet d'initialiser un objet de type Client avec les valeurs par défaut pour créer un nouveau client
		/// <param name="client">le client</param>
		/// <param name="paramTiers">le paramètre tiers</param>
		/// <param name="familleTiers">la famille tiers</param>
		/// </summary>
		public static void Initialisation(Client client, ParamGenTiers paramTiers, FamilleTiers familleTiers)
		{ 
			Requires.NotNull(client, nameof(client));
			
			// Without general tiers settings the default country is not set; the family and
			// creation date are still applied.
			if (paramTiers != null)
			{
				client.PaysTxId = paramTiers.PaysParDefautClientId;
				client.AdrFact.Pays = paramTiers.PaysParDefautClientId;
			}
			ClientRules.MiseVPDFamTiers(client, familleTiers);
			client.DtCre = DateTime.Now;
		}
		
		/// <summary>
		/// Méthode qui permet de mettre à jour les valeurs par défaut à partir de la famille Tiers
		/// <param name="client">le client</param>
		/// <param name="familleTiers">la famille tiers</param>
		/// </summary>
		public static void MiseVPDFamTiers(Client client, FamilleTiers familleTiers)
		{ 
			// Does nothing if either argument is null, so the client's current family stays in
			// place.
			if (familleTiers != null && client != null)
			{
				client.FamilleTiersId = familleTiers.Id;
				client.FamilleTiers = familleTiers;
			}
		}
		#endregion
		
		#region Validation
		
		/// <summary>
		/// Méthode qui gere les controles de validation 
		/// <param name="client">le nouveau client</param>
		/// </summary>
		public static  BusinessResult Validation(Client client, TypeCodificationTiersEnum typeCodificationTiersEnum)
		{ 			
			BusinessResult validation = new BusinessResult();
			
			// All checks run and every error is collected, so the caller gets the full list at
			// once. The client must not be null.
			if (String.IsNullOrWhiteSpace(client.Nom))
			{
				validation.AddError(() => client.Nom, BusinessErrorKindsGestionCom.SaisieClientFournisseur.NomObligatoire, BusinessErrorResGestionCom.Client.NomClientVide);
			}
			
			// A code is required only for manual coding; under any other coding type it may be
			// empty and is presumably filled in later.
			if (typeCodificationTiersEnum == TypeCodificationTiersEnum.Libre && String.IsNullOrEmpty(client.Code))
			{
				validation.AddError(() => client.Code, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CodeObligatoire, BusinessErrorResGestionCom.Client.ClientCodeVide);
			}

			if (client.FamilleTiers == null || client.FamilleTiersId.IsNullOrEmpty())
			{
				validation.AddError(() => client.FamilleTiersId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.FamilleObligatoire, 
				                    BusinessErrorResGestionCom.ClientFournisseur.FamilleObligatoire);
			}
			
			// Also reported against FamilleTiersId: the required summary account comes from the
			// client's family.
			if (client.FamilleTiers == null || String.IsNullOrEmpty(client.FamilleTiers.CompteClient))
			{
				validation.AddError(() => client.FamilleTiersId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, 
				                    BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
			}

			return validation;
		}
		
		#endregion
		
		#region Transforme en ClientListe
		
		/// <summary>
		/// Méthode qui permet de transformer un objet de type Client en ClientListe uniquement avec les champs dont les écrans ont besoin.
		/// </summary>
		/// <param name="client">Objet de type Client à transfomer en un objet ClientListe.</param>
		/// <returns>Un objet de type ClientListe</returns>
		public static ClientListe ClientEnClientListe(Client client)
		{
			Requires.NotNull(client, nameof(client));

			ClientListe clientListe = new ClientListe() {
				Code = client.Code,
				FamilleTiersId = client.FamilleTiersId,
				Nom = client.Nom,
				Id = client.Id,
			};
			
			if (client.AdrFact != null)
			{
				clientListe.Prenom = client.AdrFact.Prenom;
				clientListe.CodePostal = client.AdrFact.CodePostal;
				clientListe.Commune = client.AdrFact.Ville;
				clientListe.Tel1 = client.AdrFact.Telephone1;
				clientListe.Titre = client.AdrFact.Titre;
			}
			
			return clientListe;
		}
		#endregion
		
		#region méthodes publiques complément d'information client

		/// <summary>
		/// Méthode pour récupérer Nom complet (civilité, nom, puis le prénom associé du contact facturation).
		/// </summary>
		/// <param name="client">Le client dont le nom complet est souhaité.</param>
		/// <returns>Le nom complet associé au client.</returns>
		public static string DonnerNomComplet(Client client, string civilite)
		{
			string nomEditionComplet = string.Empty;

			// Returns an empty string when there is no client or no billing address. A null Nom or
			// Prenom is joined as empty, which can leave a stray space.
			if (client != null && client.AdrFact != null) {
				if (!string.IsNullOrEmpty(civilite)) {
					nomEditionComplet += civilite + " ";
				}
				nomEditionComplet += client.Nom + " " + client.AdrFact.Prenom;
			}
			return nomEditionComplet;
		}

		public static string DonnerNomCompletCourt(Client client)
		{
			Requires.NotNull(client, nameof(client));
			
			string nomComplet = "";
			// AdrFact must not be null here, since only the client is checked. A title and surname
			// each add a trailing space; with no first name the result ends in a space.
			if (!StringHelper.IsNullOrEmpty(client.AdrFact.Titre)) {
				nomComplet = nomComplet + client.AdrFact.Titre + " ";
			}
			if (!StringHelper.IsNullOrEmpty(client.AdrFact.Nom)) {
				nomComplet = nomComplet + client.AdrFact.Nom + " ";
			}
			if (!StringHelper.IsNullOrEmpty(client.AdrFact.Prenom)) {
				nomComplet = nomComplet + client.AdrFact.Prenom;
			}

			return nomComplet;
		}

		/// <summary>
		/// Méthode pour récupérer la concaténation Code + Civilite + Nom + " " + Prenom + code postal + ville, (utilisé pour le tri dans les éditions)
		/// </summary>
		/// <param name="client">Le client dont le nom complet est souhaité.</param>
		/// <returns>Le nom complet associé au client.</returns>
		public static string DonnerCiviliteNomPrenomCpVille(Client client, string civilite)
		{
			string nomComplet = string.Empty;

			// Example: code C01, civility M., name Dupont, first name Jean, postcode 75001, town
			// Paris gives "C01 - M. Dupont Jean - 75001 Paris".
			if (client != null && client.AdrFact != null) {
				nomComplet = client.Code + " - ";
				if (!string.IsNullOrEmpty(civilite)) {
					nomComplet = nomComplet + civilite + " ";
				}
				nomComplet = nomComplet + client.Nom + " " + client.AdrFact.Prenom;
				if (!string.IsNullOrEmpty(client.AdrFact.CodePostal) && !string.IsNullOrEmpty(client.AdrFact.Ville)) {
					nomComplet = nomComplet + " - " + client.AdrFact.CodePostal + " " +
						client.AdrFact.Ville;
				} else if (string.IsNullOrEmpty(client.AdrFact.CodePostal) &&
					!string.IsNullOrEmpty(client.AdrFact.Ville)) {
					nomComplet = nomComplet + " - " + client.AdrFact.Ville;
				} else if (!string.IsNullOrEmpty(client.AdrFact.CodePostal)) {
					nomComplet = nomComplet + " - " + client.AdrFact.CodePostal;
				}
			} else if (client != null) {
				// Without a billing address the civility is added unchecked, so an empty one gives
				// a double space.
				nomComplet = client.Code + " - " + civilite + " " + client.Nom;
			}
			return nomComplet;
		}
		#endregion
	}
}
