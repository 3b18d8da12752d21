using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service PmpaService
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPmpaService : IServiceBase
    {
        #region Méthodes métier

        /// <see cref="IPmpaService.DonnerPMPATempsReel"/>
        [OperationContract]
        double DonnerPMPATempsReel(
            Guid societeId,
            Guid depotId,
            Guid produitId,
            Guid? condiProduitId,
            Guid? millesimeId,
            Guid? cuveeId,
            string etatFiscalLogeId,
            Produits.Produit produit,
            Produits.FamArt famArt,
            ComptaMat.Parametre.VinAlc vinAlc, 
            out BusinessResult br);

        /// <see cref="IPmpaService.DonnerPMPATempsReelPourDate"/>
        [OperationContract]
        double DonnerPMPATempsReelPourDate(
            DateTime dt,
            Guid societeId,
            Guid depotId,
            Guid produitId,
            Guid? condiProduitId,
            Guid? millesimeId,
            Guid? cuveeId,
            string etatFiscalLogeId,
            Produits.Produit produit,
            Produits.FamArt famArt,
            ComptaMat.Parametre.VinAlc vinAlc, 
            out BusinessResult br);

        /// <see cref="IPmpaService.DonnerPMPAPourInventaireDetail"/>
        [OperationContract]
        double DonnerPMPAPourInventaireDetail(
            InventaireDetail ligneInventaire,
            out BusinessResult br);

        /// <see cref="IPmpaService.ExisterPMPNonNul"/>
        [OperationContract]
        bool ExisterPMPNonNul(out BusinessResult br);

        /// <see cref="IPmpaService.DonnerPremiereDatePmpARecalculer"/>
        [OperationContract]
        BusinessResult<DateTime?> DonnerPremiereDatePmpARecalculer();

        /// <see cref="IPmpaService.ValoriserStock()"/>
        [OperationContract]
        BusinessResult<ValorisationResult> ValoriserStock();

        #endregion Méthodes métier
    }
}
