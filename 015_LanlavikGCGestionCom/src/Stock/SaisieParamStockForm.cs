namespace Lanlavik.GC.GestionCom.Stock
{
    using global::Lanlavik.Windows;
    using global::Lanlavik.GC.Common;
    using global::Lanlavik.GC.GestionCom.Stock.SaisieParamStock;
    using System.Windows;

    /// <summary>  
    /// SaisieParamStockForm.  
    /// </summary>  
    public partial class SaisieParamStockForm : UIFormGC
    {
        /// <summary>  
        /// Initializes the module.  
        /// </summary>  
        private void InitializeModule()
        {
            // The module is created after InitializeComponent, so the controls already exist when
            // it is attached.
            this.Module = new SaisieParamStockModule();
        }

        /// <summary>  
        /// Gets the module.  
        /// </summary>  
        /// <value>The module.</value>  
        public SaisieParamStockModule Module
        {
            get { return (SaisieParamStockModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>  
        /// Initializes a new instance of the <see cref="SaisieParamStockForm" /> class.  
        /// </summary>  
        public SaisieParamStockForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }

        /// <summary>  
        /// Gets a value indicating whether this instance is scrollable.  
        /// </summary>  
        /// <value>Vrai si on peut scroller.</value>  
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>  
        /// Ouvrirs the depuis editions.  
        /// </summary>  
        /// <returns>Renvoit le ParamEditionSimpl</returns>  
        public ParamEditionSimpl OuvrirDepuisEditions()
        {
            // The flag is set before the dialog opens, so the module already knows it was opened
            // from the print menu when it starts.
            this.Module.EstOuvertDepuisEditions = true;

            DialogResult result = this.ShowDialog();

            // Returns the print parameters only when the dialog is confirmed. Any other result,
            // including a window that is already open, returns null; the already-open case also
            // warns the user.
            if (result == DialogResult.OK)
            {
                return this.Module.CurrentItem.Entity.ParamEditionSimpl;
            }
            else if (result == DialogResult.WindowAlreadyOpen)
            {
                DialogBox.Warning("GestionCom.Stock.SaisieParamStockForm.FenetreDejaOuverte");
            }

            return null;
        }
    }
}
