/*
 * Copies the imported column values of one record into a TiersAImporter, with one handler per
 * target field. Each handler takes the raw value, the import settings and the shared
 * ImportTiersAnnexes cache, and returns an empty BusinessResult. Problems are appended as text to
 * ErreurImport rather than returned. Reference data (families, titles, VAT situations, phone
 * types) is looked up in the annexes dictionaries, and a missing entry is created through the
 * Creer* helpers or added directly, so later rows reuse it. The postal code and phone handlers
 * read tiers.Adresse.Pays, so French padding only applies if the country was set earlier.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Parametres.Repartition;
using Lanlavik.CFGIP.General.Tiers;
using ApplicationResources = Lanlavik.ApplicationResources;
using System.Globalization;
using System.Text.RegularExpressions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Gamma.Parametres.Conversion;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Rules;
using Lanlavik.GC.Common.Gamma;
using Lanlavik.GC.GestionCom.Import.Parametres;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Produits;


namespace Lanlavik.GC.GestionCom.Import
{


    public static partial class ImportTiersRules
    {
        /// <summary>
        /// For each contact, marks as default the first phone of the fixed, mobile and fax types
        /// and the first email. A type missing from DicoTypeTelParCode is skipped, and default
        /// flags already set on other entries are not cleared.
        /// </summary>
        private static void TraiterTelFaxMailParDefautContact(ImportTiersAnnexes importTiersAnnexes)
        {
            foreach (var contactTiers in importTiersAnnexes.ListeContactsTiersGC)
            {
                if (contactTiers.Telephones.Any())
                {
                    TypeTelephone typeTel;
                    // typeTel is reused by all three lookups, and each TryGetValue overwrites it
                    // before it is read.
                    if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTel))
                    {
                        // Only the first phone of the matching type is flagged, even when a
                        // contact has several of that type.
                        Telephone tel = contactTiers.Telephones.FirstOrDefault(x => x.TypeTelephoneId.IsEqual(typeTel.Id));
                        if (tel != null)
                            tel.DefautFixe = true;
                    }
                    if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeTel))
                    {
                        Telephone tel = contactTiers.Telephones.FirstOrDefault(x => x.TypeTelephoneId.IsEqual(typeTel.Id));
                        if (tel != null)
                            tel.DefautMobile = true;
                    }
                    if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out typeTel))
                    {
                        Telephone tel = contactTiers.Telephones.FirstOrDefault(x => x.TypeTelephoneId.IsEqual(typeTel.Id));
                        if (tel != null)
                            tel.DefautFax = true;
                    }
                }
                if (contactTiers.Emails.Any())
                {
                    // The Any() check above guarantees FirstOrDefault returns an element here.
                    contactTiers.Emails.FirstOrDefault().Defaut = true;
                }

            }
        }


        /// <summary>
        /// Normalises a value bound for a code column by removing diacritics, trimming trailing
        /// whitespace and upper-casing with the invariant culture. Leading spaces are kept. Only
        /// the first branch, where DataType is Code, also checks the regex. A value that fails the
        /// check gets an error appended, but the normalised value is still returned.
        /// </summary>
        internal static string ControlerValeurAModifierTypeCodeEtFormater(ColumnDest columnDest, string valeurAModifier, TiersAImporter tiers)
        {
            if (String.Equals(columnDest.DataType, CommonCst.ImportTiers.Code, StringComparison.OrdinalIgnoreCase))
            {
                valeurAModifier = Common.StringHelperGc.NettoyerDiacritique(valeurAModifier);
                valeurAModifier = valeurAModifier.TrimEnd();
                valeurAModifier = valeurAModifier.ToUpper(CultureInfo.InvariantCulture);

                Regex regex = new Regex(CommonCst.REGEX_VALIDER_CODE_TIERS);
                // An empty value skips validation, so it produces no error.
                if (!string.IsNullOrEmpty(valeurAModifier) && !regex.IsMatch(valeurAModifier))
                    tiers.ErreurImport += String.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("Common.Import.ErreursImport.CaracteresNonAutorises"), columnDest.Name) + Environment.NewLine;
            }
            else if (String.Equals(columnDest.DataType, ApplicationResources.Instance.GetString("GestionCom.Import.Produits.SaisieAssistantImportProduitsForm.Chaine"), StringComparison.OrdinalIgnoreCase) && String.Equals(columnDest.Name, CommonCst.ImportTiers.Code, StringComparison.OrdinalIgnoreCase))
            {
                valeurAModifier = Common.StringHelperGc.NettoyerDiacritique(valeurAModifier);
                valeurAModifier = valeurAModifier.TrimEnd();
                valeurAModifier = valeurAModifier.ToUpper(CultureInfo.InvariantCulture);
            }
            return valeurAModifier;
        }

        /// <summary>
        /// Returns true only for the alpha-3 country, alpha-2 country and None field types; every
        /// other TypeChamp returns false.
        /// </summary>
        private static bool EstTypeChampPourTraitementBase(ColumnDest columnDest)
        {
            if (columnDest.TypeChamp == TypeChampEnum.CodePaysAlpha3 ||
                columnDest.TypeChamp == TypeChampEnum.CodePaysAlpha2 ||
                columnDest.TypeChamp == TypeChampEnum.None)
                return true;
            return false;
        }


        #region Traitement import Tiers

        /// <summary>
        /// Truncates the code to TailleCodeTiers before storing it. For example, with a size of 6,
        /// "ABCDEFGH" becomes "ABCDEF". A shorter value is stored as is.
        /// </summary>
        internal static BusinessResult TraiterImportCode(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            if (valeurAModifier.Length > infosImport.TailleCodeTiers)
                valeurAModifier = valeurAModifier.Substring(0, infosImport.TailleCodeTiers);
            tiers.Code = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        /// A value longer than CODE_INTERNE_TAILLE only appends an error and leaves FamilleTiersId
        /// unchanged. Otherwise an existing family is looked up by code, and if none is found a new
        /// one is created through CreerFamilleTiers.
        /// </summary>
        private static BusinessResult TraiterImportFamille(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                tiers.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.FamilleNonCreee", valeurAModifier) + "\r\n";
            }
            else
            {
                FamilleTiers famTiers;
                if (importTiersAnnexes.DicoFamilleTiersParCode.TryGetValue(valeurAModifier, out famTiers))
                    tiers.FamilleTiersId = famTiers.Id;
                else
                    tiers.FamilleTiersId = CreerFamilleTiers(valeurAModifier, importTiersAnnexes);
            }
            return new BusinessResult();
        }

        /// <summary>
        /// "E" maps to PersonnePhysique and "S" maps to Entreprise, ignoring case. Any other value,
        /// including an empty one, sets Inconnu and overwrites any earlier type.
        /// </summary>
        private static BusinessResult TraiterImportTypeTiers(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            if (string.Equals(valeurAModifier, "E", StringComparison.OrdinalIgnoreCase))
            {
                tiers.TypeDenomination = TypeDenomination.PersonnePhysique;
            }
            else if (string.Equals(valeurAModifier, "S", StringComparison.OrdinalIgnoreCase))
            {
                tiers.TypeDenomination = TypeDenomination.Entreprise;
            }
            else
            {
                tiers.TypeDenomination = TypeDenomination.Inconnu;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Resolves the title from its code, creating it if it does not exist. The same id is
        /// written to both the person and the company descriptions, so it holds whichever
        /// denomination type the record ends up with.
        /// </summary>
        private static BusinessResult TraiterImportTitre(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            Guid titreId;
            Titre titre;

            if ((titre = DonnerTitreExistant(valeurAModifier, importTiersAnnexes)) != null)
            {
                titreId = titre.Id;
            }
            else
            {
                titreId = CreerTitre(valeurAModifier, importTiersAnnexes);
            }

            tiers.PersonnePhysique.Description.Titre = titreId;
            tiers.Entreprise.Description.Titre = titreId;
            return new BusinessResult();
        }

        private static BusinessResult TraiterImportTitreLib(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // FirstOrDefault on Guid yields Guid.Empty when no label matches in the current
            // culture ignoring case, and the IsNullOrEmpty test below relies on that.
            Guid idTitre = importTiersAnnexes.DicoTitresParCode.Values.Where(titres => string.Equals(titres.Libelle, valeurAModifier, StringComparison.CurrentCultureIgnoreCase)).Select(titres => titres.Id).FirstOrDefault();

            // A missing title is created only when the person has no title yet. A title already
            // set, for example by the code column or by splitting it from the name, is kept
            // untouched.
            if (idTitre.IsNullOrEmpty())
            {
                if (!tiers.PersonnePhysique.Description.Titre.HasValue)
                {
                    idTitre = CreerTitre(valeurAModifier, importTiersAnnexes);
                }
            }
            if (!idTitre.IsNullOrEmpty())
            {
                tiers.PersonnePhysique.Description.Titre = idTitre;
                tiers.Entreprise.Description.Titre = idTitre;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Optionally splits a title and a first name out of the name column, then writes the rest
        /// to all four name fields. For example, with both options on, "MR Jean Dupont" (MR a known
        /// title code, Jean in ListePrenom) sets the title, Prenom "Jean" and the name "Dupont".
        /// </summary>
        private static BusinessResult TraiterImportNom(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            if (infosImport.SeparerTitre)
            {
                var tableau = valeurAModifier.Split(' ');
                Titre titre;
                // The first word is upper-cased in the current culture, so the lookup only matches
                // title codes stored in that form, unless the dictionary's comparer ignores case.
                if (tableau.Any() && importTiersAnnexes.DicoTitresParCode.TryGetValue(tableau.First().ToUpper(CultureInfo.CurrentCulture), out titre))
                {
                    tiers.PersonnePhysique.Description.Titre = titre.Id;
                    tiers.Entreprise.Description.Titre = titre.Id;
                    // Removing only the title word leaves the separating space at the front. That
                    // space is trimmed only when SeparerNomPrenom is on.
                    valeurAModifier = valeurAModifier.Substring(tableau.First().Length);
                }
            }
            if (infosImport.SeparerNomPrenom)
            {
                valeurAModifier = valeurAModifier.TrimStart();
                var tableau = valeurAModifier.Split(' ');
                List<string> prenom = new List<string>();
                List<string> nom = new List<string>();
                foreach (var champs in tableau)
                {
                    // Both sides are upper-cased and compared with IgnoreNonSpace, so accents are
                    // ignored; "Helene" matches "Hélène".
                    if (!importTiersAnnexes.ListePrenom.Where(prenom1 => string.Compare(champs.ToUpper(CultureInfo.CurrentCulture), prenom1.ToUpper(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, CompareOptions.IgnoreNonSpace) == 0).IsNullOrEmpty())
                    {
                        prenom.Add(champs);
                    }
                    else
                    {
                        nom.Add(champs);
                    }
                }
                // When every word is a known first name, the last one becomes the name. For
                // example, "Jean Pierre" gives Prenom "Jean" and the name "Pierre".
                if (!nom.Any() && prenom.Any())
                {
                    nom.Add(prenom.Last());
                    prenom.RemoveAt(prenom.Count - 1);
                }
                // When no first name is found, the prénom fields are left alone and the trimmed
                // text is used as the name.
                if (prenom.Count > 0)
                {
                    tiers.PersonnePhysique.Prenom = String.Join(" ", prenom);
                    tiers.Entreprise.Description.Prenom = String.Join(" ", prenom);
                    valeurAModifier = String.Join(" ", nom);
                }
            }
            tiers.PersonnePhysique.NomNaissance = valeurAModifier;
            tiers.Entreprise.Description.Denomination = valeurAModifier;
            tiers.Entreprise.Description.Nom = valeurAModifier;
            tiers.PersonnePhysique.Description.NomUsage = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        /// Overwrites both prénom fields. If TraiterImportNom also split out a first name,
        /// whichever handler runs last wins.
        /// </summary>
        private static BusinessResult TraiterImportPrenom(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            tiers.PersonnePhysique.Prenom = valeurAModifier;
            tiers.Entreprise.Description.Prenom = valeurAModifier;
            return new BusinessResult();
        }

        private static BusinessResult TraiterImportPays(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // An unknown country leaves Adresse.Pays unchanged. The error text is appended without
            // a trailing newline, unlike the family error.
            Pays pays = DonnerPays(valeurAModifier, importTiersAnnexes.ListePays);
            if (pays != null)
                tiers.Adresse.Pays = pays.Id;
            else
                tiers.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.PaysInexistant", valeurAModifier);
            return new BusinessResult();
        }

        /// <summary>
        /// Resolves a country from an alpha-3 code when the value is longer than 2 characters, and
        /// otherwise from Id. Both comparisons ignore case. If that fails, it compares against the
        /// label while ignoring case, accents and symbols. For example, "France" fails the alpha-3
        /// test and is then matched by label. Returns null when nothing matches.
        /// </summary>
        internal static Pays DonnerPays(string valeurAModifier, List<Pays> pays)
        {
            Pays paysInfo;
            if (valeurAModifier.Length > 2)//on recherche le pays par code alpha3
            {
                paysInfo = pays.Where(p => String.Equals(p.IdAlpha3, valeurAModifier, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
            else//on recherche le pays par code alpha2 : id
            {
                paysInfo = pays.Where(p => String.Equals(p.Id, valeurAModifier, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
            if (paysInfo == null)//si on ne trouve pas par le code on prend par le libellé
            {
                paysInfo = pays.Where(p => String.Compare(p.Libelle, valeurAModifier, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreSymbols) == 0).FirstOrDefault();
                // When the value equals the localised Great Britain label, the country with Id
                // "GB" replaces whatever the label search found.
                if (String.Compare(ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.GrandeBretagne"), valeurAModifier, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreSymbols) == 0)
                {
                    paysInfo = pays.Where(p => String.Equals(p.Id, "GB", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                }
            }
            return paysInfo;
        }
        private static BusinessResult TraiterImportAdresse(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            tiers.Adresse.LibelleAdresse = valeurAModifier;
            return new BusinessResult();

        }

        private static BusinessResult TraiterImportAdresseComplement(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            tiers.Adresse.Complement = valeurAModifier;
            return new BusinessResult();
        }

        private static BusinessResult TraiterImportCodePostal(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // For France, a code shorter than 5 characters gets a single leading "0". So "1000"
            // becomes "01000", but "750" only becomes "0750". This depends on the country being
            // assigned before this handler runs, and uses an ordinal comparison against the
            // upper-cased constant.
            if (String.Equals(tiers.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(CultureInfo.CurrentCulture)) && valeurAModifier.Length < 5)
                valeurAModifier = "0" + valeurAModifier;
            tiers.Adresse.CodePostal = valeurAModifier;
            return new BusinessResult();

        }
        private static BusinessResult TraiterImportCommune(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            tiers.Adresse.Commune = valeurAModifier;
            return new BusinessResult();
        }
        /// <summary>
        /// Returns an empty result and writes nothing to the record.
        /// </summary>
        private static BusinessResult TraiterImportNrInsee(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            return new BusinessResult();
        }

        /// <summary>
        /// Same resolution as TraiterImportPays, but writes the taxation country of the client or
        /// supplier billing data. An unknown value only appends an error.
        /// </summary>
        private static BusinessResult TraiterImportPaysTaxation(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersAnnexes, string paysAppli)
        {
            Pays pays = DonnerPays(valeurAModifier, importTiersAnnexes.ListePays);
            if (pays != null)
                clientFournisseur.InformationsFacturation.PaysTaxationId = pays.Id;
            else
                clientFournisseur.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.PaysInexistant", valeurAModifier);
            return new BusinessResult();
        }

        /// <summary>
        /// A known code is stored as is, and an unknown non-empty code is created through
        /// CreerSituationTVA. An empty value leaves SituationTVA unchanged.
        /// </summary>
        private static BusinessResult TraiterImportSituationTva(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersAnnexes, string paysAppli)
        {

            Divers.SituationTVA situationTva;
            if (importTiersAnnexes.DicoSituationTVAParCode.TryGetValue(valeurAModifier, out situationTva))
            {
                clientFournisseur.InformationsFacturation.SituationTVA = situationTva.Code;
            }
            else if (!string.IsNullOrEmpty(valeurAModifier))
            {
                clientFournisseur.InformationsFacturation.SituationTVA = CreerSituationTVA(valeurAModifier, importTiersAnnexes);
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Appends a new fixed-line phone on every call, with no check for duplicates. If the type
        /// is not in the cache yet, a TypeTelephone whose Libelle is the Fixe constant is created
        /// and added to the cache.
        /// </summary>
        private static BusinessResult TraiterImportTelFixe(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            Telephone tel = new Telephone();
            TypeTelephone typeTel;
            if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTel))
            {
                tel.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                tel = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Libelle = CommonCst.ImportTiers.Fixe;
                typeTel.Id = Guid.NewGuid();
                tel.TypeTelephoneId = typeTel.Id;
                // The key is the same constant used by TryGetValue, so later calls and
                // TraiterTelFaxMailParDefautContact find this type. Add cannot collide here
                // because the lookup just failed.
                importTiersAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            tel.Id = Guid.NewGuid();
            // The number is filtered to the allowed digits and padded for France. The French test
            // reads tiers.Adresse.Pays as it stands at this point.
            tel.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, String.Equals(tiers.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(CultureInfo.CurrentCulture)));
            tiers.Telephones.Add(tel);
            return new BusinessResult();
        }
        /// <summary>
        /// Same flow as TraiterImportTelFixe, but keyed on the Mobile constant, so it creates or
        /// reuses the mobile phone type.
        /// </summary>
        private static BusinessResult TraiterImportTelPortable(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            Telephone tel = new Telephone();
            TypeTelephone typeTel;
            if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeTel))
            {
                tel.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                tel = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Id = Guid.NewGuid();
                tel.TypeTelephoneId = typeTel.Id;
                typeTel.Libelle = CommonCst.ImportTiers.Mobile;
                importTiersAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            tel.Id = Guid.NewGuid();
            tel.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, String.Equals(tiers.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(CultureInfo.CurrentCulture)));
            tiers.Telephones.Add(tel);
            return new BusinessResult();
        }
        /// <summary>
        /// Same flow as TraiterImportTelFixe, but keyed on the Fax constant, so it creates or
        /// reuses the fax type.
        /// </summary>
        private static BusinessResult TraiterImportFax(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            Telephone tel = new Telephone();
            TypeTelephone typeTel;
            if (importTiersAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out typeTel))
            {
                tel.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                tel = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Id = Guid.NewGuid();
                tel.TypeTelephoneId = typeTel.Id;
                typeTel.Libelle = CommonCst.ImportTiers.Fax;
                importTiersAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            tel.Id = Guid.NewGuid();
            tel.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, String.Equals(tiers.Adresse.Pays, CommonCst.Pays.Francais.ToUpper(CultureInfo.CurrentCulture)));
            tiers.Telephones.Add(tel);
            return new BusinessResult();
        }

        /// <summary>
        /// Keeps only the characters found in caractereAutorises, in their original order. For
        /// France, a result shorter than 10 characters gets one leading "0". For example, with
        /// digits allowed, "6 12 34 56 78" becomes "612345678", then "0612345678". "+33 6 12 34 56
        /// 78" keeps 11 digits and is not padded. An empty value becomes "0" for France.
        /// </summary>
        private static string RemplacerCaractereANePasUtiliserTelFax(string valeurAModifier, string caractereAutorises, bool paysFr)
        {
            String numeroTelFax = String.Empty;
            foreach (var carac in valeurAModifier)
            {
                if (caractereAutorises.Contains(carac))
                    numeroTelFax += carac.ToString();
            }
            if (paysFr && numeroTelFax.Length < 10)
                numeroTelFax = "0" + numeroTelFax;
            return numeroTelFax;
        }

        /// <summary>
        /// The first email added to the record becomes the default and is also copied to both
        /// Coordonnees.Email fields. Later emails are only appended to the list.
        /// </summary>
        private static BusinessResult TraiterImportEmail(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            Email mail = new Email();
            mail.Adresse = valeurAModifier;
            mail.Id = Guid.NewGuid();
            if (!tiers.Emails.Any())
            {
                mail.Defaut = true;
                tiers.Coordonnees.Email = valeurAModifier;
                tiers.PersonnePhysique.Coordonnees.Email = valeurAModifier;
            }
            tiers.Emails.Add(mail);
            return new BusinessResult();
        }

        private static BusinessResult TraiterImportCedex(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // Only the person description's address receives the Cedex; tiers.Adresse is not
            // touched.
            tiers.PersonnePhysique.Description.Adresse.Cedex = valeurAModifier;
            return new BusinessResult();

        }

        private static BusinessResult TraiterImportBoitePostale(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // Like the Cedex, the post-office box is written only to the person description's
            // address.
            tiers.PersonnePhysique.Description.Adresse.BoitePostale = valeurAModifier;
            return new BusinessResult();

        }

        private static BusinessResult TraiterImportSiteInternet(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            tiers.Coordonnees.SiteWeb = valeurAModifier;
            return new BusinessResult();

        }
        /// <summary>
        /// This handler can only clear visibility. CODE_NON or "0" (ignoring case) sets it to
        /// false, and any other value leaves Visibilite as it was rather than setting it to true.
        /// </summary>
        private static BusinessResult TraiterImportVisibilite(TiersAImporter tiers, string valeurAModifier,
            ImportDonneesManager infosImport, ImportTiersAnnexes importTiersAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            if (string.Equals(valeurAModifier, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase) || string.Equals(valeurAModifier, "0", StringComparison.OrdinalIgnoreCase))
            {
                tiers.Visibilite = false;
            }
            return new BusinessResult();

        }
        #endregion



    }
}
