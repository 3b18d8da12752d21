/*
 * Shows the user which third parties a communication campaign left out, either because they
 * unsubscribed or because their email was reported as invalid, and offers to save the full list to
 * a text file. Each public method builds a message from a localized heading plus at most ten
 * entries. It shows that message in a dialog with a Close button and the shared print button held
 * in _boutonImprimerListe. Only when the dialog returns DialogResult.Accept does it pass the
 * complete list to its private file writer. Each writer creates an EXPORT folder under the program
 * path when it is missing, overwrites a fixed-name text file there, groups entries by third-party
 * type and then opens the file with Process.Start. The email variant first picks its entries out
 * of a BusinessResult's violations and calls br.Clear for the violation kinds it handled.
 */
namespace Lanlavik.GC.GestionCom.GRC.UIRules
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    using Lanlavik.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;

    using Lanlavik.GC.Common;

    /// <summary>
    /// Classe des règles UI liées aux campagnes de communication.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Only with DEBUG")]
    public static class CampagneCommunicationUIRules
    {
        /// <summary>
        /// Affiche la liste des tiers annulés.
        /// </summary>
        /// <param name="listeTiers">Liste des tiers à afficher.</param>
        public static void AfficherTiersDesabonnes(List<Tiers.TiersCommunOdyssey> listeTiers)
        {
            // The localized heading starts the dialog text. Each displayed third party is appended
            // as its own bracketed block, and the leading and trailing CRLF put a blank line
            // around every entry.
            string messageInfos = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.ListeDestinatairesDesabonnes");
            // Counts list positions rather than displayed entries, and serves only the ten-entry
            // cutoff below. With 15 third parties, positions 0 to 9 can appear in the dialog and
            // the last 5 appear only in the exported file.
            int compteur = 0;

            // A null list throws at this foreach. An empty list leaves the message as the bare
            // heading, and choosing print then writes nothing.
            foreach (var tiers in listeTiers)
            {
                // Only the first ten list positions can add text. A third party whose type matches
                // none of the three cases still uses up one of those positions while adding
                // nothing, so the dialog can show fewer than ten entries even when the list holds
                // more.
                if (compteur < 10)
                {
                    // Clients and suppliers are rendered identically as [Code - Nom]. Contacts add
                    // the localized contact label and show Nom followed by Prenom. Any other type
                    // adds nothing.
                    switch (tiers.TypeTiers)
                    {
                        case Tiers.TypeTiersEnum.ClientCommercial:
                            messageInfos += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                            break;
                        case Tiers.TypeTiersEnum.FournisseurCommercial:
                            messageInfos += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                            break;
                        case Tiers.TypeTiersEnum.Contact:
                            messageInfos += "\r\n[" + tiers.Code + "] " + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.Contact") + " : [" + tiers.Nom + " " + tiers.Prenom + "]\r\n";
                            break;
                    }
                }

                // Incremented outside the if, so the counter keeps growing past ten and the test
                // above stays false for the rest of the list.
                compteur++;
            }

            // The dialog offers Close and the shared print button. Only a DialogResult.Accept
            // answer leads to the export, which receives the whole list rather than the truncated
            // text shown here. Any other result ends the method with nothing written.
            if (Lanlavik.Windows.DialogBox.ShowMessage(messageInfos, new List<DialogButtonDescription> { new DialogButtonDescription { Button = DialogHostFlags.Close }, _boutonImprimerListe }) == DialogResult.Accept)
            {
                CreerFichierListeDesabonnes(listeTiers);
            }
        }

        /// <summary>
        /// Créer le fichier txt avec la liste des Tiers décnnectés
        /// </summary>
        /// <param name="listeTiers"> Liste des tiers à intégrer dans le fichier. </param>
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Pas de Dispose nécessaire")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Pas besoin de spécifier d'exceptions")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "Pas de risques d'injection")]
        private static void CreerFichierListeDesabonnes(List<Tiers.TiersCommunOdyssey> listeTiers)
        {
            // An empty list returns at once, without creating the folder or the file.
            if (listeTiers.Count > 0)
            {
                // The EXPORT folder sits directly under the application's program path. It is
                // created on demand because the StreamWriter below throws when the target
                // directory does not exist.
                DirectoryInfo dr = new System.IO.DirectoryInfo(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, "EXPORT"));

                // On créer le dossier export s'il n'existe pas
                if (!dr.Exists)
                {
                    dr.Create();
                }

                // The path is rebuilt from the same two parts as dr rather than taken from it. A
                // change to the folder name therefore has to be made in both places, or the file
                // would be written to a folder that was never created.
                string cheminFichierEntree = Path.Combine(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, "EXPORT"), "ListeTiersDesabonnes" + Lanlavik.GC.Common.CommonCst.ExtensionFichier.FichierTXT);

                // The false argument makes the writer overwrite any earlier export of this name
                // instead of appending to it, so the file only holds the latest list.
                using (StreamWriter sw = new StreamWriter(cheminFichierEntree, false))
                {
                    // One buffer per type collects the entries, so the file is grouped by category
                    // whatever order the list arrives in: clients go to lisModal, suppliers to
                    // lisFrs and contacts to lisCont. Types outside these three are left out of
                    // the file.
                    string lisModal = string.Empty;
                    string lisFrs = string.Empty;
                    string lisCont = string.Empty;
                    foreach (var tiers in listeTiers)
                    {
                        switch (tiers.TypeTiers)
                        {
                            case Tiers.TypeTiersEnum.ClientCommercial:
                                lisModal += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                break;
                            case Tiers.TypeTiersEnum.FournisseurCommercial:
                                lisFrs += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                break;
                            case Tiers.TypeTiersEnum.Contact:
                                lisCont += "\r\n[" + tiers.Code + "] " + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.Contact") + " : [" + tiers.Nom + " " + tiers.Prenom + "]\r\n";
                                break;
                        }
                    }

                     // Each category is written as a dashed heading line followed by its buffer,
                     // in the order clients, suppliers, contacts. An empty category still gets its
                     // heading, followed by an empty line.
                     sw.WriteLine("\r\n ---------------------------" + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.ListeClientsDesabonnes") + "----------------------------- \r\n");
                     sw.WriteLine(lisModal);

                     sw.WriteLine("\r\n ---------------------------" + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.ListeFournisseursDesabonnes") + "----------------------------- \r\n");
                     sw.WriteLine(lisFrs);

                     sw.WriteLine("\r\n ---------------------------" + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.ListeContactsDesabonnes") + "----------------------------- \r\n");
                     sw.WriteLine(lisCont);
                }

                // Runs after the using block has disposed the writer, so the content is flushed
                // and the file is closed before the system opens it with the program associated
                // with its extension.
                System.Diagnostics.Process.Start(cheminFichierEntree);
            }
        }

        /// <summary>
        /// Affiche les Emails non valide dans les décalencheurs.
        /// </summary>
        /// <param name="br">Busines result à traiter.</param>
        public static void AfficherTiersEmailErreur(BusinessResult br)
        {
            // Checks br with Requires.NotNull before its Violations are read.
            Requires.NotNull(br, "br");
            string messageInfos = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.EmailNonValide");
            // Receives every matching third party, whereas messageInfos stops at ten. This list is
            // what the print button exports.
            List<Tiers.TiersCommunOdyssey> listeTiersExportFichier = new List<Tiers.TiersCommunOdyssey>();
            int compteur = 0;
            foreach (var item in br.Violations)
            {
                // A violation is considered only if it carries arguments and its first argument is
                // a TiersCommunOdyssey. The is test is false for a null first argument, so the as
                // cast below always yields a non-null tiers.
                if (!EnumerableHelper.IsNullOrEmpty(item.Arguments) && item.Arguments[0] is Tiers.TiersCommunOdyssey)
                {
                    Tiers.TiersCommunOdyssey tiers = item.Arguments[0] as Tiers.TiersCommunOdyssey;
                    // Only the two error kinds that are passed to br.Clear after the loop are
                    // displayed and collected. Violations of any other kind are neither counted
                    // nor exported.
                    if (item.ErrorKind == BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire
                        || item.ErrorKind == BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide)
                    {
                        // Uses the same ten-entry cap as the unsubscribed dialog, but here
                        // compteur counts only matching violations. The eleventh matching third
                        // party is therefore exported but not displayed.
                        if (compteur < 10)
                        {
                            switch (tiers.TypeTiers)
                            {
                                case Tiers.TypeTiersEnum.ClientCommercial:
                                    messageInfos += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                    break;
                                case Tiers.TypeTiersEnum.FournisseurCommercial:
                                    messageInfos += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                    break;
                                case Tiers.TypeTiersEnum.Contact:
                                    messageInfos += "\r\n[" + tiers.Code + "] " + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.Contact") + " : [" + tiers.Nom + " " + tiers.Prenom + "]\r\n";
                                    break;
                                default:
                                    break;
                            }
                        }
                    
                        // Counting and collection happen for every matching violation, beyond the
                        // tenth and also for types the switch ignores. A third party that has
                        // violations of both kinds is added to the export list twice.
                        compteur++;
                        // On passe en mode batch tous les tiers en erreur pour la recupération du fichier batch.
                        listeTiersExportFichier.Add(tiers);
                    }
                }
            }

            // br.Clear is called for both kinds handled above before the dialog opens. It
            // therefore runs whatever the user answers, and also when no matching violation was
            // found.
            br.Clear(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire);
            br.Clear(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide);

            // Uses the same dialog layout and Accept test as AfficherTiersDesabonnes. The export
            // receives listeTiersExportFichier, which is empty when nothing matched, and in that
            // case nothing is written.
            if (Lanlavik.Windows.DialogBox.ShowMessage(messageInfos, new List<DialogButtonDescription> { new DialogButtonDescription { Button = DialogHostFlags.Close }, _boutonImprimerListe }) == DialogResult.Accept)
            {
                CreerFichierListeTiersEmailIncorrect(listeTiersExportFichier);
            }
        }

        /// <summary>
        /// Créer le fichier txt avec la liste des Tiers dont l'email est incorrect
        /// </summary>
        /// <param name="listeTiers"> Liste des tiers à intégrer dans le fichier. </param>
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Pas de Dispose nécessaire")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Pas besoin de spécifier d'exceptions")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "Pas de risques d'injection")]
        private static void CreerFichierListeTiersEmailIncorrect(List<Tiers.TiersCommunOdyssey> listeTiers)
        {
            // An empty list, for example when no violation matched, returns without touching the
            // disk.
            if (listeTiers.Count > 0)
            {
                DirectoryInfo dr = new System.IO.DirectoryInfo(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, "EXPORT"));

                // On créer le dossier export s'il n'existe pas
                if (!dr.Exists)
                {
                    dr.Create();
                }

                // Uses the same EXPORT folder as the unsubscribed list but a different fixed file
                // name. The two exports do not overwrite each other, and each one replaces its own
                // previous run.
                string cheminFichierEntree = Path.Combine(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, "EXPORT"), "ListeEmailsInvalides" + Lanlavik.GC.Common.CommonCst.ExtensionFichier.FichierTXT);

                using (StreamWriter sw = new StreamWriter(cheminFichierEntree, false))
                {
                    string lisModal = string.Empty;
                    string lisFrs = string.Empty;
                    string lisCont = string.Empty;
                    foreach (var tiers in listeTiers)
                    {
                        switch (tiers.TypeTiers)
                        {
                            case Tiers.TypeTiersEnum.ClientCommercial:
                                lisModal += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                break;
                            case Tiers.TypeTiersEnum.FournisseurCommercial:
                                lisFrs += "\r\n[" + tiers.Code + " - " + tiers.Nom + "]\r\n";
                                break;
                            case Tiers.TypeTiersEnum.Contact:
                                lisCont += "\r\n[" + tiers.Code + "] " + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.Contact") + " : [" + tiers.Nom + " " + tiers.Prenom + "]\r\n";
                                break;
                        }
                    }

                    // Unlike the unsubscribed export, a single heading covers the whole file,
                    // taken from the same resource as the dialog text. The three buffers follow it
                    // without their own headings, still in the order clients, suppliers, contacts.
                    sw.WriteLine("\r\n ---------------------------" + Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.EmailNonValide") + "----------------------------- \r\n");
                    sw.WriteLine(lisModal);

                    sw.WriteLine(lisFrs);

                    sw.WriteLine(lisCont);
                }

                // Opened only after the writer is disposed, as in CreerFichierListeDesabonnes.
                System.Diagnostics.Process.Start(cheminFichierEntree);
            }
        }

        /// <summary> Bouton Imprimer. </summary>
        private static DialogButtonDescription _boutonImprimerListe = new DialogButtonDescription { Button = DialogHostFlags.Yes, Content = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.Imprimer"), WindowDialogResult = true };
    }
}
