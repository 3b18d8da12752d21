/*
 * WPF control deriving from UIControl whose code-behind only runs the generated XAML loader in its
 * constructor; everything else is declared in the markup.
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
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class HistoriqueErreursConnecteurControl : UIControl
    {
        /// <summary>
        /// Public and without parameters, so that the XAML parser can create the control.
        /// </summary>
        public HistoriqueErreursConnecteurControl()
        {
            // Loads the XAML and assigns its named elements; any added initialisation that uses
            // them has to follow this line.
            InitializeComponent();
        }
    }
}
