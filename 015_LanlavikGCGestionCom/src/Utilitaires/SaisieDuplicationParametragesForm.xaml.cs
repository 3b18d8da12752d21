/*
 * Builds the form and attaches a SaisieDuplicationParametragesModule to it. The constructor first
 * loads the XAML-generated components, then creates the module and stores it in the base
 * InternalModule, which the typed Module property reads back.
 */
using System;
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Utilities.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Common.Utilities;


namespace Lanlavik.GC.GestionCom.Utilitaires
{
    public partial class SaisieDuplicationParametragesForm : Lanlavik.Progiciel.Windows.UIForm
    {
        private void InitializeModule()
        {
            Module = new SaisieDuplicationParametragesModule();
        }

        public new SaisieDuplicationParametragesModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds another module type,
            // and returns null if nothing was stored.
            get { return (SaisieDuplicationParametragesModule)InternalModule; }
            set { base.InternalModule = value; }
        }

        public SaisieDuplicationParametragesForm()
        {
            InitializeComponent();
            InitializeModule();
        }

    }
}
