/*
 * Code-behind for a WPF control derived from UIControl; it adds no behavior beyond building the
 * visual tree declared in its matching XAML markup.
 */
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.ComponentModel;
using Lanlavik.Windows.ComponentModel.DataAnnotations.Schema;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Markup;
using Lanlavik.Windows.Messaging;
using Lanlavik.Windows.Framework.Contracts;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Contracts;
using System.ServiceModel;
using GC.GestionCom.Entities.BusinessObjects;
using GC.Common.UI.GestionTiers;
using Lanlavik.GC.GestionCom.BalanceAgee.Contracts;
using GC.GestionCom.Rules.CustomActions;
using GC.Common.Entities;
using GC.Common.Entities.SpecificEntities;
using GC.Common.Rules;
using GC.Common.Client;
using Lanlavik.Windows.Controls;
using GC.Common.UIEntities;
using GC.Common.Entities.BusinessObjects;
using GC.Common.Contracts;
using GC.CFGIP.General.Entities;
using GC.CFGIP.General.UIEntities;
using GC.CFGIP.General.Rules;
using GC.CFGIP.General.Contracts;
using Lanlavik.GC.GestionCom.Contracts.Properties;
using GC.CFGIP.General.UIEntities.Mapping;
using Tools.Logging;
using GC.GestionCom.Entities;
using GC.GestionCom.UIEntities;
using System.Windows.Threading;
using Tools.IP;
using IP.Windows;
using CFGIP.Common.Entities;
using GC.UIContracts;
using IP.Contracts;
using IP.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC.UIControls
{
    /// <summary>
    /// Interaction logic for ListeCourrierControl.xaml
    /// </summary>
    public partial class ListeCourrierControl : UIControl
    {
		/// <summary>
		/// The XAML loader needs a public parameterless constructor to create this control when it
		/// is declared in markup.
		/// </summary>
		public ListeCourrierControl()
        {
            // Loads the compiled markup and attaches its named elements to fields of this partial
            // class; until it runs those fields are null and nothing is displayed.
            InitializeComponent();
        }
    }
}
