namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Logique d'interaction pour SaisieAchatSucreForm.xaml
    /// </summary>
    public partial class SaisieAchatSucreForm : UIFormGC
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieAchatSucreForm"/>.
        /// </summary>
        public SaisieAchatSucreForm()
        {
            // InitializeComponent must run before the module is created so the named XAML controls
            // exist when the module is attached.
            this.InitializeComponent();
            this.InitializeModule();
        }

        /// <summary>
        /// indique que le composant a un scroll viewer interne pour la gestion du scroll et des tailles minimales et maximales
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Returns false because the XAML already wraps the fields in its own ScrollViewer; an
            // outer scroll would conflict with it.
            get { return false; }
        }

        private void InitializeModule()
        {
            this.Module = (SaisieAchatSucreModule)UIModuleFactory.CreateModule<SaisieAchatSucreModule>();
        }

        /// <summary>
        /// Gets or sets le module de ce composant.
        /// </summary>
        public SaisieAchatSucreModule Module
        {
            // The cast assumes InternalModule was set to a SaisieAchatSucreModule; any other type
            // makes this getter throw.
            get { return (SaisieAchatSucreModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }
    }
}
