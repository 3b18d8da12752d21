using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Interaction logic for SaisieParamGenTiersEnvoiMailTPVForm.xaml
    /// </summary>
    public partial class SaisieParamGenTiersEnvoiMailTPVForm : UIFormGC
    {
        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="SaisieParamGenTiersEnvoiMailTPVForm" /> class.
        /// </summary>
        public SaisieParamGenTiersEnvoiMailTPVForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            this.PrepareParamChanged += SaisieParamGenTiersEnvoiMailTPVForm_PrepareParamChanged;
        }

        #endregion Constructeurs

        #region Propriétés

        /// <summary>
        /// Le module
        /// </summary>
        public SaisieParamGenTiersEnvoiMailTPVModule Module
        {
            get
            {
                return (SaisieParamGenTiersEnvoiMailTPVModule)this.InternalModule;
            }

            set
            {
                this.InternalModule = value;
            }
        }

        #endregion Propriétés

        #region Méthodes
        /// <summary>
        /// Initialiser le module
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieParamGenTiersEnvoiMailTPVModule();
        }
        #endregion Méthodes

        /// <summary>
        /// Méthode SetFocusObjet
        /// </summary>
        /// <param name="position">Param position</param>
        public void SetFocusObjet(int position)
        {
            // Sets the caret before taking focus, so the cursor lands just after a merge field
            // that was inserted.
            this.xTextBoxObjet.CaretIndex = position;
            this.xTextBoxObjet.Focus();
        }

        /// <summary>
        /// XTextBxObjetGotFocus
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        public void XTextBxObjetGotFocus(object sender, RoutedEventArgs e)
        {
            this.Module.CurrentItem.ParamMailGRCTPV.FocusEnCours = "objet";
        }

        /// <summary>
        /// XTextBoxObjetLostFocus
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        private void XTextBoxObjetLostFocus(object sender, RoutedEventArgs e)
        {
            ExtendedTextBox textBox = sender as ExtendedTextBox;
            if (textBox != null)
            {
                // The caret is saved on losing focus, because pressing a merge-field button moves
                // focus away; the insert then uses this saved position.
                this.Module.CurrentItem.ParamMailGRCTPV.FocusObjet = textBox.CaretIndex;
            }
        }

        /// <summary>
        /// XTextBoxObjetKeyDown
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        private void XTextBoxObjetKeyDown(object sender, KeyEventArgs e)
        {
            // A key press is swallowed when the rules reject the caret position, which keeps
            // typing from landing inside a merge field.
            e.Handled = !VerificationPositionnerDansBalise(sender);
        }
        /// <summary>
        /// Méthode SetFocusCorps
        /// </summary>
        /// <param name="position">Param position</param>
        public void SetFocusCorps(int position)
        {
            this.xTextBoxCorps.CaretIndex = position;
            this.xTextBoxCorps.Focus();
        }

        /// <summary>
        /// XTextBxCorpsGotFocus
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        public void XTextBxCorpsGotFocus(object sender, RoutedEventArgs e)
        {
            this.Module.CurrentItem.ParamMailGRCTPV.FocusEnCours = "corps";
        }

        /// <summary>
        /// XTextBoxCorpsLostFocus
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        private void XTextBoxCorpsLostFocus(object sender, RoutedEventArgs e)
        {
            ExtendedTextBox textBox = sender as ExtendedTextBox;
            if (textBox != null)
            {
                // Same as for the subject: the saved caret is where the next merge field goes in
                // the body.
                this.Module.CurrentItem.ParamMailGRCTPV.FocusCorps = textBox.CaretIndex;
            }
        }

        /// <summary>
        /// XTextBoxCorpsKeyDown
        /// </summary>
        /// <param name="sender">Paramètre sender</param>
        /// <param name="e">Paramètre e</param>
        private void XTextBoxCorpsKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = !VerificationPositionnerDansBalise(sender);
        }

        /// <summary>
        /// permet de ne pas sortir d'une balise
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private static bool VerificationPositionnerDansBalise(object sender)
        {
            // Defaults to allowing the key when there is nothing to check.
            bool vRetour = true;
            ExtendedTextBox vBox = sender as ExtendedTextBox;
            if (sender != null)
            {
                vRetour = ParamMailGRCRules.VerifierPositionFocus(vBox.Text, vBox.CaretIndex);
            }
            return vRetour;
        }
        
        /// <summary>
        /// Reprise des paramètres passé en paramètres
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieParamGenTiersEnvoiMailTPVForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The subject is the default target for merge fields until the body gets focus.
            this.Module.CurrentItem.ParamMailGRCTPV.FocusEnCours = "objet";

            // Every button runs the same command; the merge-field code passed as the parameter is
            // what tells them apart.
            this.xBoutonTitreClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.TitreClient;
            this.xBoutonPrenomClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.PrenomClient;
            this.xBoutonNomClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.NomClient;
            this.xBoutonTypeClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.TypeDoc;
            this.xBoutonDateClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.DateDoc;
        }
    }
}
