/*
 * Imports reference records from rows that have already been read and numbered: materials,
 * technical parameters, parcels with their encépagements, units and cépages. Each import loads the
 * stored records once and walks the incoming rows in order. It checks each row's code or label
 * against both the stored records and the rows accepted earlier in the same call, then saves what
 * passes through the matching entity service. Per-row problems become warnings carrying the row
 * number, merged into one BusinessResult returned to the caller. Work runs inside a
 * GCDataAccessSession whose Complete call is reached only while that merged result is still
 * successful.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service pour les import de travail de cave vendanges
    /// </summary>
    public class ImportTravailCaveVendangesService : Lanlavik.ServiceModel.ServiceBase, IImportTravailCaveVendangesService
    {
        #region #Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ImportTravailCaveVendangesService()
        {
        }

        #endregion

        #region #Méthodes publiques (import de matériels)

        /// <summary>
        /// Importe les matériels d'après la liste fournie.
        /// </summary>
        /// <param name="listeFournisseursExistants">Fournisseurs existants (nécessaire pour détérminer les FournisseurId pour les importer).</param>
        /// <param name="listeMaterielsImportesAEnregistrer">Liste des matériels à importer.</param>
        /// <returns>Bilan de l'opération d'import.</returns>
        public BusinessResult ImporterMateriels(List<Fournisseur> listeFournisseursExistants, List<MaterielImporte> listeMaterielsImportesAEnregistrer)
        {
            // brGlobal gathers every outcome of the call: load results, each row's merged result
            // and save results. Its IsSuccess decides both the early exits and whether the session
            // is completed.
            var brGlobal = new BusinessResult();
            // Counts rows handed to SauverMateriel. When it is still zero after the session
            // closes, a final "no entity imported" warning naming the material entity is added.
            var nbreMaterielsImportes = 0;

            // Every load and save below runs in this one session. Complete is reached only at the
            // end while brGlobal is successful, so each return or break taken on failure leaves
            // the block without it.
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                var categorieMaterielService = new CategorieMaterielService();
                // Categories are loaded once and kept in memory. A row naming an unknown category
                // label adds to this same list, so the list stays the lookup for the rest of the
                // loop.
                var listeCategoriesMateriels = categorieMaterielService.ChargerCodesLibelles(out var brException);
                brGlobal.Merge(brException);

                // A failed load stops the import before any row is read. Returning from inside the
                // block also skips the zero-count warning further down.
                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }

                var materielService = new MaterielService();
                // Stored materials feed two checks: their codes feed the duplicate-code check and
                // their labels feed the label-clash check. Each saved row is appended here so
                // later rows see it.
                var listeMaterielsExistants = materielService.ChargerMateriels(out brException);
                brGlobal.Merge(brException);

                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }

                // Flat code list handed to VerifierCodeExistant. It starts with the stored codes
                // and grows with each saved material, so codes saved from earlier rows are part of
                // what later rows are checked against.
                var listeCodesMatExistants = new List<string>();
                foreach (var materiel in listeMaterielsExistants)
                { 
                    listeCodesMatExistants.Add(materiel.Code);
                }
                

                foreach (var materielImporte in listeMaterielsImportesAEnregistrer)
                {
                    // Per-row result. Only its violations decide whether this row is saved;
                    // everything it holds is merged into brGlobal once the row is done.
                    var brMaterielEnCours = new BusinessResult();

                    // Recalcul de l'id du fournisseur
                    var resultatRecupFournisseur = ImportParametresRules.RecupererFournisseurId(listeFournisseursExistants, materielImporte.FournisseurCode,  materielImporte.NumeroLigne);
                    // The supplier id is looked up by FournisseurCode in the caller's list. The
                    // rule's report goes into the row result, where the save gate below looks for
                    // ProprieteObligatoireNonExistante.
                    materielImporte.FournisseurId = resultatRecupFournisseur.Value;
                    brMaterielEnCours.Merge(resultatRecupFournisseur);


                    // Recalcul de l'id de la catégorie de matériel
                    var categorieMatExistante = listeCategoriesMateriels.Find(x => String.Equals(x.Libelle, materielImporte.CategorieMaterielLibelle, StringComparison.OrdinalIgnoreCase));

                    // The category is matched by label, ignoring case, and an unknown label
                    // creates a category instead of rejecting the row. Example: rows 5 and 9 both
                    // name an unknown "Pompes". Row 5 saves it with a new Guid and adds it to the
                    // list; row 9 then finds it and reuses the same id.
                    if (categorieMatExistante == null)
                    {
                        categorieMatExistante = new CategorieMateriel { Id = Guid.NewGuid(), Libelle = materielImporte.CategorieMaterielLibelle };
                        // The new category is saved at once, as a one-item first list with two
                        // empty lists. It therefore exists before the material that refers to it
                        // is saved.
                        categorieMaterielService.SauverCodesLibelles(new List<CategorieMateriel> { categorieMatExistante }, new List<CategorieMateriel>(), new List<CategorieMateriel>(), out brException);
                        brGlobal.Merge(brException);

                        // A failed category save ends the whole loop, not just this row. No
                        // further rows are read and the session is left without Complete.
                        if (!brGlobal.IsSuccess)
                        {
                            break;
                        }

                        // Adding to the in-memory list is what lets later rows with the same label
                        // reuse this category instead of creating another one.
                        listeCategoriesMateriels.Add(categorieMatExistante);
                        materielImporte.CategorieMaterielId = categorieMatExistante.Id;
                    }
                    else
                    {
                        materielImporte.CategorieMaterielId = categorieMatExistante.Id;
                    }
                    // Verif Code existant
                    var resultatVerifCode = ImportEntitesRules.VerifierCodeExistant(listeCodesMatExistants, materielImporte.Code, materielImporte.NumeroLigne);
                    // The value returned by the code rule replaces the row's code. The save, the
                    // code list and any label renaming all use that returned form.
                    materielImporte.Code = resultatVerifCode.Value;
                    brMaterielEnCours.Merge(resultatVerifCode);

                    // A row is saved only when neither ProprieteObligatoireNonExistante nor
                    // ProprieteDejaExistante was recorded for it. Warnings of any other kind in
                    // the row result do not block it.
                    if (!brMaterielEnCours.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                        && !brMaterielEnCours.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // Label rules: a blank label takes the code, and no clash check follows. A
                        // non-blank label that equals a stored material's label, ignoring case, is
                        // passed to RenommerLibelle together with the code and LIBELLE_TAILLE.
                        if (materielImporte.Libelle.IsNullOrEmptyWithTrim())
                        {
                            materielImporte.Libelle = materielImporte.Code;
                        }
                        else if (listeMaterielsExistants.Exists(x => String.Equals(x.Libelle, materielImporte.Libelle, StringComparison.OrdinalIgnoreCase)))
                        {
                            materielImporte.Libelle = ImportEntitesRules.RenommerLibelle(materielImporte.Libelle, materielImporte.Code, CommonCst.TailleDonnees.LIBELLE_TAILLE);
                        }

                        // Whatever Id the imported row held is overwritten with a fresh Guid
                        // before saving.
                        materielImporte.Id = Guid.NewGuid();

                        // The imported object itself is saved. It carries the supplier id,
                        // category id, code and label set in the steps above.
                        materielService.SauverMateriel(materielImporte, out brException);
                        brMaterielEnCours.Merge(brException);

                        nbreMaterielsImportes++;

                        // Mise à jour des listes pour prochaines itérations
                        listeCodesMatExistants.Add(materielImporte.Code);
                        // Appending the saved row to both lists makes its code and label count as
                        // taken for every later row in this call.
                        listeMaterielsExistants.Add(materielImporte);
                    }
                    else
                    {
                        // A rejected row is not saved. It gets an ImportLigneErreur warning with
                        // its row number on top of the warnings that caused the rejection.
                        brMaterielEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, materielImporte.NumeroLigne);
                    }
                    brGlobal.Merge(brMaterielEnCours);

                    // After each row's merge, a failure in brGlobal ends the loop. The rows after
                    // it are not processed and the session is not completed.
                    if (!brGlobal.IsSuccess)
                    {
                        break;
                    }
                }

                // Reached with success only if every load, category save and material save left
                // brGlobal successful.
                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }

            }

            // Runs after the session is disposed, on both the completed and the failed path. Only
            // the early returns inside the block bypass it.
            if (nbreMaterielsImportes == 0)
            {
                brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Materiel"));
            }

            return brGlobal;
        }
        #endregion

        #region #Méthodes publiques (import de paramètres techniques)
        /// <summary>
        /// Importe les paramètres techniques d'après la liste fournie.
        /// </summary>        
        /// <param name="listeParamsTechsImportesAEnregistrer">Liste des paramètres techniques à importer.</param>
        /// <returns>Bilan de l'opération d'import.</returns>
        public BusinessResult ImporterParamsTechs(List<ParamTechImporte> listeParamsTechsImportesAEnregistrer)
        {
            // This import opens no session and keeps no counter. It sorts the rows by kind, then
            // calls one helper per kind, and each helper opens and completes its own session.
            var brGlobal = new BusinessResult();

            var listeTypesOperation = new List<ParamTechImporte>();
            var listeJustificationsOperation = new List<ParamTechImporte>();
            var listeTypesEntretien = new List<ParamTechImporte>();
            var listeDestinationsSortie = new List<ParamTechImporte>();
            var listeTypesEcart = new List<ParamTechImporte>();
            var listeTypesRemplissage = new List<ParamTechImporte>();
            var listeTypesJus = new List<ParamTechImporte>();
            var listeTypesVendange = new List<ParamTechImporte>();
            var listeQualitesVendange = new List<ParamTechImporte>();
            var listeEtatsVigne = new List<ParamTechImporte>();

            // Rows are dispatched on TypeParamTech into ten lists, keeping their input order. A
            // value matched by none of the cases falls through the switch, and that row is dropped
            // without any warning.
            foreach (var paramtechImporte in listeParamsTechsImportesAEnregistrer)
            {
                switch (paramtechImporte.TypeParamTech)
                {
                    case TypeParamTechEnum.TypeOperation:
                        listeTypesOperation.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.JustificationOperation:
                        listeJustificationsOperation.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.TypeEntretien:
                        listeTypesEntretien.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.DestinationSortie:
                        listeDestinationsSortie.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.TypeEcart:
                        listeTypesEcart.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.TypeRemplissage:
                        listeTypesRemplissage.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.TypeJus:
                        listeTypesJus.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.TypeVendange:
                        listeTypesVendange.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.QualiteVendange:
                        listeQualitesVendange.Add(paramtechImporte);
                        break;
                    case TypeParamTechEnum.EtatVigne:
                        listeEtatsVigne.Add(paramtechImporte);
                        break;
                }
            }

            // Kinds are handled in a fixed order, from EnregistrerTypesOperation through
            // EnregistrerEtatsVigne. The first helper whose merged result is not successful stops
            // the chain, and kinds after it are never called. Helpers already run were successful,
            // so each of them has called Complete on its own session.
            brGlobal.Merge(EnregistrerTypesOperation(listeTypesOperation));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerJustificationsOperation(listeJustificationsOperation));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerTypesEntretien(listeTypesEntretien));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerDestinationsSortie(listeDestinationsSortie));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerTypesEcart(listeTypesEcart));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerTypesRemplissage(listeTypesRemplissage));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerTypesJus(listeTypesJus));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerTypesVendange(listeTypesVendange));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            brGlobal.Merge(EnregistrerQualitesVendange(listeQualitesVendange));
            if (!brGlobal.IsSuccess)
            {
                return brGlobal;
            }

            // The last helper's result is merged and returned without a check, since nothing
            // follows it.
            brGlobal.Merge(EnregistrerEtatsVigne(listeEtatsVigne));

            return brGlobal;
        }
        #endregion

        #region #Méthodes publiques (import de parcelles)

        /// <summary>
        /// Importe les parcelles d'après la liste fournie.
        /// </summary>
        /// <param name="listeFamillesProduitsExistantes">Familles de produits existantes (nécessaire pour déterminer les FamArtVinAlcId pour les importer).</param>
        /// <param name="listeFournisseursExistants">Fournisseurs existants (nécessaire pour déterminer les FournisseurId pour les importer).</param>
        /// <param name="listeParcellesImporteesAEnregistrer">Liste des parcelles à importer.</param>
        /// <returns>Bilan de l'opération d'import.</returns>
        public BusinessResult ImporterParcelles(List<FamArt> listeFamillesProduitsExistantes, List<Fournisseur> listeFournisseursExistants, List<ParcelleImportee> listeParcellesImporteesAEnregistrer)
        {
            // Collects load results, every parcel's merged row result and save results. It is
            // returned to the caller with the zero-count warning added when nothing was saved.
            var brGlobal = new BusinessResult();
            var nbreParcellesImportees = 0;

            // Loading, encépagement checks and parcel saves share this session. Complete is
            // reached only if brGlobal is successful after the loop.
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                var parcelleService = new ParcelleService();
                // Stored parcels give the codes for the duplicate check and the labels for the
                // clash check. Each saved parcel is appended so later rows see it.
                var listeParcellesExistantes = parcelleService.ChargerParcelles(out var brException);
                brGlobal.Merge(brException);
                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }

                var cepageService = new CepageService();
                // ChargerCepages returns a result that carries its list in Value. That result is
                // merged directly into brGlobal instead of going through an out parameter.
                var listeCepagesExistants = cepageService.ChargerCepages();
                brGlobal.Merge(listeCepagesExistants);
                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }

                // Cépages are read once and passed to ImporterEncepagements for every parcel. This
                // import never adds to the list.
                var listeCepages = listeCepagesExistants.Value;

                var listeCodesParcelleExistants = new List<string>();
                foreach (var parcelle in listeParcellesExistantes)
                {
                    listeCodesParcelleExistants.Add(parcelle.Code);
                }

                foreach (var parcelleImportee in listeParcellesImporteesAEnregistrer)
                {
                    // Per-parcel result. It also receives every warning from the parcel's
                    // encépagement lines.
                    var brParcelleEnCours = new BusinessResult();

                    // Recalcul de l'id du apporteur
                    var resultatRecupApporteur = ImportParametresRules.RecupererFournisseurId(listeFournisseursExistants, parcelleImportee.ApporteurCode, parcelleImportee.NumeroLigne);
                    // The apporteur id is looked up by ApporteurCode in the caller's supplier
                    // list. The rule's report stays in the row result, but the gate below looks
                    // only for a duplicate code, so that report does not stop the parcel at this
                    // point.
                    parcelleImportee.ApporteurId = resultatRecupApporteur.Value;
                    brParcelleEnCours.Merge(resultatRecupApporteur);

                    // Vérif Code existant
                    var resultatVerifCode = ImportEntitesRules.VerifierCodeExistant(listeCodesParcelleExistants, parcelleImportee.Code, parcelleImportee.NumeroLigne);
                    parcelleImportee.Code = resultatVerifCode.Value;
                    brParcelleEnCours.Merge(resultatVerifCode);

                    // Only ProprieteDejaExistante rejects the parcel here. A parcel left without
                    // any encépagement is rejected after the encépagements are built.
                    if (!brParcelleEnCours.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // Unlike materials, the clash check below is not an else branch, so a
                        // blank label first takes the code and is then checked too. Example: a
                        // blank label on code P12 becomes "P12"; if a stored parcel is labelled
                        // "p12", the label goes through RenommerLibelle with P12 and
                        // LIBELLE_TAILLE.
                        if (parcelleImportee.Libelle.IsNullOrEmptyWithTrim())
                        {
                            parcelleImportee.Libelle = parcelleImportee.Code;
                        }

                        if (listeParcellesExistantes.Exists(x => String.Equals(x.Libelle, parcelleImportee.Libelle, StringComparison.OrdinalIgnoreCase)))
                        {
                            parcelleImportee.Libelle = ImportEntitesRules.RenommerLibelle(parcelleImportee.Libelle, parcelleImportee.Code, CommonCst.TailleDonnees.LIBELLE_TAILLE);
                        }

                        // A new Parcelle is built instead of saving the imported object. It gets a
                        // fresh Guid and only the label, code and apporteur id; Encepagements is
                        // filled by the helper below.
                        var parcelleAEnregistrer = new Parcelle();
                        parcelleAEnregistrer.Id = Guid.NewGuid();
                        parcelleAEnregistrer.Libelle = parcelleImportee.Libelle;
                        parcelleAEnregistrer.Code = parcelleImportee.Code;
                        parcelleAEnregistrer.ApporteurId = parcelleImportee.ApporteurId;

                        // The helper adds only encépagement lines that passed their own checks,
                        // and merges every line's warnings into brParcelleEnCours.
                        ImporterEncepagements(listeFamillesProduitsExistantes, listeCepages, parcelleImportee, brParcelleEnCours, parcelleAEnregistrer);

                        // A parcel with no accepted encépagement is not saved, and the counter is
                        // not raised. This covers a parcel that came with no encépagement lines as
                        // well as one whose every line was rejected. It gets a mandatory-property
                        // warning and an ImportLigneErreur.
                        if (parcelleAEnregistrer.Encepagements.IsNullOrEmpty())
                        {
                            brParcelleEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportParametres.EncepagementObligatoire"), "", "", parcelleImportee.NumeroLigne);
                            brParcelleEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, parcelleImportee.NumeroLigne);
                        }
                        else
                        {
                            // Saving comes after the encépagement step, so the parcel is written
                            // with every accepted encépagement already attached.
                            parcelleService.SauverParcelle(parcelleAEnregistrer, out brException);
                            brParcelleEnCours.Merge(brException);
                            nbreParcellesImportees++;

                            // Mise à jour des listes pour prochaines itérations
                            listeCodesParcelleExistants.Add(parcelleAEnregistrer.Code);
                            // The saved parcel joins both lookups, so later rows in this call are
                            // checked against its code and label.
                            listeParcellesExistantes.Add(parcelleAEnregistrer);
                        }
                    }
                    else
                    {
                        brParcelleEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, parcelleImportee.NumeroLigne);
                    }

                    brGlobal.Merge(brParcelleEnCours);

                    // A failure in the merged result ends the loop. Remaining parcels are skipped
                    // and the session is not completed.
                    if (!brGlobal.IsSuccess)
                    {
                        break;
                    }

                }

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Added after the session is disposed. The early returns after a failed load bypass
            // it.
            if (nbreParcellesImportees == 0)
            {
                brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Parcelle"));
            }

            return brGlobal;
        }

        /// <summary>
        /// Importe les encepagements d'après la liste fournie.
        /// </summary>
        /// <param name="listeFamillesProduitsExistantes">Familles de produits existantes (nécessaire pour déterminer les FamArtVinAlcId pour les importer).</param>
        /// <param name="listeCepages">Cépages existants (nécessaire pour déterminer les CepageId pour les importer).</param>
        /// <param name="parcelleImportee">Parcelle aavec les encépagments à importer.</param>
        /// <param name="brEnregistrementParcelle">Business result de l'enregistrement courant de la parcelle.</param>
        /// <param name="parcelleAEnregistrer">Parcelle à enregistrer.</param>
        private static void ImporterEncepagements(List<FamArt> listeFamillesProduitsExistantes, List<Cepage> listeCepages, ParcelleImportee parcelleImportee, BusinessResult brEnregistrementParcelle, Parcelle parcelleAEnregistrer)
        {
            // Each encépagement line gets its own result. An unknown cépage code is a missing
            // mandatory property and rejects the line. An unknown family code is only a
            // non-mandatory warning, and the line is kept without FamPdtId. Accepted lines go into
            // parcelleAEnregistrer.Encepagements.
            foreach (var encepagementImporte in parcelleImportee.EncepagementsImportes)
            {
                var brEnregistrementEncep = new BusinessResult();

                var encepagementAEnregistrer = new Encepagement();
                // Each encépagement gets a new Guid. Plantation date, réforme date and surface are
                // copied unchanged.
                encepagementAEnregistrer.Id = Guid.NewGuid();
                encepagementAEnregistrer.DtPlantation = encepagementImporte.DtPlantation;
                encepagementAEnregistrer.DtReforme = encepagementImporte.DtReforme;
                encepagementAEnregistrer.Surface = encepagementImporte.Surface;

                // The cépage is matched by code, ignoring case, in the list loaded by the caller.
                // When nothing matches, CepageId is left as constructed and the warning below is
                // recorded.
                var cepage = listeCepages.Find(x => String.Equals(x.Code, encepagementImporte.CepageCode, StringComparison.OrdinalIgnoreCase));
                if (cepage != null)
                {
                    encepagementAEnregistrer.CepageId = cepage.Id;
                }
                else
                {
                    brEnregistrementEncep.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCepage"), encepagementImporte.CepageCode, encepagementImporte.NumeroLigne);
                }

                // A blank family code skips the lookup entirely. FamPdtId is then left unset and
                // no warning is added.
                if (!encepagementImporte.FamPdtCode.IsNullOrEmptyWithTrim())
                {
                    var famPdt = listeFamillesProduitsExistantes.Find(x => String.Equals(x.Code, encepagementImporte.FamPdtCode, StringComparison.OrdinalIgnoreCase));
                    if (famPdt != null)
                    {
                        // The id stored on the encépagement is the family's VinAlcId.
                        encepagementAEnregistrer.FamPdtId = famPdt.VinAlcId;
                    }
                    else
                    {
                        brEnregistrementEncep.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamPdt"), encepagementImporte.FamPdtCode, encepagementImporte.NumeroLigne);
                    }
                }

                // Only ProprieteObligatoireNonExistante, which an unknown cépage code records,
                // keeps the line out. The non-mandatory family warning does not.
                if (!brEnregistrementEncep.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante))
                {
                    parcelleAEnregistrer.Encepagements.Add(encepagementAEnregistrer);
                }
                else
                {
                    // A rejected line is also marked ImportLigneErreur with its own row number,
                    // which can differ from the parcel's row number.
                    brEnregistrementEncep.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, encepagementImporte.NumeroLigne);
                }

                // Merging into the parcel's result makes every line warning part of the parcel's
                // outcome, and through it part of brGlobal.
                brEnregistrementParcelle.Merge(brEnregistrementEncep);
            }
        }

        #endregion

        #region #Méthodes publiques (import d'unités)
        /// <summary>
        /// Importe les unités d'après la liste fournie.
        /// </summary>       
        /// <param name="listeUnitesImporteesAEnregistrer">Liste des unités à importer.</param>
        /// <returns>Bilan de l'opération d'import.</returns>
        public BusinessResult ImporterUnites(List<UniteImportee> listeUnitesImporteesAEnregistrer)
        {
            // Collects the load result, duplicate warnings and the save result. Rows are not given
            // a per-row result here; their warnings go straight into this one.
            var brGlobal = new BusinessResult();
            var nbreUnitesImportes = 0;

            // The load and the single batch save share this session. Complete is reached only if
            // brGlobal is successful after the save.
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {               
                var uniteService = new UniteService();
                // Only new units are collected here, for one batch save after the loop; nothing is
                // written row by row.
                var listeDesUnites = new List<Unite>();
                var listeDesUnitesExistantes = uniteService.ChargerUnites(out var brException);
                brGlobal.Merge(brException);
                // On a failed load the method returns before reading any row, without saving and
                // without the zero-count warning.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }
                foreach (var unite in listeUnitesImporteesAEnregistrer)
                {
                    // Units are matched by label, ignoring case, against stored units and units
                    // accepted earlier in this call. Example: rows "Kg" then "KG" in one file. The
                    // first is added; the second gets ProprieteDejaExistante with its label and an
                    // ImportLigneErreur.
                    if (!listeDesUnitesExistantes.Exists(x => String.Equals(x.Libelle, unite.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        // The imported Id, label and Poids are copied as given; no Guid is
                        // generated here.
                        var unitEnregistree = new Unite
                        {
                            Id = unite.Id,
                            Libelle = unite.Libelle,
                            Poids = unite.Poids
                        };
                        listeDesUnites.Add(unitEnregistree);
                        // Adding to the stored list is what makes a later row with the same label
                        // count as a duplicate.
                        listeDesUnitesExistantes.Add(unitEnregistree);                        
                        nbreUnitesImportes++;
                    }
                    else
                    {
                        // Duplicate warnings carry the label and the row number. The loop has no
                        // early exit, so every row is examined.
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, unite.Libelle, unite.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, unite.NumeroLigne);
                    }
                }
                // One SauverUnites call writes every accepted unit, with two empty lists in the
                // other positions. It runs even when no unit was accepted.
                uniteService.SauverUnites(listeDesUnites, new List<Unite>(), new List<System.Guid>(), out brException);
                brGlobal.Merge(brException);
                if (brGlobal.IsSuccess)
                {
                    // Reached only when the load and the batch save both left brGlobal successful.
                    session.Complete();
                }

            }

            if (nbreUnitesImportes == 0)
            {
                // Added after the session is disposed, whether or not the batch save succeeded.
                brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Unite"));
            }

            return brGlobal;
        }
        #endregion

        #region #Méthodes publiques (import de cépages)
        /// <summary>
        /// Importe les cépages d'après la liste fournie.
        /// </summary>       
        /// <param name="listCepagesImportesAEnregistrer">Liste des cépages à importer.</param>
        /// <returns>Bilan de l'opération d'import.</returns>
        public BusinessResult ImporterCepages(List<CepageImporte> listCepagesImportesAEnregistrer)
        {
            // Collects the load results, every row's merged result and the batch save result.
            var brGlobal = new BusinessResult();
            var nbreCepagesImportes = 0;

            // Both loads and the batch save share this session. Complete is reached only if
            // brGlobal is successful after the save.
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                var cepageService = new CepageService();
                var listeCepagesAEnregistrer = new List<Cepage>();

                // The stored cépages come back inside a result whose Value holds the list. Merging
                // it directly lets a failed load stop the method.
                var listeCepagesExistants = cepageService.ChargerCepages();
                brGlobal.Merge(listeCepagesExistants);
                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }


                // The code list starts with the stored codes and grows with each accepted cépage,
                // so codes accepted from earlier rows count as taken.
                var listeCodesCepagesExistants = new List<string>();
                foreach (var cepage in listeCepagesExistants.Value)
                {
                    listeCodesCepagesExistants.Add(cepage.Code);
                }

                // TypeRaisin entries are loaded once. Each row's TypeRaisinId must equal one of
                // their Id values exactly, with an ordinal, case-sensitive comparison.
                var listeTypesRaisin = new TypeRaisinService().ChargerCodesResources(out var brException);
                brGlobal.Merge(brException);
                if (!brGlobal.IsSuccess)
                {
                    return brGlobal;
                }

                // Unlike materials and parcels, rows are only collected here and written in one
                // SauverCepages call after the loop. The loop has no early exit on failure.
                foreach (var cepageImporte in listCepagesImportesAEnregistrer)
                {
                    var brCepageEnCours = new BusinessResult();

                    // Vérif Code existant
                    var resultatVerifCode = ImportEntitesRules.VerifierCodeExistant(listeCodesCepagesExistants, cepageImporte.Code, cepageImporte.NumeroLigne);
                    // The value returned by the code rule replaces the row's code before the label
                    // and code checks below use it.
                    cepageImporte.Code = resultatVerifCode.Value;
                    brCepageEnCours.Merge(resultatVerifCode);

                    // A duplicate reported by the code rule skips every later check for the row.
                    if (!brCepageEnCours.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // An unknown TypeRaisinId records ProprieteObligatoireNonExistante. The
                        // row still goes through the label and code steps, but the check further
                        // down keeps it out of the batch.
                        if (!listeTypesRaisin.Exists(x => String.Equals(x.Id, cepageImporte.TypeRaisinId, StringComparison.Ordinal)))
                        {
                            brCepageEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Cepage"), cepageImporte.Code, cepageImporte.NumeroLigne);
                        }

                        Cepage cepageAEnregistrer = null;

                        // The label is checked against stored cépages and against cépages accepted
                        // earlier in this call, ignoring case. A clash appends a space and the
                        // code. Example: "Syrah" already stored and code "SY2" gives "Syrah SY2".
                        // The new label is not checked again and is not cut to a length.
                        if (listeCepagesExistants.Value.Exists(x => String.Equals(x.Libelle, cepageImporte.Libelle, StringComparison.OrdinalIgnoreCase)) || listeCepagesAEnregistrer.Exists(x => String.Equals(x.Libelle, cepageImporte.Libelle, StringComparison.OrdinalIgnoreCase)))
                        { 
                            cepageImporte.Libelle = cepageImporte.Libelle + " " + cepageImporte.Code;
                        }

                        // A second code check runs against the stored cépages only, ignoring case.
                        // When it finds nothing, a Cepage is built with a new Guid, the adjusted
                        // label, and the imported TypeRaisinId and CepageRefId.
                        if (!listeCepagesExistants.Value.Exists(x => String.Equals(x.Code, cepageImporte.Code, StringComparison.OrdinalIgnoreCase)))
                        {
                            cepageAEnregistrer = new Cepage
                            {
                                Id = Guid.NewGuid(),
                                Code = cepageImporte.Code,
                                Libelle = cepageImporte.Libelle,
                                TypeRaisinId = cepageImporte.TypeRaisinId,
                                CepageRefId = cepageImporte.CepageRefId
                            };
                            // The counter is raised when the object is built, before the
                            // TypeRaisin check below decides whether it joins the batch.
                            nbreCepagesImportes++;
                        }
                        else
                        {
                            // A code found among the stored cépages leaves cepageAEnregistrer null
                            // and records ProprieteDejaExistante and ImportLigneErreur.
                            brCepageEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, cepageImporte.Code, cepageImporte.NumeroLigne);
                            brCepageEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, cepageImporte.NumeroLigne);
                        }
                        // A built cépage joins the batch only if no missing mandatory property was
                        // recorded for the row. Its code then joins the code list, so later rows
                        // are checked against it.
                        if (cepageAEnregistrer != null && !brCepageEnCours.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante))
                        {                          
                            listeCepagesAEnregistrer.Add(cepageAEnregistrer);
                            listeCodesCepagesExistants.Add(cepageAEnregistrer.Code);
                        }
                        else if (cepageAEnregistrer != null)
                        {
                            // A built cépage kept out because of its TypeRaisinId gets an
                            // ImportLigneErreur here. The null case has already been reported
                            // above.
                            brCepageEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, cepageImporte.NumeroLigne);
                        }

                    }
                    else
                    {
                        // A duplicate reported by the code rule gets ImportLigneErreur on top of
                        // the rule's own warning.
                        brCepageEnCours.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, cepageImporte.NumeroLigne);
                    }

                    brGlobal.Merge(brCepageEnCours);
                }

                // SauverCepages receives the accepted cépages and two empty lists, and returns its
                // result directly instead of through an out parameter. It runs even when nothing
                // was accepted.
                var sauverCepagesResult = cepageService.SauverCepages(listeCepagesAEnregistrer, new List<Cepage>(), new List<Guid>());

                brGlobal.Merge(sauverCepagesResult);

                if (brGlobal.IsSuccess)
                {
                    // Reached only when both loads, every row and the batch save left brGlobal
                    // successful.
                    session.Complete();
                }
            }

            if (nbreCepagesImportes == 0)
            {
                // Added after the session is disposed, whatever the save result was.
                brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Cepage"));
            }

            return brGlobal;
        }
        #endregion

        #region #Méthodes privées import de paramètres techniques

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypePrat comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeOperation,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesOperationAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypePrat.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesOperation(List<ParamTechImporte> listeTypesOperationAControler)
        {
            BusinessResult brGlobal = new BusinessResult();
            // brException starts as an empty result so the empty-input path has something to
            // merge. On the load path the out parameter replaces it.
            BusinessResult brException = new BusinessResult();

            // An empty list returns a result with nothing recorded. No session is opened and
            // nothing is loaded.
            if (listeTypesOperationAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            // This session belongs to this kind alone, apart from the other nine helpers. Complete
            // is reached only when the load and the batch save both leave brGlobal successful.
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                var listeTypesOperationsAEnregistrev = new List<TypeOperation>();
                TypeOperationService typeOperationService = new TypeOperationService();
                // Stored entries provide the labels to compare against. Accepted rows are
                // appended, so duplicates inside the file are caught as well.
                List<TypeOperation> listeTypeOperationViticaveBDD = typeOperationService.ChargerCodesLibelles(out brException);
                brGlobal.Merge(brException);

                // The check reads the load's own result. Returning here leaves the session without
                // Complete and saves nothing.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeOperation in listeTypesOperationAControler)
                {
                    // Matching is by label only, ignoring case. Example: "Filtration" is stored
                    // and row 4 brings "FILTRATION". No entity is built, and row 4 gets
                    // ProprieteDejaExistante and ImportLigneErreur.
                    if (!listeTypeOperationViticaveBDD.Exists(x => String.Equals(x.Libelle, typeOperation.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        // The Id from the import row is kept as it is, together with the label; no
                        // Guid is generated.
                        TypeOperation typeOperationAEnregistrer = new TypeOperation
                        {
                            Id = typeOperation.Id,
                            Libelle = typeOperation.Libelle
                        };
                        listeTypesOperationsAEnregistrev.Add(typeOperationAEnregistrer);
                        listeTypeOperationViticaveBDD.Add(typeOperationAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeOperation.Libelle, typeOperation.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeOperation.NumeroLigne);
                    }
                }

                // One SauverCodesLibelles call saves every accepted entry: new entries go in the
                // first list, with empty lists in the other two. It runs even when every row was a
                // duplicate.
                typeOperationService.SauverCodesLibelles(listeTypesOperationsAEnregistrev, new List<TypeOperation>(), new List<TypeOperation>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier JustifOperation comprise dans le fichier d'importation avec TypeParametreEnum égale à JustificationOperation,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeJustificationsOperationAControler">Liste des ligne contenu dans le fichier d'import issue de la table JustifOperation.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerJustificationsOperation(List<ParamTechImporte> listeJustificationsOperationAControler)
        {
            // Follows the same steps as EnregistrerTypesOperation for justification entries: skip
            // on an empty list, one load, label deduplication, one batch save.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // With no justification rows, the method returns without opening a session, and the
            // chain in ImporterParamsTechs moves on to the next kind.
            if (listeJustificationsOperationAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                JustificationOperationService justificationOperationService = new JustificationOperationService();
                // The stored labels are loaded before any comparison. Later rows are also compared
                // with rows accepted earlier in this call through the same list.
                List<JustificationOperation> listeJustificationsOperationsViticaveBDD = justificationOperationService.ChargerCodesLibelles(out brException);
                var listeJustificationsOperationsAEnregistrev = new List<JustificationOperation>();
                brGlobal.Merge(brException);

                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte justificationOperation in listeJustificationsOperationAControler)
                {
                    // A label equal to a stored or previously accepted justification, ignoring
                    // case, gives two warnings with the row number and no entity.
                    if (!listeJustificationsOperationsViticaveBDD.Exists(x => String.Equals(x.Libelle, justificationOperation.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        JustificationOperation justificationOperationAEnregistrer = new JustificationOperation
                        {
                            Id = justificationOperation.Id,
                            Libelle = justificationOperation.Libelle
                        };
                        listeJustificationsOperationsAEnregistrev.Add(justificationOperationAEnregistrer);
                        // Appending here turns a second identical label in the same file into a
                        // duplicate warning.
                        listeJustificationsOperationsViticaveBDD.Add(justificationOperationAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, justificationOperation.Libelle, justificationOperation.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, justificationOperation.NumeroLigne);
                    }
                }

                // The batch holds only new entries, keyed by the Ids brought by the import rows.
                justificationOperationService.SauverCodesLibelles(listeJustificationsOperationsAEnregistrev, new List<JustificationOperation>(), new List<JustificationOperation>(), out brException);
                brGlobal.Merge(brException);

                // A failed batch save leaves the session without Complete. The caller then stops
                // before the maintenance-type helper.
                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypeEntretient comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeEntretien,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesEntretienAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypeEntretient.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesEntretien(List<ParamTechImporte> listeTypesEntretienAControler)
        {
            // Same pattern, for TypeEntretien entries: deduplication by label, imported Ids kept,
            // one batch save.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // An empty list produces an empty, successful-looking result, so ImporterParamsTechs
            // carries on to the next kind.
            if (listeTypesEntretienAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                TypeEntretienService typeEntretienService = new TypeEntretienService();
                List<TypeEntretien> listeTypesEntretiensViticaveBDD = typeEntretienService.ChargerCodesLibelles(out brException);
                var listeTypesEntretiensAEnregistrer = new List<TypeEntretien>();
                brGlobal.Merge(brException);

                // A failed load is reported through brGlobal. No row of this kind is examined and
                // the session is not completed.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeEntretien in listeTypesEntretienAControler)
                {
                    // Comparison ignores case and looks only at the label, so two rows with
                    // different Ids but the same label still count as duplicates.
                    if (!listeTypesEntretiensViticaveBDD.Exists(x => String.Equals(x.Libelle, typeEntretien.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        TypeEntretien typeEntretienAEnregistrer = new TypeEntretien
                        {
                            Id = typeEntretien.Id,
                            Libelle = typeEntretien.Libelle
                        };
                        listeTypesEntretiensAEnregistrer.Add(typeEntretienAEnregistrer);
                        // Keeps the comparison list current for the rest of this loop.
                        listeTypesEntretiensViticaveBDD.Add(typeEntretienAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeEntretien.Libelle, typeEntretien.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeEntretien.NumeroLigne);
                    }
                }

                // All accepted entries of this kind are written in this single call, after every
                // row has been examined.
                typeEntretienService.SauverCodesLibelles(listeTypesEntretiensAEnregistrer, new List<TypeEntretien>(), new List<TypeEntretien>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier DestinationSortie comprise dans le fichier d'importation avec TypeParametreEnum égale à DestinationSortie,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeDestinationsSortieAControler">Liste des ligne contenu dans le fichier d'import issue de la table DestinationSortie.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerDestinationsSortie(List<ParamTechImporte> listeDestinationsSortieAControler)
        {
            // Same pattern, for DestinationSortie entries, run after maintenance types succeed.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // Skips the session and the load when this kind has no row.
            if (listeDestinationsSortieAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                DestinationSortieService destinationSortieService = new DestinationSortieService();
                List<DestinationSortie> listeDestinationsSortiesViticaveBDD = destinationSortieService.ChargerCodesLibelles(out brException);
                var listeDestinationsSortiesAEnregistrev = new List<DestinationSortie>();
                brGlobal.Merge(brException);

                // A failed load returns at once; the destinations list is never compared.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte destinationSortie in listeDestinationsSortieAControler)
                {
                    // A destination whose label already exists, ignoring case, is reported with
                    // its label and row number instead of being built.
                    if (!listeDestinationsSortiesViticaveBDD.Exists(x => String.Equals(x.Libelle, destinationSortie.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        DestinationSortie destinationSortieAEnregistrer = new DestinationSortie
                        {
                            Id = destinationSortie.Id,
                            Libelle = destinationSortie.Libelle
                        };
                        listeDestinationsSortiesAEnregistrev.Add(destinationSortieAEnregistrer);
                        // Rows accepted so far take part in the comparison for later rows of this
                        // kind.
                        listeDestinationsSortiesViticaveBDD.Add(destinationSortieAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, destinationSortie.Libelle, destinationSortie.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, destinationSortie.NumeroLigne);
                    }
                }

                // A single SauverCodesLibelles call writes the accepted destinations. Its result
                // decides whether Complete is called and whether the chain continues.
                destinationSortieService.SauverCodesLibelles(listeDestinationsSortiesAEnregistrev, new List<DestinationSortie>(), new List<DestinationSortie>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypeEcart comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeEcart,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesEcartAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypeEcart.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesEcart(List<ParamTechImporte> listeTypesEcartAControler)
        {
            // Same pattern, for TypeEcart entries.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // No row of this kind means no session, no load and an empty result.
            if (listeTypesEcartAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                TypeEcartService typeEcartService = new TypeEcartService();
                List<TypeEcart> listeTypesEcartsViticaveBDD = typeEcartService.ChargerCodesLibelles(out brException);
                var listeTypesEcartsAEnregistrev = new List<TypeEcart>();
                brGlobal.Merge(brException);

                // Load failure ends this helper; the caller then skips every kind after it.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeEcart in listeTypesEcartAControler)
                {
                    // Duplicates are detected by label alone, ignoring case, against stored
                    // entries and earlier rows of this kind.
                    if (!listeTypesEcartsViticaveBDD.Exists(x => String.Equals(x.Libelle, typeEcart.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        TypeEcart typeEcartAEnregistrer = new TypeEcart
                        {
                            Id = typeEcart.Id,
                            Libelle = typeEcart.Libelle
                        };
                        listeTypesEcartsAEnregistrev.Add(typeEcartAEnregistrer);
                        // Without this append, two identical labels in the same file would both be
                        // built and sent to the batch save.
                        listeTypesEcartsViticaveBDD.Add(typeEcartAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeEcart.Libelle, typeEcart.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeEcart.NumeroLigne);
                    }
                }

                // The batch save runs once after the loop, with the accepted entries first and two
                // empty lists.
                typeEcartService.SauverCodesLibelles(listeTypesEcartsAEnregistrev, new List<TypeEcart>(), new List<TypeEcart>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypeRemplissage comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeRemplissage,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesRemplissageAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypeRemplissage.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesRemplissage(List<ParamTechImporte> listeTypesRemplissageAControler)
        {
            // Same pattern, for TypeRemplissage entries.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // Returns immediately on an empty list; nothing is loaded for this kind.
            if (listeTypesRemplissageAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                TypeRemplissageService typeRemplissageService = new TypeRemplissageService();
                List<TypeRemplissage> listeTypesRemplissagesViticaveBDD = typeRemplissageService.ChargerCodesLibelles(out brException);
                var listeTypesRemplissagesAEnregistrev = new List<TypeRemplissage>();
                brGlobal.Merge(brException);

                // On a failed load, only the load's warnings are returned and no row is examined.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeRemplissage in listeTypesRemplissageAControler)
                {
                    // Case-insensitive label comparison. Example: stored "Ouillage" and imported
                    // "ouillage" gives a duplicate warning for that row.
                    if (!listeTypesRemplissagesViticaveBDD.Exists(x => String.Equals(x.Libelle, typeRemplissage.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        TypeRemplissage typeRemplissageAEnregistrer = new TypeRemplissage
                        {
                            Id = typeRemplissage.Id,
                            Libelle = typeRemplissage.Libelle
                        };
                        listeTypesRemplissagesAEnregistrev.Add(typeRemplissageAEnregistrer);
                        // Makes accepted labels visible to the rest of this loop.
                        listeTypesRemplissagesViticaveBDD.Add(typeRemplissageAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeRemplissage.Libelle, typeRemplissage.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeRemplissage.NumeroLigne);
                    }
                }

                // Writes all accepted entries of this kind in one call. Its result decides both
                // Complete and whether the chain goes on.
                typeRemplissageService.SauverCodesLibelles(listeTypesRemplissagesAEnregistrev, new List<TypeRemplissage>(), new List<TypeRemplissage>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypeJus comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeJus,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesJusAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypeJus.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesJus(List<ParamTechImporte> listeTypesJusAControler)
        {
            // Same pattern, for TypeJus entries.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // An empty list returns before any session is opened.
            if (listeTypesJusAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                TypeJusService typeJusService = new TypeJusService();
                List<TypeJus> listeTypesJussViticaveBDD = typeJusService.ChargerCodesLibelles(out brException);
                var listeTypesJussAEnregistrev = new List<TypeJus>();
                brGlobal.Merge(brException);

                // A failed load stops this kind before any comparison.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeJus in listeTypesJusAControler)
                {
                    // A stored or previously accepted label, ignoring case, turns the row into two
                    // warnings instead of an entity.
                    if (!listeTypesJussViticaveBDD.Exists(x => String.Equals(x.Libelle, typeJus.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        TypeJus typeJusAEnregistrer = new TypeJus
                        {
                            Id = typeJus.Id,
                            Libelle = typeJus.Libelle
                        };
                        listeTypesJussAEnregistrev.Add(typeJusAEnregistrer);
                        // Keeps duplicate detection working across rows of the same file.
                        listeTypesJussViticaveBDD.Add(typeJusAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeJus.Libelle, typeJus.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeJus.NumeroLigne);
                    }
                }

                // Single batch save of the accepted entries, with empty lists in the last two
                // positions.
                typeJusService.SauverCodesLibelles(listeTypesJussAEnregistrev, new List<TypeJus>(), new List<TypeJus>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier TypeVendange comprise dans le fichier d'importation avec TypeParametreEnum égale à TypeVendange,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeTypesVendangeAControler">Liste des ligne contenu dans le fichier d'import issue de la table TypeVendange.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerTypesVendange(List<ParamTechImporte> listeTypesVendangeAControler)
        {
            // Same pattern, for TypeVendange entries.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // No row of this kind means nothing is loaded or saved.
            if (listeTypesVendangeAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                TypeVendangeService typeVendangeService = new TypeVendangeService();
                List<TypeVendange> listeTypesVendangesViticaveBDD = typeVendangeService.ChargerCodesLibelles(out brException);
                var listeTypesVendangesAEnregistrev = new List<TypeVendange>();
                brGlobal.Merge(brException);

                // On a failed load, the remaining kinds are skipped by the caller as well.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte typeVendange in listeTypesVendangeAControler)
                {
                    // Label-only, case-insensitive comparison against stored entries and earlier
                    // accepted rows.
                    if (!listeTypesVendangesViticaveBDD.Exists(x => String.Equals(x.Libelle, typeVendange.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        TypeVendange typeVendangeAEnregistrer = new TypeVendange
                        {
                            Id = typeVendange.Id,
                            Libelle = typeVendange.Libelle
                        };
                        listeTypesVendangesAEnregistrev.Add(typeVendangeAEnregistrer);
                        // Appending to the stored list keeps later identical labels from being
                        // built twice.
                        listeTypesVendangesViticaveBDD.Add(typeVendangeAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, typeVendange.Libelle, typeVendange.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, typeVendange.NumeroLigne);
                    }
                }

                // Accepted entries are saved together once the loop ends.
                typeVendangeService.SauverCodesLibelles(listeTypesVendangesAEnregistrev, new List<TypeVendange>(), new List<TypeVendange>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier QualiteVendange comprise dans le fichier d'importation avec TypeParametreEnum égale à QualiteVendange,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeQualitesVendangeAControler">Liste des ligne contenu dans le fichier d'import issue de la table QualiteVendange.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerQualitesVendange(List<ParamTechImporte> listeQualitesVendangeAControler)
        {
            // Same pattern, for QualiteVendange entries, the second-to-last kind in the chain.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // Returns without a session when this kind has no row.
            if (listeQualitesVendangeAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                QualiteVendangeService qualiteVendangeService = new QualiteVendangeService();
                List<QualiteVendange> listeQualitesVendangesViticaveBDD = qualiteVendangeService.ChargerCodesLibelles(out brException);
                var listeQualitesVendangesAEnregistrev = new List<QualiteVendange>();
                brGlobal.Merge(brException);

                // A failed load leaves this kind unsaved and stops the chain before the last kind.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte qualiteVendange in listeQualitesVendangeAControler)
                {
                    // A label already present, ignoring case, is reported with the label and row
                    // number; no entity is built.
                    if (!listeQualitesVendangesViticaveBDD.Exists(x => String.Equals(x.Libelle, qualiteVendange.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        QualiteVendange qualiteVendangeAEnregistrer = new QualiteVendange
                        {
                            Id = qualiteVendange.Id,
                            Libelle = qualiteVendange.Libelle,
                        };
                        listeQualitesVendangesAEnregistrev.Add(qualiteVendangeAEnregistrer);
                        // Later rows of this kind are compared with this accepted entry too.
                        listeQualitesVendangesViticaveBDD.Add(qualiteVendangeAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, qualiteVendange.Libelle, qualiteVendange.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, qualiteVendange.NumeroLigne);
                    }
                }

                // The batch save runs once, even when every row of this kind was a duplicate.
                qualiteVendangeService.SauverCodesLibelles(listeQualitesVendangesAEnregistrev, new List<QualiteVendange>(), new List<QualiteVendange>(), out brException);
                brGlobal.Merge(brException);

                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        /// <summary>
        /// Enregistre les ParametreTechnique pour chaque ligne du fichier EtatVigne comprise dans le fichier d'importation avec TypeParametreEnum égale à EtatVigne,Si elles ne sont pas vide et non null
        /// </summary>
        /// <param name="listeEtatsVigneAControler">Liste des ligne contenu dans le fichier d'import issue de la table EtatVigne.</param>
        /// <returns>Renvoi un BusinessResult.</returns>
        private static BusinessResult EnregistrerEtatsVigne(List<ParamTechImporte> listeEtatsVigneAControler)
        {
            // Same pattern, for EtatVigne entries, the last kind handled by ImporterParamsTechs.
            BusinessResult brGlobal = new BusinessResult();
            BusinessResult brException = new BusinessResult();

            // An empty list returns an empty result, which the caller returns as part of brGlobal.
            if (listeEtatsVigneAControler.IsNullOrEmpty())
            {
                brGlobal.Merge(brException);
                return brGlobal;
            }
            using (var session = new GCDataAccessSession(brGlobal, typeof(ImportTravailCaveVendangesService)))
            {
                EtatVigneService etatVigneService = new EtatVigneService();
                List<EtatVigne> listeEtatsVignesViticaveBDD = etatVigneService.ChargerCodesLibelles(out brException);
                var listeEtatsVignesAEnregistrev = new List<EtatVigne>();
                brGlobal.Merge(brException);

                // A failed load returns here; since this is the last kind, no other helper is
                // affected.
                if (!brException.IsSuccess)
                {
                    return brGlobal;
                }

                foreach (ParamTechImporte etatVigne in listeEtatsVigneAControler)
                {
                    // Duplicate detection by label, ignoring case, against stored entries and rows
                    // accepted earlier in this loop.
                    if (!listeEtatsVignesViticaveBDD.Exists(x => String.Equals(x.Libelle, etatVigne.Libelle, StringComparison.OrdinalIgnoreCase)))
                    {
                        EtatVigne etatVigneAEnregistrer = new EtatVigne
                        {
                            Id = etatVigne.Id,
                            Libelle = etatVigne.Libelle
                        };
                        listeEtatsVignesAEnregistrev.Add(etatVigneAEnregistrer);
                        // Keeps the comparison list current so identical labels later in the file
                        // are reported.
                        listeEtatsVignesViticaveBDD.Add(etatVigneAEnregistrer);
                    }
                    else
                    {
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, etatVigne.Libelle, etatVigne.NumeroLigne);
                        brGlobal.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, etatVigne.NumeroLigne);
                    }
                }

                // One batch save of the accepted entries, with imported Ids and labels, and empty
                // second and third lists.
                etatVigneService.SauverCodesLibelles(listeEtatsVignesAEnregistrev, new List<EtatVigne>(), new List<EtatVigne>(), out brException);
                brGlobal.Merge(brException);

                // Complete is reached only if both the load and this save left the result
                // successful.
                if (brGlobal.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brGlobal;
        }

        #endregion
    }
}
