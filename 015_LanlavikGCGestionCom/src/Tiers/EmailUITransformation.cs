// Missing from the first commit, written from its callers (CommunTiersModule and SaisieContactTiersModule, which open the
// e-mail addresses' entry on a third party's or a contact's addresses): the addresses handed to the entry and read back
// from it. The entry edits copies, so a cancelled entry leaves the record's addresses as they were; on OK the callers
// replace their list with what the entry gives back.
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Méthodes de transformation entre les classes Email et EmailUI
    /// </summary>
    public static class EmailUITransformation
    {
        /// <summary>
        /// Transforme une liste d'Email en une liste d'EmailUI (chacun sur une copie de l'adresse)
        /// </summary>
        public static List<EmailUI> ListeEmailVersListeEmailUI(this List<Email> listeEmails)
        {
            Requires.NotNull(listeEmails, "listeEmails");

            var listeEmailsUI = new List<EmailUI>();
            foreach (Email email in listeEmails)
            {
                listeEmailsUI.Add(email == null ? null : new EmailUI
                {
                    Email = new Email { Id = email.Id, Adresse = email.Adresse, Defaut = email.Defaut }
                });
            }
            return listeEmailsUI;
        }

        /// <summary>
        /// Transforme une liste d'EmailUI en la liste des Email qu'ils portent
        /// </summary>
        public static List<Email> ListeEmailUIVersListeEmail(this List<EmailUI> listeEmailsUI)
        {
            Requires.NotNull(listeEmailsUI, "listeEmailsUI");

            var listeEmails = new List<Email>();
            foreach (EmailUI emailUI in listeEmailsUI)
            {
                listeEmails.Add(emailUI == null ? null : emailUI.Email);
            }
            return listeEmails;
        }
    }
}
