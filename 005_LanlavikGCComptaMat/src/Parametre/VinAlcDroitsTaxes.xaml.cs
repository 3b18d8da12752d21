/*
 * Code-behind for a UIControl with no members besides its constructor; its content comes from
 * XAML.
 */
using System;
using Lanlavik.Windows.Accessibility;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe <c>VinAlcDroitsTaxes</c>.
    /// </summary>
    public partial class VinAlcDroitsTaxes : UIControl
    {
        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public VinAlcDroitsTaxes()
        {
            // Loads the XAML content, so named elements exist only after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}
