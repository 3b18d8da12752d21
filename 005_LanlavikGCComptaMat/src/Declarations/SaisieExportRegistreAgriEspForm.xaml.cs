/*
 * Hosts SaisieExportRegistreAgriEspModule in a window that the form opener lists under the
 * development category. The constructor builds the XAML components, creates the module and then
 * subscribes to ParamChanged. When a ConteneurExportEsp arrives as the parameter, it is passed to
 * Module.InitialisationContexte, which sets the context and the prefilled data. Any other
 * parameter type is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using System.Linq.Expressions;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.GC.ComptaMat.Models;
using Lanlavik.GC.ComptaMat.ViseurDRM.Resources;
using Lanlavik.Models;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Logique d'interaction pour SaisieExportRegistreAgriEspForm.xaml
    /// </summary>
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.Development, "Dev non terminé ")]
    public partial class SaisieExportRegistreAgriEspForm : UIFormGC
    {   
        /// <summary>
        /// Module de gestion des données associées à la fenêtre.
        /// </summary>
        public new SaisieExportRegistreAgriEspModule Module
        {
            get
            {
                // The cast relies on InitializeModule having stored a
                // SaisieExportRegistreAgriEspModule.
                return (SaisieExportRegistreAgriEspModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }
        
        /// <inheritdoc/>
        private void InitializeModule()
        {
            Module = new SaisieExportRegistreAgriEspModule();
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieExportRegistreAgriEspForm()
        {
            InitializeComponent();
            // The module exists before the ParamChanged handler can use it.
            InitializeModule();

            
            // Subscribed last so that any parameter delivered later finds the module ready.
            ParamChanged += new EventHandler<Windows.ParamChangeEventArgs>(SaisieExportRegistreAgriEspForm_ParamChanged);
        }

        /// <summary>
        /// Parametre de chargement de la fenêtre + donnée pre rempli de la form
        /// </summary>
        private void SaisieExportRegistreAgriEspForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Other parameter types, and null, are ignored, which leaves the module uninitialised.
            if (e.Param is ConteneurExportEsp)
            {
                Module.InitialisationContexte(e.Param as ConteneurExportEsp);
            }
        }
    }
}
