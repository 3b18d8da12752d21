/*
 * Turns one imported cell into data attached to a tiers being imported: free-zone values for the
 * apporteur columns, phones and emails, fair links and taxes. The shared state is the
 * ImportTiersAnnexes instance, whose dictionaries are both read and extended, so a zone, phone
 * type, fair or tax created for one row is found, not recreated, by later rows. The date, numeric
 * and alphanumeric handlers get the zone number from the column name with
 * ExtraireNumeroZoneLibreApporteur and match an existing zone of the same type by its Ordre, then
 * fill the ValeurZoneLibreTiers. When no zone matches, they hand off to CreerZoneLibre, which
 * builds and registers a new zone. The list handler only relabels a list value that already
 * exists.
 */
using Lanlavik.Data;
using Lanlavik.Diverses;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Import.DataAccess;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Import
{
    public static partial class ImportTiersRules
    {
        #region Méthodes Privées

        /// <summary>
        /// Méthode qui permet de traiter les zone libre liste apporteur
        /// </summary>
        /// <param name="columnDest"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="dictionnaireZoneLibre"></param>
        /// <param name="dictionnaireCorrespondanceColonneCodeZoneLibreListe"></param>
        /// <param name="valeurZoneLibreTiers"></param>
        private static void TraiterImportZoneLibreListeLibelleApporteur(ColumnDest columnDest, string valeurAModifier,
            Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre,
            Dictionary<int, string> dictionnaireCorrespondanceColonneCodeZoneLibreListe,
            ValeurZoneLibreTiers valeurZoneLibreTiers)
        {
            TiersZoneLibre tiersZoneLibre = new TiersZoneLibre();
            // A result of 0 means the column name yields no digit, and this method then ignores
            // the cell.
            int numeroChampsApporteur = ExtraireNumeroZoneLibreApporteur(columnDest);

            if (numeroChampsApporteur != 0)
            {
                // The correspondence dictionary maps a zone number to the code of the list value
                // to relabel; since dictionary keys are unique, this yields at most one pair.
                var lstCorrespondances = dictionnaireCorrespondanceColonneCodeZoneLibreListe.Where(c => c.Key == numeroChampsApporteur);

                if (!lstCorrespondances.IsNullOrEmpty())
                {
                    var codeColonne = lstCorrespondances.FirstOrDefault();

                    // FirstOrDefault returns the default pair (key 0, null value) when nothing
                    // matched; a real match has the non-zero key numeroChampsApporteur, so it
                    // never equals the default.
                    if (!Object.Equals(codeColonne, new KeyValuePair<int, string>()))
                    {
                        string code = codeColonne.Value;
                        // The target zone is the first list-type zone whose Ordre equals the
                        // number taken from the column; zones are matched by position, not by
                        // label or dictionary key.
                        var zoneLibreTiers = dictionnaireZoneLibre.Where(zl => zl.Value.TypeZoneLibre == TypeZoneLibreTiersEnum.Liste).Where(v => v.Value.Ordre == numeroChampsApporteur).FirstOrDefault();

                        // A found entry always has a non-null dictionary key, so comparing with
                        // the default pair (null key, null value) separates found from not found.
                        if (!Object.Equals(zoneLibreTiers, new KeyValuePair<string, TiersZoneLibre>()))
                        {
                            TiersZoneLibre tiersZoneLibreTrouve = zoneLibreTiers.Value;

                            // The code is compared ignoring case, so a correspondence code "ab"
                            // matches a stored value coded "AB". When no value of the zone has
                            // that code the cell is dropped: this path never creates a list value.
                            TiersZoneLibreListeValeur valeurZoneLibreListeRef = tiersZoneLibreTrouve.ValeurZoneLibre.
                                                                                   Where(v => String.Equals(v.Code, code, StringComparison.OrdinalIgnoreCase)).
                                                                                   FirstOrDefault();

                            if (valeurZoneLibreListeRef != null)
                            {
                                // When the imported text equals the current label apart from case,
                                // nothing is written, not even to valeurZoneLibreTiers. Only a
                                // real change renames the list value object held inside
                                // dictionnaireZoneLibre.
                                if (!String.Equals(valeurAModifier, valeurZoneLibreListeRef.Libelle, StringComparison.OrdinalIgnoreCase))
                                {
                                    valeurZoneLibreListeRef.Libelle = valeurAModifier;
                                    tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                                    Guid zoneLibreId = tiersZoneLibreTrouve.Id;
                                    // The tiers value points at the existing zone and list entry
                                    // by their ids and carries the new label.
                                    valeurZoneLibreTiers.ValeurListeId = valeurZoneLibreListeRef.Id;
                                    valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                                    valeurZoneLibreTiers.Libelle = valeurZoneLibreListeRef.Libelle;
                                    valeurZoneLibreTiers.ZoneLibreId = zoneLibreId;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de traiter les zones libres date apporteur
        /// </summary>
        /// <param name="importTiersDonneesAnnexes"></param>
        /// <param name="columnDest"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeTiers"></param>
        /// <param name="dictionnaireZoneLibre"></param>
        /// <param name="valeurZoneLibreTiers"></param>
        private static void TraiterImportZonelibreDateApporteur(ImportTiersAnnexes importTiersDonneesAnnexes,
            ColumnDest columnDest,
            string valeurAModifier,
            TypeTiersEnum typeTiers,
            Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre,
            ValeurZoneLibreTiers valeurZoneLibreTiers)
        {
            TiersZoneLibre tiersZoneLibre = new TiersZoneLibre();
            TiersZoneLibreListeValeur listeValeur = null;

            // Only date-type zones of the supplied dictionary are candidates; a numeric or text
            // zone with the same Ordre is not considered.
            var listeZLClients = dictionnaireZoneLibre.Where(zl => zl.Value.TypeZoneLibre == TypeZoneLibreTiersEnum.Date);

            if (listeZLClients != null)
            {
                int numeroChampsApporteur = ExtraireNumeroZoneLibreApporteur(columnDest);

                if (numeroChampsApporteur != 0)
                {
                    // Matching is on Ordre only: a column numbered 3 by
                    // ExtraireNumeroZoneLibreApporteur targets the date zone with Ordre 3,
                    // whatever its label.
                    var zoneLibreTiers = listeZLClients.FirstOrDefault(zl => zl.Value.Ordre == numeroChampsApporteur);

                    // No date zone has that Ordre. CreerZoneLibre builds one from the column and
                    // fills valeurZoneLibreTiers. It registers the zone in the client or supplier
                    // dictionary of importTiersDonneesAnnexes, chosen by typeTiers, and not
                    // necessarily in dictionnaireZoneLibre.
                    if (zoneLibreTiers.Equals(new KeyValuePair<string, TiersZoneLibre>()))
                    {
                        //Si la zone libre n'est pas présente on la crée                   
                        CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier,
                            typeTiers, importTiersDonneesAnnexes);
                    }
                    else
                    {
                        valeurZoneLibreTiers.ZoneLibreId = zoneLibreTiers.Value.Id;
                        tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Date;
                        DateTime valeurDate;

                        // TryParse reads the text with the current culture, and the result must
                        // also lie within the bounds SqlDateTime exposes, the range SQL Server's
                        // datetime type accepts. An unparsable or out-of-range date leaves
                        // ValeurDate unchanged, while the zone id and type are still set.
                        if (DateTime.TryParse(valeurAModifier, out valeurDate) && valeurDate.IsBetween(SqlDateTime.MinValue.Value, SqlDateTime.MaxValue.Value))
                        {
                            valeurZoneLibreTiers.ValeurDate = valeurDate;
                        }

                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Date;
                    }
                }
            }
            else
            {
                CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier, typeTiers,
                                importTiersDonneesAnnexes);
            }
        }

        /// <summary>
        /// Méthode qui permet de traiter les zones libres numériques apporteur
        /// </summary>
        /// <param name="importTiersDonneesAnnexes"></param>
        /// <param name="columnDest"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeTiers"></param>
        /// <param name="dictionnaireZoneLibre"></param>
        /// <param name="valeurZoneLibreTiers"></param>
        private static void TraiterImportZoneLibreNumeriqueApporteur(ImportTiersAnnexes importTiersDonneesAnnexes,
            ColumnDest columnDest,
            string valeurAModifier,
            TypeTiersEnum typeTiers,
            Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre,
            ValeurZoneLibreTiers valeurZoneLibreTiers)
        {
            TiersZoneLibre tiersZoneLibre = new TiersZoneLibre();
            TiersZoneLibreListeValeur listeValeur = null;

            // Numeric zones follow the date path step for step; only the type filter and the value
            // conversion differ.
            var listeZLClients = dictionnaireZoneLibre.Where(zl => zl.Value.TypeZoneLibre == TypeZoneLibreTiersEnum.Num);

            if (listeZLClients != null)
            {
                int numeroChampsApporteur = ExtraireNumeroZoneLibreApporteur(columnDest);

                if (numeroChampsApporteur != 0)
                {
                    // Same lookup as the date path, restricted to numeric zones: the first zone
                    // with a matching Ordre wins.
                    var zoneLibreTiers = listeZLClients.FirstOrDefault(zl => zl.Value.Ordre == numeroChampsApporteur);

                    if (zoneLibreTiers.Equals(new KeyValuePair<string, TiersZoneLibre>()))
                    {
                        //Si la zone libre n'est pas présente on la crée                   
                        CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier, typeTiers,
                                        importTiersDonneesAnnexes);
                    }
                    else
                    {
                        valeurZoneLibreTiers.ZoneLibreId = zoneLibreTiers.Value.Id;
                        tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Num;
                        // Uses the current culture, so "1,5" reads as 1.5 on a French system;
                        // unparsable or empty text leaves ValeurNumerique as it was.
                        decimal valeurNumerique;

                        if (Decimal.TryParse(valeurAModifier, NumberStyles.Number, CultureInfo.CurrentCulture, out valeurNumerique))
                        {
                            valeurZoneLibreTiers.ValeurNumerique = valeurNumerique;
                        }
                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Num;
                    }
                }
            }
            else
            {
                CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier, typeTiers,
                                importTiersDonneesAnnexes);
            }
        }

        /// <summary>
        /// Méthode qui permet de traiter les zones libres Alphanumérique apporteur
        /// </summary>
        /// <param name="dictionnaireZoneLibre"></param>
        /// <param name="columnDest"></param>
        /// <param name="valeurZoneLibreTiers"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeTiers"></param>
        /// <param name="importTiersDonneesAnnexes"></param>
        private static void TraiterImportZoneLibreAlphanumeriqueApporteur(Dictionary<string, TiersZoneLibre> dictionnaireZoneLibre
            , ColumnDest columnDest
            , ValeurZoneLibreTiers valeurZoneLibreTiers
            , string valeurAModifier
            , TypeTiersEnum typeTiers
            , ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            TiersZoneLibre tiersZoneLibre = new TiersZoneLibre();
            TiersZoneLibreListeValeur listeValeur = null;

            // Text zones use the same lookup as dates and numbers, restricted to alphanumeric
            // zones.
            var listeZLClients = dictionnaireZoneLibre.Where(zl => zl.Value.TypeZoneLibre == TypeZoneLibreTiersEnum.Alpha);

            if (listeZLClients != null)
            {
                int numeroChampsApporteur = ExtraireNumeroZoneLibreApporteur(columnDest);

                if (numeroChampsApporteur != 0)
                {
                    var zoneLibreTiers = listeZLClients.FirstOrDefault(zl => zl.Value.Ordre == numeroChampsApporteur);

                    if (zoneLibreTiers.Equals(new KeyValuePair<string, TiersZoneLibre>()))
                    {
                        //Si la zone libre n'est pas présente on la crée                   
                        CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
                    }
                    else
                    {
                        valeurZoneLibreTiers.ZoneLibreId = zoneLibreTiers.Value.Id;
                        tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                        // The cell is stored unconverted, with no trimming or length check here,
                        // so an empty string replaces any previous text.
                        valeurZoneLibreTiers.ValeurTexte = valeurAModifier;
                        valeurZoneLibreTiers.TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                    }
                }
            }
            else
            {
                CreerZoneLibre(tiersZoneLibre, columnDest, valeurZoneLibreTiers, listeValeur, valeurAModifier, typeTiers, importTiersDonneesAnnexes);
            }
        }

        /// <summary>
        /// Méthode qui permet de créer une zone libre
        /// </summary>
        /// <param name="tiersZoneLibre"></param>
        /// <param name="columnDest"></param>
        /// <param name="valeurZoneLibreTiers"></param>
        /// <param name="tiersZoneLibreListeValeur"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeTiers"></param>
        /// <param name="importTiersDonneesAnnexes"></param>
        private static void CreerZoneLibre(TiersZoneLibre tiersZoneLibre, ColumnDest columnDest, ValeurZoneLibreTiers valeurZoneLibreTiers, TiersZoneLibreListeValeur tiersZoneLibreListeValeur,
                                            string valeurAModifier, TypeTiersEnum typeTiers, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            tiersZoneLibre = new TiersZoneLibre();
            tiersZoneLibre.Id = Guid.NewGuid();
            // A new zone is named after the import column, and the tiers value is tied to it by id
            // and label before its type is known.
            tiersZoneLibre.Libelle = columnDest.Name;
            valeurZoneLibreTiers.ZoneLibreId = tiersZoneLibre.Id;
            valeurZoneLibreTiers.Libelle = columnDest.Name;
            Dictionary<string, TiersZoneLibre> dicoZoneLibre;

            // Client imports register the zone in the client dictionary; every other tiers type,
            // apporteur included, uses the supplier dictionary.
            if (typeTiers == TypeTiersEnum.Cli)
            {
                dicoZoneLibre = importTiersDonneesAnnexes.DicoZoneLibreClientParCode;
            }
            else
            {
                dicoZoneLibre = importTiersDonneesAnnexes.DicoZoneLibreFournParCode;
            }

            // At most one of the following four branches applies, chosen by the column's field
            // type. For any other field type the zone keeps the type a new TiersZoneLibre starts
            // with, and no value is written.
            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreNumerique)
            {
                tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Num;
                // Same culture rule as the numeric path: a bad number leaves ValeurNumerique as it
                // was.
                decimal valeurNumerique;

                if (Decimal.TryParse(valeurAModifier, NumberStyles.Number, CultureInfo.CurrentCulture, out valeurNumerique))
                {
                    valeurZoneLibreTiers.ValeurNumerique = valeurNumerique;
                }
            }

            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreDate)
            {
                tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Date;

                DateTime valeurDate;

                if (DateTime.TryParse(valeurAModifier, out valeurDate) && valeurDate.IsBetween(SqlDateTime.MinValue.Value, SqlDateTime.MaxValue.Value))
                {
                    valeurZoneLibreTiers.ValeurDate = valeurDate;
                }
            }

            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreAlphanumerique)
            {
                tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                valeurZoneLibreTiers.ValeurTexte = valeurAModifier;
            }

            // A list column creates the zone together with its first list value, whose code comes
            // from CreerZoneLibreListe applied to the zone's current values.
            if (columnDest.TypeChamp == TypeChampEnum.ZoneLibreListeLibelle)
            {
                tiersZoneLibre.TypeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                tiersZoneLibreListeValeur = CreerZoneLibreListe(valeurAModifier, tiersZoneLibre.Id, tiersZoneLibre.ValeurZoneLibre);
                tiersZoneLibre.ValeurZoneLibre.Add(tiersZoneLibreListeValeur);
                // TypeZoneLibreId receives the list value's TiersZoneLibreId, which is the new
                // zone's own id, and ValeurListeId selects the created value.
                valeurZoneLibreTiers.TypeZoneLibreId = tiersZoneLibreListeValeur.TiersZoneLibreId;
                valeurZoneLibreTiers.ValeurListeId = tiersZoneLibreListeValeur.Id;
            }

            tiersZoneLibre.TypeTiers = typeTiers;
            // The value's type is copied only after the branches, so it matches whatever type the
            // zone received.
            valeurZoneLibreTiers.TypeZoneLibre = tiersZoneLibre.TypeZoneLibre;

            // Ordre is computed among zones of the same type in the chosen dictionary, so each
            // type numbers its zones separately.
            var listeZL = dicoZoneLibre.Values.Where(z => z.TypeZoneLibre == tiersZoneLibre.TypeZoneLibre);

            //On calcule l'ordre max
            if (!listeZL.IsNullOrEmpty())
            {
                // For an apporteur, the column number is kept as Ordre when no zone of that type
                // uses it. Example: with existing Ordre 1, 2 and 4, a column numbered 3 gets 3,
                // while a column numbered 2 gets 4 + 1 = 5. A column number of 0 leaves Ordre as
                // the new object set it.
                if (typeTiers == TypeTiersEnum.Apporteur)
                {
                    int numeroChampsApporteur = ExtraireNumeroZoneLibreApporteur(columnDest);

                    if (numeroChampsApporteur != 0)
                    {
                        if (listeZL.FirstOrDefault(z => z.Ordre == numeroChampsApporteur) == null)
                        {
                            tiersZoneLibre.Ordre = numeroChampsApporteur;
                        }
                        else
                        {
                            tiersZoneLibre.Ordre = listeZL.Max(z => z.Ordre) + 1;
                        }
                    }
                }
                else
                {
                    tiersZoneLibre.Ordre = listeZL.Max(z => z.Ordre) + 1;
                }
            }
            else
            {
                // The first zone of a type gets Ordre 1, even for an apporteur column numbered 3.
                // The apporteur rule only runs when zones of that type already exist.
                tiersZoneLibre.Ordre = 1;
            }

            // Zones are keyed by label, which is the column name; Dictionary.Add throws
            // ArgumentException if a zone with that name is already registered.
            dicoZoneLibre.Add(tiersZoneLibre.Libelle, tiersZoneLibre);
        }

        /// <summary>
        /// Méthode qui permet d'extraire le numéro de zone libre de la chaine de caractères apporteur
        /// </summary>
        /// <param name="columnDest"></param>
        /// <returns></returns>
        private static int ExtraireNumeroZoneLibreApporteur(ColumnDest columnDest)
        {
            // Returns a single digit from 0 to 9, and callers also read 0 as no number.
            int numeroChampApporteur;

            if (columnDest.TypeChamp == TypeChampEnum.DepliageRubriqueLibre)
            {
                // For a DepliageRubriqueLibre column the digit is the eighth character (index 7),
                // and names of seven characters or fewer give 0. Example: a name whose eighth
                // character is "4" gives 4, and one with a letter there gives 0.
                if (columnDest.Name.Length > 7)
                {
                    // NumberStyles.None with the invariant culture accepts only a bare digit, so a
                    // sign or space at that position fails and yields 0.
                    if (!Int32.TryParse(columnDest.Name.Substring(7, 1), NumberStyles.None, CultureInfo.InvariantCulture, out numeroChampApporteur))
                    {
                        numeroChampApporteur = 0;
                    }
                }
                else
                {
                    numeroChampApporteur = 0;
                }
            }
            else
            {
                if (columnDest.Name.Length > 0)
                {
                    // Other columns take their last character: a name ending in "7" gives 7, a
                    // name ending in "12" gives 2, and a name ending in a letter gives 0.
                    if (!Int32.TryParse(columnDest.Name.Substring(columnDest.Name.Length - 1, 1), NumberStyles.None, CultureInfo.InvariantCulture, out numeroChampApporteur))
                    {
                        numeroChampApporteur = 0;
                    }
                }
                else
                {
                    numeroChampApporteur = 0;
                }
            }

            return numeroChampApporteur;
        }

        /// <summary>
        /// Méthode qui permet de traiter les emails et les téléphones
        /// </summary>
        /// <param name="tiers"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeChamps"></param>
        private static void GererEmailTelephone(ImportTiersAnnexes importTiersDonneesAnnexes, TiersAImporter tiers, string valeurAModifier, TypeChampEnum typeChamps)
        {
            // An empty label means the cell is not a phone and skips the phone block below; the
            // email case and any unlisted field type leave it empty.
            string libelleTypeTel = string.Empty;

            switch(typeChamps)
            {
                case TypeChampEnum.TelFixe:
                case TypeChampEnum.TelLivraison:
                    // Delivery phones share the fixed-line type and delivery faxes the fax type;
                    // only the destination list differs further down.
                    libelleTypeTel = CommonCst.ImportTiers.Fixe;
                    break;

                case TypeChampEnum.TelMobile:
                    libelleTypeTel = CommonCst.ImportTiers.Mobile;
                    break;

                case TypeChampEnum.Fax:
                case TypeChampEnum.FaxLivraison:
                    libelleTypeTel = CommonCst.ImportTiers.Fax;
                    break;

                // Each email cell adds a new Email with a fresh id; no check against existing
                // addresses is made here, so a repeated address is added again.
                case TypeChampEnum.Email:
                    Email email = new Email();
                    email.Adresse = valeurAModifier;
                    email.Id = Guid.NewGuid();
                    tiers.Emails.Add(email);
                    break;
            }

            if (!string.IsNullOrEmpty(libelleTypeTel))
            {
                Telephone tel = new Telephone();
                TypeTelephone typeTel;

                // Phone types are looked up by label in the shared annex dictionary; a missing
                // type is created once and registered, so later rows reuse the same id.
                if (!importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(libelleTypeTel, out typeTel))
                {
                    //Si le type de telephone n'existe pas, on le créé
                    tel = new Telephone();
                    typeTel = new TypeTelephone();
                    typeTel.Libelle = libelleTypeTel;
                    typeTel.Id = Guid.NewGuid();
                    tel.TypeTelephoneId = typeTel.Id;
                    importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
                }
                else
                {
                    tel.TypeTelephoneId = typeTel.Id;
                }

                tel.Id = Guid.NewGuid();

                // The number goes through RemplacerCaractereANePasUtiliserTelFax with the digit
                // character set. The last argument is true only when the tiers' country equals the
                // French country constant in upper case. The comparison is case-sensitive, so the
                // stored country must already be upper case to match.
                tel.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(tiers.Adresse.Pays,
                                                                    CommonCst.Pays.Francais.ToUpper(CultureInfo.CurrentCulture)));

                switch (typeChamps)
                {
                    case TypeChampEnum.TelFixe:
                    case TypeChampEnum.TelMobile:
                    case TypeChampEnum.Fax:
                        tiers.Telephones.Add(tel);
                        break;

                    case TypeChampEnum.TelLivraison:
                    case TypeChampEnum.FaxLivraison:
                        // Delivery phones and faxes go to the first delivery address. The cast
                        // requires tiers to be a FournisseurAImporter at run time; any other type
                        // throws InvalidCastException.
                        IEnumerable<AdresseLivraison> adressesLivraison = ((FournisseurAImporter)tiers).AdressesLivraisons;
                        // With no delivery address the number is dropped, though a phone type
                        // created above stays registered.
                        if (!adressesLivraison.IsNullOrEmpty())
                        {
                            AdresseLivraison premiereAdrLivr = adressesLivraison.FirstOrDefault();
                            if (premiereAdrLivr != null)
                            {
                                premiereAdrLivr.Telephones.Add(tel);
                            }
                        }                       
                        break;
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de créer une zone libre liste apporteur pour la mettre dans le dictionnaire des zones libres
        /// </summary>
        /// <param name="valeurAModifier"></param>
        /// <param name="tiersZoneLibreId"></param>
        /// <param name="listeValeur"></param>
        /// <returns></returns>
        private static TiersZoneLibreListeValeur CreerZoneLibreListe(string valeurAModifier, Guid tiersZoneLibreId, List<TiersZoneLibreListeValeur> listeValeur)
        {
            TiersZoneLibreListeValeur tiersZoneLibreListeValeur = new TiersZoneLibreListeValeur();

            // Values shorter than six characters become their own code. Longer values get a
            // numeric code one above the highest integer code already in listeValeur, and
            // non-numeric codes are ignored.
            if (valeurAModifier.Length < 6)
            {
                tiersZoneLibreListeValeur.Code = valeurAModifier;
            }
            else
            {
                int codeMax = 0;

                foreach (TiersZoneLibreListeValeur liste in listeValeur)
                {
                    int codeTest = 0;

                    // Example: existing codes "2", "7" and "AB" raise codeMax to 3, then 8, so the
                    // new code is "8". With no non-negative integer codes it stays 0.
                    if (int.TryParse(liste.Code, out codeTest) && codeTest >= codeMax)
                    {
                        codeMax = codeTest + 1;
                    }
                }

                tiersZoneLibreListeValeur.Code = codeMax.ToString(CultureInfo.CurrentCulture);
            }

            // The label always keeps the full imported text, whatever code was chosen.
            tiersZoneLibreListeValeur.Libelle = valeurAModifier;
            tiersZoneLibreListeValeur.Id = Guid.NewGuid();
            tiersZoneLibreListeValeur.TiersZoneLibreId = tiersZoneLibreId;
            return tiersZoneLibreListeValeur;
        }

        /// <summary>
        /// Méthode qui permet de créer une foire salon
        /// </summary>
        /// <param name="importTiersDonneesAnnexes"></param>
        /// <param name="clientFournisseur"></param>
        /// <param name="valeurAModifier"></param>
        private static void AlimenterCreerFoireSalon(ImportTiersAnnexes importTiersDonneesAnnexes, ClientFournisseurAImporter clientFournisseur, string valeurAModifier)
        {
            FoireSalon foireSalon;

            // Fairs are matched on the text upper-cased with the invariant culture, so "salon" and
            // "SALON" resolve to the same fair.
            if (importTiersDonneesAnnexes.DicoFoiresParCode.TryGetValue(valeurAModifier.ToUpper(CultureInfo.InvariantCulture), out foireSalon))
            {
                clientFournisseur.InformationsGRC.FoiresSalon.Add(foireSalon.Id);
            }
            else
            {
                foireSalon = new FoireSalon();
                // A new fair gets the upper-cased text as code, matching the lookup key, and the
                // original text as label. Registering it lets later rows find it instead of
                // creating a duplicate.
                foireSalon.Code = valeurAModifier.ToUpper(CultureInfo.InvariantCulture);
                foireSalon.Libelle = valeurAModifier;
                foireSalon.Id = Guid.NewGuid();
                clientFournisseur.InformationsGRC.FoiresSalon.Add(foireSalon.Id);
                importTiersDonneesAnnexes.DicoFoiresParCode.Add(foireSalon.Code, foireSalon);
            }
        }
        
        /// <summary>
        /// Alimente les taxes
        /// </summary>
        /// <param name="clientFournisseur"></param>
        /// <param name="valeurAModifier"></param>
        /// <param name="typeTiers"></param>
        private static void AlimenterCreerTaxe(ImportTiersAnnexes importTiersDonneesAnnexes, ClientFournisseurAImporter clientFournisseur, string valeurAModifier, TypeTiersEnum typeTiers)
        {
            Taxe taxe;

            // Taxes are looked up by the raw cell text; unlike fairs, no case folding or trimming
            // is done here.
            if (importTiersDonneesAnnexes.DicoTaxesParCode.TryGetValue(valeurAModifier, out taxe))
            {
                clientFournisseur.ListeTaxes.Add(taxe);
            }
            else
            {
                taxe = new Taxe();
                taxe.Code = valeurAModifier;
                taxe.Libelle = valeurAModifier;

                // Client taxes are sales taxes; supplier and every other tiers type, apporteur
                // included, get purchase taxes.
                if (typeTiers == TypeTiersEnum.Cli)
                {
                    taxe.TypeDocumentTaxe = TypeDocumentTaxeEnum.Vente;
                }
                else
                {
                    taxe.TypeDocumentTaxe = TypeDocumentTaxeEnum.Achat;
                }

                // New taxes are always percentage taxes, and no rate is set here.
                taxe.TypeTaxe = TypeTaxeEnum.Pourcentage;

                clientFournisseur.ListeTaxes.Add(taxe);
                
                // Registering under the code makes later cells with the same text reuse this Taxe
                // object rather than create another.
                importTiersDonneesAnnexes.DicoTaxesParCode.Add(taxe.Code, taxe);
            }
        }
        #endregion
    }
}
