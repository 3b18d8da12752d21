/*
 * Checks, initialises and duplicates a ModeleBarrique. Controler adds Error violations to the
 * BusinessResult passed in, keyed by the entity and the property name, and runs all its checks
 * without returning early. Code and Designation must be filled in, and Capacite must be strictly
 * positive. Initialiser sets a new identity and an explicit FondBrule default. Duplication copies
 * into a new instance.
 */
using System;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class ModeleBarriqueRules {
        public static void Controler(ModeleBarrique modeleBarriqueAControler, BusinessResult br) {
            if (StringHelper.IsNullOrEmpty(modeleBarriqueAControler.Code)) {
                br.EntitiesRef[modeleBarriqueAControler].PropertiesRef["Code"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }

            if (StringHelper.IsNullOrEmpty(modeleBarriqueAControler.Designation)) {
                br.EntitiesRef[modeleBarriqueAControler].PropertiesRef["Designation"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.DesignationObligatoire);
            }

            // The else-if makes the two Capacite rules exclusive, so at most one Capacite
            // violation is added. For example, 0 gives DonneeObligatoire and -5 gives
            // NombreDoitEtrePositif.
            if (modeleBarriqueAControler.Capacite == 0) {
                br.EntitiesRef[modeleBarriqueAControler].PropertiesRef["Capacite"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Contenants.CapaciteObligatoire);
            }
            else if (modeleBarriqueAControler.Capacite < 0) {
                br.EntitiesRef[modeleBarriqueAControler].PropertiesRef["Capacite"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Contenants.CapaciteDoitEtrePositive);
            }
        }

        /// <summary>
        /// FondBrule is set to false explicitly, whatever value the constructor left.
        /// </summary>
        public static void Initialiser(ModeleBarrique modeleBarriqueAInitialiser) {
            modeleBarriqueAInitialiser.Id = Guid.NewGuid();
            modeleBarriqueAInitialiser.FondBrule = false;
        }
        /// <summary>
        /// The copy is a new instance with its own reference. Its Id is not regenerated here.
        /// </summary>
        public static ModeleBarrique DupliquerEntiteModeleBarrique(ModeleBarrique modeleBarriqueADupliquer) {
            var entiteDupliquee = new ModeleBarrique();
            CloneableManager.DeepCopy(modeleBarriqueADupliquer, entiteDupliquee);
            return entiteDupliquee;
        }
    }
}
