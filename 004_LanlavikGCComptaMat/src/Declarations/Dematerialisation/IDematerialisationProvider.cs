using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Reads reference data by identifier. Every lookup returns a business result, so a missing
    /// record shows up as a result to check, not as a null object.
    /// </summary>
    public interface IDematerialisationProvider
    {
        /// <summary>
        /// Donner l'objet Millesime identifié par son identifiant
        /// </summary>
        /// <param name="millesimeId">Identifiant du Millesime</param>
        /// <returns>Millesime</returns>
        BusinessResult<Millesime> DonnerMillesime(Guid millesimeId);

        /// <summary>
        /// Donner l'objet DRM identifié par son identifiant
        /// </summary>
        /// <param name="dRMId">Identifiant du DRM</param>
        /// <returns>DRM</returns>
        BusinessResult<Lanlavik.GC.ComptaMat.Declarations.DRM> DonnerDRM(Guid dRMId);

        /// <summary>
        /// Donner l'objet Pays identifié par son identifiant
        /// </summary>
        /// <param name="paysId">Identifiant du Pays</param>
        /// <returns>Pays</returns>
        BusinessResult<Lanlavik.GC.Common.Pays> DonnerPaysOrigine(string paysId);

        /// <summary>
        /// Donner le libellé du Produit identifié par son identifiant
        /// </summary>
        /// <param name="produitId">Identifiant du Produit</param>
        /// <returns>Libellé du produit</returns>
        BusinessResult<string> DonnerProduitLibelle(Guid produitId);

        /// <summary>
        /// Donner le code du Produit identifié par son identifiant
        /// </summary>
        /// <param name="produitId">Identifiant du Produit</param>
        /// <returns>Code du produit</returns>
        BusinessResult<string> DonnerProduitCode(Guid produitId);

        /// <summary>
        /// Donner l'objet ProduitDerive identifié par son identifiant
        /// </summary>
        /// <param name="produitDeriveId">Identifiant du ProduitDerive</param>
        /// <returns>ProduitDerive</returns>
        BusinessResult<ProduitDerive> DonnerProduitDerive(string produitDeriveId);

        /// <summary>
        /// Donner l'objet TypeVinAlc identifié par son identifiant
        /// </summary>
        /// <param name="typeVinAlcId">Identifiant du TypeVinAlc</param>
        /// <returns>TypeVinAlc</returns>
        BusinessResult<TypeVinAlc> DonnerTypeVinAlc(int typeVinAlcId);

        /// <summary>
        /// Donner l'objet INAOAppellation identifié par son identifiant
        /// </summary>
        /// <param name="iNAOAppellationId">Identifiant de l'INAOAppellation</param>
        /// <returns>INAOAppellation</returns>
        BusinessResult<INAOAppellation> DonnerINAOAppellation(int iNAOAppellationId);

        /// <summary>
        /// Donner l'objet INAODenomination identifié par son identifiant
        /// </summary>
        /// <param name="iNAODenominationId">Identifiant du INAODenomination</param>
        /// <returns>INAODenomination</returns>
        BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId);

        /// <summary>
        /// Donner l'objet INAOProduit identifié par son identifiant
        /// </summary>
        /// <param name="iNAOProduitId">Identifiant du INAOProduit</param>
        /// <returns>INAOProduit</returns>
        BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId);
    }
}
