/*
 * Code-behind for the window that edits a capsule's BIB/bottle change: it creates its
 * SaisieMiseAJourBibBtCapsuleModule at construction, the Executer button runs the module's
 * processing and the Quitter button closes through UICommands.Cancel.
 */
using System;
using System.Windows.Controls;
using Lanlavik;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourBibBtCapsule;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.GestionCom.Assistance
{
    public partial class SaisieMiseAJourBibBtCapsuleForm : UIForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SaisieMiseAJourBibBtCapsuleModule>();
        }

        public SaisieMiseAJourBibBtCapsuleModule Module
        {
            // The cast matches the type created in InitializeModule.
            get { return (SaisieMiseAJourBibBtCapsuleModule)InternalModule; }
        }

        public SaisieMiseAJourBibBtCapsuleForm()
        {
            InitializeComponent();
            // Module reads InternalModule, so this call must come before any button handler can
            // run.
            InitializeModule();
        }

        private void ExtendedButton_Executer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Module.TraiterLaCapsule();
        }

        private void ExtendedButton_Quitter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UICommands.Cancel.Execute(null, this);
        }
    }
}
