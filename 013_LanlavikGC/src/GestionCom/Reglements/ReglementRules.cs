namespace Lanlavik.GC.GestionCom.Reglements
{
    using System;

    /// <summary>
    /// Règles métier sur les réglements.
    /// </summary>
    public static class ReglementRules
    {
        /// <summary>
        /// Maintien de l'écart.
        /// </summary>
        /// <param name="ecartActuel">La valeur actuel de l'écart (toujours positive).</param>
        /// <param name="nouveauMontant">Le montant à ajouter à l'écart.</param>
        /// <param name="ancienMontant">Le montant à retirer de l'écart.</param>
        /// <returns>La nouvelle valeur d'écart.</returns>
        public static decimal? MAJEcart(decimal? ecartActuel, decimal? nouveauMontant, decimal? ancienMontant)
        {
            // Lifted decimal? arithmetic: if any of the three arguments is null the result is
            // null, not the other values.
            var ecartAjout = ecartActuel + nouveauMontant;
            return ecartAjout - ancienMontant;
        }

        /// <summary>
        /// Calcul de l'écart.
        /// </summary>
        /// <param name="montant">Le montant.</param>
        /// <param name="netAPayer">Le net à payer.</param>
        /// <param name="renduMonnaie">Le rendu monnaie.</param>
        /// <returns>La valeur de l'écart.</returns>
        public static decimal? CalculEcart(decimal? montant, decimal? netAPayer, decimal? renduMonnaie)
        {
            // Example: montant 100, net 80, rendu 15 gives an écart of 5; any null argument makes
            // the whole result null.
            decimal? ecart = montant - netAPayer;
            return ecart - renduMonnaie;
        }
    }
}
