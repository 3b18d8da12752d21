using System;
using System.Windows.Controls;
using System.Windows;



namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour InformationsFacturationControl.xaml
    /// </summary>
    public partial class InformationsFacturationControl : Lanlavik.Windows.UIControl
    {
        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="InformationsFacturationControl"/>.
        /// </summary>
        public InformationsFacturationControl()
        {
            // Loads the XAML and assigns the named x fields; any use of those fields must come
            // after this call, or they are still null.
            InitializeComponent();
        }

        #endregion
    }
}
