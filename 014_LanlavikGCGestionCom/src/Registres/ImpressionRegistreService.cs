// Missing from the first commit, written from its callers (part 005's e-declaration data provider, which reads the VCI register,
// and part 015's advanced DRM help, which reads the entries/exits register, through IImpressionRegistreService, part 004): the
// register lines as the register print's streaming service gives them (ImpressionRegistreLignesRules over the warehouse's
// movement lines); with mouvementsAvecDetail the lines come as AideDRMDematDetail, the line kind the DRM help reads (a
// MvtComptaMatDetail's known type). The accounting year the help passes adds nothing to the period the request holds.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class ImpressionRegistreService : ServiceBase, IImpressionRegistreService
    {
        public List<ImpressionMvtComptaMatDetail> ChargerRegistreESIterations(ImpressionRegistreES impressionRegistreES, ExoComptaMat exoComptaMat, bool mouvementsAvecDetail, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(impressionRegistreES.ImpressionRegistreCommun.EntrFiscId, impressionRegistreES.ImpressionRegistreCommun.DateFin, businessResult);
            if (!businessResult.IsSuccess)
            {
                return new List<ImpressionMvtComptaMatDetail>();
            }
            return mouvementsAvecDetail
                ? ImpressionRegistreLignesRules.ConstruireLignesRegistreES<AideDRMDematDetail>(lignes, impressionRegistreES)
                : ImpressionRegistreLignesRules.ConstruireLignesRegistreES(lignes, impressionRegistreES);
        }

        public List<ImpressionMvtComptaMatDetail> ChargerRegistreAutresIterations(ImpressionRegistreAutre impressionRegistreAutre, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(impressionRegistreAutre.ImpressionRegistreCommun.EntrFiscId, impressionRegistreAutre.ImpressionRegistreCommun.DateFin, businessResult);
            if (!businessResult.IsSuccess)
            {
                return new List<ImpressionMvtComptaMatDetail>();
            }
            BusinessResult<List<ImpressionMvtComptaMatDetail>> brLignes = ImpressionRegistreLignesRules.ConstruireLignesRegistreAutre(lignes, impressionRegistreAutre);
            businessResult.Merge(brLignes);
            return businessResult.IsSuccess ? brLignes.Value : new List<ImpressionMvtComptaMatDetail>();
        }
    }
}
