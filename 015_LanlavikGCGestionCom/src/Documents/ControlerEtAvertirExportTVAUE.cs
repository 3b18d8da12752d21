using Lanlavik.ApplicationFramework.ServiceProxy;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using System.Windows.Media;
using Lanlavik.GC.CommonUI.Service;
using Lanlavik.Windows.Data;
using System.Windows;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Application = System.Windows.Application;
    /// <summary>
    /// Classe de contrôle et d'avertissement du dépassement de seuil Export TVA UE.
    /// </summary>
    public class ControlerEtAvertirExportTVAUE
    {
        #region Private constants
        /// <summary>
        /// Prefix shared by every resource key used in this class.
        /// </summary>
        private const string Resx = "GestionCom.Documents.MessageExportTVAUE.";
        #endregion

        #region Private fields
        private ObjectContext _context;
        #endregion

        #region Public methods
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return ((IObjectProvider)Context).InstanceFor(description);
        }
        #endregion

        #region Private properties
        /// <summary>
        /// The context is created on first use and then reused for every InstanceFor call.
        /// </summary>
        private ObjectContext Context
        {
            get
            {
                if (_context == null)
                {
                    _context = new ObjectContext(this);
                }
                return _context;
            }
        }
        #endregion

        /// <summary>
        /// Exécute le contrôle de dépassement des seuils d'export TVA UE et affiche un message à l'utilisateur.
        /// </summary>
        /// <param name="document">Document à analyser.</param>
        /// <returns>Vrai s'il n'y pas de dépassement de seuil ou si l'utilisateur demande de ne pas interrompre le processus.</returns>
        public bool Execute(DocumentPourSeuilExportTVAUE document)
        {
            //Controle de la présence d'un document
            Requires.NotNull(document, "document");

            // The cumul check runs first; when it returns false the threshold check and its dialog
            // are skipped by short-circuit evaluation.
            return AfficherFenetreCumulImpossible(document) && AfficherFenetre(document);
        }

        /// <summary>
        /// Vérifier si le document dépasse le seuil d'export TVA UE.
        /// </summary>
        /// <param name="document">Document à analyser.</param>
        /// <returns>Vrai s'il n'est pas affiché ou n'est pas proposé d'afficher le message.</returns>
        private bool AfficherFenetre(DocumentPourSeuilExportTVAUE document)
        {
            //Controle de la présence d'un document
            Requires.NotNull(document, "document");

            //Si le dossier n'est pas un site central ou n'est pas ouvert sur un site central
            if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                // Outside a central site no threshold check is made and the document goes on.
                return true;
            }

            //Charge les dépassements du seuil d'export TVA UE
            var depassementSeuilExportUeBR = ServiceProviderHelper<IDocumentExportTVAUEService>.Instance.ChargerDepassementSeuilExportUE(document, InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);

            //S'il n'y a pas de succes                
            if (!depassementSeuilExportUeBR.IsSuccess)
            {
                //On Affiche les messages
                UIBusinessResultHelper.ShowViolations(depassementSeuilExportUeBR, false);
                // A failed load blocks the process after showing the messages.
                return false;
            }

            //S'il n'y a pas d'erreur => Il n'y a pas de dépassement de seuil => Le document doit être validé 
            if (!depassementSeuilExportUeBR.Value.Any())
            {
                // An empty list means no threshold is exceeded.
                return true;
            }

            DeviseUIService deviseService = this.InstanceFor(DeviseUIService.DefaultDescription);
            // The currency symbol is needed to format the amounts in the detail message.
            BusinessResult<Devise> deviseBR = deviseService.DonnerDeviseCourante();

            //S'il n'y a pas de succes                
            if (!deviseBR.IsSuccess)
            {
                //On Affiche les messages
                UIBusinessResultHelper.ShowViolations(deviseBR, false);
                return false;
            }

            //Génère le message d'avertissement
            string title = ApplicationResources.Instance.GetString(Resx + "MsgTitre");
            string message = ApplicationResources.Instance.GetString(Resx + "MessagePrincipal");
            // Only the first exceedance in the list is described to the user.
            string details = DocumentExportTVAUERules.DonnerMessageSuivantMotif(depassementSeuilExportUeBR.Value[0], document.Date, deviseBR.Value.Symbole);

            //Prépare les boutons personnalisés
            List<DialogButtonDescription> boutonsPersos = new List<DialogButtonDescription>();
            // Both buttons set WindowDialogResult to true; the caller's return value is read by
            // comparing the dialog result with DialogResult.No.
            DialogButtonDescription boutonContinuer = new DialogButtonDescription()
            {
                Button = DialogHostFlags.YesButton,
                Content = ApplicationResources.Instance.GetString(Resx + "BtnContinuer"),
                WindowDialogResult = true,
                Icon = Application.Current.Resources["IconeValide"] as ImageSource
            };
            boutonsPersos.Add(boutonContinuer);
            DialogButtonDescription boutonInterrompre = new DialogButtonDescription()
            {
                Button = DialogHostFlags.CancelButton,
                Content = ApplicationResources.Instance.GetString(Resx + "BtnInterrompre"),
                WindowDialogResult = true,
                Icon = Application.Current.Resources["IconeAnnuler"] as ImageSource
            };
            boutonsPersos.Add(boutonInterrompre);

            //Prépare les informations de la fenêtre d'alerte
            NePlusVoirMsgUI messageNePlusVoirMessageUI = new NePlusVoirMsgUI()
            {
                Titre = title,
                MessagePrincipal = message + Environment.NewLine + Environment.NewLine + details,
                MessageBouton = ApplicationResources.Instance.GetString("Common.AideContextuelle.EnSavoirPlus"),
                LienBouton = AideContextuelle.Default.EnSavoirPlus.ExportTVAUE,
                NePlusVoirMsgTexte = ApplicationResources.Instance.GetString(Resx + "NePlusVoirMsgTexte")
            };

            //Ouvre la fenêtre d'alerte
            bool interrompreEnregistrement = UIFormProxy<AffichageNePlusVoirMsgFormProxy>.Instance.OuvrirModaleAvecBoutonsPerso(messageNePlusVoirMessageUI, boutonsPersos) == DialogResult.No;

            //Si la fenêtre d'alerte doit être cochée NePlusVoir
            if (messageNePlusVoirMessageUI.NePlusVoirMsg)
            {
                // The "do not show again" choice is saved per company and per year of the document
                // date.
                var ePlusVoirExportTVAUE = ServiceProviderHelper<IDocumentExportTVAUEService>.Instance.SauverNePlusVoir(document.EntrepriseId, document.Date.Year);

                //S'il y a eu une erreur
                if (!ePlusVoirExportTVAUE.IsSuccess)
                {
                    //On Affiche les messages
                    UIBusinessResultHelper.ShowViolations(ePlusVoirExportTVAUE, false);
                    // A failure to save the choice blocks the process even if the user chose to
                    // continue.
                    return false;
                }
            }

            // True only when the dialog returned DialogResult.No, which is what the caller treats
            // as carrying on.
            return interrompreEnregistrement;
        }

        /// <summary>
        /// Affiche un avertissement à l'utilisateur lorsqu'un cumul est impossible.
        /// </summary>
        /// <param name="document">Document à analyser.</param>
        /// <returns>Vrai si le document est une vente directe ou si le cumul est possible.</returns>
        private static bool AfficherFenetreCumulImpossible(DocumentPourSeuilExportTVAUE document)
        {
            //Controle de la présence d'un document
            Requires.NotNull(document, "document");

            //Si vente directe
            if (document.EstVenteDirecte || !GuidHelper.IsNullOrEmpty(document.TransporteurId))
            {
                // A direct sale, or any document with a carrier set, skips the cumul check.
                return true;
            }

            //Controle si il y a eu un cumul impossible
            var exportTVAUEIncorrectceBR = ServiceProviderHelper<IDocumentExportTVAUEService>.Instance.EstExportTVAUEIncorrecte(document);

            //S'il n'y a pas de succes                
            if (!exportTVAUEIncorrectceBR.IsSuccess)
            {
                //On Affiche les messages
                UIBusinessResultHelper.ShowViolations(exportTVAUEIncorrectceBR, false);
                // A service failure blocks the process after showing its messages.
                return false;
            }
            else if (!exportTVAUEIncorrectceBR.Value)
            {
                // False from the service means the cumul is possible.
                return true;
            }

            //Génère le message d'avertissement
            string title = ApplicationResources.Instance.GetString(Resx + "MsgTitreCumulImpossible");
            string message = ApplicationResources.Instance.GetString(Resx + "CumulVenteImpossible");

            //Prépare les boutons personnalisés
            List<DialogButtonDescription> boutonsPersos = new List<DialogButtonDescription>();
            DialogButtonDescription boutonContinuer = new DialogButtonDescription()
            {
                Button = DialogHostFlags.YesButton,
                Content = ApplicationResources.Instance.GetString(Resx + "BtnContinuer"),
                WindowDialogResult = true,
                Icon = Application.Current.Resources["IconeValide"] as ImageSource
            };
            boutonsPersos.Add(boutonContinuer);
            DialogButtonDescription boutonInterrompre = new DialogButtonDescription()
            {
                Button = DialogHostFlags.CancelButton,
                Content = ApplicationResources.Instance.GetString(Resx + "BtnInterrompre"),
                WindowDialogResult = true,
                Icon = Application.Current.Resources["IconeAnnuler"] as ImageSource
            };
            boutonsPersos.Add(boutonInterrompre);

            //Prépare les informations de la fenêtre d'alerte
            NePlusVoirMsgUI messageNePlusVoirMessageUI = new NePlusVoirMsgUI()
            {
                Titre = title,
                MessagePrincipal = message + Environment.NewLine,
                MessageBouton = ApplicationResources.Instance.GetString("Common.AideContextuelle.EnSavoirPlus"),
                LienBouton = AideContextuelle.Default.EnSavoirPlus.ExportTVAUE,
                EstMasquerNePlusVoir = true
            };

            //Ouvre la fenêtre d'alerte
            bool continuerTraitement = UIFormProxy<AffichageNePlusVoirMsgFormProxy>.Instance.OuvrirModaleAvecBoutonsPerso(messageNePlusVoirMessageUI, boutonsPersos) == DialogResult.No;

            // Processing goes on only when the dialog returns DialogResult.No.
            return continuerTraitement;
        }
    }
}
