/*
 * Hosts the reception correspondence module and feeds it the object passed as the form's
 * parameter. The constructor builds the view, creates the module through the Module setter, then
 * subscribes to parameter preparation. A CorrespondancesReceptionConnecteurUI parameter is handed
 * to the module's InitialiserModule.
 */
using System;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Interaction logic for SaisieCorrespondancesReceptionConnecteurForm.xaml
    /// </summary>
    public partial class SaisieCorrespondancesReceptionConnecteurForm : Lanlavik.Progiciel.Windows.UIForm
    {
        public SaisieCorrespondancesReceptionConnecteurModule Module
        {
            get
            {
                return (SaisieCorrespondancesReceptionConnecteurModule)InternalModule;
            }

            set
            {
                // Stores into the base InternalModule, so the getter reads back the same instance.
                InternalModule = value;
            }
        }
        private void IntializeModule()
        {
            Module = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieCorrespondancesReceptionConnecteurModule>();
        }
        public SaisieCorrespondancesReceptionConnecteurForm()
        {
            InitializeComponent();
            // Must precede the subscription, because the handler calls into Module.
            IntializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieCorrespondancesReceptionConnecteurForm_PrepareParamChanged);
        }

        private void SaisieCorrespondancesReceptionConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored, and the module keeps its earlier state.
            if (e.Param != null && e.Param is CorrespondancesReceptionConnecteurUI)
            {
                Module.InitialiserModule((CorrespondancesReceptionConnecteurUI)e.Param);
            }
        }
    }
}
