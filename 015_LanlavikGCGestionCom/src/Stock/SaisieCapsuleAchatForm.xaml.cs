/*
 * Builds the capsule purchase entry form: the constructor loads the XAML components, creates its
 * module, then binds the xUC control to that module's navigation list; content is not scrollable
 * by default.
 */
using Lanlavik.GC.Common;
using System.Windows.Controls;
using Lanlavik.GC.Common.UIService;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Parametre.CapsuleAssistant;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieCapsuleAchatForm : UIFormGC
    {
        public SaisieCapsuleAchatModule Module
        {
            // The cast throws if InternalModule holds a module of another type.
            get { return (SaisieCapsuleAchatModule)InternalModule; }
            set { InternalModule = value; }
        }
        
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        private void InitializeModule()
        {
            Module = new SaisieCapsuleAchatModule();
        }

        public SaisieCapsuleAchatForm()
        {
            InitializeComponent();
            InitializeModule();
            // This line needs InitializeModule to have run first, because Module reads back
            // InternalModule.
            xUC.DataContext = Module.Manager.ListeNavigation;
        }
    }
}
