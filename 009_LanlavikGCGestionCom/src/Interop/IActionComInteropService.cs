namespace Lanlavik.GC.GestionCom.Interop {
	using System.Collections.Generic;
	using System.ServiceModel;

	using Lanlavik.Data;
	using Lanlavik.GC.GestionCom.GRC;
	using Lanlavik.GC.GestionCom.Tiers;

	/// <summary>
	/// Interface permettant de faire une interopérabilité avec les actions commerciale.
	/// </summary>
	[ServiceContract]
	public interface IActionComInteropService {
		/// <summary>
		/// Donne la liste de toutes les actions commerciales.
		/// </summary>
		/// <returns>La liste des actions commerciales.</returns>
		[OperationContract]
		BusinessResult<List<Lanlavik.GC.GestionCom.Tiers.ActionCommerciale>> ChargerListeActionCom();
		/// <summary>
		/// Ajoute une liaison entre une action commerciale et des mails depuuis la messagerie.
		/// </summary>
		/// <param name="codesTiers">Liste des codes tiers.</param>
		/// <param name="relation">Relation avec les mails.</param>
		[OperationContract]
		void AjouterRelationTiers(IEnumerable<string> codesTiers,RelationTiersMail relation);
		/// <summary>
		/// Ajoute une liaison entre une action commerciale et des mails depuis la messagerie avec des pièces jointes
		/// </summary>
		/// <param name="codesTiers">Liste des codes tiers.</param>
		/// <param name="relation">Relation avec les mails.</param>
		/// <param name="fichiers">Liste des pièces jointes à ajouter aux tiers.</param>
		[OperationContract(Name = "AjouterRelationTiersAvecFichiers")]
		void AjouterRelationTiers(IEnumerable<string> codesTiers, RelationTiersMail relation, IEnumerable<string> fichiers);
		/// <summary>
		/// ACHAT+VENTE : Permet de retirer les accept À Com pour les codes tiers donnés.
		/// </summary>
		/// <param name="codesTiers">La liste des codes tiers</param>
		[OperationContract]
		void RetirerAcceptActComPourListeCodeTiers(IEnumerable<string> codesTiers);
		/// <summary>
		/// Synchronise les actions commerciales.
		/// </summary>
		[OperationContract]
		void SynchroniserActionCom(int nrActionCom);
		/// <summary>
		/// Permet de synchroniser la CAom et des outils GRC annexes.
		/// </summary>
		/// <param name="idEvenement">ID de l'évènement lié</param>
		/// <param name="typeEvenement">Le type de l'évènement lié</param>
		[OperationContract]
		void SynchroniserEvenement(System.Guid idEvenement,GRCTypeEvenementEnum typeEvenement);
		/// <summary>
		/// Demande l'authorisation de supprimer une action commerciale.
		/// </summary>
		[OperationContract]
		BusinessResult EstActionComSupprimable(int nrActionCom);

		/// <summary>
		/// Ouvrir la gallerie de fichiers associés à une action commerciale.
		/// </summary>
		/// <returns>Id du fichier ajouté</returns>
		[OperationContract]
		System.Guid OuvrirGallerieFichier();

		/// <summary>
		/// Donner le chemin complet permettant d'accéder à une pièce jointe.
		/// </summary>
		/// <param name="idPieceJointe">Id de la PJ pour laquelle on recherché le chemin d'accés.</param>
		/// <returns>Chemin d'accés à la PJ</returns>
		[OperationContract]
		string DonnerCheminCompletPieceJointe(System.Guid idPieceJointe);

		/// <summary>
		/// Visualiser une pièce jointe.
		/// </summary>
		/// <param name="idPieceJointe">Id de la PJ à visualiser.</param>
		/// <returns>Localisation du fichier à visualiser.</returns>
		[OperationContract]
		string VisualiserPieceJointe(System.Guid idPieceJointe);

		/// <summary>
		/// Synchroniser les tables de référence des GRCCategorie pour le ttb associé à chaque segment
		/// </summary>
		[OperationContract]
		void SynchroniserCategoriesGRC();
		
		/// <summary>
		/// Ajoute plusieurs fichiers à la gestion des fichiers jointes
		/// </summary>
		/// <param name="listeCheminFichier">Liste des chemins fichier</param>
		/// <returns>Liste des id des fichier ajoutés</returns>
		[OperationContract]
		List<System.Guid> AjouterFichiers(IEnumerable<string> listeCheminFichier);
	}
}
