/*
 * Imports rows as cuvées and as wine-and-spirit products, checking each row against stored records
 * and against rows already accepted in the same call. Each import method loads existing data once,
 * walks the rows and collects every row warning in one BusinessResult. It then saves the accepted
 * entities in one call inside a GCDataAccessSession, which it completes only on success. For
 * products, the private helpers resolve the colour code and find or create, at once, the product
 * colour and cahier de charges named by the row. Created records are appended to the in-memory
 * lists so later rows reuse them.
 */
namespace Lanlavik.GC.Cuverie.Parametres
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Parametres.Import;
    using Lanlavik.GC.GestionCom.Parametres.Import;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using CommonCst = Lanlavik.GC.Common.CommonCst;

    /// <summary>
    /// ImportVinAlcService
    /// </summary>
    public class ImportVinAlcoolService : ServiceBase, IImportVinAlcoolService
    {
        /// <summary>
        /// A row is accepted only when the code rule reports no ProprieteDejaExistante violation
        /// and its label, compared ignoring case, matches neither a stored cuvée nor one accepted
        /// earlier in this call; every rejected row gets an ImportLigneErreur warning carrying its
        /// line number.
        /// </summary>
        public BusinessResult<List<Cuvee>> ImporterCuvee(List<CuveeImportee> listeCuveesImporteesAEnregistrer)
        {
            BusinessResult<List<Cuvee>> result = new BusinessResult<List<Cuvee>>();
            List<Cuvee> listeCuveeImportee = new List<Cuvee>();

            // Counts accepted rows, so it stays equal to listeCuveeImportee.Count and decides
            // whether the closing "nothing imported" warning is added.
            int cpt = 0;
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImportVinAlcoolService)))
            {
                BusinessResult brreturn;
                List<Cuvee> listeCuveesExistantes = SharedServiceProviderHelper<ICuveeService>.Instance.ChargerListeCuvee(out brreturn);
                result.Merge(brreturn);
                // If loading the stored cuvées fails, the method returns before reading any row
                // and without calling session.Complete.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Codes already taken: seeded from the database and extended with each accepted
                // row, so VerifierCodeExistant also sees codes given to earlier rows of this
                // batch.
                List<string> listeCodeEnregistre = new List<string>();
                foreach (var cuvee in listeCuveesExistantes)
                {
                    listeCodeEnregistre.Add(cuvee.Code);
                }

                foreach (CuveeImportee cuveeImportee in listeCuveesImporteesAEnregistrer)
                {
                    BusinessResult resultImportCuvee = new BusinessResult();
                    Cuvee cuvee = null;

                    BusinessResult<string> code = ImportEntitesRules.VerifierCodeExistant(listeCodeEnregistre, cuveeImportee.Code, cuveeImportee.NumeroLigne);
                    // The row's code is replaced by whatever the rule returns, and that value is
                    // the one stored on the new cuvée.
                    cuveeImportee.Code = code.Value;
                    resultImportCuvee.Merge(code);

                    if (!resultImportCuvee.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // Example: with a stored cuvée labelled "Rose", a row "ROSE" is rejected;
                        // with none stored, rows "Blanc" then "blanc" accept the first and reject
                        // the second.
                        if (!listeCuveesExistantes.Exists(x => String.Equals(x.Libelle, cuveeImportee.Libelle, StringComparison.OrdinalIgnoreCase)) &&
                            !listeCuveeImportee.Exists(x => String.Equals(x.Libelle, cuveeImportee.Libelle, StringComparison.OrdinalIgnoreCase)))
                        {
                            cuvee = new Cuvee
                            {
                                Id = Guid.NewGuid(),
                                Code = cuveeImportee.Code,
                                Libelle = cuveeImportee.Libelle
                            };

                            cpt++;
                            listeCuveeImportee.Add(cuvee);
                            listeCodeEnregistre.Add(cuvee.Code);
                        }
                        else
                        {
                            // A duplicate label yields two warnings: one naming the label and its
                            // line, and one marking the line as not imported.
                            resultImportCuvee.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, cuveeImportee.Libelle, cuveeImportee.NumeroLigne);
                            resultImportCuvee.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, cuveeImportee.NumeroLigne);
                        }
                    }
                    else
                    {
                        // The code rule already put its own violation in the result; only the
                        // line-level warning is added here.
                        resultImportCuvee.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, cuveeImportee.NumeroLigne);
                    }

                    // Merging per row lets the single returned result list every rejected line.
                    result.Merge(resultImportCuvee);
                }

                // Only the second list is filled, and the call is made even when no row was
                // accepted.
                SharedServiceProviderHelper<ICuveeService>.Instance.Sauver(new List<Cuvee>(), listeCuveeImportee, new List<Cuvee>(), out brreturn);
                result.Merge(brreturn);
                // Complete is reached only when the overall result, save included, is successful;
                // the early return above skips it.
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                // The warning names the entity type through a resource string.
                if (cpt == 0)
                {
                    result.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Cuvee"));
                }
            }

            return result;
        }

        /// <summary>
        /// Each row goes through the code check, the product colour, the colour code and the cahier
        /// de charges. It becomes a Produit only when the code, product-colour and cahier checks
        /// left no violation and its label, ignoring case, is new in the database and in this
        /// batch. listeVinAlcExistants supplies the family colours read by RechercheCouleur.
        /// </summary>
        public BusinessResult ImporterProduitVinAlc(List<ProduitVinAlcImporte> listeProduitsVinAlcImportesAEnregistrer, List<VinAlc> listeVinAlcExistants)
        {
            List<Produit> listeProduitsProduitsAEnregistrer = new List<Produit>();
            BusinessResult result = new BusinessResult();
            int cpt = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImportVinAlcoolService)))
            {
                BusinessResult brProduitService;
                ProduitService produitService = new ProduitService();
                // Products, cahiers, product colours and colours are each loaded once; any failed
                // load ends the import before rows are read and without completing the session.
                List<Produit> listeProduitsExistants = produitService.ChargerProduits(out brProduitService);
                result.Merge(brProduitService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Seeded with stored codes and extended with each accepted product's code, so
                // later rows are checked against codes given earlier in the batch.
                List<string> listeCodesProduits = CreationListeCodeProduit(listeProduitsExistants);

                BusinessResult brCahierChargesService;
                CahierChargesService cahierChargeService = new CahierChargesService();
                List<CahierCharges> cahierChargesExistants = cahierChargeService.ChargerCodesLibelles(out brCahierChargesService);
                result.Merge(brCahierChargesService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                BusinessResult brCouleurProduitService;
                CouleurProduitService couleurProduitService = new CouleurProduitService();
                List<CouleurProduit> listeCouleurProduit = couleurProduitService.ChargerCodesLibelles(out brCouleurProduitService);
                result.Merge(brCouleurProduitService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                BusinessResult brCouleurVin;
                IEnumerable<Couleur> listeCouleurCache = new VinAlcService().ChargerListeCouleur(out brCouleurVin);
                result.Merge(brCouleurVin);
                if (!result.IsSuccess)
                {
                    return result;
                }

                foreach (var produitImporte in listeProduitsVinAlcImportesAEnregistrer)
                {
                    BusinessResult brProduitVinAlcImporte = new BusinessResult();
                    Produit produit = new Produit();

                    BusinessResult<string> codeProduit = ImportEntitesRules.VerifierCodeExistant(listeCodesProduits, produitImporte.Code, produitImporte.NumeroLigne);
                    produitImporte.Code = codeProduit.Value;
                    brProduitVinAlcImporte.Merge(codeProduit);

                    // rechercher la couleur à partir du libellé. 
                    BusinessResult<CouleurProduit> brCouleurProduit = this.VerifierCouleurProduit(listeCouleurProduit, produitImporte.AutreInfoLibelle, couleurProduitService);
                    brProduitVinAlcImporte.Merge(brCouleurProduit);
                    if (brCouleurProduit.IsSuccess)
                    {
                        if (brCouleurProduit.Value != null)
                        {
                            // A colour created by VerifierCouleurProduit is already saved at this
                            // point, before the row's other checks, and is appended here so a
                            // later row with the same label finds it instead of creating it again.
                            if (!listeCouleurProduit.Exists(x => GuidHelper.IsEqual(x.Id, brCouleurProduit.Value.Id)))
                            {
                                listeCouleurProduit.Add(brCouleurProduit.Value);
                            }
                        }
                    }

                    // rechercher la couleur par rapport à la famille vin, sinon dans la liste en cache
                    BusinessResult<string> brCouleurâ = this.RechercheCouleur(produitImporte, listeVinAlcExistants, listeCouleurCache);

                    BusinessResult<CahierCharges> cahierCharges = this.VerifierCahierCharge(cahierChargesExistants, produitImporte.CahierChargesLibelle, cahierChargeService);
                    brProduitVinAlcImporte.Merge(cahierCharges);
                    if (cahierCharges.IsSuccess)
                    {
                        if (cahierCharges.Value != null)
                        {
                            // As with colours, a newly created cahier is appended so following
                            // rows reuse it rather than saving another.
                            if (!cahierChargesExistants.Exists(x => GuidHelper.IsEqual(x.Id, cahierCharges.Value.Id)))
                            {
                                cahierChargesExistants.Add(cahierCharges.Value);
                            }
                        }
                    }

                    // Violations here come from the code check, the product colour and the cahier;
                    // a failed row gets only the line-level warning in the else branch.
                    if (!brProduitVinAlcImporte.HasViolations())
                    {
                        // The colour-code result is merged only after the violation check, so an
                        // unknown colour code is reported on the row without blocking it, and the
                        // product then gets a null CouleurId.
                        brProduitVinAlcImporte.Merge(brCouleurâ);

                        if (!listeProduitsExistants.Exists(x => string.Equals(x.Libelle, produitImporte.Libelle, StringComparison.OrdinalIgnoreCase)) &&
                            !listeProduitsProduitsAEnregistrer.Exists(x => string.Equals(x.Libelle, produitImporte.Libelle, StringComparison.OrdinalIgnoreCase)))
                        {
                            produit.Id = Guid.NewGuid();
                            produit.Code = produitImporte.Code;
                            produit.Libelle = produitImporte.Libelle;
                            produit.CuveeId = produitImporte.CuveeId;
                            produit.TypeProduitId = produitImporte.TypeProduitId;
                            produit.CouleurId = brCouleurâ.Value;

                            // FamPdtId is copied only for these four product types; for any other
                            // type it is left as the new Produit was constructed.
                            if (produit.TypeProduitId == CuverieCst.TypeProduit.AUTRE ||
                                produit.TypeProduitId == CuverieCst.TypeProduit.DRAR ||
                                produit.TypeProduitId == CuverieCst.TypeProduit.DRAB ||
                                produit.TypeProduitId == CuverieCst.TypeProduit.VIN)
                            {
                                produit.FamPdtId = produitImporte.FamPdtId;
                            }

                            if (brCouleurProduit.Value != null)
                            {
                                // A blank colour label leaves CouleurProduitId unset, and so does
                                // a failed colour save.
                                produit.CouleurProduitId = brCouleurProduit.Value.Id;
                            }

                            if (cahierCharges.Value != null)
                            {
                                // At most one cahier is attached per imported row.
                                produit.CahiersCharges.Add(cahierCharges.Value.Id);
                            }

                            cpt++;
                            listeProduitsProduitsAEnregistrer.Add(produit);
                            listeCodesProduits.Add(produit.Code);
                        }
                        else
                        {
                            brProduitVinAlcImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, produitImporte.Libelle, produitImporte.NumeroLigne);
                            brProduitVinAlcImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, produitImporte.NumeroLigne);
                        }
                    }
                    else
                    {
                        brProduitVinAlcImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, produitImporte.NumeroLigne);
                    }

                    result.Merge(brProduitVinAlcImporte);
                }

                BusinessResult brVerifImportLigne = new BusinessResult();

                // SauverProduits is skipped when no row was accepted; brVerifImportLigne then
                // stays a new, empty result.
                if (listeProduitsProduitsAEnregistrer.Count != 0)
                {
                    produitService.SauverProduits(
                                listeProduitsProduitsAEnregistrer,
                                new List<Produit>(),
                                new List<Guid>(),
                                out brVerifImportLigne);
                }

                result.Merge(brVerifImportLigne);

                // Completion depends only on the save result, not on the row warnings or helper
                // errors merged into result earlier.
                if (brVerifImportLigne.IsSuccess)
                {
                    session.Complete();
                }
            }

            // This check sits after the session block, so the warning is added once the session is
            // disposed.
            if (cpt == 0)
            {
                result.AddWarning(
                    BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                    BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Produit"));
            }

            return result;
        }

        /// <summary>
        /// For a row with FamPdtId set, the colour of the VinAlc whose Code equals FamilleCode
        /// ignoring case wins; failing that, a non-empty row CouleurId is validated against the
        /// cached colours; with neither, Value stays null and no error is added. For a row without
        /// family, the row's CouleurId is validated directly.
        /// </summary>
        private BusinessResult<string> RechercheCouleur(ProduitVinAlcImporte produitImporte, List<VinAlc> listeVinAlcExistants, IEnumerable<Couleur> listeCouleurCache)
        {
            BusinessResult<string> result = new BusinessResult<string>();

            if (!GuidHelper.IsNullOrEmpty(produitImporte.FamPdtId))
            {
                VinAlc vinalc = listeVinAlcExistants.Find(x => string.Equals(x.Code, produitImporte.FamilleCode, StringComparison.OrdinalIgnoreCase));
                if (vinalc != null && !StringHelper.IsNullOrEmpty(vinalc.CouleurId))
                {
                    result.Value = vinalc.CouleurId;
                }
                else if (!StringHelper.IsNullOrEmpty(produitImporte.CouleurId))
                {
                    BusinessResult<string> brCouleur = this.VerifierCouleurChampsImport(listeCouleurCache, produitImporte.CouleurId);
                    result.Merge(brCouleur);
                    result.Value = brCouleur.Value;
                }
            }
            else
            {
                BusinessResult<string> brCouleur = this.VerifierCouleurChampsImport(listeCouleurCache, produitImporte.CouleurId);
                result.Merge(brCouleur);
                result.Value = brCouleur.Value;
            }

            return result;
        }

        /// <summary>
        /// Returns codeCouleur when some colour's Id equals it by object.Equals, stopping at the
        /// first match; the cached list is only read, never changed.
        /// </summary>
        private BusinessResult<string> VerifierCouleurChampsImport(IEnumerable<Couleur> listeCouleur, string codeCouleur)
        {
            BusinessResult<string> returnResult = new BusinessResult<string>();

            foreach (Couleur couleur in listeCouleur)
            {
                if (object.Equals(couleur.Id, codeCouleur))
                {
                    returnResult.Value = codeCouleur;
                    break;
                }
            }

            // An error is added only when a non-empty code matches nothing; a null or empty code
            // gives an empty Value and no error.
            if (StringHelper.IsNullOrEmpty(returnResult.Value) && !StringHelper.IsNullOrEmpty(codeCouleur))
            {
                returnResult.AddError(
                        BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                        BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Couleur"),
                        codeCouleur);
            }

            return returnResult;
        }

        /// <summary>
        /// créer une liste de code produit.
        /// </summary>
        /// <param name="listeProduitsEnregistres">la liste de produit à récuperer les codes.</param>
        /// <returns>La liste de code produit.</returns>
        private List<string> CreationListeCodeProduit(List<Produit> listeProduitsEnregistres)
        {
            List<string> listeCodesProduits = new List<string>();
            foreach (var produit in listeProduitsEnregistres)
            {
                // Codes are copied as stored, duplicates and null values included.
                listeCodesProduits.Add(produit.Code);
            }

            return listeCodesProduits;
        }

        /// <summary>
        /// vérifier si le cahier de charge est présent dans la liste des cahiers de charges enregistrés, sinon on le crée.
        /// </summary>
        /// <param name="listeCahiersCharges">la liste à comparer</param>
        /// <param name="cahierChargeLibelle">le libelle du cahier de charge à comparer</param>
        /// <param name="cahierChargeService">le service de cahier de charge</param>
        /// <returns>Le cahier de charge trouvé ou créé.</returns>
        private BusinessResult<CahierCharges> VerifierCahierCharge(List<CahierCharges> listeCahiersCharges, string cahierChargeLibelle, CahierChargesService cahierChargeService)
        {
            BusinessResult<CahierCharges> result = new BusinessResult<CahierCharges>();

            // With a label that this helper treats as empty, Value stays null and nothing is
            // created.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(cahierChargeLibelle))
            {
                // The match ignores case, so a row "BIO" finds a stored "bio".
                result.Value = listeCahiersCharges.Find(x => string.Equals(x.Libelle, cahierChargeLibelle, StringComparison.OrdinalIgnoreCase));

                if (result.Value == null)
                {
                    List<CahierCharges> listeACreer = new List<CahierCharges>();
                    CahierCharges cahiercharges = new CahierCharges();
                    cahiercharges.Id = Guid.NewGuid();
                    cahiercharges.Libelle = cahierChargeLibelle;
                    listeACreer.Add(cahiercharges);

                    BusinessResult costService;
                    // The new cahier is saved right away through the service, whether or not the
                    // product row is accepted later; Value is set only if that save succeeds, so a
                    // failed save leaves it null with the error merged.
                    cahierChargeService.SauverCodesLibelles(listeACreer, new List<CahierCharges>(), new List<CahierCharges>(), out costService);
                    result.Merge(costService);

                    if (costService.IsSuccess)
                    {
                        result.Value = cahiercharges;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérification de la couleur produit. Cette méthode vérifie si la couleur existante en BDD a le même libellé que celle renseignée dans les champs d'import, sinon elle la crée.
        /// </summary>
        /// <param name="listeCouleurProduitsExistantes">La liste des couleurs produits existantes en bdd.</param>
        /// <param name="autreInformationLibelle">Le libellé de la couleur du champ d'import.</param>
        /// <param name="couleurProduitService">Le service CouleurProduit.</param>
        /// <returns>La couleur Produit trouvée ou créée.</returns>
        private BusinessResult<CouleurProduit> VerifierCouleurProduit(List<CouleurProduit> listeCouleurProduitsExistantes, string autreInformationLibelle, CouleurProduitService couleurProduitService)
        {
            BusinessResult<CouleurProduit> result = new BusinessResult<CouleurProduit>();
            CouleurProduit couleurproduit = new CouleurProduit();

            // A blank label returns a null Value and creates nothing.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(autreInformationLibelle))
            {
                foreach (CouleurProduit couleurExistante in listeCouleurProduitsExistantes)
                {
                    // Labels are compared with object.Equals, so this match is case-sensitive,
                    // unlike the other label checks in this class; the loop does not stop at a
                    // match, so the last matching colour wins.
                    if (object.Equals(autreInformationLibelle, couleurExistante.Libelle))
                    {
                        couleurproduit = couleurExistante;
                        result.Value = couleurproduit;
                    }
                }

                // The Id test tells whether the loop found a match; the placeholder built at the
                // start is never returned.
                if (GuidHelper.IsNullOrEmpty(couleurproduit.Id))
                {
                    List<CouleurProduit> listeCouleurACreer = new List<CouleurProduit>();
                    CouleurProduit cuoleurproduitACreer = new CouleurProduit();
                    cuoleurproduitACreer.Id = Guid.NewGuid();
                    cuoleurproduitACreer.Libelle = autreInformationLibelle;
                    listeCouleurACreer.Add(cuoleurproduitACreer);

                    BusinessResult brCouleur;
                    // Saved immediately, like new cahiers; Value is set only when this save
                    // succeeds, otherwise it stays null and the error is merged.
                    couleurProduitService.SauverCodesLibelles(listeCouleurACreer, new List<CouleurProduit>(), new List<CouleurProduit>(), out brCouleur);
                    result.Merge(brCouleur);

                    if (brCouleur.IsSuccess)
                    {
                        result.Value = cuoleurproduitACreer;
                    }
                }
            }

            return result;
        }
    }
}
