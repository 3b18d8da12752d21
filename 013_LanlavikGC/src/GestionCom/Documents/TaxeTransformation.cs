/*
 * Converts an interop tax record into a Taxe by copying its code and label and mapping two
 * one-letter string codes onto enums.
 */
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// transforme une taxeInterop en taxe
    /// </summary>
    public static class TaxeTransformation
    {
        #region "Methodes"

        /// <summary>
        /// transforme une taxeInterop en taxe
        /// </summary>
        /// <param name="taxeInterop">taxe a convertir</param>
        /// <returns>Taxe</returns>
        public static Taxe TaxeInteropVersTaxe(Interop.TaxeInterop taxeInterop)
        {
            Lanlavik.Requires.NotNull(taxeInterop, "taxeInterop");
            // Matching is ordinal and case-sensitive, so only "V" gives Vente and only "A" gives
            // Accise; any other value, including "v" or null, falls to MouvementStock or
            // Redevance.
            return new Taxe()
            {
                Code = taxeInterop.Code,
                Libelle = taxeInterop.Libelle,
                TypeDocumentTaxe = (String.Equals(taxeInterop.TypeDocument, "V", StringComparison.Ordinal)) ? TypeDocumentTaxeEnum.Vente : TypeDocumentTaxeEnum.MouvementStock,
                TypeTaxe = (String.Equals(taxeInterop.TypeTaxe, "A", StringComparison.Ordinal)) ? TypeTaxeEnum.Accise : TypeTaxeEnum.Redevance
            };
        }

        #endregion
    }
}
