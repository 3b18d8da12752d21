/*
 * Static helpers for stock print options. One tells whether the query must join the temporary
 * family and alcohol-degree table, based on two filter flags. The others build and then edit a
 * dictionary holding an edition type for each advanced-selection kind.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionStockRules
    {

        public static bool EstJointureSurTableTempFamDegreAlcool(bool filtreProduitTypeVA, bool filtreVoirFamilleNonVisible)
        {
            // False only when the VA product-type filter is off and non-visible families are
            // shown; every other combination needs the join.
            return filtreProduitTypeVA || !filtreVoirFamilleNonVisible;
        }

        /// <summary>
        /// DOnner selection avancé complere 
        /// </summary>
        public static Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection valeurParDefaut)
        {
            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> dico = new Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection>();

            // Every value of AvecSelectionEnum gets exactly one entry, so the result covers the
            // whole enum.
            foreach (StockCst.AvecSelectionEnum type in Enum.GetValues(typeof(StockCst.AvecSelectionEnum)))
            {
                if (type == StockCst.AvecSelectionEnum.AvecTypeChgamtOigCommercialisation)
                {
                    // This kind is always set to EditionStandard, whatever default is passed in.
                    dico.Add(type, StockCst.EditionJournalStockAvanceTypeSelection.EditionStandard);
                }
                else
                {
                    dico.Add(type, valeurParDefaut);
                }
            }
            return dico;
        }

        /// <summary>
        /// Modifie la séleciton avancée
        /// </summary>
        public static void ModifierSelectionAvancee(StockCst.AvecSelectionEnum avecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection editionStockAvanceTypeSelection, Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> dico)
        {
            Requires.NotNull(dico, nameof(dico));

            StockCst.EditionJournalStockAvanceTypeSelection valeur;
            // Adds the key if it is missing and overwrites it otherwise, so the call always leaves
            // the given value in place and never throws on a duplicate.
            if (!dico.TryGetValue(avecSelectionEnum, out valeur))
            {
                dico.Add(avecSelectionEnum, editionStockAvanceTypeSelection);
            }
            else
            {
                dico[avecSelectionEnum] = editionStockAvanceTypeSelection;
            }
        }
    }
}
