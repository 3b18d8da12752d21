using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.UR;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    [ServiceContract]
    [StandardFaults]
    public interface IStockService : IServiceBase
    {
        #region ChargerListeProduit

        /// <summary>
        /// Méthode permettant de renvoyer la liste des produits
        /// </summary>
        /// <param name="filtre">Filtre :</param>
        ///     /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        List<ProduitListe> ChargerListeProduit(ProduitListeFilter filtre, out BusinessResult businessResult);

        #endregion

        #region ChargerListeProduitParCode

        /// <summary>
        /// Méthode permettant de renvoyer la liste des produits par code
        /// </summary>
        /// <param name="filtre">Filtre :</param>
        ///     /// <param name="gestionErreur"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<ProduitListe>> ChargerListeProduitParCode(IList<string> listeCode);

        #endregion

        #region ChargerListeProduitEnStock

        /// <summary>
        /// Méthode permettant de renvoyer la liste des produits en stock
        /// </summary>
        /// <param name="filtre">Filtre :</param>
        /// <param name="etendueChargement"></param>
        /// <param name="produitStockListeVentilation"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        List<ProduitListe> ChargerListeProduitEnStock(ProduitListeFilter filtre, ProduitListeCst.ProduitInfosChargementEnum etendueChargement, ProduitListeCst.ProduitListeVentilation produitStockListeVentilation, out BusinessResult businessResult);

        #endregion

        #region ChargerProduitStock

        /// <summary>
        /// Méthode permettant de renvoyer l'objet ProduitStock suivant le Produit choisit
        /// </summary>
        /// <param name="idProduitACharger">Produit en cours :</param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        ProduitListe ChargerProduitStock(Guid idProduitACharger, out BusinessResult businessResult);

        #endregion

        #region ExisterProduitStock

        /// <summary>
        /// Teste existence d'un enregistrement Stock portant sur le produit Id
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="produitId"></param>
        /// <param name="existeEnAcquit"></param>
        /// <param name="existeEnSuspend"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        void ExisterProduitStock(Guid societeId, Guid depotId, Guid produitId, out bool existeEnAcquit, out bool existeEnSuspend, out BusinessResult businessResult);

        #endregion

        #region ExisterStock

        /// <summary>
        /// Tester l'existence d'un Enregistrement Stock
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        bool ExisterStock(out BusinessResult businessResult);

        #endregion

        #region ExisterStockFamVASauf_Vrac

        /// <summary>
        /// Teste si il existe des produits de la familles VA ayant une Qté stock non nulle sauf produits de la famille vins en vrac
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        bool ExisterStockFamVASauf_Vrac(out BusinessResult businessResult);

        #endregion

        #region RechercherStocksListeProduits

        /// <summary>
        /// Recherche de la liste des stocks en simple
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="listeProduitId"></param>
        /// <param name="emplacementId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        List<Stock> RechercherStocksListeProduits(Guid? societeId, Guid? depotId, List<Guid> listeProduitId, Guid? emplacementId, out BusinessResult businessResult);

        #endregion

        #region ChargerQuantiteStock

        /// <summary>
        /// Méthode permettant de charger la quantité stock d'un article suivant le code article entré [IW-PD-104073]
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="quantiteStock"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<Stock> ChargerQuantiteStock(Stock stock);

        #endregion

        #region RechercherStockProduitUnique

        /// <summary>
        /// Rechercher le stock pour les vin alcool
        /// </summary>
        /// <param name="vinAlc"></param>
        /// <param name="condi"></param>
        /// <param name="millesimeId"></param>
        /// <param name="cuveeId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        Guid RechercherStockProduitUnique(VinAlc vinAlc, Guid condi, Guid? millesimeId, Guid? cuveeId, out BusinessResult businessResult);

        #endregion

        #region ExisteProduitComVracAvecStock

        /// <summary>
        /// Vérifie qu'un produit vrac en stock est erroné
        /// </summary>
        /// <param name="vinAlc"></param>
        /// <param name="millesimeId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<Boolean> ExisteProduitComVracAvecStock(VinAlc vinAlc, Guid? millesimeId);

        #endregion

        #region ExisterStockPourLotEtArtic

        /// <summary>
        /// Méthode permettant de savoir de voir si il existe un stock pour le produit et le lot
        /// </summary>
        /// <param name="lotId"></param>
        /// <param name="produitId"></param>
        /// <param name="gestionErreurBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> ExisterStockPourLotEtArtic(Guid lotId, Guid produitId);

        #endregion

        #region DonnerListeStockElementSuivantCritere

        /// <summary>
        /// Donne la liste des éléments de stock d'un produit suivant les critères données
        /// </summary>
        /// <param name="requete">Permet de définir les choix de sélection en amont des données à charger</param>
        /// <param name="criteres">Définit comment on charge les éléments de stock</param>
        /// <param name="numDernierePageChargee">Numéro de la dernière page chargée si streaming sinon mettre 0</param>
        /// <param name="autresPagesACharger">booléen précisant si il reste d'autres pages à charger, renseigné pour le cas où il y a streaming sinon toujours false</param>
        /// <param name="dtDerniereEcriture">Date de la dernière écriture en stock des résultats chargés</param>
        /// <param name="gestionErreurBusiness">indicateur d'erreur business lors du chargement</param>
        /// <returns>la liste des éléments de stock</returns>
        [OperationContract]
        List<ConsultStockElement> DonnerListeStockElementSuivantCritere(ConsultStockRequete requete, ConsultStockParam consultStockParam, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDernierMvtStock, out BusinessResult businessResult);

        #endregion

        #region ChargerDetailParDepotConsultStock

        /// <summary>
        /// charge les élements de stock selon les critères 
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="criteres"></param>
        /// <param name="detail"></param>
        /// <param name="gestionErreurBusiness"></param>
        [OperationContract]
        List<ConsultStockDetail> ChargerDetailParDepotConsultStock(ConsultStockRequete requete, ConsultStockParam consultStockParam, out BusinessResult businessResult);

        #endregion

        #region DonnerListeConsultStockElementSuivantProduitId

        /// <summary>
        /// Donne la liste d'élement ConsultStockElement suivant produit
        /// </summary>
        /// <param name="societeId"> id de la société</param>
        /// <param name="depotId"></param>
        /// <param name="produitId">le produit en question</param>
        /// <param name="ignorerUniteStock">On charge les lots quel que soit l'unité de stock, même si elle ne fait pas partie des unités à considérer.</param>
        /// <param name="numDernierePageChargee">numéro de la dernière page a charger même si on fait du streaming, éventuellement mettre 0 si cela n'a pas de sens</param>
        /// <param name="autresPagesACharger">indique si il y a d'autres pages à charger, n'a de sens seulement avec du streaming, sinon ignorer sa valeur</param>
        /// <param name="dtDerniereEcriture">retourne aussi, si streaming, la date de la dernière écriture chargée sinon ignorer sa valeur</param>
        /// <param name="gestionErreurBusiness">nous donne les informations business si besoin (sauve ou suppression impossible)</param>
        /// <returns></returns>
        [OperationContract]
        List<ConsultStockElement> DonnerListeConsultStockElementSuivantProduitId(Guid produitId, ConsultStockParam parametre, Guid? societeId, Guid? depotId, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, out BusinessResult businessResult);

        #endregion

        #region DonnerListeCodeProduitsSuivantConsultStockRequete

        /// <summary>
        /// Donne les codes des produits suivant les critères fournis en paramètre
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="parametre"></param>
        /// <returns></returns>
        [OperationContract]
        List<IdTechniqueCode> DonnerListeCodeProduitsSuivantConsultStockRequete(ConsultStockRequete requete, ConsultStockParam parametre, out BusinessResult businessResult);

        #endregion

        #region DonnerListeConsultStockElementSuivantListeCritere

        /// <summary>
        /// Donne la liste d'éléments de stocks par liste d'éléments
        /// </summary>
        /// <param name="requetes">Permet de définir les choix de sélection en amont des données à charger</param>
        /// <param name="parametre">définit comment on charge les éléments de stock</param>
        /// <param name="numDernierePageChargee">Numéro de la dernière page chargée si streaming sinon mettre 0</param>
        /// <param name="autresPagesACharger">booléen précisant si il reste d'autres pages à charger, renseigné pour le cas où il y a streaming sinon toujours false</param>
        /// <param name="dtDerniereEcriture">Date de la dernière écriture en stock des résultats chargés</param>
        /// <param name="gestionErreurBusiness">indicateur d'erreur business lors du chargement</param>
        /// <returns>liste des éléments de stock</returns>
        [OperationContract]
        List<List<ConsultStockElement>> DonnerListeConsultStockElementSuivantListeCritere(List<ConsultStockRequete> requetes, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, out BusinessResult businessResult);

        #endregion

        #region ChargerStocksDesProduits

        /// <summary>
        /// Renvoi
        /// - si produits
        /// null ou liste vide :
        ///   - la liste des stocks correspondant aux critères
        /// si la liste nexiste pas ou non vide :
        ///   - la liste des stocks correspondant aux produits de la liste
        ///    et aux critères
        /// </summary>
        /// <param name="produits">Liste des produits souhaités</param>
        /// <param name="critereFiltre">Filtre sur le type de stock (NOTION, A, L, LV)</param>
        /// <param name="businessResult"></param>
        /// <param name="businessResult"></param>
        /// <returns>Liste de stock</returns>
        [OperationContract]
        List<Stock> ChargerStocksDesProduits(List<Guid> produits, string uniteStockId, Guid? societeId, Guid? depotId, out BusinessResult businessResult);

        #endregion

        #region RenseignerLotListeStock

        /// <summary>
        /// Méthode permettant de charger la liste des produits en stock ,les autres fonction des lots sont chargés lors de la saisie d'une fiche produit stock
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="depotId"></param>
        /// <param name="societeId"></param>
        /// <param name="emplacementId"></param>
        /// <param name="stockNegatif"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        [OperationContract]
        List<LotListe> RenseignerLotListeStock(Guid produitId, Guid depotId, Guid societeId, Guid? emplacementId, string uniteStockId, bool stockNegatif, out BusinessResult businessResult);

        #endregion

        #region ChargerDonneesAImprimerPourEditionStock

        /// <summary>
        /// Charge les données à imprimer pour l'édition. Soit pour les visuels, soit pour les intégrations.
        /// </summary>
        /// <param name="typeEdition"></param>
        /// <param name="typeArticle"></param>
        /// <param name="critereFiltre"></param>
        /// <param name="options"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStock(StockCst.TypeEditionSimplifieeStockEnum typeEdition, StockCst.TypeArticleEditionSimplifieeStockEnum typeArticle, ImpressionStockCritereFiltre critereFiltre, ImpressionStockOptions options, ImpressionStockCritereTri critereTri, out BusinessResult gestionErreurs);

        #endregion

        #region SauverCriteresTrisEditSimplStock

        /// <summary>
        /// Sauver les critères de tri renseignées sur la simplifié
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SauverCriteresTrisEditSimplStock(List<StockCst.ImpressionStockTriNotionEnum?> criteresTris);

        #endregion

        #region ChargerCriteresTrisEditSimplStock

        /// <summary>
        /// Charger les critères de tri renseignées sur la simplifié
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> ChargerCriteresTrisEditSimplStock();

        #endregion

        #region ChargerDonneesAImprimerPourEditionAvancee

        /// <summary>
        /// Charge les données à imprimer pour l'édition avancée
        /// </summary>
        /// <param name="lstChampsAEditer"></param>
        /// <param name="lstChampsARegrouper"></param>
        /// <param name="lstChampsATrier"></param>
        /// <param name="critereFiltres"></param>
        /// <param name="options"></param>
        /// <param name="avecSelectionEnum"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionAvancee(List<ImpressionStockAvanceColonneAEditer> lstChampsAEditer, List<ImpressionStockAvanceColonneARegrouper> lstChampsARegrouper, List<string> lstChampsATrier, ImpressionStockCritereFiltre critereFiltres, ImpressionStockOptions options, Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> avecSelectionEnum, out BusinessResult gestionErreurs);

        #endregion

        #region ActiverProduitGestionStockLot

        /// <summary>
        /// Active un produit pour la gestion de stock par lot
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="produitVrac"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="gestionErreurBusiness"></param>
        [OperationContract]
        void ActiverProduitGestionStockLot(Guid produitId, Boolean produitVrac, Boolean estLogicielViticole, out BusinessResult businessResult);

        #endregion

        #region ActiverProduitVracGestionStockLotVrac

        /// <summary>
        /// Active un produit pour la gestion de stock par lot Vrac
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void ActiverProduitVracGestionStockLotVrac(Guid produitId, Boolean estLogicielViticole, out BusinessResult businessResult);

        #endregion

        #region ActiverProduitVracGestionStockLotTireBouche

        /// <summary>
        /// Active un produit pour la gestion de stock par lot tire bouche
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void ActiverProduitVracGestionStockLotTireBouche(Guid produitId, Boolean estLogicielViticole, out BusinessResult businessResult);

        #endregion

        #region DesactiverGestionStockLot

        /// <summary>
        /// Désactivation de la gestion de stock par lot
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="produitVrac"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void DesactiverGestionStockLot(Guid produitId, Boolean produitVrac, Boolean stockDetailLotVrac, bool stockDetailTireBoucheVrac, out BusinessResult businessResult);

        #endregion

        #region ChargerListeParamImpressionAvanceeStock

        /// <summary>
        /// Service permettant de charger la liste des ParamImpressionAvanceeStock
        /// </summary>
        /// <param name="critereFiltre"></param>
        /// <returns></returns>
        [OperationContract]
        List<ParamImpressionAvanceeStock> ChargerListeParamImpressionAvanceeStock(out BusinessResult gestionErreurs);

        #endregion

        #region SauverParamImpressionAvanceeStock

        /// <summary>
        /// Service permettant de sauver un ParamImpressionAvanceeStock
        /// </summary>
        /// <param name="paramASauver"></param>
        [OperationContract]
        void SauverParamImpressionAvanceeStock(ParamImpressionAvanceeStock paramASauver, out BusinessResult businessResult);

        #endregion

        #region ControleStockAZeroPourProduit

        /// <summary>
        /// Donner la somme des quantités en stock et des quantités en préparation pour un produit
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<double?> ControleStockAZeroPourProduit(Guid produitId);

        #endregion

        #region DonnerListeStockAvecListeProduitId

        /// <summary>
        /// Renvoyer la liste des stocks correspondant à la liste des ids de produit donnée
        /// </summary>
        /// <param name="listeProduitId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<Stock>> DonnerListeStockAvecListeProduitId(List<Guid> listeProduitId);

        #endregion

        #region DonnerLotNonCommercialisableAZero

        /// <summary>
        /// Donner la liste des lots qui doivent passer commercialisable au 1er janvier.
        /// </summary>
        /// <param name="dtTransfert"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<Guid>> DonnerLotNonCommercialisableAZero(DateTime dtTransfert);

        #endregion

    }
}
