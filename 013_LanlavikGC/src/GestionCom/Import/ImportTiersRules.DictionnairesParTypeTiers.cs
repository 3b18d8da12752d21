/*
 * Registers, for each kind of third party, which handler processes each import column, routes
 * type-specific columns to the apporteur or general handler, and marks the default phone, fax and
 * email of an imported third party and of its delivery addresses. The three Alimenter methods each
 * fill a dictionary supplied by the caller and keyed by column code, so the import can look up a
 * column's code and invoke the matching delegate. The delegate signatures differ by kind:
 * apporteur handlers also receive an ImportDonneesManager, and client handlers receive an
 * IFournisseurDonneesImportTiers. TraiterChampsSpecifiqueParTypeTiers picks its branch from the
 * tiers type. TraiterTelFaxEmailParDefaut resolves phone types through
 * ImportTiersAnnexes.DicoTypeTelParCode, flags the first matching entry of each type, then runs
 * the contact and delivery-address variants.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Catalogue;
using Lanlavik.GC.Common.Connexion;
using Lanlavik.GC.Common.General;
using Lanlavik.GC.Common.GestionTableVariables;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Import.Entities;
using Lanlavik.GC.CRM.Business.Utils;
using Lanlavik.GC.CRM.General;
using Lanlavik.GC.ComptaMat.Business;
using Lanlavik.GC.ComptaMat.Entities.Family;
using Lanlavik.GC.ComptaMat.Gamma;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Gift;
using Lanlavik.GC.GINCP;
using Lanlavik.GC.Import.Rules;
using Lanlavik.GC.Tool;
using Lanlavik.GC.TwinnConsign.Business;
using Lanlavik.Data;
using Lanlavik.Data.BusinessRules;
using Lanlavik.Tool;
using Lanlavik.Tool.Correspondance;
using Lanlavik.Tool.String.Csv;
using Lanlavik.Tool.Zip;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Web;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Classe métier permettant l'import des Tiers (ONLY CLIENT et/ou FOURNISSEUR)
    /// ReW52952 et ReW52982
    /// </summary>
    public static partial class ImportTiersRules
    {
        #region "Méthodes privées"
        #region "InfosClientFournisseur"
        /// <summary>
        /// Fills the client/supplier table. Dictionary.Add throws ArgumentException on a duplicate
        /// key, so the dictionary passed in must not already hold any of these codes, and two
        /// ImportTiers constants sharing the same value would also fail here. Each handler takes
        /// the client/supplier being built, a string, the import annexes and a second string, and
        /// returns a BusinessResult.
        /// </summary>
        private static void AlimenterDictionnaireClientFournisseur(Dictionary<string, Func<ClientFournisseurAImporter, string, ImportTiersAnnexes, string, BusinessResult>> dicoClientFournisseur)
        {
            dicoClientFournisseur.Add(CommonCst.ImportTiers.DateCreation, TraiterImportDateCreation);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.ProfilCommercial, TraiterImportProfilCommercial);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.AccepteContactCommerciaux, TraiterImportAccepteContactCommerciaux);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.MoyenContactPreferentiel, TraiterImportMoyenContactPreferentiel);
            #region "Entreprise vin / TVA"
            // StatutAccise and each individual status flag column (AucunStatut,
            // EntrepositaireAgree and the others) are registered under separate codes, so each one
            // reaches its own handler.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.NrAccisesDeclarant, TraiterImportNrAccisesDeclarant);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.NrAccisesEntrepot, TraiterImportNrAccisesEntrepot);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.NrCVI, TraiterImportNrCVI);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.StatutAccise, TraiterImportStatutAccise);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.AucunStatut, TraiterImportAucunStatut);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.EntrepositaireAgree, TraiterImportEntrepositaireAgree);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.OperateurEnregistre, TraiterImportOperateurEnregistre);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.OperateurNonEnregistre, TraiterImportOperateurNonEnregistre);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.DebitantBoisson, TraiterImportDebitantBoisson);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.SousmisADsaExo, TraiterImportSousmisADsaExo);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.NrUT, TraiterImportNrUT);
            #endregion
            // The standard, centralising and primeur centralising account columns are separate
            // codes with distinct handlers.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.CompteComptable, TraiterImportCompteComptable);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.CompteCentralisateur, TraiterImportCompteCentralisateur);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.CompteCentralisateurPrimeur, TraiterImportCompteCentralisateurPrimeur);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.GLNLivraison, TraiterImportGLNLivraison);
            #region "Depollution"
            // Grouping settings for delivery notes, orders and reservations are three independent
            // columns, one handler each.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RegroupementBonLivraison, TraiterImportRegroupementBonLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RegroupementCommande, TraiterImportRegroupementCommande);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RegroupementReservation, TraiterImportRegroupementReservation);
            #endregion
            dicoClientFournisseur.Add(CommonCst.ImportTiers.PaysTaxation, TraiterImportPaysTaxation);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.SituationTva, TraiterImportSituationTva);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.Facturation, TraiterImportFacturation);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.CategorieTarifaire, TraiterImportCategorieTarifaire);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RistournePied, TraiterImportRistournePied);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RemiseLigne, TraiterImportRemiseLigne);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.DelaisReglement, TraiterImportDelaisReglement);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.ModeReglement, TraiterImportModeReglement);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.EncoursAutorise, TraiterImportEncoursAutorise);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.Representant, TraiterImportRepresentant);
            // The representative and the depot each come with a second "Nom" column that has its
            // own handler, registered next to the base column.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.RepresentantNom, TraiterImportRepresentantNom);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.Taux, TraiterImportTaux);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.Depot, TraiterImportDepot);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.DepotNom, TraiterImportDepotNom);

            //Champs SIRET pour la Translation
            dicoClientFournisseur.Add(CommonCst.ImportTiers.EntrepriseNrSiret, TraiterImportEntrepriseNrSiret);

            //Adresses principales de Livraison, de Depart et aussi Facturation
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTitre, TraiterImportTitreLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTitreLib, TraiterImportTitreLivraisonLib);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonNom, TraiterImportNomLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonPrenom, TraiterImportPrenomLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonAdresse, TraiterImportAdresseLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonAdresseComplement, TraiterImportAdresseComplementLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonCodePostal, TraiterImportCodePostalLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonCommune, TraiterImportCommuneLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonPays, TraiterImportPaysLivraison);
            // One method is registered under all three email column codes. The delegate is
            // identical for each, so any difference between Email, Email2 and Email3 has to come
            // from the arguments the handler receives.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonEmail, TraiterEmailLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonEmail2, TraiterEmailLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonEmail3, TraiterEmailLivraison);
            // The three fax columns share one handler, following the same pattern as the emails.
            // The fixed and mobile phone columns below do the same.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonFax, TraiterImportFaxLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonFax2, TraiterImportFaxLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonFax3, TraiterImportFaxLivraison);
            // LivraisonGLN goes to TraiterImportAdresseGLNLivraison, a different handler from the
            // one registered earlier for the GLNLivraison column.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonGLN, TraiterImportAdresseGLNLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelFixe, TraiterImportTelFixeLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelFixe2, TraiterImportTelFixeLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelFixe3, TraiterImportTelFixeLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelPortable, TraiterImportTelPortableLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelPortable2, TraiterImportTelPortableLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTelPortable3, TraiterImportTelPortableLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonNrInsee, TraiterImportNrInseeLivraison);
            // These handlers drop the TraiterImport prefix but keep the same delegate signature,
            // which Add requires.
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTypeFacturation, TraiterTypeFacturation);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonJoursSemaine, TraiterJourSemaineLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonRemarques, TraiterRemarquesLivraison);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.LivraisonTransporteur, TraiterLivraisonTransporteur);
            dicoClientFournisseur.Add(CommonCst.ImportTiers.Nridentification, TraiterImportNridentification);
        }
        #endregion

        #region "InfosClient"

        /// <summary>
        /// Fills the client-only table. These handlers receive an IFournisseurDonneesImportTiers
        /// where the client/supplier handlers receive ImportTiersAnnexes, so they must be stored in
        /// a dictionary typed for that signature.
        /// </summary>
        private static void AlimenterDictionnaireClient(Dictionary<string, Func<ClientAImporter, string, IFournisseurDonneesImportTiers, string, BusinessResult>> dicoClient)
        {
            dicoClient.Add(CommonCst.ImportTiers.Parrain, TraiterImportParrain);
            dicoClient.Add(CommonCst.ImportTiers.ComiteEntrepriseCode, TraiterImportComiteEntreprise);
            dicoClient.Add(CommonCst.ImportTiers.GLNFacturation, TraiterImportGLNFacturation);
            dicoClient.Add(CommonCst.ImportTiers.GLNCommande, TraiterImportGLNCommande);
            dicoClient.Add(CommonCst.ImportTiers.Dematerialisation, TraiterImportDematerialisation);

        }
        #endregion

        #region "InfosApporteur"

        /// <summary>
        /// Fills the apporteur table. Each handler gets an ImportDonneesManager in addition to the
        /// annexes and the two strings, and the same duplicate-key rule as the other tables
        /// applies.
        /// </summary>
        private static void AlimenterDictionnaireApporteur(Dictionary<string, Func<FournisseurAImporter, string, ImportDonneesManager, ImportTiersAnnexes, string, BusinessResult>> dicoApporteur)
        {
            dicoApporteur.Add(CommonCst.ImportTiers.LibelleFamille, TraiterImportLibelleFamille);
            dicoApporteur.Add(CommonCst.ImportTiers.TypeFacturationFamille, TraiterImportTypeFacturationFamille);
            dicoApporteur.Add(CommonCst.ImportTiers.AutreIdentifiant, TraiterImportAutreIdentifiant);
            dicoApporteur.Add(CommonCst.ImportTiers.NomTransporteur, TraiterImportNomTransporteur);
            dicoApporteur.Add(CommonCst.ImportTiers.LibelleModeReglement, TraiterImportLibelleModeReglement);
            dicoApporteur.Add(CommonCst.ImportTiers.LibelleDelaiReglement, TraiterImportLibelleDelaiReglement);
            dicoApporteur.Add(CommonCst.ImportTiers.Inutilisable, TraiterImportInutilisable);
            dicoApporteur.Add(CommonCst.ImportTiers.Autoliquidation, TraiterImportAutoliquidation);
            // The CIF/NIF number and the Spanish identifier type are two separate columns, each
            // processed by its own handler.
            dicoApporteur.Add(CommonCst.ImportTiers.NumeroIdentificationCifNif, TraiterImportNumeroIdentificationCifNif);
            dicoApporteur.Add(CommonCst.ImportTiers.TypeIdentifiantEspagne, TraiterImportTypeIdentifiantEspagne);
            dicoApporteur.Add(CommonCst.ImportTiers.NumeroInterprofession, TraiterImportNumeroInterprofession);
        }
        #endregion

        #region "Champs spécifique par type tiers"
        /// <summary>
        /// Méthode pour traiter les champs selon le type de tiers
        /// </summary>
        private static void TraiterChampsSpecifiqueParTypeTiers(ImportTiersAnnexes importTiersDonneesAnnexes, ColumnDest columnDest, string valeurAModifier, TiersAImporter tiers, TypeTiersEnum typeTiers, Dictionary<int, string> dictionnaireCorrespondanceColonneCodeZoneLibreListe, string paysAppli)
        {
            // Only apporteurs receive the free-zone list mapping and the application country.
            // Every other type goes to the general handler, which does not take those two
            // arguments.
            if (typeTiers == TypeTiersEnum.Apporteur)
            {
                TraiterChampsSpecifiqueApporteur(importTiersDonneesAnnexes, columnDest, valeurAModifier, tiers, typeTiers, dictionnaireCorrespondanceColonneCodeZoneLibreListe, paysAppli);
            }
            else
            {
                TraiterChampsSpecifique(importTiersDonneesAnnexes, columnDest, valeurAModifier, tiers, typeTiers);
            }
        }

        /// <summary>
        /// Méthode privée permettant de définir le téléphone fixe, le mobile, le fax et l'email par défaut du tiers, de ses contacts et de ses adresses de livraison
        /// </summary>
        private static void TraiterTelFaxEmailParDefaut(ImportTiersAnnexes importTiersDonneesAnnexes, TiersAImporter tiers)
        {
            #region "Téléphones et Emails"
            // With no phones there is nothing to flag, so the three type lookups are skipped.
            if (tiers.Telephones.Any())
            {
                TypeTelephone typeTel;
                // Each phone kind is resolved by its code in DicoTypeTelParCode. If a code is
                // absent from that dictionary, that kind gets no default at all, even when
                // matching phones exist.
                if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTel))
                {
                    // Only the first phone whose TypeTelephoneId matches is flagged, and existing
                    // flags are never cleared. For example, with phones [mobile M1, fixed F1,
                    // fixed F2], F1 becomes DefautFixe, M1 becomes DefautMobile, and F2 keeps
                    // whatever flags it already had.
                    var telfixe = tiers.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                    if (telfixe != null)
                    {
                        telfixe.DefautFixe = true;
                    }
                }

                // typeTel is reused as the out variable, so every lookup overwrites the previous
                // type.
                if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeTel))
                {
                    var mob = tiers.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                    if (mob != null)
                    {
                        mob.DefautMobile = true;
                    }
                }

                // Same rule for fax: the first phone of the fax type in list order is flagged.
                if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out typeTel))
                {
                    var fax = tiers.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                    if (fax != null)
                    {
                        fax.DefautFax = true;
                    }
                }
            }
            if (tiers.Emails.Any())
            {
                // The Any check guarantees FirstOrDefault returns the first email in list order,
                // which becomes the default; later emails are not reset.
                tiers.Emails.FirstOrDefault().Defaut = true;
            }
            #endregion

            #region "Contacts"
            // The contact variant receives only the annexes, not the tiers, so it works on the
            // contacts held in ImportTiersDonneesAnnexes.
            TraiterTelFaxMailParDefautContact(importTiersDonneesAnnexes);
            #endregion
            #region "Livraison"
            // Only these three types have delivery addresses here. The cast assumes a tiers of
            // these types is a ClientFournisseurAImporter and would throw InvalidCastException
            // otherwise; every other type skips this step.
            if (tiers.TypeTiers == TypeTiersEnum.Cli || tiers.TypeTiers == TypeTiersEnum.Four || tiers.TypeTiers == TypeTiersEnum.Apporteur)
            {
                TraiterTelFaxMailParDefautLivraison(importTiersDonneesAnnexes, (ClientFournisseurAImporter)tiers);
            }
            #endregion
        }

        /// <summary>
        /// Applies the same first-match rule to each delivery address, and also copies the chosen
        /// number or email into the address's Coordonnees so those fields agree with the flagged
        /// entries.
        /// </summary>
        private static void TraiterTelFaxMailParDefautLivraison(ImportTiersAnnexes importTiersDonneesAnnexes, ClientFournisseurAImporter clientFournisseur)
        {
            // Addresses are processed independently; each one picks its defaults only from its own
            // phones and emails.
            foreach (Lanlavik.GC.GestionCom.Tiers.AdresseLivraison adresse in clientFournisseur.AdressesLivraisons)
            {
                #region "Téléphones et Emails"
                if (adresse.Telephones.Any())
                {
                    TypeTelephone typeTel;
                    // The phone types are looked up again for each address. A missing code leaves
                    // both the flag and the matching Coordonnees field untouched.
                    if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fixe, out typeTel))
                    {
                        var telfixe = adresse.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                        if (telfixe != null)
                        {
                            telfixe.DefautFixe = true;
                            // The flagged fixed number is copied into Coordonnees.TelephoneFixe.
                            // When no fixed phone exists, the field keeps its previous value
                            // instead of being cleared.
                            adresse.Coordonnees.TelephoneFixe = telfixe.Numero;

                        }
                    }

                    if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Mobile, out typeTel))
                    {
                        var mob = adresse.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                        if (mob != null)
                        {
                            mob.DefautMobile = true;
                            // Mobile follows the fixed-phone rule: the first mobile in list order
                            // becomes DefautMobile and fills TelephonePortable.
                            adresse.Coordonnees.TelephonePortable = mob.Numero;
                        }
                    }

                    if (importTiersDonneesAnnexes.DicoTypeTelParCode.TryGetValue(CommonCst.ImportTiers.Fax, out typeTel))
                    {
                        var fax = adresse.Telephones.FirstOrDefault(x => GuidHelper.IsEqual(x.TypeTelephoneId, typeTel.Id));
                        if (fax != null)
                        {
                            fax.DefautFax = true;
                            // Fax follows the same rule, filling TelephoneFax from the first phone
                            // of the fax type.
                            adresse.Coordonnees.TelephoneFax = fax.Numero;
                        }
                    }
                }
                // An address without emails keeps its existing Coordonnees.Email.
                if (adresse.Emails.Any())
                {
                    Lanlavik.GC.Common.Email email = adresse.Emails.FirstOrDefault();
                    email.Defaut = true;
                    // Coordonnees.Email takes the first email's Adresse, matching the entry just
                    // flagged as default.
                    adresse.Coordonnees.Email = email.Adresse;
                }
                #endregion
            }
        }
        #endregion

        #endregion
    }
}
