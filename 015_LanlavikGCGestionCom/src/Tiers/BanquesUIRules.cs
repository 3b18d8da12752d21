using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Tiers.Services.Hosting;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Class of customization rules on class BanquesUI.
    /// </summary>
    public static class BanquesUIRules
    {
        #region customized code

        /// <summary>
        /// Méthode permettant de contrôler la liste des banques.
        /// </summary>
        /// <param name="CompteBancaireUIView">Vue affichée.</param>
        /// <returns>Retourne les erreurs et avertissements.</returns>
        internal static BusinessResult ControlerBanques(CompteBancaireUIView CompteBancaireUIView)
        {
            // Two independent all-or-nothing groups: the four domestic fields together, then IBAN
            // and BIC together. An empty group is accepted.
            BusinessResult result = new BusinessResult();

            // Si un champ est renseigné, tous les autres doivent l'être aussi
            if (!string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet)
                || !string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque)
                || !string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte)
                || !string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CleRib))
            {
                // Code guichet
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet))
                {
                    result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet, BusinessErrorKindsGestionCom.Banques.GuichetObligatoire, BusinessErrorResGestionCom.Banques.CodeGuichetObligatoire);
                }

                // Code établissement
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque))
                {
                    result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque, BusinessErrorKindsGestionCom.Banques.EtablissementObligatoire, BusinessErrorResGestionCom.Banques.CodeEtablissementObligatoire);
                }

                // Numéro du compte
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte))
                {
                    result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte, BusinessErrorKindsGestionCom.Banques.NumCompteObligatoire, BusinessErrorResGestionCom.Banques.NumCompteObligatoire);
                }

                // Clé RIB
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CleRib))
                {
                    result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.CleRib, BusinessErrorKindsGestionCom.Banques.CleRibObligatoire, BusinessErrorResGestionCom.Banques.CleRibObligatoire);
                }
            }


            // Si un des deux champs est renseigné, les deux doivent l'être aussi
            if (!string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.Iban)
                || !string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeBic))
            {
                //Iban
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.Iban))
                {
                    // The error is attached to the masked input property, because that is the
                    // field the user types the IBAN into.
                    result.AddError(() => CompteBancaireUIView.IbanPourSaisieMasque, BusinessErrorKindsGestionCom.Banques.IbanObligatoire, BusinessErrorResGestionCom.Banques.IbanObligatoire);
                }

                //Bic
                if (string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.CodeBic))
                {
                    result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.CodeBic, BusinessErrorKindsGestionCom.Banques.CodeBicObligatoire, BusinessErrorResGestionCom.Banques.CodeBicObligatoire);
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de contrôler et mettre à jour le pays d'une banque lors d'un changement d'IBAN.
        /// </summary>
        /// <param name="CompteBancaireUIView">Vue affichée.</param>
        /// <returns>Retourne les erreurs et avertissements.</returns>
        internal static BusinessResult ControlerMettreAjourPaysBanques(CompteBancaireUIView CompteBancaireUIView)
        {
            BusinessResult result = new BusinessResult();

            // Si l'IBAN est renseigné à plus de 2 caractères
            if (!string.IsNullOrEmpty(CompteBancaireUIView.CompteBancaireCFGIP.Iban) &&
                CompteBancaireUIView.CompteBancaireCFGIP.Iban.Length > 2)
            {
                // Extraction des 2 premiers caractères pour retrouver le pays
                var paysResult = CompteBancaireUIView.Module.
                    InstanceFor<Lanlavik.GC.Common.PaysUIService>().
                    DonnerElement(CompteBancaireUIView.CompteBancaireCFGIP.Iban.Substring(0, 2));

                // Merging first means a failed lookup stops the checks below and its errors are
                // returned instead.
                result.Merge(paysResult);

                // Test du résultat de la recherche du pays
                if (result.IsSuccess)
                {
                    // Aucun résultat trouvé
                    if (paysResult.Value == null)
                    {
                        // An unknown prefix is reported as an error on the IBAN, and the country
                        // already stored is left unchanged.
                        result.AddError(() => CompteBancaireUIView.CompteBancaireCFGIP.Iban, BusinessErrorKindsGestionCom.Banques.PaysIbanIncorrect, BusinessErrorResGestionCom.Banques.PaysIbanIncorrect);
                    }
                    // Un résultat a été trouvé ==> on met à jour le pays dans la vue
                    else
                    {
                        // The country follows the first two IBAN characters. An IBAN of two
                        // characters or fewer leaves the country unchanged and raises no error.
                        CompteBancaireUIView.CompteBancaireCFGIP.Pays = paysResult.Value.Id;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de vérifier la clé de l'Iban dans l'Iban de la banque pour le générer.
        /// </summary>
        /// <param name="CompteBancaireUIView">Vue affichée.</param>
        /// <returns>Retoune les erreurs et avertissements.</returns>
        internal static BusinessResult VerifierCleIBAN(CompteBancaireUIView CompteBancaireUIView)
        {
            BusinessResult result = new BusinessResult();
            bool ibanCorrect = false;

            // Vérification qu'un IBAN est bien saisi
            if (!string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.Iban))
            {
                // Vérification qu'il correspond au format minimal d'un IBAN (vérifier le pays svt en gestion com)
                if (CompteBancaireUIView.CompteBancaireCFGIP.Iban.Length >= 4)
                {
                    // Characters 2 and 3 of the IBAN hold the check key compared with the computed
                    // one.
                    string derniersCaracteresIdentifiantProteger = CompteBancaireUIView.CompteBancaireCFGIP.Iban.Substring(2, 2);
                    string cleCalculee = CompteBancaireRules.CalculerCleIBAN(CompteBancaireUIView.CompteBancaireCFGIP.Iban);
                    // An empty computed key means the IBAN could not be checked; it then stays
                    // incorrect and raises the warning below.
                    ibanCorrect = !string.IsNullOrWhiteSpace(cleCalculee);

                    if (ibanCorrect &&
                        !string.Equals(derniersCaracteresIdentifiantProteger, cleCalculee, StringComparison.Ordinal))
                    {
                       // The entered key is replaced only if the user answers Yes; otherwise the
                       // IBAN is kept as typed and no warning is added.
                       if (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.Banques.CleIbanIncorrecte", derniersCaracteresIdentifiantProteger, cleCalculee), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            string identifiantProteger = CompteBancaireUIView.CompteBancaireCFGIP.Iban.Substring(0, 2);
                            string representationIBAN = CompteBancaireUIView.CompteBancaireCFGIP.Iban.Substring(4);
                            // Keeps the two-letter country prefix and everything after position 4,
                            // and swaps only characters 2 and 3 for the computed key.
                            CompteBancaireUIView.CompteBancaireCFGIP.Iban = identifiantProteger + cleCalculee + representationIBAN;
                            // The masked input copy is set again so the screen shows the corrected
                            // IBAN.
                            CompteBancaireUIView.IbanPourSaisieMasque = CompteBancaireUIView.CompteBancaireCFGIP.Iban;
                        }
                    }
                }

                // Si la clé n'est pas correcte
                if (!ibanCorrect)
                {
                    // Only a warning, so an IBAN whose key cannot be computed can still be saved.
                    result.AddWarning(() => CompteBancaireUIView.CompteBancaireCFGIP.Iban, BusinessErrorKindsGestionCom.Banques.IbanNonValide, BusinessErrorResGestionCom.Banques.IbanNonValide);
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de générer l'Iban de la banque = code pays + clé + coordonnées bancaires
        /// </summary>
        /// <param name="CompteBancaireUIView">Vue affichée.</param>
        internal static void GenererIBAN(CompteBancaireUIView CompteBancaireUIView)
        {
            // Vérification que les coordonnées sont bien saisies
            if (!string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque) &&
                !string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet) &&
                !string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte) &&
                !string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.CleRib) &&
                !string.IsNullOrWhiteSpace(CompteBancaireUIView.CompteBancaireCFGIP.Pays))
            {
                //1  Calcul de la clé
                string cleCalculee = CFGIP.General.Tiers.CompteBancaireRules.CalculerCleIBAN(
                    CompteBancaireUIView.CompteBancaireCFGIP.Pays,
                    CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque,
                    CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet,
                    CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte,
                    CompteBancaireUIView.CompteBancaireCFGIP.CleRib);

                // Génération de l'IBAN : paysISO 3166-1 alpha2 + Clé + Clé Etab + Clé Guichet + Compte + Clé RIB
                CompteBancaireUIView.CompteBancaireCFGIP.Iban = CompteBancaireUIView.CompteBancaireCFGIP.Pays + cleCalculee +
                    CompteBancaireUIView.CompteBancaireCFGIP.CodeBanque +
                    CompteBancaireUIView.CompteBancaireCFGIP.CodeGuichet +
                    CompteBancaireUIView.CompteBancaireCFGIP.NumeroCompte +
                    CompteBancaireUIView.CompteBancaireCFGIP.CleRib;

                // The masked copy has to be refreshed as well, or the screen would keep the
                // previous IBAN.
                CompteBancaireUIView.IbanPourSaisieMasque = CompteBancaireUIView.CompteBancaireCFGIP.Iban;
            }
        }

        /// <summary>
        /// Méthode permettant de contrôler qu'une autorisation par défaut existe pour chaque société.
        /// </summary>
        /// <param name="CompteBancaireUI">Vue affichée.</param>
        /// <returns>Retoune les erreurs et avertissements.</returns>
        internal static BusinessResult ControlerMandatParDefaut(CompteBancaireUIView CompteBancaireUI)
        {
            BusinessResult result = new BusinessResult();

            // Liste des entreprises des mandats
            List<Guid> listeIdEntreprise = new List <Guid>();
            // A company with several mandates is listed once per mandate, so the check below runs
            // for it once per mandate.
            foreach (CFGIP.General.Tiers.ReferenceUniqueMandatView mandat in CompteBancaireUI.CompteBancaireCFGIP.ListeAutorisations)
            {
                listeIdEntreprise.Add(mandat.IdEntreprise);
            }

            foreach (Guid id in listeIdEntreprise)
            {
                // Aucun mandat par défaut pour l'entreprise
                if (!CompteBancaireUI.CompteBancaireCFGIP.ListeAutorisations
                .Where(mandat => Equals(mandat.IdEntreprise, id) && mandat.Defaut.HasValue && mandat.Defaut.Value)
                .Any())
                {

                    // The company is looked up only to put its file code in the error message.
                    var dossierResult = CompteBancaireUI.Module.InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>().
                                        DonnerElement(id);

                    result.Merge(dossierResult);
                    // Test du résultat de la recherche de l'entreprise
                    if (result.IsSuccess)
                    {
                        result.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.SocieteObligatoire, BusinessErrorResGestionCom.ClientFournisseur.MandatObligatoire, dossierResult.Value.Dossier.Code);
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
