using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
namespace Lanlavik.GC.GestionCom.Compta    
{    
    public partial class SaisieParamGenComptaForm : UIFormGC    
    {   

        private void InitializeModule()    
        {    
            InternalModule = (MIBEVIOModule)UIModuleFactory.CreateModule<SaisieParamGenComptaModule>();    
        }    
        public SaisieParamGenComptaModule Module    
        {    
            // InternalModule is typed as MIBEVIOModule, so it is cast through object to reach the
            // concrete module type.
            get { return (SaisieParamGenComptaModule)(object)InternalModule; }
        }
        public SaisieParamGenComptaForm()
        {
            // Required to initialize variables
            InitializeComponent();
            InitializeModule();

            // This runs after InitializeComponent, which creates the grid, so every group is open
            // when the form first appears.
            xDataGridParamGenCompta.ExpandAllGroups();          
        }
    }    
}
