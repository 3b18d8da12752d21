/*
 * Code-behind for a product mapping form. It creates its module when the form is built, then
 * passes each CorrespondanceProduitConnecteurParam it receives through PrepareParamChanged to the
 * module's InitialiserSaisie. Parameters of any other type are ignored.
 */
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Logique d'interaction pour SaisieListeCorrespondanceExterneProduitConnecteurForm.xaml
    /// </summary>
    public partial class SaisieListeCorrespondanceExterneProduitConnecteurForm : UIForm
    {
        public SaisieListeCorrespondanceExterneProduitConnecteurForm()
        {
            InitializeComponent();
            // The module is created before the handler is attached, so InitialiserSaisie always
            // has a module to run on.
            InitializeModule();
            base.PrepareParamChanged += this.SaisieListeCorrespondanceExterneProduitConnecteurForm_PrepareParamChanged;
        }

        private void SaisieListeCorrespondanceExterneProduitConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if(e.Param is CorrespondanceProduitConnecteurParam param)
            {
                Module.InitialiserSaisie(param);
            }
        }

        private void InitializeModule()
        {
            // Stores the module in the base class's InternalModule; the Module property reads it
            // back from there.
            InternalModule = UIModuleFactory.CreateModule<SaisieListeCorrespondanceExterneProduitConnecteurModule>();
        }

        /// <summary>
        /// Module associé au formulaire
        /// </summary>
        public SaisieListeCorrespondanceExterneProduitConnecteurModule Module
        {
            // Casts through object to the concrete module type, which works because
            // InitializeModule stored an instance of exactly that type.
            get { return (SaisieListeCorrespondanceExterneProduitConnecteurModule)(object)InternalModule; }
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }
    }

}
