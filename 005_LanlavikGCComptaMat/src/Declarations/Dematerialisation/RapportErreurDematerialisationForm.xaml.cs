namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Interaction logic for  RapportErreurDematerialisationForm.xaml
    /// </summary>
    public partial class RapportErreurDematerialisationForm : UIFormGC, IRapportErreurImprimable
    {
        /// <summary>
        /// Initialiser un nouveau Module.
        /// </summary>
        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<RapportErreurDematerialisationModule>();
        }

        /// <summary>
        /// Retourne l'instance du module associé à la vue courante pour la forme.
        /// </summary>
        public RapportErreurDematerialisationModule Module
        {
            get
            {
                return (RapportErreurDematerialisationModule)base.InternalModule;
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RapportErreurDematerialisationForm"/>.
        /// </summary>
        public RapportErreurDematerialisationForm()
        {
            InitializeComponent();
            InitializeModule();
            // This must come after InitializeModule, since Module casts InternalModule and would
            // be null before it is created.
            Module.RapportErreurDematerialisation = this;
            this.PrepareParamChanged += RapportErreurDematerialisationForm_PrepareParamChanged;
        }

        /// <summary>
        /// Gère l'événement PrepareParamChanged.
        /// </summary>
        /// <param name="sender">Le sender.</param>
        /// <param name="e">Les données d'événement.</param>
        private void RapportErreurDematerialisationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A parameter that is not a RapportErreurDematerialisation becomes null here and is
            // passed on, leaving the module with no current entity.
            RapportErreurDematerialisation rapportErreur = e.Param as RapportErreurDematerialisation;
            Module.InitialiserModule(rapportErreur);
        }
        
                /// <summary>
        /// Exporter le contenu de la liste dans le logiciel Excel
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            // The grid's ItemsSource is the CurrentEntity.Erreurs binding, so the export follows
            // whatever report the module holds.
            OfficeHelper.PasteInExcelExecute(this, this.xDataGridListeErreurs, this.xDataGridListeErreurs.ItemsSource);
        }

        /// <summary>
        /// Copier liste dans Presse papiers.
        /// </summary>
        public void CopierListeDansPressePapiers()
        {
            ClipboardCopyHelper.CopyAll(this.xDataGridListeErreurs);
        }

        /// <summary>
        /// Impimer liste.
        /// </summary>
        public void ImprimerListe()
        {
            using (ImpressionExtendedDataGrid impression = new ImpressionExtendedDataGrid())
            {
                // The title comes from the application resources; the two flags are passed to the
                // print helper as they stand.
                impression.PrintGrid(this.xDataGridListeErreurs, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.TitreImpression"), true, false);
            }
        }

        /// <summary>
        /// Exporter contenu de la liste dans Excel  can execute.
        /// </summary>
        /// <returns>Vrai si action faisable false sinon.</returns>
        public bool ExporterContenuListeDansExcelCanExecute()
        {
              // This always returns true, so enabling the Excel command depends only on the module
              // having its link to the form.
              return true;
        }
    }
}
