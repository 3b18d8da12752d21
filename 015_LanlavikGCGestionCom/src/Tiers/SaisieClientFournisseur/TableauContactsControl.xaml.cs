/*
 * Code-behind of a UIControl whose layout lives entirely in its XAML; the class only runs the
 * generated initialisation.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Utilities;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour TableauContactsControl.xaml
    /// </summary>
    public partial class TableauContactsControl : UIControl
    {
        #region Constructor
        /// <summary>
        /// Constructeur
        /// </summary>
        public TableauContactsControl()
        {
            // Without this call the control stays empty.
            InitializeComponent();
        }
        #endregion
    }
}
