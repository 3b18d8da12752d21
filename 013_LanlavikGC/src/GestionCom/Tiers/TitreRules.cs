/*
 * Validates Titre entries and reports problems through BusinessResult errors attached to the
 * offending property. ValiderUnTitre runs the required-field check first and adds the length check
 * only when that passes, because the length check dereferences Code and Libelle. Valider checks
 * only uniqueness: no other existing titre, identified by a different Id, may use the same code
 * when case and surrounding spaces are ignored.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Rules;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class TitreRules
    {
        #region Méthodes Statiques Privées

        private static BusinessResult ControlerChampsObligatoires(Titre titre)
        {
            var result = new BusinessResult();
            // Because of the else if, at most one error is reported: a missing Code hides a
            // missing Libelle until a Code is given.
            if (String.IsNullOrEmpty(titre.Code))
            {
                result.AddError(() => titre.Code, BusinessErrorKindsGestionCom.TitresTiers.CodeObligatoire, BusinessErrorResGestionCom.TitresTiers.CodeObligatoire);
            }
            else if (String.IsNullOrEmpty(titre.Libelle))
            {
                result.AddError(() => titre.Libelle, BusinessErrorKindsGestionCom.TitresTiers.LibelleObligatoire, BusinessErrorResGestionCom.TitresTiers.LibelleObligatoire);
            }
            return result;
        }

        private static BusinessResult ControlerSiChampsDejaUtilises(Titre titreAVerifier, List<Titre> listeTitresExistants)
        {
            var result = new BusinessResult();
            foreach (var titre in listeTitresExistants)
            {
                // A clash requires both codes to be non-blank, the Ids to differ per
                // GuidHelper.IsEqual, and the trimmed codes to match ignoring case, so " ab "
                // clashes with "AB". The titre itself is skipped by Id, so saving it again passes,
                // and each matching existing titre adds its own error.
                if (!string.IsNullOrWhiteSpace(titre.Code) && !string.IsNullOrWhiteSpace(titreAVerifier.Code) && !GuidHelper.IsEqual(titreAVerifier.Id, titre.Id) && string.Compare(titreAVerifier.Code.Trim(), titre.Code.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result.AddError(() => titreAVerifier.Code, BusinessErrorKindsGestionCom.TitresTiers.CodeDejaUtilise, BusinessErrorResGestionCom.TitresTiers.CodeDejaUtilise);
                }
            }

            return result;
        }

        private static BusinessResult ControlerTailleChamps(Titre titreAVerifier)
        {
            var result = new BusinessResult();

            // Code and Libelle are dereferenced directly; ValiderUnTitre calls this only after
            // ControlerChampsObligatoires has found both non-empty.
            if (titreAVerifier.Code.Length > CommonCst.TailleDonnees.CODE_TITRE_TAILLE)
            {
                result.AddError(() => titreAVerifier.Code, BusinessErrorKindsGestionCom.TitresTiers.CodeTropLong, BusinessErrorResGestionCom.TitresTiers.CodeTropLong);
            }
            if (titreAVerifier.Libelle.Length > CommonCst.TailleDonnees.LIBELLE_TITRE_TAILLE)
            {
                result.AddError(() => titreAVerifier.Libelle, BusinessErrorKindsGestionCom.TitresTiers.LibelleTropLong, BusinessErrorResGestionCom.TitresTiers.LibelleTropLong);
            }
            return result;
        }

        #endregion

        #region Méthodes Statiques Publiques

        public static BusinessResult ValiderUnTitre(Titre titreAVerifier)
        {
            var result = ControlerChampsObligatoires(titreAVerifier);

            if (result.IsSuccess)
            {
                result.Merge(ControlerTailleChamps(titreAVerifier));
            }

            return result;
        }

        /// <summary>
        /// Only the uniqueness check runs here; required fields and lengths are checked by
        /// ValiderUnTitre.
        /// </summary>
        public static BusinessResult Valider(Titre titreAVerifier, List<Titre> listeTitresExistants)
        {
            return ControlerSiChampsDejaUtilises(titreAVerifier, listeTitresExistants);
        }

        #endregion
    }
}
