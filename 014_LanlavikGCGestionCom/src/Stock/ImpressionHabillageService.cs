/*
 * Passes habillage printing requests straight to ImpressionHabillageDAL. These cover single-value
 * fields, the habillage data table, dry-goods rows per detail line, and reading or saving a form
 * code. No method adds checks or a session; each returns the DAL's BusinessResult as is.
 */
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionHabillageService : ServiceBase, IImpressionHabillageService
    {
        public BusinessResult<ImpressionHabillageChampsUniques> ChargerChampsUniques(System.Guid habillageId)
        {
            return ImpressionHabillageDAL.ChargerChampsUnique(habillageId);
        }

        public BusinessResult<DataTable> ChargerDonneesHabillage(System.Guid habillageId)
        {
            return ImpressionHabillageDAL.ChargerDonneesHabillage(habillageId);
        }

        public BusinessResult<DataTable> ChargerDonneesMatiereSeche(System.Guid habillageDetailId)
        {
            // Keyed by a habillage detail line id, not by the habillage id used by the other
            // loaders.
            return ImpressionHabillageDAL.ChargerDonneesMatiereSeche(habillageDetailId);
        }

        public BusinessResult<string> ChargerCodeForme()
        {
            return ImpressionHabillageDAL.ChargerCodeForme();
        }

        public BusinessResult SauverCodeForme(string codeForme)
        {
            return ImpressionHabillageDAL.SauverCodeForme(codeForme);
        }
    }
}
