/*
 * Routes named commands from the native side to .NET UI actions: opening entry forms and lookups,
 * sending or editing mails, starting mailings and listing client codes that match a saved filter.
 * CallFromNativeWorld compares e.Command against the constants below, reads e.Arguments as a Guid
 * string or a serialized interop object, and writes some answers back into e.Result. The two mail
 * commands both build their Message through TransformerMailInteropEnMessage; the edit command then
 * uses CompareListeMail to report only the recipient lists the user changed. The client-code list
 * goes through ChargerFiltre, which rebuilds a saved filter from window-state XML before a
 * streamed server query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Lanlavik.CFGIP;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Controles;
using Lanlavik.GC.Common.Mail;
using Lanlavik.GC.Common.Resources;
using Lanlavik.GC.Common.UI.Resources;
using Lanlavik.Json;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Messaging;
using Shared.Schedule.PlanningMagasinUI.TypeArticle;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Tarifs;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.Reporting.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    using Message = Lanlavik.Data.Messaging.Message;
    /// <summary>
    /// Handles the Tiers project's interop calls; its public helpers are also called directly by
    /// the dispatcher below.
    /// </summary>
    public class TiersInteropUIManager : InteropServiceBase
    {
        private const string ClassNameInterop = "TTiersInteropUIManager";
        /// <summary>
        /// These values are what the native caller sends in e.Command; matching ignores case, so
        /// only the letters must agree. This one, unlike the others, has no Command prefix in its
        /// value.
        /// </summary>
        private const string CommandOuvrirSaisieTaxeGazole = "OuvrirSaisieTaxeGazole";
        private const string CommandDonnerListeCodeClientParCodeFiltre = "CommandDonnerListeCodeClientParCodeFiltre";
        private const string CommandOuvrirLookupEtatFenetre = "CommandOuvrirLookupEtatFenetre";
        private const string CommandVerifierExistanceCodeEtatFenetreTravauxClient = "CommandVerifierExistanceCodeEtatFenetreTravauxClient";
        private const string CommandEnvoyerMailNet = "CommandEnvoyerMailNet";
        private const string CommandParametrerEnvoiMail = "CommandParametrerEnvoiMail";
        private const string CommandEnvoyerMailNetPourModificationTexte = "CommandEnvoyerMailNetPourModificationTexte";
        private const string CommandOuvrirSaisieTacheGRC = "CommandOuvrirSaisieTacheGRC";
        private const string CommandOuvrirSaisieRdvGRC = "CommandOuvrirSaisieRdvGRC";
        private const string CommandOuvrirSaisieAutreGRC = "CommandOuvrirSaisieAutreGRC";
        private const string CommandOuvrirSaisieRdvGRCCreation = "CommandOuvrirSaisieRdvGRCCreation";
        private const string CommandOuvrirAssistantMailingClient = "CommandOuvrirAssistantMailingClient";
        private const string CommandOuvrirAssistantMailingFournisseur = "CommandOuvrirAssistantMailingFournisseur";


        #region Méthodes abstraites implémentées
        /// <summary>
        /// Méthode pour traiter les interopérabilités du projet Tiers.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Branches are tested in order and the first match wins; an unknown command falls
            // through with e.Result left as it was.
            if (e.Command.Equals(CommandOuvrirSaisieTaxeGazole, StringComparison.OrdinalIgnoreCase))
            {
                // The arguments must be a Guid string, otherwise the Guid constructor throws a
                // FormatException before any form opens.
                var conteneur = new Guid(e.Arguments);
                UIFormProxy<SaisieTaxeGazoleFormProxy>.Instance.ShowDialog(conteneur);
            }
            else if (e.Command.Equals(CommandDonnerListeCodeClientParCodeFiltre, StringComparison.OrdinalIgnoreCase))
            {
                // The answer is a serialized string collection of client codes, empty when the
                // filter is missing or loading fails.
                e.Result = this.DonnerListeCodeClientParCodeFiltre(e.Arguments);
            }
            else if (e.Command.Equals(CommandOuvrirLookupEtatFenetre, StringComparison.OrdinalIgnoreCase))
            {
                // The answer is the chosen filter's code, or an empty string when nothing was
                // picked.
                e.Result = this.OuvrirLookupFiltreClient();
            }
            else if (e.Command.Equals(CommandVerifierExistanceCodeEtatFenetreTravauxClient, StringComparison.OrdinalIgnoreCase))
            {
                // Answers with the CODE_OUI or CODE_NON string, not a boolean.
                e.Result = VerifierExistanceCodeEtatFenetreTravauxClient(e.Arguments);
            }
            else if (e.Command.Equals(CommandEnvoyerMailNet, StringComparison.OrdinalIgnoreCase))
            {
                // The arguments carry a serialized MailInterop with addresses, body lines,
                // attachments and tiers codes.
                var mailInterop = SerializeHelper.Deserialize<MailInterop>(e.Arguments);

                List<String> listeCodeTiers;

                // Also yields the tiers codes without duplicates, which the send call receives
                // alongside the message.
                var message = TransformerMailInteropEnMessage(mailInterop, out listeCodeTiers);

                // The mail model named by ModeleMailId fills the message content before it is
                // sent, using this service's Context.
                EnvoiMailHelper.AffecterContenuMailSelonModele(message, mailInterop.ModeleMailId, Context);

                // EnvoiSilencieux is passed straight through as the second argument.
                var resultat = EnvoiMailHelper.EnvoyerEmail(message, mailInterop.EnvoiSilencieux, listeCodeTiers);

                if (!resultat.IsSuccess)
                {
                    UIBusinessResultHelper.ShowViolations(resultat);
                }
                // A successful send with a null Value still answers CODE_NON, so the native side
                // sees yes only when a message came back.
                if (resultat.IsSuccess && resultat.Value != null)
                {
                    e.Result = CommonCst.CODE_OUI;
                }
                else
                {
                    e.Result = CommonCst.CODE_NON;
                }
            }
            else if (e.Command.Equals(CommandParametrerEnvoiMail, StringComparison.OrdinalIgnoreCase))
            {
                // Opens the mail settings module; this command sets no e.Result.
                new ParametrageMailModuleProxy().Execute(null);
            }
            else if (e.Command.Equals(CommandEnvoyerMailNetPourModificationTexte, StringComparison.OrdinalIgnoreCase))
            {

                List<String> listeCodeTiers;

                // Same conversion as the plain send, but the message is then opened for editing
                // instead of sent as is.
                var message = TransformerMailInteropEnMessage(SerializeHelper.Deserialize<MailInterop>(e.Arguments), out listeCodeTiers);

                var mailsModifie = false;
                var mailsCopieModifie = false;
                var piecesJointesModifiees = false;

                // The dialog title lists at most ten tiers codes joined by "; ". With 12 codes,
                // for example, the first 10 are shown followed by "...".
                var titreNouveauEnvoiGroupe = String.Join("; ", listeCodeTiers.Take(10));
                if (listeCodeTiers.Count > 10)
                    titreNouveauEnvoiGroupe += "...";
                var title = ApplicationResources.Instance.GetString("Common.Parametres.Mail.EnvoiMail.EnvoiGroupe", titreNouveauEnvoiGroupe);

                BusinessResult<Message> res;
                // With more than one tiers the dialog offers every tiers combination under the
                // group title; with one or none it uses SelectOne and no title. Both calls use
                // SendMode.EditOne with the silent flag off.
                if (listeCodeTiers.Count > 1)
                {
                    res = EnvoiMailHelper.EnvoyerEmail(message, false, listeCodeTiers, SendMode.EditOne,
                        false, ReceiversSelectMode.SelectOneAllTiersCombinationsGC, title);
                }
                else
                {
                    res = EnvoiMailHelper.EnvoyerEmail(message, false, listeCodeTiers, SendMode.EditOne,
                        false, ReceiversSelectMode.SelectOne, null);
                }


                // This object is serialized into e.Result on every path, so the native side always
                // gets an answer, even after an error.
                var mailModif = new MailModificationTexteInterop();

                if (res.IsSuccess && res.Value != null)
                {
                    var newMessage = res.Value;

                    // One container holds the edited body, which goes into either ContentHtml or
                    // ContentText, never both.
                    var inter = new StringContainer2();

                    mailModif.ContentText = new StringCollectionContainer2();
                    mailModif.ContentHtml = new StringCollectionContainer2();

                    // Each recipient list is compared between the message sent to the dialog and
                    // the one returned; only lists found different are copied back, with their
                    // full new content.
                    mailsModifie = CompareListeMail(message.To, res.Value.To);
                    mailsCopieModifie = CompareListeMail(message.CarbonCopy, res.Value.CarbonCopy);
                    var mailsMasqueModifie = CompareListeMail(message.BlindCarbonCopy, res.Value.BlindCarbonCopy);
                    // Attachments count as modified whenever the returned message has any, even if
                    // they match the originals.
                    piecesJointesModifiees = res.Value.Attachment.Count > 0;

                    if (mailsMasqueModifie)
                    {
                        mailModif.MailsMasqueModifie = true;
                        mailModif.MailsMasque = new StringCollectionContainer2();
                        foreach (Receiver rec in newMessage.BlindCarbonCopy)
                        {
                            var cont = new StringContainer2();
                            cont.Valeur = rec.EMail;
                            mailModif.MailsMasque.Items.Add(cont);
                        }
                    }
                    if (mailsCopieModifie)
                    {
                        mailModif.MailsCopieModifie = true;
                        mailModif.MailsCopie = new StringCollectionContainer2();
                        foreach (Receiver rec in newMessage.CarbonCopy)
                        {
                            var cont = new StringContainer2();
                            cont.Valeur = rec.EMail;
                            mailModif.MailsCopie.Items.Add(cont);
                        }
                    }
                    if (mailsModifie)
                    {
                        mailModif.MailsModifie = true;
                        mailModif.Mails = new StringCollectionContainer2();
                        foreach (Receiver rec in newMessage.To)
                        {
                            var cont = new StringContainer2();
                            cont.Valeur = rec.EMail;
                            mailModif.Mails.Items.Add(cont);
                        }
                    }

                    if (piecesJointesModifiees)
                    {
                        mailModif.PiecesJointesModifiees = true;
                        mailModif.PiecesJointes = new StringCollectionContainer2();
                        foreach (MessageAttachment att in newMessage.Attachment)
                        {
                            var cont = new StringContainer2();
                            cont.Valeur = att.Path;
                            mailModif.PiecesJointes.Items.Add(cont);
                        }
                    }
                    // The HTML body wins; the plain text body is returned only when the edited
                    // HTML is null or empty.
                    if (!newMessage.ContentHtml.IsNullOrEmpty())
                    {
                        inter.Valeur = newMessage.ContentHtml;
                        mailModif.ContentHtml.Items.Add(inter);
                    }
                    else
                    {
                        inter.Valeur = newMessage.ContentText;
                        mailModif.ContentText.Items.Add(inter);
                    }

                    mailModif.Title = newMessage.Title;
                }
                else if (!res.IsSuccess)
                {
                    // On failure the violations are shown and the object is returned with no flags
                    // set and Annuler left false.
                    UIBusinessResultHelper.ShowViolations(res);
                }
                else
                {
                    // Success with a null message is reported as Annuler = true.
                    mailModif.Annuler = true;
                }

                e.Result = SerializeHelper.Serialize(mailModif);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieTacheGRC, StringComparison.OrdinalIgnoreCase))
            {
                // The Guid from the arguments becomes the container's Identifiant; the next two
                // branches do the same for the other GRC forms.
                ConteneurDonneesGRC donneesATransmettre = new ConteneurDonneesGRC { Identifiant = new Guid(e.Arguments) };
                UIFormProxy<SaisieTacheGRCFormProxy>.Instance.ShowDialog(donneesATransmettre);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieRdvGRC, StringComparison.OrdinalIgnoreCase))
            {
                ConteneurDonneesGRC donneesATransmettre = new ConteneurDonneesGRC { Identifiant = new Guid(e.Arguments) };
                UIFormProxy<SaisieRendezVousGRCFormProxy>.Instance.ShowDialog(donneesATransmettre);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieAutreGRC, StringComparison.OrdinalIgnoreCase))
            {
                ConteneurDonneesGRC donneesATransmettre = new ConteneurDonneesGRC { Identifiant = new Guid(e.Arguments) };
                UIFormProxy<SaisieAutreGRCFormProxy>.Instance.ShowDialog(donneesATransmettre);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieRdvGRCCreation, StringComparison.OrdinalIgnoreCase))
            {
                // Builds a new appointment from the event: the end is Dt plus Duree minutes. With
                // Dt at 10:00 and Duree 90, for example, DateFin is 11:30.
                var gRCEvenement = SerializeHelper.Deserialize<GRCEvenementInterop>(e.Arguments);
                ConteneurDonneesGRC donneesATransmettre = new ConteneurDonneesGRC
                {
                    DateDebEch = gRCEvenement.Dt,
                    DateFin = gRCEvenement.Dt.AddMinutes(decimal.ToDouble(gRCEvenement.Duree))
                };
                // Looks up the collaborator by code, ignoring case, in the full list; it is added
                // to ListeCollaId only when found with a non-empty Id.
                var collaborateur = this.InstanceFor<CollaborateurGCUIService>().DonnerListe().Value.FirstOrDefault(
                    c => c.Code.Equals(gRCEvenement.CollaCode, StringComparison.OrdinalIgnoreCase));
                if (collaborateur != null && !collaborateur.Id.IsNullOrEmpty())
                {
                    donneesATransmettre.ListeCollaId.Add(collaborateur.Id);
                }
                donneesATransmettre.Objet = gRCEvenement.Libelle;
                // The user is asked to pick client or supplier only when the purchase option is
                // active and the folder is on a central site.
                if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    var btnClient = new DialogButtonDescription
                    {
                        Content = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ChoixTypeTiersForm.Client"),
                        Button = DialogHostFlags.ButtonCustom1,
                        WindowDialogResult = true
                    };
                    var btnFournisseur = new DialogButtonDescription
                    {
                        Content = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ChoixTypeTiersForm.Fournisseur"),
                        Button = DialogHostFlags.ButtonCustom2,
                        WindowDialogResult = true
                    };
                    var boutonsDenvoi = new List<DialogButtonDescription> { btnClient, btnFournisseur };

                    var boutonChoisi = DialogBox.ShowMessage("GestionCom.GRC.Agenda.ChoixTypeTiersForm.QuelTypeDestinataire", boutonsDenvoi);
                    if (boutonChoisi == DialogResult.Button2)
                    {
                        donneesATransmettre.TypeTiers = TypeTiersEnum.Client;
                    }
                    else
                    {
                        donneesATransmettre.TypeTiers = TypeTiersEnum.Fournisseur;
                    }
                }
                else
                {
                    // Without that option or central site the appointment always targets a client.
                    donneesATransmettre.TypeTiers = TypeTiersEnum.Client;
                }
                // The form is modal, and its return value is serialized into e.Result for the
                // native side.
                var retour = UIFormProxy<SaisieRendezVousGRCFormProxy>.Instance.ShowModal(donneesATransmettre);
                e.Result = InteropHelper.SerializerObjet(retour);
            }
            else if (e.Command.Equals(CommandOuvrirAssistantMailingClient, StringComparison.OrdinalIgnoreCase) ||
                    e.Command.Equals(CommandOuvrirAssistantMailingFournisseur, StringComparison.OrdinalIgnoreCase))
            {
                // Both mailing commands share this branch; the command name decides whether a
                // client or supplier mailing is opened.
                var clientSelec = e.Command.Equals(CommandOuvrirAssistantMailingClient, StringComparison.OrdinalIgnoreCase);
                var deserialize = SerializeHelper.Deserialize<GuidNullableCollectionContainer>(e.Arguments);
                var infosOuvertureCourrierMailingUI = new InfosOuvertureCourrierMailingUI();
                infosOuvertureCourrierMailingUI.ListeClientFournisseurIds = new List<Guid>();
                if (clientSelec)
                {
                    infosOuvertureCourrierMailingUI.ParamCourrierMailing = ParamCourrierMailingEnum.MailingClient;
                }
                else
                {
                    infosOuvertureCourrierMailingUI.ParamCourrierMailing = ParamCourrierMailingEnum.MailingFournisseur;
                }

                // Null containers and null or empty Guids are skipped, so the id list may be
                // shorter than the input or empty.
                foreach (GuidNullableContainer conteneurId in deserialize.Items)
                {
                    if (conteneurId != null && !conteneurId.GetGuid.IsNullOrEmpty())
                    {
                        infosOuvertureCourrierMailingUI.ListeClientFournisseurIds.Add(conteneurId.GetGuid.Value);
                    }
                }
                // Opens the mailing form without setting e.Result.
                UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.Show(infosOuvertureCourrierMailingUI);
            }
        }

        /// <summary>
        /// Copies each receiver list into the To list of a fresh Message so that the module's
        /// message-level comparison can be reused; callers treat a true result as a changed list.
        /// </summary>
        private static bool CompareListeMail(ReceiverCollection listeReceiverOrigine, ReceiverCollection listeReceiverModif)
        {
            Message mailSource = new Message();
            Message mailModif = new Message();

            foreach (Receiver rec in listeReceiverOrigine)
            {
                mailSource.To.Add(rec);
            }
            foreach (Receiver rec in listeReceiverModif)
            {
                mailModif.To.Add(rec);
            }
            return GCEnvoiEmailModule.EstListeEmailOuvertureDifferenteDeListeEnvoi(mailSource, mailModif);
        }

        /// <summary>
        /// Converts the interop mail into a Message and returns, through listeCodeTiers, the
        /// recipients' tiers codes in first-seen order without duplicates.
        /// </summary>
        private static Message TransformerMailInteropEnMessage(MailInterop mailInterop, out List<String> listeCodeTiers)
        {
            var expediteur = new Sender();
            expediteur.EMail = mailInterop.Sender;

            var message = new Message(expediteur);

            foreach (StringContainer2 doc in mailInterop.Attachment.Items)
            {
                var messageAttachment = new MessageAttachment();
                // Each attachment's label is the file name taken from its path; FileInfo throws on
                // an empty path or one with invalid characters.
                FileInfo fi = new FileInfo(doc.Valeur);
                messageAttachment.Label = fi.Name;
                messageAttachment.Path = doc.Valeur;

                message.Attachment.Add(messageAttachment);
            }

            foreach (StringContainer2 doc in mailInterop.BlindCarbonCopy.Items)
            {
                var blindCarbonCopy = new Receiver();
                // Every receiver gets a new random Id, so repeated calls never produce matching
                // Ids for the same address.
                blindCarbonCopy.Id = Guid.NewGuid();
                blindCarbonCopy.EMail = doc.Valeur;

                message.BlindCarbonCopy.Add(blindCarbonCopy);
            }
            foreach (StringContainer2 doc in mailInterop.CarbonCopy.Items)
            {
                var carbonCopy = new Receiver();
                carbonCopy.Id = Guid.NewGuid();
                carbonCopy.EMail = doc.Valeur;

                message.CarbonCopy.Add(carbonCopy);
            }
            foreach (StringContainer2 doc in mailInterop.Destinataires.Items)
            {
                var to = new Receiver();
                to.Id = Guid.NewGuid();
                to.EMail = doc.Valeur;

                message.To.Add(to);
            }

            foreach (StringContainer2 doc in mailInterop.ContentHtml.Items)
            {
                // Each HTML line is followed by EnvoiMailHelper.NewLineHtml, including the last
                // one, so the body ends with a line break.
                message.ContentHtml = message.ContentHtml + doc.Valeur + EnvoiMailHelper.NewLineHtml;
            }
            foreach (StringContainer2 doc in mailInterop.ContentText.Items)
            {
                // Text lines are joined the same way with Environment.NewLine, which also ends the
                // text.
                message.ContentText = message.ContentText + doc.Valeur + Environment.NewLine;
            }

            if (message.ContentHtml.IsNullOrEmpty())
            {
                // When no HTML was given, it is derived from the text by turning line breaks into
                // HTML breaks. The second Replace catches bare "\n" left inside lines; for
                // example, lines "a" and "b\nc" give a, b and c each followed by a break.
                message.ContentHtml = message.ContentText.Replace(Environment.NewLine, EnvoiMailHelper.NewLineHtml);
                message.ContentHtml = message.ContentHtml.Replace("\n", EnvoiMailHelper.NewLineHtml);
            }
            listeCodeTiers = new List<String>();
            foreach (StringContainer2 doc in mailInterop.DestinatairesCodes.Items)
            {
                // List.Contains compares codes exactly, so codes differing only in case are both
                // kept.
                if (!listeCodeTiers.Contains(doc.Valeur))
                {
                    listeCodeTiers.Add(doc.Valeur);
                }
            }
            message.Title = mailInterop.Title;
            return message;
        }

        #endregion

        /// <summary>
        /// Ouverture automatique du lookup des filtres lors de l'édition
        /// </summary>
        public string OuvrirLookupFiltreClient()
        {
            //On fait la recherche depuis la liste de l'UIService pour économiser un appel.

            var lookupHelper = LookupHelper.CreateHelper();
            // The lookup is single-select over saved window states, and the Initialize handler
            // below narrows it to the client works window.
            lookupHelper.KindId = "GC.Common.EtatFenetreModale";
            lookupHelper.IsMultiSelection = false;
            // The handler is attached to this lookup instance before ShowDialog, so the parameters
            // are set when the lookup starts.
            EtatFenetreLookupModule.LookupEvents[lookupHelper].Initialize += this.LookupEtatFenetre_Initialize;
            // Only an OK answer with at least one selected key continues; the first key is cast to
            // Guid and used to fetch the full element.
            if (lookupHelper.ShowDialog() == DialogResult.OK && lookupHelper.SelectedKeys.Count > 0)
            {
                var results = this.InstanceFor<EtatFenetreUIService>().DonnerElement((Guid)lookupHelper.SelectedKeys[0]);
                if (results.IsSuccess)
                {
                    if (results.Value != null)
                    {
                        return results.Value.Code;
                    }
                }
                else
                {
                    UIBusinessResultHelper.ShowViolations(results);
                }
            }
            // Cancel, an empty selection, a service failure or a null element all end here with an
            // empty string.
            return string.Empty;
        }

        /// <summary>
        /// Vérifie si dans la liste des filtres sauvegardées des travaux clients, le code existe
        /// </summary>
        /// <param name="code">Code du filte</param>
        /// <returns>True ou False</returns>
        public static string VerifierExistanceCodeEtatFenetreTravauxClient(string code)
        {
            BusinessResult br;

            // Loads the lightweight list of saved states for the client works window and matches
            // codes ignoring case, skipping entries whose code is null or empty.
            if (ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerListeSimpleEtatFenetre(CommonCst.Fenetre.AlertesTravauxClient, out br)
                .Any(ef => !string.IsNullOrEmpty(ef.Code) && ef.Code.Equals(code, StringComparison.OrdinalIgnoreCase)))
                return CommonCst.CODE_OUI;
            return CommonCst.CODE_NON;
        }

        /// <summary>
        /// Lorsque l'appel lookupEtatFenetre s'effectue depuis le palpeur des travaux clients.
        /// </summary>
        private void LookupEtatFenetre_Initialize(object sender, InitializeLookupModuleEventArgs<EtatFenetreLookupParams> e)
        {
            // Seeds the lookup parameters with an EtatFenetre for the AlertesTravauxClient window,
            // the same window id used by ChargerFiltre and
            // VerifierExistanceCodeEtatFenetreTravauxClient.
            e.Params.EtatFenetre = new EtatFenetre
            {
                FenetreId = CommonCst.Fenetre.AlertesTravauxClient
            };
        }

        /// <summary>
        /// Retourne les codes clients depuis le code de filtre
        /// </summary>
        /// <param name="codeFiltre">Code clients</param>
        /// <returns>Liste des codes clients</returns>
        public string DonnerListeCodeClientParCodeFiltre(string codeFiltre)
        {
            // Every step merges its result into this one; each later step runs only while it stays
            // successful, and all collected violations are shown once at the end.
            var resultat = new BusinessResult();
            IEnumerable<string> listeDesClients = null;
            // On charge le filtre depuis le code du filtre
            var resChargerFiltre = this.ChargerFiltre(codeFiltre);
            resultat.Merge(resChargerFiltre);
            // A successful load with a null filter, for example an unknown code, skips the query
            // and ends with an empty list.
            if (resultat.IsSuccess && resChargerFiltre.Value != null)
            {
                var filtre = resChargerFiltre.Value;
                // On charge les paramètres du gc.
                var resPramGenTiers = this.InstanceFor<ParamGenTiersUIService>().DonnerElement();
                resultat.Merge(resPramGenTiers);
                if (resultat.IsSuccess)
                {
                    // Builds the advanced-filter column map from the Tiers settings; the flag is
                    // true when either the TPV option or the standalone TPV module is active.
                    var dictionnaireFiltreAvance = ClientFournisseurListeUIRules.DonnerInfosColonnesChampsClientGCLookup(resPramGenTiers.Value, InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive || InfosDossierUIContext.DefaultContext.PossedeModuleTPVAutonomeActif);
                    // When the filter has filtering elements, its field list is rebuilt from the
                    // map's non-null Item2 entries plus the name-and-contacts field, replacing
                    // whatever fields it was saved with.
                    if (!EnumerableHelper.IsNullOrEmpty(filtre.ElementsFiltrage))
                    {
                        filtre.ChampsFiltrage.Clear();
                        filtre.ChampsFiltrage.AddRange(dictionnaireFiltreAvance.Select(x => x.Value.Item2).Where(x => x != null));
                        filtre.ChampsFiltrage.Add(ClientFournisseurListeUIRules.DonnerChampFiltrageNomEtContacts());
                    }
                    // The filter is trimmed first, and the tables to replicate are then worked out
                    // from the trimmed filter; replication runs before the server query.
                    TravauxClientFournisseurRules.ObtenirFiltreEpure(filtre);
                    var replicationTableInteropEnum = ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtre);
                    ReplicationTableInteropServiceProxy.Instance.RepliquerTablesParadox(replicationTableInteropEnum);
                    using (Stream stream = new MemoryStream())
                    {
                        // The filter is sent to the service as serialized XML in a memory stream;
                        // the position is reset to 0 so reading starts at the beginning instead of
                        // at the end.
                        new DataContractSerializer(typeof(TravauxClientFournisseurFiltre)).WriteObject(stream, filtre);
                        stream.Position = 0;
                        var parameters = new TravauxClientListeChargerParameters
                        {
                            InfosACharger =
                            ClientFournisseurListeUIRules.DonnerInfosAChargerPourFiltreAvances(filtre, dictionnaireFiltreAvance),
                            InStream = stream
                        };
                        // A null streamed result leaves the list null, which becomes an empty list
                        // below.
                        var streamResult = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListeAvecFiltreTravaux(parameters);
                        if (streamResult != null)
                        {
                            resultat.Merge(streamResult.Br);
                            if (resultat.IsSuccess)
                            {
                                // The client list is read back from the returned stream, and its
                                // codes are sorted with the default string comparer, which follows
                                // the current culture.
                                var clients = (List<ClientListe>)new DataContractSerializer(typeof(List<ClientListe>)).ReadObject(streamResult.Stream);
                                if (clients != null)
                                    listeDesClients = clients.Select(c => c.Code).OrderBy(code => code);
                            }
                        }
                    }
                }
            }
            if (!resultat.IsSuccess)
            {
                UIBusinessResultHelper.ShowViolations(resultat);
            }
            // The answer is always a serialized string collection, empty when no clients were
            // loaded.
            if (listeDesClients == null)
                listeDesClients = new List<string>();
            return SerializeHelper.Serialize(listeDesClients.IEnumerableStringToStringCollectionContainer2());
        }

        /// <summary>
        /// Charge un filtre depuis le code.
        /// </summary>
        /// <param name="codeFiltre">Code du filtre</param>
        /// <returns>Filtre</returns>
        private BusinessResult<TravauxClientFournisseurFiltre> ChargerFiltre(string codeFiltre)
        {
            var resultat = new BusinessResult<TravauxClientFournisseurFiltre>();
            BusinessResult resEtatFenetre;
            // Looks up the saved state for the client works window by code through the UI service.
            var etatFenetre = this.InstanceFor<EtatFenetreUIService>().DonnerElementParFenetreIdEtCode(CommonCst.Fenetre.AlertesTravauxClient, codeFiltre, out resEtatFenetre);
            resultat.Merge(resEtatFenetre);
            if (resultat.IsSuccess && etatFenetre != null)
            {
                // Stockage des données dans le cache.
                if (etatFenetre.ZoneDeSaisie == null)
                {
                    // When the input zone was not loaded, the full state is reloaded by Id from
                    // the service and added to the UI service so later calls find it complete.
                    etatFenetre = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParId(etatFenetre.Id, out resEtatFenetre);
                    resultat.Merge(resEtatFenetre);
                    if (resultat.IsSuccess && etatFenetre != null)
                    {
                        this.InstanceFor<EtatFenetreUIService>().AjouterElement(etatFenetre);
                    }
                }
                // The filter is read only when the input zone exists and holds the filter key.
                if (resultat.IsSuccess && etatFenetre != null && etatFenetre.ZoneDeSaisie != null && etatFenetre.ZoneDeSaisie.ContainsKey(CommonCst.EtatFenetreZoneDeSaisieFiltreKey))
                {
                    // Ici la zone de saisie contient uniquement des données au format xml et pas des objets.
                    var dcs = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));

                    using (Stream stream = new MemoryStream(4096))
                    {
                        // The XML text is written as UTF-8 into the memory stream; leaveOpen true
                        // keeps the stream usable after the writer is disposed, and disposing the
                        // writer flushes its buffer.
                        using (var writer = new StreamWriter(stream, System.Text.Encoding.UTF8, 4096, true))
                        {
                            writer.Write(etatFenetre.ZoneDeSaisie[CommonCst.EtatFenetreZoneDeSaisieFiltreKey]);
                        }
                        // Rewinds so the serializer reads the XML from its start; without this it
                        // would read at the end of the written data.
                        stream.Position = 0;
                        resultat.Value = (TravauxClientFournisseurFiltre)dcs.ReadObject(stream);
                    }
                }
            }
            return resultat;
        }
    }
}
