/*
 * Sets up and checks a traceability starting point that can be one of nine kinds of source.
 * Initialiser gives the object a fresh Id, sets the kind to CONTENANT and creates a sub-object for
 * every kind. Controler then reads TypeDepartTraçabilite and checks only the sub-object for that
 * kind. The matching private overload adds a mandatory-data error to the caller's BusinessResult
 * when that kind's identifier is null or empty. Sub-objects of the other kinds are never checked,
 * so stale data in them does not cause errors.
 */
using Lanlavik.Data;
using System.Linq.Expressions;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public static class DepartTraçabiliteRules
    {
        #region Public Methods

        public static void Initialiser(DepartTraçabilite departTraçabiliteAInitialiser)
        {
            // A new Guid on every call, so re-initialising an existing object changes its identity
            // and replaces every sub-object.
            departTraçabiliteAInitialiser.Id = System.Guid.NewGuid();
            // CONTENANT is the default kind, so a fresh object is checked against
            // ContenantAUneDate unless the caller changes the type.
            departTraçabiliteAInitialiser.TypeDepartTraçabilite = TypeDepartTraçabiliteEnum.CONTENANT;
            // Every sub-object is created, not only the default one, so switching
            // TypeDepartTraçabilite later still leaves a non-null target for Controler to read.
            departTraçabiliteAInitialiser.ContenantAUneDate = new DepartTraçabiliteContenantAUneDate();
            departTraçabiliteAInitialiser.Document = new DepartTraçabiliteDocument();
            departTraçabiliteAInitialiser.LotMatiereSeche = new DepartTraçabiliteLotMatiereSeche();
            departTraçabiliteAInitialiser.LotMise = new DepartTraçabiliteLotMise();
            departTraçabiliteAInitialiser.LotPdtAdditionnel = new DepartTraçabiliteLotPdtAdditionnel();
            departTraçabiliteAInitialiser.LotPdtEntretien = new DepartTraçabiliteLotPdtEntretien();
            departTraçabiliteAInitialiser.LotPdtOeno = new DepartTraçabiliteLotPdtOeno();
            departTraçabiliteAInitialiser.Parcelle = new DepartTraçabiliteParcelle();
            departTraçabiliteAInitialiser.Sortie = new DepartTraçabiliteSortie();
        }

        public static void Controler(DepartTraçabilite departTraçabiliteAControler, BusinessResult br)
        {
            // Errors are added to br and nothing is returned; the caller inspects br afterwards. A
            // type value outside these nine cases adds no error.
            switch (departTraçabiliteAControler.TypeDepartTraçabilite)
            {
                case TypeDepartTraçabiliteEnum.CONTENANT:
                    // Example: for a CONTENANT whose ContenuId is null, br gets one
                    // DonneeObligatoire error tied to ContenuId, and the other eight sub-objects
                    // are ignored.
                    Controler(departTraçabiliteAControler.ContenantAUneDate, br);
                    break;
                case TypeDepartTraçabiliteEnum.DOCUMENT:
                    Controler(departTraçabiliteAControler.Document, br);
                    break;
                case TypeDepartTraçabiliteEnum.LOTMATIERESECHE:
                    Controler(departTraçabiliteAControler.LotMatiereSeche, br);
                    break;
                case TypeDepartTraçabiliteEnum.LOTMISE:
                    Controler(departTraçabiliteAControler.LotMise, br);
                    break;
                case TypeDepartTraçabiliteEnum.LOTPDTOENO:
                    Controler(departTraçabiliteAControler.LotPdtOeno, br);
                    break;
                case TypeDepartTraçabiliteEnum.LOTPDTADDITIONNEL:
                    Controler(departTraçabiliteAControler.LotPdtAdditionnel, br);
                    break;
                case TypeDepartTraçabiliteEnum.LOTPDTENTRETIEN:
                    Controler(departTraçabiliteAControler.LotPdtEntretien, br);
                    break;
                case TypeDepartTraçabiliteEnum.PARCELLE:
                    Controler(departTraçabiliteAControler.Parcelle, br);
                    break;
                case TypeDepartTraçabiliteEnum.SORTIE:
                    Controler(departTraçabiliteAControler.Sortie, br);
                    break;
            }
        }
        #endregion Public Methods

        #region Private Methods

        private static void Controler(DepartTraçabiliteContenantAUneDate departTraçabiliteAControler, BusinessResult br)
        {
            // The lambda tells br which property the error belongs to. This kind uses the common
            // container-required message, not one from the DepartTraçabilite group.
            if (departTraçabiliteAControler.ContenuId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.ContenuId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.ContenantObligatoire);
        }

        private static void Controler(DepartTraçabiliteDocument departTraçabiliteAControler, BusinessResult br)
        {
            // A document start needs DocumentId.
            if (departTraçabiliteAControler.DocumentId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.DocumentId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.DocumentObligatoire);
        }

        private static void Controler(DepartTraçabiliteLotMatiereSeche departTraçabiliteAControler, BusinessResult br)
        {
            // A dry-goods lot is identified here by MatiereSecheId.
            if (departTraçabiliteAControler.MatiereSecheId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.MatiereSecheId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.MatiereSecheObligatoire);
        }

        private static void Controler(DepartTraçabiliteLotMise departTraçabiliteAControler, BusinessResult br)
        {
            // This is the only lot kind checked on the lot's own identifier, LotMiseId.
            if (departTraçabiliteAControler.LotMiseId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.LotMiseId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.LotMiseObligatoire);
        }

        private static void Controler(DepartTraçabiliteLotPdtAdditionnel departTraçabiliteAControler, BusinessResult br)
        {
            // For product lots, the identifier checked is the product's, here PdtAdditionnelId.
            if (departTraçabiliteAControler.PdtAdditionnelId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.PdtAdditionnelId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.PdtAdditionnelObligatoire);
        }

        private static void Controler(DepartTraçabiliteLotPdtEntretien departTraçabiliteAControler, BusinessResult br)
        {
            // Same rule for maintenance products, on PdtEntretienId.
            if (departTraçabiliteAControler.PdtEntretienId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.PdtEntretienId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.PdtEntretienObligatoire);
        }

        private static void Controler(DepartTraçabiliteLotPdtOeno departTraçabiliteAControler, BusinessResult br)
        {
            // Same rule for oenological products, on PdtOenoId.
            if (departTraçabiliteAControler.PdtOenoId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.PdtOenoId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.PdtOenoObligatoire);
        }

        private static void Controler(DepartTraçabiliteParcelle departTraçabiliteAControler, BusinessResult br)
        {
            // The parcel kind is identified by EncepagementId. When it is missing, the
            // parcel-required message is reported, tied to EncepagementId.
            if (departTraçabiliteAControler.EncepagementId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.EncepagementId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.ParcelleObligatoire);
        }

        private static void Controler(DepartTraçabiliteSortie departTraçabiliteAControler, BusinessResult br)
        {
            // An exit start needs SortieId.
            if (departTraçabiliteAControler.SortieId.IsNullOrEmpty())
                br.AddError(() => departTraçabiliteAControler.SortieId, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.DepartTraçabilite.SortieObligatoire);
        }

        #endregion Private Methods
    }
}
