using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Helpers for price categories that carry quantity-discount tiers.
    /// </summary>
    public static class CategorieTarifaireInteropRules
    {

        #region Public Méthodes

        /// <summary>
        /// Retourner vrai s'il y a au moins une categorie tarifaire remise quantitative
        /// </summary>
        /// <param name="listeCategorieTarifaireInterops">Liste des catégories tarifaires dont de remise quantitatives</param>
        /// <returns>Retourner vrai s'il y a au moins une categorie tarifaire remise quantitative</returns>
        public static bool ContiendAuMoinsUneEstCategorieTarifaireRemiseQuantitative(IEnumerable<CategorieTarifaireInterop> listeCategorieTarifaireInterops)
        {
            // An empty list returns false; the loop stops at the first category that has a
            // quantity-discount type.
            bool valid = false;
            foreach (var categorieTarifaireInterop in listeCategorieTarifaireInterops)
            {
                valid = EstCategorieTarifaireRemiseQuantitative(categorieTarifaireInterop);
                if (valid)
                    break;
            }
            return valid;
        }

        /// <summary>
        /// Controler si la <paramref name="categorieTarifaireInterop"/> est une catégorie tarifaire remise quantitative
        /// </summary>
        /// <param name="categorieTarifaireInterop">Catégorie tarifaire Interop</param>
        /// <returns>Retourner vrai si la <paramref name="categorieTarifaireInterop"/> est une catégorie tarifaire remise quantitative</returns>
        public static bool EstCategorieTarifaireRemiseQuantitative(this CategorieTarifaireInterop categorieTarifaireInterop)
        {
            // A category counts as a quantity discount when it is not null and its
            // TypeRemiseQuantitative is set.
            return categorieTarifaireInterop != null && !categorieTarifaireInterop.TypeRemiseQuantitative.IsNullOrEmpty();
        }

        /// <summary>
        /// récupérer le type de remise quantitative associé à la <paramref name="quantite"/> par <paramref name="categorieTarifaireInterop"/>
        /// </summary>
        /// <param name="quantite">Quantité</param>
        /// <param name="categorieTarifaireInterop">Catégorie Tarifaire</param>
        /// <returns>Le type de remise associé à la <paramref name="quantite"/> par <paramref name="categorieTarifaireInterop"/></returns>
        public static CategorieTarifaireRemiseInterop DonnerCategorieTarifaireRemiseInteropPourQuantiteParCategorieTarifaireInterop(double quantite, CategorieTarifaireInterop categorieTarifaireInterop)
        {
            CategorieTarifaireRemiseInterop categorieTarifaireRemiseInterop = null;

            // The category itself must not be null; with no tiers the result is null.
            if (!categorieTarifaireInterop.ListeRemisesQuantitatives.Items.IsNullOrEmpty())
            {
                var categoriesTarifairesTrie = categorieTarifaireInterop.ListeRemisesQuantitatives.Items.OrderByDescending(remise => remise.Quantite);
                // Picks the highest tier threshold that does not exceed the quantity; with tiers
                // 10, 50 and 100, a quantity of 60 gives 50 and a quantity of 5 gives null.
                categorieTarifaireRemiseInterop = categoriesTarifairesTrie.FirstOrDefault(remise => remise.Quantite <= quantite);
            }
            return categorieTarifaireRemiseInterop;
        }
        #endregion Public Méthodes
    }
}
