// Missing from the first commit, written from its caller (part 005's regional settings' checks, which save the wines and spirits
// whose tax label fits their degree range once the checks window is saved): the wines and spirits changed as ModifierVinAlc
// changes one (the columns VinAlcDAL reads and their end-of-production dates by warehouse), all in one transaction; a wine of
// the list whose code another wine holds stops the save and nothing is written. Their duties (DroitsTaxes) are not written:
// VinAlcDAL does not load them (no file shows how), so an entity's list would not hold the stored ones.
// The two flags are read by no caller and no file shows what sets them: both are given false.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        BusinessResult ModifierListeVinAlcs(List<VinAlc> vinAlcs, out bool connexionGlobaleActive, out bool enrojementDeclarationActive);
    }

    public partial class VinAlcService
    {
        public BusinessResult ModifierListeVinAlcs(List<VinAlc> vinAlcs, out bool connexionGlobaleActive, out bool enrojementDeclarationActive)
        {
            connexionGlobaleActive = false;
            enrojementDeclarationActive = false;
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                foreach (VinAlc vinAlc in vinAlcs ?? new List<VinAlc>())
                {
                    bool autreVinAlcExiste, autreVinAlcLibelleExiste;
                    ControlerDoublons(session, vinAlc, businessResult, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                    MettreAJourVinAlc(session, vinAlc);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}
