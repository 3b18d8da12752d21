// Missing from the first commit, written from its caller (part 014's document import): an invoicing company of the domain
// (Commun.Societe) by its code, read as ChargerEntrepriseFacturanteParId reads it; a code no company holds is an error.
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        public BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParCode(string code)
        {
            var resultat = new BusinessResult<EntrepriseFacturante>();
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, Code FROM Commun.Societe WHERE DomaineId = @DOMAINEID AND Code = @CODE"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@CODE", code);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            resultat.Value = new EntrepriseFacturante { Id = lecteur.GetGuidValue("Id"), Dossier = new Dossier { Code = lecteur.GetStringValue("Code") } };
                        }
                    }
                }
                if (resultat.IsSuccess && resultat.Value == null)
                {
                    resultat.AddError(BusinessErrorKindsCommon.Societe.SocieteInexistante, BusinessErrorResCommon.Societe.SocieteInexistante);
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
