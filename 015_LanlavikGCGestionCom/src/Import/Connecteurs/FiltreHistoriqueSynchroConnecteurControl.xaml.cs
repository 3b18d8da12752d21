/*
 * Code-behind for a WPF control derived from UIControl, with no logic of its own beyond a
 * constructor that loads the companion XAML markup.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Connecteurs.Common.Entities;
using Lanlavik.GC.Connecteurs.Common.UIEntities;
using Lanlavik.GC.GestionCom.Client.Connecteurs;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.IW.Base.Data;
using Lanlavik.IW.Reporting;
using Lanlavik.IW.ServiceModel;
using Lanlavik.IW.Windows;
using Lanlavik.IW.Windows.GestionSauvegarde;
using Lanlavik.IW.Windows.UIContracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class FiltreHistoriqueSynchroConnecteurControl : UIControl
    {
        /// <summary>
        /// A public parameterless constructor lets XAML markup create this control as an element.
        /// </summary>
        public FiltreHistoriqueSynchroConnecteurControl()
        {
            // The generated InitializeComponent builds the element tree from the XAML; code
            // touching XAML-named elements must follow this call.
            InitializeComponent();
        }
    }
}
