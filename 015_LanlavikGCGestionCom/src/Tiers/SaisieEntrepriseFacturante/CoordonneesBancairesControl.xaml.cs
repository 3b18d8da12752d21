/*
 * A WPF user control derived from UIControl; its code-behind holds only a constructor that loads
 * the content declared in its XAML.
 */
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UI.Tools;
using Lanlavik.Message;
using Lanlavik.Windows;
using Lanlavik.Windows.Client;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.MVP;
using System;
using System.Windows;
using System.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    /// <summary>
    ///     Description : Controle contenant l'onglet des coordonnées bancaires
    /// 
    /// Version Libellé
    /// -------------------------------------------
    /// 9.30    Création
    ///
    /// </summary>
    public partial class CoordonneesBancairesControl : UIControl
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public CoordonneesBancairesControl()
        {
            // Builds the elements declared in the XAML; until this runs, the control's named
            // element fields are still null.
            InitializeComponent();
        }
    }
}
