/*
 * Code-behind for a WPF form that builds its XAML content and then attaches a new
 * SaisieParamConcertoModule. The typed Module property reads that module back by casting the base
 * InternalModule.
 */
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// Interaction logic for SaisieParamConcertoForm.xaml
    /// </summary>
    public partial class SaisieParamConcertoForm : UIForm
    {
        private void InitializeModule()
        {
            this.Module = new SaisieParamConcertoModule();
        }

        /// <summary>
        /// Le module du formulaire
        /// </summary>
        public new SaisieParamConcertoModule Module
        {
            get
            {
                return (SaisieParamConcertoModule)this.InternalModule;
            }

            set
            {
                this.InternalModule = value;
            }
        }

        public SaisieParamConcertoForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the module is attached once the visual tree
            // exists; the module loads the saved parameters when it is constructed.
            this.InitializeModule();
        }
    }
}
