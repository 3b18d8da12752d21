using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services d'enregistrement d'un inventaire.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IInventaireServices : IServiceBase
    {
        /// <summary>
        /// Sauvegarder les modifications faites dans l'inventaire (entête et détail).
        /// </summary>
        /// <param name="inventaire">L'inventaire contenant les modifications a enregistrer.</param>
        /// <param name="exoComptaSociete">Données de gestion de l'exercice de comptabilité matière en cours de modification de l'inventaire</param>
        /// <param name="nrPiece">Numéro de la pièce du mouvement de comptabilité matière généré, s'il y a lieu</param>
        /// <param name="idMvtStock">Identifiant du mouvement de stock généré, s'il y a lieu</param>
        /// <param name="idMvtComptaMat">Identifiant du mouvement de comptabilité matière généré, s'il y a lieu</param>
        /// <param name="idInventaireFinCpg">Identifiant de l'inventaire de fin de campagne généré, s'il y a lieu</param>
        /// <param name="br">Résultat de l’exécution du traitement avec les messages (infos, warn, erreur)</param>
        [OperationContract]
        void Sauver(Inventaire inventaire, ExoComptaMat exoComptaSociete, out int? nrPiece, out Guid? idMvtStock, out Guid? idMvtComptaMat, out Guid? idInventaireFinCpg, out BusinessResult br);

        /// <summary>
        /// Supprime un inventaire en cours.
        /// </summary>
        /// <param name="id">Id de l'inventaire en cours à supprimer.</param>
        /// <param name="br">Résultat de l’exécution du traitement avec les messages (infos, warn, erreur).</param>
        [OperationContract]
        void SupprimerParId(Guid id, out BusinessResult br);

        /// <summary>
        /// Charger la liste des inventaires.
        /// </summary>
        /// <returns>Retourne la liste des différents inventaires et la liste des articles.</returns>
        [OperationContract]
        List<InventaireListe> ChargerListe(StockCst.TypeInventaireEnum typeInventaire, out BusinessResult br);

        /// <summary>
        /// Charger la proposition d'inventaire.
        /// </summary>
        /// <param name="typeInventaire">type de l'inventaire</param>
        /// <param name="options">Les options de calcul de stock</param>
        /// <param name="idInvEnCours">L'Id de l'inventaire en cours</param>
        /// <param name="valorisationPmpa">Valorisation PMPA</param>
        [OperationContract]
        BusinessResult<List<InventaireDetail>> ChargerPropositionInventaireDetail(StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, Guid? idInvEnCours, bool valorisationPmpa);

        /// <summary>
        /// Pour supprimmer un inventaire, il faut verifier s'il n'est pas impacté sur la proposition de stock de la date du dernier inventaire.
        /// </summary>
        /// <param name="inventaire"> Ensemble des propriétés de l'entete </param>
        /// <param name="br"> Résultat de l’exécution du traitement avec les messages (infos, warn, erreur)</param>
        [OperationContract]
        bool EstPossibleSupprimerInventaire(Inventaire inventaire, out BusinessResult br);

        /// <summary>
        /// Permet de savoir si il existe un inventaire SUperieur à date.
        /// </summary>
        /// <param name="date">date de la reference</param>
        /// <param name="societeId">id de la societe</param>
        /// <param name="idMvtStockExclu">id du mouvement de stock a exclure</param>
        /// <param name="businessResult">résultat de l'exécution</param>
        [OperationContract]
        bool ExisteInventairePosterieur(DateTime date, Guid societeId, Guid? idMvtStockExclu, out BusinessResult businessResult);

        /// <summary>
        /// Charger le premier inventaire d'une societe, qui est superieur à date.
        /// </summary>
        /// <param name="dt">date de l'inventaire</param>
        /// <param name="stockMvtStockDetail">id de la societe</param>
        /// <param name="idMvtStockExclu">id du mouvement de stock a exclure</param>
        /// <param name="inventaireValorise">vrai si l'inventaire est valorise</param>
        /// <param name="businessResult">résultat de l'exécution</param>
        [OperationContract]
        InventaireDetail ChargerLigneInventairePosterieure(DateTime dt, Stock stockMvtStockDetail, Guid? idMvtStockExclu, bool inventaireValorise, out BusinessResult businessResult);

        /// <summary>
        /// Permet de savoir si il existe déjà un inventaire en cours pour la gamme d'articles donnée dont le détail n'est pas ignoré.
        /// </summary>
        /// <param name="inventaireEnCoursId">Id de l'inventaire en cours (Â«Â null Â» en création)</param>
        /// <param name="typeInventaire">Type d'inventaire</param>
        /// <param name="dateInventaire">Date de l'inventaire</param>
        /// <param name="typeArticles">Type d'articles</param>
        /// <param name="detentionDroitId">Id du droit de l'inventaire</param>
        /// <param name="societeId">Id de la société</param>
        /// <param name="listeDepotsId">Id la liste des dépôts</param>
        /// <param name="br">L'objet d'état du service</param>
        /// <returns>Retourner si il existe ou non un inventaire possédant les mêmes paramètres que les paramètres d'entrée.</returns>
        [OperationContract]
        bool ExisteInventaire(Guid? inventaireEnCoursId, StockCst.TypeInventaireEnum? typeInventaire, DateTime dateInventaire, StockCst.StockTypeArticleEnum typeArticles, string detentionDroitId, Guid societeId, List<Guid> listeDepotsId, out BusinessResult br);

        /// <summary>
        /// Charger l'entête d'un inventaire sélectionné.
        /// </summary>
        /// <param name="inventaireId">Id de l'entête de l'inventaire</param>
        [OperationContract]
        BusinessResult<Inventaire> ChargerEntete(Guid inventaireId);

        /// <summary>
        /// Charger les lignes de détail d'un inventaire sélectionné.
        /// </summary>
        /// <param name="inventaireId">Id de l'inventaire</param>
        /// <param name="aPartirDe">Id de l'inventaire détail à partir duquel </param>
        /// <param name="idSuivant">Id de l'inventaire détail suivant</param>
        /// <param name="typeInventaireId">Type inventaire</param>
        [OperationContract]
        BusinessResult<List<InventaireDetail>> ChargerListeInventaireDetail(Guid inventaireId, Guid? aPartirDe, out Guid? idSuivant, StockCst.TypeInventaireEnum typeInventaireId);

        /// <summary>
        /// Cloturer l'inventaire
        /// </summary>
        [OperationContract]
        BusinessResult CloturerInventaire(Guid entrefiscalId, DateTime dt);

        /// <summary>
        /// Vérifier s'il existe en antériorité :
        /// - un inventaire de fin de campagne ou
        /// - un inventaire de départ à Null ou
        /// - un inventaire dont le type est différent de "Fin de campagne" quand la campagne est au statut "Vendanges terminées".
        /// </summary>
        /// <param name="entrFiscId">L'entrepôt fiscal en cours.</param>
        [OperationContract]
        BusinessResult<DateTime?> DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(Guid entrFiscId);

        /// <summary>
        /// Vérifier s'il existe en antériorité :
        /// - un inventaire de fin de campagne ou
        /// - un inventaire de départ.
        /// </summary>
        /// <param name="entrFiscId">L'entrepôt fiscal en cours.</param>
        [OperationContract]
        BusinessResult<DateTime?> DonnerDateDernierInventaireDepart(Guid entrFiscId);
    }
}
