using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Navigation;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Interaction logic for SaisieExportRegistreDouaneEspForm.xaml
    /// </summary>
    public partial class SaisieExportRegistreDouaneEspForm : Lanlavik.GC.Common.UIFormGC
    {
        /// <summary>
        /// Initialisation du module 
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEspModule();
        }

        /// <summary>
        /// Propriété accédant au module associé à la vue pour en manipuler les valeurs dans la vue
        /// <value> object of type Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEspModule </value>
        /// </summary>
        public new Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEspModule Module
        {
            get
            {
                // The cast fails if InternalModule was set to another module type;
                // InitializeModule always sets a SaisieExportRegistreDouaneEspModule.
                return (Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEspModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur de la page
        /// </summary>
        public SaisieExportRegistreDouaneEspForm()
        {
            this.InitializeComponent();
            // The module is created after InitializeComponent, so it replaces any module set while
            // the view was built.
            this.InitializeModule();
            // The handler is attached after the module exists, so a parameter change always finds
            // a module to pass the context to.
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieExportRegistreDouaneEspForm_ParamChanged);
        }

        /// <summary>
        /// Méthode lancée lors du changement de paramètres envoyés à la page
        /// </summary>
        /// <param name="sender">objet ayant déclenché l'évènement</param>
        /// <param name="e">Infos de l'évènement</param>
        private void SaisieExportRegistreDouaneEspForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            //traitement des changements de paramètres  
            if (e.Param is ConteneurExportEsp)
            {
                // Only a ConteneurExportEsp parameter reaches the module; any other parameter
                // type, or null, is ignored, so the module keeps its previous context.
                this.Module.InitialisationContexte(e.Param as ConteneurExportEsp);
            }
        }
    }
}
