namespace Lanlavik.GC.GestionCom.TPV
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanlavik.GC.Common;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Host;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// Logique d'interaction pour SaisieAideCalculCaisseForm.xaml
    /// </summary>
    public partial class SaisieAideCalculCaisseForm : UIForm
    {
        /// <summary>
        /// Le module de la modale.
        /// </summary>
        public new SaisieAideCalculCaisseModule Module
        {
            get { return (SaisieAideCalculCaisseModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Intervalle de temps au bout duquel on actualise le montant
        /// </summary>
        private const int IntervalTempsRecalcul = 1000; // 1 seconde

        /// <summary>
        /// Timer permettant l'actualisation automatique de la somme du montant des billets et pièces
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Initialise le module.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieAideCalculCaisseModule();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieAideCalculCaisseForm()
        {
            // The module is created only after InitializeComponent, so bindings resolve against it
            // once the components exist.
            this.InitializeComponent();
            this.InitializeModule();

            // A Windows Forms timer ticks on the UI thread, so Timer_Tick can touch the focused
            // element without marshalling.
            this.timer = new Timer();
            this.timer.Interval = IntervalTempsRecalcul;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // The timer is disposed when the window closes; handlers that run afterwards would
            // find it null.
            this.Closed += new System.EventHandler(this.SaisieAideCalculCaisseForm_Closed);
        }

        private void SaisieAideCalculCaisseForm_Closed(object sender, System.EventArgs e)
        {
            this.timer.Dispose();
            this.timer = null;
        }

        /// <summary>
        /// Evènement levé lorsque le timer est écoulé
        /// </summary>
        /// <param name="sender">Timer écoulé</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            // Stopping first makes each key pause produce a single update; a new KeyUp restarts
            // the one-second wait.
            this.timer.Stop();
            Maj();
        }

        /// <summary>
        /// Met à jour le montant total
        /// </summary>
        private static void Maj()
        {
            // Pushes the text of the focused box into its source, so the quantity typed is counted
            // before focus leaves the field.
            BindingHelper.UpdateSourceFromFocusedElement();
        }

        /// <summary>
        /// Affiche la modale.
        /// </summary>
        /// <param name="montant">Montant saisi</param>
        /// <returns>Le resultat de la modale</returns>
        public DialogResult ShowModal(out decimal montant)
        {
            // Stays zero when the dialog is cancelled.
            montant = default(decimal);
            DialogResult result = this.ShowDialog(DialogHostButton.OKCancel);
            if (result == DialogResult.OK)
            {
                // Read only on OK, so the caller gets the total shown at validation.
                montant = this.Module.MontantTotal;
            }

            return result;
        }

        /// <summary>
        /// Evènement levé lorsque l'image de la vue billet est chargée
        /// </summary>
        /// <param name="sender">Image à charger</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void ImgBillet_Loaded(object sender, RoutedEventArgs e)
        {
            string ressource = (sender as Image).DataContext.As<SaisieAideCalculCaisse.BilletUIView>().Ressource;
            // A note or coin with no resource keeps an empty image rather than a reference to a
            // missing key.
            if (!ressource.IsNullOrEmpty())
            {
                (sender as Image).SetResourceReference(Image.SourceProperty, ressource);
            }
        }

        /// <summary>
        /// Evènement levé lorsque l'image de la vue pièce est chargée
        /// </summary>
        /// <param name="sender">Image à charger</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void ImgPiece_Loaded(object sender, RoutedEventArgs e)
        {
            string ressource = (sender as Image).DataContext.As<SaisieAideCalculCaisse.PieceUIView>().Ressource;
            if (!ressource.IsNullOrEmpty())
            {
                (sender as Image).SetResourceReference(Image.SourceProperty, ressource);
            }
        }

        /// <summary>
        /// Evènement levé lorsqu'une touche est relevée sur notre TextBox
        /// </summary>
        /// <param name="sender">TextBox sur laquelle un évènement KeyUp a lieu</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key press restarts the wait, so the total is refreshed one second after the
            // last key.
            this.timer.Stop();

            // lorsqu'on efface entièrement le contenu du champ ou qu'il ne contient que "-" on ne lance pas le timer
            if (!string.IsNullOrEmpty((sender as Lanlavik.Windows.Controls.ExtendedTextBox).Text) && 
                !string.Equals((sender as Lanlavik.Windows.Controls.ExtendedTextBox).Text, "-"))
            {
                // An empty field or a lone "-" is not a number, so pushing it to the source would
                // give a conversion error.
                this.timer.Start();
            }
        }

        /// <summary>
        /// Evènement levé lorsque l'on change l'onglet sélectionné en changeant la liste attachée au ListViewButton
        /// </summary>
        /// <param name="sender">Contrôle concerné</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl myTabControl = sender as TabControl;

            // Index 1 is the coins tab and index 0 the notes tab; any other index leaves the
            // button on its current list.
            if (myTabControl.SelectedIndex == 1)
            {
                this.xListeBouton.AttachedListView = this.xListePiece.Name;
            }
            else if (myTabControl.SelectedIndex == 0)
            {
                this.xListeBouton.AttachedListView = this.xListeBillets.Name;
            }
        }
    }
}
