using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Internet;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Messaging;
using Lanlavik.GC.Common.Parametres.Internet;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.UIEntities.Annuaire;
using Lanlavik.Messaging;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Messaging;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Parametre.Internet;
using Telerik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Mail
{
    using Message = Lanlavik.Data.Messaging.Message;
    using MessagingParameter = Lanlavik.Progiciel.Messaging.MessagingParameter;
    /// <summary>
    /// Classe d'helper pour l'envoi de mail.
    /// </summary>
    public static partial class EnvoiMailHelper
    {
        /// <summary>
        /// Contante nouvelle ligne.
        /// </summary>
        public static readonly string NewLineHtml = "<BR>";
        /// <summary>
        /// Nom de l'outil de messagerie Microsoft Outlook
        /// </summary>
        public static readonly string MicrosoftOutlook = "Microsoft Outlook";

        #region Publiques Static Méthodes

        /// <summary>
        /// Method envoyer email
        /// </summary>
        /// <param name="mail">Email to send</param>
        /// <param name="envoiSilencieux">indicates if we send the mail in silence or not</param>
        /// <param name="idsTiers">ids des tiers</param>
        /// <param name="sendMode">mode d'envoi</param>
        /// <param name="creerRelationGRC">indicates if we keep in memory of the mail attachment</param>
        /// <returns>bussiness resultat + Message updated with tempory file path in Message.Attachment.DownloadPath</returns>
        public static BusinessResult<Message> EnvoyerEmail(Message mail, bool envoiSilencieux, List<Guid> idsTiers, SendMode sendMode, bool creerRelationGRC)
        {
            // Defaults to every recipient in the To field with no label; the ids are passed as
            // given, with no lookup from codes.
            return EnvoiMailHelper.EnvoyerEmail(mail, envoiSilencieux, idsTiers, sendMode, creerRelationGRC, ReceiversSelectMode.MultipleInTo, null);
        }

        /// <summary>
        /// Method envoyer email
        /// </summary>
        /// <param name="mail">Email to send</param>
        /// <param name="envoiSilencieux">indicates if we send the mail in silence or not</param>
        /// <param name="listeCodesDestinataire">codes des tiers</param>
        /// <param name="sendMode">mode d'envoi</param>
        /// <param name="creerRelationGRC">indicates if we keep in memory of the mail attachment</param>
        /// <param name="receiversSelectMode">Mode de choix des destinataires (simple, multiple ...)</param>
        /// <param name="receiversSelectModeMessage">Message associé au choix des destinataires</param>
        /// <returns>bussiness resultat + Message updated with tempory file path in Message.Attachment.DownloadPath</returns>
        public static BusinessResult<Message> EnvoyerEmail(Message mail, bool envoiSilencieux, List<string> listeCodesDestinataire, SendMode sendMode, bool creerRelationGRC, ReceiversSelectMode receiversSelectMode, string receiversSelectModeMessage)
        {
            // An unknown code, a failed lookup or an empty list all give an empty id list, so the
            // window then opens without any preselected customers or suppliers.
            var idsTiers = EnvoiMailHelper.RecupererIdTiersAPartirCodeTiers(listeCodesDestinataire);

            return EnvoiMailHelper.EnvoyerEmail(mail, envoiSilencieux, idsTiers, sendMode, creerRelationGRC, receiversSelectMode, receiversSelectModeMessage);
        }

        /// <summary>
        /// Méthode pour envoyer un email.
        /// </summary>
        /// <param name="mail">Message de l'email.</param>
        /// <param name="envoiSilencieux">Envoi silencieux.</param>
        /// <param name="idsTiers">Id des tiers destinataires.</param>
        /// <param name="sendMode">mode d'envoi SilentSend = 0 , Send = 1</param>
        /// <param name="creerRelationGRC">indique si il y a une relation GRC ou non.</param>
        /// <param name="receiversSelectMode">Mode de choix des destinataires (simple, multiple ...)</param>
        /// <param name="receiversSelectModeMessage">Message associé au choix des destinataires</param>
        /// <returns>result du service + Message modifié avec le chemin des fichiers défini dans Message.Attachment.DownloadPath</returns>
        public static BusinessResult<Message> EnvoyerEmail(Message mail, bool envoiSilencieux, List<Guid> idsTiers, SendMode sendMode, bool creerRelationGRC, ReceiversSelectMode receiversSelectMode, string receiversSelectModeMessage)
        {
            // Creating the module also registers the message model data provider, so the model
            // list is available in the window being opened.
            GestionEnvoiEmailModule envoiEmailModule = new GestionEnvoiEmailModule();
            EnvoiMailUI oUi = new EnvoiMailUI();
            List<Guid> idTiersMailDansFicheTiers = new List<Guid>();
            oUi.VoirTousTiers = true;
            // Runs before the window opens so that only one of the plain-text and HTML bodies
            // survives when both are filled in.
            EnvoiMailHelper.ViderContenuMailInutile(mail);
            oUi.EnvoiSilencieux = envoiSilencieux;
            oUi.IdTiers = idsTiers;
            oUi.ReceiversSelectMode = receiversSelectMode;
            oUi.LibelleDestinataire = receiversSelectModeMessage;

            // On set les destinataires a partir de la fiche tiers, si ils ne sont pas la
            // on verifie si les tiers ont leur mail dans les params principaux
            // on force la recherche contact a vrai qd on charge les mails d'une liste de tiers sinon on veut les destinataires
            if (!EnumerableHelper.IsNullOrEmpty(idsTiers))
            {
                // A failed lookup is returned as the send's failed result, before the window opens.
                BusinessResult<Dictionary<Guid, string>> brAdresses = envoiEmailModule.ChargerAdresseEmailTiers(idsTiers);
                if (!brAdresses.IsSuccess)
                {
                    BusinessResult<Message> brEchec = new BusinessResult<Message>();
                    brEchec.Merge(brAdresses);
                    return brEchec;
                }

                foreach (KeyValuePair<Guid, string> keyValue in brAdresses.Value)
                {
                    // Only customers or suppliers that have an address in their record are kept;
                    // those with a null address are left out of the narrowed list.
                    if (keyValue.Value != null)
                    {
                        idTiersMailDansFicheTiers.Add(keyValue.Key);
                    }
                }

                //on le fait que si le mail ne comporte pas de destinataire car on ne peut pas changer les destinataires dns la fenetre ensuite
                if (!EnumerableHelper.IsNullOrEmpty(idsTiers))
                {
                    // Recipients are filled in only when To, Cc and Bcc all exist and are empty,
                    // because they cannot be changed in the window afterwards; a null collection
                    // also skips this step.
                    if (mail != null && mail.To != null && mail.To.Count == 0 && mail.CarbonCopy != null && mail.CarbonCopy.Count == 0 && mail.BlindCarbonCopy != null && mail.BlindCarbonCopy.Count == 0)
                    {
                        envoiEmailModule.AffecterDestinataires(mail, idsTiers);
                    }
                }
            }

            // When no customer or supplier has an address, the window keeps the full id list
            // rather than an empty one.
            if (!EnumerableHelper.IsNullOrEmpty(idTiersMailDansFicheTiers))
            {
                oUi.IdTiers = idTiersMailDansFicheTiers;
            }

            oUi.Message = mail;
            // Guid.Empty means there is no contact customer or supplier, so CreerRelationGRC
            // attaches the event directly to every customer or supplier id.
            return envoiEmailModule.OuvrirEnvoiEmail(oUi, sendMode, Guid.Empty, creerRelationGRC);
        }

        /// <summary>
        /// Méthode pour envoyer un email pour les contacts.
        /// </summary>
        /// <param name="idsTiersEnvoi">Listes des ids de tiers.</param>
        /// <param name="idTiersContactEnvoi">Id tiers avec de contact.</param>
        /// <returns>result du service + Message modifié avec le chemin des fichiers défini dans Message.Attachment.DownloadPath</returns>
        public static BusinessResult<Message> EnvoyerEmailContacts(List<Guid> idsTiersEnvoi, Guid idTiersContactEnvoi)
        {
            Message mail = new Message(new Sender());
            GestionEnvoiEmailModule envoiEmailModule = new GestionEnvoiEmailModule();
            EnvoiMailUI oUi = new EnvoiMailUI();
            oUi.VoirTousTiers = true;
            oUi.EnvoiSilencieux = false;
            oUi.IdTiers = idsTiersEnvoi;
            EnvoiMailHelper.ViderContenuMailInutile(mail);
            oUi.Message = mail;
            // The ids passed here are contacts; idTiersContactEnvoi becomes the event's customer
            // or supplier, and a customer-relationship event is always requested.
            return envoiEmailModule.OuvrirEnvoiEmail(oUi, SendMode.SilentSend, idTiersContactEnvoi, true);
        }

        /// <summary>
        /// On nettoie le champ libre inutile car sera rempli dans l'ouverture de la fenetre, OU blanc si installé avec outlook
        /// </summary>
        /// <param name="mail">Message</param>
        private static void ViderContenuMailInutile(Message mail)
        {
            // Nothing is cleared unless both bodies are filled in; a mail with only one body keeps
            // it.
            if (mail != null && !EnumerableHelper.IsNullOrEmpty(mail.ContentText) && !EnumerableHelper.IsNullOrEmpty(mail.ContentHtml))
            {
                BusinessResult<MessagingParameter> result = new GestionEnvoiEmailModule().ObtenirParametrageMailUtilisateur();
                // Only a locally installed mail client other than Outlook (compared without regard
                // to case) gets the plain-text body. Every other case, including a failed settings
                // read, keeps HTML.
                if (result.IsSuccess && result.Value != null && result.Value.AccountType == AccountType.MailClientInstallation && !EnumerableHelper.IsNullOrEmpty(result.Value.MessagingClient) && !result.Value.MessagingClient.Equals(EnvoiMailHelper.MicrosoftOutlook, StringComparison.OrdinalIgnoreCase))
                {
                    mail.ContentHtml = null;
                }
                else
                {
                    mail.ContentText = null;
                }
            }
        }

        /// <summary>
        /// Ouvre l'ecran pour un nouveau mail via l'options envoi mail
        /// </summary>
        /// <param name="idsTiers">Liste des tiers</param>
        /// <returns>Bussiness result</returns>
        public static BusinessResult<Message> OuvrirEnvoiEmail(List<Guid> idsTiers)
        {
            // Starts from an empty mail, so AffecterDestinataires fills in the recipients from the
            // ids.
            var bResult = EnvoiMailHelper.EnvoyerEmail(new Message(new Sender()), false, idsTiers, SendMode.SilentSend, true);
            return bResult;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des id des tiers à partir des codes tiers.
        /// </summary>
        /// <param name="listeCodesTiers">liste des codes tiers.</param>
        /// <returns>liste des id tiers.</returns>
        public static List<Guid> RecupererIdTiersAPartirCodeTiers(List<string> listeCodesTiers)
        {
            BusinessResult<List<Guid>> brResult;
            brResult = ServiceProviderHelper<Lanlavik.GC.GestionCom.Tiers.ITiersService>.Instance.ChargerListeTiersIdParCodes(listeCodesTiers);
            // A failed call and an empty result both give an empty list, never null, so callers
            // can iterate it without a check.
            if (brResult.IsSuccess && brResult.Value.IsNotNullOrEmpty())
            {
                return brResult.Value;
            }
            else
            {
                return new List<Guid>();
            }
        }

        /// <summary>
        /// Méthode permettant d'ouvrir la fenêtre de gestion des signatures.
        /// </summary>
        public static void OuvrirGestionSignaturesMail()
        {
            // The provider must be registered before the window opens, because the window reads
            // signatures through it.
            UIMessageManager.RegisterMessageSignatureDataProvider(MessageSignatureDataProvider.DefaultDescription);
            UIMessageManager.OpenMessageSignature(null);
        }

        /// <summary>
        /// Méthode permettant d'affecter le contenu du mail en fonction d'un modele.
        /// </summary>
        /// <param name="mail">mail.</param>
        /// <param name="modeleId">id du modèle.</param>
        /// <param name="objectProvider">objectProvider.</param>
        public static void AffecterContenuMailSelonModele(Message mail, string modeleId, IObjectProvider objectProvider)
        {
            Requires.NotNull(mail, "mail");
            Requires.NotNull(objectProvider, "objectProvider");
            // A null or empty id leaves the mail unchanged; any other value must be a valid Guid
            // string, or new Guid throws FormatException.
            if (!string.IsNullOrEmpty(modeleId))
            {
                BusinessResult<MessageModel> resultModeleMail = objectProvider.InstanceFor<MessageModelDataProvider>(MessageModelDataProvider.DefaultDescription).GetMessageModel(new Guid(modeleId));
                // Value is dereferenced without checking the result, so a failed fetch that
                // returns a null model throws here.
                if (!EnumerableHelper.IsNullOrEmpty(resultModeleMail.Value.Content))
                {
                    mail.Title = resultModeleMail.Value.Title;
                    mail.ContentHtml = resultModeleMail.Value.Content;
                    // Both bodies get the same model content; ViderContenuMailInutile then removes
                    // one of them when the window opens.
                    mail.ContentText = resultModeleMail.Value.Content;
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'affecter les destinataires dans le mail.
        /// </summary>
        /// <param name="idsTiers">liste des ids tiers.</param>
        /// <param name="mail">mail.</param>
        /// <returns></returns>
        public static BusinessResult AffecterTousLesDestinatairesDansChampTo(List<Guid> idsTiers, Message mail)
        {
            BusinessResult brResult = new BusinessResult();
            // The same rule as when sending: recipients are added only if To, Cc and Bcc are all
            // present and empty. Otherwise an empty successful result is returned.
            if (!EnumerableHelper.IsNullOrEmpty(idsTiers) && mail != null && mail.To != null && mail.To.Count == 0 && mail.CarbonCopy != null && mail.CarbonCopy.Count == 0 && mail.BlindCarbonCopy != null && mail.BlindCarbonCopy.Count == 0)
            {
                List<Receiver> lstreceiver = new List<Receiver>();
                GestionEnvoiEmailModule envoiEmailModule = new GestionEnvoiEmailModule();
                BusinessResult<Dictionary<Guid, string>> brDictionnaire = envoiEmailModule.ChargerAdresseEmailTiers(idsTiers);
                brResult.Merge(brDictionnaire);

                if (!brResult.IsSuccess)
                {
                    return brResult;
                }

                if (brDictionnaire.IsSuccess && brDictionnaire.Value != null)
                {
                    foreach (Guid id in brDictionnaire.Value.Keys)
                    {
                        // Customers or suppliers with a null or empty address are skipped without
                        // reporting an error.
                        if (!string.IsNullOrEmpty(brDictionnaire.Value[id]))
                        {
                            Receiver receiver = new Receiver() { Id = id, EMail = brDictionnaire.Value[id] };
                            var brAdd = envoiEmailModule.InstanceFor<MessageReceiverDataProvider>(MessageReceiverDataProvider.DefaultDescription).AddReceiver(receiver);
                            brResult.Merge(brAdd);
                            // Stops at the first failed registration. Receivers registered before
                            // that point are not added to the mail, because To is only filled at
                            // the end.
                            if (!brResult.IsSuccess)
                            {
                                return brResult;
                            }

                            lstreceiver.Add(receiver);
                        }
                    }
                }

                // To is filled only after every receiver has been registered, so a failure part
                // way leaves the mail's recipients unchanged.
                mail.To.AddRange(lstreceiver);
            }

            return brResult;
        }
        #endregion
    }
}
