/*
 * Code-behind for the capsule destruction entry window. The constructor builds the XAML, installs
 * a SaisieCapsuleDestructionModule, then binds xUC to that module's navigation list.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieCapsuleDestructionForm.xaml
    /// </summary>
    public partial class SaisieCapsuleDestructionForm : UIFormGC
    {
        void InitializeModule()
        {
            Module = new SaisieCapsuleDestructionModule();
        }

        public SaisieCapsuleDestructionModule Module
        {
            // The module is kept in InternalModule and cast back on every read.
            get { return (SaisieCapsuleDestructionModule)InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieCapsuleDestructionForm()
        {

            InitializeComponent();
            InitializeModule();
            // Must run after InitializeModule, because Module is not set before it.
            xUC.DataContext = this.Module.Manager.ListeNavigation;
        }


        public override bool IsScrollableDefault
        {
            // The form does not scroll by default.
            get { return false; }
        }
    }
}
