/*
 * Code-behind of a WPF control derived from UIControl; its single constructor loads the companion
 * XAML, which together with the base class defines what the control shows.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Connecteurs.Common.Entities;
using Lanlavik.GC.Connecteurs.Common.UIEntities;
using Lanlavik.GC.GestionCom.Client.Connecteurs;
using Lanlavik.GC.GestionCom.Contracts.Lookup;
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
    public partial class HistoriqueReceptionConnecteurControl : UIControl
    {
        /// <summary>
        /// No parameters are taken, which lets the control be declared directly as an element in
        /// XAML markup.
        /// </summary>
        public HistoriqueReceptionConnecteurControl()
        {
            // Builds the elements declared in XAML and fills their named fields; those fields stay
            // null if this call is removed or moved later.
            InitializeComponent();
        }
    }
}
