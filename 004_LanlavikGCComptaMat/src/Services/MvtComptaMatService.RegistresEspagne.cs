// Missing from the first commit, written from its callers (part 005's DRM print screen, which starts a Spanish warehouse's
// first customs or agriculture register at the month of its first register movement): the date of the first line of a
// non-cancelled movement of the warehouse that a Spanish register counts. No file shows which lines each register takes;
// chosen: the lines that carry a register movement type (MvtComptaMatDetail.TypeMvtRegistreId), the same for both registers.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        BusinessResult<DateTime?> PremiereDtRegistreDouane(Guid entrFiscId);

        [OperationContract]
        BusinessResult<DateTime?> PremiereDtRegistreAgriculture(Guid entrFiscId);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>La date de la première ligne du registre douane de l'entrepôt ; null s'il n'en a pas.</summary>
        public BusinessResult<DateTime?> PremiereDtRegistreDouane(Guid entrFiscId)
        {
            return PremiereDtRegistre(entrFiscId);
        }

        /// <summary>La date de la première ligne du registre agriculture de l'entrepôt ; null s'il n'en a pas.</summary>
        public BusinessResult<DateTime?> PremiereDtRegistreAgriculture(Guid entrFiscId)
        {
            return PremiereDtRegistre(entrFiscId);
        }

        private static BusinessResult<DateTime?> PremiereDtRegistre(Guid entrFiscId)
        {
            var result = new BusinessResult<DateTime?>();
            using (var session = new GCDataAccessSession(result, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT MIN(MD.Dt) AS Dt FROM GCComptaMat.MvtComptaMatDetail MD INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId"
                    + " WHERE MD.DomaineId = @DOMAINEID AND MD.EntrFiscId = @ENTRFISCID AND M.EstAnnule = 0 AND MD.TypeMvtRegistreId IS NOT NULL"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        result.Value = lecteur.Read() ? lecteur.GetNullableValue<DateTime>("Dt") : null;
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
