/*
 * Validates one line of a product import file and builds a ProduitVinAlcImporte from it.
 * CreerEntiteProduitVinAlcImporte first checks the line shape with
 * ImportEntitesRules.VerifierLigne, then hands the fields to
 * VerifierProprietesProduitVinAlcImporte, which reads fields 0 to 7 in order and calls the smaller
 * checks for type, family, cuvee and extra info. Each check merges its findings into one
 * BusinessResult. Only errors of kind ProprieteObligatoireIncorrecte or CodeIdentiqueMultiple stop
 * the product from being returned; findings of other kinds travel along with it. The lists of
 * codes already imported, existing cuvees and existing VinAlc records are only read here, never
 * changed.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// The class has no fields and all its methods are static, so each call works only on its
    /// arguments and lines can be checked one by one in any order.
    /// </summary>
    public static class ImportProduitVinAlcRules
    {
        /// <summary>
        /// Controle puis création des produits VAP importés
        /// </summary>
        /// <param name="ligneAImporter"> ligne a importer </param>
        /// <param name="listeCodeProduitVinAlcImporte"> liste des produits déjà importés </param>
        /// <param name="listeCuveesExistantes"> Liste cuvees existantes</param>
        /// <param name="listeVinAlcExistants">Liste des fiches Vins Alcoolisés</param>
        /// <returns></returns>
        public static BusinessResult<ProduitVinAlcImporte> CreerEntiteProduitVinAlcImporte(string[] ligneAImporter, List<string> listeCodeProduitVinAlcImporte, List<Cuvee> listeCuveesExistantes, List<VinAlc> listeVinAlcExistants)
        {
            // Collects every finding for the line; Value stays unset unless the line passes the
            // blocking checks below.
            BusinessResult<ProduitVinAlcImporte> result = new BusinessResult<ProduitVinAlcImporte>();

            BusinessResult<string[]> resultVerifLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportProduit);

            result.Merge(resultVerifLigne);

            // A malformed line stops here, before any field is read by index, so the property
            // checks never see a line that VerifierLigne rejected.
            if (!resultVerifLigne.IsSuccess)
            {
                return result;
            }

            BusinessResult<ProduitVinAlcImporte> resultVerifProp = VerifierProprietesProduitVinAlcImporte(resultVerifLigne.Value, listeCodeProduitVinAlcImporte, listeCuveesExistantes, listeVinAlcExistants);

            result.Merge(resultVerifProp);

            // Only these two kinds block the line. A missing cuvee or over-long extra info is
            // ProprieteNonObligatoireIncorrecte, so the product is still returned with that field
            // left empty and the finding kept in the result.
            if (!resultVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && !resultVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                result.Value = resultVerifProp.Value;
            }
            else
            {
                // A blocked line gets one summary error on top of the detailed ones already
                // merged; Value remains unset.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        /// Verifier les propriétés de la ligne a importer
        /// </summary>
        /// <param name="champs">champs CMD</param>
        /// <param name="listeCodeProduitVinAlcImporte">liste code produit de la ligne a importer</param>
        /// <param name="listeCuveesExistantes">Liste cuvees existantes</param>
        /// <param name="listeVinAlcExistants">Liste des fiches Vins Alcoolisés</param>
        /// <returns></returns>
        private static BusinessResult<ProduitVinAlcImporte> VerifierProprietesProduitVinAlcImporte(string[] champs, List<string> listeCodeProduitVinAlcImporte, List<Cuvee> listeCuveesExistantes, List<VinAlc> listeVinAlcExistants)
        {
            BusinessResult<ProduitVinAlcImporte> result = new BusinessResult<ProduitVinAlcImporte>();
            ProduitVinAlcImporte produitVinAlcImporte = new ProduitVinAlcImporte();

            // Code Produit VAP
            BusinessResult<string> codeResult = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_FAMART);
            // The code is stored even when its check reported an error.
            produitVinAlcImporte.Code = codeResult.Value;

            // Teste si le code éxiste déjà dans la liste des codes importés de l'import courant
            if (!codeResult.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && listeCodeProduitVinAlcImporte.Exists(x => string.Equals(x, produitVinAlcImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // The duplicate test ignores case, so a list holding 'abc' rejects 'ABC', and it
                // is skipped when the code itself failed as mandatory. The early return leaves out
                // codeResult and all later fields, so the result holds only this error and no
                // Value.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, produitVinAlcImporte.Code);
                return result;
            }
            // Merged only after the duplicate test, so a duplicate line reports the duplicate
            // alone.
            result.Merge(codeResult);

            //Libellé produit VAP
            // Si le libellé n'est pas prérempli, le libellé prend la valeur du code.
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[1]) && codeResult.IsSuccess)
            {
                // An empty label falls back to the code, but only when the code check succeeded;
                // otherwise the empty label goes through VerifierProprieteLibelle and is reported
                // there.
                produitVinAlcImporte.Libelle = produitVinAlcImporte.Code;
            }
            else
            {
                BusinessResult<string> libelleResult = ImportEntitesRules.VerifierProprieteLibelle(champs[1], CuverieCst.TailleDonnees.LIBELLE_STANDARD, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
                produitVinAlcImporte.Libelle = libelleResult.Value;
                result.Merge(libelleResult);
            }

            // Type Produit VAP
            BusinessResult<string> typeProduitResult = VerifierTypeProduitId(champs[2]);
            result.Merge(typeProduitResult);
            // An empty type field gets the default type from VerifierTypeProduitId; an
            // unrecognised one adds a blocking error and TypeProduitId keeps its initial value.
            if (typeProduitResult.IsSuccess)
            {
                produitVinAlcImporte.TypeProduitId = typeProduitResult.Value;
            }

            // Code famille Produit VAP
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[3]) && champs[3].Length <= 15)
            {
                // Only family codes of 1 to 15 characters reach the lookup; an empty or longer
                // field falls to the else-if branch below.
                produitVinAlcImporte.FamilleCode = champs[3];
                // Verifie si l'existance du code famille dans le cas d'une saisie
                foreach (VinAlc vinAlcExistant in listeVinAlcExistants)
                {
                    // object.Equals on two strings compares them exactly, case included, so 'vin1'
                    // does not find a record coded 'VIN1'; the first match supplies FamPdtId.
                    if (object.Equals(produitVinAlcImporte.FamilleCode, vinAlcExistant.Code))
                    {
                        produitVinAlcImporte.FamPdtId = vinAlcExistant.Id;
                        break;
                    }
                }

                // A family code with no matching VinAlc is blocking only for the AUTRE, DRAR, DRAB
                // and VIN types; for any other type the code stays in FamilleCode without FamPdtId
                // and no error is added.
                if (GuidHelper.IsNullOrEmpty(produitVinAlcImporte.FamPdtId)
                    && (String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.AUTRE, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.DRAR, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.DRAB, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.VIN, StringComparison.OrdinalIgnoreCase)))
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamille"), produitVinAlcImporte.FamilleCode);
                }
            }
            else if (String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.AUTRE, StringComparison.OrdinalIgnoreCase)
                || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.DRAR, StringComparison.OrdinalIgnoreCase)
                || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.DRAB, StringComparison.OrdinalIgnoreCase)
                || String.Equals(produitVinAlcImporte.TypeProduitId, CuverieCst.TypeProduit.VIN, StringComparison.OrdinalIgnoreCase))
            {
                // Reached when the family field is empty or longer than 15 characters while the
                // type is one of the four that need a family. VerifierTypeProduit then adds a
                // blocking error in both of its branches.
                BusinessResult resultTypeProduit = VerifierTypeProduit(champs[3], produitVinAlcImporte.FamilleCode);
                result.Merge(resultTypeProduit);
            }

            // Cuvee Produit VAP || Si le champs n'est pas vide
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[4]))
            {
                produitVinAlcImporte.CuveeLibelle = champs[4];
                if (champs[4].Length > CuverieCst.TailleDonnees.LIBELLE_STANDARD)
                {
                    produitVinAlcImporte.CuveeLibelle = champs[4].Substring(0, CuverieCst.TailleDonnees.LIBELLE_STANDARD);
                }
                produitVinAlcImporte.CuveeLibelle = champs[4];

                // The cuvee is matched by label. When no label matches, the error is non-blocking
                // and CuveeId stays unset.
                BusinessResult<Guid> cuveeResult = VerifierCuvee(listeCuveesExistantes, produitVinAlcImporte);
                result.Merge(cuveeResult);
                if (cuveeResult.IsSuccess && !GuidHelper.IsNullOrEmpty(cuveeResult.Value))
                {
                    produitVinAlcImporte.CuveeId = cuveeResult.Value;
                }
            }

            // Cahier des charges
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[5]))
            {
                // The specification label is cut to LIBELLE_STANDARD characters without any error,
                // and no lookup is made for it.
                produitVinAlcImporte.CahierChargesLibelle = champs[5];
                if (champs[5].Length > CuverieCst.TailleDonnees.LIBELLE_STANDARD)
                {
                    produitVinAlcImporte.CahierChargesLibelle = champs[5].Substring(0, CuverieCst.TailleDonnees.LIBELLE_STANDARD);
                }
            }

            // Autre info produit VAP
            BusinessResult<string> autreInfosResult = VerifierAutreInfo(champs[6]);
            // An empty extra-info field succeeds with no value set. A value that is too long gives
            // a non-blocking error and the field is left empty.
            result.Merge(autreInfosResult);
            if (autreInfosResult.IsSuccess)
            {
                produitVinAlcImporte.AutreInfoLibelle = autreInfosResult.Value;
            }

            // Couleur Produit VAP
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[7]))
            {
                // The colour code is cut to CODE_COULEUR characters without any error and is not
                // compared against a list of colours.
                produitVinAlcImporte.CouleurId = champs[7];
                if (champs[7].Length > CuverieCst.TailleDonnees.CODE_COULEUR)
                {
                    produitVinAlcImporte.CouleurId = champs[7].Substring(0, CuverieCst.TailleDonnees.CODE_COULEUR);
                }
            }

            // Value is set even when errors were merged; CreerEntiteProduitVinAlcImporte decides
            // from the error kinds whether to keep it.
            result.Value = produitVinAlcImporte;
            return result;
        }

        /// <summary>
        /// Verifier l'existance de la cuvee
        /// </summary>
        /// <param name="listeCuveesExistantes"> Liste cuvees existantes</param>
        /// <param name="produitVinAlcImporte"> Produit VAP a importer</param>
        /// <returns></returns>
        private static BusinessResult<Guid> VerifierCuvee(List<Cuvee> listeCuveesExistantes, ProduitVinAlcImporte produitVinAlcImporte)
        {
            // Linear search that keeps the first cuvee whose label equals CuveeLibelle exactly,
            // case included.
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            foreach (Cuvee cuveeExistante in listeCuveesExistantes)
            {
                if (object.Equals(produitVinAlcImporte.CuveeLibelle, cuveeExistante.Libelle))
                {
                    result.Value = cuveeExistante.Id;
                    break;
                }
            }

            // An empty Guid means no label matched. The error kind is non-blocking, so a missing
            // cuvee never rejects the line on its own.
            if (GuidHelper.IsNullOrEmpty(result.Value))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Cuvee"), produitVinAlcImporte.CuveeLibelle);
            }

            return result;
        }

        /// <summary>
        /// Verifier le champs autre info produit VAP
        /// </summary>
        /// <param name="champsAutreInfos">champs Autre Info </param>
        /// <returns></returns>
        private static BusinessResult<string> VerifierAutreInfo(string champsAutreInfos)
        {
            BusinessResult<string> result = new BusinessResult<string>();
            // An empty field is not an error; only a value longer than LIBELLE_STANDARD is
            // reported, and then Value is left unset.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champsAutreInfos))
            {
                if (champsAutreInfos.Length <= CuverieCst.TailleDonnees.LIBELLE_STANDARD)
                {
                    result.Value = champsAutreInfos;
                }
                else
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.AutreInfoProduit"), champsAutreInfos);
                }
            }
            return result;
        }

        /// <summary>
        /// Vérifier le type du produit VAP ( famille déclaration )
        /// </summary>
        /// <param name="champsCodeFamille"> Code Famille </param>
        /// <param name="champsEntiteProduitVA"> Code entite produit vin alcoolisé </param>
        /// <returns></returns>
        private static BusinessResult VerifierTypeProduit(string champsCodeFamille, string champsEntiteProduitVA)
        {
            // Both branches add a blocking error. The empty-field message quotes the second
            // argument, and the other message quotes the raw family field.
            BusinessResult result = new BusinessResult();

            if (StringHelperGc.IsNullOrEmptyWithTrim(champsCodeFamille))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamille"), champsEntiteProduitVA);
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamille"), champsCodeFamille);
            }

            return result;
        }

        /// <summary>
        /// Vérifier le type de produit VAP ( famille déclaration )
        /// </summary>
        /// <param name="champsCodeFamille"> Code famille provenant du fichier Import</param>
        /// <returns></returns>
        private static BusinessResult<string> VerifierTypeProduitId(string champsCodeFamille)
        {
            BusinessResult<string> result = new BusinessResult<string>();

            // An empty type field defaults to the literal AUTRE with no error.
            if (StringHelperGc.IsNullOrEmptyWithTrim(champsCodeFamille))
            {
                result.Value = "AUTRE";
            }
            else
            {
                // Values over 7 characters skip the search and are rejected below. Shorter ones
                // must equal one of the CuverieCst.TypeProduit constants exactly, case included.
                if (champsCodeFamille.Length <= 7)
                {
                    // parcourir la liste des codes type produit et si l'un d'entre eux =  champsCodeFamille result value prendra champsCodeFamille
                    foreach (object typeProduit in ConstanteHelper.DonnerListeConstantes(typeof(CuverieCst.TypeProduit)))
                    {
                        if (Equals(champsCodeFamille, typeProduit))
                        {
                            result.Value = champsCodeFamille;
                            break;
                        }
                    }
                }
                // Value is still empty only if nothing matched, and the blocking error then quotes
                // the raw field.
                if (StringHelperGc.IsNullOrEmptyWithTrim(result.Value))
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeProdCV"), champsCodeFamille);
                }
            }

            return result;
        }
    }
}
