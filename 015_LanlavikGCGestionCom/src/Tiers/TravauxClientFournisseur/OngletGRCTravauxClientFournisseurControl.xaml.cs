/*
 * Defines a WPF control deriving from UIControl; creating it loads its XAML-declared layout, and
 * the constructor adds no logic of its own.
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
    /// Logique d'interaction pour OngletGRCTravauxClientFournisseurControl.xaml
    /// </summary>
    public partial class OngletGRCTravauxClientFournisseurControl : UIControl
    {
        #region Constructors
        /// <summary>
        /// Constructeur d'un control graphique
        /// </summary>
        public OngletGRCTravauxClientFournisseurControl()
        {
            // Loading the markup here, before any other statement, means the bindings and named
            // children exist once the constructor returns.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
