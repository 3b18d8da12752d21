/*
 * Turns one CSV line into a depot import entity, and looks up a stored depot from an old depot
 * code. CreerEntiteDepotImporte first checks the line's field count. It then passes the fields to
 * VerifierProprietesDepotImporte, which reads each column by its fixed position and fills a new
 * DepotImporte with its address and contact details. The depot lists passed in are only read, to
 * find codes or cellar-site names already used earlier in the file or already stored. Errors from
 * every step are merged into one BusinessResult, and three error kinds reject the whole line.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Stock;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Stateless rules: every method works only on its arguments, so calls for different lines do
    /// not affect each other.
    /// </summary>
    public static class ImportDepotRules
    {
        /// <summary>
        /// Crée une entité depotImporte à partir d'une ligne CSV
        /// </summary>
        /// <param name="ligneAImporter">Ligne du CSV</param>
        /// <param name="listeDepotsEnBase">La liste des dépôts en base</param>
        /// <returns>un résultat</returns>
        public static BusinessResult<DepotImporte> CreerEntiteDepotImporte(string[] ligneAImporter, List<Depot> listeDepotsEnBase, List<DepotImporte> listeDepotsImportes, string codePaysDossierCourant)
        {
            var resultat = new BusinessResult<DepotImporte>();

            // VerifierLigne checks the line against the number of columns expected for a depot
            // import, and its errors are merged so the caller sees them.
            BusinessResult<string[]> ligneVerifiee = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportDepot);
            resultat.Merge(ligneVerifiee);

            // The field-by-field checks index the array up to position 15, so they only run once
            // the line's shape has been accepted.
            if (!ligneVerifiee.IsSuccess)
            {
                return resultat;
            }

            //on appelle la méthode de vérification des propriétés
            var depotImporte = VerifierProprietesDepotImporte(ligneVerifiee.Value, listeDepotsEnBase, listeDepotsImportes, codePaysDossierCourant);
            resultat.Merge(depotImporte);

            // Only these three kinds reject the line. Other violations, such as a badly formed
            // optional column, are still merged into the result, but the entity is kept.
            if (!depotImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                && !depotImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple)
                && !depotImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
            {
                resultat.Value = depotImporte.Value;
            }
            else
            {
                // A rejected line carries this extra line-level error and leaves Value unset, so
                // callers can tell it apart from a line that was accepted with warnings.
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de vérifier les proprietés d'une ligne de type Dépôt
        /// </summary>
        /// <param name="champs">Le tableau de chaine de caractères contenant les propriétés de la ligne</param>
        /// <param name="listeDepotEnBase">La liste des depots déjà en base</param>
        /// <param name="listeDepotsImportes">La liste des depots déjà importés répertoriés dans le fichier d'import</param>
        /// <returns>Résultat contenant l'entité DepotImporte</returns>
        private static BusinessResult<DepotImporte> VerifierProprietesDepotImporte(string[] champs, List<Depot> listeDepotEnBase, List<DepotImporte> listeDepotsImportes, string codePaysDossierCourant)
        {
            var resultat = new BusinessResult<DepotImporte>();

            // The depot, its contact details and its address each get their own new Guid here, so
            // the three objects are identified before any column is read.
            DepotImporte depotImporte = new DepotImporte { Id = System.Guid.NewGuid(), Coordonnees = new Coordonnees(), Adresse = new Adresse() };
            depotImporte.Coordonnees.Id = System.Guid.NewGuid();
            depotImporte.Adresse.Id = System.Guid.NewGuid();

            // The code is checked against CODE_INTERNE_CV_TAILLE. If this check reports an
            // incorrect mandatory property, both duplicate searches below are skipped.
            var code = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE);
            resultat.Merge(code);
            depotImporte.Code = code.Value;

            // on verifie que le code n'est pas déjà utilisé dans le fichier d'import ou en BDD
            if (!code.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                // The comparison trims both sides and ignores case, so " d01 " in the file matches
                // "D01". Lines earlier in the file are searched before the database, and a match
                // returns at once: the rest of the columns are not read and Value stays unset.
                if (listeDepotsImportes.Exists(x => string.Equals(x.Code.Trim(), depotImporte.Code.Trim(), System.StringComparison.OrdinalIgnoreCase)))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, depotImporte.Code);
                    return resultat;
                }

                // A code already stored gives ProprieteDejaExistante rather than
                // CodeIdentiqueMultiple. The caller rejects the line in either case.
                if (listeDepotEnBase.Exists(x => string.Equals(x.Code.Trim(), depotImporte.Code.Trim(), System.StringComparison.OrdinalIgnoreCase)))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, depotImporte.Code);
                    return resultat;
                }
            }

            var codeTitre = ImportEntitesRules.VerifierProprieteLibelle(champs[1], CommonCst.TailleDonnees.CODE_TITRE_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeTitre"), false);
            resultat.Merge(codeTitre);
            depotImporte.TitreCode = codeTitre.Value;

            // si le nom du dépot est null ou vide on prend le code 
            if (string.IsNullOrWhiteSpace(champs[2]))
            {
                // The code is written into the fields array itself, so the mandatory name check
                // below then sees the code in place of a blank name.
                champs[2] = champs[0];
            }

            // The name is the one mandatory text column here (last argument true); the other text
            // columns in this method pass false.
            var nomDepot = ImportEntitesRules.VerifierProprieteLibelle(champs[2], CommonCst.TailleDonnees.NOM_TIERS_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NomDepot"), true);
            resultat.Merge(nomDepot);
            depotImporte.Nom = nomDepot.Value;

            var prenom = ImportEntitesRules.VerifierProprieteLibelle(champs[3], CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Prenom"), false);
            resultat.Merge(prenom);
            depotImporte.Prenom = prenom.Value;

            var adresseRegime = ImportEntitesRules.VerifierProprieteLibelle(champs[4], CommonCst.TailleDonnees.ADRESSE_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Adresse"), false);
            resultat.Merge(adresseRegime);
            depotImporte.Adresse.LibelleAdresse = adresseRegime.Value;

            var codePostal = ImportEntitesRules.VerifierProprieteLibelle(champs[5], CommonCst.TailleDonnees.CP_VILLE_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Adresse"), false);
            resultat.Merge(codePostal);
            depotImporte.Adresse.CodePostal = codePostal.Value;

            var commune = ImportEntitesRules.VerifierProprieteLibelle(champs[6], CommonCst.TailleDonnees.NOM_VILLE_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Ville"), false);
            resultat.Merge(commune);
            depotImporte.Adresse.Commune = commune.Value;

            // Both blank and whitespace-only country cells count as empty.
            if (string.IsNullOrWhiteSpace(champs[7]))
            {
                // A blank country column takes the current file's country for both the site and
                // its address; when the column is filled, its value is set on both.
                depotImporte.PaysCode = codePaysDossierCourant;
                depotImporte.Adresse.Pays = codePaysDossierCourant;
            }
            else
            {
                var codePays = ImportEntitesRules.VerifierProprieteLibelle(champs[7], CommonCst.TailleDonnees.CODE_TITRE_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Ville"), true);
                resultat.Merge(codePays);
                depotImporte.PaysCode = codePays.Value;
                depotImporte.Adresse.Pays = codePays.Value;
            }

            var numTel = ImportEntitesRules.VerifierProprieteLibelle(champs[8], CommonCst.TailleDonnees.NUM_TEL_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumTel"), false);
            resultat.Merge(numTel);
            depotImporte.Coordonnees.TelephoneFixe = numTel.Value;

            var numFax = ImportEntitesRules.VerifierProprieteLibelle(champs[9], CommonCst.TailleDonnees.NUM_TEL_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumFax"), false);
            resultat.Merge(numFax);
            depotImporte.Coordonnees.TelephoneFax = numFax.Value;

            var email = ImportEntitesRules.VerifierProprieteLibelle(champs[10], CommonCst.TailleDonnees.EMAIL_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EMail"), false);
            resultat.Merge(email);
            depotImporte.Coordonnees.Email = email.Value;

            var visibilite = ImportEntitesRules.VerifierProprieteBooleen(Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Visibilite"), champs[11], false);
            resultat.Merge(visibilite);
            // The stored flag is the negation of the column: a cell read as true stores Visibilite
            // false.
            depotImporte.Visibilite = !visibilite.Value;

            var inutilisable = ImportEntitesRules.VerifierProprieteBooleen(Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Inutilisable"), champs[12], false);
            resultat.Merge(inutilisable);
            depotImporte.Inutilisable = inutilisable.Value;

            var estLieuCuverie = ImportEntitesRules.VerifierProprieteBooleen(Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EstLieuCuverie"), champs[13], false);
            resultat.Merge(estLieuCuverie);
            depotImporte.EstLieuCuverie = estLieuCuverie.Value;

            //si c'est un lieu cuve on verifie si le nom du dépôt n'est pas déjà utilisé dans le fichier d'import ou en BDD
            if (!code.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && depotImporte.EstLieuCuverie)
            {
                // Names are only compared for cellar sites, and only against other entries that
                // are also cellar sites. A duplicate name in the file reuses the
                // CodeIdentiqueMultiple kind, with the name as its parameter. Like the code
                // checks, this also needs a valid code and returns early.
                if (listeDepotsImportes.Exists(x => string.Equals(x.Nom.Trim(), depotImporte.Nom.Trim(), System.StringComparison.OrdinalIgnoreCase) && x.EstLieuCuverie))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, depotImporte.Nom);
                    return resultat;
                }

                // A cellar-site name already stored gives ProprieteDejaExistante, so the caller
                // rejects the line.
                if (listeDepotEnBase.Exists(x => string.Equals(x.Nom.Trim(), depotImporte.Nom.Trim(), System.StringComparison.OrdinalIgnoreCase) && x.EstLieuCuverie))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, depotImporte.Nom);
                    return resultat;
                }
            }

            // The tax warehouse code is optional and is limited to CODE_INTERNE_LONG_CV_TAILLE.
            var codeEntrepotFiscal = ImportEntitesRules.VerifierProprieteLibelle(champs[14], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EntrepotFiscal"), false);
            resultat.Merge(codeEntrepotFiscal);
            depotImporte.EntrepotFiscalCode = codeEntrepotFiscal.Value;

            var numeroAccise = ImportEntitesRules.VerifierProprieteLibelle(champs[15], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroAccise"), false);
            resultat.Merge(numeroAccise);

            // Value is set even when non-blocking errors were merged above. The caller decides
            // from the error kinds whether the line is kept.
            resultat.Value = depotImporte;

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de vérifier la correspondance d'un dépôt V8 avec un des dépôts V13 en base
        /// </summary>
        /// <param name="codeDepotV8Importe">le code du dépot V8</param>
        /// <param name="listeCorrespondances">la liste des correspondances enregistrées dans le fichier de correspondances</param>
        /// <param name="listeDepots">la liste des dépôts en base</param>
        /// <returns>Le dépôt correspondant</returns>
        public static BusinessResult<Depot> VerifierCorrespondance(string codeDepotV8Importe, List<ParamImportCorrespDepots> listeCorrespondances, List<Depot> listeDepots)
        {
            var resultat = new BusinessResult<Depot>();

            // A null or empty correspondence list leaves Value unset.
            if (!EnumerableHelper.IsNullOrEmpty(listeCorrespondances))
            {
                foreach (ParamImportCorrespDepots correspondance in listeCorrespondances)
                {
                    // Codes are matched after trimming and without regard to case. The loop does
                    // not stop at a match, so when several entries share a code, the last one
                    // decides.
                    if (string.Equals(codeDepotV8Importe.Trim(), correspondance.CodeDepotV8.Trim(), System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Find gives null when no depot in the list has the mapped Id, so a
                        // matching entry can still leave Value empty.
                        resultat.Value = listeDepots.Find(x => x.Id.Equals(correspondance.DepotV13Id));
                    }
                }
            }

            return resultat;
        }
    }
}
