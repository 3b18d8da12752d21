// Missing from the first commit, written from its callers (part 015's GestionEnvoiEmailModule, EnvoiMailHelper and
// TiersInteropUIManager): the GC's mail module. It reads the customers' or suppliers' addresses (their default e-mail,
// through the coordinates service), puts them in a mail, reads the user's mail settings, sends the mail through the
// mail window manager and then, when asked and set so, records the mail as a customer-relationship event (the
// application's module says how).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Messaging;
using Lanlavik.Progiciel.Messaging;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.GC.Common.Mail
{
    using Message = Lanlavik.Data.Messaging.Message;
    using Receiver = Lanlavik.Data.Messaging.Receiver;

    public abstract class GCEnvoiEmailModule : UICustomModule<EnvoiMailUI>
    {
        /// <summary>The commercial action period the customer-relationship event is recorded under, if any.</summary>
        public Guid? ActionCommercialePeriodeId { get; set; }

        /// <summary>The ids of the customers or suppliers of these codes.</summary>
        public abstract List<Guid> RecupererIdTiersAPartirCodeTiers(List<string> listeCodesTiers);

        /// <summary>Whether a sent mail becomes a customer-relationship event without asking (the application's setting).</summary>
        public virtual bool CreerGRCAutomatique()
        {
            return false;
        }

        /// <summary>Records the sent mail as a customer-relationship event of these customers or suppliers.</summary>
        public abstract void CreerRelationGRC(IEnumerable<Guid> idTiers, Message message, Guid idTiersContactEnvoi);

        /// <summary>
        /// The address of each customer or supplier: its default e-mail, else its first one, else null. The first failed
        /// read stops the loading and is returned.
        /// </summary>
        public BusinessResult<Dictionary<Guid, string>> ChargerAdresseEmailTiers(List<Guid> idsTiers)
        {
            var resultat = new BusinessResult<Dictionary<Guid, string>>();
            var adresses = new Dictionary<Guid, string>();
            foreach (Guid idTiers in (idsTiers ?? new List<Guid>()).Distinct())
            {
                BusinessResult<List<Email>> brEmails = ServiceProviderHelper<ICoordonneesService>.Instance.ChargerEmailsParTiersId(idTiers);
                resultat.Merge(brEmails);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                List<Email> emails = (brEmails.Value ?? new List<Email>()).Where(e => !string.IsNullOrEmpty(e.Adresse)).ToList();
                Email email = emails.FirstOrDefault(e => e.Defaut) ?? emails.FirstOrDefault();
                adresses[idTiers] = email == null ? null : email.Adresse;
            }

            resultat.Value = adresses;
            return resultat;
        }

        /// <summary>Puts in the mail's To field the address of each customer or supplier that has one.</summary>
        public void AffecterDestinataires(Message mail, List<Guid> idsTiers)
        {
            Requires.NotNull(mail, "mail");
            BusinessResult<Dictionary<Guid, string>> brAdresses = this.ChargerAdresseEmailTiers(idsTiers);
            if (this.CheckBusinessResult(brAdresses))
            {
                foreach (KeyValuePair<Guid, string> adresse in brAdresses.Value.Where(a => !string.IsNullOrEmpty(a.Value)))
                {
                    mail.To.Add(new Receiver { Id = adresse.Key, EMail = adresse.Value });
                }
            }
        }

        /// <summary>The mail settings of the signed-in user.</summary>
        public BusinessResult<MessagingParameter> ObtenirParametrageMailUtilisateur()
        {
            return this.InstanceFor(MessagingParametersDataProvider.DefautDescription).GetUserMessagingParameter(ClientContext.Current.AuthenticatedUser.Id);
        }

        /// <summary>
        /// Sends the window's mail (shown first unless it is silent). Once it is sent, and when a customer-relationship
        /// event is asked for and the setting creates it automatically, the mail is recorded as an event of the window's
        /// customers or suppliers (with a contact customer or supplier, of that one). The value is the mail as sent.
        /// </summary>
        public BusinessResult<Message> OuvrirEnvoiEmail(EnvoiMailUI envoiMailUI, SendMode sendMode, Guid idTiersContactEnvoi, bool creerRelationGRC)
        {
            Requires.NotNull(envoiMailUI, "envoiMailUI");
            Requires.NotNull(envoiMailUI.Message, "envoiMailUI.Message");
            this.Entity = envoiMailUI;

            BusinessResult<Message> resultat = UIMessageManager.SendMessage(envoiMailUI.Message, sendMode, !envoiMailUI.EnvoiSilencieux);
            if (resultat.IsSuccess && resultat.Value != null && creerRelationGRC && this.CreerGRCAutomatique())
            {
                List<Guid> idsTiers = envoiMailUI.IdTiers ?? new List<Guid>();
                if (idsTiers.Count > 0 || idTiersContactEnvoi != Guid.Empty)
                {
                    this.CreerRelationGRC(idsTiers, resultat.Value, idTiersContactEnvoi);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Whether the To addresses of the mail as sent differ from those it was opened with (compared without regard to
        /// case or order).
        /// </summary>
        public static bool EstListeEmailOuvertureDifferenteDeListeEnvoi(Message mailOuverture, Message mailEnvoi)
        {
            Requires.NotNull(mailOuverture, "mailOuverture");
            Requires.NotNull(mailEnvoi, "mailEnvoi");
            List<string> adressesOuverture = mailOuverture.To.Select(r => (r.EMail ?? string.Empty).Trim().ToLowerInvariant()).OrderBy(a => a).ToList();
            List<string> adressesEnvoi = mailEnvoi.To.Select(r => (r.EMail ?? string.Empty).Trim().ToLowerInvariant()).OrderBy(a => a).ToList();
            return !adressesOuverture.SequenceEqual(adressesEnvoi);
        }
    }
}
