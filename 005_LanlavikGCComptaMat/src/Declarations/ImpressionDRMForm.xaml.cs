namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System.Windows;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Logique d'interaction pour ImpressionDRMForm.xaml
    /// </summary>
    public partial class ImpressionDRMForm : UIFormGC
    {
        /// <summary>
        /// Notre objet module : le "serveur" de méthodes pour notre IHM
        /// </summary>
        public ImpressionDRMModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds anything other than an
            // ImpressionDRMModule.
            get { return (ImpressionDRMModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            Module = new ImpressionDRMModule();
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ImpressionDRMForm()
        {
            // InitializeComponent runs before the module is assigned, so XAML-created elements
            // exist when the module is set.
            InitializeComponent();
            InitializeModule();
        }
    }
}
