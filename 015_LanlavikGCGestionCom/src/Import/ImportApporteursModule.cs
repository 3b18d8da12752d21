/*
 * Imports suppliers from a delimited text file and reports problems in the inherited
 * ListeMessagesErreurs as file-level or line-level messages. TraiterFichierImportApporteurs first
 * has the file's encoding checked, its headers mapped to import columns and each data row turned
 * into a FournisseurSaisie. It then drops suppliers whose code already exists and saves the shared
 * reference data, then the suppliers with their contacts. Each saved supplier is mirrored through
 * the interop proxy, and interprofession numbers are recorded. The _importTiersDonneesAnnexes
 * field is recreated each run, filled before rows are read, trimmed of skipped suppliers' contacts
 * and saved before any supplier. In the Spanish context, extra row checks and default values
 * apply.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Entry point reached through IModuleProxy.Execute. It reuses the message list and the line
    /// and file error helpers of GestRapportImportModule, so every step of a run writes into the
    /// same ListeMessagesErreurs.
    /// </summary>
    public class ImportApporteursModule : Lanlavik.GC.Common.Import.GestRapportImportModule, IModuleProxy
    {
        
        /// <summary>
        /// Reference data for the current run: contacts, families, carriers and similar lists. It
        /// is replaced at the start of TraiterFichierImportApporteurs, so every method here that
        /// reads it must run after that. CreerEntitesApporteur fills it, ExisteFournisseurs removes
        /// contacts from it, GererVPDEspagne reads its families and SauverDonneesAnnexes persists
        /// it.
        /// </summary>
        private ImportTiersAnnexes _importTiersDonneesAnnexes;
        
        /// <summary>
        /// param is turned into a path with ToString, so a null param throws NullReferenceException
        /// before anything is read. The returned object is the message list itself, holding every
        /// file and line message gathered during the run; success or failure is not returned
        /// separately.
        /// </summary>
        public object Execute(object param)
        {
            var fichierImportApporteurs = new FileInfo(param.ToString());
            this.TraiterFichierImportApporteurs(fichierImportApporteurs);
            return this.ListeMessagesErreurs;
        }
        
        private void TraiterFichierImportApporteurs(FileInfo fichierImportApporteurs)
        {
            // A fresh container for each run, so contacts or families gathered from an earlier
            // file are not carried into this one. It must exist before CreerEntitesApporteur fills
            // it.
            this._importTiersDonneesAnnexes = new ImportTiersAnnexes();

            // Vérification et création des entités liées au fichier qui vient d'être importé
            BusinessResult<List<FournisseurSaisie>> retValue = CreerEntitesApporteur(fichierImportApporteurs);
            // A failed parse and a parse that produced no supplier both go to the else branch,
            // which reports retValue's violations as file-level messages. When every row was
            // rejected there may be no violation at all, leaving only the line messages already
            // written.
            if (retValue.IsSuccess && !EnumerableHelper.IsNullOrEmpty(retValue.Value))
            {
                // Vérification dans ce Module que l'entité FournisseurSaisie n'existe pas déjà dans la base
                BusinessResult<List<string>> businessResultExisteFournisseurs = ServiceProviderHelper<ITiersService>.Instance.ChargerListeCodeTiers();

                // Filled by ExisteFournisseurs with the suppliers whose code is free, or replaced
                // by the whole parsed list when no tiers code exists yet.
                List<FournisseurSaisie> listeFournisseurSaisieAInserer = new List<FournisseurSaisie>();
                // Existing codes are loaded once and compared in memory rather than queried
                // supplier by supplier. When that list cannot be loaded, nothing below runs:
                // neither reference data nor suppliers are saved.
                if (businessResultExisteFournisseurs.IsSuccess)
                {
                    if (!EnumerableHelper.IsNullOrEmpty(businessResultExisteFournisseurs.Value))
                    {
                        this.ExisteFournisseurs(fichierImportApporteurs, retValue.Value, businessResultExisteFournisseurs.Value, listeFournisseurSaisieAInserer);
                    }
                    else
                    {
                        // With no existing code at all no filtering is needed, so the parsed list
                        // is used as is and no contact is removed from the shared data.
                        listeFournisseurSaisieAInserer = retValue.Value;
                    }
                    retValue.Merge(businessResultExisteFournisseurs);
                    // Reference data is saved after the duplicate filter and before any supplier.
                    // A failure here leaves retValue unsuccessful, so the supplier save below is
                    // not attempted.
                    retValue.Merge(this.SauverDonneesAnnexes(this._importTiersDonneesAnnexes));
                    if (retValue.IsSuccess)
                    {
                        // Sauvegarde des Fournisseurs via le client d'import de tiers
                        BusinessResult<List<BusinessResult<FournisseurSaisie>>> businessResultSauverFournisseurs = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeFournisseurAvecContacts(listeFournisseurSaisieAInserer, this._importTiersDonneesAnnexes.ListeContactsTiersGC);
                        // The outer result tells whether the call as a whole succeeded; the inner
                        // list carries per-supplier results and is read below.
                        retValue.Merge(businessResultSauverFournisseurs);
                        if (retValue.IsSuccess)
                        {
                            List<Guid> listeIdFournisseurEnErreur = new List<Guid>();
                            if (!EnumerableHelper.IsNullOrEmpty(businessResultSauverFournisseurs.Value))
                            {
                                // Every entry returned in the inner list is taken as a supplier
                                // that failed, identified by its Value.Id. For example, if 5
                                // suppliers were sent and 2 entries come back, those 2 ids go into
                                // listeIdFournisseurEnErreur and the other 3 are mirrored below.
                                listeIdFournisseurEnErreur = businessResultSauverFournisseurs.Value.Select(br => br.Value.Id).ToList();
                            }

                            // With no failure, each supplier is mirrored through the interop proxy
                            // by id, in list order.
                            if (EnumerableHelper.IsNullOrEmpty(listeIdFournisseurEnErreur))
                            {
                                foreach (var fournisseurSaisie in listeFournisseurSaisieAInserer)
                                {
                                    TiersInteropServiceProxy.Instance.SauverFournisseur(fournisseurSaisie.Id);
                                }
                            }
                            else
                            {
                                // ligne is the supplier's position in
                                // listeFournisseurSaisieAInserer, starting at 1 and advanced for
                                // saved and failed suppliers alike. It is not the row number in
                                // the file, because rejected rows and existing codes were removed
                                // earlier.
                                int ligne = 1;
                                foreach (FournisseurSaisie apporteur in listeFournisseurSaisieAInserer)
                                {
                                    // Only suppliers absent from the failure list are mirrored, so
                                    // a failed one never reaches the interop side.
                                    if (!listeIdFournisseurEnErreur.Contains(apporteur.Id))
                                    {
                                        TiersInteropServiceProxy.Instance.SauverFournisseur(apporteur.Id);
                                    }
                                    else
                                    {
                                        // The matching result is found again by id, compared with
                                        // GuidHelper.IsEqual, so that its own violations can be
                                        // copied. They are copied only when that result carries a
                                        // supplier.
                                        BusinessResult<FournisseurSaisie> brIdErreur = businessResultSauverFournisseurs.Value.FirstOrDefault(br => GuidHelper.IsEqual(br.Value.Id, apporteur.Id));
                                        if (brIdErreur.Value != null)
                                        {
                                            foreach (var errorMessage in brIdErreur.Violations)
                                            {
                                                GestRapportImportModule.AjouterMessageErreurLigne(this.ListeMessagesErreurs, fichierImportApporteurs.Name, ligne, errorMessage.Message);
                                            }
                                        }

                                        // A generic line error is added for every failed supplier,
                                        // after its specific violations if it had any.
                                        GestRapportImportModule.AjouterMessageErreurLigne(
                                            this.ListeMessagesErreurs,
                                            fichierImportApporteurs.Name,
                                            ligne,
                                            ApplicationResources.Instance.GetString("Common.Import.ErreursImport.ImportLigneErreur"));
                                    }
                                    ligne++;
                                }
                            }

                            // Interprofession numbers are recorded only for suppliers outside the
                            // failure list. The result is merged into retValue but does not
                            // prevent the file-level check below.
                            retValue.Merge(SauverNumeroInterprofessionFournisseur(listeFournisseurSaisieAInserer, listeIdFournisseurEnErreur));
                            // When every supplier sent came back in the result list, a file-level
                            // message is added. For example, 4 sent and 4 returned adds it, while
                            // 4 sent and 1 returned gives only line messages. With nothing to
                            // insert and nothing returned, 0 equals 0 and the message is added as
                            // well.
                            if (listeFournisseurSaisieAInserer.Count == businessResultSauverFournisseurs.Value.Count)
                            {
                                GestRapportImportModule.AjouterMessageErreurFichier(this.ListeMessagesErreurs, fichierImportApporteurs.Name, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Fournisseur"));
                            }
                        }
                        else
                        {
                            // The save call failed as a whole: one file-level message is written,
                            // and no interop call or interprofession save follows.
                            GestRapportImportModule.AjouterMessageErreurFichier(this.ListeMessagesErreurs, fichierImportApporteurs.Name, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Fournisseur"));
                        }
                    }   
                }
            }
            else
            {
                // Reached when parsing failed or produced no supplier; each violation of the
                // merged result becomes a file-level message.
                foreach (var errorMessage in retValue.Violations)
                {
                    GestRapportImportModule.AjouterMessageErreurFichier(
                        this.ListeMessagesErreurs,
                        fichierImportApporteurs.Name,
                        errorMessage.Message);
                }
            }

            // Called on every path with the merged result, including the branches where nothing
            // was saved.
            this.CheckBusinessResult(retValue);
        }

        /// <summary>
        /// Splits listeFournisseursSaisie. Suppliers whose Code matches an existing tiers code,
        /// ignoring case, are reported and skipped; the others are appended to
        /// listeFournisseurSaisieAImporter, which the caller passes in empty. Order is kept.
        /// Example: with existing codes AB1 and X9, suppliers ab1, C2 and x9 give one insertion
        /// (C2) and two line messages, at positions 1 and 3.
        /// </summary>
        private void ExisteFournisseurs(FileInfo fichierImportApporteurs, List<FournisseurSaisie> listeFournisseursSaisie, List<string> listeCodesTiers, List<FournisseurSaisie> listeFournisseurSaisieAImporter)
        {
            // Position in the parsed list, starting at 1; it counts only rows that became
            // suppliers, not every row of the file.
            int numeroLigne = 1;
            foreach (FournisseurSaisie fournisseur in listeFournisseursSaisie)
            {
                // FirstOrDefault returns null when no code matches, so null here means the code is
                // free to use.
                string codeExisting = listeCodesTiers.FirstOrDefault(c => String.Equals(c, fournisseur.Code, StringComparison.OrdinalIgnoreCase));

                if (codeExisting == null)
                {
                    listeFournisseurSaisieAImporter.Add(fournisseur);
                }
                else
                {
                    GestRapportImportModule.AjouterMessageErreurLigne(
                        this.ListeMessagesErreurs,
                        fichierImportApporteurs.Name,
                        numeroLigne,
                        ApplicationResources.Instance.GetString("Common.Import.ErreursImport.CodeFournisseurDejaExistant", fournisseur.Code));
                    // The skipped supplier's contacts, found by TiersId, are removed from the
                    // shared list so they are not sent with the other suppliers' contacts to
                    // SauverListeFournisseurAvecContacts.
                    var contactsFournisseurAImporter = this._importTiersDonneesAnnexes.ListeContactsTiersGC.Where(c => GuidHelper.IsEqual(c.ContactTiersCFGIP.TiersId, fournisseur.Id));
                    // The Where query is deferred, so its matches are copied into a list first.
                    // Removing from ListeContactsTiersGC while that query was still enumerating it
                    // would change the collection under its enumerator.
                    var listeContactsAimporter = new List<ContactTiersGC>();
                    foreach (ContactTiersGC contactFournisseurAImporter in contactsFournisseurAImporter)
                    {
                        listeContactsAimporter.Add(contactFournisseurAImporter);
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(listeContactsAimporter))
                    {
                        foreach (ContactTiersGC contactAimporter in listeContactsAimporter)
                        {
                            this._importTiersDonneesAnnexes.ListeContactsTiersGC.Remove(contactAimporter);
                        }
                    }
                }
                // Advanced for kept and skipped suppliers alike, so positions follow the parsed
                // list.
                numeroLigne++;
            }
        }
        
        /// <summary>
        /// Reads the file in three stages and stops at the first one that fails: the encoding
        /// check, the column mapping from AlimenterManagerImportApporteur, then reference-data
        /// loading and the row loop. Only rows that transform cleanly and pass the Spanish checks
        /// become suppliers; the others become line messages. Value is set only when the row loop
        /// completes, so a reference-data failure or any exception leaves it unset.
        /// </summary>
        private BusinessResult<List<FournisseurSaisie>> CreerEntitesApporteur(FileInfo fichierImportApporteurs)
        {
            var businessResult = new BusinessResult<List<FournisseurSaisie>>();
            List<FournisseurSaisie> resultat = new List<FournisseurSaisie>();
            // The detected encoding is kept for the StreamReader below, so the rows are decoded
            // with the same encoding that was checked here.
            BusinessResult<Encoding> encodageResult = ImportFichiersRules.VerifierEncodageContenuFichier(fichierImportApporteurs);
            businessResult.Merge(encodageResult);
            // Encoding failures are reported here as file-level messages and returned at once; the
            // column mapping is not attempted.
            if (!businessResult.IsSuccess)
            {
                foreach (var errorMessage in businessResult.Violations)
                {
                    GestRapportImportModule
                        .AjouterMessageErreurFichier(this.ListeMessagesErreurs, fichierImportApporteurs.Name, errorMessage.Message);
                }

                return businessResult;
            }

            // Builds the destination-to-source column mapping before any row is read; every row
            // transformation below depends on it.
            BusinessResult<ImportDonneesManager> brImportDonneesManagerClient = AlimenterManagerImportApporteur(fichierImportApporteurs);
            businessResult.Merge(brImportDonneesManagerClient);
            if (!businessResult.IsSuccess)
            {
                foreach (var errorMessage in businessResult.Violations)
                {
                    GestRapportImportModule
                        .AjouterMessageErreurFichier(this.ListeMessagesErreurs, fichierImportApporteurs.Name, errorMessage.Message);
                }

                return businessResult;
            }

            // Importation des données annexes
            try
            {
                // Fills the shared reference data for TypeTiersEnum.Fournisseur, which the row
                // transformation uses. On failure the file is not read, and the violations are
                // left for the caller's else branch to report.
                BusinessResult brImportTiersDonneesAnnexes = ImportTiersUIRules.AlimentationImportTiersDonneesAnnexes(this._importTiersDonneesAnnexes, this, TypeTiersEnum.Fournisseur);
                businessResult.Merge(brImportTiersDonneesAnnexes);
                if (businessResult.IsSuccess)
                {
                    // FileShare.ReadWrite lets the file be opened even when another process holds
                    // it open for writing. The reader uses the current culture and the encoding
                    // found earlier, and it is disposed when the block ends.
                    using (CSVDataReader csvReader = new CSVDataReader(new StreamReader(fichierImportApporteurs.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encodageResult.Value), CultureInfo.CurrentCulture))
                    {
                        // The first record is read and discarded as the header row, so data rows
                        // are numbered from 1.
                        csvReader.Read();
                        int ligne = 1;
                        while (csvReader.Read())
                        {
                            // Each row is transformed as TypeTiersEnum.ApporteurCVO with the
                            // mapping and the shared reference data. Problems come back as text in
                            // ErreurImport rather than as an exception.
                            TiersAImporter tiersAImporter = ImportTiersRules.AppliquerTransformationLigneSource(csvReader, this._importTiersDonneesAnnexes, brImportDonneesManagerClient.Value, InfosAppliUIContext.DefaultContext.PaysAppli, TypeTiersEnum.ApporteurCVO, null, ligne);
                            tiersAImporter.NumeroLigne = ligne;
                            ligne++;
                            if (string.IsNullOrEmpty(tiersAImporter.ErreurImport))
                            {
                                // The cast relies on the transformation returning a
                                // FournisseurAImporter for this type. An InvalidCastException
                                // would end in the catch below and report the whole file as
                                // corrupt.
                                FournisseurAImporter fournisseurImport = (FournisseurAImporter)tiersAImporter;
                                // In the Spanish context, a row without an interprofession number
                                // is rejected. The message is appended to ErreurImport and
                                // reported on that row, and the loop moves on without adding a
                                // supplier.
                                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne && string.IsNullOrEmpty(fournisseurImport.NumeroInterprofession))
                                {
                                    fournisseurImport.ErreurImport += ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.NumeroInterprofessionManquant", fournisseurImport.Code);
                                    GestRapportImportModule.AjouterMessageErreurLigne(this.ListeMessagesErreurs, fichierImportApporteurs.Name, tiersAImporter.NumeroLigne, tiersAImporter.ErreurImport);
                                    continue;
                                }

                                // Still in the Spanish context, an empty billing country defaults
                                // to Spain before conversion, so the converted supplier carries
                                // it.
                                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne && string.IsNullOrEmpty(tiersAImporter.Adresse.Pays))
                                {
                                    tiersAImporter.Adresse.Pays = CommonCst.Pays.Espagne;
                                }

                                FournisseurSaisie fournisseurSaisie = ImportTiersTransformation.FournisseurAImporterVersFournisseurSaisie(fournisseurImport);
                                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                                {
                                    this.GererVPDEspagne(fournisseurSaisie);
                                }

                                // Every supplier is taxed in the current company's country,
                                // whatever the row contained.
                                fournisseurSaisie.InformationsFacturation.PaysTaxationId = InfosDossierUIContext.DefaultContext.PaysSocieteCourante;
                                resultat.Add(fournisseurSaisie);
                            }
                            else
                            {
                                // Rows rejected by the transformation are reported with the row
                                // number set above, and the later rows are still read.
                                GestRapportImportModule.AjouterMessageErreurLigne(
                                    this.ListeMessagesErreurs,
                                    fichierImportApporteurs.Name,
                                    tiersAImporter.NumeroLigne,
                                    tiersAImporter.ErreurImport);
                            }
                        }
                    }

                    // Set only after the whole file has been read; rows rejected along the way are
                    // missing from this list.
                    businessResult.Value = resultat;
                }
            }
            catch (Exception)
            {
                // Any exception while loading reference data or while opening or reading the file
                // yields one file-level corrupt-file message. Rows added before the exception are
                // dropped because Value is never set, and the result keeps whatever success state
                // it had.
                GestRapportImportModule.AjouterMessageErreurFichier(this.ListeMessagesErreurs, fichierImportApporteurs.Name, ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursFormatFichierImport.FichierCorrompu, fichierImportApporteurs.Name));
            }

            return businessResult;
        }

        /// <summary>
        /// Fills blanks on a converted supplier with Spanish defaults. Only empty values are
        /// replaced, so anything taken from the file is kept. It is called only in the Spanish
        /// context, after conversion and before PaysTaxationId is set.
        /// </summary>
        private void GererVPDEspagne(FournisseurSaisie fournisseurSaisie)
        {
            // An empty birth name is treated as a row without a name: the code becomes the birth
            // name, company name, denomination and usual name. Example: code AP042 with no name
            // yields AP042 in all four fields.
            if (string.IsNullOrEmpty(fournisseurSaisie.PersonnePhysique.NomNaissance))
            {
                fournisseurSaisie.PersonnePhysique.NomNaissance = fournisseurSaisie.Code;
                fournisseurSaisie.Entreprise.Description.Denomination = fournisseurSaisie.Code;
                fournisseurSaisie.Entreprise.Description.Nom = fournisseurSaisie.Code;
                fournisseurSaisie.PersonnePhysique.Description.NomUsage = fournisseurSaisie.Code;
            }

            var listeAdresse = fournisseurSaisie.AdressesLivraison;
            if (!EnumerableHelper.IsNullOrEmpty(listeAdresse))
            {
                // Only the first delivery address gets the Spanish default country; any other
                // delivery address keeps an empty country.
                AdresseLivraison adresseLivraisonParDefaut = listeAdresse.FirstOrDefault();
                if (adresseLivraisonParDefaut != null && string.IsNullOrEmpty(adresseLivraisonParDefaut.Adresse.Pays))
                {
                    adresseLivraisonParDefaut.Adresse.Pays = CommonCst.Pays.Espagne;
                }
            }

            if (string.IsNullOrEmpty(fournisseurSaisie.InformationsFacturation.SituationTVA))
            {
                fournisseurSaisie.InformationsFacturation.SituationTVA = ImportCst.ValeursParDefaut.SITUATION_TVA_VPD_ESPAGNE;
            }

            // The billing type is set to TVATTC when its text form is empty.
            if (string.IsNullOrEmpty(fournisseurSaisie.InformationsFacturation.TypeFacturation.ToString()))
            {
                fournisseurSaisie.InformationsFacturation.TypeFacturation = Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum.TVATTC;
            }

            // The central account is copied from the supplier's family, looked up by id among the
            // loaded families. Without a matching family it stays empty.
            if (string.IsNullOrEmpty(fournisseurSaisie.InformationsComptables.CompteCentralisateur))
            {
                FamilleTiers familleTiers = this._importTiersDonneesAnnexes.DicoFamilleTiersParCode.Values.FirstOrDefault(familles => GuidHelper.IsEqual(familles.Id, fournisseurSaisie.FamilleTiersId));
                if (familleTiers != null)
                {
                    fournisseurSaisie.InformationsComptables.CompteCentralisateur = familleTiers.CompteFournisseur;
                }
            }
        }

        
        /// <summary>
        /// Builds an ImportDonneesManager for the file and links each destination column to the
        /// file column whose header matches, through a CopyTransformation. Each dictionary maps a
        /// destination key to an expected header name. Most are keyed by the destination column's
        /// Name, while the phone and fax groups are keyed by its NumeroColonne. The method is
        /// static, so it depends only on the file and not on the module's state.
        /// </summary>
        internal static BusinessResult<ImportDonneesManager> AlimenterManagerImportApporteur(FileInfo fichierImportApporteurs)
        {
            var businessResult = new BusinessResult<ImportDonneesManager>();
            // Main field mapping, searched by destination Name for every TypeChamp that has no
            // dedicated group below.
            var colonnesEligiblesATransformation = new Dictionary<string, string>()
                                                       {
                                                           { CommonCst.ImportTiers.Code, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCode },
                                                           { CommonCst.ImportTiers.Nom, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNom },
                                                           { CommonCst.ImportTiers.Prenom, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonnePrenom },
                                                           { CommonCst.ImportTiers.Titre, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTitre },
                                                           { CommonCst.ImportTiers.Pays, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonnePays },
                                                           { CommonCst.ImportTiers.AdresseFacturation1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresse },
                                                           { CommonCst.ImportTiers.AdresseFacturation2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresseFacturation2 },
                                                           { CommonCst.ImportTiers.AdresseFacturation3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresseFacturation3 },
                                                           { CommonCst.ImportTiers.CodePostal, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodePostal },
                                                           { CommonCst.ImportTiers.Commune, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCommune },
                                                           { CommonCst.ImportTiers.LivraisonNom, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNomLivraison },
                                                           { CommonCst.ImportTiers.AdresseLivraison1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresseLivraison1 },
                                                           { CommonCst.ImportTiers.AdresseLivraison2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresseLivraison2 },
                                                           { CommonCst.ImportTiers.AdresseLivraison3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAdresseLivraison3 },
                                                           { CommonCst.ImportTiers.LivraisonCodePostal, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodePostalLivraison },
                                                           { CommonCst.ImportTiers.LivraisonCommune, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneVilleLivraison },
                                                           { CommonCst.ImportTiers.Famille, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodeFamille },
                                                           { CommonCst.ImportTiers.LibelleFamille, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneLibelleFamille },
                                                           { CommonCst.ImportTiers.TypeFacturationFamille, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTypeFacturationFamille },
                                                           { CommonCst.ImportTiers.SituationTva, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneSituationTvaTiers },
                                                           { CommonCst.ImportTiers.Facturation, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTypeFacturationTiers },
                                                           { CommonCst.ImportTiers.CategorieTarifaire, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCategorieTarifaireTiers },
                                                           { CommonCst.ImportTiers.RistournePied, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonnePourcentageRistourneTiers },
                                                           { CommonCst.ImportTiers.RemiseLigne, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonnePourcentageRemiseTiers },
                                                           { CommonCst.ImportTiers.DelaisReglement, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodeDelaiReglementTiers },
                                                           { CommonCst.ImportTiers.ModeReglement, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodeModeReglementTiers },
                                                           { CommonCst.ImportTiers.Domiciliation, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneDomiciliationBanque },
                                                           { CommonCst.ImportTiers.Etablissement, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneEtablissementBanque },
                                                           { CommonCst.ImportTiers.Guichet, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneGuichetBanque },
                                                           { CommonCst.ImportTiers.NumCompte, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCompteBanque },
                                                           { CommonCst.ImportTiers.Cle, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCleBanque },
                                                           { CommonCst.ImportTiers.DateCreation, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneDateCreationTiers },
                                                           { CommonCst.ImportTiers.NrTVAintracommunautaire, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNumeroTvaTiers },
                                                           { CommonCst.ImportTiers.NrAccisesDeclarant, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNumeroAcciseTiers },
                                                           { CommonCst.ImportTiers.LivraisonTransporteur, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodeTransporteur },
                                                           { CommonCst.ImportTiers.NomTransporteur, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNomTransporteur },
                                                           { CommonCst.ImportTiers.BlocNote1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBlocNote1 },
                                                           { CommonCst.ImportTiers.BlocNote2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBlocNote2 },
                                                           { CommonCst.ImportTiers.BlocNote3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBlocNote3 },
                                                           { CommonCst.ImportTiers.BlocNote4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBlocNote4 },
                                                           { CommonCst.ImportTiers.BlocNote5, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBlocNote5 },
                                                           { CommonCst.ImportTiers.TitreLib, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneLibelleTitreTiers },
                                                           { CommonCst.ImportTiers.Email, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneEmail },
                                                           { CommonCst.ImportTiers.RemarqueLivraison1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneRemarqueLivraison1 },
                                                           { CommonCst.ImportTiers.RemarqueLivraison2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneRemarqueLivraison2 },
                                                           { CommonCst.ImportTiers.RemarqueLivraison3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneRemarqueLivraison3 },
                                                           { CommonCst.ImportTiers.RemarqueLivraison4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneRemarqueLivraison4 },
                                                           { CommonCst.ImportTiers.RemarqueLivraison5, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneRemarqueLivraison5 },
                                                           { CommonCst.ImportTiers.LivraisonPays, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCodePaysLivraison },
                                                           { CommonCst.ImportTiers.LibelleModeReglement, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneLibelleModeReglement },
                                                           { CommonCst.ImportTiers.LibelleDelaiReglement, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneLibelleDelaiReglement },
                                                           { CommonCst.ImportTiers.Inutilisable, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneInutilisable },
                                                           { CommonCst.ImportTiers.CompteComptable, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCompteTiers },
                                                           { CommonCst.ImportTiers.CompteCentralisateur, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneCompteCentralisateurTiers },
                                                           { CommonCst.ImportTiers.Autoliquidation, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneAutoliquidation },
                                                           { CommonCst.ImportTiers.NumeroIdentificationCifNif, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNumeroIdentificationCifNif },
                                                           { CommonCst.ImportTiers.AutreIdentifiant, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneIdentifiantAutre },
                                                           { CommonCst.ImportTiers.TypeIdentifiantEspagne, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTypeIdentifiantEspagne },
                                                           { CommonCst.ImportTiers.IBAN, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneIban },
                                                           { CommonCst.ImportTiers.BIC, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneBic },
                                                           { CommonCst.ImportTiers.NumeroInterprofession, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNumeroInterprofession }
                                                       };
            // Full-name columns (TypeChamp NomComplet) for the billing and delivery contacts.
            var colonnesEligiblesATransformationSep = new Dictionary<string, string>()
                                                          {
                                                              { CommonCst.ImportTiers.NomResponsableFacturation, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNomResponsableFacturation },
                                                              { CommonCst.ImportTiers.NomResponsableLivraison, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneNomResponsableLivraison }
                                                          };
            // Phone and fax groups are keyed by position. For example, a TelephoneFixe destination
            // with NumeroColonne 1 reads the NomColonneTelFixe2 header, while NumeroColonne 3 has
            // no entry and stays unmapped.
            var colonnesEligiblesATransformationTelephoneFixe = new Dictionary<int, string>()
                                                                         {
                                                                             { 0, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelFixe1 },
                                                                             { 1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelFixe2 },
                                                                             { 2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelFixe3 }
                                                                         };
            var colonnesEligiblesATransformationTelephoneLivraison = new Dictionary<int, string>()
                                                                             {
                                                                                 { 0, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelLivraison1 },
                                                                                 { 1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelLivraison2 },
                                                                                 { 2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneTelLivraison3 }
                                                                             };
            var colonnesEligiblesATransformationFax = new Dictionary<int, string>()
                                                           {
                                                               { 0, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneFax1 },
                                                               { 1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneFax2 }
                                                           };
            var colonnesEligiblesATransformationFaxLivraison = new Dictionary<int, string>()
                                                                    {
                                                                        { 0, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneFaxLivraison1 },
                                                                        { 1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneFaxLivraison2 }
                                                                    };
            // Free-zone groups, each searched by destination Name for its own TypeChamp.
            var colonnesEligiblesATransformationAlpha = new Dictionary<string, string>()
                                                             {
                                                                 { CommonCst.ImportTiers.ZoneLibreAlpha1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreAlpha1 },
                                                                 { CommonCst.ImportTiers.ZoneLibreAlpha2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreAlpha2 },
                                                                 { CommonCst.ImportTiers.ZoneLibreAlpha3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreAlpha3 },
                                                                 { CommonCst.ImportTiers.ZoneLibreAlpha4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreAlpha4 }
                                                             };
            var colonnesEligiblesATransformationNum = new Dictionary<string, string>()
                                                           {
                                                               { CommonCst.ImportTiers.ZoneLibreNum1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreNum1 },
                                                               { CommonCst.ImportTiers.ZoneLibreNum2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreNum2 },
                                                               { CommonCst.ImportTiers.ZoneLibreNum3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreNum3 },
                                                               { CommonCst.ImportTiers.ZoneLibreNum4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreNum4 }
                                                           };
            var colonnesEligiblesATransformationListe = new Dictionary<string, string>()
                                                             {
                                                                 { CommonCst.ImportTiers.ZoneLibreListe1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe1 },
                                                                 { CommonCst.ImportTiers.ZoneLibreListe2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe2 },
                                                                 { CommonCst.ImportTiers.ZoneLibreListe3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe3 },
                                                                 { CommonCst.ImportTiers.ZoneLibreListe4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe4 },
                                                                 { CommonCst.ImportTiers.ZoneLibreListe5, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe5 },
                                                                 { CommonCst.ImportTiers.ZoneLibreListe6, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListe6 }
                                                             };
            var colonnesEligiblesATransformationListeLibelle = new Dictionary<string, string>()
                                                                    {
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle1 },
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle2 },
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle3, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle3 },
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle4, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle4 },
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle5, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle5 },
                                                                        { CommonCst.ImportTiers.ZoneLibreListeLibelle6, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreListeLibelle6 }
                                                                    };
            var colonnesEligiblesATransformationDate = new Dictionary<string, string>()
                                                            {
                                                                { CommonCst.ImportTiers.ZoneLibreDate1, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreDate1 },
                                                                { CommonCst.ImportTiers.ZoneLibreDate2, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomColonneZoneLibreDate2 }
                                                            };
            // The constructor reports its errors through brImportDonnees, which is merged so a failure stops
            // the mapping.
            BusinessResult brImportDonnees = new BusinessResult();
            var importDonneesManager = new ImportDonneesManager(fichierImportApporteurs.FullName, ImportCst.TypeChoixImport.ImportTiers, true, brImportDonnees);
            businessResult.Merge(brImportDonnees);
            // Without a usable manager the mapping is skipped and Value is left unset, and the
            // merged violations make CreerEntitesApporteur stop at this stage.
            if (businessResult.IsSuccess)
            {
                foreach (var colonne in importDonneesManager.ListColumnDest)
                {
                    string nomColonne = string.Empty;
                    bool isColonneTrouve = false;
                    // The destination column's TypeChamp selects which dictionary is searched; any
                    // type not listed falls through to the main mapping by Name.
                    if (colonne.TypeChamp == TypeChampEnum.TelephoneFixe)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationTelephoneFixe.TryGetValue(colonne.NumeroColonne, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.TelephoneLivraison)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationTelephoneLivraison.TryGetValue(colonne.NumeroColonne, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.TelecopieFixe)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationFax.TryGetValue(colonne.NumeroColonne, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.TelecopieLivraison)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationFaxLivraison.TryGetValue(colonne.NumeroColonne, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.ZoneAlpha)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationAlpha.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.ZoneNumerique)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationNum.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.ZoneDate)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationDate.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.ZoneListe)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationListe.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.ListeLibelle)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationListeLibelle.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else if (colonne.TypeChamp == TypeChampEnum.NomComplet)
                    {
                        isColonneTrouve = colonnesEligiblesATransformationSep.TryGetValue(colonne.Name, out nomColonne);
                    }
                    else
                    {
                        isColonneTrouve = colonnesEligiblesATransformation.TryGetValue(colonne.Name, out nomColonne);
                    }

                    // A destination with no dictionary entry, or whose expected header is absent
                    // from the file, gets no transformation here.
                    if (isColonneTrouve)
                    {
                        // Headers are matched ignoring case, and the first match wins if the file
                        // repeats a header.
                        ColumnSource columnSource = importDonneesManager.ListColumnSource.Where(colonneSource => colonneSource.Name.Equals(nomColonne, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        if (columnSource != null)
                        {
                            // The copy transformation carries the source column as it is. It is
                            // added to the destination's list, which may already hold other
                            // transformations.
                            var copy = new CopyTransformation { ColonneSource = columnSource };

                            colonne.ListeTransformationsAssociees.Add(copy);
                        }
                    }
                }

                // Value is set only when the manager was built without error.
                businessResult.Value = importDonneesManager;
            }

            return businessResult;
        }
        
        /// <summary>
        /// Persists the shared reference data, mirrors each carrier through the interop proxy, then
        /// saves the same data through ImportTiersUIRules.SauverDonneesDelphi, merging both service
        /// results. The UI caches are cleared afterwards on every call, including when
        /// donneesAnnexes is null or a save failed.
        /// </summary>
        private BusinessResult SauverDonneesAnnexes(
            ImportTiersAnnexes donneesAnnexes
            )
        {
            BusinessResult brSauverDonneesTiers = new BusinessResult();

            if (donneesAnnexes != null)
            {
                brSauverDonneesTiers.Merge(ServiceProviderHelper<IImportTiersService>.Instance.SauverDonneesAnnexes(donneesAnnexes));
                
                // Every carrier in the dictionary is mirrored whether or not the save above
                // succeeded; the proxy call returns nothing that is checked here.
                foreach (Transporteur transporteur in donneesAnnexes.DicoTransporteurParCode.Values)
                {
                    TiersInteropServiceProxy.Instance.SauverTransporteur(transporteur.Id);
                }
                
                brSauverDonneesTiers.Merge(ImportTiersUIRules.SauverDonneesDelphi(donneesAnnexes));
            }

            // On invalide le cache des délais règlement et des modes de règlements
            InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).InvaliderListe();
            InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription).InvaliderListe();

            // Invalidation du cache des catégories tarifaires.
            InstanceFor<CategorieTarifaireUIService>(CategorieTarifaireUIService.DefaultDescription).InvaliderListe();
            InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).InvaliderListe();
            InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).InvaliderListe();
            InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).InvaliderListe();
            // The title cache is cleared through the data provider, and the general tiers
            // parameters through InvaliderElement rather than a list reset.
            InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).InvalideCacheTitre();

            InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).InvaliderElement();
            return brSauverDonneesTiers;
        }

        /// <summary>
        /// Records interprofession numbers for suppliers that are outside
        /// listeIdFournisseurEnErreur and have a non-empty number, then saves them together with
        /// the list already stored. Example: 3 suppliers, one failed and one without a number, plus
        /// 5 stored entries, give 1 new entry and 6 entries saved. If the stored list cannot be
        /// loaded, nothing is saved and the failure is returned.
        /// </summary>
        private static BusinessResult SauverNumeroInterprofessionFournisseur(List<FournisseurSaisie> listeFournisseurSaisie, List<Guid> listeIdFournisseurEnErreur)
        {
            BusinessResult resultat = new BusinessResult();
            var listeFournisseurSaisieSansErreur = new List<FournisseurSaisie>();
            // Failed suppliers are excluded first, so only suppliers that were saved can get a
            // number.
            foreach (FournisseurSaisie fournisseurSaisie in listeFournisseurSaisie)
            {
                if (!listeIdFournisseurEnErreur.Contains(fournisseurSaisie.Id))
                {
                    listeFournisseurSaisieSansErreur.Add(fournisseurSaisie);
                }
            }

            List<FournisseurInterprofession> listeFournisseurInterprofession = new List<FournisseurInterprofession>();
            foreach (FournisseurSaisie fournisseurSaisie in listeFournisseurSaisieSansErreur)
            {
                if (!string.IsNullOrEmpty(fournisseurSaisie.NumeroInterprofession))
                {
                    FournisseurInterprofession fournisseurInterprofession = new FournisseurInterprofession();
                    fournisseurInterprofession.TiersId = fournisseurSaisie.Id;
                    fournisseurInterprofession.NumInterprofession = fournisseurSaisie.NumeroInterprofession;
                    listeFournisseurInterprofession.Add(fournisseurInterprofession);
                }
            }

            BusinessResult<List<FournisseurInterprofession>> brListeFournisseurInterprofession = ServiceProviderHelper<IFournisseurInterprofessionService>.Instance.ChargerListeFournisseurInterprofession();
            resultat.Merge(brListeFournisseurInterprofession);
            if (resultat.IsSuccess)
            {
                // New entries come first, followed by the stored ones, and the whole combined list
                // is passed to the save call.
                listeFournisseurInterprofession.AddRange(brListeFournisseurInterprofession.Value);
                // The save is skipped only when there is neither a new entry nor a stored one.
                if (!EnumerableHelper.IsNullOrEmpty(listeFournisseurInterprofession))
                {
                    resultat.Merge(ServiceProviderHelper<Lanlavik.GC.Cuverie.Parametres.IFournisseurInterprofessionService>.Instance.SauverListeFournisseurInterprofession(listeFournisseurInterprofession));
                }
            }

            return resultat;
        }
    }
}
