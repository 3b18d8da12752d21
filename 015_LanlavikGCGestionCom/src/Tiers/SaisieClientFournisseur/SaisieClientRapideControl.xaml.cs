/*
 * Code-behind for the SaisieClientRapideControl WPF view, built on UIControl; the class holds no
 * state and no handlers, so whatever it displays and does comes from its XAML and the base class.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.AnalyseCA;
using Lanlavik.GC.GestionCom.Contacts;
using Lanlavik.GC.GestionCom.Contrats;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tarifs;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Analyse;
using Lanlavik.GC.GestionCom.UIEntities.Contrats;
using Lanlavik.GC.GestionCom.UIEntities.Documents;
using Lanlavik.GC.GestionCom.UIEntities.Tarifs;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Traitements;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.IWLogLibrary.Assertion;
using Tools.IW.GC;


#endregion

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    ///   Logique d'interaction pour SaisieClientRapideControl.xaml
    /// </summary>
    public partial class SaisieClientRapideControl : UIControl
    {
        #region Constructor

        /// <summary>
        /// A public parameterless constructor is what lets XAML markup create this control as an
        /// element in a parent view.
        /// </summary>
        public SaisieClientRapideControl()
        {
            // Builds the visual tree declared in the XAML; it must run before any code touches the
            // control's named elements.
            InitializeComponent();
        }
        #endregion
    }
}
