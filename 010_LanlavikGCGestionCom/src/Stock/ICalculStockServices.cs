using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services de calul de stock disponibles en SOAP.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICalculStockServices : IServiceBase
    {
        /// <summary>
        /// Calcule les stocks théoriques pour générer une proposition d'inventaire.
        /// </summary>
        /// <param name="options">Différentes options de calcul de stock.</param>
        /// <param name="br">Permet de récupérer les messages générés lors de l'exécution du traitement.</param>
        /// <returns>
        /// Liste des lignes d'inventaire, chaque ligne contenant le stock théorique début et fin.
        /// </returns>
        [OperationContract]
        List<CalculStockResultat> CalculerStockPourInventaire(CalculStockOptions options, out BusinessResult br);

        /// <summary>
        /// Calcule les stocks théoriques pour générer l'état de stocks.
        /// </summary>
        /// <param name="options">Différentes options de calcul de stock.</param>
        /// <param name="br">Permet de récupérer les messages générés lors de l'exécution du traitement.</param>
        /// <returns>
        ///  Liste des lignes d'inventaire, chaque ligne contenant le stock début et fin et le PMPA à chaque date.
        /// </returns>
        [OperationContract]
        List<CalculStockResultatCompl> CalculerStockPourEtatStock(CalculStockOptions options, out BusinessResult br);

        /// <summary>
        /// La partie machine à calculer
        /// </summary>
        /// <param name="ligneInventaire">LigneInventiare faisant l'objet d'un calcul</param>
        /// <param name="paramStockPhyBtParFisca">Parametre StockPhyBtParFiscaPartiel de la societe</param>
        /// <param name="br">Permet de récupérer les messages générés lors de l'exécution du traitement</param>
        /// <returns></returns>
        [OperationContract]
        CalculStockResultat DonnerStockFin(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, out BusinessResult br);

        /// <summary>
        /// Version Degré de la partie machine à calculer. Le résultat peut retourner plusieurs résultats.
        /// </summary>
        /// <param name="ligneInventaire">LigneInventiare faisant l'objet d'un calcul</param>
        /// <param name="mvtStockIdAInclure">mvtStockId à ne pas exclure du total du stock.</param>
        /// <param name="paramStockPhyBtParFisca">Parametre StockPhyBtParFiscaPartiel de la societe</param>
        /// <param name="br">Permet de récupérer les messages générés lors de l'exécution du traitement</param>
        /// <returns></returns>
        [OperationContract]
        List<CalculStockResultat> DonnerStockFinParDegre(InventaireDetail ligneInventaire, Guid mvtStockIdAInclure, bool paramStockPhyBtParFisca, out BusinessResult br);

        /// <summary>
        /// Calculer le stock physique en comptabilité matières à une date donnée (Issu de L'agrévolution V2)
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="paramStockPhyBtParFisca"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        decimal? DonnerStockFinComptaMat(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, out BusinessResult br);

        /// <summary>
        /// Permet de savoir si il existe des stocks matières pour le produit aux dépots comptables matières indiqué.
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        bool StockZeroComptaMat(System.Guid produitId, out BusinessResult br);
    }
}
