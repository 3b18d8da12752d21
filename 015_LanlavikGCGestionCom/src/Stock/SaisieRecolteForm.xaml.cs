/*
 * Opens the harvest entry screen. The constructor builds the XAML components, then
 * InitializeModule creates the SaisieRecolteModule and subscribes to Loaded, and only then binds
 * xUC to the module's navigation list. That order matters: Module just casts InternalModule, so
 * reading Module.Manager before the module is assigned would throw. Once the form raises Loaded,
 * the module is asked to propose cellar volumes by family.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using IW.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Lookup;
using IW.Reporting;
using Lanlavik.GC.GestionCom.Stock.Reporting;
using Lanlavik.GC.GestionCom.Stock.Reporting.AnalyseRecoltesParProduit;
using Lanlavik.GC.GestionCom.Reporting;
using Lanlavik.Progiciel.Windows.Controls.HelpVideos;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Cuverie.Entities;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.GestionCom.Rules;

namespace Lanlavik.GC.GestionCom.Stock
{
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.Editor, "la saisie est en echec dans le test des fenetres - bug :304964")]
    public partial class SaisieRecolteForm : UIFormGC
    {
        /// <summary>
        /// Initialisation du module UI
        /// </summary>
        private void InitializeModule()
        {
            // The factory-created module is stored through the Module setter into InternalModule,
            // which every later Module access reads back.
            this.Module = UIModuleFactory.CreateModule<SaisieRecolteModule>();
            Loaded += SaisieRecolteForm_Loaded;
        }

        /// <summary>
        /// Runs on each Loaded event, after the constructor has finished and the module and
        /// bindings are in place.
        /// </summary>
        private void SaisieRecolteForm_Loaded(object sender, RoutedEventArgs e)
        {
            Module.ProposerVolumeCuverieParFamille();
        }

        /// <summary>
        /// Module du formulaire
        /// </summary>
        public SaisieRecolteModule Module
        {
            // A null InternalModule yields null, and a module of another type throws
            // InvalidCastException.
            get { return (SaisieRecolteModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieRecolteForm()
        {
            // InitializeComponent
            InitializeComponent();

            // Compléter le code généré
            this.InitializeModule();

            // The navigation control shows the manager's navigation list, so both share the same
            // entries.
            xUC.DataContext = Module.Manager.ListeNavigation;           
        }

        /// <summary>
        /// Donne le comportement par défaut du scrollViewer de la fenêtre
        /// </summary>
        /// <value></value>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
    }
}
