using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Lookup.ViewModel;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Interaction logic for ParamGenTiersEnvoiMail.xaml
    /// </summary>
    public partial class ParamGenTiersEnvoiMail : UIFormGC
    {
        /// <summary>
        /// Property exposé en public par la propriété <see cref="UIFormBase.InternalModule" /> qui est en protected.
        /// Permet de définir l'interface des méthodes de la forme accessible en dehors de la forme.
        /// </summary>
        public SaisieParamMailTiersModule Module
        {
            get
            {
                // The cast throws if InternalModule holds another module type.
                return (SaisieParamMailTiersModule)InternalModule;
            }            
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Créée le UIItemModuleManager selon le module
        /// Créée le set d Etat selon le module
        /// </summary>
        private void InitializeModule()
        {
            Module = new SaisieParamMailTiersModule();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ParamGenTiersEnvoiMail()
        {
            InitializeComponent();
            InitializeModule();
            // The handler is attached last, after the module exists, because it writes into
            // Module.CurrentItem.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ParamGenTiersEnvoiMail_PrepareParamChanged);
        }

        /// <summary>
        /// Positionner le focus dans le textbox de l'objet à la position courante.
        /// </summary>
        /// <param name="position"></param>
        public void SetFocusObjet(int position)
        {
            // The caret is set before Focus so the insertion point survives the focus change,
            // letting a tag be inserted where the user left off.
            xTextBoxObjet.CaretIndex = position;
            xTextBoxObjet.Focus();
        }

        /// <summary>
        /// Positionner le focus sur la balise du textbox de l'objet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void XTextBxObjetGotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // FocusEnCours records which box, "objet" or "corps", receives the next inserted tag;
            // the strings must match what the module reads.
            Module.CurrentItem.ParamMailGRC.FocusEnCours = "objet";
        }

        /// <summary>
        /// Evenement perdre le focus sur le textbox de l'objet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void XTextBoxObjetLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ExtendedTextBox xBaliseEnCours = sender as ExtendedTextBox;
            if (xBaliseEnCours != null)
            {
                // The caret is saved on leaving the box because clicking a tag button moves focus
                // away and would otherwise lose the position.
                Module.CurrentItem.ParamMailGRC.FocusObjet = xBaliseEnCours.CaretIndex;           
            }
        }

        /// <summary>
        /// Evenement KeyDown sur la TextBox de l'objet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void XTextBoxObjetKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The key is swallowed when the caret sits at a position the rules reject, so typing
            // cannot alter the inside of a placeholder tag.
            e.Handled = VerificationPositionnerDansBalise(sender) == false;
        }

        /// <summary>
        /// Same role as SetFocusObjet for the body text box.
        /// </summary>
        public void SetFocusCorps(int position)
        {
            xTextBoxCorps.CaretIndex = position;
            xTextBoxCorps.Focus();
        }

        public void XTextBxCorpsGotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Marks the body as the target for tag insertion.
            Module.CurrentItem.ParamMailGRC.FocusEnCours = "corps";
        }

        void XTextBoxCorpsLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ExtendedTextBox xBaliseEnCours = sender as ExtendedTextBox;
            if (xBaliseEnCours != null)
            {
                // Saves the body caret for later insertion, as for the subject.
                Module.CurrentItem.ParamMailGRC.FocusCorps = xBaliseEnCours.CaretIndex;           
            }
        }

        void XTextBoxCorpsKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Same guard as for the subject: keys at rejected caret positions are blocked.
            e.Handled = VerificationPositionnerDansBalise(sender) == false;
        }

        /// <summary>
        /// Returns true when typing is allowed; a sender that is not a text box falls through to
        /// true.
        /// </summary>
        private static bool VerificationPositionnerDansBalise(object sender)
        {
            bool result = true;
            ExtendedTextBox xBaliseEnCours = sender as ExtendedTextBox;
            if (sender != null)
            {
                result = ParamMailGRCRules.VerifierPositionFocus(xBaliseEnCours.Text, xBaliseEnCours.CaretIndex);
            }
            return result;
        }

        private void ParamGenTiersEnvoiMail_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Each new parameter resets the target to the subject, so the first tag goes there
            // until the body gets focus.
            Module.CurrentItem.ParamMailGRC.FocusEnCours = "objet";
            // Each button carries its tag code as CommandParameter, so a single command can insert
            // whichever tag was clicked.
            xBoutonTitreClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.TitreClient;
            xBoutonPrenomClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.PrenomClient;
            xBoutonNomClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.NomClient;
            xBoutonTypeClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.TypeDoc;
            xBoutonDateClient.CommandParameter = TiersCst.CodesBalisesMailsGRC.DateDoc;
        }

    }
}
