// Missing from the first commit, written from its caller (part 014 CollaborateurGCService.SupprimerCollaborateurGC): the
// company each collaborator enters the application with, removed with the collaborator. No file shows its table; chosen:
// Commun.CollaborateurSocieteEntreeApplication(DomaineId, CollaborateurId, SocieteId).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common
{
    public partial class EntreeApplicationService
    {
        public static BusinessResult SupprimerCollaborateurSocieteEntreeApplicationParCollaborateurId(Guid collaborateurId)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(EntreeApplicationService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM Commun.CollaborateurSocieteEntreeApplication WHERE DomaineId = @DOMAINEID AND CollaborateurId = @ID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ID", collaborateurId);
                    command.ExecuteNonQuery();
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
