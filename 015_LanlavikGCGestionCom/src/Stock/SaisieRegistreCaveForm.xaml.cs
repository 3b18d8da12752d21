using Lanlavik.GC.GestionCom.Stock.SaisieRegistreCave;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieRegistreCaveForm.xaml
    /// </summary>
    public partial class SaisieRegistreCaveForm : UIFormGC
    {
        #region Methodes

        /// <summary>
        /// Initialiser du module
        /// </summary>
        void InitializeModule()
        {
            Module = new SaisieRegistreCaveModule();
        }

        #endregion

        #region Proprietes

        /// <summary>
        /// Propriété du module 
        /// </summary>
        new public SaisieRegistreCaveModule Module
        {
            get { return (SaisieRegistreCaveModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Désactive le défilement par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            // The hosted Navigator is left to manage its own scrolling, so the form does not wrap
            // it in a scroll area.
            get { return false; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieRegistreCaveForm()
        {
            // The Navigator declared in the XAML has to be built before the module is created.
            InitializeComponent();
            InitializeModule();
        }

        #endregion
    }
}
