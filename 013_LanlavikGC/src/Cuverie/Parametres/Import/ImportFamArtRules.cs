/*
 * Turns one split line of an article-family import file into a FamArtImportee with its attached
 * VinAlc, and records problems as business errors instead of throwing. CreerEntiteFamArtImportee
 * first checks the field count. It then passes the fields to VerifierProprietesFamArtImportee,
 * which checks each column in turn and calls the private helpers for the quality, wine-type and
 * colour columns. Errors from every step are merged into one result. The entry point withholds the
 * entity when a mandatory, duplicate or optional-property error was raised. The caller supplies
 * the codes already imported, the known colours and the country already resolved for the line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// The rules keep no state and work only on their arguments, but the truncation steps below
    /// write shortened values back into the fields array the caller passed in.
    /// </summary>
    public static class ImportFamArtRules
    {
        /// <summary>
        /// Creer l'entité famille d'article importée d'un fichier à partir d'une ligne de ce fichier
        /// </summary>
        /// <param name="ligneAImporter"></param>
        /// <param name="codeFamArtImporte"></param>
        /// <param name="listeCouleursVin"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public static BusinessResult<FamArtImportee> CreerEntiteFamArtImportee(string[] ligneAImporter, List<string> codeFamArtImporte, IEnumerable<Couleur> listeCouleursVin, Pays pays)
        {
            // Résultat de l'opération.
            BusinessResult<FamArtImportee> resultatOperation = new BusinessResult<FamArtImportee>();

            // Verifier la ligne que l'on souhaite importer afin de savoir si elle a le bon nombre de propriété attendu.
            BusinessResult<string[]> resultLigneAVerifier =
                ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.FamArticles);

            // Merging before the success test keeps the field-count errors in the returned result
            // even when the line is abandoned just below.
            resultatOperation.Merge(resultLigneAVerifier);

            if (!resultLigneAVerifier.IsSuccess)
            {
                // With a wrong field count the column checks are not run, since they index the
                // fields by position up to 19.
                return resultatOperation;
            }

            BusinessResult<FamArtImportee> resultFamArtImporte = VerifierProprietesFamArtImportee(resultLigneAVerifier.Value, codeFamArtImporte, listeCouleursVin, pays);

            resultatOperation.Merge(resultFamArtImporte);

            // Only these three error kinds are tested. Any one of them rejects the line, so a bad
            // optional column, such as an unknown colour or viticultural zone, refuses the whole
            // line just as a bad code does.
            if (resultFamArtImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resultFamArtImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple) ||
                resultFamArtImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
            {
                // On this path Value stays unset, so the caller gets no entity, only the merged
                // errors plus this line-level error.
                resultatOperation.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
                    BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                resultatOperation.Value = resultFamArtImporte.Value;
            }
            return resultatOperation;

        }

        /// <summary>
        /// Verification des propriétés concernant la ligne des familles d'articles que l'on souhaite importer
        /// </summary>
        /// <param name="champs"></param>
        /// <param name="codeFamArtImportee"></param>
        /// <param name="listeCouleursVin"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public static BusinessResult<FamArtImportee> VerifierProprietesFamArtImportee(string[] champs, List<string> codeFamArtImportee, IEnumerable<Couleur> listeCouleursVin, Pays pays)
        {
            // Reads fields 0 to 19 by position, so the array must hold at least twenty entries.
            // When called through CreerEntiteFamArtImportee, the field-count check guards this.
            // Apart from a duplicate code, every column is checked even after an earlier one
            // fails, so one call reports all the faults of a line.
            BusinessResult<FamArtImportee> resultFamArtImportee = new BusinessResult<FamArtImportee>();
            FamArtImportee famArtImporte = new FamArtImportee();
            // The wine/alcohol detail is built for every line and attached at the end, even when
            // the family turns out to be of type F.
            VinAlc vinalc = new VinAlc { };

            // Verification du code de la famille d'article
            BusinessResult<string> resultCodeArticle = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_FAMART);
            famArtImporte.Code = resultCodeArticle.Value;

            // The duplicate test runs only when the code has no mandatory-property error. It
            // compares case-insensitively, so "abc" collides with an earlier "ABC". The list is
            // only read here and nothing adds the new code to it.
            if (!resultCodeArticle.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) &&
                codeFamArtImportee.Exists(x => string.Equals(x, famArtImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                resultFamArtImportee.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
                    BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, famArtImporte.Code);
                // Returning here skips every other column and leaves Value unset. The code's own
                // result is not merged either, so the duplicate error is the only one reported.
                return resultFamArtImportee;
            }

            resultFamArtImportee.Merge(resultCodeArticle);

            // Verification du libelle de la famille d'article
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[1]) && resultCodeArticle.IsSuccess)
            {
                // An empty label falls back to the code, but only when the code check succeeded.
                // With a failed code, an empty label passes the length test below and is stored as
                // it is.
                famArtImporte.Libelle = famArtImporte.Code;
            }
            else if (champs[1].Length > 90)
            {
                // A label over 90 characters counts as a mandatory-property error, which makes
                // CreerEntiteFamArtImportee reject the line.
                resultFamArtImportee.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), champs[1]);
            }
            else
            {
                famArtImporte.Libelle = champs[1];
            }

            // Definition du type de la famille d'article
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[2]) || !StringHelperGc.IsNullOrEmptyWithTrim(champs[3]))
            {
                // Filling either the quality or the wine-type column makes the family type V, and
                // both columns are then checked. An empty one takes its default: "AVACL" for the
                // quality and 28 for the type. With both columns empty the family is type F and
                // neither helper runs.
                BusinessResult<string> resultQualiteId = VerifierQualiteAlcId(champs[2]);
                resultFamArtImportee.Merge(resultQualiteId);
                if (resultQualiteId.IsSuccess)
                {
                    // The quality is copied only when its result reports success.
                    vinalc.QualiteAlcId = resultQualiteId.Value;
                }

                BusinessResult<int> resultTypeVinAlcId = VerifierTypeVinAlcId(champs[3]);
                resultFamArtImportee.Merge(resultTypeVinAlcId);
                if (!resultTypeVinAlcId.HasViolations())
                {
                    // The wine type is copied only when its result carries no violation of any
                    // kind. Otherwise TypeVinAlcId keeps its initial value.
                    vinalc.TypeVinAlcId = resultTypeVinAlcId.Value;
                }
                famArtImporte.TypeFamArt = "V";
            }
            else
            {
                // For type F, TypeVinAlcId keeps its initial value, and VerifierCouleurId compares
                // that value with 15.
                famArtImporte.TypeFamArt = "F";
            }

            // The colour is checked on every line, whatever the family type, using the wine type
            // found above.
            BusinessResult<string> resultCouleurId = VerifierCouleurId(vinalc.TypeVinAlcId, champs[4], listeCouleursVin);
            resultFamArtImportee.Merge(resultCouleurId);
            if (!resultCouleurId.HasViolations())
            {
                vinalc.CouleurId = resultCouleurId.Value;
            }


            // Verification de la zone viticole
            if (champs[5].Length > CuverieCst.TailleDonnees.ZONE_VITICOLE)
            {
                // Truncating before the comparison means an over-long value is judged on its first
                // characters only. The shortened text also replaces the caller's array entry.
                champs[5] = champs[5].Substring(0, CuverieCst.TailleDonnees.ZONE_VITICOLE);
            }

            // The comparison is exact and case-sensitive, so "ci" is rejected while "CI" passes.
            // An empty or blank zone passes and is stored as given.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[5]) &&
                !string.Equals(champs[5], "A") &&
                !string.Equals(champs[5], "B") &&
                !string.Equals(champs[5], "CI") &&
                !string.Equals(champs[5], "CII") &&
                !string.Equals(champs[5], "CIIIa") &&
                !string.Equals(champs[5], "CIIIb"))
            {
                resultFamArtImportee.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ZoneViticole"), champs[5]);
            }
            else
            {
                vinalc.ZoneViticoleId = champs[5];
            }

            // Verification du code inter-professionnel
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[6]))
            {
                if (champs[6].Length > CuverieCst.TailleDonnees.CODE_CLASSIFICATION_INTERPROFESSION)
                {
                    champs[6] = champs[6].Substring(0, CuverieCst.TailleDonnees.CODE_CLASSIFICATION_INTERPROFESSION);
                }

                BusinessResult<string> resultCodeIrp = ImportEntitesRules.VerifierProprieteCodeReference(champs[6], CuverieCst.TailleDonnees.CODE_CLASSIFICATION_INTERPROFESSION, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ClassificationInterprofession"), false);

                resultFamArtImportee.Merge(resultCodeIrp);
                if (!resultCodeIrp.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
                {
                    // What is stored is the truncated field text, not the Value of the reference
                    // check result.
                    vinalc.CodeInterProf = champs[6];
                }
            }

            // Verification de l'ensemble des propriétés booléennes
            // Millésime
            BusinessResult<bool> resultVinMillesime = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Millesime"), champs[7], false);
            resultFamArtImportee.Merge(resultVinMillesime);
            // The Boolean is assigned from the result's Value even when the check added an error.
            // The error itself only travels in the merged result. The same holds for the other
            // Boolean columns below.
            vinalc.Millesime = resultVinMillesime.Value;

            //Listing famille
            BusinessResult<bool> resultNePasaffLstArt = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NePasMontrerDsListes"), champs[8], false);
            resultFamArtImportee.Merge(resultNePasaffLstArt);
            // The column is a "do not show in lists" flag, so its value is inverted: a true result
            // gives Visibilite false. The same visibility is then copied onto the VinAlc.
            famArtImporte.Visibilite = !resultNePasaffLstArt.Value;

            vinalc.Visibilite = famArtImporte.Visibilite;

            //stock Par cuvee
            BusinessResult<bool> resultStockDetailCuvee = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.StockDistingueParCuvee"), champs[9], false);
            resultFamArtImportee.Merge(resultStockDetailCuvee);
            famArtImporte.StockDetailCuvee = resultStockDetailCuvee.Value;

            //Lot Indic vrac obligatoire
            BusinessResult<bool> resultLotObligatoireVrac = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.VracIndicLotObligatoire"), champs[10], false);
            resultFamArtImportee.Merge(resultLotObligatoireVrac);
            famArtImporte.LotObligatoireVrac = resultLotObligatoireVrac.Value;

            //stock detail lot vrac
            BusinessResult<bool> resultStockDetailLotVrac = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.StockDetailLotVrac"), champs[11], false);
            resultFamArtImportee.Merge(resultStockDetailLotVrac);
            famArtImporte.StockDetailLotVrac = resultStockDetailLotVrac.Value;

            // Verification du code du Pays
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[12]))
            {
                // The country is resolved by the caller. A filled country column with no Pays
                // passed in is an optional-property error. When the column is empty, any Pays
                // passed in is ignored.
                if (pays == null)
                {
                    resultFamArtImportee.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Pays"), champs[12]);
                }
                else
                {
                    vinalc.PaysId = pays.Id;
                }
            }

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[13]))
            {
                BusinessResult resultTauxLieAAlcool =
                    ImportEntitesRules.VerifierProprieteTaux(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TauxLie"), champs[13]);
                resultFamArtImportee.Merge(resultTauxLieAAlcool);
                decimal tauxLié;
                // After the rate check passes, the text is parsed again with decimal.TryParse
                // using the current culture, so the expected decimal separator follows the thread
                // culture. If that parse fails, TauxLie stays unset and no further error is added.
                // TauxPerteDAI below follows the same pattern.
                if (!resultTauxLieAAlcool.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
                {
                    if (decimal.TryParse(champs[13], out tauxLié))
                    {
                        vinalc.TauxLie = tauxLié;
                    }
                }
            }

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[14]))
            {
                BusinessResult resultTauxPerteDAI =
                    ImportEntitesRules.VerifierProprieteTaux(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TauxPerteDAI"), champs[14]);
                resultFamArtImportee.Merge(resultTauxPerteDAI);
                decimal tauxPerteDAI;
                if (!resultTauxPerteDAI.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
                {
                    if (decimal.TryParse(champs[14], out tauxPerteDAI))
                    {
                        vinalc.TauxPerteDAI = tauxPerteDAI;
                    }
                }
            }

            // Potentiel de garde
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[15]))
            {
                int potentielGarde;
                // Any integer below 10000 is kept, negative ones included. Non-numeric text, or a
                // value of 10000 or more, is an optional-property error.
                if (int.TryParse(champs[15], out potentielGarde) && potentielGarde < 10000)
                {
                    vinalc.PotentielGarde = potentielGarde;
                }
                else
                {
                    resultFamArtImportee.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.PotentielGarde"), champs[15]);
                }
            }

            // Numéro Ebacchus
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[16]))
            {
                if (champs[16].Length > CuverieCst.TailleDonnees.NUM_EBACCHUS)
                {
                    champs[16] = champs[16].Substring(0, CuverieCst.TailleDonnees.NUM_EBACCHUS);
                }

                BusinessResult<string> resultNumEBacchus = ImportEntitesRules.VerifierProprieteCodeReference(champs[16], CuverieCst.TailleDonnees.NUM_EBACCHUS, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EBacchus"), false);

                resultFamArtImportee.Merge(resultNumEBacchus);
                // The mask expects three letters or digits, a dash, two more, a dash, then
                // optionally five more. "AB1-C2-12345" and "AB1-C2-" both match, while
                // "AB1-C2-1234" does not. A value that passes the reference check but not the mask
                // is dropped with no error.
                Regex mask = new Regex(@"^([a-zA-Z0-9]{3})-([a-zA-Z0-9]{2})-([a-zA-Z0-9]{5})?$");
                if (!resultNumEBacchus.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
                {
                    if (mask.IsMatch(champs[16]))
                    {
                        vinalc.EBacchusCode = champs[16];
                    }
                }
            }

            BusinessResult<bool> resultLotObligatoire = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.LotObligatoire"), champs[17], false);
            resultFamArtImportee.Merge(resultLotObligatoire);
            famArtImporte.LotObligatoire = resultLotObligatoire.Value;

            BusinessResult<bool> resultStockDetailLot = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.StockDetailLot"), champs[18], false);
            resultFamArtImportee.Merge(resultStockDetailLot);
            famArtImporte.StockDetailLot = resultStockDetailLot.Value;

            BusinessResult<bool> resultEstSansCapsuleCRD = ImportEntitesRules.VerifierProprieteBooleen(ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EstSansCapsuleCRD"), champs[19], false);
            resultFamArtImportee.Merge(resultEstSansCapsuleCRD);
            vinalc.EstSansCapsuleCRD = resultEstSansCapsuleCRD.Value;

            // VinAlc is attached and Value is set on every path that reaches here, even when
            // errors were merged. Whether the entity is kept is decided by
            // CreerEntiteFamArtImportee from the error kinds.
            famArtImporte.VinAlc = vinalc;
            resultFamArtImportee.Value = famArtImporte;
            return resultFamArtImportee;
        }

        #region Méthodes annexes à la violation

        /// <summary>
        /// Verification du type Vin Alcool de la Famille d'Article
        /// </summary>
        /// <param name="champsTypeVinAlcId"></param>
        /// <returns></returns>
        private static BusinessResult<int> VerifierTypeVinAlcId(string champsTypeVinAlcId)
        {
            // An empty field gives 28 with no error. Otherwise only whole numbers from 0 to 29
            // inclusive are accepted, so "30", "-1" or "12a" each add an optional-property error
            // and leave Value at its default.
            BusinessResult<int> resultTypeVinAlcId = new BusinessResult<int>();

            if (StringHelperGc.IsNullOrEmptyWithTrim(champsTypeVinAlcId))
            {
                resultTypeVinAlcId.Value = 28;
                return resultTypeVinAlcId;
            }
            int typeVinAlcId;
            if (!int.TryParse(champsTypeVinAlcId, out typeVinAlcId) ||
                typeVinAlcId < 0 ||
                typeVinAlcId > 29)
            {
                resultTypeVinAlcId.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeVinAlc"), champsTypeVinAlcId);
                return resultTypeVinAlcId;
            }

            resultTypeVinAlcId.Value = typeVinAlcId;
            return resultTypeVinAlcId;
        }

        /// <summary>
        /// Vérification du code couleur de la Famille d'Article
        /// </summary>
        /// <param name="typeVinAlcId"></param>
        /// <param name="champsCouleurId"></param>
        /// <param name="listeCouleursVin"></param>
        /// <returns></returns>
        private static BusinessResult<string> VerifierCouleurId(int? typeVinAlcId, string champsCouleurId, IEnumerable<Couleur> listeCouleursVin)
        {
            // A colour is mandatory only for wine type 15, and a missing one there is a
            // mandatory-property error that rejects the line. For any other type, including none,
            // an empty colour passes with no value. A filled colour must pass the reference-code
            // check and then exactly match, case-sensitively, the Id of one of the supplied
            // colours.
            BusinessResult<string> resultCouleurId = new BusinessResult<string>();

            if (typeVinAlcId == 15 &&
                StringHelperGc.IsNullOrEmptyWithTrim(champsCouleurId))
            {
                resultCouleurId.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                   BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Couleur"), champsCouleurId);
            }
            else
            {
                BusinessResult<string> resultCodeCouleurId = ImportEntitesRules.VerifierProprieteCodeReference(champsCouleurId, CuverieCst.TailleDonnees.CODE_COULEUR, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Couleur"), false);

                resultCouleurId.Merge(resultCodeCouleurId);
                if (!resultCodeCouleurId.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
                {
                    foreach (Couleur couleurVin in listeCouleursVin)
                    {
                        // The raw field is compared with each Id, but the stored value is the one
                        // returned by the reference check. The loop carries on after a match.
                        if (string.Equals(champsCouleurId, couleurVin.Id))
                        {
                            resultCouleurId.Value = resultCodeCouleurId.Value;
                        }
                    }

                    // With no match, a non-empty colour that is absent from the list becomes an
                    // error, while an empty one just leaves Value empty.
                    if (resultCouleurId.Value.IsNullOrEmpty() && !StringHelperGc.IsNullOrEmptyWithTrim(champsCouleurId))
                    {
                        resultCouleurId.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Couleur"), champsCouleurId);
                    }
                }
            }
            return resultCouleurId;
        }

        /// <summary>
        /// Vérification de la qualité alcoolique de la famille d'Article
        /// </summary>
        /// <param name="champsQualiteAlcId"></param>
        /// <returns></returns>
        private static BusinessResult<string> VerifierQualiteAlcId(string champsQualiteAlcId)
        {
            // Two separate checks can each add an error: the character-set and length check, then
            // the list of accepted codes AOP, IGP, VDT and AVACL, compared case-sensitively. A
            // value such as "XYZ", which is not in the list, fails the second check whatever the
            // first one says.
            BusinessResult<string> resultQualiteAlcId = new BusinessResult<string>();

            if (!StringHelperGc.VerifierFormatChaine(champsQualiteAlcId, CommonCst.CARACTERES_CHIFFRES_LETTRES.ToUpper(CultureInfo.CurrentUICulture)) ||
                champsQualiteAlcId.Length > CuverieCst.TailleDonnees.CODE_QUALITE_VINALCOOL)
            {
                resultQualiteAlcId.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.QualiteFamilleVinAlcool"), champsQualiteAlcId);
            }

            if (StringHelperGc.IsNullOrEmptyWithTrim(champsQualiteAlcId))
            {
                // An empty quality defaults to "AVACL" here. The caller copies it only if the
                // whole result reports success.
                resultQualiteAlcId.Value = "AVACL";
            }
            else if (!string.Equals(champsQualiteAlcId, "AOP") &&
                !string.Equals(champsQualiteAlcId, "IGP") &&
                !string.Equals(champsQualiteAlcId, "VDT") &&
                !string.Equals(champsQualiteAlcId, "AVACL"))
            {
                resultQualiteAlcId.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte,
                    BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.QualiteFamilleVinAlcool"), champsQualiteAlcId);
            }

            // A filled value becomes Value only when neither check raised an optional-property
            // error. Otherwise Value stays unset.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champsQualiteAlcId) && !resultQualiteAlcId.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte))
            {
                resultQualiteAlcId.Value = champsQualiteAlcId;
            }
            return resultQualiteAlcId;
        }

        #endregion
    }
}
