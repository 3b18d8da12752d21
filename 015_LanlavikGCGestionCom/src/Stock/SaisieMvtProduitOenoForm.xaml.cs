namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Windows.Controls;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Interaction logic for SaisieMvtProduitOenoForm.xaml
    /// </summary>
    public partial class SaisieMvtProduitOenoForm : Lanlavik.GC.Common.UIFormGC
    {
        /// <summary>
        /// Initialise le module de gestion de la fiche
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieMvtProduitOenoModule>();
        }

        /// <summary>
        /// Accesseur typé sur le module de gestion de la fiche
        /// </summary>
        public SaisieMvtProduitOenoModule Module
        {
            get
            {
                // The cast fails if InternalModule holds a different module type.
                return (SaisieMvtProduitOenoModule)(object)this.InternalModule;
            }
        }

        /// <summary>
        /// Gestionnaire de l'initialisation de la fiche
        /// </summary>
        public SaisieMvtProduitOenoForm()
        {
            this.InitializeComponent();
            // The module is created before the handler is attached because the handler reads
            // Module, which casts InternalModule.
            this.InitializeModule();
            this.ParamChanged += this.SaisieMvtProduitOenoForm_ParamChanged;
        }

        private void SaisieMvtProduitOenoForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Only a Guid parameter loads a movement. A null or any other type of parameter leaves
            // the form unchanged, with no error.
            Guid? id = e.Param as Guid?;
            if (id.HasValue)
            {
                this.Module.ChargerMvtProduitOenoParId(id.Value);
            }
        }

        /// <summary>
        /// Indique la portée du scroll lorsque celui-ci est activé
        /// Renvoi toujours false pour SaisieMvtProduitOenoForm
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // This form never scrolls by default, whatever the base class returns.
                return false;
            }
        }
    }
}
