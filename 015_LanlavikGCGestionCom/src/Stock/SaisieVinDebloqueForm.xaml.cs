namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Windows;
    using Lanlavik.Windows;

    /// <summary>
    /// Représente le formulaire de déblocage d'un vin non débloqué sur un autre formulaire.
    /// </summary>
    public partial class SaisieVinDebloqueForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieVinDebloqueModule();
        }

        /// <summary>
        /// Obtient ou définit le module.
        /// </summary>
        public new SaisieVinDebloqueModule Module
        {
            get { return (SaisieVinDebloqueModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la SaisieVinDebloqueForm.
        /// </summary>
        public SaisieVinDebloqueForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Permet d'afficher la fenêtre modalement.
        /// </summary>
        /// <param name="entrFiscId">Identifiant d'entête.</param>
        /// <param name="dtEcheance">Date d'échéance.</param>
        /// <returns>Résultat de l'affichage.</returns>
        public DialogResult ShowModal(System.Guid entrFiscId, DateTime dtEcheance)
        {
            // The lines must be loaded before the dialog opens, because ShowDialog blocks until it
            // closes.
            Module.Initialiser(entrFiscId, dtEcheance);
            return base.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.None);
        }

        private void DebloquerBtn_Click(object sender, RoutedEventArgs e)
        {
            // The dialog stays open when the release batch reports an error, so the user can
            // correct or cancel.
            if (Module.Debloquer())
            {
                this.Close();
            }
        }

        private void NeRienDebloquerBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only this button sets Cancel; the other two close without setting a result.
            DialogResult = DialogResult.Cancel;
        }
    }
}
