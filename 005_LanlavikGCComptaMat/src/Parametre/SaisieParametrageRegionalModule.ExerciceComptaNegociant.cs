// Missing from the first commit, written from its caller (the regional settings' DRM simulation, which loads the DRM print
// lines with the trader's accounting year, as the DRM print screen does with its ExoComptaNegociant): the accounting year of
// the tax warehouse's billing company that holds the working date (chosen: the regional settings have no declaration month of
// their own), when the warehouse's campaign follows the accounting year; null otherwise or when it cannot be read.
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class SaisieParametrageRegionalModule
    {
        public ExoComptaMat ExerciceComptaNegociant
        {
            get
            {
                if (CurrentItem == null || CurrentItem.EntrFisc == null || !DRMRules.ComptaMatSurExoCompta(CurrentItem.EntrFisc.PeriodiciteCampagne))
                {
                    return null;
                }
                BusinessResult br;
                EntrepriseFacturante entreprise = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(CurrentItem.EntrFisc.SocieteId, out br);
                if (!CheckBusinessResult(br) || entreprise == null || entreprise.Dossier == null)
                {
                    return null;
                }
                BusinessResult<ExoComptaMat> exoCompta = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription)
                    .DonnerExerciceComptaMatADate(entreprise.Dossier.Code, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
                return CheckBusinessResult(exoCompta) ? exoCompta.Value : null;
            }
        }
    }
}
