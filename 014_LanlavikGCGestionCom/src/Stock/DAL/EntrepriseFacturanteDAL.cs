// Missing from the first commit (GC's own DAL, which no file holds), written from its caller, part 014's DepotDAL: the
// code of an invoicing company, read from Commun.Societe as DepotDAL.EstDepotSociete reads that table.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common.DAL.Tiers
{
    public static class EntrepriseFacturanteDAL
    {
        /// <summary>The code of the invoicing company of this id in the current domain (null when there is none).</summary>
        public static BusinessResult<string> DonnerCodeParEntrepriseFacturanteId(Guid entrepriseFacturanteId)
        {
            var resultat = new BusinessResult<string>();
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT Code FROM Commun.Societe WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ID", entrepriseFacturanteId);
                    object code = command.ExecuteScalar().CommandResult;
                    resultat.Value = code == null ? null : code.ToString();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
