/*
 * Turns one split line of a starting-inventory import into an InventaireDepartImporte.
 * CreerEntiteInventaireDepartImporte first checks the field count, then reads fixed positions 0 to
 * 13 through VerifierProprietesInventaireDepartImporte. That method records every field error in
 * one result instead of stopping at the first. Only mandatory-field errors and a container code
 * already in codesContenant reject the line. An invalid optional field, such as the millésime,
 * still lets the entity through with its error alongside.
 */
using System.Collections.Generic;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Trace;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Inventaire.Import
{
    public static class ImportInventairesDepartRules
    {
        public static BusinessResult<InventaireDepartImporte> CreerEntiteInventaireDepartImporte(string[] ligneAImporter, List<string> codesContenant)
        {
            var br = new BusinessResult<InventaireDepartImporte>();

            // A line with the wrong number of fields is returned at once, before any position is
            // read. The later fixed-position reads rely on this check.
            var brValiderTailleLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportInventaireDepart);
            br.Merge(brValiderTailleLigne);
            if (!brValiderTailleLigne.IsSuccess)
            {
                return br;
            }

            // The fields are taken from the count check's Value, not from the raw array.
            var brVerifierProprietesImport = VerifierProprietesInventaireDepartImporte(brValiderTailleLigne.Value, codesContenant);
            br.Merge(brVerifierProprietesImport);

            // Mandatory and duplicate errors add a line-level error and return before Value is
            // assigned. Other errors, such as ProprieteNonObligatoireIncorrecte, are kept, but the
            // entity is still returned.
            if (brVerifierProprietesImport.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                || brVerifierProprietesImport.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                br.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
                return br;
            }

            br.Value = brVerifierProprietesImport.Value;
            return br;
        }

        private static BusinessResult<InventaireDepartImporte> VerifierProprietesInventaireDepartImporte(string[] champs, List<string> codesContenant)
        {
            var br = new BusinessResult<InventaireDepartImporte>();
            var inventaireDepartImporte = new InventaireDepartImporte();

            // Date Inventaire obligatoire
            var brDate = ImportEntitesRules.VerifierProprieteDate(champs[0], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateInventaire"), true);
            // Each value is stored even when its check fails, and the check's errors are merged.
            // The caller decides from the error kinds whether the line survives.
            inventaireDepartImporte.DateInventaire = brDate.Value;
            br.Merge(brDate);

            // Code société facturation
            var brSocieteFacturation = ImportEntitesRules.VerifierProprieteCodeReference(champs[1],
                CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
            inventaireDepartImporte.SocieteCode = brSocieteFacturation.Value;
            br.Merge(brSocieteFacturation);

            // Contenant
            var brContenant = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE,
                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeContenant"), true);
            inventaireDepartImporte.ContenantCode = brContenant.Value;

            // A container code counts as a duplicate when it matches an entry of codesContenant
            // ignoring case, so 'c12' collides with 'C12'. The method then returns at once,
            // without merging brContenant, setting Value or checking the later fields.
            if (!brContenant.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && codesContenant.Exists(x => string.Equals(x, inventaireDepartImporte.ContenantCode, System.StringComparison.OrdinalIgnoreCase)))
            {
                br.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, inventaireDepartImporte.ContenantCode);
                return br;
            }
            br.Merge(brContenant);

            // Type Contenant
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[3]))
            {
                if (string.Equals(champs[3], CuverieCst.TypeContenant.CUVE) || string.Equals(champs[3], CuverieCst.TypeContenant.BARRIQUE)
                    || string.Equals(champs[3], CuverieCst.TypeContenant.LOTBOUTEILLES) || string.Equals(champs[3], CuverieCst.TypeContenant.PILEBARRIQUES)
                    || string.Equals(champs[3], CuverieCst.TypeContenant.LOTBOUTEILLESDEGORGEES))
                {
                    inventaireDepartImporte.ContenantType = EnumHelper.GetValueOfEnum<TypeContenantEnum>(champs[3]);
                }
                else
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeContenant"), champs[3]);
                }
            }
            else
            {
                br.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeContenant"));
            }

            // Code Modele Barrique obligatoire si Type Contenant Pile Barrique
            if (string.Equals(champs[3], CuverieCst.TypeContenant.PILEBARRIQUES))
            {
                var brModeleGabarit = ImportEntitesRules.VerifierProprieteCodeReference(champs[4],
                    CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeModeleBarrique"), true);
                inventaireDepartImporte.ModeleBarriqueCode = brModeleGabarit.Value;
                br.Merge(brModeleGabarit);

                // Nb Barriques
                int i;
                // On a non-numeric count TryParse leaves i at 0, so NbBarriques becomes 0
                // alongside the error.
                if (!int.TryParse(champs[5], out i))
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbBarriques"), champs[5]);
                }
                inventaireDepartImporte.NbBarriques = i;
            }

            // Volume Entrée
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[6]))
            {
                var brVolumeEntree = ImportEntitesRules.VerifierProprieteCapacite(champs[6]);
                inventaireDepartImporte.VolumeEntre = brVolumeEntree.Value;
                br.Merge(brVolumeEntree);
            }
            else
            {
                // Quantité prend 1 par défaut si pas renseigné
                inventaireDepartImporte.VolumeEntre = 1;
            }

            // Produit Code facultatif sinon prendre "AUTRE"
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[7]))
            {
                inventaireDepartImporte.ProduitCode = "AUTRE";
            }
            else
            {
                BusinessResult<string> brProduitCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[7], CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeProduit"), true);
                inventaireDepartImporte.ProduitCode = brProduitCode.Value;
                br.Merge(brProduitCode);
            }

            // Millésime
            if (!champs[8].IsNullOrEmpty() && (champs[8].Length != CommonCst.TailleDonnees.ANNEE_MILLESIME
                    || !StringHelperGc.VerifierFormatChaine(champs[8], CommonCst.CARACTERES_CHIFFRE.ToUpper(CultureInfo.CurrentUICulture))))
            {
                br.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeMillesime"), champs[8]);
            }
            else
            {
                inventaireDepartImporte.MillesimeCode = champs[8];
            }

            // Code Stade
            var brStade = ImportEntitesRules.VerifierProprieteCodeReference(champs[9], CuverieCst.TailleDonnees.UNITE_UTILISATION_TAILLE
                , ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeStade"), false);
            inventaireDepartImporte.StadeCode = brStade.Value;
            br.Merge(brStade);

            // Nombre jours cuves
            var brNbJoursCuves = ImportEntitesRules.VerifierProprieteTpsPassage(champs[10], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbJoursCuves"));
            inventaireDepartImporte.NbJoursCuves = brNbJoursCuves.Value;
            br.Merge(brNbJoursCuves);

            // Nombre jours barriques
            var brNbJoursBarriques = ImportEntitesRules.VerifierProprieteTpsPassage(champs[11], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbJoursBarriques"));
            inventaireDepartImporte.NbJoursBarriques = brNbJoursBarriques.Value;
            br.Merge(brNbJoursBarriques);

            // Nombre jours bouteilles
            var brNbJoursBt = ImportEntitesRules.VerifierProprieteTpsPassage(champs[12], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbJoursBt"));
            inventaireDepartImporte.NbJoursBt = brNbJoursBt.Value;
            br.Merge(brNbJoursBt);

            // Nombre jours bouteilles dégorgées
            var brNbJoursBtDegorgee = ImportEntitesRules.VerifierProprieteTpsPassage(champs[13], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbJoursBtDegorgee"));
            inventaireDepartImporte.NbJoursBtDegorgee = brNbJoursBtDegorgee.Value;
            br.Merge(brNbJoursBtDegorgee);

            // Value is set even when errors were merged, so callers must inspect the violations
            // before using the entity.
            br.Value = inventaireDepartImporte;
            return br;
        }
    }
}
