// Missing from the first commit, written from its callers (part 014 PurgeMvtStockService hands a loader of one wine/alcohol to
// PurgeHistoriqueRules; RegistreCaveService, activation of the cellar register): the loader, and the lot management mode of the champagne wines (AOP Champagne and its base wine, GCComptaMat.VinAlc.InaoAppellationId as
// FamArtDAL reads it). No file shows the mode column nor which mode follows from the lots: chosen ModeGestionLotRegistreCaveId
// (code column, as the other enum members of the parameter tables), Automatique when a lot of the last fifteen months exists
// (its numbers are then kept up), Personnalise otherwise.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        /// <summary>The wine/alcohol of this id (Value null when none), for the rules that take a loader.</summary>
        public static BusinessResult<VinAlc> ChargerParId(Guid vinAlcId)
        {
            var resultat = new BusinessResult<VinAlc>();
            resultat.Value = new VinAlcService().ChargerParId(vinAlcId, out BusinessResult resultatChargement);
            resultat.Merge(resultatChargement);
            return resultat;
        }

        public BusinessResult MettreAJourGestionLotVinAlcChampagne(bool existeLotMoinsQuinzeMois)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.VinAlc SET ModeGestionLotRegistreCaveId = @MODE"
                    + " WHERE DomaineId = @DOMAINEID AND (InaoAppellationId = @APPELLATIONCHAMPAGNE OR InaoAppellationId = @APPELLATIONCHAMPAGNEBASE)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MODE", EnumHelper.GetDataValue(existeLotMoinsQuinzeMois ? ModeGestionLotRegistreCaveEnum.Automatique : ModeGestionLotRegistreCaveEnum.Personnalise));
                    command.SetParam("APPELLATIONCHAMPAGNE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE);
                    command.SetParam("APPELLATIONCHAMPAGNEBASE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);
                    command.ExecuteNonQuery();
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
