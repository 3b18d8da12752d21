namespace Lanlavik.GC.GestionCom.Expeditions
{
    using System;
    using System.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Contrôle d'affichage de l'onglet BL/Transport
    /// </summary>
    public partial class OngletBonTransportControl : UIControl
    {
        /// <summary>
        /// Constructeur du contrôle
        /// </summary>
        public OngletBonTransportControl()
        {
            // Builds the XAML tree first; the named grids, columns and checkbox are null until
            // this call returns.
            InitializeComponent();
        }
    }
}
