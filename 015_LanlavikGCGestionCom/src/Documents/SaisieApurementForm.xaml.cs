using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.SaisieApurement;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// form permettant la saisie des apurements, à utiliser en tant que MDI
    /// </summary>
    public partial class SaisieApurementForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieApurementModule();
        }

        /// <summary>
        /// Module associé à la forme
        /// </summary>
        public SaisieApurementModule Module
        {
            get
            {
                return (SaisieApurementModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur de la forme
        /// </summary>
        public SaisieApurementForm()
        {
            // The handler is attached before setup so that the clearance entry state is reset when
            // the form closes.
            Closed += SaisieApurementForm_Closed;
            InitializeComponent();
            InitializeModule();
            // Marks clearance entry as open, and the close handler clears the mark; menu
            // activation depends on this flag.
            InfosAppliUIContext.DefaultContext.ModifierEtatSaisieApurement(true);
        }


        /// <summary>
        /// Gestion de l'activation des menus après la fermeture d'une boite de saisie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieApurementForm_Closed(object sender, System.EventArgs e)
        {
            InfosAppliUIContext.DefaultContext.ModifierEtatSaisieApurement(false);
        }

         /// <summary>
         /// Permet de désactiver le scrolling par défaut pour que ca soit pris en compte
         /// par les forms (ex:scrollviewer sur un form WPF)
         /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Scrolling is left to the WPF content rather than the host form.
                return false;
            }
        }


    }
}
