namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie.Parametres;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Lanlavik.GC.Cuverie;

    public static class OpeDetailRules
    {
        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="opeDetail">Détail d'une opération</param>
        public static void Initialiser(OpeDetail opeDetail)
        {
            // Throws on null before an Id is assigned.
            Requires.NotNull(opeDetail, nameof(opeDetail));

            opeDetail.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Permet de calculer la quantité de produits oenologiques nécessaire pour appliquer la dose passée en paramètre sur le remplissage indiqué
        /// </summary>
        /// <param name="dose">Dose de produit oenologique souhaitée, peut être nul, on ne réalise pas de calcul</param>
        /// <param name="coeffConversion">Coefficient de conversion de produit oenologique, peut être nul</param>
        /// <param name="remplissage">Remplissage pour lequel on souhaite appliquer une dose</param>
        /// <param name="paramUniteContenu">Table des facteurs multiplicatifs associés aux unités</param>
        /// <returns>La quantité de produit nécessaire</returns>
        public static double? CalculerQuantiteProduitOenologique(double? dose, double? coeffConversion, decimal? remplissage, ParamUniteContenu paramUniteContenu)
        {
            const int RemplissageDefaut = 1;

            // A missing or zero coefficient is treated as 1, which also avoids a division by zero.
            if (!coeffConversion.HasValue || coeffConversion.Value == 0.0)
            {
                coeffConversion = 1.0;
            }

            // A missing or zero filling falls back to 1 unit before conversion.
            if (!remplissage.HasValue || remplissage.Value == 0.0M)
            {
                remplissage = RemplissageDefaut;
            }

            // The defaults above are applied first, but a null dose still yields null rather than
            // a number.
            if (!dose.HasValue)
            {
                return null;
            }
            else
            {
                // Quantity = dose × converted filling / coefficient. For example, dose 10, a
                // filling converting to 50, coefficient 2 gives 250.
                return dose.Value * (double)ConversionQuantiteUnite.ConvertirQuantite(remplissage.Value, paramUniteContenu) / coeffConversion.Value;
            }
        }

        /// <summary>
        /// Permet de calculer la dose de produits oenologiques à appliquer sur le remplissage indiqué
        /// </summary>
        /// <param name="quantite">Quantité de produit oenologique souhaitée, peut être nul, on ne réalise pas de calcul</param>
        /// <param name="coeffConversion">Coefficient de conversion de produit oenologique, peut être nul</param>
        /// <param name="remplissage">Remplissage pour lequel on souhaite appliquer une dose</param>
        /// <param name="paramUniteContenu">Table des facteurs multiplicatifs associés aux unités</param>
        /// <returns>La dose de produit à appliquer</returns>
        public static double? CalculerDoseProduitOenologique(double? quantite, double? coeffConversion, decimal? remplissage, ParamUniteContenu paramUniteContenu)
        {
            const int RemplissageDefaut = 1;

            if (!coeffConversion.HasValue || coeffConversion.Value == 0.0)
            {
                coeffConversion = 1.0;
            }

            // The default of 1 keeps the divisor non-zero unless the unit conversion itself
            // returns zero.
            if (!remplissage.HasValue || remplissage.Value == 0.0M)
            {
                remplissage = RemplissageDefaut;
            }

            if (!quantite.HasValue)
            {
                return null;
            }
            else
            {
                // This is the inverse of the quantity calculation: 250 × 2 / 50 gives a dose of
                // 10.
                return quantite.Value * coeffConversion.Value / (double)ConversionQuantiteUnite.ConvertirQuantite(remplissage.Value, paramUniteContenu);
            }
        }
    }
}
