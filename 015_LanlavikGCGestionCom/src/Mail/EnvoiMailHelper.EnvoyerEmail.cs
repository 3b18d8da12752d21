using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.GC.GestionCom.Mail
{
    using Message = Lanlavik.Data.Messaging.Message;

    public static partial class EnvoiMailHelper
    {
        /// <summary>
        /// Envoie un email aux tiers de codes donnés (appel de l'interop) : envoi silencieux ou ouverture de l'éditeur
        /// selon envoiSilencieux, relation GRC créée comme pour l'envoi aux tiers de leur fiche, tous les destinataires
        /// dans le champ À.
        /// </summary>
        public static BusinessResult<Message> EnvoyerEmail(Message mail, bool envoiSilencieux, List<string> listeCodesDestinataire)
        {
            SendMode sendMode = envoiSilencieux ? SendMode.SilentSend : SendMode.EditOne;
            return EnvoiMailHelper.EnvoyerEmail(mail, envoiSilencieux, listeCodesDestinataire, sendMode, true, ReceiversSelectMode.MultipleInTo, null);
        }
    }
}
