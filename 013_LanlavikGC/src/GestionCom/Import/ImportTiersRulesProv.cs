/*
 * Merges imported third-party data into the objects that will be saved. Contact merging copies an
 * imported value onto the stored contact only when that value is non-empty, so blank import cells
 * leave stored data alone. Column handling routes each destination column by its field type.
 * Free-zone columns build a ValeurZoneLibreTiers that is attached to the tier. Tax, fair, address
 * and remark columns go to their own helpers, and any other type falls through to
 * GererEmailTelephone. Free-zone definitions held in the shared ImportTiersAnnexes dictionaries
 * are changed in place (new list values, retyping), so rows processed later see those changes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    public static partial class ImportTiersRules
    {
        #region Methodes privees

        /// <summary>
        /// Compléter propriétés contact tiers à sauver.
        /// </summary>
        /// <param name="contactTiersValeur">Contact à importer.</param>
        /// <param name="contactTiersEnBase">Contact en base.</param>
        private static void CompleterProprietesContactTiersASauver(ContactTiersGC contactTiersValeur, ContactTiersGC contactTiersEnBase)
        {
            // These three flags are copied without any check, unlike the text fields below, so an
            // imported false overwrites a stored true.
            contactTiersEnBase.AccepteContactsComm = contactTiersValeur.AccepteContactsComm;
            contactTiersEnBase.ResponsableFacturation = contactTiersValeur.ResponsableFacturation;
            contactTiersEnBase.ResponsableLivraison = contactTiersValeur.ResponsableLivraison;

            // When the imported contact has no ContactTiersCFGIP, only the three flags above are
            // merged. The stored side's ContactTiersCFGIP, Contact, Description, Adresse and
            // Coordonnees are used without null checks, so they have to exist whenever their
            // imported counterparts do.
            if (contactTiersValeur.ContactTiersCFGIP != null)
            {
                // A null or empty imported comment is skipped, so the stored comment is kept
                // rather than wiped.
                if (! contactTiersValeur.ContactTiersCFGIP.Commentaire.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Commentaire = contactTiersValeur.ContactTiersCFGIP.Commentaire;
                }

                if (contactTiersValeur.ContactTiersCFGIP.Contact != null)
                {
                    if (! contactTiersValeur.ContactTiersCFGIP.Contact.CodeInseeCommuneNaissance.IsNullOrEmpty())
                    {
                        contactTiersEnBase.ContactTiersCFGIP.Contact.CodeInseeCommuneNaissance = contactTiersValeur.ContactTiersCFGIP.Contact.CodeInseeCommuneNaissance;
                    }

                    if (contactTiersValeur.ContactTiersCFGIP.Contact.Description != null)
                    {
                        if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Titre.IsNullOrEmpty())
                        {
                            contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Titre = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Titre;
                        }

                        // The address merge runs only when Description exists, because the helper
                        // reads Description.Adresse directly.
                        CompleterProprietesAdresseContact(contactTiersValeur, contactTiersEnBase);
                    }

                    // The phone merge depends only on Contact existing, not on Description, so
                    // phones are merged even when the imported contact has no description.
                    CompleterProprietesCoordonneesContact(contactTiersValeur, contactTiersEnBase);
                }
            }
        }

        /// <summary>
        /// Compléter propriétés adresse contact.
        /// </summary>
        /// <param name="contactTiersValeur">Contact à importer.</param>
        /// <param name="contactTiersEnBase">Contact en base.</param>
        private static void CompleterProprietesAdresseContact(ContactTiersGC contactTiersValeur, ContactTiersGC contactTiersEnBase)
        {
            // Each of the five address fields is replaced separately. For example, an import with
            // only CodePostal filled changes the postal code and keeps the stored label,
            // complement, commune and country.
            if (contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse != null)
            {
                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Pays.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Adresse.Pays = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Pays;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Complement.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Adresse.Complement = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Complement;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.CodePostal.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Adresse.CodePostal = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.CodePostal;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Commune.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Description.Adresse.Commune = contactTiersValeur.ContactTiersCFGIP.Contact.Description.Adresse.Commune;
                }
            }
        }

        /// <summary>
        /// Compléter propriétés coordonnées contact.
        /// </summary>
        /// <param name="contactTiersValeur">Contact à importer.</param>
        /// <param name="contactTiersEnBase">Contact en base.</param>
        private static void CompleterProprietesCoordonneesContact(ContactTiersGC contactTiersValeur, ContactTiersGC contactTiersEnBase)
        {
            // Phones follow the same rule. An imported mobile number with an empty landline and
            // fax replaces only TelephonePortable.
            if (contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees != null)
            {
                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax = contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe = contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe;
                }

                if (! contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable.IsNullOrEmpty())
                {
                    contactTiersEnBase.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable = contactTiersValeur.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable;
                }
            }
        }

        /// <summary>
        /// Traiter champs spécifique
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Import tiers données annexes</param>
        /// <param name="columnDest">Column dest</param>
        /// <param name="valeurAModifier">Valeur à modifier</param>
        /// <param name="tiers">Tiers</param>
        /// <param name="typeTiers">Type tiers</param>
        private static void TraiterChampsSpecifique(ImportTiersAnnexes importTiersDonneesAnnexes, ColumnDest columnDest, string valeurAModifier, TiersAImporter tiers, TypeTiersEnum typeTiers)
        {
            // Propriétés zones libre spécifique client ou fournisseur
            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreNumerique || columnDest.TypeChamp == TypeChampEnum.ZoneLibreAlphanumerique || columnDest.TypeChamp == TypeChampEnum.ZoneLibreDate || columnDest.TypeChamp == TypeChampEnum.ZoneLibreListe)
            {
                // The dictionary is chosen by tier type: the client dictionary for Cli and the
                // supplier dictionary for every other value. Both are keyed by the column name.
                Dictionary<string, TiersZoneLibre> zoneLibrekDictionnaireAUtiliser;

                if (typeTiers == TypeTiersEnum.Cli)
                {
                     zoneLibrekDictionnaireAUtiliser = importTiersDonneesAnnexes.DicoZoneLibreClientParCode;
                }
                else
                {
                    zoneLibrekDictionnaireAUtiliser = importTiersDonneesAnnexes.DicoZoneLibreFournParCode;
                }

                ValeurZoneLibreTiers valeurZoneLibreTiers = new ValeurZoneLibreTiers();
                // TryGetValue overwrites this instance: with the found definition on a hit, and
                // with null on a miss. CreerZoneLibre therefore receives null on the miss path,
                // and it also receives a null list value.
                TiersZoneLibre zoneLibreDictionnaire = new TiersZoneLibre();
                TiersZoneLibreListeValeur tiersZoneLibreListeValeurAInserer = null;

                // cas ou la zone libre existe déjà en base
                if (zoneLibrekDictionnaireAUtiliser.TryGetValue(columnDest.Name, out zoneLibreDictionnaire))
                {
                    // Hit path: the value is tied to the existing zone's id and labelled with the
                    // column name.
                    Guid zlId = zoneLibreDictionnaire.Id;
                    valeurZoneLibreTiers.ZoneLibreId = zoneLibreDictionnaire.Id;
                    valeurZoneLibreTiers.Libelle = columnDest.Name;

                    if (zoneLibreDictionnaire.TypeZoneLibre == TypeZoneLibreTiersEnum.Liste)
                    {
                        // A list value matches when its Code or its Libelle equals the cell text
                        // exactly, with case sensitivity; "Gold" does not match "gold".
                        // FirstOrDefault yields Guid.Empty when nothing matches.
                        Guid idValeurListe = zoneLibreDictionnaire.ValeurZoneLibre.Where(zoneLibreListe => string.Equals(valeurAModifier, zoneLibreListe.Code) || string.Equals(valeurAModifier, zoneLibreListe.Libelle)).Select(zoneLibreListe => zoneLibreListe.Id).FirstOrDefault();

                        // When nothing matched, a new list value is built and added to the cached
                        // definition, so lookups for later rows search it too.
                        if (idValeurListe.IsNullOrEmpty())
                        {
                            tiersZoneLibreListeValeurAInserer = CreerZoneLibreListe(valeurAModifier, zlId, zoneLibreDictionnaire.ValeurZoneLibre);
                            zoneLibreDictionnaire.ValeurZoneLibre.Add(tiersZoneLibreListeValeurAInserer);

                            idValeurListe = tiersZoneLibreListeValeurAInserer.Id;
                        }

                        valeurZoneLibreTiers.ValeurListeId = idValeurListe;
                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                    }

                    // These three checks are independent ifs on the column type, and each also
                    // retypes the cached definition. A definition stored as a list but reached by
                    // a numeric column runs both the list block and the numeric block, so it ends
                    // as Num.
                    if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreNumerique)
                    {
                        zoneLibreDictionnaire.TypeZoneLibre = TypeZoneLibreTiersEnum.Num;
                        // Parsed with the current culture, so "1,5" is 1.5 under a French culture
                        // but not under an English one. Non-numeric text leaves ValeurNumerique as
                        // it was.
                        decimal valeurNumerique;

                        // NumberStyles.Number accepts a sign, surrounding whitespace, a decimal
                        // point and group separators, but rejects currency symbols and exponents,
                        // so "1e3" fails.
                        if (Decimal.TryParse(valeurAModifier, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out valeurNumerique))
                        {
                            valeurZoneLibreTiers.ValeurNumerique = valeurNumerique;
                        }
                        // The type is set to Num even when parsing failed, so an unparsable cell
                        // still yields a numeric value record with no number set.
                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Num;
                    }

                    if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreDate)
                    {
                        zoneLibreDictionnaire.TypeZoneLibre = TypeZoneLibreTiersEnum.Date;

                        DateTime valeurDate;
                        // DateTime.TryParse with no culture uses the current culture, so whether a
                        // value reads day-first or month-first depends on the machine's settings.
                        if (DateTime.TryParse(valeurAModifier, out valeurDate))
                        {
                            // Dates outside the SQL Server datetime range are dropped; for
                            // example, DateTime.MinValue parses but is not stored. Text that does
                            // not parse at all also leaves ValeurDate unset, while the type is
                            // still set to Date.
                            if (valeurDate.IsBetween(SqlDateTime.MinValue.Value, SqlDateTime.MaxValue.Value))
                            {
                                valeurZoneLibreTiers.ValeurDate = valeurDate;
                            }
                        }

                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Date;
                    }

                    if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreAlphanumerique)
                    {
                        zoneLibreDictionnaire.TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                        // The text is stored as given, with no trimming or length check at this
                        // point.
                        valeurZoneLibreTiers.ValeurTexte = valeurAModifier;
                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                    }
                }
                else
                {
                    // Miss path: creating the zone definition and filling the value are left to
                    // CreerZoneLibre, which writes into the same valeurZoneLibreTiers.
                    CreerZoneLibre(zoneLibreDictionnaire, columnDest, valeurZoneLibreTiers, tiersZoneLibreListeValeurAInserer, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
                }

                // Each free-zone column adds exactly one value to the tier, on a hit or a miss.
                // The return then prevents the tax, fair and email/phone handlers from running.
                tiers.ListeValeursZonesLibresTiers.ValeursZonesLibres.Add(valeurZoneLibreTiers);
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.Taxe)
            {
                // Tax and fair columns cast tiers to ClientFournisseurAImporter, which throws
                // InvalidCastException for any other tier type.
                AlimenterCreerTaxe(importTiersDonneesAnnexes, (ClientFournisseurAImporter)tiers, valeurAModifier, typeTiers);
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.FoireSalon)
            {
                AlimenterCreerFoireSalon(importTiersDonneesAnnexes, (ClientFournisseurAImporter)tiers, valeurAModifier);
                return;
            }

            // Any column type not handled above falls through to the email/phone handler.
            GererEmailTelephone(importTiersDonneesAnnexes, tiers, valeurAModifier, columnDest.TypeChamp);
        }

        /// <summary>
        /// Traiter champs spécifique apporteur
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Import tiers données annexes</param>
        /// <param name="columnDest">Column dest</param>
        /// <param name="valeurAModifier">Valeur à modifier</param>
        /// <param name="tiers">Tiers</param>
        /// <param name="typeTiers">Type tiers</param>
        /// <param name="dictionnaireCorrespondanceColonneCodeZoneLibreListe">Dictionnaire de correspondance colonne / Code zone libre liste.</param>
        /// <param name="paysAppli">Pays de l'application.</param>
        private static void TraiterChampsSpecifiqueApporteur(ImportTiersAnnexes importTiersDonneesAnnexes, ColumnDest columnDest, string valeurAModifier, TiersAImporter tiers, TypeTiersEnum typeTiers, Dictionary<int, string> dictionnaireCorrespondanceColonneCodeZoneLibreListe, string paysAppli)
        {
            // Unlike the general path, this set also includes ZoneLibreListeLibelle, which updates
            // a value rather than adding one.
            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreNumerique || columnDest.TypeChamp == TypeChampEnum.ZoneLibreAlphanumerique || columnDest.TypeChamp == TypeChampEnum.ZoneLibreDate || columnDest.TypeChamp == TypeChampEnum.ZoneLibreListe || columnDest.TypeChamp == TypeChampEnum.ZoneLibreListeLibelle)
            {
                // Apporteur zones are always looked up in the supplier dictionary, whatever
                // typeTiers is. typeTiers is only passed on to the helpers.
                Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre = importTiersDonneesAnnexes.DicoZoneLibreFournParCode;
                ValeurZoneLibreTiers valeurZoneLibreTiers = new ValeurZoneLibreTiers();

                // There is no default branch. Every type admitted by the if above has its own
                // case, so the value is always handed to one helper.
                switch (columnDest.TypeChamp)
                {
                    case TypeChampEnum.ZoneLibreAlphanumerique:
                        {
                            TraiterImportZoneLibreAlphanumeriqueApporteur(dictionnaireZoneLibre, columnDest, valeurZoneLibreTiers, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
                            break;
                        }
                    case TypeChampEnum.ZoneLibreNumerique:
                        {
                            TraiterImportZoneLibreNumeriqueApporteur(importTiersDonneesAnnexes, columnDest, valeurAModifier, typeTiers, dictionnaireZoneLibre, valeurZoneLibreTiers);
                            break;
                        }
                    case TypeChampEnum.ZoneLibreDate:
                        {
                            TraiterImportZonelibreDateApporteur(importTiersDonneesAnnexes, columnDest, valeurAModifier, typeTiers, dictionnaireZoneLibre, valeurZoneLibreTiers);
                            break;
                        }
                    case TypeChampEnum.ZoneLibreListe:
                        {
                            // The list handler records the zone number and the cell code in the
                            // caller's map, which the label case reads.
                            TraiterImportZoneLibreListeApporteur(importTiersDonneesAnnexes, columnDest, valeurAModifier, typeTiers, dictionnaireZoneLibre, valeurZoneLibreTiers, dictionnaireCorrespondanceColonneCodeZoneLibreListe);
                            break;
                        }
                    case TypeChampEnum.ZoneLibreListeLibelle:
                        {
                            // The label handler gets the number-to-code map, so it can only see
                            // codes recorded by list columns that were handled before it.
                            TraiterImportZoneLibreListeLibelleApporteur(columnDest, valeurAModifier, dictionnaireZoneLibre, dictionnaireCorrespondanceColonneCodeZoneLibreListe, valeurZoneLibreTiers);
                            break;
                        }
                }

                // valeurZoneLibreTiers is created non-null and never reassigned, so only the type
                // test matters here. A label column changes the Libelle of the value already added
                // for the same zone, and adds nothing when no such value exists.
                if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreListeLibelle && valeurZoneLibreTiers != null)
                {
                    // The first value already on the tier with the same ZoneLibreId is the one
                    // updated.
                    ValeurZoneLibreTiers valeurZoneLibre = tiers.ListeValeursZonesLibresTiers.ValeursZonesLibres.FirstOrDefault(v=>v.ZoneLibreId.IsEqual(valeurZoneLibreTiers.ZoneLibreId));
                    if (valeurZoneLibre != null)
                    {
                        valeurZoneLibre.Libelle = valeurZoneLibreTiers.Libelle;
                    }
                }
                else
                {
                    // Every other free-zone type adds the value even if its helper left it
                    // unfilled. For example, a list column whose zone number is 0 adds an empty
                    // value.
                    tiers.ListeValeursZonesLibresTiers.ValeursZonesLibres.Add(valeurZoneLibreTiers);
                }
                
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.AdresseFacturation)
            {
                // Each billing-address column appends one CRLF-terminated line, so columns "A" and
                // "B" give "A\r\nB\r\n". A null starting label concatenates as empty.
                tiers.Adresse.LibelleAdresse = tiers.Adresse.LibelleAdresse + valeurAModifier + "\r\n";
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.AdresseLivraison)
            {
                // Delivery-address text goes to the tier's first delivery address rather than to
                // its main address.
                TraiterImportAdresseLivraisonApporteur(valeurAModifier, tiers, paysAppli);
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.FournisseurRemarques1)
            {
                // Supplier remark columns build Commentaire line by line in the same
                // CRLF-terminated way.
                tiers.Commentaire = tiers.Commentaire + valeurAModifier + "\r\n";
                return;
            }

            if (columnDest.TypeChamp == TypeChampEnum.RemarquesLivraison)
            {
                TraiterImportRemarquesLivraisonApporteur(valeurAModifier, tiers, paysAppli);
                return;
            }

            // Any other column type falls through to the shared email/phone handler.
            GererEmailTelephone(importTiersDonneesAnnexes, tiers, valeurAModifier, columnDest.TypeChamp);
        }

        /// <summary>
        /// Traiter import remarques livraison apporteur
        /// </summary>
        /// <param name="valeurAModifier">Valeur à modifier</param>
        /// <param name="tiers">Tiers</param>
        /// <param name="paysAppli">Pays de l'application.</param>
        private static void TraiterImportRemarquesLivraisonApporteur(string valeurAModifier, TiersAImporter tiers, string paysAppli)
        {
            // The delivery addresses are initialised first, then the first address in the list
            // receives the remark text.
            InitialiserAdresseLivraison((ClientFournisseurAImporter)tiers, paysAppli);
            var adressesLivraisons = ((ClientFournisseurAImporter)tiers).AdressesLivraisons;

            if (!adressesLivraisons.IsNullOrEmpty())
            {
                // The first delivery address is flagged as the default and takes the text.
                // Repeated remark columns accumulate as CRLF-terminated lines in its Remarques.
                AdresseLivraison adresseParDefaut = adressesLivraisons.FirstOrDefault();

                if (adresseParDefaut != null)
                {
                    adresseParDefaut.AdresseParDefaut = true;
                    adresseParDefaut.Remarques = adresseParDefaut.Remarques + valeurAModifier + "\r\n";
                }
            }
        }

        /// <summary>
        /// Traiter import adresse livraison apporteur
        /// </summary>
        /// <param name="valeurAModifier">Valeur à modifier</param>
        /// <param name="tiers">Tiers</param>
        /// <param name="paysAppli">Pays de l'application.</param>
        private static void TraiterImportAdresseLivraisonApporteur(string valeurAModifier, TiersAImporter tiers, string paysAppli)
        {
            // The same initialise-then-first-address sequence as the remark handler, but the text
            // goes into the address label.
            InitialiserAdresseLivraison((ClientFournisseurAImporter)tiers, paysAppli);
            var adressesLivraisons = ((ClientFournisseurAImporter)tiers).AdressesLivraisons;

            if (!adressesLivraisons.IsNullOrEmpty())
            {
                AdresseLivraison adresseParDefaut = adressesLivraisons.FirstOrDefault();

                if (adresseParDefaut != null)
                {
                    adresseParDefaut.AdresseParDefaut = true;
                    // Adresse on the delivery address is used without a null check. Each call
                    // appends one CRLF-terminated line to its label.
                    adresseParDefaut.Adresse.LibelleAdresse = adresseParDefaut.Adresse.LibelleAdresse + valeurAModifier + "\r\n";
                }
            }
        }

        /// <summary>
        /// Traiter import zone libre liste apporteur
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Import tiers données annexes</param>
        /// <param name="columnDest">Column dest</param>
        /// <param name="valeurAModifier">Valeur à modifier</param>
        /// <param name="typeTiers">Type tiers</param>
        /// <param name="dictionnaireZoneLibre">Dictionnaire zone libre</param>
        /// <param name="valeurZoneLibreTiers">Valeur zone libre tiers</param>
        /// <param name="dictionnaireCorrespondanceColonneCodeZoneLibreListe">Dictionnaire correspondance colonne code zone libre liste.</param>
        private static void TraiterImportZoneLibreListeApporteur(ImportTiersAnnexes importTiersDonneesAnnexes, ColumnDest columnDest, string valeurAModifier, TypeTiersEnum typeTiers, Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre, ValeurZoneLibreTiers valeurZoneLibreTiers, Dictionary<int, string> dictionnaireCorrespondanceColonneCodeZoneLibreListe)
        {
            // zoneLibre is a fresh placeholder. CreerZoneLibre receives it on the creation paths;
            // on the match paths only its TypeZoneLibre is set.
            TiersZoneLibre zoneLibre = new TiersZoneLibre();
            TiersZoneLibreListeValeur tiersZoneLibreListeValeurAInserer = null;

            // Only list-type definitions are candidates. The filter is lazy and is re-evaluated
            // each time it is enumerated below.
            var dicoFiltre = dictionnaireZoneLibre.Where(zl => zl.Value.TypeZoneLibre == TypeZoneLibreTiersEnum.Liste);
            // A number of 0 skips everything: no lookup, no creation and no map entry. The value
            // is still added to the tier by the caller.
            int numero = ExtraireNumeroZoneLibreApporteur(columnDest);

            if (numero != 0)
            {
                if (!dicoFiltre.IsNullOrEmpty())
                {
                    // The zone is matched by position rather than by name. For example, a column
                    // numbered 3 picks the list definition whose Ordre is 3.
                    var dicoFiltreOrdre = dicoFiltre.Where(zl=>zl.Value.Ordre==numero);
                    if (!dicoFiltreOrdre.IsNullOrEmpty())
                    {
                        KeyValuePair<string, TiersZoneLibre> zoneLibreDictionnaire = dicoFiltreOrdre.FirstOrDefault();
                        if (zoneLibreDictionnaire.Equals(new KeyValuePair<string, TiersZoneLibre>()))
                        {
                            CreerZoneLibre(zoneLibre, columnDest, valeurZoneLibreTiers, tiersZoneLibreListeValeurAInserer, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
                        }
                        else
                        {
                            // A matching definition exists, so the value is linked to its id
                            // before the code is resolved.
                            valeurZoneLibreTiers.ZoneLibreId = zoneLibreDictionnaire.Value.Id;

                            // The code is matched ignoring case, so "gold" finds code "GOLD". This
                            // differs from the general path, which matches code or label with case
                            // sensitivity.
                            var valeurzoneLibre = zoneLibreDictionnaire.Value.ValeurZoneLibre.Where(v => string.Equals(v.Code, valeurAModifier, StringComparison.OrdinalIgnoreCase));
                            if (!valeurzoneLibre.IsNullOrEmpty())
                            {
                                TiersZoneLibreListeValeur zoneLibreListeValeur = valeurzoneLibre.FirstOrDefault();

                                if (zoneLibreListeValeur != null)
                                {
                                    zoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                                    // An existing list value is reused, so no new value is created
                                    // for a known code.
                                    valeurZoneLibreTiers.ValeurListeId = zoneLibreListeValeur.Id;
                                    valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                                }
                                else
                                {
                                    AjouterValeurAZoneLibreListe(valeurAModifier, valeurZoneLibreTiers, zoneLibre, zoneLibreDictionnaire.Value);
                                }
                            }
                            else
                            {
                                // No code matched, so a new list value is created from the cell
                                // text and added to this definition.
                                AjouterValeurAZoneLibreListe(valeurAModifier, valeurZoneLibreTiers, zoneLibre, zoneLibreDictionnaire.Value);
                            }
                        }
                    }
                    else
                    {
                        // No list definition has this Ordre, so a new zone is created through
                        // CreerZoneLibre.
                        CreerZoneLibre(zoneLibre, columnDest, valeurZoneLibreTiers, tiersZoneLibreListeValeurAInserer, valeurAModifier, typeTiers, importTiersDonneesAnnexes);                        
                    }
                }
                else
                {
                    // There are no list-type definitions at all, so a new zone is created in the
                    // same way.
                    CreerZoneLibre(zoneLibre, columnDest, valeurZoneLibreTiers, tiersZoneLibreListeValeurAInserer, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
                }

                // Dictionary.Add throws ArgumentException when this number is already a key, so
                // each zone number can be recorded only once per map.
                dictionnaireCorrespondanceColonneCodeZoneLibreListe.Add(numero, valeurAModifier);
            }
        }

        /// <summary>
        /// Ajouter valeur à zone libre liste.
        /// </summary>
        /// <param name="valeurAModifier">Valeur à modifier.</param>
        /// <param name="valeurZoneLibreTiers">Valeur zone libre tiers.</param>
        /// <param name="tiersZoneLibre">Tiers zone libre.</param>
        /// <param name="zoneLibreDictionnaire">Zone libre dictionnaire.</param>
        private static void AjouterValeurAZoneLibreListe(string valeurAModifier, ValeurZoneLibreTiers valeurZoneLibreTiers, TiersZoneLibre tiersZoneLibre, TiersZoneLibre zoneLibreDictionnaire)
        {
            // A new list value gets a fresh Guid and uses the cell text as both its code and its
            // label. For example, "Gold" becomes Code "Gold" and Libelle "Gold".
            TiersZoneLibreListeValeur zoneLibreListeValeur = new TiersZoneLibreListeValeur();
            zoneLibreListeValeur.Id = Guid.NewGuid();
            zoneLibreListeValeur.Code = valeurAModifier;
            zoneLibreListeValeur.Libelle = valeurAModifier;
            zoneLibreListeValeur.TiersZoneLibreId = zoneLibreDictionnaire.Id;
            // The value is appended to the cached definition's list, so later cells with the same
            // text (compared ignoring case) find it instead of creating duplicates.
            zoneLibreDictionnaire.ValeurZoneLibre.Add(zoneLibreListeValeur);

            // The placeholder is marked as a list, matching the value's own type set below.
            tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
            valeurZoneLibreTiers.ValeurListeId = zoneLibreListeValeur.Id;
            valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
            // The value points to the new list entry and carries its label, which the caller's
            // label handling can later overwrite.
            valeurZoneLibreTiers.Libelle = zoneLibreListeValeur.Libelle;
        }
        #endregion
    }
}
