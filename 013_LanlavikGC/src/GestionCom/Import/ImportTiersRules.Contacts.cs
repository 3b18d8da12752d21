/*
 * Fills a client or supplier being imported from the column values of one import row. It sets
 * delivery weekdays, delivery remarks and the carrier on the first delivery address, and fills
 * numbered contact columns. TraiterContacts finds the contacts of the tiers in the shared
 * ImportTiersAnnexes list, creating one when needed. It then sends the value, by column name, to a
 * small setter. The annexes object is shared across rows: carriers, titles and phone types created
 * here are added to its dictionaries and reused by later rows. MAJContactsTiersAImporter then
 * swaps each imported contact for a matching existing one, matched on birth name, first name and
 * email.
 */
namespace Lanlavik.GC.GestionCom.Import
{
    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;
    using Lanlavik.GC.GestionCom.Tiers;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Classe métier d'import des tiers
    /// </summary>
    public static partial class ImportTiersRules
    {
        /// <summary>
        /// Ajouter jour semaine livraison
        /// </summary>
        /// <param name="valeurAModifier">valeur à modifier</param>
        /// <param name="adresseLivraison">Adresse de livraison</param>
        private static void AjouterJourSemaineLivraison(string valeurAModifier, AdresseLivraison adresseLivraison)
        {
            // Day names are split on commas and compared, ignoring case, with the localized names.
            // Each name is trimmed, so "Lundi, Mardi" gives "Mardi".
            foreach (string jour in valeurAModifier.Split(',').Select(j => j.Trim()))
            {
                // An unrecognized or empty name is skipped, and a
                // repeated day is added again.
                DayOfWeek? dayOfWeek = null;
                // The seven checks are separate ifs rather than else-ifs, so each token is
                // compared with every localized day name and the last match wins. The resource
                // string is fetched again for each token.
                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Lundi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Monday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Mardi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Tuesday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Mercredi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Wednesday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Jeudi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Thursday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Vendredi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Friday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Samedi"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Saturday;
                }

                if (string.Equals(jour, ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.Dimanche"), StringComparison.OrdinalIgnoreCase))
                {
                    dayOfWeek = DayOfWeek.Sunday;
                }

                // Days are appended to the JoursSemaine already on the address; nothing already in
                // the list is removed.
                if (dayOfWeek.HasValue)
                {
                    adresseLivraison.JoursSemaine.Add(dayOfWeek.Value);
                }
            }
        }

        /// <summary>
        /// Traiter remarque livraison
        /// </summary>
        /// <param name="clientFournisseur">Client fournisseur</param>
        /// <param name="valeurAModifier">valeur à modifier</param>
        /// <param name="importTiersDonneesAnnexes">données annexes</param>
        /// <param name="paysAppli">paysAppli</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterRemarquesLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Only a value with visible text sets the remarks. A null, empty or whitespace-only
            // value, such as a bare line break, leaves the delivery address untouched.
            if (!string.Equals(valeurAModifier, "\r\n", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(valeurAModifier))
            {
                // The remarks go on the first entry of AdressesLivraisons once
                // InitialiserAdresseLivraison has run. If that list is still empty, the null check
                // below skips the assignment.
                InitialiserAdresseLivraison(clientFournisseur, paysAppli);
                AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
                if (adresseLivraison != null)
                {
                    // Setting remarks also marks this first address as the default one.
                    adresseLivraison.Remarques = valeurAModifier;
                    adresseLivraison.AdresseParDefaut = true;
                }
            }

            // Always returns a new, empty BusinessResult; this method reports nothing through it.
            return new BusinessResult();
        }

        /// <summary>
        /// Traiter livraison transporteur
        /// </summary>
        /// <param name="clientFournisseur">Client fournisseur</param>
        /// <param name="valeurAModifier">valeur à modifier</param>
        /// <param name="importTiersDonneesAnnexes">données annexes</param>
        /// <param name="paysAppli">paysAppli</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterLivraisonTransporteur(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // A code longer than CODE_TIERS_TAILLE is never truncated. The message is appended to
            // ErreurImport with a trailing line break, so several errors pile up one per line, and
            // no carrier is linked.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_TIERS_TAILLE)
            {
                clientFournisseur.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.TransporteurNonCree", valeurAModifier) + "\r\n";
            }
            else if (!string.IsNullOrWhiteSpace(valeurAModifier))
            {
                InitialiserAdresseLivraison(clientFournisseur, paysAppli);
                AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
                if (adresseLivraison != null)
                {
                    Transporteur transporteur;
                    // Lookup in DicoTransporteurParCode also finds carriers created by earlier
                    // rows of the same import, because the creation branch below registers them
                    // there.
                    if (importTiersDonneesAnnexes.DicoTransporteurParCode.TryGetValue(valeurAModifier, out transporteur))
                    {
                        // This branch links the existing carrier but leaves AdresseParDefaut as it
                        // was.
                        adresseLivraison.TransporteurId = transporteur.Id;
                    }
                    else
                    {
                        // A new carrier takes the imported value as its code, denomination and
                        // name, and France as its head office country. For example, the value
                        // "DUPONT" gives a carrier whose code, denomination and name are all
                        // "DUPONT".
                        transporteur = new Transporteur();
                        TransporteurRules.Initialiser(transporteur);
                        transporteur.Entreprise.Description.Denomination = valeurAModifier;
                        transporteur.Code = valeurAModifier;
                        transporteur.Entreprise.Description.Nom = valeurAModifier;
                        transporteur.Entreprise.Description.AdresseSiegeSocial.Pays = CommonCst.Pays.France;
                        // Registering the new carrier under its code means a later row with the
                        // same code takes the lookup branch instead of creating a second carrier.
                        importTiersDonneesAnnexes.DicoTransporteurParCode.Add(transporteur.Code, transporteur);
                        adresseLivraison.TransporteurId = transporteur.Id;
                        adresseLivraison.AdresseParDefaut = true;
                    }
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traiter séries de contacts
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Données annexes</param>
        /// <param name="columnDest">Colonne séries contact</param>
        /// <param name="valeurAModifier">valeur à modifier</param>
        /// <param name="clientFournisseur">Client fournisseur</param>
        private static void TraiterContacts(ImportTiersAnnexes importTiersDonneesAnnexes, ColumnDest columnDest, string valeurAModifier, ClientFournisseurAImporter clientFournisseur)
        {
            // Only contacts whose TiersId equals the tiers Id are kept. ToList builds a separate
            // list, so adding to it below does not touch the shared list.
            var listeContactsTiersGC = importTiersDonneesAnnexes.ListeContactsTiersGC
                 .Where(contact => contact.ContactTiersCFGIP.TiersId.IsEqual(clientFournisseur.Id)).ToList();

            var nbreContactCourant = listeContactsTiersGC.Count();
            // NumeroColonne is used as a zero-based contact index. A contact is created when the
            // tiers has none, or when the number equals the count and so points at the next free
            // index. Example: with 2 contacts at indices 0 and 1, column number 2 creates a third
            // one, which becomes index 2. Columns must arrive so that each number is at most the
            // count of contacts already created.
            if (nbreContactCourant == 0 || nbreContactCourant == columnDest.NumeroColonne)
            {
                CreerContact(importTiersDonneesAnnexes, clientFournisseur);
                // CreerContact appends to the end of the shared list, so Last() is the contact
                // just made. It is also added to the local list so that it can be indexed by
                // NumeroColonne.
                listeContactsTiersGC.Add(importTiersDonneesAnnexes.ListeContactsTiersGC.Last());
            }

            // Column names are compared ignoring case, and each branch returns, so only the first
            // matching name is handled. An unknown name sets nothing, though a contact may already
            // have been created above.
            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactTitre, StringComparison.OrdinalIgnoreCase))
            {
                TraiterTitreContact(listeContactsTiersGC[columnDest.NumeroColonne], importTiersDonneesAnnexes, valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactTitreLib, StringComparison.OrdinalIgnoreCase))
            {
                TraitrerTitreContactLib(listeContactsTiersGC[columnDest.NumeroColonne], importTiersDonneesAnnexes, valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactNom, StringComparison.OrdinalIgnoreCase))
            {
                TraiterNomContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactPrenom, StringComparison.OrdinalIgnoreCase))
            {
                TraiterPrenomNomContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactPays, StringComparison.OrdinalIgnoreCase))
            {
                TraiterPaysContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier, importTiersDonneesAnnexes);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactAdresse, StringComparison.OrdinalIgnoreCase))
            {
                TraiterAdresseContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactAdresseComplement, StringComparison.OrdinalIgnoreCase))
            {
                TraiterAdresseComplementContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactCodePostal, StringComparison.OrdinalIgnoreCase))
            {
                TraiterCodePostalContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactCommune, StringComparison.OrdinalIgnoreCase))
            {
                TraiterCommuneContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactNrInsee, StringComparison.OrdinalIgnoreCase))
            {
                TraiterNrInseeContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactTelFixe, StringComparison.OrdinalIgnoreCase))
            {
                TraiterTelFixeContact(listeContactsTiersGC[columnDest.NumeroColonne], importTiersDonneesAnnexes, valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactTelPortable, StringComparison.OrdinalIgnoreCase))
            {
                TraiterTelPortableContact(listeContactsTiersGC[columnDest.NumeroColonne], importTiersDonneesAnnexes, valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactFax, StringComparison.OrdinalIgnoreCase))
            {
                TraiterFaxContact(listeContactsTiersGC[columnDest.NumeroColonne], importTiersDonneesAnnexes, valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactEmail, StringComparison.OrdinalIgnoreCase))
            {
                TraiterEmailContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactBlocNotes, StringComparison.OrdinalIgnoreCase))
            {
                TraiterBlocNoteContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactAccepteContactCommerciaux, StringComparison.OrdinalIgnoreCase))
            {
                TraiterAccepteContactContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactResponsableFacturation, StringComparison.OrdinalIgnoreCase))
            {
                TraiterResponsableFacturationContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.ContactResponsableLivraison, StringComparison.OrdinalIgnoreCase))
            {
                TraiterResponsableLivraisonContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                return;
            }

            // This column both sets the contact name and flags the contact as billing contact, by
            // passing CODE_OUI to the same setter the yes/no column uses.
            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.NomResponsableFacturation, StringComparison.OrdinalIgnoreCase))
            {
                TraiterNomContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                TraiterResponsableFacturationContact(listeContactsTiersGC[columnDest.NumeroColonne], CommonCst.CODE_OUI);
                return;
            }

            // Same as the billing case, but the contact is flagged as delivery contact.
            if (string.Equals(columnDest.Name, CommonCst.ImportTiers.NomResponsableLivraison, StringComparison.OrdinalIgnoreCase))
            {
                TraiterNomContact(listeContactsTiersGC[columnDest.NumeroColonne], valeurAModifier);
                TraiterResponsableLivraisonContact(listeContactsTiersGC[columnDest.NumeroColonne], CommonCst.CODE_OUI);
                return;
            }
        }

        /// <summary>
        /// Traitrer titre contact libellé
        /// </summary>
        /// <param name="contactTiersGC">Contact tiers gc</param>
        /// <param name="importTiersDonneesAnnexes">importTiersDonneesAnnexes</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraitrerTitreContactLib(ContactTiersGC contactTiersGC, ImportTiersAnnexes importTiersDonneesAnnexes, string valeurAModifier)
        {
            // Titles are matched on their label here, ignoring case in the current culture. When
            // nothing matches, FirstOrDefault leaves the default Id, which IsNullOrEmpty detects
            // below.
            var titreContact = importTiersDonneesAnnexes.DicoTitresParCode.Values
                   .Where(titres => string.Equals(titres.Libelle, valeurAModifier, StringComparison.CurrentCultureIgnoreCase))
                   .Select(titres => titres.Id).FirstOrDefault();

            // When no title has this label and the contact has no title yet, a new title is
            // created from the label. When the contact already has a title, it is kept.
            if (titreContact.IsNullOrEmpty())
            {
                if (!contactTiersGC.ContactTiersCFGIP.Contact.Description.Titre.HasValue)
                {
                    titreContact = CreerTitre(valeurAModifier, importTiersDonneesAnnexes);
                }
            }

            if (!titreContact.IsNullOrEmpty())
            {
                contactTiersGC.ContactTiersCFGIP.Contact.Description.Titre = titreContact;
            }

            // The BusinessResult is always empty, and TraiterContacts ignores it.
            return new BusinessResult();
        }

        /// <summary>
        /// Traiter titre contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="importTiersDonneesAnnexes">importTiersDonneesAnnexes</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterTitreContact(ContactTiersGC contactTiersGC, ImportTiersAnnexes importTiersDonneesAnnexes, string valeurAModifier)
        {
            Guid titreContact = Guid.Empty;

            Titre titre;
            // Titles are matched here on their code, then on the upper-cased label CreerTitre
            // gives. An unknown, non-empty code creates a new title; an empty value stores
            // Guid.Empty as the contact title.
            if ((titre = DonnerTitreExistant(valeurAModifier, importTiersDonneesAnnexes)) != null)
            {
                titreContact = titre.Id;
            }
            else if (!string.IsNullOrEmpty(valeurAModifier))
            {
                titreContact = CreerTitre(valeurAModifier, importTiersDonneesAnnexes);
            }

            // Runs even when nothing matched, so this column overwrites any title set earlier for
            // the same contact by the label column.
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Titre = titreContact;
        }

        /// <summary>
        /// Traiter nom du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterNomContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // Sets NomUsage. MAJContactsTiersAImporter compares NomNaissance when matching
            // contacts.
            contactTiersGC.ContactTiersCFGIP.Contact.Description.NomUsage = valeurAModifier;
        }

        /// <summary>
        /// Traiter prenom du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterPrenomNomContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            contactTiersGC.ContactTiersCFGIP.Contact.Prenom = valeurAModifier;
        }

        /// <summary>
        /// Traiter pays du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        /// <param name="importTiersDonneesAnnexes">données annexes</param>
        private static void TraiterPaysContact(ContactTiersGC contactTiersGC, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            // When DonnerPays returns null, the country stays as it was. For a contact made by
            // CreerContact, that is the country of the tiers address.
            Pays pays = DonnerPays(valeurAModifier, importTiersDonneesAnnexes.ListePays);
            if (pays != null)
            {
                contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays = pays.Id;
            }
        }

        /// <summary>
        /// Traiter adresse du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterAdresseContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse = valeurAModifier;
        }

        /// <summary>
        /// Traiter complément adresse du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterAdresseComplementContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Complement = valeurAModifier;
        }

        /// <summary>
        /// Traiter code postal du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterCodePostalContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // The country is compared case-sensitively with the upper-cased French code. A value
            // shorter than 5 characters gets exactly one leading zero: "1000" becomes "01000", but
            // "100" only becomes "0100". The country must already be set, from the tiers or the
            // country column, for the padding to apply.
            if (string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(System.Globalization.CultureInfo.CurrentCulture)) && valeurAModifier.Length < 5)
            {
                valeurAModifier = "0" + valeurAModifier;
            }

            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.CodePostal = valeurAModifier;
        }

        /// <summary>
        /// Traiter commune du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterCommuneContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Commune = valeurAModifier;
        }

        /// <summary>
        /// Traiter numéro insee du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterNrInseeContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.CodeInseeCommune = valeurAModifier;
        }

        /// <summary>
        /// Traiter téléphone fixe du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="importTiersDonneesAnnexes">importTiersDonneesAnnexes</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterTelFixeContact(ContactTiersGC contactTiersGC, ImportTiersAnnexes importTiersDonneesAnnexes, string valeurAModifier)
        {
            // The fixed-line phone type is looked up under the key Fixe. If it is missing, a type
            // labelled Fixe with a new Guid is created and registered under its label, so later
            // fixed numbers reuse that type.
            Telephone telephone = new Telephone();
            TypeTelephone typeTelephone;
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTelephone))
            {
                telephone.TypeTelephoneId = typeTelephone.Id;
            }
            else
            {
                telephone = new Telephone();
                typeTelephone = new TypeTelephone();
                typeTelephone.Libelle = CommonCst.ImportTiers.Fixe;
                typeTelephone.Id = Guid.NewGuid();
                telephone.TypeTelephoneId = typeTelephone.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTelephone.Libelle, typeTelephone);
            }

            // Each call adds a new Telephone with a fresh Id. The number is cleaned by
            // RemplacerCaractereANePasUtiliserTelFax, with the digit set and a flag that is true
            // when the contact country equals the upper-cased French code.
            telephone.Id = Guid.NewGuid();
            telephone.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(System.Globalization.CultureInfo.CurrentCulture)));
            // The number is stored twice: as an entry in Telephones and in
            // Coordonnees.TelephoneFixe. A second fixed value for the same contact adds another
            // entry and replaces the Coordonnees value.
            contactTiersGC.Telephones.Add(telephone);
            contactTiersGC.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe = telephone.Numero;
        }

        /// <summary>
        /// Traiter télephone portable du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="importTiersDonneesAnnexes">importTiersDonneesAnnexes</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterTelPortableContact(ContactTiersGC contactTiersGC, ImportTiersAnnexes importTiersDonneesAnnexes, string valeurAModifier)
        {
            // Works like the fixed-line handler, using the Mobile key and type. A missing type is
            // created once and shared by later rows.
            Telephone telephone = new Telephone();
            TypeTelephone typeTelephone;
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeTelephone))
            {
                telephone.TypeTelephoneId = typeTelephone.Id;
            }
            else
            {
                telephone = new Telephone();
                typeTelephone = new TypeTelephone();
                typeTelephone.Libelle = CommonCst.ImportTiers.Mobile;
                typeTelephone.Id = Guid.NewGuid();
                telephone.TypeTelephoneId = typeTelephone.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTelephone.Libelle, typeTelephone);
            }

            telephone.Id = Guid.NewGuid();
            // The country flag again depends on the contact country set before this column is
            // handled.
            telephone.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(System.Globalization.CultureInfo.CurrentCulture)));
            contactTiersGC.Telephones.Add(telephone);
            // The last mobile value imported ends up in TelephonePortable, while Telephones keeps
            // one entry per value.
            contactTiersGC.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable = telephone.Numero;
        }

        /// <summary>
        /// Traiter téléphone fax du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="importTiersDonneesAnnexes">importTiersDonneesAnnexes</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterFaxContact(ContactTiersGC contactTiersGC, ImportTiersAnnexes importTiersDonneesAnnexes, string valeurAModifier)
        {
            // Works like the fixed-line handler, using the Fax key and type.
            Telephone telephoneFax = new Telephone();
            TypeTelephone typeTelephoneFax;
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out typeTelephoneFax))
            {
                telephoneFax.TypeTelephoneId = typeTelephoneFax.Id;
            }
            else
            {
                telephoneFax = new Telephone();
                typeTelephoneFax = new TypeTelephone();
                typeTelephoneFax.Libelle = CommonCst.ImportTiers.Fax;
                typeTelephoneFax.Id = Guid.NewGuid();
                telephoneFax.TypeTelephoneId = typeTelephoneFax.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTelephoneFax.Libelle, typeTelephoneFax);
            }

            telephoneFax.Id = Guid.NewGuid();
            telephoneFax.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(System.Globalization.CultureInfo.CurrentCulture)));
            contactTiersGC.Telephones.Add(telephoneFax);
            // The last fax value ends up in TelephoneFax, while Telephones keeps every fax entry
            // added.
            contactTiersGC.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax = telephoneFax.Numero;
        }

        /// <summary>
        /// Traiter e.mail du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterEmailContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // Unlike phone numbers, the address is stored as given, with no character cleaning.
            // Each call adds one Email entry with a new Id.
            Email email = new Email()
                              {
                                  Id = Guid.NewGuid(),
                                  Adresse = valeurAModifier
                              };

            // Coordonnees.Email holds the latest value. MAJContactsTiersAImporter later compares
            // this field when matching contacts.
            contactTiersGC.ContactTiersCFGIP.Contact.Coordonnees.Email = valeurAModifier;
            contactTiersGC.Emails.Add(email);
        }

        /// <summary>
        /// Traiter bloc note du contact
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterBlocNoteContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // The note is stored on ContactTiersCFGIP, not on the person record.
            contactTiersGC.ContactTiersCFGIP.Commentaire = valeurAModifier;
        }

        /// <summary>
        /// Traiter is-on accepte de recevoir des mails commerciaux
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterAccepteContactContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // Only CODE_OUI, ignoring case, sets the flag. Any other value leaves it unchanged, so
            // this column can never clear a flag that is already true.
            if (string.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                contactTiersGC.AccepteContactsComm = true;
            }
        }

        /// <summary>
        /// Traiter is_on responsable de la facturation
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterResponsableFacturationContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // Same yes-only rule: other values never reset ResponsableFacturation.
            if (string.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                contactTiersGC.ResponsableFacturation = true;
            }
        }

        /// <summary>
        /// Traiter is_on responsable de la livraison
        /// </summary>
        /// <param name="contactTiersGC">contactTiersGC</param>
        /// <param name="valeurAModifier">valeurAModifier</param>
        private static void TraiterResponsableLivraisonContact(ContactTiersGC contactTiersGC, string valeurAModifier)
        {
            // Same yes-only rule: other values never reset ResponsableLivraison.
            if (string.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                contactTiersGC.ResponsableLivraison = true;
            }
        }

        /// <summary>
        /// Créer contact
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Données annexes</param>
        /// <param name="clientFournisseur">Client fournisseur</param>
        private static void CreerContact(ImportTiersAnnexes importTiersDonneesAnnexes, ClientFournisseurAImporter clientFournisseur)
        {
            // The contact and its PersonnePhysique are built and initialized before any field is
            // copied onto them.
            ContactTiersGC contactTiersGC = new ContactTiersGC();
            ContactTiersGCRules.Initialiser(contactTiersGC);

            contactTiersGC.ContactTiersCFGIP.Contact = new Lanlavik.CFGIP.General.Tiers.PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(contactTiersGC.ContactTiersCFGIP.Contact);
            // Linking by TiersId is what lets TraiterContacts find this contact again through its
            // filter.
            contactTiersGC.ContactTiersCFGIP.TiersId = clientFournisseur.Id;
            // The contact starts with the country of the tiers address. The postal code and phone
            // handlers read this country.
            contactTiersGC.ContactTiersCFGIP.Contact.Description.Adresse.Pays = clientFournisseur.Adresse.Pays;
            // The person Id, its TiersExport Id and Description.PersonnePhysiqueId are all copied
            // from PersonnePhysiqueTiersId, so the three ids agree.
            contactTiersGC.ContactTiersCFGIP.Contact.Id = contactTiersGC.ContactTiersCFGIP.PersonnePhysiqueTiersId;
            contactTiersGC.ContactTiersCFGIP.Contact.TiersExport.Id = contactTiersGC.ContactTiersCFGIP.PersonnePhysiqueTiersId;
            contactTiersGC.ContactTiersCFGIP.Contact.Description.PersonnePhysiqueId = contactTiersGC.ContactTiersCFGIP.PersonnePhysiqueTiersId;
            // Appending at the end is required by TraiterContacts, which reads the new contact
            // back with Last().
            importTiersDonneesAnnexes.ListeContactsTiersGC.Add(contactTiersGC);
        }

        /// <summary>
        /// Met à jour la liste des contact tiers à importer, en contrepartie des contacts déjà existant dans la liste de ceux que l'on souhaite importer
        /// </summary>
        /// <param name="listeContactsTiersAImporter">Contacts tiers a importer</param>
        /// <param name="listeContactsTiersExistant">Liste de contacts existant</param>
        /// <returns>Contacts tiers GC dans leur globalité</returns>
        public static List<ContactTiersGC> MAJContactsTiersAImporter(IEnumerable<ContactTiersGC> listeContactsTiersAImporter, List<ContactTiersGC> listeContactsTiersExistant)
        {
            // Both lists are required; the check runs before any contact is read.
            Requires.NotNull(listeContactsTiersAImporter, "listeContactsTiersAImporter");
            Requires.NotNull(listeContactsTiersExistant, "listeContactsTiersExistant");

            // The result keeps the order of the contacts to import and holds exactly one entry for
            // each of them.
            List<ContactTiersGC> contactsListeGlobale = new List<ContactTiersGC>();
            foreach (var contactTiersGC in listeContactsTiersAImporter)
            {
                var contactTierGC = contactTiersGC;
                foreach (var contactExistant in listeContactsTiersExistant)
                {
                    if (string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.NomNaissance, contactExistant.ContactTiersCFGIP.Contact.NomNaissance, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Prenom, contactExistant.ContactTiersCFGIP.Contact.Prenom, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(contactTiersGC.ContactTiersCFGIP.Contact.Coordonnees.Email, contactExistant.ContactTiersCFGIP.Contact.Coordonnees.Email, StringComparison.OrdinalIgnoreCase))
                    {
                        // The imported contact's data is passed to
                        // CompleterProprietesContactTiersASauver with the existing contact, and
                        // the existing instance then takes its place in the result. The break
                        // makes the first matching existing contact win.
                        CompleterProprietesContactTiersASauver(contactTiersGC, contactExistant);
                        contactTierGC = contactExistant;
                        break;
                    }
                }

                // If two imported contacts match the same existing contact, that instance appears
                // twice in the result.
                contactsListeGlobale.Add(contactTierGC);
            }

            return contactsListeGlobale;
        }
    }
}
