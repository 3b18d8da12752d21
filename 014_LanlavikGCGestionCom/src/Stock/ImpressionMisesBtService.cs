/*
 * Passes bottling printing requests straight to ImpressionMisesBtDAL. These cover single-value
 * fields, the bottling and bottle-lot tables, dry-goods rows per detail line, and reading or
 * saving a form code. No method adds checks or a session; each returns the DAL's BusinessResult
 * unchanged.
 */
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionMisesBtService : ServiceBase, IImpressionMisesBtService
    {
        public BusinessResult<DataTable> ChargerDonneesMiseBouteille(System.Guid miseBouteilleId)
        {
            return ImpressionMisesBtDAL.ChargerDonneesMiseBouteille(miseBouteilleId);
        }
        public BusinessResult<ImpressionMisesBtChampsUnique> ChargerChampsUniques(System.Guid miseBouteilleId)
        {
            return ImpressionMisesBtDAL.ChargerChampsUnique(miseBouteilleId);
        }

        public BusinessResult<DataTable> ChargerDonneesLotBouteille(System.Guid miseBouteilleId)
        {
            return ImpressionMisesBtDAL.ChargerDonneesLotBouteille(miseBouteilleId);
        }

        public BusinessResult<DataTable> ChargerDonneesMatiereSeche(System.Guid miseBouteilleDetailId)
        {
            // Keyed by a bottling detail line id, while the other loaders take the bottling id.
            return ImpressionMisesBtDAL.ChargerDonneesMatiereSeche(miseBouteilleDetailId);
        }

        public BusinessResult<string> ChargerCodeForme()
        {
            return ImpressionMisesBtDAL.ChargerCodeForme();
        }

        public BusinessResult SauverCodeForme(string codeForme)
        {
            return ImpressionMisesBtDAL.SauverCodeForme(codeForme);
        }

    }
}
