/*
 * Builds the XAML-defined form, then attaches a module created by UIModuleFactory. The typed
 * Module property reads and writes the base class's InternalModule rather than keeping its own
 * field. The factory call therefore lands in the same storage the getter later casts back.
 */
#region

using System;
using Lanlavik.Windows.Input;
using GC.GestionCom.UIEntities;
using GC.File.GestionCom.Resources;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using GestionCommercialeResources = GC.File.GestionCom.Resources.GestionCommercialeResources;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Contracts;
using Lanlavik.Windows.Prototype.Controls;
using GC.GestionCom.Entities;
using Lanlavik.Windows.Data;
using GC.Common.Entities;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UI;
using GC.UIContracts.RulesUI;
using GC.ComptaMat.Entities.Enumerations;
using GC.Common.UI.AchatsVentesDetail;
using Lanlavik.Windows.Serialization;
using System.Windows;
using Lanlavik.Windows.Controls.Converters;
using GC.GestionCom.Rules;
using GC.Common.UIEntities;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for SaisieAchatCinqPourcentForm.xaml
    /// </summary>
    public partial class SaisieAchatCinqPourcentForm : UIFormGC
    {
        #region Initialisation

        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            // Assigning through the Module setter stores the factory-created module in
            // base.InternalModule.
            this.Module = UIModuleFactory.CreateModule<SaisieAchatCinqPourcentModule>();
        }

        /// <summary>
        /// Obtient le module
        /// </summary>
        public SaisieAchatCinqPourcentModule Module
        {
            get
            {
                // This is a direct cast, so a module of another type in InternalModule throws
                // InvalidCastException, while a null reference casts to null.
                return (SaisieAchatCinqPourcentModule)base.InternalModule;
            }
            set
            {
                // This is the only write path shown, and InitializeModule reaches it through the
                // property.
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// </summary>
        public SaisieAchatCinqPourcentForm()
        {
            // The XAML elements are built before the module exists, so the module is only
            // available once the visual tree is loaded.
            this.InitializeComponent();
            // The module is attached last, after the components it will serve have been created.
            this.InitializeModule();
        }

        #endregion
    }
}
