/*
 * Code-behind for a WPF user control whose behaviour lies entirely in its XAML markup; the only
 * code here is a constructor that loads that markup.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.EnvironmentManagement;
using IW.Data.Common;
using IW.Windows.Prototype.CFGIP;
using GC.Common;
using GC.Common.Entities;
using GC.GestionCom.Entities;
using GC.GestionCom.Rules;
using GC.GestionCom.Rules.Pilotage;
using GC.Cuverie.Client;
using GC.Cuverie.Entities;
using GC.Common.Contracts;
using GC.GestionCom.UIEntities;
using GC.GestionCom.Client;
using GC.ComptaMat.Rules.CFGIP;
using Lanlavik.Windows.Controls.Datepicker;
using GC.ComptaMat.Contracts;
using GC.Common.UI;
using CSC.Windows.Controls.Primitives.TouchCatalog;
using IW.Windows.Touch;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Logique d'interaction pour ListeDocumentAttenteLookupControl.xaml
    /// </summary>
    public partial class ListeDocumentAttenteLookupControl
    {
        #region Constructors

        /// <summary>
        /// Parameterless, so XAML and designers can create the control directly.
        /// </summary>
        public ListeDocumentAttenteLookupControl()
        {
            // Loads the XAML markup, building the visual tree and named elements; any code using
            // those elements must run after this call.
            InitializeComponent();
        }

        #endregion //Constructors
    }
}
