/*
 * Validates, initialises and duplicates a Materiel entity. Controler runs every check without
 * stopping early and adds one Error violation per failed rule to the shared BusinessResult under
 * the property concerned, so the caller sees all problems at once. Initialiser gives a new entity
 * its identity and default type. DupliquerEntiteMateriel returns a separate instance filled by a
 * deep copy.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class MaterielRules {
        public static void Controler(Materiel materielAControle, BusinessResult br) {
            if (materielAControle.Code.IsNullOrEmptyWithTrim()) {
                br.EntitiesRef[materielAControle].PropertiesRef["Code"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }
            if (materielAControle.Libelle.IsNullOrEmptyWithTrim()) {
                br.EntitiesRef[materielAControle].PropertiesRef["Libelle"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
            // TypeMaterielId is tested with String.IsNullOrEmpty, so a value made only of spaces
            // is not flagged here.
            if (String.IsNullOrEmpty(materielAControle.TypeMaterielId)) {
                br.EntitiesRef[materielAControle].PropertiesRef["TypeMaterielId"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Materiels.TypeMaterielObligatoire);
            }

            // Runs only when both dates are set. The test is <=, so a reform date on the same day
            // as the purchase is rejected too, and the violation goes on DtReforme.
            if (materielAControle.DtAchat != null && materielAControle.DtReforme != null &&
                materielAControle.DtReforme <= materielAControle.DtAchat) {
                br.EntitiesRef[materielAControle].PropertiesRef["DtReforme"].Violations.Add(
                    BusinessErrorKindsCuverie.Materiels.DateReformeSuperieureDateAchat,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Materiels.DateReformeSuperieureDateAchat);
            }
        }

        /// <summary>
        /// Assigns a fresh Guid and the CAVE type as the default, so a new Materiel passes the
        /// TypeMaterielId check unless the type is cleared later.
        /// </summary>
        public static void Initialiser(Materiel materielAInitialiser) {
            materielAInitialiser.Id = Guid.NewGuid();
            materielAInitialiser.TypeMaterielId = CuverieCst.TypeMateriel.CAVE;
        }
        /// <summary>
        /// Initialiser is not called on the copy, so no new Id is assigned here.
        /// </summary>
        public static Materiel DupliquerEntiteMateriel(Materiel materielADupliquer) {
            var entiteDupliquee = new Materiel();
            CloneableManager.DeepCopy(materielADupliquer, entiteDupliquee);
            return entiteDupliquee;
        }
    }
}
