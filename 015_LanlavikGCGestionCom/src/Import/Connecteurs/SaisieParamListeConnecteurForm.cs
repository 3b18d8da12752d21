/*
 * A form whose constructor builds its components and then creates its list module through the UI
 * module factory. Module exposes that instance as its concrete type, and FermerFenetre closes the
 * window.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieParamListeConnecteurForm
    {
        private void InitializeModule()
        {
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieParamListeConnecteurModule>();
        }

        public SaisieParamListeConnecteurModule Module
        { 
            get
            {
                return (SaisieParamListeConnecteurModule)InternalModule;
            }
        }

        public SaisieParamListeConnecteurForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent, and Module returns null until it has run.
            InitializeModule();
        }

        public void FermerFenetre()
        {
            Close();
        }

    }
}
