using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lanlavik.CFGIP.Common.Entities;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Classe contenant la règle métier pour le traitement de l'import des tiers
    /// </summary>
    public static partial class ImportTiersRules
    {
        /// <summary>
        /// Traite la valeur à modifier dans la facturation
        /// </summary>
        /// <param name="clientFournisseur">client fournisseur en cours du traitement</param>
        /// <param name="valeurAModifier">valeur à modifier</param>
        /// <param name="importTiersDonneesAnnexes">données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>resultat des traitements</returns>
        private static BusinessResult TraiterImportFacturation(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // An empty cell leaves the billing mode and TypeFacturationPresent untouched, so an
            // empty column never counts as an explicit choice.
            if (!string.IsNullOrEmpty(valeurAModifier))
            {
                clientFournisseur.TypeFacturationPresent = true;
                // Only "HT" (as defined in CommonCst) or "H", in any letter case, gives HT; every
                // other non-empty value, including typos, falls through to TTC.
                if (String.Equals(valeurAModifier, CommonCst.ImportTiers.HT, StringComparison.OrdinalIgnoreCase) || String.Equals(valeurAModifier, "H", StringComparison.OrdinalIgnoreCase))
                {
                    clientFournisseur.InformationsFacturation.TypeFacturation = TiersCst.TypeFacturationEnum.HT;
                }
                else
                {
                    clientFournisseur.InformationsFacturation.TypeFacturation = TiersCst.TypeFacturationEnum.TTC;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans la catégorie tarifaire des informations.
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer sur la catégorie tarifaire</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportCategorieTarifaire(
            ClientFournisseurAImporter clientFournisseur,
            string valeurAModifier,
            ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Codes longer than the internal code size are rejected with an error, and the field
            // keeps its earlier value; a null value would throw here, so the caller must pass a
            // non-null string.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.CategorieTarifaireNonCreee", valeurAModifier) + "\r\n";
            }
            else
            {
                CategorieTarifaire categorieTarifaire;
                // The lookup dictionary is keyed by the upper-cased code, so "abc" and "ABC"
                // resolve to the same category; the current culture drives the upper-casing.
                if (!importTiersDonneesAnnexes.DicoCategorieTarifaireParCode.TryGetValue(valeurAModifier.ToUpper(CultureInfo.CurrentCulture), out categorieTarifaire))
                {
                    // An unknown code creates the category on the fly and registers it in the
                    // shared dictionary, so later rows with the same code reuse it instead of
                    // creating a duplicate.
                    categorieTarifaire = new CategorieTarifaire();

                    categorieTarifaire.Code = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
                    // The label keeps the casing of the first row that introduced the code, while
                    // the code itself is upper-cased.
                    categorieTarifaire.Libelle = valeurAModifier;

                    importTiersDonneesAnnexes.DicoCategorieTarifaireParCode.Add(categorieTarifaire.Code, categorieTarifaire);
                }

                // The record stores the upper-cased code, not an object reference, so it always
                // matches the dictionary key.
                clientFournisseur.InformationsFacturation.CategorieTarifaire = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
            }

            return new BusinessResult();
        }
        /// <summary>
        /// Traite la valeur à modifier dans la ristourne pied des informations.
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer sur la remise pied</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportRistournePied(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            decimal remise;

            // Parsing follows the current culture, so under a French culture "12,5" gives 12.5
            // while "12.5" may fail or be read differently; an unparsable or empty cell leaves the
            // previous discount unchanged and records no error.
            if (decimal.TryParse(valeurAModifier, out remise))
            { clientFournisseur.InformationsFacturation.RemisePied = remise; }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans la remise ligne des informations.
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer sur la remise ligne</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportRemiseLigne(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            decimal remise;
            // Same culture-dependent parsing as the footer discount; a failed parse silently keeps
            // the previous line discount.
            if (decimal.TryParse(valeurAModifier, out remise))
            { clientFournisseur.InformationsFacturation.RemiseLigne = remise; }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans le délai règlement
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer dans le délai de règlement</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportDelaisReglement(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Same rule as the price category: codes longer than the internal code size are logged
            // as an error and not applied.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.DelaiReglementNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                DelaiReglement delaiReglement;
                // Lookup by upper-cased code, so payment terms are matched regardless of letter
                // case in the file.
                if (!importTiersDonneesAnnexes.DicoDelaisReglementParCode.TryGetValue(valeurAModifier.ToUpper(CultureInfo.CurrentCulture), out delaiReglement))
                {
                    // A missing payment term is created once and added to the shared dictionary,
                    // keeping one instance per code across the whole import.
                    delaiReglement = new DelaiReglement();

                    delaiReglement.Code = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
                    delaiReglement.Libelle = valeurAModifier;

                    importTiersDonneesAnnexes.DicoDelaisReglementParCode.Add(delaiReglement.Code, delaiReglement);
                }

                // The stored value is the upper-cased code, consistent with the dictionary key.
                clientFournisseur.InformationsFacturation.DelaiReglement = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans le mode de règlement
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer dans le mode de règlement</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportModeReglement(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Same length rule as the other reference codes; an over-long code produces an error
            // and nothing is assigned.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.ModeReglementNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                ModeReglement modeReglement;
                // Payment modes are matched on the upper-cased code, like payment terms and price
                // categories.
                if (!importTiersDonneesAnnexes.DicoModeReglementParCode.TryGetValue(valeurAModifier.ToUpper(CultureInfo.CurrentCulture), out modeReglement))
                {
                    // Unknown payment modes are created on the fly with the raw value as label and
                    // registered for the following rows.
                    modeReglement = new ModeReglement();

                    modeReglement.Code = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
                    modeReglement.Libelle = valeurAModifier;

                    importTiersDonneesAnnexes.DicoModeReglementParCode.Add(modeReglement.Code, modeReglement);
                }

                // The record keeps the code string, upper-cased, not the created object.
                clientFournisseur.InformationsFacturation.ModeReglement = valeurAModifier.ToUpper(CultureInfo.CurrentCulture);
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans l'encours autorisé
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client/fournisseur à modifier</param>
        /// <param name="valeurAModifier">valeur à appliquer dans l'encours autorisé</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportEncoursAutorise(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            decimal encouAutoRes;
            // The authorised outstanding amount is parsed with the current culture; an invalid
            // cell leaves the previous amount and adds no error.
            if (Decimal.TryParse(valeurAModifier, out encouAutoRes))
            { clientFournisseur.InformationsFacturation.EncoursAutorise = encouAutoRes; }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la valeur à modifier sur le code représentant
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de traitement</param>
        /// <param name="valeurAModifier">valeur à appliquer, il s'agit du code de représentant</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement importé</returns>
        private static BusinessResult TraiterImportRepresentant(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Representative codes are bounded by the third-party code size, not the internal code
            // size used for the other references.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_TIERS_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.RepresentantNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                Representant representant;
                // Unlike the billing references, this lookup uses the raw value, so codes
                // differing only by letter case map to different representatives.
                if (importTiersDonneesAnnexes.DicoRepresentantParCode.TryGetValue(valeurAModifier, out representant))
                {
                    // The existing representative's commission rate is copied onto the record; a
                    // rate column processed afterwards overrides it.
                    clientFournisseur.InformationsFacturation.RepresentantId = representant.Id;

                    // récupération du taux de la commission du représentant pour le mettre à jour sur le tier
                    clientFournisseur.InformationsFacturation.Taux = representant.ParamCommi.Taux;
                }
                else
                {
                    // informations sur le représentant
                    representant = new Representant();

                    // initialisation des valeurs par défaut du représentant
                    RepresentantRules.InitialiserRepresentant(representant);

                    // attribution du code représentant
                    representant.Code = valeurAModifier;

                    // The code doubles as the usage name until a representative-name column
                    // renames it.
                    representant.PersonnePhysique.Description.NomUsage = representant.Code;
                    // Links the description to its natural person so the two share the same
                    // identifier.
                    representant.PersonnePhysique.Description.PersonnePhysiqueId = representant.PersonnePhysique.Id;

                    // New representatives get fixed commission defaults: commission on sales,
                    // computed as a percentage of the amount including tax.
                    representant.ParamCommi.VersementCommissionId = TiersCst.VersementCommission.IdSurLesVentes;
                    representant.ParamCommi.BaseCalculCommissionId = TiersCst.BaseCalculCommission.IdPourcentageSurMontantTTC;
                    representant.TypeDenomination = TypeDenomination.PersonnePhysique;

                    // attribution du représentant pour le tier
                    importTiersDonneesAnnexes.DicoRepresentantParCode.Add(representant.Code, representant);
                    // For a newly created representative no commission rate is copied, so the
                    // record keeps whatever rate it already had unless a rate column sets it.
                    clientFournisseur.InformationsFacturation.RepresentantId = representant.Id;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la valeur à modifier sur le nom du représentant
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de traitement</param>
        /// <param name="valeurAModifier">valeur à appliquer, il s'agit du nom du représentant</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement importé</returns>
        private static BusinessResult TraiterImportRepresentantNom(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // An empty name changes nothing, so a blank cell never erases a representative's name.
            if (!string.IsNullOrEmpty(valeurAModifier))
            {
                // The representative is found through the record's RepresentantId, so the code
                // column must be processed before the name column, otherwise no match is found and
                // the name is ignored.
                var representantExistant = importTiersDonneesAnnexes.DicoRepresentantParCode.Values.Where(representant => object.Equals(representant.Id, clientFournisseur.InformationsFacturation.RepresentantId)).FirstOrDefault();
                if (representantExistant != null)
                {
                    // The name is written on the shared representative object, so it applies to
                    // every record that references the same representative; the last row processed
                    // wins.
                    representantExistant.PersonnePhysique.Description.NomUsage = valeurAModifier;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        ///Traitement de la valeur à modifier sur le taux représentant
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de traitement</param>
        /// <param name="valeurAModifier">valeur à appliquer, il s'agit du taux de représentant</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement importé</returns>
        private static BusinessResult TraiterImportTaux(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            decimal taux;
            // A rate parsed here replaces the rate copied from the representative; a failed parse
            // keeps it.
            if (decimal.TryParse(valeurAModifier, out taux))
            { clientFournisseur.InformationsFacturation.Taux = taux; }

            return new BusinessResult();
        }

        /// <summary>
        ///Traitement de la valeur à modifier sur les informations de type dépôt
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de traitement</param>
        /// <param name="valeurAModifier">valeur à appliquer, il s'agit du dépôt</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement importé</returns>
        private static BusinessResult TraiterImportDepot(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Depot codes are limited to the third-party code size; an over-long code is logged as
            // an error and not assigned.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_TIERS_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.DepotNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                Depot depot;
                // Depots are matched on the raw code, so lookup is sensitive to letter case.
                if (importTiersDonneesAnnexes.DicoDepotParCode.TryGetValue(valeurAModifier, out depot))
                {
                    clientFournisseur.InformationsFacturation.DepotId = depot.Id;
                }
                else
                {
                    // informations sur le depot
                    depot = new Depot();

                    // initialisation des valeurs par défaut du depot
                    DepotRules.Initialiser(depot);

                    // attribution du code du depot
                    depot.Code = valeurAModifier;
                    // The code serves as the default name until a depot-name column supplies one.
                    depot.Nom = depot.Code;
                    depot.Visibilite = true;
                    // A new identifier is assigned here so the depot can be referenced by DepotId
                    // and by its company link before it is saved.
                    depot.Id = Guid.NewGuid();
                    // New depots take the application's country for their address.
                    depot.Adresse.Pays = paysAppli;

                    var newDepotSociete = new DepotSociete();
                    newDepotSociete.DepotId = depot.Id;
                    // The new depot is attached to the company of the first depot-company link
                    // loaded beforehand.
                    var dpsoc = importTiersDonneesAnnexes.ListeDepotSociete.FirstOrDefault();
                    newDepotSociete.SocieteId = dpsoc.SocieteId;
                    depot.DepotsSocietes.Add(newDepotSociete);

                    // attribution du depot pour le tier
                    importTiersDonneesAnnexes.DicoDepotParCode.Add(depot.Code, depot);
                    // The record points to the depot through its identifier, which DepotNom relies
                    // on to find it again.
                    clientFournisseur.InformationsFacturation.DepotId = depot.Id;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        ///Traitement de la valeur à modifier sur les informations de type dépôt (nom)
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de traitement</param>
        /// <param name="valeurAModifier">valeur à appliquer, il s'agit du nom du dépôt</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement importé</returns>
        private static BusinessResult TraiterImportDepotNom(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // A blank name leaves the depot name as it was.
            if (!string.IsNullOrEmpty(valeurAModifier))
            {
                // The depot is found through DepotId, so the depot code column must come before
                // the name column for the rename to apply.
                var depotExistant = importTiersDonneesAnnexes.DicoDepotParCode.Values.Where(depot => object.Equals(depot.Id, clientFournisseur.InformationsFacturation.DepotId)).FirstOrDefault();
                if (depotExistant != null)
                {
                    // The rename affects the shared depot object, so every record referencing this
                    // depot sees the last name imported.
                    depotExistant.Nom = valeurAModifier;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier pour l'indentifiant SIRET
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur à mettre à jour avec les informations venant de l'import</param>
        /// <param name="valeurAModifier">valeur du numéro SIRET à attribuer</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportEntrepriseNrSiret(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // le numéro SIRET complet est découpé en SIREN et NIC
            if (valeurAModifier.Length == 14 && valeurAModifier.All(c => Char.IsDigit(c) && c != '-'))
            {
                // A 14-digit SIRET is the 9-digit SIREN followed by the 5-digit NIC:
                // "12345678901234" gives Siren "123456789" and Nic "01234". Any other length, or
                // any non-digit character, leaves both fields unchanged without an error.
                clientFournisseur.Etablissement.Nic = valeurAModifier.Substring(9, 5);
                clientFournisseur.Entreprise.Siren = valeurAModifier.Substring(0, 9);
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans l'indentifiant SIREN
        /// </summary>
        /// <param name="tiers">Le tiers importé</param>
        /// <param name="valeurAModifier">valeur du numéro SIREN à attribuer</param>
        /// <param name="infosImport">les informations nécessaires à l'import des données</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportEntrepriseNrSiren(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // All() is true for an empty string, so an empty cell sets Siren to an empty value;
            // any non-digit character leaves the previous Siren in place.
            if (valeurAModifier.All(c => Char.IsDigit(c) && c != '-')) //Vérif que la valeur est numérique
            {
                tiers.Entreprise.Siren = valeurAModifier;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans les capitaux de l'entreprise
        /// </summary>
        /// <param name="tiers">Le tiers importé</param>
        /// <param name="valeurAModifier">valeur en numérique du Capital de l'entreprise</param>
        /// <param name="infosImport">les informations nécessaires à l'import des données</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportCapitalSocial(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            decimal capital;
            // Share capital is parsed with the current culture; a failed parse keeps the previous
            // amount.
            if (decimal.TryParse(valeurAModifier, out capital))
            { tiers.Entreprise.Description.MontantCapital = capital; }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans la ville du RCS de l'entreprise
        /// </summary>
        /// <param name="tiers">Le tiers importé</param>
        /// <param name="valeurAModifier">valeur de la ville du RCS de l'entreprise</param>
        /// <param name="infosImport">les informations nécessaires à l'import des données</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportVilleRcs(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // The value is stored as given, so an empty cell clears the registration city.
            tiers.Entreprise.LieuInscriptionRCS = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        /// Fait la modification des informations concernant le compte comptable
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur le compte comptable</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportCompteComptable(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Stored without any check, so an empty cell clears the accounting account.
            clientFournisseur.InformationsComptables.CompteComptable = valeurAModifier;
            return new BusinessResult();
        }


        /// <summary>
        /// Fait la modification des informations concernant le compte centralisateur
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur le compte centralisateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportCompteCentralisateur(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Stored as given; an empty cell clears the centralising account.
            clientFournisseur.InformationsComptables.CompteCentralisateur = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        /// Fait la modification des informations concernant le compte centralisateur primeur
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur le compte centralisateur primeur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportCompteCentralisateurPrimeur(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Stored as given; an empty cell clears this centralising account.
            clientFournisseur.InformationsComptables.CompteCentralisateurPrimeur = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        ///Traite la valeur à modifier dans le regroupement bl
        /// </summary>
        /// <param name="clientFournisseur">contient les informations client / fournisseur à importer</param>
        /// <param name="valeurAModifier">valeur du regroupement bl à appliquer dans les regroupements pour le bl</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement du regroupement bl</returns>
        private static BusinessResult TraiterImportRegroupementBonLivraison(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // N, A, D and L are accepted here in any letter case, and empty is allowed; anything
            // else adds an error.
            if ((!String.Equals(valeurAModifier, "N", StringComparison.OrdinalIgnoreCase))
                && (!String.Equals(valeurAModifier, "A", StringComparison.OrdinalIgnoreCase))
                && (!String.Equals(valeurAModifier, "D", StringComparison.OrdinalIgnoreCase))
                && (!String.Equals(valeurAModifier, "L", StringComparison.OrdinalIgnoreCase))
                && (!String.IsNullOrEmpty(valeurAModifier)))
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.RegroupementBLInexistant");
            }

            // The value is assigned even when it was reported as invalid.
            clientFournisseur.RegroupementsTransfertsDocuments.TypeRegroupementBL = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        ///Traite la valeur à modifier dans le regroupement cm
        /// </summary>
        /// <param name="clientFournisseur">contient les informations client / fournisseur à importer</param>
        /// <param name="valeurAModifier">valeur du regroupement cm à appliquer dans les regroupements pour le cm</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement du regroupement cm</returns>
        private static BusinessResult TraiterImportRegroupementCommande(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Unlike the delivery note grouping, this comparison is ordinal and case-sensitive, so
            // only uppercase N, A, D or L, or empty, pass without error.
            if ((!String.Equals(valeurAModifier, "N"))
                && (!String.Equals(valeurAModifier, "A"))
                && (!String.Equals(valeurAModifier, "D"))
                && (!String.Equals(valeurAModifier, "L"))
                && (!String.IsNullOrEmpty(valeurAModifier)))
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.RegroupementCMInexistant");
            }

            // The value is assigned even when an error was recorded.
            clientFournisseur.RegroupementsTransfertsDocuments.TypeRegroupementCM = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        ///Traite la valeur à modifier dans le regroupement rs
        /// </summary>
        /// <param name="clientFournisseur">contient les informations client / fournisseur à importer</param>
        /// <param name="valeurAModifier">valeur du regroupement rs à appliquer dans les regroupements pour le rs</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement du regroupement rs</returns>
        private static BusinessResult TraiterImportRegroupementReservation(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Case-sensitive check as for orders: lowercase letters are reported as invalid.
            if ((!String.Equals(valeurAModifier, "N"))
                && (!String.Equals(valeurAModifier, "A"))
                && (!String.Equals(valeurAModifier, "D"))
                && (!String.Equals(valeurAModifier, "L"))
                && (!String.IsNullOrEmpty(valeurAModifier)))
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.RegroupementRSInexistant");
            }

            // The value is assigned even when an error was recorded.
            clientFournisseur.RegroupementsTransfertsDocuments.TypeRegroupementRS = valeurAModifier;
            return new BusinessResult();
        }


        /// <summary>
        /// Traite la valeur à modifier dans la date de creation client
        /// </summary>
        /// <param name="clientFournisseur">contient les informations client / fournisseur à importer</param>
        /// <param name="valeurAModifier">valeur de la date de creation client à attribuer le client</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat de la modification de la date de creation client</returns>
        private static BusinessResult TraiterImportDateCreation(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            DateTime dateTest;
            // The date is parsed with the current culture, so "03/04/2020" reads day-first under a
            // French culture; an unparsable cell keeps the previous date.
            if (DateTime.TryParse(valeurAModifier, out dateTest))
            {
                clientFournisseur.InformationsGRC.DtCreation = dateTest;
            }           

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier sur le profil commercial
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client / fournisseur</param>
        /// <param name="valeurAModifier">valeur du profil commercial</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement </returns>
        private static BusinessResult TraiterImportProfilCommercial(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Profile codes are limited to the internal code size; longer ones are logged as
            // errors and not applied.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.ProfilCommercialNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                ProfilCommercial profilCommercial;
                // Commercial profiles are matched on the raw code, so lookup is sensitive to
                // letter case.
                if (importTiersDonneesAnnexes.DicoProfilCommercialParCode.TryGetValue(valeurAModifier, out profilCommercial))
                {
                    clientFournisseur.InformationsGRC.ProfilCommercialId = profilCommercial.Id;
                }
                else
                {
                    profilCommercial = new ProfilCommercial();
                    profilCommercial.Code = valeurAModifier;
                    profilCommercial.Libelle = valeurAModifier;
                    // A new identifier is needed at once because the record refers to the profile
                    // by Id.
                    profilCommercial.Id = Guid.NewGuid();
                    importTiersDonneesAnnexes.DicoProfilCommercialParCode.Add(profilCommercial.Code, profilCommercial);
                    clientFournisseur.InformationsGRC.ProfilCommercialId = profilCommercial.Id;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier pour accepte contact commerciaux
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client / fournisseur</param>
        /// <param name="valeurAModifier">valeur pour accepte contact commetiaux à appliquer</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du resultat</returns>
        private static BusinessResult TraiterImportAccepteContactCommerciaux(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Only the "yes" code, in any letter case, gives true; any other value, including
            // empty, turns the consent off.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsGRC.AccepteContactsCommerciaux = true;
            }
            else
            {
                clientFournisseur.InformationsGRC.AccepteContactsCommerciaux = false;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier sur le moyen de contact 
        /// </summary>
        /// <param name="clientFournisseur">contient les données du client / fournisseur</param>
        /// <param name="valeurAModifier">valeur du moyen de contact pour l'actions</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement </returns>
        private static BusinessResult TraiterImportMoyenContactPreferentiel(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Contact method codes are limited to the internal code size; longer ones produce an
            // error.
            if (valeurAModifier.Length > CommonCst.TailleDonnees.CODE_INTERNE_TAILLE)
            {
                clientFournisseur.ErreurImport += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.MoyenContactPreferentielNonCree", valeurAModifier) + "\r\n";
            }
            else
            {
                MoyenContact moyenContact;
                // The record stores the contact method code, matched on the raw value without
                // changing its case.
                if (importTiersDonneesAnnexes.DicoMoyenContactParCode.TryGetValue(valeurAModifier, out moyenContact))
                {
                    clientFournisseur.InformationsGRC.MoyenContactPreferentiel = moyenContact.Code;
                }
                else
                {
                    moyenContact = new MoyenContact();
                    moyenContact.Code = valeurAModifier;
                    importTiersDonneesAnnexes.DicoMoyenContactParCode.Add(moyenContact.Code, moyenContact);
                    clientFournisseur.InformationsGRC.MoyenContactPreferentiel = moyenContact.Code;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans la partie Bloc-notes associées au tiers
        /// </summary>
        /// <param name="tiers">Le tiers importé</param>
        /// <param name="valeurAModifier">valeur du Bloc-notes</param>
        /// <param name="infosImport">les informations nécessaires à l'import des données</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportBlocNotes(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            // Stored as given, so an empty cell clears the notepad.
            tiers.Commentaire = valeurAModifier;
            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans la partie Post-it associées au tiers
        /// </summary>
        /// <param name="tiers">Le tiers importé</param>
        /// <param name="valeurAModifier">valeur du Post-it</param>
        /// <param name="infosImport">les informations nécessaires à l'import des données</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportPostIt(TiersAImporter tiers, string valeurAModifier, ImportDonneesManager infosImport, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli, IFournisseurDonneesImportTiers fournisseur)
        {
            return new BusinessResult();
        }


        #region Module DSA

        /// <summary>
        /// Traite la valeur à modifier dans le No Accis Déclarant pour le module Dsa
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appliquer sur le No Accise déclarant</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportNrAccisesDeclarant(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Stored as given; an empty cell clears the number.
            clientFournisseur.InformationsAccises.NrAcciseDeclarant = valeurAModifier;

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans le No Accis Entrepôt pour le module Dsa
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appliquer sur le No Accise entrepôt</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportNrAccisesEntrepot(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            clientFournisseur.InformationsAccises.NrAcciseEntrepot = valeurAModifier;

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans le No CVI (Viticole) pour le module Dsa
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appliquer sur le No CVI</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportNrCVI(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            clientFournisseur.InformationsAccises.NrCVIEVV = valeurAModifier;

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification du Statut pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur le statut</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportStatutAccise(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // The text is converted to the enum through EnumHelper; the shown code does not check
            // that the text matches a member.
            clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = EnumHelper.GetValueOfEnum<StatutMvtProduitSoumisAccisesEnum>(valeurAModifier);
            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification de l'indicateur "Aucun statut" pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportAucunStatut(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Only "yes" sets no status; any other value leaves the current status, unlike the
            // other status flags, which reset it.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification du Statut Entrepositaire Agree pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportEntrepositaireAgree(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // The excise status columns all write the same property, so the one processed last
            // decides the status; "no" here resets it to no status even if an earlier column set
            // another.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Entrepositaire;
            }
            else
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification de l'indicateur "Opérateur enregistré" pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportOperateurEnregistre(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Shares the status property with the other excise flags; a "no" resets whatever an
            // earlier column set.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.OperateurEnregistre;
            }
            else
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification de l'indicateur "Opérateur non enregistré" pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportOperateurNonEnregistre(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Shares the status property with the other excise flags; a "no" resets whatever an
            // earlier column set.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.OperateurNonEnregistre;
            }
            else
            {
                clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification de l'indicateur "Débitant des boissons" pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportDebitantBoisson(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Only "yes", in any letter case, sets the flag; any other value, including empty,
            // clears it.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.EstDebitantBoissons = true;
            }
            else
            {
                clientFournisseur.InformationsAccises.EstDebitantBoissons = false;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traitement de la modification de l'indicateur "Soumis a dsaexo" pour le module DSA
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appiquer sur l'indicateur</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportSousmisADsaExo(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            // Only "yes", in any letter case, sets the flag; any other value, including empty,
            // clears it.
            if (String.Equals(valeurAModifier, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                clientFournisseur.InformationsAccises.EstSoumisDSAExo = true;
            }
            else
            {
                clientFournisseur.InformationsAccises.EstSoumisDSAExo = false;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Traite la valeur à modifier dans le No UT pour le module Dsa
        /// </summary>
        /// <param name="clientFournisseur">client / fournisseur en cours de modification</param>
        /// <param name="valeurAModifier">valeur à appliquer sur le No UT</param>
        /// <param name="importTiersDonneesAnnexes">contient les données à charger avant le traitement de l'import des tiers</param>
        /// <param name="paysAppli">Pays spécifié dans les paramètres de l'application</param>
        /// <returns>résultat du traitement</returns>
        private static BusinessResult TraiterImportNrUT(ClientFournisseurAImporter clientFournisseur, string valeurAModifier, ImportTiersAnnexes importTiersDonneesAnnexes, string paysAppli)
        {
            clientFournisseur.InformationsAccises.NrUT = valeurAModifier;

            return new BusinessResult();
        }

        #endregion
    }
}
