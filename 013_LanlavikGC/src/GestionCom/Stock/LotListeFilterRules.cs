using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Regle sur le <see cref="LotListeFilter"/>
    /// </summary>
    public static class LotListeFilterRules
    {
        /// <summary>
        /// Initialise les informations de localisation
        /// </summary>
        /// <param name="lotListeFilter">Objet du filtre</param>
        /// <param name="depotId">Depot</param>
        /// <param name="societeId">Société</param>
        /// <param name="emplacementId">Emplacement de rangement</param>
        /// <param name="date">Date de création du lot</param>
        public static void InitialiserInformationDeLocalisation(LotListeFilter lotListeFilter, Guid? depotId, Guid? societeId, Guid? emplacementId, DateTime? date)
        {
            Requires.NotNull(lotListeFilter, nameof(lotListeFilter));

            lotListeFilter.DepotId = depotId;
            lotListeFilter.SocieteId = societeId;
            lotListeFilter.EmplacementId = emplacementId;

            // A null date leaves the filter's existing creation date as it is, while null depot,
            // company and location values do overwrite the previous ones.
            if (date != null)
            {
                lotListeFilter.DateCreation = date.Value;
            }
        }

        /// <summary>
        /// Initialise les informations du produit
        /// </summary>
        /// <param name="lotListeFilter">Objet du filtre</param>
        /// <param name="produitId">Identifiant du produit</param>
        /// <param name="lotId">Lot</param>
        /// <param name="uniteStockId">Unité de stock</param>
        /// <param name="millesimeId">Millesime</param>
        /// <param name="condiId">Condionnement</param>
        /// <param name="cuveeId">Cuvée</param>
        /// <param name="typeProduit">Type produit</param>
        public static void InitialiserInformationProduit(LotListeFilter lotListeFilter, Guid produitId, Guid? lotId, string uniteStockId, Guid? millesimeId, Guid? condiId, Guid? cuveeId, string typeProduit)
        {
            Requires.NotNull(lotListeFilter, nameof(lotListeFilter));

            lotListeFilter.ProduitId = produitId;
            lotListeFilter.LotId = lotId;
            lotListeFilter.UniteStockId = uniteStockId;
            lotListeFilter.MillesimeId = millesimeId;
            lotListeFilter.CondiId = condiId;
            lotListeFilter.CuveeId = cuveeId;

            // The comparison ignores case, and a null product type simply does not match.
            if (string.Equals(typeProduit, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                // Bulk wine and spirits lots are filtered as duty-suspended with no fiscal state.
                // For other product types these two fields are left untouched, so values set
                // earlier remain.
                lotListeFilter.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                lotListeFilter.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
            }
        }
    }
}
