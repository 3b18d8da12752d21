/*
 * Small UIControl subclass; constructing it simply instantiates the elements declared in its XAML
 * file.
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
    /// Logique d'interaction pour OngletSelectionTravauxClientControl.xaml
    /// </summary>
    public partial class OngletSelectionTravauxClientControl : UIControl
    {
        #region Constructors
        /// <summary>
        /// Constructeur d'un control graphique
        /// </summary>
        public OngletSelectionTravauxClientControl()
        {
            // If further initialization is added, this must remain the first statement of the
            // constructor, since later code would depend on the elements it creates.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
