/*
 * Code-behind for the company accounting settings form. The constructor builds the XAML first,
 * then attaches a SaisieParamComptaEntrepriseModule created by the factory, and finally expands
 * every group of the grid. Module casts InternalModule back to that module type.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using Lanlavik.GC.Common;
    using Windows.Data.Internal;        
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    public partial class SaisieParamComptaEntrepriseForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieParamComptaEntrepriseModule>();
        }
      
        /// <summary>
        /// Propriété du module
        /// </summary>
        public new SaisieParamComptaEntrepriseModule Module
        {
            get { return (SaisieParamComptaEntrepriseModule)this.InternalModule; }
        }

        public SaisieParamComptaEntrepriseForm()
        {
            InitializeComponent();
            this.InitializeModule();
            this.xDataGridParamComptaEntreprise.ExpandAllGroups();
        }
    }
}
