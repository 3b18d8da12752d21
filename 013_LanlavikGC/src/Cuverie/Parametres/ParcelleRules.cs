/*
 * Validates a Parcelle and its vine plantings. Each failure is recorded on the shared
 * BusinessResult with AddError, using a lambda to name the property. A parcel needs a Code, a
 * Libelle and at least one Encepagement. Every Encepagement is then checked by EncepagementRules
 * into the same result, so the parcel's errors and its children's errors end up together.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class ParcelleRules {
        public static void Controler(Parcelle parcelleAControler, BusinessResult br) {
            if (parcelleAControler.Code.IsNullOrEmpty()) {
                br.AddError(() => parcelleAControler.Code,
                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                            BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }
            if (parcelleAControler.Libelle.IsNullOrEmpty()) {
                br.AddError(() => parcelleAControler.Libelle,
                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                            BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
            // Encepagements must not be null, since Count is read directly. An empty list is
            // flagged, and the loop below then does nothing.
            if (parcelleAControler.Encepagements.Count < 1) {
                br.AddError(() => parcelleAControler.Encepagements,
                            BusinessErrorKindsCuverie.Parcelle.DoitAvoirEncepagement,
                            BusinessErrorResCuverie.Parcelle.DoitAvoirEncepagement);
            }
            foreach (Encepagement encepagement in parcelleAControler.Encepagements) {
                EncepagementRules.Controler(encepagement, br);
            }
        }

        public static void Initialiser(Parcelle parcelleAInitialiser) {
            parcelleAInitialiser.Id = Guid.NewGuid();
        }

        /// <summary>
        /// The copy is a separate instance, and its Id is not regenerated here.
        /// </summary>
        public static Parcelle DupliquerEntiteParcelle(Parcelle parcelleADupliquer) {
            var entiteDupliquee = new Parcelle();
            CloneableManager.DeepCopy(parcelleADupliquer, entiteDupliquee);
            return entiteDupliquee;
        }
    }
}
