/*
 * Code-behind for a UIControl whose layout and bindings are declared in XAML; the class itself
 * only runs component initialization in its constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.ComptaMat.Proprietaire.Cave;
using Lanlavik.GC.ComptaMat.Proprietaire.DataEntry;
using Lanlavik.GC.ComptaMat.Proprietaire.Maquette;
using Lanlavik.Windows;
using Lanlavik.Windows.Accessibility;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe <c>VinAlcVCIControl</c>.
    /// </summary>
    public partial class VinAlcVCIControl : UIControl
    {
        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public VinAlcVCIControl()
        {
            // InitializeComponent comes from the XAML half of this partial class; named element
            // fields stay null until it has run.
            this.InitializeComponent();
        }

        #endregion
    }
}
