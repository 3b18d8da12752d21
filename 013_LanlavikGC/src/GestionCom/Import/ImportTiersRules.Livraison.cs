/*
 * Fills the delivery address of a third party being imported, one file column at a time. It also
 * creates on the fly the lookup records those columns may name: titles, VAT situations,
 * third-party families, phone types, and a default mandate on the first bank account. Each Traiter
 * handler ignores a blank value, makes sure a delivery address exists through
 * InitialiserAdresseLivraison, writes into the first address of the list, flags it as the default
 * address and returns an empty BusinessResult. Records created here go into the shared
 * ImportTiersAnnexes dictionaries, so later rows find and reuse them instead of creating
 * duplicates. The phone and postal code handlers read the address country, so their result depends
 * on whether the country column was handled before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.General.UserSession;
using Lanlavik.CFGIP.General.ExternalEntities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Rules;
// Namespaces declared nowhere; declaring Lanlavik.GC.GestionCom.Data would hide Lanlavik.Data for "Data.X" names in 013:
// using Lanlavik.GC.GestionCom.Data;
using Lanlavik.GC.GestionCom.Divers;
// using Lanlavik.GC.GestionCom.Encours;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Rules.ModeleTiers;
using Lanlavik.CFGIP.General.Rules;
using Lanlavik.GC.GestionCom.Rules.Articles;
using Lanlavik.GC.GestionCom.Rules.Risques;
using Lanlavik.GC.GestionCom.Rules.Pointages;
using Lanlavik.CFGIP.General.Rules.ImportExport;
using Lanlavik.Data;
// using Lanlavik.GC.GestionCom.Data.AnalyseComparaison;
// using Lanlavik.GC.GestionCom.Data.Tiers;
using Lanlavik.GC.GestionCom.Transfert;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Data.Commun;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    public static partial class ImportTiersRules
    {
        /// <summary>
        /// Gives the first temporary bank account a single default mandate when it has bank
        /// accounts but no authorisation yet. A tiers with no temporary bank account is left
        /// unchanged, and only the first account is ever looked at.
        /// </summary>
        private static void InitialiserRUM(TiersAImporter tiers, IFournisseurDonneesImportTiers fournisseur)
        {
            if (!tiers.ListeCompteBancaireTemporaire.IsNullOrEmpty() && tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations.IsNullOrEmpty())
            {
                ReferenceUniqueMandat mandat = new ReferenceUniqueMandat();
                mandat.Id = Guid.NewGuid();
                mandat.Defaut = true;

                // With no provider the mandate is still created, only without a company id.
                if (fournisseur != null)
                    mandat.IdEntreprise = fournisseur.DonnerSocieteIdCourante();

                // The list is replaced rather than appended to: it was null or empty, so nothing
                // is lost.
                tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations = new List<ReferenceUniqueMandat>();
                tiers.ListeCompteBancaireTemporaire.FirstOrDefault().ListeAutorisations.Add(mandat);
            }
        }
        /// <summary>
        /// Creates the delivery address only when there is none yet, so every handler can call it
        /// before writing. Whichever column is handled first creates the address, and the later
        /// ones reuse it.
        /// </summary>
        private static void InitialiserAdresseLivraison(ClientFournisseurAImporter clientFournisseur, string paysAppli)
        {
            if (clientFournisseur.AdressesLivraisons.IsNullOrEmpty())
            {
                CreerAdresseLivraison(clientFournisseur, paysAppli);
            }
        }
        /// <summary>
        /// Creates a VAT situation whose code and label are both the file value, registers it, and
        /// returns its code rather than an id. Nothing here checks whether the code is already in
        /// the dictionary.
        /// </summary>
        private static string CreerSituationTVA(string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            Divers.SituationTVA situationTva = new Divers.SituationTVA();
            situationTva.Code = valeurAModifier;
            situationTva.Libelle = valeurAModifier;

            // Registering the situation lets later rows find it by code, and lets
            // CreerFamilleTiers pick a situation.
            importTiersDonneesAnnexes.DicoSituationTVAParCode.Add(situationTva.Code, situationTva);

            return situationTva.Code;
        }
        /// <summary>
        /// Creates a title from a file value and returns its new id. The label is the upper-cased
        /// value, while the code is a short unique form of it built by TraiterCodeTitre.
        /// </summary>
        private static Guid CreerTitre(string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            Titre titre = new Titre();
            titre.Id = Guid.NewGuid();
            // A counter of 0 means the plain value is tried first, without a numeric suffix.
            titre.Code = TraiterCodeTitre(valeurAModifier, importTiersDonneesAnnexes, 0);
            titre.LibelleListe = valeurAModifier.ToUpper();
            titre.Libelle = valeurAModifier.ToUpper();

            // The code is unique among the registered titles at this point, because
            // TraiterCodeTitre only returns a code that is not yet a key.
            importTiersDonneesAnnexes.DicoTitresParCode.Add(titre.Code, titre);

            return titre.Id;
        }
        /// <summary>
        /// The title that the file value names: by its code, else by the upper-cased label that
        /// CreerTitre gives, since the code it builds can differ from the value. Null if none.
        /// </summary>
        private static Titre DonnerTitreExistant(string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            Titre titre;
            // The label match uses string.Equals without options, so it is ordinal and
            // case-sensitive. A preloaded title whose label is not upper case is therefore not
            // found here. TraiterImportTitreLivraisonLib uses its own case-insensitive match
            // instead.
            return importTiersDonneesAnnexes.DicoTitresParCode.TryGetValue(valeurAModifier, out titre)
                ? titre
                : importTiersDonneesAnnexes.DicoTitresParCode.Values.FirstOrDefault(titres => string.Equals(titres.Libelle, valeurAModifier.ToUpper()));
        }
        /// <summary>
        /// Builds a title code that is not yet a key of DicoTitresParCode. It removes spaces,
        /// upper-cases and keeps at most 5 characters. On a clash it retries with the first 4
        /// characters plus a counter. Example: "Madame" gives "MADAM"; if that is taken, "MADA1",
        /// then "MADA2", and so on.
        /// </summary>
        private static string TraiterCodeTitre(string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, int incrementation)
        {
            string codeTitre = valeurAModifier.Replace(" ", string.Empty).ToUpper();
            // "Mon Sieur" gives "MONSIEUR" here, which is cut to "MONSI".
            if (codeTitre.Length > 5)
            {
                codeTitre = codeTitre.Substring(0, 5).ToUpper();
            }

            // On a retry at most 4 characters are kept, so a one-digit counter still fits in 5.
            // From 10 on the suffix has two digits, and the code grows to 6 characters, for
            // example "MADA10".
            if (incrementation > 0)
            {
                if (codeTitre.Length > 4)
                {
                    codeTitre = codeTitre.Substring(0, 4);
                }

                codeTitre = codeTitre + incrementation.ToString();
            }

            // When the code is taken, the counter's last digit is dropped before the retry so that
            // the next suffix replaces it. Example: "MADA1" is taken, "MADA" is passed on with
            // counter 2, and the retry gives "MADA2". The recursion ends at the first free code.
            if (importTiersDonneesAnnexes.DicoTitresParCode.TryGetValue(codeTitre, out Titre titreDejaOuvert))
            {
                if (incrementation > 0)
                {
                    codeTitre = codeTitre.Substring(0, codeTitre.Length - 1);
                }

                incrementation += 1;
                return TraiterCodeTitre(codeTitre, importTiersDonneesAnnexes, incrementation);
            }

            return codeTitre;
        }
        /// <summary>
        /// Creates a third-party family from a file value, used for both clients and suppliers,
        /// with fixed account radicals and accounts, annual billing and no document grouping. It
        /// registers the family under the raw value and returns its new id.
        /// </summary>
        private static Guid CreerFamilleTiers(string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            FamilleTiers famille = new FamilleTiers();
            famille.Id = Guid.NewGuid();
            famille.Code = valeurAModifier;
            famille.Libelle = valeurAModifier;
            famille.FamilleClient = true;
            famille.FamilleFournisseur = true;
            famille.RadicalCpteClient = "411";
            famille.CompteClient = "41100000";
            famille.RadicalCpteFournisseur = "401";
            famille.CompteFournisseur = "40100000";
            famille.EnvoiAutoEmail = false;
            famille.Visibilite = true;
            // The family gets the VAT situation code of whichever entry the dictionary enumerates
            // first. When no situation is loaded, SituationTVAId keeps whatever the new object
            // starts with.
            if (importTiersDonneesAnnexes.DicoSituationTVAParCode.Any())
            {
                famille.SituationTVAId = importTiersDonneesAnnexes.DicoSituationTVAParCode.FirstOrDefault().Key;
            }

            famille.TypeFacturation = TiersCst.TypeFacturationEnum.Annuel;
            famille.TypeRegroupementBL = CommonCst.TypeRegroupementTransfertDocuments.Aucun;
            famille.TypeRegroupementCM = CommonCst.TypeRegroupementTransfertDocuments.Aucun;
            famille.TypeRegroupementRS = CommonCst.TypeRegroupementTransfertDocuments.Aucun;

            // One document form is added for each value of the enum, each printed once, so the new
            // family has a complete set of forms.
            foreach (TiersCst.TypeFormeDocumentEnum typeDoc in Enum.GetValues(typeof(TiersCst.TypeFormeDocumentEnum)))
            {
                FormeDocumentTiers formeDocument = new FormeDocumentTiers();
                formeDocument.TypeFormeDocument = typeDoc;
                formeDocument.NbExemplaires = 1;
                famille.FormesDocuments.Add(formeDocument);
            }

            // The key is the value as read from the file, not a normalised code. A later lookup
            // with the same text finds this family.
            importTiersDonneesAnnexes.DicoFamilleTiersParCode.Add(valeurAModifier, famille);

            return famille.Id;
        }
        /// <summary>
        /// Appends a blank delivery address to the client or supplier. It is not flagged as a
        /// billing address, it carries the application country and fresh ids, and the handlers then
        /// fill its fields.
        /// </summary>
        private static void CreerAdresseLivraison(ClientFournisseurAImporter clientFournisseur, string paysAppli)
        {
            AdresseLivraison adresseLivraison = new AdresseLivraison()
            {
                EstAdresseFacturation = false,
                Adresse = new Adresse()
                {
                    Id = Guid.NewGuid(),
                    Pays = paysAppli
                },
                Coordonnees = new Coordonnees()
                {
                    Id = Guid.NewGuid(),
                },
            };
            clientFournisseur.AdressesLivraisons.Add(adresseLivraison);
            // Creating the address also sets the multi-address mode to AdresseFacturation.
            clientFournisseur.LivrerAAdresseFact = Lanlavik.GC.GestionCom.Tiers.GestionMultiAdressesEnum.AdresseFacturation;
        }
        /// <summary>
        /// Puts the title named by the value (code or label) on the first delivery address,
        /// creating the title when none matches. Any title already set by an earlier column is
        /// overwritten.
        /// </summary>
        private static BusinessResult TraiterImportTitreLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            // The address must exist before the title is looked up, because its id is written onto
            // that address below.
            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            Guid idTitre;
            // The lookup by code and label runs before anything is created, so that a title
            // already opened by an earlier row is reused.
            Titre titreDejaOuvert = DonnerTitreExistant(valeurAModifier, importTiersDonneesAnnexes);
            if (titreDejaOuvert != null)
            {
                idTitre = titreDejaOuvert.Id;
            }
            else
            {
                idTitre = CreerTitre(valeurAModifier, importTiersDonneesAnnexes);
            }
            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                // Setting TitreId here makes TraiterImportTitreLivraisonLib skip the address if
                // its column is handled later.
                adresseLivraison.TitreId = idTitre;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Sets the delivery address title from a label, but only when no title is set yet. If the
        /// title column was handled first, this column has no effect.
        /// </summary>
        private static BusinessResult TraiterImportTitreLivraisonLib(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                if (!adresseLivraison.TitreId.HasValue)
                {
                    // This match ignores case under the current culture. So "madame" finds a title
                    // labelled "MADAME" created by CreerTitre. With no match, FirstOrDefault on
                    // Guid yields the empty Guid.
                    Guid idTitreParLib = importTiersDonneesAnnexes.DicoTitresParCode.Values.Where(titres => string.Equals(titres.Libelle, valeurAModifier, StringComparison.CurrentCultureIgnoreCase)).Select(titres => titres.Id).FirstOrDefault();
                    //Si on n'a pas trouvé de titre avec le même libellé que la valeur, on le créé dans la table
                    if (idTitreParLib.IsNullOrEmpty())
                    {
                        // The value becomes both the label and the source of a new code.
                        idTitreParLib = CreerTitre(valeurAModifier, importTiersDonneesAnnexes);
                    }

                    adresseLivraison.TitreId = idTitreParLib;
                    adresseLivraison.AdresseParDefaut = true;
                }
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Adds the value as an email of the first delivery address and also stores it as the
        /// address contact email. Each call appends one more Email entry, while Coordonnees.Email
        /// keeps only the last value.
        /// </summary>
        private static BusinessResult TraiterEmailLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            Email email = new Email();
            email.Id = Guid.NewGuid();
            email.Adresse = valeurAModifier;

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                // Coordonnees is set by CreerAdresseLivraison, so it is present on an address
                // created here.
                adresseLivraison.Coordonnees.Email = valeurAModifier;
                adresseLivraison.Emails.Add(email);
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Adds a fax number to the first delivery address, typed with the fax phone type. The
        /// number is stored exactly as given, unlike the mobile and fixed handlers, which clean it.
        /// </summary>
        private static BusinessResult TraiterImportFaxLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            Telephone telephone = new Telephone();
            // The phone type is looked up under the fax constant. When it is missing, a type is
            // created and registered under that same text, so the next row finds it instead of
            // creating another one.
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out TypeTelephone typeTel))
            {
                telephone.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                telephone = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Libelle = CommonCst.ImportTiers.Fax;
                typeTel.Id = Guid.NewGuid();
                telephone.TypeTelephoneId = typeTel.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            telephone.Id = Guid.NewGuid();
            // The id and the number are set after either branch, because the else branch starts
            // again from a new Telephone.
            telephone.Numero = valeurAModifier;

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.Telephones.Add(telephone);
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Adds a mobile number to the first delivery address, typed with the mobile phone type,
        /// which is created and registered under its constant when missing.
        /// </summary>
        private static BusinessResult TraiterImportTelPortableLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            Telephone telephone = new Telephone();
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out TypeTelephone typeTel))
            {
                telephone.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                telephone = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Libelle = CommonCst.ImportTiers.Mobile;
                typeTel.Id = Guid.NewGuid();
                telephone.TypeTelephoneId = typeTel.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            telephone.Id = Guid.NewGuid();

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                // The number is cleaned against the digit characters, with a flag that is true
                // only when the address country equals the upper-cased French constant. The
                // country is read at this moment, so a country column handled later does not
                // change how this number was cleaned.
                telephone.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(adresseLivraison.Adresse.Pays, CommonCst.Pays.Francais.ToUpper()));
                adresseLivraison.Telephones.Add(telephone);
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Same steps as the mobile handler, with the fixed phone type; the number is cleaned with
        /// the same country-dependent flag.
        /// </summary>
        private static BusinessResult TraiterImportTelFixeLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            Telephone telephone = new Telephone();
            if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out TypeTelephone typeTel))
            {
                telephone.TypeTelephoneId = typeTel.Id;
            }
            else
            {
                telephone = new Telephone();
                typeTel = new TypeTelephone();
                typeTel.Libelle = CommonCst.ImportTiers.Fixe;
                typeTel.Id = Guid.NewGuid();
                telephone.TypeTelephoneId = typeTel.Id;
                importTiersDonneesAnnexes.DicoTypeTelParCode.Add(typeTel.Libelle, typeTel);
            }
            telephone.Id = Guid.NewGuid();

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                telephone.Numero = RemplacerCaractereANePasUtiliserTelFax(valeurAModifier, CommonCst.CARACTERES_CHIFFRE, string.Equals(adresseLivraison.Adresse.Pays, CommonCst.Pays.Francais.ToUpper()));
                adresseLivraison.Telephones.Add(telephone);
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the GLN of the first delivery address, creating the address when
        /// needed.
        /// </summary>
        private static BusinessResult TraiterImportAdresseGLNLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.GLNLivraison = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value in NomNaissance of the first delivery address.
        /// </summary>
        private static BusinessResult TraiterImportNomLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.NomNaissance = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the first name of the first delivery address.
        /// </summary>
        private static BusinessResult TraiterImportPrenomLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.Prenom = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Sets the country of the first delivery address from a country name or code found through
        /// DonnerPays. An unknown country adds a message to the tiers import error and leaves the
        /// address as it was. A blank value resets an existing address to the application country,
        /// but never creates one.
        /// </summary>
        private static BusinessResult TraiterImportPaysLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();

            if (!string.IsNullOrWhiteSpace(valeurAModifier))
            {
                // The address is created only when the value is not blank, so a blank country
                // column alone adds no delivery address.
                if (adresseLivraison == null)
                //Si aucune adresse de livraison n'a encore été créée on créé une nouvelle adresse de livraison pour alimenter les informations la concernant
                {
                    InitialiserAdresseLivraison(clientFournisseur, paysAppli);
                    adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
                }

                // The country's id is stored, not the file text. The phone and postal code
                // handlers compare that stored value with the French constant.
                var monPays = DonnerPays(valeurAModifier, importTiersDonneesAnnexes.ListePays);
                // When the country is not found, the cast in the error branch requires the object
                // to be a TiersAImporter, otherwise it throws InvalidCastException. The import of
                // the row goes on, and the error is only accumulated.
                if (monPays != null)
                {
                    //C'est l'ID du pays qui est référencé et non le libellé
                    adresseLivraison.Adresse.Pays = monPays.Id;
                    adresseLivraison.AdresseParDefaut = true;
                }
                else
                {
                    ((TiersAImporter)clientFournisseur).ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.PaysInexistant", valeurAModifier);
                }
            }
            else if (adresseLivraison != null)
            {
                // A blank value gives back the application country that CreerAdresseLivraison also
                // uses, undoing an earlier country set on this address.
                adresseLivraison.Adresse.Pays = paysAppli;
                adresseLivraison.AdresseParDefaut = true;
            }


            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the street label of the first delivery address. Blank values,
        /// including a lone line break, are ignored.
        /// </summary>
        private static BusinessResult TraiterImportAdresseLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            //les adresses du fichier peuvent contenir des retours à la ligne on les enlève pour pavoir les insérer dans la chaîne
            //dans les lignes la couleur n'est pas récupérée par on est obligé de comparer avec une chaîne
            if (!(string.Equals(valeurAModifier, "\r\n", StringComparison.CurrentCultureIgnoreCase)) && !string.IsNullOrWhiteSpace(valeurAModifier))
            {
                InitialiserAdresseLivraison(clientFournisseur, paysAppli);

                //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
                AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
                if (adresseLivraison != null)
                {
                    // The whole value is stored as given, in one field.
                    adresseLivraison.Adresse.LibelleAdresse = valeurAModifier;
                    adresseLivraison.AdresseParDefaut = true;
                }
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the address complement of the first delivery address, with the same
        /// filtering of blank values.
        /// </summary>
        private static BusinessResult TraiterImportAdresseComplementLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            //les adresses du fichier peuvent contenir des retours à la ligne on les enlève pour pouvoir les insérer dans la chaîne
            //dans les lignes la couleur n'est pas récupérée par on est obligé de comparer avec une chaîne
            if (!(string.Equals(valeurAModifier, "\r\n", StringComparison.CurrentCultureIgnoreCase)) && !string.IsNullOrWhiteSpace(valeurAModifier))
            {
                InitialiserAdresseLivraison(clientFournisseur, paysAppli);

                //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
                AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
                if (adresseLivraison != null)
                {
                    adresseLivraison.Adresse.Complement = valeurAModifier;
                    adresseLivraison.AdresseParDefaut = true;
                }
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Stores the postal code of the first delivery address. For a French address, a single
        /// leading zero is added to codes shorter than 5 characters.
        /// </summary>
        private static BusinessResult TraiterImportCodePostalLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {

                //Le fichier d'import d'IsaACompta ne veut pas enregistrer le zéro de début pour les code postaux on l'ajoute
                if (string.Equals(adresseLivraison.Adresse.Pays, CommonCst.Pays.Francais.ToUpper()) && valeurAModifier.Length < 5)
                {
                    // Only one zero is added: "1000" becomes "01000", but "100" becomes "0100".
                    // The check uses the country set at this moment, so it depends on the country
                    // column being handled first or on the French constant being the application
                    // country.
                    valeurAModifier = "0" + valeurAModifier;
                }

                adresseLivraison.Adresse.CodePostal = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the town of the first delivery address.
        /// </summary>
        private static BusinessResult TraiterImportCommuneLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.Adresse.Commune = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the value as the INSEE town code of the first delivery address.
        /// </summary>
        private static BusinessResult TraiterImportNrInseeLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);

            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.Adresse.CodeInseeCommune = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Stores the raw value as the carriage billing type id of the first delivery address,
        /// without checking it against any list.
        /// </summary>
        private static BusinessResult TraiterTypeFacturation(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.TypeFacturationPortId = valeurAModifier;
                adresseLivraison.AdresseParDefaut = true;
            }
            return new BusinessResult();
        }
        /// <summary>
        /// Marks the first delivery address as default and passes the value on to
        /// AjouterJourSemaineLivraison.
        /// </summary>
        private static BusinessResult TraiterJourSemaineLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            if (string.IsNullOrWhiteSpace(valeurAModifier))
                return new BusinessResult();

            InitialiserAdresseLivraison(clientFournisseur, paysAppli);
            //Comme on importe une adresse de livraison, on alimente l'AdresseLivraison valable par défaut
            AdresseLivraison adresseLivraison = clientFournisseur.AdressesLivraisons.FirstOrDefault();
            if (adresseLivraison != null)
            {
                adresseLivraison.AdresseParDefaut = true;
                // The default flag is set before the call, so the address is flagged even if the
                // helper adds nothing for this value.
                AjouterJourSemaineLivraison(valeurAModifier, adresseLivraison);
            }
            return new BusinessResult();
        }
    }
}
