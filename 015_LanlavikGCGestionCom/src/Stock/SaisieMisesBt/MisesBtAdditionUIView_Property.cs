using System;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtAdditionUIView
    {
        /// <summary>
        /// The DependOn path must match the sum name registered in InitialiserDataTotal, or the
        /// bound total is not refreshed.
        /// </summary>
        [Lanlavik.Data.DependOn("Liqueurs.DataTotal.TotalVolume")]
#pragma warning disable CA1801 // Review unused parameters
        public decimal TotalLiqueurs
#pragma warning restore CA1801 // Review unused parameters
        {
            get
            {
                // Before InitialiserDataTotal has run there is no DataTotal, so the total reads as
                // zero rather than querying a missing sum.
                if (Liqueurs.HasDataTotal == true)
                {
                    // GetTotal can yield null, for example on an empty list, and the property then
                    // shows zero.
                    return Liqueurs.DataTotal.GetTotal("TotalVolume") ?? decimal.Zero;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }

        [Lanlavik.Data.DependOn("ProduitsAdditionnels.DataTotal.TotalVolume")]
#pragma warning disable CA1801 // Review unused parameters
        public decimal TotalProduitAdditionnels
#pragma warning restore CA1801 // Review unused parameters
        {
            get
            {
                // The same rule as TotalLiqueurs: zero until the TotalVolume sum exists or when
                // its total is null.
                if (ProduitsAdditionnels.HasDataTotal == true)
                {
                    return ProduitsAdditionnels.DataTotal.GetTotal("TotalVolume") ?? decimal.Zero;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Visibilité de la liste des Liqueurs en fonction du type d'addition
        /// </summary>
        [Lanlavik.Data.DependOn("TypeAddition")]
        public Visibility LiqueursVisible
        {
            get
            {
                // Exactly one list shows for a given TypeAddition; any value other than Liqueur or
                // ProduitAdditionnel hides both.
                if (TypeAddition == TypeAdditionEnum.Liqueur)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilité de la liste des Produits Additionnels en fonction du type d'addition
        /// </summary>
        [Lanlavik.Data.DependOn("TypeAddition")]
        public Visibility ProduitsAdditionnelsVisible
        {
            get
            {
                if (TypeAddition == TypeAdditionEnum.ProduitAdditionnel)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilité du navigateur des liqueurs : logiciel cuve et en liqueur
        /// </summary>
        [Lanlavik.Data.DependOn("TypeAddition")]
        public Visibility NavigateurLiqueursVisibilite
        {
            get
            {
                // This also reads the application context, which is not in DependOn, so only a
                // TypeAddition change refreshes it.
                if (LiqueursVisible == Visibility.Visible && InfosAppliUIContext.DefaultContext.EstLogicielCuve == true)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilité du navigateur de suppression des liqueurs : hors logiciel cuve et en liqueur
        /// </summary>
        [Lanlavik.Data.DependOn("TypeAddition")]
        public Visibility NavigateurSuppressionLiqueursVisibilite
        {
            get
            {
                // This is the complement of the liqueur navigator while in liqueur mode: in
                // liqueur mode exactly one of the two navigators is visible.
                if (NavigateurLiqueursVisibilite == Visibility.Collapsed && TypeAddition == TypeAdditionEnum.Liqueur)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Commun logiciel cuve : le lot de destination doit forcement être renseigné
        /// Commun logiciel comptaCoop : le lot de destination n'est pas forcement renseigné
        /// </summary>
        [Lanlavik.Data.DependOn("TypeAddition")]
        public static bool EstCuveObligatoire
        {
            get
            {
                // This does not depend on TypeAddition despite the DependOn attribute; only the
                // application context decides it.
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve;
            }
        }

    }
}
