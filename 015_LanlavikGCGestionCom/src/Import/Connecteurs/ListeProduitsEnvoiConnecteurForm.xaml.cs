/*
 * Form that shows a list of products passed to it as a parameter. The constructor builds the XAML
 * components, creates the list module through the factory, then subscribes to PrepareParamChanged.
 * When that event carries a List<ProduitBase>, the handler hands it to the module, which loads it.
 */
using System.Collections.Generic;
using Lanlavik.Progiciel.Windows;
using Lanlavik.GC.GestionCom.Produits;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.UIContracts;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Interaction logic for ListeProduitsEnvoiConnecteurForm.xaml
    /// </summary>
    public partial class ListeProduitsEnvoiConnecteurForm : UIForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ListeProduitsEnvoiConnecteurModule>();
        }

        /// <summary>
        /// Module associé à l'UI ListeProduitsEnvoiConnecteurForm
        /// </summary>
        public ListeProduitsEnvoiConnecteurModule Module
        {
            get { return (ListeProduitsEnvoiConnecteurModule)InternalModule; }
        }

        public ListeProduitsEnvoiConnecteurForm()
        {
            InitializeComponent();
            InitializeModule();

            // The handler goes through Module, so it is subscribed only after the module has been
            // created.
            PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(ListeProduitsEnvoiConnecteurForm_PrepareParamChanged);
        }

        private void ListeProduitsEnvoiConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter or one of any other type is ignored, and the module's list stays as
            // it was.
            if (e.Param != null && e.Param is List<ProduitBase>)
            {
                Module.InitialiserListeProduits(e.Param as List<ProduitBase>);
            }
        }
    }
}
