/*
 * A modal dialog that asks for the e-mail address used to send a TPV ticket, invoice or other
 * document, next to a button that prints it. OuvrirModaleEnvoiMail copies the caller's values into
 * the module's current item. It then relabels the print button according to the document type and
 * shows the dialog. After the dialog closes it returns the dialog result together with the address
 * captured by the button handler. A Send click is only accepted once the current item validates.
 * Otherwise the click is turned into Cancel, and no address is captured.
 */
using System;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Saisie envoi mail document TPVForm de Lanlavik.GC.GestionCom (génération automatique)
    /// </summary>
    public partial class SaisieEnvoiMailDocumentTPVForm : UIFormGC
    {
        #region #Methods

        /// <summary>
        /// InitializeModule de SaisieEnvoiMailDocumentTPVForm (génération automatique)
        /// </summary>
        private void InitializeModule()
        {
            // Created with the NotNotifyEditing option. The module's OnInitialized adds a new
            // item, which DonnerInformationCurrentItem then fills.
            InternalModule = UIModuleFactory.CreateModule<SaisieEnvoiMailDocumentTPVModule>( UIModuleBaseOptions.NotNotifyEditing);
        }

        #endregion

        #region #Properties

        /// <summary>
        /// Module de SaisieEnvoiMailDocumentTPVForm (génération automatique)
        /// </summary>
        public SaisieEnvoiMailDocumentTPVModule Module
        {
            get { return (SaisieEnvoiMailDocumentTPVModule)(object)InternalModule; }
        }
        #endregion

        /// <summary>
        /// Written only by a validated Send click and read back by OuvrirModaleEnvoiMail once the
        /// dialog returns. If no valid Send occurred on this instance, it stays null.
        /// </summary>
        private string _email;

        /// <summary>
        /// Constructeur de SaisieEnvoiMailDocumentTPVForm (génération automatique)
        /// </summary>
        public SaisieEnvoiMailDocumentTPVForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            DialogButtonClick += SaisieEnvoiMailDocumentTPVForm_DialogButtonClick;
        }

        private void SaisieEnvoiMailDocumentTPVForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            // Only the Send button is intercepted; the print button and any other result pass
            // through unchanged.
            if (e.DialogResult == DialogResult.Send)
            {
                // Validation uses the current UI culture. On failure the result becomes Cancel and
                // the method returns before the address is stored.
                if(!Module.CurrentItem.Validate(System.Globalization.CultureInfo.CurrentCulture))
                {
                    e.DialogResult = DialogResult.Cancel;
                    return;
                }

                _email = Module.CurrentItem.Email;
            }
            
        }

        public DialogResult OuvrirModaleEnvoiMail(string emailPreRenseigne, out string emailEnvoi, DocumentCst.TypeDocumentEnum typeDoc, bool estEnvoiMailTicketFactureActif, decimal montantTTC, decimal montantLimiteImpression)
        {
            // The item is filled before the dialog is shown, so the bindings and the validation in
            // the Send handler see the caller's amounts, type and address.
            DonnerInformationCurrentItem(emailPreRenseigne, typeDoc, estEnvoiMailTicketFactureActif, montantTTC, montantLimiteImpression);

            // The print label is chosen by type: Facture gets the invoice text, Ticket the ticket
            // text, and any other type a generic document text.
            if (typeDoc == DocumentCst.TypeDocumentEnum.Facture)
            {
                DialogButtonDescriptionImprimerDocument.Content = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ImprimerFacture");
            }
            else if (typeDoc == DocumentCst.TypeDocumentEnum.Ticket)
            {
                DialogButtonDescriptionImprimerDocument.Content = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ImprimerTicket");

                // A ticket with the mail option off loses its Send button, leaving print as the
                // only specific action. An invoice keeps Send whatever the flag says.
                if (!estEnvoiMailTicketFactureActif)
                {
                    SpecificButtonDescriptions.Remove(DialogButtonDescriptionEnvoyerMail);
                }
            }
            else
            {
                DialogButtonDescriptionImprimerDocument.Content = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ImprimerDocument");
            }

            DialogResult resultat = ShowDialog();

            // The out value is read after ShowDialog returns. It is the address from the last
            // accepted Send on this instance, or null if there was none.
            emailEnvoi = _email;

            return resultat;
        }

        private void DonnerInformationCurrentItem(string emailPreRenseigne, DocumentCst.TypeDocumentEnum typeDoc, bool estEnvoiMailTicketFactureActif, decimal montantTTC, decimal montantLimiteImpression)
        {
            // Copies all five inputs onto the current item, which is the same item the Send
            // handler validates.
            Module.CurrentItem.Email = emailPreRenseigne;
            Module.CurrentItem.TypeDocument = typeDoc;
            Module.CurrentItem.EstEnvoiTicketActif = estEnvoiMailTicketFactureActif;
            Module.CurrentItem.MontantTicket = montantTTC;
            Module.CurrentItem.MontantLimiteImpression = montantLimiteImpression;
        }
    }
}
