/*
 * Turns one split line of an inventory import file into an InventaireArticleImporte and collects
 * every validation message in a BusinessResult. CreerEntiteInventaireArticleImporte first checks
 * the field count through ImportEntitesRules.VerifierLigne, then passes the fields to
 * VerifierProprietesInventaireArticleImporte, which fills the entity field by field and merges
 * each check's messages. The public method keeps the entity only when no
 * ProprieteObligatoireIncorrecte error was raised.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie;
using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Rules de import des inventaires articles
    /// </summary>
    public static class ImportInventairesArticlesRules
    {
        #region Création des entités pour l'import
        /// <summary>
        /// Création de l'InventaireArticleImporte
        /// </summary>
        /// <param name="ligneAImporter">Ligne à importer</param>
        /// <param name="estVinAlcool">EtablissementParticularitees.EstVinAlcool</param>
        public static BusinessResult<InventaireArticleImporte> CreerEntiteInventaireArticleImporte(string[] ligneAImporter, bool estVinAlcool)
        {
            BusinessResult<InventaireArticleImporte> result = new BusinessResult<InventaireArticleImporte>();
            var ligneAImporterResult = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportInventaireArticles);
            result.Merge(ligneAImporterResult);
            // A line with the wrong shape stops here with no Value, so the property checks never
            // index into a short array.
            if (!ligneAImporterResult.IsSuccess)
            {
                return result;
            }
            BusinessResult<InventaireArticleImporte> inventaireArticleImporte = VerifierProprietesInventaireArticleImporte(ligneAImporterResult.Value, estVinAlcool);
            result.Merge(inventaireArticleImporte);
            // Only ProprieteObligatoireIncorrecte errors reject the line; other merged messages
            // still let the entity through, and a rejection adds one line-level ImportLigneErreur
            // on top of the field errors.
            if (!inventaireArticleImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                result.Value = inventaireArticleImporte.Value;
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        /// Méthode retournant une ligne d'inventaire à importée
        /// </summary>
        private static BusinessResult<InventaireArticleImporte> VerifierProprietesInventaireArticleImporte(string[] champs, bool estVinAlcool)
        {
            // Every field is checked even after an earlier one fails, so a single pass reports all
            // bad fields of the line.
            BusinessResult<InventaireArticleImporte> returnResult = new BusinessResult<InventaireArticleImporte>();
            InventaireArticleImporte inventaire = new InventaireArticleImporte();

            // Fields are read by position, champs[0] to champs[7], which relies on the count check
            // done by the caller.
            BusinessResult<DateTime?> dateInventaireResult = ImportEntitesRules.VerifierProprieteDate(champs[0], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateInventaire"), true);
            inventaire.DateInventaire = dateInventaireResult.Value;
            returnResult.Merge(dateInventaireResult);

            BusinessResult<string> codeSocieteResult = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
            inventaire.SocieteCode = codeSocieteResult.Value;
            returnResult.Merge(codeSocieteResult);

            // The depot code is limited by the same length constant as the company code,
            // CODE_ENTREPRISE_TAILLE.
            BusinessResult<string> codeDepotResult = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), true);
            inventaire.DepotCode = codeDepotResult.Value;
            returnResult.Merge(codeDepotResult);

            BusinessResult<string> codeArticleResult = ImportEntitesRules.VerifierProprieteCodeReference(champs[3], CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeArticle"), true);
            inventaire.ArticleCode = codeArticleResult.Value;
            returnResult.Merge(codeArticleResult);

            // The lot number is the only code checked with the flag false, and it drives whether
            // column 5 is read at all.
            BusinessResult<string> numeroLotResult = ImportEntitesRules.VerifierProprieteCodeReference(champs[4], CommonCst.TailleDonnees.LOT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroLot"), false);
            inventaire.NumeroLot = numeroLotResult.Value;
            returnResult.Merge(numeroLotResult);

            if (!StringHelperGc.IsNullOrEmptyWithTrim(inventaire.NumeroLot))
            {
                // With a lot but no creation date, today's date is used; without a lot, column 5
                // is ignored even if filled.
                if (StringHelperGc.IsNullOrEmptyWithTrim(champs[5]))
                {
                    inventaire.DateCreationLot = DateTime.Today;
                }
                else
                {
                    BusinessResult<DateTime?> dateCreationLotResult = ImportEntitesRules.VerifierProprieteDate(champs[5], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateCreationLot"), true);
                    inventaire.DateCreationLot = dateCreationLotResult.Value;
                    returnResult.Merge(dateCreationLotResult);
                }
            }

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[6]))
            {
                // At most 15 integer digits, then optionally a dot or comma followed by 1 to 4
                // digits: "12,5" and "3.25" pass, while "12.", "-4" and "1e3" fail.
                Regex regexQtConstatee = new Regex(@"^[0-9]{1,15}([.,][0-9]{1,4})?$");
                if (!regexQtConstatee.IsMatch(champs[6]))
                {
                    returnResult.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.QteConstatee"), champs[6]);
                }
                else
                {
                    // The comma becomes a dot so that invariant parsing reads "12,5" as 12.5
                    // whatever the user's culture.
                    inventaire.QtConstatee = double.Parse(champs[6].Replace(',', '.'), CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // An empty quantity counts as 1; an invalid one leaves QtConstatee at its default
                // and raises the error above.
                inventaire.QtConstatee = 1;
            }

            // The vintage column is read only for wine and alcohol establishments; otherwise any
            // value in it is ignored.
            if (estVinAlcool && !StringHelperGc.IsNullOrEmptyWithTrim(champs[7]))
            {
                // The vintage must have exactly ANNEE_MILLESIME characters, all drawn from the
                // digit set.
                if ((champs[7].Length == CommonCst.TailleDonnees.ANNEE_MILLESIME) && (StringHelperGc.VerifierFormatChaine(champs[7], CommonCst.CARACTERES_CHIFFRE.ToUpper(CultureInfo.CurrentUICulture))))
                {
                    inventaire.Millesime = champs[7];
                }
                else
                {
                    returnResult.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeMillesime"), champs[7]);
                }
            }

            // The entity is returned even when errors were added, so the caller decides whether to
            // keep it.
            returnResult.Value = inventaire;
            return returnResult;
        }
        #endregion
    }
}
