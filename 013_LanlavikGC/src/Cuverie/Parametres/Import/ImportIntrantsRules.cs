/*
 * Turns one imported CSV line into an IntrantImporte. The line is first checked for its field
 * count, then sent to one of three verifiers according to the article type in the line: "Q", "I"
 * or "M". Each verifier builds the entity field by field. It calls a check in ImportEntitesRules
 * for each field and merges that check's BusinessResult into a single result. All three read their
 * columns through the same PosPdtOeno positions. The caller passes the codes it has already
 * imported, and each verifier only reads that list. CreerEntiteIntrantImporte returns the entity
 * only when none of the collected errors is of a blocking kind.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Classe représentant les règles d'import pour les intrants
    /// </summary>
    public static class ImportIntrantsRules
    {
        /// <summary>
        /// Créer un objet Intrant à partir d'une ligne de champs (csv importée)
        /// </summary>
        /// <param name="ligneAImporter">Ligne d'entités à importer</param>
        /// <param name="codesIntrantImporte">Liste des code intrants importés</param>
        /// <returns>L'entité importée</returns>
        public static BusinessResult<IntrantImporte> CreerEntiteIntrantImporte(string[] ligneAImporter, List<string> codesIntrantImporte)
        {
            // Gathers the errors from both the line check and the property check. Its Value stays
            // unset unless the line passes without blocking violations.
            BusinessResult<IntrantImporte> resultat = new BusinessResult<IntrantImporte>();

            // VerifierLigne compares the line with the number of properties expected for an
            // intrant import. Its Value is the field array that every later step indexes by column
            // position.
            BusinessResult<string[]> resVerifLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportIntrant);
            resultat.Merge(resVerifLigne);

            // The switch and all three verifiers index the field array by fixed positions, so they
            // only run once the line structure has been accepted.
            if (!resVerifLigne.IsSuccess)
            {
                return resultat;
            }

            // Created up front so that the default branch can add its errors to a fresh result
            // that has no Value.
            BusinessResult<IntrantImporte> resVerifProp = new BusinessResult<IntrantImporte>();
            // The type column is upper-cased with the current culture, so "q" goes to the same
            // branch as "Q". Any other value, including a blank one, falls to the default branch.
            switch (resVerifLigne.Value[(int)ImportExportEntiteCst.PosPdtOeno.TypeArticle].ToUpper(System.Globalization.CultureInfo.CurrentCulture))
            {
                case "Q":
                    resVerifProp = VerifierProprietesPdtOenoImporte(resVerifLigne.Value, codesIntrantImporte);
                    break;
                case "I":
                    resVerifProp = VerifierProprietesPdtEntretienImporte(resVerifLigne.Value, codesIntrantImporte);
                    break;
                case "M":
                    resVerifProp = VerifierProprietesMatiereSecheImporte(resVerifLigne.Value, codesIntrantImporte);
                    break;
                default:
                    // A blank type and a non-blank unknown type get different messages. Both are
                    // ProprieteObligatoireIncorrecte, so either one makes the whole line fail at
                    // the check below.
                    if (resVerifLigne.Value[(int) ImportExportEntiteCst.PosPdtOeno.TypeArticle].IsNullOrEmptyWithTrim())
                    {
                        resVerifProp.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                                              BusinessErrorResCommon.ErreursImport.ProprieteVide,
                                              ApplicationResources.Instance.
                                                  GetString("Cuverie.Import.ImportEntites.TypeArticle"));
                    }
                    else
                    {
                        resVerifProp.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                                              BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                                              ApplicationResources.Instance.
                                                  GetString("Cuverie.Import.ImportEntites.TypeArticle"),
                                              resVerifLigne.Value[(int) ImportExportEntiteCst.PosPdtOeno.TypeArticle]);
                    }
                    break;
            }
            // Every error from the verifier is passed on to the caller, blocking or not, so that
            // all problems on the line are reported together.
            resultat.Merge(resVerifProp);

            // Only these two kinds reject the line. A ProprieteNonObligatoireIncorrecte, such as
            // an invalid stock unit, is still reported, but the entity is returned. For example,
            // UniteStck "L" gives a warning, and the entity comes back with no stock unit and
            // GestionStock left at its default.
            if (resVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                // The line-level error is added on top of the property errors, and resultat.Value
                // stays unset.
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                // The entity is taken from the verifier even when that verifier reported
                // non-blocking errors.
                resultat.Value = resVerifProp.Value;
            }

            return resultat;
        }


        #region Méthodes privées

        /// <summary>
        /// Vérifier l'ensemble des propriétés d'import du pdt oeno
        /// </summary>
        /// <param name="champs">Ligne à vérifier</param>
        /// <param name="codesIntrantImporte">Liste des intrants déjà importés</param>
        /// <returns></returns>
        private static BusinessResult<IntrantImporte> VerifierProprietesPdtOenoImporte(string[] champs, List<string> codesIntrantImporte)
        {
            // Collects every field check for an oenological product ("Q"). The method keeps going
            // after most errors, so a single pass reports all the problems on the line.
            BusinessResult<IntrantImporte> retour = new BusinessResult<IntrantImporte>();

            IntrantImporte intrantImporte = new IntrantImporte();
            // Fixed to match the switch branch that dispatched here, whatever the exact case of
            // the type column.
            intrantImporte.CodeTypeIntrant = "Q";

            // Code
            BusinessResult<string> retCode = ImportEntitesRules.VerifierProprieteCode(champs[(int)ImportExportEntiteCst.PosPdtOeno.Code],
                                                                    CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            // The code is stored before the duplicate test so that the duplicate error message can
            // quote it.
            intrantImporte.Code = retCode.Value;
            //Afin de bloquer l'import si un des codes intrants est identique on rajoute ce test
            if (!retCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                &&
                codesIntrantImporte.Exists(x => string.Equals(x, intrantImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // The duplicate test only runs when the code itself passed its check. Codes are
                // compared ordinally and ignore case, so "abc" in the list blocks an imported
                // "ABC". The method returns at once: the other fields are not checked, retCode is
                // not merged, and no Value is set. The caller treats CodeIdentiqueMultiple as
                // blocking.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
                                BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, intrantImporte.Code);
                return retour;
            }
            // Merged only after the duplicate test, so a duplicate line reports only the duplicate
            // error.
            retour.Merge(retCode);

            // Libelle
            BusinessResult<string> retLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.Libelle],
                                                                CuverieCst.TailleDonnees.LIBELLE_COURT_ARTICLE_TAILLE,
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
            // The label is checked against the short article label size and always stored, even if
            // its check failed.
            intrantImporte.Libelle = retLibelle.Value;
            retour.Merge(retLibelle);

            // Famille de produit
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille].IsNullOrEmptyWithTrim())
            {
                // A blank family defaults to "DIVERS" without any further check. A non-blank one
                // is checked as a reference code limited to the product code size.
                intrantImporte.CodeFamille = "DIVERS";
            }
            else
            {
                BusinessResult<string> retCodeFamille = ImportEntitesRules.VerifierProprieteCodeReference(champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille],
                                                                                    CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE,
                                                                                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Famille"), true);
                intrantImporte.CodeFamille = retCodeFamille.Value;
                retour.Merge(retCodeFamille);
            }

            // Unité de stock
            if (!champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck].IsNullOrEmptyWithTrim())
            {
                // Only "KG", "Q1" or "VO" are accepted, compared ordinally and with case. For
                // example, "kg" is rejected. A blank value sets neither UniteStockId nor
                // GestionStock.
                if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "KG") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "Q1") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "VO"))
                {
                    // A valid stock unit is the only place that turns GestionStock on. The lot
                    // check at the end of the method depends on this step running first.
                    intrantImporte.UniteStockId = champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck];
                    intrantImporte.GestionStock = true;
                }
                else
                {
                    // This is reported as a non-mandatory property error, so it does not reject
                    // the line in CreerEntiteIntrantImporte. UniteStockId and GestionStock are
                    // left unset.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                                                          BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                                                          ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.UniteStock"),
                                                          champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck]);
                }
            }
            // Unité d'utilisation
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteUtil].IsNullOrEmptyWithTrim())
            {
                // A blank usage unit defaults to "Q1" and is not checked. Any other value is
                // checked as a label of the usage-unit size.
                intrantImporte.UniteUtilPdtOenoLibelle = "Q1";
            }
            else
            {
                BusinessResult<string> retCodeUniteUti = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteUtil],
                                                                                CuverieCst.TailleDonnees.UNITE_UTILISATION_TAILLE,
                                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.UniteUtil"),
                                                                                true);
                intrantImporte.UniteUtilPdtOenoLibelle = retCodeUniteUti.Value;
                retour.Merge(retCodeUniteUti);
            }

            // Coefficient de convertion
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.CoefConv].IsNullOrEmptyWithTrim())
            {
                // A blank coefficient defaults to 1. Any other value takes whatever the double
                // check returns, and that check's errors are merged.
                intrantImporte.CoeffConversion = 1;
            }

            else
            {
                BusinessResult<double?> retCoeffConv = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.CoefConv],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CoefConv"));
                intrantImporte.CoeffConversion = retCoeffConv.Value;
                retour.Merge(retCoeffConv);
            }

            // Seuil alerte stock
            BusinessResult<double?> retSeuilAlerteStock = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.SeuilUni],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.SeuilAlerte"));
            // Unlike the coefficient, the alert threshold has no default here. A blank field is
            // passed straight to VerifierProprieteValeurDouble, and the value it returns is
            // stored.
            intrantImporte.SeuilAlerteStock = retSeuilAlerteStock.Value;
            retour.Merge(retSeuilAlerteStock);

            // Dose préconisée
            BusinessResult<double?> retDosPrecoEpuise = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.DosePrec],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DosePreco"));
            // The recommended dose is parsed as a double in the same way, with no default.
            intrantImporte.DosePreconisee = retDosPrecoEpuise.Value;
            retour.Merge(retDosPrecoEpuise);

            // Dose homologuée
            BusinessResult<double?> retDosHomoEpuise = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.DoseHomol],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DoseHomol"));
            // The approved dose is likewise parsed as a double with no default.
            intrantImporte.DoseHomologuee = retDosHomoEpuise.Value;
            retour.Merge(retDosHomoEpuise);

            //Code type produit
            BusinessResult<string> retLibelleTypeProd = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.TypeProd],
                                                                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeProdCV"), false);
            // The product type is checked as a label of the general label size. It passes false as
            // the last argument, where the main label passes true.
            intrantImporte.TypeProduitLibelle = retLibelleTypeProd.Value;
            retour.Merge(retLibelleTypeProd);

            // Utilisabilité du produit
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable].IsNullOrEmptyWithTrim())
            {
                // A blank field means the product is usable.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "0"))
            {
                // "0" also means usable.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "2"))
            {
                // "2" marks the product unusable. The comparison is exact, so a value with
                // surrounding spaces falls to the error branch.
                intrantImporte.Inutilisable = true;
            }
            else
            {
                // Any other value, "1" for instance, is a mandatory property error and makes the
                // whole line fail.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                  BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                  ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Utilisabilite"),
                  champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable]);
            }

            // Booléen Gestion des stocks en lots
            intrantImporte.GestionStockLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.GestLot]);
            // Booléen Indication lot en affectation
            if (intrantImporte.GestionStockLot)
            {
                // When lot stock management is on, IndicationLot is forced to true and the IndLot
                // column is ignored.
                intrantImporte.IndicationLot = true;
                if (!intrantImporte.GestionStock)
                {
                    // Lot management requires GestionStock, which is only set by a valid stock
                    // unit above. For example, GestLot on with a blank UniteStck rejects the line.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCuverie.ImportCuverie.UniteGestStocksLotsObligatoire);
                }
            }
            else
            {
                // Without lot management, the lot indication is read from its own column.
                intrantImporte.IndicationLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.IndLot]);
            }

            // The entity is attached even when errors were collected. CreerEntiteIntrantImporte
            // decides from the error kinds whether to keep it.
            retour.Value = intrantImporte;

            return retour;
        }

        /// <summary>
        /// Vérifier l'ensemble des propriétés d'import du pdt d'entretien
        /// </summary>
        /// <param name="champs">Ligne à vérifier</param>
        /// <param name="codesIntrantImporte">Liste des intrants déjà importés</param>
        /// <returns></returns>
        private static BusinessResult<IntrantImporte> VerifierProprietesPdtEntretienImporte(string[] champs, List<string> codesIntrantImporte)
        {
            // Same sequence as for oenological products, but for a maintenance product ("I").
            // Fewer fields are read, and the same PosPdtOeno column positions are used.
            BusinessResult<IntrantImporte> retour = new BusinessResult<IntrantImporte>();

            IntrantImporte intrantImporte = new IntrantImporte();
            // Set to "I" to match the switch branch.
            intrantImporte.CodeTypeIntrant = "I";

            // Code
            BusinessResult<string> retCode = ImportEntitesRules.VerifierProprieteCode(champs[(int)ImportExportEntiteCst.PosPdtOeno.Code],
                                                                    CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            // Stored first so that a duplicate error can name it.
            intrantImporte.Code = retCode.Value;
            //Afin de bloquer l'import si un des codes intrants est identique on rajoute ce test
            if (!retCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                &&
               codesIntrantImporte.Exists(x => string.Equals(x, intrantImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // Runs only if the code passed its own check, with the same case-insensitive
                // comparison. It returns without a Value, and the caller rejects the line.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
                                 BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, intrantImporte.Code);
                return retour;
            }
            // Code errors are merged only after the duplicate case has been ruled out.
            retour.Merge(retCode);

            // Libelle
            BusinessResult<string> retLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.Libelle],
                                                                CuverieCst.TailleDonnees.LIBELLE_COURT_ARTICLE_TAILLE,
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
            // The label is checked with the same size and argument as for oenological products.
            intrantImporte.Libelle = retLibelle.Value;
            retour.Merge(retLibelle);

            // Famille de produit
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille].IsNullOrEmptyWithTrim())
            {
                // A blank family defaults to "DIVERS", with no further check.
                intrantImporte.CodeFamille = "DIVERS";
            }
            else
            {
                BusinessResult<string> retCodeFamille = ImportEntitesRules.VerifierProprieteCodeReference(champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille],
                                                                                    CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE,
                                                                                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Famille"), true);
                // A non-blank family is checked as a reference code, and that check's result is
                // stored.
                intrantImporte.CodeFamille = retCodeFamille.Value;
                retour.Merge(retCodeFamille);
            }
            // Unité de stock
            if (!champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck].IsNullOrEmptyWithTrim())
            {
                // The same three case-sensitive units are accepted. Only an accepted unit turns on
                // GestionStock, which the lot check depends on.
                if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "KG") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "Q1") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "VO"))
                {
                    intrantImporte.UniteStockId = champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck];
                    intrantImporte.GestionStock = true;
                }
                else
                {
                    // A non-blocking error: the line is still imported, without a stock unit.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                                                          BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                                                          ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.UniteStock"),
                                                          champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck]);
                }
            }
            // Coefficient de convertion : non utilisé pour le pdt entretien 

            // Seuil alerte stock
            BusinessResult<double?> retSeuilAlerteStock = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.SeuilUni],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.SeuilAlerte"));
            // No coefficient, usage unit or dose is read for this type. Those properties keep
            // whatever IntrantImporte gives them by default, and the threshold is the only number
            // parsed.
            intrantImporte.SeuilAlerteStock = retSeuilAlerteStock.Value;
            retour.Merge(retSeuilAlerteStock);
            // Dose préconisée : non utilisé pour le pdt entretien 
            // Dose homologuée : non utilisé pour le pdt entretien 
            //Code type produit
            BusinessResult<string> retLibelleTypeProd = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.TypeProd],
                                                                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeProdCV"), false);
            // The product type label is checked as for oenological products.
            intrantImporte.TypeProduitLibelle = retLibelleTypeProd.Value;
            retour.Merge(retLibelleTypeProd);

            // Utilisabilité du produit
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable].IsNullOrEmptyWithTrim())
            {
                // A blank field and "0" both mean usable.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "0"))
            {
                // "0" is an explicit usable value.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "2"))
            {
                // "2" is the only value that marks the product unusable.
                intrantImporte.Inutilisable = true;
            }
            else
            {
                // Any other value rejects the line as a mandatory property error.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                  BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                  ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Utilisabilite"),
                  champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable]);
            }

            // Booléen Gestion des stocks en lots
            intrantImporte.GestionStockLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.GestLot]);
            // Booléen Indication lot en affectation
            if (intrantImporte.GestionStockLot)
            {
                // Lot management forces the lot indication to true and ignores the IndLot column.
                intrantImporte.IndicationLot = true;
                if (!intrantImporte.GestionStock)
                {
                    // Lot management without a valid stock unit rejects the line.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCuverie.ImportCuverie.UniteGestStocksLotsObligatoire);
                }
            }
            else
            {
                // Without lot management, the lot indication comes from its own column.
                intrantImporte.IndicationLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.IndLot]);
            }

            // The entity is returned along with any errors, and the caller filters on their kinds.
            retour.Value = intrantImporte;

            return retour;
        }

        /// <summary>
        /// Vérifier l'ensemble des propriétés d'import de la matière sèche
        /// </summary>
        /// <param name="champs">Ligne à vérifier</param>
        /// <param name="codesIntrantImporte">Liste des intrants déjà importés</param>
        /// <returns></returns>
        private static BusinessResult<IntrantImporte> VerifierProprietesMatiereSecheImporte(string[] champs, List<string> codesIntrantImporte)
        {
            // Verifies a dry-goods line ("M"). It reads the conversion coefficient but no doses,
            // usage unit or product type.
            BusinessResult<IntrantImporte> retour = new BusinessResult<IntrantImporte>();

            IntrantImporte intrantImporte = new IntrantImporte();
            // Set to "M" to match the dispatch.
            intrantImporte.CodeTypeIntrant = "M";

            // Code
            BusinessResult<string> retCode = ImportEntitesRules.VerifierProprieteCode(champs[(int)ImportExportEntiteCst.PosPdtOeno.Code],
                                                                    CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            // Stored before the duplicate test so that the message can quote it.
            intrantImporte.Code = retCode.Value;
            //Afin de bloquer l'import si un des codes intrants est identique on rajoute ce test
            if (!retCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                &&
                codesIntrantImporte.Exists(x => string.Equals(x, intrantImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // The same case-insensitive duplicate test against the caller's list. The early
                // return leaves the entity unset and skips all other fields.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
                                BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, intrantImporte.Code);
                return retour;
            }
            // The code check result is merged once the code is known not to be a duplicate.
            retour.Merge(retCode);

            // Libelle
            BusinessResult<string> retLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[(int)ImportExportEntiteCst.PosPdtOeno.Libelle],
                                                                CuverieCst.TailleDonnees.LIBELLE_COURT_ARTICLE_TAILLE,
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
            // The label is checked against the short article label size.
            intrantImporte.Libelle = retLibelle.Value;
            retour.Merge(retLibelle);

            // Code famille
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille].IsNullOrEmptyWithTrim())
            {
                // A blank family defaults to "DIVERS".
                intrantImporte.CodeFamille = "DIVERS";
            }
            else
            {
                BusinessResult<string> retCodeFamille = ImportEntitesRules.VerifierProprieteCodeReference(champs[(int)ImportExportEntiteCst.PosPdtOeno.Famille],
                                                                                    CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE,
                                                                                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Famille"), true);
                // A non-blank family must pass the reference-code check limited to the product
                // code size.
                intrantImporte.CodeFamille = retCodeFamille.Value;
                retour.Merge(retCodeFamille);
            }

            // Unité de stock
            if (!champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck].IsNullOrEmptyWithTrim())
            {
                // Accepts only "KG", "Q1" or "VO" with exact case, and only then sets GestionStock
                // for the lot check below.
                if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "KG") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "Q1") ||
                    string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck], "VO"))
                {
                    intrantImporte.UniteStockId = champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck];
                    intrantImporte.GestionStock = true;
                }
                else
                {
                    // An invalid unit is reported without rejecting the line.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                                                          BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                                                          ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.UniteStock"),
                                                          champs[(int)ImportExportEntiteCst.PosPdtOeno.UniteStck]);
                }
            }

            // Coefficient de convertion
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.CoefConv].IsNullOrEmptyWithTrim())
            {
                // A blank coefficient defaults to 1, as for oenological products.
                intrantImporte.CoeffConversion = 1;
            }
            else
            {
                BusinessResult<double?> retCoeffConv = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.CoefConv],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CoefConv"));
                // A non-blank coefficient stores whatever the double check returns, and its errors
                // are merged.
                intrantImporte.CoeffConversion = retCoeffConv.Value;
                retour.Merge(retCoeffConv);
            }

            // Seuil alerte stock
            BusinessResult<double?> retSeuilAlerteStock = ImportEntitesRules.VerifierProprieteValeurDouble(champs[(int)ImportExportEntiteCst.PosPdtOeno.SeuilUni],
                                                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.SeuilAlerte"));
            // The alert threshold has no default and is parsed whether or not the field is blank.
            intrantImporte.SeuilAlerteStock = retSeuilAlerteStock.Value;
            retour.Merge(retSeuilAlerteStock);

            // Dose préconisée : non utilisé pour la matière sèche
            // Dose homologuée : non utilisé pour la matière sèche

            //Code type produit : non utilisé pour la matière sèche   

            // Utilisabilité du produit
            if (champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable].IsNullOrEmptyWithTrim())
            {
                // Blank means usable.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "0"))
            {
                // "0" means usable.
                intrantImporte.Inutilisable = false;
            }
            else if (string.Equals(champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable], "2"))
            {
                // "2" means unusable.
                intrantImporte.Inutilisable = true;
            }
            else
            {
                // Any other value is a blocking error for the line.
                retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                  BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                  ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Utilisabilite"),
                  champs[(int)ImportExportEntiteCst.PosPdtOeno.Utilisable]);
            }

            // Booléen Gestion des stocks en lots
            intrantImporte.GestionStockLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.GestLot]);
            // Booléen Indication lot en affectation
            if (intrantImporte.GestionStockLot)
            {
                // Lot management forces the lot indication on, whatever the IndLot column says.
                intrantImporte.IndicationLot = true;
                if (!intrantImporte.GestionStock)
                {
                    // Lot management without a stock unit accepted above is a blocking error.
                    retour.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                        BusinessErrorResCuverie.ImportCuverie.UniteGestStocksLotsObligatoire);
                }
            }
            else
            {
                // Otherwise the lot indication is read from the IndLot column.
                intrantImporte.IndicationLot = ImportEntitesRules.ConvertionTxtEnBooleen(champs[(int)ImportExportEntiteCst.PosPdtOeno.IndLot]);
            }

            // The entity is set even when errors exist. CreerEntiteIntrantImporte keeps it only if
            // none of them is blocking.
            retour.Value = intrantImporte;

            return retour;
        }

        #endregion

    }
}
