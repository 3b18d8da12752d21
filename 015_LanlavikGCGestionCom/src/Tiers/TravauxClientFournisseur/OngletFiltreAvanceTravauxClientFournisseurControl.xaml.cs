/*
 * A tab control derived from UIControl whose constructor does nothing beyond building its visual
 * layout from the associated XAML markup.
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
    /// Logique d'interaction pour OngletFiltreAvanceTravauxClientFournisseurControl.xaml
    /// </summary>
    public partial class OngletFiltreAvanceTravauxClientFournisseurControl : UIControl
    {
        #region Constructors
        /// <summary>
        /// Constructeur d'un control graphique
        /// </summary>
        public OngletFiltreAvanceTravauxClientFournisseurControl()
        {
            // InitializeComponent parses the XAML and creates the named elements, so any code that
            // reads those elements must run after this call.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
