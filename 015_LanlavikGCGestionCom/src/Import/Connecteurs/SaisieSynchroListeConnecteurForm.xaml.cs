/*
 * Synchronization-list window for connectors, whose XAML is built first and which then gets a
 * SaisieSynchroListeConnecteurModule from UIModuleFactory and stores it in InternalModule. The
 * Module property reads that same object back with its concrete type, and FermerFenetre gives
 * callers a public way to close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using IWData = Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.Contracts;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Logique d'interaction pour SaisieSynchroListeConnecteurForm.xaml
    /// </summary>
    public partial class SaisieSynchroListeConnecteurForm : UIFormGC
    {

        public SaisieSynchroListeConnecteurForm()
            : base()
        {
            InitializeComponent();
            // Called after InitializeComponent, so the module is created only once the XAML
            // elements exist.
            InitializeModule();
        }

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SaisieSynchroListeConnecteurModule>();
        }

        /// <summary>
        /// The new modifier hides the inherited Module. The cast throws InvalidCastException if
        /// InternalModule holds another type, and returns null if InternalModule is null.
        /// </summary>
        public new SaisieSynchroListeConnecteurModule Module { get { return (SaisieSynchroListeConnecteurModule)InternalModule; } }

        //**********************************************************************************
        /// <summary>Permet de fermer la fenêtre de synchro</summary>
        //---------------------------------------------------------------------------------
        public void FermerFenetre()
        {
            this.Close();
        }
    }
}
