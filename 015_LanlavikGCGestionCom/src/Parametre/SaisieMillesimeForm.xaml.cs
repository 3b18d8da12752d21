/*
 * Hosts the millesime entry screen: the constructor builds the XAML components, attaches a new
 * SaisieMillesimeModule as the form's module, and asks that module's manager to run its default
 * load against this form.
 */
using System;
using Lanlavik.GC.GestionCom.Parametre.SaisieMillesime;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Rules;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Interaction logic for SaisieMillesimeForm.xaml
    /// </summary>
    public partial class SaisieMillesimeForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieMillesimeModule();
        }

        public SaisieMillesimeModule Module
        {
            get
            {
                return (SaisieMillesimeModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        public SaisieMillesimeForm()
        {
            InitializeComponent();

            // Module is read on the next line, so it must be assigned here first.
            InitializeModule();
            Module.Manager.LoadExecutedDefault(this);
        }


        public override bool IsScrollableDefault
        {
            get { return false; }
        }
    }
}
