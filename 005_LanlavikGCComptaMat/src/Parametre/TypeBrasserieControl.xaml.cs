/*
 * Code-behind for a UIControl whose layout and bindings are defined entirely in its XAML markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Accessibility;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Composant <c>TypeBrasserieControl</c>.
    /// </summary>
    public partial class TypeBrasserieControl : UIControl
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public TypeBrasserieControl()
        {
            // Builds the XAML-declared element tree; without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}
