using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Fwx;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.ExternalEntities;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Perfs;
using Lanlavik.GC.Common.Transactions;
using Lanlavik.GC.ComptaMat.Import;
using Lanlavik.GC.ExternalEntities.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    public static partial class ImportTiersRules
    {
        public static TiersAImporter AppliquerTransformationLigneSource(CSVDataReader ligneDonneeFichierSource, ImportTiersAnnexes importTiersDonneesAnnexes, ImportDonneesManager infosImport, string paysAppli, TypeTiersEnum typeTiers, IFournisseurDonneesImportTiers fournisseur, int? numLigne)
        {
            // Null managers, lines or reference data are rejected at once, before any column is
            // read.
            Requires.NotNull(infosImport, nameof(infosImport));
            Requires.NotNull(ligneDonneeFichierSource, nameof(ligneDonneeFichierSource));
            Requires.NotNull(importTiersDonneesAnnexes, nameof(importTiersDonneesAnnexes));
            // S'il n'y a pas de pays, récupération du pays de l'utilisateur=pays de l'appli
            paysAppli = DonnerPays(paysAppli, importTiersDonneesAnnexes.ListePays).Id;

            // The lookup tables are built anew on every call. Each maps a destination column name
            // to the handler that writes its value.
            Dictionary<string, Func<TiersAImporter /* infosTiers */, string /* s */, ImportDonneesManager, ImportTiersAnnexes, string /* paysAppli */, IFournisseurDonneesImportTiers, BusinessResult>> dicoTiers = new Dictionary<string, Func<TiersAImporter /* infosTiers */, string /* s */, ImportDonneesManager, ImportTiersAnnexes, string, IFournisseurDonneesImportTiers, BusinessResult>>();
            AlimenterDictionnaireTiers(dicoTiers);

            Dictionary<string, Func<ClientFournisseurAImporter /* infosClient */, string /* valeur */, ImportTiersAnnexes, string /* paysAppli */, BusinessResult>> dicoClientFournisseur = new Dictionary<string, Func<ClientFournisseurAImporter, string, ImportTiersAnnexes, string, BusinessResult>>();
            AlimenterDictionnaireClientFournisseur(dicoClientFournisseur);

            Dictionary<string, Func<ClientAImporter, string /* valeur */, IFournisseurDonneesImportTiers, string /* paysAppli */, BusinessResult>> dicoClient = new Dictionary<string, Func<ClientAImporter, string, IFournisseurDonneesImportTiers, string, BusinessResult>>();
            AlimenterDictionnaireClient(dicoClient);

            Dictionary<string, Func<FournisseurAImporter /* infosFournisseur */, string /* valeur */, ImportDonneesManager, ImportTiersAnnexes, string /* paysAppli */, BusinessResult>> dicoFournisseur = new Dictionary<string, Func<FournisseurAImporter, string, ImportDonneesManager, ImportTiersAnnexes, string, BusinessResult>>();
            AlimenterDictionnaireApporteur(dicoFournisseur);

            // Instancier le tiers selon le type passé en param
            TiersAImporter infosTiers = InstancierTiersSelonType(typeTiers, paysAppli);
            // The type is set after creation as well. InstancierTiersSelonType returns null for
            // staff-less types it does not know, and the assignment then throws.
            infosTiers.TypeTiers = typeTiers;

            // Collects commercial phone descriptions by destination column index across the whole
            // line, for the type-specific handler.
            Dictionary<int /* indexColonneDestinataire */, string /* descriptionTelCommercial */> dictionnaireChampsTelComm = new Dictionary<int, string>();

            // Mise à jour des propriétés de l'objet Tiers
            foreach (ColumnDest colonne in infosImport.ListColumnDest)
            {
                // Columns the user excluded from the mapping are skipped before any read, so they
                // add nothing to the record.
                if (colonne.NePasPrendreEnCompte)
                {
                    // on passe à la colonne suivante.
                    continue;
                }

                // num de contact associé à un contact
                int accesDonnesContact = 0;

                // Starts empty for each column, so Copy values never carry over from one
                // destination column to the next.
                string valeur = string.Empty;

                // Si l'info est un contact et que le num de contact associé est différent de 0.
                if (string.Equals(colonne.GroupeInformation, CommonCst.ImportTiers.Contacts) && (colonne.NumeroColonne != 0))
                {
                    // Si nb de colonne par contact renseigné
                    if (infosImport.NombreColonneContact != null)
                    {
                        // On récupère le contact en cours à partir de la ligne du fichier source en colonne.
                        accesDonnesContact = colonne.NumeroColonne;
                    }
                }

                // Récupération des transformations qui ont été saisies par utilisateur.
                if (colonne.ListeTransformationsAssociees is object && colonne.ListeTransformationsAssociees.Count > 0)
                {
                    // Only the first transformation decides whether the column is processed at
                    // all. A list that does not start with "Copy" or "VPD" leaves this destination
                    // column unset.
                    if (string.Equals(colonne.ListeTransformationsAssociees[0].TypeTransformation, "Copy", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(colonne.ListeTransformationsAssociees[0].TypeTransformation, "VPD", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (TransformationBase transformation in colonne.ListeTransformationsAssociees)
                        {
                            if (string.Equals(transformation.TypeTransformation, "Copy", StringComparison.OrdinalIgnoreCase))
                            {
                                // Récupération de l'index de la colonne de destination par rapport à l'index de la colonne en question.
                                int indexColonneSource = infosImport.RecupererIndexColonneCopiee(transformation);

                                // S'il y a un contact auquel il faut attaché la colonne.
                                if (infosImport.NombreColonneContact != null)
                                {
                                    // On fait le calcul pour récupérer la colonne du num de la ligne source qui correspond au contact associé à la colonne de destination.
                                    indexColonneSource += (accesDonnesContact * infosImport.NombreColonneContact) ?? 0;
                                }

                                // On récupère la valeur correspond au contact en question
                                if (string.IsNullOrEmpty(valeur))
                                {
                                    valeur = ligneDonneeFichierSource.GetString(indexColonneSource);
                                }
                                else
                                {
                                    // Copy transformations after the first append their source
                                    // value to the earlier ones, separated by one space, so
                                    // several source columns can be merged into one destination
                                    // value.
                                    valeur += " " + ligneDonneeFichierSource.GetString(indexColonneSource);
                                }
                            }

                            // Cleaning runs after every transformation, not only after the copies,
                            // so each later transformation receives an already cleaned value.
                            valeur = ImportDonneesManager.NettoyerEspaces(valeur, colonne);
                            valeur = ImportDonneesManager.NettoyerSymboles(valeur, colonne);
                            valeur = RemplacerCaractereANePasUtiliser(colonne, valeur);

                            // Every transformation in the list runs here, the copies included,
                            // each on the value built so far.
                            valeur = transformation.Execute(valeur);
                        }

                        // Controle de la valeur avant de la substituer dans le propriete de Tiers
                        valeur = ControlerValeurAModifierTypeCodeEtFormater(colonne, valeur, infosTiers);

                        // traitement des champs pour générer un état pour les données erronées
                        if (numLigne != null)
                        {
                            // Called only when a line number is given, so that erroneous values
                            // can be reported against a source line; without a number the value is
                            // used without this report.
                            infosImport.ControlerValeurAModifier(colonne.Length, colonne.DataType, valeur, colonne.Name, numLigne.Value);
                        }

                        // An empty value after control sets nothing, so the defaults set when the
                        // record was created stay in place.
                        if (!string.IsNullOrEmpty(valeur))
                        {
                            if (EstTypeChampPourTraitementBase(colonne))
                            {
                                // vérifier si la colonne est une propriété de Tiers
                                if (dicoTiers.Keys.Contains(colonne.Name))
                                {
                                    dicoTiers[colonne.Name](infosTiers, valeur, infosImport, importTiersDonneesAnnexes, paysAppli, fournisseur);
                                }
                                // vérifier si la colonne est une propriété de ClientFournisseur
                                else if (dicoClientFournisseur.Keys.Contains(colonne.Name))
                                {
                                    // This cast assumes a customer or supplier record. A column of
                                    // this group on a staff record fails with an invalid cast.
                                    dicoClientFournisseur[colonne.Name]((ClientFournisseurAImporter)infosTiers, valeur, importTiersDonneesAnnexes, paysAppli);
                                }
                                // Traiter les colonnes spécifiques aux clients
                                else if (dicoClient.Keys.Contains(colonne.Name) && infosTiers is ClientAImporter)
                                {
                                    dicoClient[colonne.Name]((ClientAImporter)infosTiers, valeur, fournisseur, paysAppli);
                                }
                                // Traiter les colonnes spécifiques aux fournisseurs
                                else if (dicoFournisseur.Keys.Contains(colonne.Name) && infosTiers is FournisseurAImporter)
                                {
                                    dicoFournisseur[colonne.Name]((FournisseurAImporter)infosTiers, valeur, infosImport, importTiersDonneesAnnexes, paysAppli);
                                }
                            }
                            else if (colonne.TypeChamp == TypeChampEnum.Contacts)
                            {
                                // Contact columns also assume a customer or supplier record, for
                                // the same reason as the cast above.
                                TraiterContacts(importTiersDonneesAnnexes, colonne, valeur, (ClientFournisseurAImporter)infosTiers);
                            }
                            else
                            {
                                TraiterChampsSpecifiqueParTypeTiers(importTiersDonneesAnnexes, colonne, valeur, infosTiers, typeTiers, dictionnaireChampsTelComm, paysAppli);
                            }
                        }
                    }
                }
            }

            // Runs after all columns so that the choice between company and individual sees every
            // field filled from the line.
            TraiterEntrepriseOuPersonnePhysique(infosTiers);

            // Traitement une fois que certains champs sont renseignés
            TraiterTelFaxEmailParDefaut(importTiersDonneesAnnexes, infosTiers);

            return infosTiers;
        }
        /// <summary>
        /// Vérifier si l'utilisateur n'a pas spécifié un nom de colonne déjà existant dans la liste de colonne du système.
        /// </summary>
        /// <param name="nomColonneAAjouter">Nom de la colonne à ajouter dans le fichier source.</param>
        /// <param name="nomColonnes">Nomde tous les colonnes du fichier source.</param>
        public static BusinessResult ControlerColonneAjoute(string nomColonneAAjouter, List<string> nomColonnes)
        {
            BusinessResult resultat = new BusinessResult();

            // A name that is empty or only white space is refused and the duplicate check is
            // skipped.
            if (StringHelperGc.IsNullOrEmptyWithTrim(nomColonneAAjouter))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResGestionCom.ImportTiers.NomChampsObligatoire);
                return resultat;
            }

            // A null or empty list of existing names lets any non-blank name through.
            if (EnumerableHelper.IsNotNullOrEmpty(nomColonnes))
            {
                // The comparison ignores case, so "Tel" is refused when "TEL" already exists.
                if (nomColonnes.Contains(nomColonneAAjouter, StringComparer.OrdinalIgnoreCase))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResGestionCom.ImportTiers.NomChampsExistant, nomColonneAAjouter);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Retourner le nom de colonne car il n'y a pas de nom en double dans la liste.
        /// </summary>
        /// <param name="listeNomColonne">Liste de noms de colonne de la source.</param>
        /// <param name="nomColonneAAjouter">Nom du colonne à ajouter dans la source</param>
        public static string DonnerLibelleChampsTelephoneIncremente(List<string> listeNomColonne, string nomColonneAAjouter)
        {
            Requires.NotNull(listeNomColonne, nameof(listeNomColonne));

            var resultat = nomColonneAAjouter;
            int increment = 0;
            // The comparison is case-sensitive. The suffix rises until a free name is found.
            // Example: with "Tel" and "Tel01" taken, the result is "Tel02".
            while (listeNomColonne.Contains(resultat))
            {
                increment++;
                // "D2" pads to two digits; from 100 on, the suffix simply grows to three digits.
                resultat = nomColonneAAjouter + increment.ToString("D2", CultureInfo.CurrentCulture);
            }

            return resultat;
        }
        #region Méthodes privées

        /// <summary>
        /// Instancier le bon tiers à importer (Client, fournisseur, assureur...)
        /// </summary>
        /// <param name="typeTiers">Type de tiers devant être instancié</param>
        /// <param name="paysAppli">Pays pour lequel le tiers est instancié</param>
        private static TiersAImporter InstancierTiersSelonType(TypeTiersEnum typeTiers, string paysAppli)
        {
            // Suppliers and prescribers share the supplier record. Customers get all three
            // initialisation levels, staff only the base one.
            switch (typeTiers)
            {
                case TypeTiersEnum.Collaborateur:
                    CollaborateurAImporter infosCollaborateur = new CollaborateurAImporter();
                    InitialiserTiers(infosCollaborateur, paysAppli);
                    return infosCollaborateur;

                case TypeTiersEnum.Four:
                case TypeTiersEnum.Prescripteur:
                    FournisseurAImporter infosFournisseur = new FournisseurAImporter();
                    InitialiserTiers(infosFournisseur, paysAppli);
                    InitialiserClientFournisseur(infosFournisseur);
                    return infosFournisseur;

                case TypeTiersEnum.Cli:
                    ClientAImporter infosClient = new ClientAImporter();
                    InitialiserTiers(infosClient, paysAppli);
                    InitialiserClientFournisseur(infosClient);
                    InitialiserClient(infosClient);
                    return infosClient;

                default:
                    // Any other type gives null, which the caller does not check.
                    return null;
            }
        }

        /// <summary>
        /// Récupérer toutes les colonnes de l'objet Tiers qui peuvent être importées.
        /// </summary>
        /// <param name="dicoTiers">Dictionnaire à alimenter avec les méthodes de traitement de l'import.</param>
        private static void AlimenterDictionnaireTiers(Dictionary<string, Func<TiersAImporter, string, ImportDonneesManager, ImportTiersAnnexes, string, IFournisseurDonneesImportTiers, BusinessResult>> dicoTiers)
        {
            // Add throws on a duplicate key, so every constant registered here must be distinct.
            dicoTiers.Add(CommonCst.ImportTiers.Code, TraiterImportCode);
            dicoTiers.Add(CommonCst.ImportTiers.Famille, TraiterImportFamille);
            dicoTiers.Add(CommonCst.ImportTiers.TypeTiers, TraiterImportTypeTiers);
            dicoTiers.Add(CommonCst.ImportTiers.Titre, TraiterImportTitre);
            dicoTiers.Add(CommonCst.ImportTiers.TitreLib, TraiterImportTitreLib);
            dicoTiers.Add(CommonCst.ImportTiers.Nom, TraiterImportNom);
            dicoTiers.Add(CommonCst.ImportTiers.Prenom, TraiterImportPrenom);
            dicoTiers.Add(CommonCst.ImportTiers.Pays, TraiterImportPays);
            dicoTiers.Add(CommonCst.ImportTiers.Adresse, TraiterImportAdresse);
            dicoTiers.Add(CommonCst.ImportTiers.CodePostal, TraiterImportCodePostal);
            dicoTiers.Add(CommonCst.ImportTiers.AdresseComplement, TraiterImportAdresseComplement);
            dicoTiers.Add(CommonCst.ImportTiers.Commune, TraiterImportCommune);
            dicoTiers.Add(CommonCst.ImportTiers.NrInsee, TraiterImportNrInsee);
            dicoTiers.Add(CommonCst.ImportTiers.TelFixe, TraiterImportTelFixe);
            dicoTiers.Add(CommonCst.ImportTiers.TelMobile, TraiterImportTelPortable);
            dicoTiers.Add(CommonCst.ImportTiers.Fax, TraiterImportFax);
            dicoTiers.Add(CommonCst.ImportTiers.Email, TraiterImportEmail);
            dicoTiers.Add(CommonCst.ImportTiers.Cedex, TraiterImportCedex);
            dicoTiers.Add(CommonCst.ImportTiers.BoitePostale, TraiterImportBoitePostale);
            dicoTiers.Add(CommonCst.ImportTiers.SiteInternet, TraiterImportSiteInternet);
            dicoTiers.Add(CommonCst.ImportTiers.Visibilite, TraiterImportVisibilite);
            dicoTiers.Add(CommonCst.ImportTiers.EntrepriseNrSiren, TraiterImportEntrepriseNrSiren);
            dicoTiers.Add(CommonCst.ImportTiers.CapitalSocial, TraiterImportCapitalSocial);
            dicoTiers.Add(CommonCst.ImportTiers.VilleRcs, TraiterImportVilleRcs);
            dicoTiers.Add(CommonCst.ImportTiers.BlocNotes, TraiterImportBlocNotes);
            dicoTiers.Add(CommonCst.ImportTiers.PostIt, TraiterImportPostIt);
            dicoTiers.Add(CommonCst.ImportTiers.Etablissement, TraiterImportEtablissement);
            dicoTiers.Add(CommonCst.ImportTiers.NumCompte, TraiterImportNumCompte);
            dicoTiers.Add(CommonCst.ImportTiers.Guichet, TraiterImportGuichet);
            dicoTiers.Add(CommonCst.ImportTiers.Cle, TraiterImportCle);
            dicoTiers.Add(CommonCst.ImportTiers.Domiciliation, TraiterImportDomiciliation);
            dicoTiers.Add(CommonCst.ImportTiers.IBAN, TraiterImportIBAN);
            dicoTiers.Add(CommonCst.ImportTiers.BIC, TraiterImportBIC);
            dicoTiers.Add(CommonCst.ImportTiers.RUM, TraiterImportRUM);
            dicoTiers.Add(CommonCst.ImportTiers.DateSignature, TraiterImportDateSignature);
            dicoTiers.Add(CommonCst.ImportTiers.Etat, TraiterImportEtat);
            dicoTiers.Add(CommonCst.ImportTiers.NrTVAintracommunautaire, TraiterImportNrTVAintracommunautaire);
            dicoTiers.Add(CommonCst.ImportTiers.Type, TraiterImportType);
        }


        #endregion
    }
}
