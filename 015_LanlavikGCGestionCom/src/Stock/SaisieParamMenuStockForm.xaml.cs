#region

using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Prototype.Controls;
using GC.Common.Entities;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls.DataGridCommands;
using Lanlavik.GC.Common.Droits;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for SaisieParamMenuStockForm.xaml
    /// </summary>
    public partial class SaisieParamMenuStockForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            // The module is created through the factory rather than with new, so the form is bound
            // to a module built the way the framework expects.
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieParamMenuStockModule>();
        }

        /// <summary>
        /// Retourne le module attaché
        /// </summary>
        /// <remarks>
        /// Cette propriété est obsolète.
        /// Pour récupérer le module attaché au formulaire, utilisez plutôt la propriété <see cref="Lanlavik.Windows.UIControl.Module"/>
        /// </remarks>
        public SaisieParamMenuStockModule Module
        {
            get
            {
                // A direct cast: it throws if InternalModule holds any other module type, and
                // returns null before InitializeModule has run.
                return (SaisieParamMenuStockModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public SaisieParamMenuStockForm()
        {
            this.InitializeComponent();
            // The module is created after InitializeComponent, so the loaded XAML elements exist
            // before the form has a module.
            this.InitializeModule();
        }
    }
}
