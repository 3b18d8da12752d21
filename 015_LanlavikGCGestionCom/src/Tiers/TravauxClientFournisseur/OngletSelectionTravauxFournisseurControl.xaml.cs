/*
 * WPF tab control derived from UIControl that, when constructed, builds its user interface from
 * the paired XAML markup and performs no other initialization.
 */
using System;
using Lanlavik.Remoting;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows;
using IW.Windows.Prototype.CFGIP;
using GC.GestionCom.UIEntities;
using GC.UIContracts;
using Lanlavik.Database;


namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour OngletSelectionTravauxFournisseurControl.xaml
    /// </summary>
    public partial class OngletSelectionTravauxFournisseurControl : UIControl
    {
        #region Constructors
        /// <summary>
        /// Constructeur d'un control graphique
        /// </summary>
        public OngletSelectionTravauxFournisseurControl()
        {
            // Calling InitializeComponent connects the markup's named elements and event handlers
            // to this instance.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
