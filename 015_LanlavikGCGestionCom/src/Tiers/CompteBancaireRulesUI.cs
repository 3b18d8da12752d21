namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.CFGIP.General.Tiers;

    /// <summary>
    /// Aide pour les Comptes Bancaire UI utilisé pour la Liste CB des Fournisseurs et Client.
    /// </summary>
    public static class CompteBancaireRulesUI
    {
        /// <summary>
        /// Initialiser un CompteBancaireUI.
        /// </summary>
        /// <param name="compteBancaire">Le compte bancaire à initialiser.</param>
        public static void Initialiser(CompteBancaireUI compteBancaire)
        {
            Requires.NotNull(compteBancaire, "compteBancaire");
            // A new Guid keeps the new account distinct from stored ones, and an empty
            // authorisation list is set so it never starts null.
            compteBancaire.CompteBancaireCFGIP = new CompteBancaire { Id = Guid.NewGuid(), ListeAutorisations = new List<ReferenceUniqueMandat>() };
            // The UI Id is copied from the wrapped account so both carry the same identifier.
            compteBancaire.Id = compteBancaire.CompteBancaireCFGIP.Id;
        }

        /// <summary>
        /// Construire une liste de compte bancaire UI à partir de la liste des comptes bancaires Open.
        /// </summary>
        /// <param name="listeCompteBancaire">La liste des comptes bancaires à Convertir.</param>
        /// <returns>La liste des comptes bancaires UI.</returns>
        public static IEnumerable<CompteBancaireUI> ConvertirComptesBancairesEnComptesBancairesUI(IEnumerable<CompteBancaire> listeCompteBancaire)
        {
            // An empty input gives an empty list; each item goes through the single-account
            // conversion, which rejects a null entry.
            Requires.NotNull(listeCompteBancaire, "listeCompteBancaire");
            List<CompteBancaireUI> listeRetour = new List<CompteBancaireUI>();
            foreach (CompteBancaire cb in listeCompteBancaire)
            {
                listeRetour.Add(ConvertirCompteBancaireEnCompteBancaireUI(cb));
            }

            return listeRetour;
        }

        /// <summary>
        /// Construire un compte bancaire UI à partir du compte bancaire CFGIP.
        /// </summary>
        /// <param name="compteBancaire">Le compte bancaire CFGIP à convertir.</param>
        /// <returns>Le compte bancaire UI correspondant.</returns>
        public static CompteBancaireUI ConvertirCompteBancaireEnCompteBancaireUI(CompteBancaire compteBancaire)
        {
            Requires.NotNull(compteBancaire, "compteBancaire");
            // An account counts as active exactly when it has no deactivation date.
            return new CompteBancaireUI
            {
                CompteBancaireCFGIP = compteBancaire,
                Actif = !compteBancaire.DateDesactivation.HasValue,
                Defaut = compteBancaire.EstDefaut,
                Id = compteBancaire.Id
            };
        }

        /// <summary>
        /// Construire une liste de compte bancaire OPEN à partir de la liste des comptes bancaires UI.
        /// </summary>
        /// <param name="listeCompteBancaireUI">La liste des comptes bancaires UI à Convertir.</param>
        /// <returns>La liste des comptes bancaires Open.</returns>
        public static IEnumerable<CompteBancaire> ConvertirComptesBancairesUIEnComptesBancaires(IEnumerable<CompteBancaireUI> listeCompteBancaireUI)
        {
            // The result is materialised at once, so every account is converted and modified
            // before the caller enumerates it.
            Requires.NotNull(listeCompteBancaireUI, "listeCompteBancaireUI");
            List<CompteBancaire> listeRetour = new List<CompteBancaire>();
            foreach (CompteBancaireUI cb in listeCompteBancaireUI)
            {
                listeRetour.Add(ConvertirCompteBancaireUIEnCompteBancaire(cb));
            }

            return listeRetour;
        }

        /// <summary>
        /// Construire un compte bancaire CFGIP à partir du compte bancaire UI.
        /// </summary>
        /// <param name="compteBancaireUI">Le compte bancaire UI à convertir.</param>
        /// <returns>Le compte bancaire correspondant.</returns>
        public static CompteBancaire ConvertirCompteBancaireUIEnCompteBancaire(CompteBancaireUI compteBancaireUI)
        {
            Requires.NotNull(compteBancaireUI, "compteBancaireUI");
            // The wrapped account is modified in place and returned rather than copied, so callers
            // holding it see the changes.
            var compteBancaire = compteBancaireUI.CompteBancaireCFGIP;
            // Reactivating clears the date; deactivating sets today's date only when none is
            // recorded yet.
            if (compteBancaireUI.Actif)
            {
                compteBancaire.DateDesactivation = null;
            }
            else if (!compteBancaire.DateDesactivation.HasValue)
            {
                compteBancaire.DateDesactivation = DateTime.Today.Date;
            }

            // The default flag is copied as it stands; no check here limits it to a single
            // account.
            compteBancaire.EstDefaut = compteBancaireUI.Defaut;
            return compteBancaire;
        }
    }
}
