/*
 * Modal entry form for regional general control parameters. The constructor builds the UI, creates
 * its SaisieControlesParamGenerauxRegionauxModule and subscribes to ParamChanged. A
 * ControlesParamGenerauxRegionauxUI parameter initializes the module's entry, and ShowModal
 * reports whether the data should be treated as changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Interaction logic for SaisieControlesParamGenerauxRegionaux.xaml
    /// </summary>
    public partial class SaisieControlesParamGenerauxRegionaux : UIFormGC
    {
        private void InitializeModule()
        {
            // Stored in InternalModule; the Module property casts it back, so anything else
            // assigned there would make that cast fail.
            Module = new SaisieControlesParamGenerauxRegionauxModule();
        }

        /// <summary>
        /// Module de saisie
        /// </summary>
        public SaisieControlesParamGenerauxRegionauxModule Module
        {
            get
            {
                return (SaisieControlesParamGenerauxRegionauxModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieControlesParamGenerauxRegionaux()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the module exists before any ParamChanged event is
            // handled.
            InitializeModule();
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieControlesParamGenerauxRegionaux_ParamChanged);
        }

        void SaisieControlesParamGenerauxRegionaux_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored.
            if (e.Param is ControlesParamGenerauxRegionauxUI)
            {
                Module.InitialiserSaisie((ControlesParamGenerauxRegionauxUI)e.Param);
            }
        }

        /// <summary>
        /// Affichage et resultat aprés saisie de l'écran
        /// </summary>
        /// <returns>true si modification des données saisies</returns>
        public bool ShowModal(ControlesParamGenerauxRegionauxUI param)
        {
            // Returns true when the dialog ends with OK, or when the module reports
            // AnnulerActivationDematDRM, even without OK.
            return ShowDialog(param)== Windows.DialogResult.OK || Module.AnnulerActivationDematDRM;
        }
    }

}
