/*
 * Lets the user choose how a ticket is refunded: as a credit note, the same way it was paid, or
 * another way. PrepareParamChanged receives a ParamsSuprDocRembourserEspece, keeps it in
 * ParamsRecus and sets which panel is visible from it. Each choice button writes its refund mode
 * back into that same object and then runs the Ok command. So ParamsRecus must be set before any
 * button is clicked. The "same way" and "another way" choices are checked against the payment
 * flags first, while the credit-note choice is not.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using System.IO;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Logique d'interaction pour CreationAvoirForm.xaml
    /// </summary>
    public partial class CreationAvoirForm : UIForm
    {

        /// <summary>
        /// Starts collapsed, so the anti-fraud panel only shows once the received parameters, or a
        /// test opening, ask for it.
        /// </summary>
        public static readonly DependencyProperty LoiAntiFraudeVisibilityProperty = DependencyProperty.Register(
"LoiAntiFraudeVisibility", typeof(Visibility), typeof(CreationAvoirForm), new PropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty AutreQueLoiAntiFraudeVisibilityProperty = DependencyProperty.Register(
        "AutreQueLoiAntiFraudeVisibility", typeof(Visibility), typeof(CreationAvoirForm), new PropertyMetadata(Visibility.Visible)); 

        /// <summary>
        /// Set only by the test-opening hook, and cleared at the end of every parameter change so
        /// it applies to one opening only.
        /// </summary>
        bool _estTestOuvertureFenetreActif;
        public CreationAvoirForm()
        {
            InitializeComponent();
            // The XAML binds to this form's own properties.
            this.DataContext = this;

            // This handler is the only place where ParamsRecus and the panel visibility are set.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SuppressionDocumentRemboursementEspeceForm_PrepareParamChanged);
        }

        [UIFormProxyOpenerInitializeMethodAttribute]
        public void MethodePourTestOuvertureFenetres()
        {
            _estTestOuvertureFenetreActif = true;
        }

        public Boolean RembourserEspece { get; set; }

        public Visibility AutreQueLoiAntiFraudeVisibilite{ get; set; }

        public ParamsSuprDocRembourserEspece ParamsRecus { get; set; }


        void SuppressionDocumentRemboursementEspeceForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A test opening without parameters just shows the anti-fraud panel and leaves
            // ParamsRecus untouched. Any other opening needs a non-null parameter object, since
            // its AffichageLoiAntiFraude is read straight away.
            if (e.Param == null && _estTestOuvertureFenetreActif)
            {
                LoiAntiFraudeVisibility = Visibility.Visible;
            }
            else
            {
                ParamsRecus = (ParamsSuprDocRembourserEspece)e.Param;
                LoiAntiFraudeVisibility = ParamsRecus.AffichageLoiAntiFraude;
            }

            // This only ever collapses; a hidden anti-fraud panel leaves the property unchanged.
            if (LoiAntiFraudeVisibility == Visibility.Visible)
            {
                AutreQueLoiAntiFraudeVisibilite = Visibility.Collapsed;
            }

            //Remise à False
            _estTestOuvertureFenetreActif = false;
        }
        public Visibility LoiAntiFraudeVisibility
        {
            get { return (Visibility)GetValue(LoiAntiFraudeVisibilityProperty); }
            set { SetValue(LoiAntiFraudeVisibilityProperty, value); }
        }

        public Visibility AutreQueLoiAntiFraudeVisibility
        {
            get { return (Visibility)GetValue(AutreQueLoiAntiFraudeVisibilityProperty); }
            set { SetValue(AutreQueLoiAntiFraudeVisibilityProperty, value); }
        }


        private void BtAvoir_Click(object sender, RoutedEventArgs e)
        {
            // The credit note needs no payment check, so it closes the dialog straight away.
            ParamsRecus.ModeRemboursement = ModeRemboursementTicket.Avoir;
            UICommands.Ok.Execute(null, this);
        }

        private void BtRembAutre_Click(object sender, RoutedEventArgs e)
        {
            ParamsRecus.ModeRemboursement = ModeRemboursementTicket.Autre;
            if (VerifierChoixUtilisateur(ParamsRecus.ModeRemboursement))
            {
                UICommands.Ok.Execute(null, this);
            }
        }

        /// <summary>
        /// A ticket that was never paid blocks both checked modes. Missing payment options block
        /// only Identique. Example: FactureSansReglement false and PasDeReglementsDispo true makes
        /// Identique fail, while Autre passes.
        /// </summary>
        private bool VerifierChoixUtilisateur(ModeRemboursementTicket modeRemboursementTicket)
        {
            var result = new Lanlavik.Data.BusinessResult();
            if (ParamsRecus.FactureSansReglement)
            {
                //SUPPRESSION LOI ANTI FRAUDE KO (facture non réglée)
                result.AddError(BusinessErrorKindsGestionCom.Ticket.ImpossibleRembourserDocumentNonRegler, BusinessErrorResGestionCom.Ticket.ImpossibleRembourserDocumentNonRegler);
            }
            else
            {
                if (ParamsRecus.PasDeReglementsDispo && modeRemboursementTicket == ModeRemboursementTicket.Identique)
                {
                    //SUPPRESSION LOI ANTI FRAUDE KO (ticket tpv créé sur un autre site et options de paiement non disponible)
                    result.AddError(BusinessErrorKindsGestionCom.Ticket.ImpossibleRembourTicketSiteDistant, BusinessErrorResGestionCom.Ticket.ImpossibleRembourTicketSiteDistant);
                }
            }

            // Any errors are shown before returning, so a refused choice keeps the dialog open
            // with the reason displayed.
            UIBusinessResultHelper.ShowViolations(result,false);

            return result.IsSuccess;
        }

      

        private void BtRembIdentique_Click_1(object sender, RoutedEventArgs e)
        {
            ParamsRecus.ModeRemboursement = ModeRemboursementTicket.Identique;

            if (VerifierChoixUtilisateur(ParamsRecus.ModeRemboursement))
            {
                UICommands.Ok.Execute(null, this);
            }
        }

        private void BtAide_Click(object sender, RoutedEventArgs e)
        {
            // The help PDF is looked for in the parent folder of the application path. If the file
            // is absent, the click does nothing.
            var cheminfichierPDF = new StringBuilder(((Lanlavik.Windows.ApplicationBase)Lanlavik.Progiciel.Windows.Application.Current).ApplicationPath);
            cheminfichierPDF.Append(@"\..\Aide_TPV_LoiAntiFraude.pdf");
            if (File.Exists(cheminfichierPDF.ToString()))
            {
                FileHelper.OpenFileWithShell(cheminfichierPDF.ToString());
            }
        }
    }
}
