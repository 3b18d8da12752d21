using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services qui rendent disponibles les fonctionnalités nécessaires aux "depots".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDepotService : IServiceBase
    {
        /// <summary>
        /// recupérer un depot par son Id
        /// </summary>
        /// <param name="id"> id du depot</param>
        /// <param name="businessResult">résultat de l'exécution</param>
        [OperationContract]
        Depot ChargerParId(Guid id, out BusinessResult businessResult);

        /// <summary>
        /// Permet de charger la liste de tous les "depots" actifs.
        /// </summary>
        /// <param name="gestionErreurs">résultat de l'exécution</param>
        [OperationContract]
        List<Depot> ChargerListeDepots(out BusinessResult gestionErreurs);

        /// <summary>
        /// Permet de charger le "depot/société" sélectionné.
        /// </summary>
        /// <param name="depotId">Id du depot.</param>
        /// <param name="societeId">Id de la societe.</param>
        /// <param name="gestionErreurs">résultat de l'exécution</param>
        [OperationContract]
        DepotSociete ChargerDepotSociete(Guid depotId, Guid societeId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Permet de charger la liste des "depots/societes".
        /// </summary>
        /// <param name="gestionErreurs">résultat de l'exécution</param>
        [OperationContract]
        List<DepotSociete> ChargerListeDepotsSocietes(out BusinessResult gestionErreurs);

        /// <summary>
        /// Permettant de savoir si le depot/societe à bien un entrepot fiscal.
        /// </summary>
        /// <param name="societeId">Id de la societe.</param>
        /// <param name="gestionErreurs">résultat de l'exécution</param>
        [OperationContract]
        Guid? RenvoyerEntrFiscId(Guid societeId, Guid depotId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Récupère les informations du lookup.
        /// </summary>
        /// <param name="societeId">identifiant de la société</param>
        /// <param name="depotId">identifiant du dépot</param>
        /// <param name="gestionErreurs">résultat de l'exécution</param>
        [OperationContract]
        EntrFiscLookup RenvoyerEntrFiscLookup(Guid societeId, Guid depotId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarder la liste des Depots Societes
        /// </summary>
        /// <param name="depotId">identifiant du dépot</param>
        /// <param name="listeDepotSociete">Liste des liaisons entre société et dépot</param>
        /// <param name="estLogicielViticole">Logiciel viticole</param>
        /// <param name="controleEntrepotFiscal">Vrai si on doit effecturer des contrôles liés aux entrepots fiscaliux</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        void SauverListeDepotSociete(Guid depotId, IList<DepotSociete> listeDepotSociete, bool estLogicielViticole, bool controleEntrepotFiscal, out BusinessResult gestionErreurs);

        /// <summary>
        /// Check si Depot est un depot Defaut TPV
        /// </summary>
        /// <param name="depotId">identifiant du dépot</param>
        /// <param name="societeId">identifiant de la société</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        bool ExisterDepotDefautTPVSiteSocie(Guid depotId, Guid societeId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Test si le tiers personne physique d'un depot existe en tant que personne physique client. 
        /// </summary>
        /// <param name="codeDepot">Code du dépôt instancié à analyser</param>
        /// <returns>Vrai si le tiers du depot existe</returns>
        [OperationContract]
        BusinessResult<bool> DepotEstAussiClientPersonnePhysique(string codeDepot);

        /// <summary>
        /// Test si le tiers personne physique d'un depot existe en tant que personne physique fournisseur. 
        /// </summary>
        /// <param name="codeDepot">Code du dépôt instancié à analyser</param>
        /// <returns>Vrai si le tiers du depot existe</returns>
        [OperationContract]
        BusinessResult<bool> DepotEstAussiFournisseurPersonnePhysique(string codeDepot);

        /// <summary>
        /// Test l'existance d'un depot facturant pour le code dépôt saisi.
        /// </summary>
        /// <param name="codeDepot">Code du dépôt instancié à analyser</param>
        /// <returns>Vrai s'il existe bien un depot facturant portant le même code que le dépôt en cours de saisie</returns>
        [OperationContract]
        BusinessResult<bool> DepotEstDepotEntrepriseFacturante(string codeDepot);

        /// <summary>
        /// Sauvegarder Depot
        /// </summary>
        /// <param name="unDepot">depot à sauvegarder</param>
        /// <param name="estLogicielViticole">vrai si lanlavik connect est installé</param>
        /// <param name="lancerControleDetachementDepot">Lancer un controle et informer l'utilisateur qu'il existe des liaisons de comptabilisation dont le dépôt fait l'objet.
        /// Dans ce cas l'utilisateur peut choisir de forcer le détachement dépôt</param>
        /// <param name="possedeOptionTPVActive">Vrai s'il y a au moins un TPV actif lié à l'entreprise en cours d'édition.
        /// Il faut que l'option TPV soit active pour activer la case à cocher <code>EstDepotDefaut</code></param>
        /// <param name="estCreationDepuisEntreprise">Vrai si le dépôt en cours de saisie est créé depuis un établissement secondaire en cours de saisie dans GestComercial</param>
        /// <param name="controleEntrepotFiscal">Vrai si on doit effecturer des contrôles liés aux entrepots fiscaliux</param>
        [OperationContract]
        BusinessResult<string> SauverDepot(Depot unDepot, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estCreationDepuisEntreprise, bool controleEntrepotFiscal);

        /// <summary>
        /// Charger la liste des Depots avec filtre.
        /// </summary>
        /// <param name="filtre">filtre d'affichage des dépôts</param>
        [OperationContract]
        BusinessResult<IEnumerable<Depot>> ChargerListeDepotsAvecFiltre(TiersFiltre filtre);

        /// <summary>
        /// Charger la liste de tous les Depots.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<Depot>> ChargerListeDepotsSansFiltre();

        /// <summary>
        /// Charger la liste des dépots par Id.
        /// </summary>
        /// <param name="listeId">liste des identifiants</param>
        [OperationContract]
        BusinessResult<IEnumerable<Depot>> ChargerListeDepotParId(List<Guid> listeId);

        /// <summary>
        /// Supprimer Depot
        /// </summary>
        /// <param name="unDepotId">depot à détruire</param>
        /// <param name="estLogicielViticole">vrai si lanlavik connect est installé</param>
        /// <param name="lancerControleDetachementDepot">Lancer un controle et informer l'utilisateur qu'il existe des liaisons de comptabilisation dont le dépôt fait l'objet.
        /// Dans ce cas l'utilisateur peut choisir de forcer le détachement dépôt</param>
        /// <param name="possedeOptionTPVActive">Vrai s'il y a au moins un TPV actif lié à l'entreprise en cours d'édition.
        /// Il faut que l'option TPV soit active pour activer la case à cocher <code>EstDepotDefaut</code></param>
        [OperationContract]
        BusinessResult SupprimerDepot(Guid unDepotId, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive);

        /// <summary>
        /// Charger la fiche d'un Dépôt par son Code.
        /// </summary>
        /// <param name="code">Code du dépôt</param>
        [OperationContract]
        BusinessResult<Depot> ChargerParCode(string code);
    }
}
