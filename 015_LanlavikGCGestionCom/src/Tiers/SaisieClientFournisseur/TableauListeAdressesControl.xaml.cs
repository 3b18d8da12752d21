/*
 * Partial code-behind of a UIControl: the other half of the class is generated from its XAML file,
 * and this half only calls the generated initialiser, so changes to what the control shows belong
 * in that markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.IWLogLibrary.Assertion;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.GestionCom.Rules.Tiers;
using Lanlavik.Windows.Utilities;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour TableauListeAdressesControl.xaml
    /// </summary>
    public partial class TableauListeAdressesControl : UIControl
    {
        #region Constructor
        /// <summary>
        /// Constructeur
        /// </summary>
        public TableauListeAdressesControl()
        {
            // Creates the elements declared in the XAML and assigns the fields for any named ones.
            InitializeComponent();
        }
        #endregion
    }
}
