/*
 * Builds the localized title of the advanced stock print-out. It composes a resource key from the
 * print type and from which of the two optional dates are set, then formats that resource with the
 * dates that are present.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using Lanlavik;

    #endregion

    public static class ImpressionStockAvanceRules
    {
        /// <summary>
        /// Donner le titre de l'édition.
        /// </summary>
        /// <param name="dateDebut">date de debut.</param>
        /// <param name="dateFin">date de fin.</param>
        /// <param name="typeEditionAvanceeStock">Type d'édition avancé de stock.</param>
        /// <returns>Le titre de l'édition.</returns>
        public static string DonnerTitreEdition(DateTime? dateDebut, DateTime? dateFin, StockCst.TypeEditionAvanceeStockEnum typeEditionAvanceeStock)
        {
            var keyPrefix = "GestionCom.Stock.ImpressionStockAvanceeForm";
            string titreEdition;
            var titre = string.Empty;
            var datesStr = string.Empty;
            var datesAFormater = new List<string>();

            // Every type other than EtatStock falls back to the TitreJournal title.
            if (typeEditionAvanceeStock == StockCst.TypeEditionAvanceeStockEnum.EtatStock)
            {
                titre = "TitreEtat";
            }
            else
            {
                titre = "TitreJournal";
            }

            // Each of the four null/non-null combinations of the dates selects its own format
            // suffix, so each resource must have as many placeholders as there are dates given.
            if (dateDebut != null)
            {
                if (dateFin != null)
                {
                    datesStr = "DuAuFmt";
                }
                else
                {
                    datesStr = "APartirFmt";
                }
            }
            else
            {
                if (dateFin != null)
                {
                    datesStr = "JusquauFmt";
                }
                else
                {
                    datesStr = "SansDate";
                }
            }

            // The start date is added before the end date, so when both are set the first
            // placeholder receives the start date. Both dates use the current culture's short
            // form.
            if (dateDebut != null)
            {
                datesAFormater.Add(dateDebut.Value.ToShortDateString());
            }

            if (dateFin != null)
            {
                datesAFormater.Add(dateFin.Value.ToShortDateString());
            }

            // Example: EtatStock with only dateFin gives
            // GestionCom.Stock.ImpressionStockAvanceeForm.TitreEtat_JusquauFmt, formatted with one
            // argument, the end date.
            var key = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}.{1}_{2}", keyPrefix, titre, datesStr);
            titreEdition = ApplicationResources.Instance.GetString(key, datesAFormater.ToArray());
            return titreEdition;
        }
    }
}
