/*
 * Drives a WPF entry screen for a single dégorgement record by pairing the form with a
 * SaisieDegorgementModule that holds the data and navigation list. The constructor builds the
 * controls, creates the module and binds the navigation list to it. When a Guid parameter arrives,
 * the module loads that record. Once the form has loaded, two product lookups get handlers that
 * start from the default product filter and then narrow it using the module's current record. Two
 * public methods move keyboard focus to the bottle-count text boxes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.Common.ComponentModel;
using Lanlavik.Common.Data;
using Lanlavik.Common.Threading;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieDegorgement;
using Lanlavik.Windows.Data.UI;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Internal.Wpf;
using Lanlavik.Windows.Data.Wpf;
using Lanlavik.Windows.Validation;
using Lanlavik.GC.GestionCom.D501.Entities.DetailStocksEnLivraison;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for SaisieDegorgementForm.xaml
    /// </summary>
    public partial class SaisieDegorgementForm : UIFormGC
    {
        private void InitializeModule()
        {
            // The factory-built module is stored through the Module setter into InternalModule,
            // which the getter later casts back.
            Module = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieDegorgementModule>();
        }

        /// <summary>
        /// Hides the base Module so callers get the typed module; the getter's cast throws if
        /// InternalModule holds another module type.
        /// </summary>
        public new SaisieDegorgementModule Module
        {
            get
            {
                return (SaisieDegorgementModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }


        public SaisieDegorgementForm()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent and before the next line, because that line reads
            // Module.Manager and needs the xListeNavigation control to exist.
            this.InitializeModule();
            this.xListeNavigation.DataContext = Module.Manager.ListeNavigation;

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieDegorgementForm_ParamChanged);
            Loaded += new RoutedEventHandler(SaisieDegorgementForm_Loaded);
        }

        private void SaisieDegorgementForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are keyed by the lookup control instance, so each of the two lookups gets
            // its own filter setup.
            ProduitListeLookupModule.LookupEvents[this.xlkProduitStock].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter>>(SaisieDegorgementForm_InitializeLkProduitStock);
            ProduitListeLookupModule.LookupEvents[this.lkProduitStockDestination].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter>>(SaisieDegorgementForm_InitializeLkProduitDestinationStock);
        }

        private void SaisieDegorgementForm_InitializeLkProduitDestinationStock(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Defaults are applied first so the dégorgement-specific narrowing can refine them;
            // with no current item, only the defaults apply.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (Module.CurrentItem != null)
            {
                DegorgementRules.InitialiserProduitDestinationListeFilter(e.Params, Module.CurrentItem.Degorgement.UpdatingEntity);  
            }        
        }

        void SaisieDegorgementForm_InitializeLkProduitStock(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (Module.CurrentItem != null)
            {
                // Uses the record's UpdatingEntity, so the filter reflects edits not yet saved.
                DegorgementRules.InitialiserProduitUtiliseListeFilter(e.Params, Module.CurrentItem.Degorgement.UpdatingEntity);
            }
        }

       /// <summary>
       /// Les paramètres possible en entrée sont
       /// - id d'un dégorgement existant : Guid
       /// </summary>
        private void SaisieDegorgementForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The "as Guid?" cast gives null for a null parameter or any non-Guid value, so
            // nothing is loaded in those cases.
            Guid? idDegorgement = e.Param as Guid?;
            if (idDegorgement.HasValue)
            {
                Module.ChargerDegorgementParId(idDegorgement.Value);
            }
        }
        
        
        public void DonnerFocusNbBouteillesADegorger()
        {
            // FindName looks the text box up by name within xDegorgementForm's name scope, so the
            // string must match the x:Name in the markup.
            UIFocusManager.SetFocus((IInputElement)xDegorgementForm.FindName("xTextboxNbBouteillesADegorger"));
        }
        public void DonnerFocusNbBouteillesDegorge()
        {
            UIFocusManager.SetFocus((IInputElement)xDegorgementForm.FindName("xTextboxNbBouteillesDegorgees"));
        }
    }
}
