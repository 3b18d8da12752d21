// Missing from the first commit, written from its callers (part 009's family interop, by wine id; part 005's wine entry,
// with the wine being edited): whether a wine/spirit is in the champagne cellar-register context (VinAlcRules), its INAO
// appellation taken from the client cache and the register module from the dossier's context.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcUIService
    {
        public BusinessResult<bool> EstVinAlcContexteChampagneRCA(Guid vinAlcId)
        {
            return EstVinAlcContexteChampagneRCA(vinAlcId, DonnerElement);
        }

        public BusinessResult<bool> EstVinAlcContexteChampagneRCA(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            return EstVinAlcContexteChampagneRCA(vinAlc.Id, id => new BusinessResult<VinAlc> { Value = vinAlc });
        }

        private BusinessResult<bool> EstVinAlcContexteChampagneRCA(Guid vinAlcId, Func<Guid, BusinessResult<VinAlc>> donnerVinAlc)
        {
            INAOAppellationUIService appellations = InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription);
            bool registreDeCaveActif = RegistreCaveRules.EstContexteRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif,
                InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
            return VinAlcRules.EstContexteChampagneRCA(vinAlcId, donnerVinAlc, appellations.DonnerElement, registreDeCaveActif);
        }
    }
}
