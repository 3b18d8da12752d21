/*
 * Partial code-behind of a WPF control derived from UIControl; its only code is a constructor, so
 * its layout and bindings come from the matching XAML markup.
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
using Lanlavik.IW.Windows.Gabarits;
using Lanlavik.IW.Windows.GestionSauvegarde;
using Lanlavik.IW.Windows.UIContracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class HistoriqueEnvoiConnecteurControl : UIControl
    {
        /// <summary>
        /// XAML can only create this control as an element because this constructor is public and
        /// takes no arguments.
        /// </summary>
        public HistoriqueEnvoiConnecteurControl()
        {
            // Fields for XAML-named elements are null until this generated call has loaded the
            // markup, so new setup code belongs after it.
            InitializeComponent();
        }
    }
}
