// Missing from the first commit, written from its callers (CommunTiersModule and SaisieContactTiersModule, which open the
// phone numbers' entry on a third party's or a contact's numbers): the numbers handed to the entry and read back from it.
// The entry edits copies, so a cancelled entry leaves the record's numbers as they were; on OK the callers replace their
// list with what the entry gives back.
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Méthodes de transformation entre les classes Telephone et TelephoneUI
    /// </summary>
    public static class TelephoneUITransformation
    {
        /// <summary>
        /// Transforme une liste de Telephone en une liste de TelephoneUI (chacun sur une copie du numéro)
        /// </summary>
        public static List<TelephoneUI> ListeTelephoneVersListeTelephoneUI(this List<Telephone> listeTelephones)
        {
            Requires.NotNull(listeTelephones, "listeTelephones");

            var listeTelephonesUI = new List<TelephoneUI>();
            foreach (Telephone telephone in listeTelephones)
            {
                listeTelephonesUI.Add(telephone == null ? null : new TelephoneUI
                {
                    Telephone = new Telephone
                    {
                        Id = telephone.Id,
                        Numero = telephone.Numero,
                        TypeTelephoneId = telephone.TypeTelephoneId,
                        DefautFixe = telephone.DefautFixe,
                        DefautFax = telephone.DefautFax,
                        DefautMobile = telephone.DefautMobile
                    }
                });
            }
            return listeTelephonesUI;
        }

        /// <summary>
        /// Transforme une liste de TelephoneUI en la liste des Telephone qu'ils portent
        /// </summary>
        public static List<Telephone> ListeTelephoneUIVersListeTelephone(this List<TelephoneUI> listeTelephonesUI)
        {
            Requires.NotNull(listeTelephonesUI, "listeTelephonesUI");

            var listeTelephones = new List<Telephone>();
            foreach (TelephoneUI telephoneUI in listeTelephonesUI)
            {
                listeTelephones.Add(telephoneUI == null ? null : telephoneUI.Telephone);
            }
            return listeTelephones;
        }
    }
}
