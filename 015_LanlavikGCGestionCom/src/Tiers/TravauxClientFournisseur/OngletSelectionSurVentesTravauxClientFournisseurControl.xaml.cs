/*
 * Graphical control built on UIControl whose constructor consists solely of loading its XAML
 * description.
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
    /// Logique d'interaction pour OngletSelectionSurVentesTravauxClientFournisseurControl.xaml
    /// </summary>
    public partial class OngletSelectionSurVentesTravauxClientFournisseurControl : UIControl
    {
        #region Constructors
        /// <summary>
        /// Constructeur d'un control graphique
        /// </summary>
        public OngletSelectionSurVentesTravauxClientFournisseurControl()
        {
            // Without this call the control would display no content, and every field backed by an
            // x:Name in the markup would remain null.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
