/*
 * Builds the form's XAML components, then attaches a new SaisieDeclarationTirageModule, which it
 * reaches through a Module property typed over the base InternalModule slot.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <include file='SaisieDeclarationTirageForm.xml' path='doc/class[@name="SaisieDeclarationTirageForm"]/member[@name="M"]/*' />
    public partial class SaisieDeclarationTirageForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieDeclarationTirageModule();
        }

        /// <include file='SaisieDeclarationTirageForm.xml' path='doc/class[@name="SaisieDeclarationTirageForm"]/member[@name="M"]/*' />
        public new SaisieDeclarationTirageModule Module
        {
            // The cast assumes InternalModule holds a SaisieDeclarationTirageModule; any other
            // module type stored there makes this getter throw InvalidCastException.
            get { return (SaisieDeclarationTirageModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        #region Construction
        /// <include file='SaisieDeclarationTirageForm.xml' path='doc/class[@name="SaisieDeclarationTirageForm"]/member[@name=".ctor"]/*' />
        public SaisieDeclarationTirageForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the module is attached to an already built
            // component tree.
            this.InitializeModule();
        }
        #endregion
    }
}
