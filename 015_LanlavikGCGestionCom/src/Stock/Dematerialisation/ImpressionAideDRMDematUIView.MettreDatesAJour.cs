// Missing from the first commit, written from its callers (ImpressionAideDRMDematUIView: a new print and a change of
// fiscal warehouse set the print's dates again): the print's period becomes the month of the warehouse's last DRM, read
// from the hosted DRM service (IDRMService.ChargerDernier), or the current month when the warehouse has no DRM yet; the
// closed month chosen for a monthly print is that month.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class ImpressionAideDRMDematUIView
    {
        private BusinessResult MettreDatesAJour(Guid entrFiscId)
        {
            var resultat = new BusinessResult();
            DateTime mois = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            if (entrFiscId != Guid.Empty)
            {
                BusinessResult retour;
                DRM derniereDRM = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(entrFiscId, out retour);
                resultat.Merge(retour);
                if (resultat.IsSuccess && derniereDRM != null)
                {
                    mois = new DateTime(derniereDRM.MoisDeclaration.Year, derniereDRM.MoisDeclaration.Month, 1);
                }
            }
            if (resultat.IsSuccess && Entity != null)
            {
                if (Entity.ImpressionRegistreCommun != null)
                {
                    Entity.ImpressionRegistreCommun.DateDebut = mois;
                    Entity.ImpressionRegistreCommun.DateFin = mois.AddMonths(1).AddDays(-1);
                }
                if (Entity.DRMMoisCloture != null)
                {
                    Entity.DRMMoisCloture.Mois = mois;
                    Entity.DRMMoisCloture.MoisLib = mois.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture);
                }
            }
            return resultat;
        }
    }
}
