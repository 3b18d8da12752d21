/*
 * Wires a form to a product correspondence module and loads that module's data whenever a product
 * identifier is supplied. The constructor builds the view, creates the module, then subscribes to
 * parameter preparation. When a parameter is prepared, a Guid value is handed to the module to
 * initialise the correspondence for that product.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Interaction logic for SaisieCorrespondanceExterneProduitConnecteur.xaml
    /// </summary>
    public partial class SaisieCorrespondanceExterneProduitConnecteur : UIFormGC
    {
        public SaisieCorrespondanceExterneProduitConnecteur()
        {
            InitializeComponent();
            // Runs before the handler is attached, so Module is already set when the first
            // parameter arrives.
            InitializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieCorrespondanceExterneProduitConnecteur_PrepareParamChanged);
        }

        private void InitializeModule()
        {
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieCorrespondanceExterneProduitConnecteurModule>();
        }

        public SaisieCorrespondanceExterneProduitConnecteurModule Module
        {
            get
            {
                // A direct cast, so it fails with InvalidCastException if InternalModule holds
                // another module type.
                return (SaisieCorrespondanceExterneProduitConnecteurModule)InternalModule;
            }
        }

        private void SaisieCorrespondanceExterneProduitConnecteur_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a Guid parameter triggers loading; null or other types leave the module
            // untouched.
            if (e.Param != null && e.Param is Guid)
            {
                Guid _guidProduitConnecteur = (Guid)e.Param;

                Module.InitialiserCorrespondanceProduit(_guidProduitConnecteur);
            }
        }        
    }
}
