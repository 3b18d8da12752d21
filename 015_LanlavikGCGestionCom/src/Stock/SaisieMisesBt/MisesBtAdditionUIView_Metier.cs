/*
 * Registers a TotalVolume sum of each line's Volume on both lists, which the total properties
 * read; it runs when the view instance is initialized.
 */
using System;
using Lanlavik.GC.Cuverie.Inventaire;
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtAdditionUIView
    {
        /// <summary>
        /// Initialise le DataTotal des listes Liqueurs et Produits Additionnels
        /// </summary>
        private void InitialiserDataTotal()
        {
            // The HasDataTotal check keeps the sum from being registered twice if this runs again.
            if (Liqueurs.HasDataTotal == false)
            {
                Liqueurs.DataTotal.AddSum("TotalVolume", "Volume");
                Liqueurs.InitTotals();
            }

            if (ProduitsAdditionnels.HasDataTotal == false)
            {
                ProduitsAdditionnels.DataTotal.AddSum("TotalVolume", "Volume");
                ProduitsAdditionnels.InitTotals();
            }
        }
    }
}
