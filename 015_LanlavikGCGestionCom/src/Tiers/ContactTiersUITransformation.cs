namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Materiels;

    /// <summary>
    /// Méthodes de transformation entre les classes ContactTiersGC et ContactTiersUI
    /// </summary>
    public static class ContactTiersUITransformation
    {
        #region Entite vers UI

        /// <summary>
        /// Permet de transformer un ContactTiersGC en ContactTiersUI
        /// </summary>
        /// <param name="unContactTiers">ContactTiersGC a transformer</param>
        /// <returns>Le ContactTiersUI</returns>
        public static ContactTiersUI ContactTiersVersContactTiersUI(this ContactTiersGC unContactTiers)
        {
            // Null input gives null output, so callers must handle a null ContactTiersUI.
            ContactTiersUI monContactTiersUI = null;

            if (unContactTiers != null)
            {
                monContactTiersUI = new ContactTiersUI();
                // The UI object wraps the same ContactTiersGC instance, not a copy, so edits made
                // through the UI reach the entity directly.
                monContactTiersUI.ContactTiers = unContactTiers;
            }

            return monContactTiersUI;
        }

        /// <summary>
        /// Permet de transformer une liste de ContactTiersGC vers une liste de ContactTiersUI
        /// </summary>
        /// <param name="listeContactTiers">La liste de ContactTiersGC a transformer</param>
        /// <returns>La liste de ContactTiersUI</returns>
        public static List<ContactTiersUI> ListeContactTiersVersListeContactTiersUI(this List<ContactTiersGC> listeContactTiers)
        {
            // Only the list itself must be non-null; its elements may be null.
            Requires.NotNull(listeContactTiers, "listeContactTiers");

            List<ContactTiersUI> listeContactTiersUI = new List<ContactTiersUI>();

            foreach (ContactTiersGC c in listeContactTiers)
            {
                // A null entry becomes a null ContactTiersUI at the same position, so the output
                // always has the input's count and order.
                listeContactTiersUI.Add(ContactTiersVersContactTiersUI(c));
            }

            return listeContactTiersUI;
        }

        #endregion

        #region UI vers Entite

        /// <summary>
        /// Permet de transformer une ContactTiersUI en ContactTiersGC
        /// </summary>
        /// <param name="unContactTiersUI">ContactTiersUI a transformer</param>
        /// <returns>Le ContactTiersGC</returns>
        public static ContactTiersGC ContactTiersUIVersContactTiers(this ContactTiersUI unContactTiersUI)
        {
            // Null input gives null output, the mirror of ContactTiersVersContactTiersUI.
            ContactTiersGC monContactTiers = null;

            if (unContactTiersUI != null)
            {
                // Returns the wrapped instance itself, so a round trip through the UI gives back
                // the very same object.
                monContactTiers = unContactTiersUI.ContactTiers;
            }

            return monContactTiers;
        }

        /// <summary>
        /// Permet de transformer une liste de ContactTiersUI vers une liste de ContactTiersGC
        /// </summary>
        /// <param name="listeContactTiersUI">La liste de ContactTiersUI a transformer</param>
        /// <returns>La liste de ContactTiersGC</returns>
        public static List<ContactTiersGC> ListeContactTiersUIVersListeContactTiers(this List<ContactTiersUI> listeContactTiersUI)
        {
            Requires.NotNull(listeContactTiersUI, "listeContactTiersUI");

            List<ContactTiersGC> listeContactTiers = new List<ContactTiersGC>();

            foreach (ContactTiersUI c in listeContactTiersUI)
            {
                // Null entries stay null and keep their position, so indexes match between the two
                // lists.
                listeContactTiers.Add(ContactTiersUIVersContactTiers(c));
            }

            return listeContactTiers;
        }

        #endregion
    }
}
