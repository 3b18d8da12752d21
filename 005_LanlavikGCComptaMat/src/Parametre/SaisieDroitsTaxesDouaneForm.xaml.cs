/*
 * Hosts the customs duties and taxes entry screen. The constructor creates a fresh
 * SaisieDroitsTaxesDouaneModule, binds the list control to the module manager's navigation list,
 * then loads the lookup parameters and the initial record through that module.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using System;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Data.PropertyDescription.Validations;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows.Controls;
using Lanlavik.Windows.ComponentModel.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class SaisieDroitsTaxesDouaneForm
    {
        #region - PROPRIETES PUBLIQUES -

        /// <summary>
        /// Typed view of InternalModule. The getter casts whatever InternalModule holds, so it only
        /// works once InitializeModule has assigned a SaisieDroitsTaxesDouaneModule.
        /// </summary>
        public SaisieDroitsTaxesDouaneModule Module
        {
            get
            {
                return (SaisieDroitsTaxesDouaneModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }
        #endregion


        #region - CONSTRUCTEUR -

        /// <summary>
        /// Constructeur de la classe <see cref="SaisieDroitsTaxesDouaneForm"/>
        /// </summary>
        public SaisieDroitsTaxesDouaneForm()
        {
            this.InitializeComponent();

            // Initialisation du module
            InitializeModule();
            // This must come after InitializeModule, because Module is read through InternalModule
            // and the binding needs the manager that the module creates.
            xUCListeDroitTaxe.DataContext = this.Module.Manager.ListeNavigation;

            // Parameters load first because the save paths resolve labels from the caches filled
            // here.
            Module.ChargerParametres();
            // Asks for Guid.Empty. If the returned entity carries no id, the module starts a new
            // record through Manager.Add.
            Module.ChargerEnregistrementDroitsTaxesDouane(Guid.Empty);
        }
        #endregion

        #region - MÉTHODES PRIVÉES -
        /// <summary>
        /// Initialisation et configuration du module
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieDroitsTaxesDouaneModule();
        }
        #endregion

        public override bool IsScrollableDefault
        {
            get { return false; }
        }
    }
}
