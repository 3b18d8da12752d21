/*
 * Rules for harvest lots. Initialise gives a new id and today's date, and Controler reports at
 * most one missing or invalid field. DupliquerEntiteLotVendange builds a copy.
 * FiltrerListeLotsVendanges narrows a list by the optional criteria of a lookup filter, and asks
 * the data provider for a parcel's encepagements when a parcel is given.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;

    public static class LotVendangeRules
    {
        public static void Initialise(LotVendange lotVendange)
        {
            lotVendange.Id = Guid.NewGuid();
            lotVendange.Dt = DateTime.Today;
        }

        public static void Controler(LotVendange lotVendange, BusinessResult br)
        {
            // The checks are chained with else if, so only the first failure is reported. A lot
            // with no unit and quantity 0 gets only the unit error, and a quantity of exactly 0
            // fails the positive check.
            if (GuidHelper.IsNullOrEmpty(lotVendange.UniteId))
            {
                br.AddError(() => lotVendange.UniteId, ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.LotVendange.UniteObligatoire);
            }
            else if (lotVendange.Quantite <= 0m)
            {
                br.AddError(() => lotVendange.Quantite, ErreursGeneriques.NombreDoitEtrePositif, BusinessErrorResCuverie.LotVendange.QuantitePositive);
            }
            else if (!lotVendange.EncepagementId.HasValue)
            {
                br.AddError(() => lotVendange.EncepagementId, ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.LotVendange.EncepagementObligatoire);
            }
        }

        public static LotVendange DupliquerEntiteLotVendange(LotVendange lotVendangeADupliquer)
        {
            var lotVendange = new LotVendange();
            // The result is a new instance filled by CloneableManager.DeepCopy from the argument,
            // not the argument itself.
            CloneableManager.DeepCopy(lotVendangeADupliquer, lotVendange);

            return lotVendange;
        }

        public static IEnumerable<LotVendange> FiltrerListeLotsVendanges(
            IEnumerable<LotVendange> listeLotsVendanges,
            LotVendangeLookupFilter filtre,
            ILotVendangeRulesDataProvider dataprovider)
        {
            // Stays null when no parcel is given, which turns off the encepagement criterion. A
            // non-null but empty list from the provider makes every lot fail that criterion.
            IEnumerable<Encepagement> encepagementsAFiltrer = null;
            if (filtre.ParcelleId.HasValue)
            {
                BusinessResult brEncepagement;
                encepagementsAFiltrer = dataprovider.DonnerListeEncepagementsParParcelleId(
                    filtre.ParcelleId.Value, out brEncepagement);
            }

            // Each criterion passes when its filter field is unset, and both date bounds are
            // inclusive. The query is deferred, so it runs again each time the result is
            // enumerated.
            return listeLotsVendanges.Where(lotVendange =>
                     (!filtre.DtDebut.HasValue || lotVendange.Dt >= filtre.DtDebut.Value)
                     && (!filtre.DtFin.HasValue || lotVendange.Dt <= filtre.DtFin.Value)
                     && (GuidHelper.IsNullOrEmpty(filtre.UniteId) || GuidHelper.IsEqual(lotVendange.UniteId, filtre.UniteId))
                     && (!filtre.CepageId.HasValue || lotVendange.CepageId == filtre.CepageId)
                     && (GuidHelper.IsNullOrEmpty(filtre.FamPdtId) || GuidHelper.IsEqual(lotVendange.FamPdtId, filtre.FamPdtId))
                     && (encepagementsAFiltrer == null || encepagementsAFiltrer.Any(e => GuidHelper.IsEqual(e.Id, lotVendange.EncepagementId)))
                     && (!filtre.IgnorerLotsVendangesDejaAssignes || GuidHelper.IsNullOrEmpty(lotVendange.MvtId))
                     && (!filtre.MvtId.HasValue || GuidHelper.IsEqual(lotVendange.MvtId, filtre.MvtId)));
        }
    }
}
