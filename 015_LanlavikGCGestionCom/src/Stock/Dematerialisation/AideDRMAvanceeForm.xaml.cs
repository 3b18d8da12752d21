/*
 * Builds the form's AideDRMAvanceeModule when the form is constructed and exposes it through a
 * typed cast of the base module. When the window-opening test method has set its flag, each
 * parameter change cancels the module's current edit.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class AideDRMAvanceeForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new AideDRMAvanceeModule(); 
        }
        public AideDRMAvanceeModule Module
        {
            // The cast throws if the base holds a module of another type.
            get { return (AideDRMAvanceeModule)InternalModule; }
            set { InternalModule = value; }
        }

        public AideDRMAvanceeForm()
        {
            InitializeComponent();
            InitializeModule(); 

            ParamChanged += AideDRMAvanceeForm_ParamChanged;
        }

        [UIFormProxyOpenerInitializeMethodAttribute]
        public void MethodePourTestOuvertureFenetres()
        {
            EstTestOuvertureFenetreActif = true;
        }

        void AideDRMAvanceeForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Outside that test mode, parameter changes leave the module's edit untouched.
            if (EstTestOuvertureFenetreActif)
            {
                Module.CancelEdit();
            }  
        }
    }
}
