using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	/// <summary>
	/// Rules associées à HistoriqueConnecteur
	/// </summary>
	public static class HistoriqueConnecteurRules
	{
		/// <summary>
		/// Donner un filtre historique pour les documents reçus en connecteur contenant des NR document externe et des codes tiers associés aux commandes.
		/// </summary>
		/// <param name="couplesNrDocCodeTiersExterne"></param>
		/// <param name="connecteurId"></param>
		/// <returns></returns>
		public static FiltreHistoriqueSynchroConnecteur DonnerFiltreHistoriqueDocumentsAvecNrDocumentsCodeTiers(List<Tuple<string , string>> couplesNrDocCodeTiersExterne , Guid connecteurId)
		{
			// Restricted to Document data for this connector.
			var filtre = new FiltreHistoriqueSynchroConnecteur
						 {
							 ConnecteurId = connecteurId,
							 TypeDonneesSynchroConnecteur = TypeDonneesSynchroConnecteurEnum.Document
			             };

			//Ajouter à la liste des nr docs externes, la liste des premiers termes des tuples.
			filtre.ListeNumeroDocumentExterne.AddRange(couplesNrDocCodeTiersExterne.Select(x => x.Item1));

			return filtre;
		}

		/// <summary>
		/// Construire un nouveau dossier rapport historique pour ce connecteur
		/// </summary>
		/// <returns></returns>
		public static HistoriqueEnvoiConnecteur CreerHistoriqueEnvoiConnecteur(Connecteur connecteur, TypeDonneesSynchroConnecteurEnum typeDonneesSynchro,
																			   TypeSelectionEnvoiConnecteurEnum typeSelectionEnvoiConnecteur, DateTime dateEnvoi,
																			   string rapportSynchro)
		{
			Requires.NotNull(connecteur, "connecteur");

			// The send date comes from the caller, unlike the reception and error records, which
			// take the local current time.
			return new HistoriqueEnvoiConnecteur
			       {
				       CodeConnecteur = connecteur.Code,
				       ConnecteurId = connecteur.Id,
				       DtEnvoi = dateEnvoi,
				       Id = Guid.NewGuid(),
				       TypeDonneeSynchroConnecteur = typeDonneesSynchro,
				       TypeSelectionEnvoiConnecteur = typeSelectionEnvoiConnecteur,
				       DetailEnvoi = rapportSynchro
			       };
		}

		/// <summary>
		/// Construire une nouvelle ligne d'historique de reception de connecteur avec le tiersId pour un envoi de type tiers
		/// </summary>
		/// <param name="connecteur"></param>
		/// <param name="typeDonnees"></param>
		/// <param name="tiersId"></param>
		/// <param name="codeTiersOrigine"></param>
		/// <returns></returns>
		public static HistoriqueReceptionConnecteur CreerHistoriqueReceptionConnecteur(Connecteur connecteur, TypeDonneesSynchroConnecteurEnum typeDonnees, Guid tiersId, string codeTiersOrigine)
		{
			Requires.NotNull(connecteur, "connecteur");
			
			
			// Each call creates a new Id, so a record built twice becomes two separate history
			// lines.
			return new HistoriqueReceptionConnecteur
			       {
					Id            =Guid.NewGuid(),
					ConnecteurId = connecteur.Id,
					TypeDonneeSynchroConnecteur = typeDonnees,
					DtIntegration = System.DateTime.Now,
					TiersId = tiersId,
					CodeTiersExterne = codeTiersOrigine 
					};
		}

		/// <summary>
		/// Construire une nouvelle ligne d'historique de reception de connecteur avec le NrDocExterne pour un envoi de type document
		/// </summary>
		/// <param name="connecteur"></param>
		/// <param name="typeDonnees"></param>
		/// <param name="identifiantDocument"></param>
		/// <param name="documentId"></param>
		/// <returns></returns>
		public static HistoriqueReceptionConnecteur CreerHistoriqueReceptionConnecteur(Connecteur connecteur, TypeDonneesSynchroConnecteurEnum typeDonnees, IdentifiantDocument identifiantDocument , Guid documentId)
		{
			Requires.NotNull(connecteur, "connecteur");
			Requires.NotNull(identifiantDocument, "identifiantDocument");


			// The third-party fields come from the document identifier, linking the record to both
			// the document and its customer.
			return new HistoriqueReceptionConnecteur
			       {
							Id = Guid.NewGuid(),
							ConnecteurId = connecteur.Id,
							TypeDonneeSynchroConnecteur = typeDonnees ,
							DtIntegration = DateTime.Now,
							NrDocumentExterne=identifiantDocument.NumeroDoc,
							TiersId = identifiantDocument.ClientId,
							CodeTiersExterne = identifiantDocument.CodeClient,
							DocumentId = documentId
			       };

		}

		/// <summary>
		/// Construire un nouvel historique d'erreur entreprise en connecteur
		/// </summary>
		/// <param name="connecteur"></param>
		/// <param name="typeDonnees"></param>
		/// <param name="nomTiers"></param>
		/// <param name="prenomTiers"></param>
		/// <param name="detailErreur"></param>
		/// <returns></returns>
		public static HistoriqueErreurConnecteur CreerHistoriqueErreurConnecteur(Connecteur connecteur, TypeDonneesSynchroConnecteurEnum typeDonnees, string nomTiers,string prenomTiers,string detailErreur)
		{
			Requires.NotNull(connecteur, "connecteur");

			// Error records built here are always marked as a file error during an import.
			return new HistoriqueErreurConnecteur	
			       {
						Id = Guid.NewGuid(),
						ConnecteurId = connecteur.Id,
						TypeDonneeSynchroConnecteur = typeDonnees,
						TypeErreurSynchroConnecteur = TypeErreurSynchroConnecteurEnum.File,
						TypeSynchroConnecteur = TypeSynchroConnecteurEnum.Reception,
						NomExterne= nomTiers,
						PrenomExterne = prenomTiers,
						DtErreur = DateTime.Now,
						DetailErreur = detailErreur
			       };

		}

		/// <summary>
		/// Construire un nouvel historique d'erreur document en connecteur
		/// </summary>
		/// <param name="connecteur"></param>
		/// <param name="typeDonnees"></param>
		/// <param name="identifiantDocument"></param>
		/// <param name="detailErreur"></param>
		/// <returns></returns>
		public static HistoriqueErreurConnecteur CreerHistoriqueErreurConnecteur(Connecteur connecteur, TypeDonneesSynchroConnecteurEnum typeDonnees, IdentifiantDocument identifiantDocument, string detailErreur)
		{
			Requires.NotNull(connecteur, "connecteur");
			Requires.NotNull(identifiantDocument, "identifiantDocument");

			// Unlike the company overload, this one keeps the document number and customer code
			// but leaves the names empty.
			return new HistoriqueErreurConnecteur
			       {
					Id = Guid.NewGuid(),
					ConnecteurId = connecteur.Id,
					TypeDonneeSynchroConnecteur = typeDonnees,
					TypeErreurSynchroConnecteur = TypeErreurSynchroConnecteurEnum.File,
					TypeSynchroConnecteur = TypeSynchroConnecteurEnum.Reception,
					NrDocumentExterne = identifiantDocument.NumeroDoc,
					CodeTiersExterne = identifiantDocument.CodeClient,
					DtErreur = DateTime.Now,
					DetailErreur = detailErreur
			       };

		}
	}
}
