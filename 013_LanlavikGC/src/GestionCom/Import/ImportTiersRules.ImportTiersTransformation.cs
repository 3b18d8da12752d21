/*
 * Turns imported third-party rows (clients, suppliers, collaborators) into the objects used for
 * saving them, and into short connector summaries. ImportTiersRules adjusts raw cell values to the
 * destination column type. It then decides whether a client or supplier row is a natural person or
 * a company, copying its address, contact details and bank accounts onto the matching side.
 * ImportTiersTransformation copies the prepared row into ClientSaisie, FournisseurSaisie or
 * CollaborateurGC, and builds a default delivery address when none was imported. It also flattens
 * a row into a TiersConnecteur, numbering rows without a code through a counter the caller keeps.
 * The conversions branch on TypeDenomination and read the PersonnePhysique and Entreprise sides,
 * which TraiterEntrepriseOuPersonnePhysique sets and fills.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Import
{
    public static partial class ImportTiersRules
    {
        /// <summary>
        /// Labels a destination column's DataType is compared against, ignoring case, to pick the
        /// cleanup applied by RemplacerCaractereANePasUtiliser; they are read once from the
        /// application resources.
        /// </summary>
        private static readonly string _uneChaine = ApplicationResources.Instance.GetString("GestionCom.Import.Produits.SaisieAssistantImportProduitsForm.Chaine");
        private static readonly string _unDecimal = ApplicationResources.Instance.GetString("GestionCom.Import.Produits.SaisieAssistantImportProduitsForm.Decimal");



        /// <summary>
        /// For decimal columns every dot becomes a comma, so "12.5" gives "12,5". For text columns
        /// doubled quotes are collapsed first, then one pair of surrounding quotes is removed:
        /// "x""y" becomes "x"y" and then x"y. Other column types come back unchanged.
        /// </summary>
        private static string RemplacerCaractereANePasUtiliser(ColumnBase columnDest, string valeurAModifier)
        {
            if (String.Equals(columnDest.DataType, _unDecimal, StringComparison.OrdinalIgnoreCase) && valeurAModifier.Contains('.'))
            {
                valeurAModifier = valeurAModifier.Replace('.', ',');
            }
            if (String.Equals(columnDest.DataType, _uneChaine, StringComparison.OrdinalIgnoreCase) && !String.IsNullOrEmpty(valeurAModifier))
            {
                // Collapsing before stripping matters: the two-character value "" becomes a single
                // quote, which the length check below then leaves in place instead of turning it
                // into an empty string.
                if (valeurAModifier.Contains("\"\""))
                {
                    valeurAModifier = valeurAModifier.Replace("\"\"", "\"");
                }
                // A one-character value consisting of a single quote is left as is.
                if (valeurAModifier.Length > 1 &&
                    String.Equals(valeurAModifier.Substring(0, 1), "\"", StringComparison.OrdinalIgnoreCase) &&
                    String.Equals(valeurAModifier.Substring(valeurAModifier.Length - 1, 1), "\"", StringComparison.OrdinalIgnoreCase))
                {
                    valeurAModifier = valeurAModifier.Substring(1, valeurAModifier.Length - 2);
                }
            }
            return valeurAModifier;
        }



        /// <summary>
        /// Picks the natural-person or company form for a row and copies the row-level Adresse,
        /// Coordonnees and temporary bank accounts onto that form. It works on the object in place
        /// and returns nothing.
        /// </summary>
        private static void TraiterEntrepriseOuPersonnePhysique(TiersAImporter tiers)
        {
            if (tiers.TypeTiers == TypeTiersEnum.Cli || tiers.TypeTiers == TypeTiersEnum.Four || tiers.TypeTiers == TypeTiersEnum.ClientFournisseur)
            {
                // The cast expects rows typed as client, supplier or client-supplier to be
                // ClientFournisseurAImporter instances; any other instance makes it throw.
                ClientFournisseurAImporter cf = (ClientFournisseurAImporter)tiers;
                // Identification de quel côté travailler (personne physique ou entreprise)
                if (cf.InformationsAccises != null && (!String.IsNullOrWhiteSpace(cf.InformationsAccises.NrAcciseDeclarant)
                                                   || !String.IsNullOrWhiteSpace(cf.Entreprise.NrTvaIntracommunautaire)
                                                   || !String.IsNullOrWhiteSpace(cf.Entreprise.Siren)))
                {
                    // Si on complète le numéro d'accise
                    if (!String.IsNullOrWhiteSpace(cf.Entreprise.Description.Prenom))
                    {
                        // Si on a un prénom, c'est une personne physique non commerçante, sinon une personne morale
                        cf.Entreprise.Description.TypeEntreprise = TypeDenomination.EntrepriseIndividuelle;
                        // Both company branches set the same type on the company description and
                        // on the row itself, so the two stay in agreement.
                        cf.TypeDenomination = TypeDenomination.EntrepriseIndividuelle;
                        cf.Entreprise.Description.AdresseSiegeSocial = cf.Adresse;
                        cf.Entreprise.Coordonnees = cf.Coordonnees;
                        // AddRange appends, so running this method twice on the same row lists
                        // each bank account twice.
                        cf.Entreprise.ComptesBancaires.AddRange(cf.ListeCompteBancaireTemporaire);
                    }
                    else
                    {
                        // The company branch is taken only when InformationsAccises is present and
                        // an excise number, an intracommunity VAT number or a SIREN is filled. A
                        // row with a SIREN but no InformationsAccises therefore falls to the
                        // natural-person branch.
                        cf.Entreprise.Description.TypeEntreprise = TypeDenomination.Societe;
                        cf.TypeDenomination = TypeDenomination.Societe;
                        cf.Entreprise.Description.AdresseSiegeSocial = cf.Adresse;
                        cf.Entreprise.Coordonnees = cf.Coordonnees;
                        cf.Entreprise.ComptesBancaires.AddRange(cf.ListeCompteBancaireTemporaire);
                    }
                }
                else
                {
                    // No company identifier was found, so the row becomes a natural person, but
                    // the company side is filled as well so the record can later be switched to a
                    // company.
                    cf.TypeDenomination = TypeDenomination.PERSONNE_PHYSIQUE;
                    cf.PersonnePhysique.Description.Adresse = tiers.Adresse;
                    cf.PersonnePhysique.Coordonnees = tiers.Coordonnees;
                    cf.PersonnePhysique.ComptesBancaires.AddRange(tiers.ListeCompteBancaireTemporaire);
                    // Alimentation de l'entreprise au cas où on voudrait transformer la fiche 
                    cf.Entreprise.Description.AdresseSiegeSocial = cf.Adresse;
                    cf.Entreprise.Coordonnees = cf.Coordonnees;
                    cf.Entreprise.ComptesBancaires.AddRange(cf.ListeCompteBancaireTemporaire);
                }
            }
            else
            {
                // Rows of any other TypeTiers, such as collaborators, only get the natural-person
                // side filled.
                tiers.TypeDenomination = TypeDenomination.PERSONNE_PHYSIQUE;
                tiers.PersonnePhysique.Description.Adresse = tiers.Adresse;
                tiers.PersonnePhysique.Coordonnees = tiers.Coordonnees;
                tiers.PersonnePhysique.ComptesBancaires.AddRange(tiers.ListeCompteBancaireTemporaire);
            }
        }
    }

    /// <summary>
    /// Builds the objects used for saving, and connector summaries, from rows prepared by
    /// ImportTiersRules.
    /// </summary>
    public static class ImportTiersTransformation
    {
        #region Public methods

        /// <summary>
        /// Transforme ClientAImporter vers ClientSaisie 
        /// </summary>
        /// <param name="client">ClientAImporter</param>
        /// <returns>ClientSaisie</returns>
        public static ClientSaisie ClientAImporterVersClientSaisie(ClientAImporter client)
        {
            // Entreprise, PersonnePhysique and the other assigned members are the import row's own
            // instances, so the writes further down through clientSaisie also change the client
            // object.
            ClientSaisie clientSaisie = new ClientSaisie()
            {
                Id = client.Id,
                Code = client.Code,
                ComiteEntrepriseId = client.ComiteEntrepriseId,
                Entreprise = client.Entreprise,
                FamilleTiersId = client.FamilleTiersId,
                InformationsComptables = client.InformationsComptables,
                InformationsFacturation = client.InformationsFacturation,
                Inutilisable = client.Inutilisable,
                ParrainId = client.ParrainId,
                PersonnePhysique = client.PersonnePhysique,
                RegroupementsTransfertsDocuments = client.RegroupementsTransfertsDocuments,
                TypeDenomination = client.TypeDenomination,
                Visibilite = client.Visibilite,
                ListeFormesDocuments = client.ListeFormesDocuments,
                InformationsEDI = client.InformationsEDI,
                InformationsAccises = client.InformationsAccises,
                Etablissement = client.Etablissement,
            };
            // The lists of the result are filled with the same Email and Telephone elements as the
            // import row.
            clientSaisie.Emails.AddRange(client.Emails);
            clientSaisie.Telephones.AddRange(client.Telephones);

            // The free-zone values get a new container holding the row's values; without imported
            // values the result keeps its own default.
            if (client.ListeValeursZonesLibresTiers != null)
            {
                clientSaisie.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
                clientSaisie.ListeValeursZonesLibresTiers.ValeursZonesLibres.AddRange(client.ListeValeursZonesLibresTiers.ValeursZonesLibres);
            }
            clientSaisie.BlocNotes = client.Commentaire;

            // Only tax codes are kept, one entry per imported tax, in import order.
            foreach (Taxe taxe in client.ListeTaxes)
            {
                clientSaisie.Taxes.Add(taxe.Code);
            }

            if (client.AdressesLivraisons.Any())
            {
                foreach (AdresseLivraison adresseLivraison in client.AdressesLivraisons)
                {
                    clientSaisie.AdressesLivraison.Add(adresseLivraison);
                }
            }
            else
            {
                // With no imported delivery address, one is built from the row's name, address,
                // contact details, emails and phones and marked as default and billing address.
                clientSaisie.AdressesLivraison.Add(CreerAdresseLivraison(client));
                clientSaisie.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            }

            // Whichever branch ran above, the result ends up with the LivrerAAdresseFact value
            // taken from the import row.
            clientSaisie.LivrerAAdresseFact = client.LivrerAAdresseFact;
            clientSaisie.GestionRolesTiers = client.GestionRolesTiers;

            if (client.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                // The bank account list is assigned, not copied, so the result and the row share
                // the same list instance.
                clientSaisie.PersonnePhysique.ComptesBancaires = client.ListeCompteBancaireTemporaire;
                clientSaisie.PersonnePhysique.Description.NomUsage = client.PersonnePhysique.Description.NomUsage;
                clientSaisie.PersonnePhysique.Description.Titre = client.PersonnePhysique.Description.Titre;
                //AJOUTER LE NUMÉRO DE TÉLÉPHONE PAR DÉFAUT
                AjouterTelParDefaut(clientSaisie.PersonnePhysique.Coordonnees, client.Telephones);
            }
            else
            {
                // Company and individual-company rows both take this branch, so their accounts and
                // default phones go on the Entreprise side.
                clientSaisie.Entreprise.ComptesBancaires = client.ListeCompteBancaireTemporaire;
                clientSaisie.Entreprise.Description.Nom = client.Entreprise.Description.Nom;
                clientSaisie.Entreprise.Description.Titre = client.Entreprise.Description.Titre;
                //AJOUTER LE NUMÉRO DE TÉLÉPHONE PAR DÉFAUT
                AjouterTelParDefaut(clientSaisie.Entreprise.Coordonnees, client.Telephones);
            }
            // The CRM information is set last, as a reference to the row's own object.
            clientSaisie.InformationsGRC = client.InformationsGRC;

            // The result is ready to be saved as a client entry.
            return clientSaisie;
        }

        /// <summary>
        /// Transforme un TiersAImporter vers un TiersConnecteur
        /// </summary>
        /// <param name="tiersAImporter"> TiersAImporter  </param>
        /// <param name="nomFichier"> nomFichier  </param>
        /// <param name="dicoTypeTelParCode"> dicoTypeTelParCode  </param>
        /// <param name="cptNouveauTiersSansCode"> compteur de nouveaux tiers sans code  </param>
        /// <returns> TiersConnecteur </returns>
        public static TiersConnecteur TiersAImporterVersTiersConnecteur(TiersAImporter tiersAImporter, string nomFichier, Dictionary<string, TypeTelephone> dicoTypeTelParCode, ref int cptNouveauTiersSansCode)
        {
            Requires.NotNull(tiersAImporter, "tiersAImporter");
            Requires.NotNull(dicoTypeTelParCode, "dicoTypeTelParCode");

            // The connector summary keeps only identifiers, location, one email, two phone
            // numbers, a name and a code for each imported row.
            TiersConnecteur tiersConnecteur = new TiersConnecteur();
            tiersConnecteur.TiersId = tiersAImporter.Id;
            tiersConnecteur.TypeTiers = tiersAImporter.TypeTiers;

            // Without an address, Commune and CodePostal stay unset instead of failing.
            if (tiersAImporter.Adresse != null)
            {
                tiersConnecteur.Commune = tiersAImporter.Adresse.Commune;
                tiersConnecteur.CodePostal = tiersAImporter.Adresse.CodePostal;
            }

            tiersConnecteur.NomFichier = nomFichier;

            // Only an email flagged as default is used; if none is flagged, Email stays unset even
            // when the row has emails.
            if (tiersAImporter.Emails.Any())
            {
                //On prend l'email par défaut si existe
                Email email = tiersAImporter.Emails.FirstOrDefault(e => e.Defaut);
                if (email != null)
                {
                    tiersConnecteur.Email = email.Adresse;
                }
            }
            TypeTelephone typeTelFixe;
            // Phones are matched by their type id, using the fixed and mobile types looked up in
            // the dictionary by code. The first phone of that type is taken whatever its default
            // flags. If a code is missing from the dictionary, that number stays unset.
            if (dicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTelFixe))
            {
                Telephone tel = tiersAImporter.Telephones.FirstOrDefault(t => t.TypeTelephoneId.IsEqual(typeTelFixe.Id));
                if (tel != null)
                {
                    tiersConnecteur.TelFixe = tel.Numero;
                }
            }

            TypeTelephone typeMobile;
            if (dicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeMobile))
            {
                Telephone tel = tiersAImporter.Telephones.FirstOrDefault(t => t.TypeTelephoneId.IsEqual(typeMobile.Id));
                if (tel != null)
                {
                    tiersConnecteur.TelMobile = tel.Numero;
                }
            }

            // A natural person is named by birth name and first name; any company form by its
            // registered name plus the first name from the company description.
            if (tiersAImporter.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                tiersConnecteur.Nom = tiersAImporter.PersonnePhysique.NomNaissance;
                tiersConnecteur.Prenom = tiersAImporter.PersonnePhysique.Prenom;
            }
            else
            {
                tiersConnecteur.Nom = tiersAImporter.Entreprise.Description.Denomination;
                tiersConnecteur.Prenom = tiersAImporter.Entreprise.Description.Prenom;
            }


            // A row without a code gets the prefix followed by the counter in the current culture.
            // With the counter at 3 the code is the prefix plus "3", and the caller's counter
            // becomes 4 for the next row. The code is also written back onto the import row, so
            // later steps see the generated code.
            if (string.IsNullOrEmpty(tiersAImporter.Code))
            {
                tiersAImporter.Code = GestionComCst.Connecteur.NouveauTiersSansCode + cptNouveauTiersSansCode.ToString(System.Globalization.CultureInfo.CurrentCulture);
                cptNouveauTiersSansCode++;
            }

            tiersConnecteur.Code = tiersAImporter.Code;

            return tiersConnecteur;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Ajoute les numeros de téléphones par défaut
        /// </summary>
        /// <param name="coordonnees">Coordonnees</param>
        /// <param name="listeTelephones">list of Telephone</param>
        private static void AjouterTelParDefaut(Coordonnees coordonnees, List<Telephone> listeTelephones)
        {
            // AJOUTER LE NUMÉRO DE TÉLÉPHONE FIXE PAR DÉFAUT
            coordonnees.TelephoneFixe = listeTelephones.Where(client => client.DefautFixe).Select(client => client.Numero).FirstOrDefault();

            // AJOUTER LE NUMÉRO DE TÉLÉPHONE PORTABLE PAR DÉFAUT
            coordonnees.TelephonePortable = listeTelephones.Where(client => client.DefautMobile).Select(client => client.Numero).FirstOrDefault();

            // AJOUTER LE NUMÉRO DE TÉLÉCOPIE PAR DÉFAUT
            coordonnees.TelephoneFax = listeTelephones.Where(client => client.DefautFax).Select(client => client.Numero).FirstOrDefault();
        }

        /// <summary>
        /// Transforme FournisseurAImporter vers FournisseurSaisie 
        /// </summary>
        /// <param name="fournisseur">FournisseurAImporter</param>
        /// <returns>FournisseurSaisie</returns>
        public static FournisseurSaisie FournisseurAImporterVersFournisseurSaisie(FournisseurAImporter fournisseur)
        {
            // Built like the client entry, with the same shared references. It has no works
            // council, sponsor or EDI data, and it adds the interprofession number.
            FournisseurSaisie fournisseurSaisie = new FournisseurSaisie()
            {
                Id = fournisseur.Id,
                Code = fournisseur.Code,
                Entreprise = fournisseur.Entreprise,
                FamilleTiersId = fournisseur.FamilleTiersId,
                InformationsComptables = fournisseur.InformationsComptables,
                InformationsFacturation = fournisseur.InformationsFacturation,
                Inutilisable = fournisseur.Inutilisable,
                PersonnePhysique = fournisseur.PersonnePhysique,
                RegroupementsTransfertsDocuments = fournisseur.RegroupementsTransfertsDocuments,
                TypeDenomination = fournisseur.TypeDenomination,
                Visibilite = fournisseur.Visibilite,
                ListeFormesDocuments = fournisseur.ListeFormesDocuments,
                InformationsAccises = fournisseur.InformationsAccises,
                Etablissement = fournisseur.Etablissement,
                NumeroInterprofession = fournisseur.NumeroInterprofession,
            };
            // The result's email and phone lists hold the same elements as the supplier row.
            fournisseurSaisie.Emails.AddRange(fournisseur.Emails);
            fournisseurSaisie.Telephones.AddRange(fournisseur.Telephones);

            if (fournisseur.ListeValeursZonesLibresTiers != null)
            {
                fournisseurSaisie.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
                fournisseurSaisie.ListeValeursZonesLibresTiers.ValeursZonesLibres.AddRange(fournisseur.ListeValeursZonesLibresTiers.ValeursZonesLibres);
            }
            // The import comment becomes the entry's notepad text, and only tax codes are kept.
            fournisseurSaisie.BlocNotes = fournisseur.Commentaire;

            foreach (Taxe taxe in fournisseur.ListeTaxes)
            {
                fournisseurSaisie.Taxes.Add(taxe.Code);
            }

            if (fournisseur.AdressesLivraisons.Any())
            {
                foreach (AdresseLivraison adresseLivraison in fournisseur.AdressesLivraisons)
                {
                    fournisseurSaisie.AdressesLivraison.Add(adresseLivraison);
                }
            }
            else
            {
                // A missing delivery address is replaced by one built from the supplier's own
                // data.
                fournisseurSaisie.AdressesLivraison.Add(CreerAdresseLivraison(fournisseur));
                fournisseurSaisie.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            }

            // As for clients, the imported LivrerAAdresseFact is the value kept after either
            // branch.
            fournisseurSaisie.LivrerAAdresseFact = fournisseur.LivrerAAdresseFact;
            fournisseurSaisie.GestionRolesTiers = fournisseur.GestionRolesTiers;

            if (fournisseur.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                // The bank list is shared with the row, and default phone numbers are chosen with
                // the same first-flagged rule as for clients.
                fournisseurSaisie.PersonnePhysique.ComptesBancaires = fournisseur.ListeCompteBancaireTemporaire;
                fournisseurSaisie.PersonnePhysique.Description.NomUsage = fournisseur.PersonnePhysique.Description.NomUsage;
                fournisseurSaisie.PersonnePhysique.Description.Titre = fournisseur.PersonnePhysique.Description.Titre;
                //AJOUTER LE NUMÉRO DE TÉLÉPHONE PAR DÉFAUT
                AjouterTelParDefaut(fournisseurSaisie.PersonnePhysique.Coordonnees, fournisseur.Telephones);
            }
            else
            {
                // Company-form suppliers get their accounts and default phones on the Entreprise
                // side.
                fournisseurSaisie.Entreprise.ComptesBancaires = fournisseur.ListeCompteBancaireTemporaire;
                fournisseurSaisie.Entreprise.Description.Nom = fournisseur.Entreprise.Description.Nom;
                fournisseurSaisie.Entreprise.Description.Titre = fournisseur.Entreprise.Description.Titre;
                //AJOUTER LE NUMÉRO DE TÉLÉPHONE PAR DÉFAUT
                AjouterTelParDefaut(fournisseurSaisie.Entreprise.Coordonnees, fournisseur.Telephones);
            }
            // The supplier entry is returned with its CRM information shared by reference.
            fournisseurSaisie.InformationsGRC = fournisseur.InformationsGRC;

            return fournisseurSaisie;
        }

        /// <summary>
        /// A collaborator keeps only its identity, natural-person data, phones, emails, roles and
        /// visibility; no address, bank account or tax is transferred. PersonnePhysique is shared
        /// by reference with the row.
        /// </summary>
        public static CollaborateurGC CollaborateurAImporterVersCollaborateurGC(TiersAImporter collaborateur)
        {
            CollaborateurGC collaborateurGC = new CollaborateurGC()
            {
                Id = collaborateur.Id,
                Code = collaborateur.Code,
                PersonnePhysique = collaborateur.PersonnePhysique,
            };
            collaborateurGC.Telephones.AddRange(collaborateur.Telephones);
            collaborateurGC.Emails.AddRange(collaborateur.Emails);
            collaborateurGC.GestionRolesTiers = collaborateur.GestionRolesTiers;
            collaborateurGC.Visibilite = collaborateur.Visibilite;

            return collaborateurGC;
        }

        /// <summary>
        /// Crée une adresse livraison avec les informations du tiers à importer
        /// </summary>
        /// <param name="tiers">TiersAImporter contenant les infos</param>
        /// <returns>Une adresse livraison avec des infos
        /// (adresseLivraison Id/Libelle/AdresseId/CoordonneesId)
        /// (adresse Guid/Id/TypeAdresse) (coordonnées Guid/Id/TypeCoordonnees)
        /// </returns>
        public static AdresseLivraison CreerAdresseLivraison(TiersAImporter tiers)
        {
            // Créer l'adresse livraison
            AdresseLivraison adresseLivraison = new AdresseLivraison();
            // New address and contact objects are created first so the filler below always has
            // targets to write into.
            adresseLivraison.Adresse = new CFGIP.General.Tiers.Adresse();
            adresseLivraison.Coordonnees = new Coordonnees();
            // The built address is both the default delivery address and the billing address.
            adresseLivraison.AdresseParDefaut = true;
            adresseLivraison.EstAdresseFacturation = true;

            // Natural persons take the title, usage name and first name from their description,
            // with the address and contact details from the natural-person side.
            if (tiers.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                if (!tiers.PersonnePhysique.Description.Titre.IsNullOrEmpty())
                {
                    adresseLivraison.TitreId = tiers.PersonnePhysique.Description.Titre;
                }
                // The delivery address's NomNaissance is filled from the person's usage name, not
                // the birth name.
                adresseLivraison.NomNaissance = tiers.PersonnePhysique.Description.NomUsage;
                adresseLivraison.Prenom = tiers.PersonnePhysique.Prenom;
                // The filler's return value replaces the local reference, so whatever instance it
                // returns is the one used from here on.
                adresseLivraison = AdresseLivraisonRules.RemplirAdresseEtCoordonnees(adresseLivraison,
                    tiers.PersonnePhysique.Description.Adresse, tiers.PersonnePhysique.Coordonnees);
            }
            else
            {
                if (!tiers.Entreprise.Description.Titre.IsNullOrEmpty())
                {
                    adresseLivraison.TitreId = tiers.Entreprise.Description.Titre;
                }
                // An individual company is named by its Nom and any other company form by its
                // Denomination; both take address and contact details from the head-office fields.
                if (tiers.TypeDenomination == TypeDenomination.EntrepriseIndividuelle)
                    adresseLivraison.NomNaissance = tiers.Entreprise.Description.Nom;
                else
                    adresseLivraison.NomNaissance = tiers.Entreprise.Description.Denomination;
                adresseLivraison.Prenom = tiers.Entreprise.Description.Prenom;

                adresseLivraison = AdresseLivraisonRules.RemplirAdresseEtCoordonnees(adresseLivraison,
                    tiers.Entreprise.Description.AdresseSiegeSocial, tiers.Entreprise.Coordonnees);
            }

            // Emails and phones are copied into new objects with fresh ids, so the delivery
            // address owns separate instances rather than sharing the row's.
            foreach (Email email in tiers.Emails)
            {
                adresseLivraison.Emails.Add(new Email()
                {
                    Id = Guid.NewGuid(),
                    Adresse = email.Adresse,
                    Defaut = email.Defaut
                });
            }
            foreach (Telephone tel in tiers.Telephones)
            {
                adresseLivraison.Telephones.Add(new Telephone()
                {
                    Id = Guid.NewGuid(),
                    DefautFax = tel.DefautFax,
                    DefautFixe = tel.DefautFixe,
                    DefautMobile = tel.DefautMobile,
                    Numero = tel.Numero,
                    TypeTelephoneId = tel.TypeTelephoneId
                });
            }
            return adresseLivraison;
        }
        #endregion
    }
}
