namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Windows.Input;

    /// <summary>
    /// Représente le formulaire de saisie d'un vin bloqué.
    /// </summary>
    public partial class SaisieVinBloqueForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieVinBloqueModule();
        }

        /// <summary>
        /// Obtient ou définit le module.
        /// </summary>
        public new SaisieVinBloqueModule Module
        {
            get { return (SaisieVinBloqueModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Turns off the default scrolling for this form.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la SaisieVinBloqueForm.
        /// </summary>
        public SaisieVinBloqueForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        private void TypeDeBlocage_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on any blocking-type radio button drops the cached blocked-volume list, so
            // lists read afterwards are reloaded instead of served stale.
            Module.InvaliderCache();
        }
    }
}
