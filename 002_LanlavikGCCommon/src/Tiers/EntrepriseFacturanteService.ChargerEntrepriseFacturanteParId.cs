// Missing from the first commit, written from its callers (part 014's archive of closed years, stock movements and depots): an
// invoicing company of the domain (Commun.Societe) by its id, with its dossier code (null when none).
using System;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        public BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParId(Guid entrepriseFacturanteId)
        {
            return ChargerSociete("Id = @ID", "@ID", entrepriseFacturanteId);
        }

        /// <summary>The invoicing company of the domain whose column matches the value (null when none).</summary>
        private static BusinessResult<EntrepriseFacturante> ChargerSociete(string condition, string parametre, object valeur)
        {
            var resultat = new BusinessResult<EntrepriseFacturante>();
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, Code FROM Commun.Societe WHERE DomaineId = @DOMAINEID AND " + condition))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(parametre, valeur);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            resultat.Value = new EntrepriseFacturante { Id = lecteur.GetGuidValue("Id"), Dossier = new Dossier { Code = lecteur.GetStringValue("Code") } };
                        }
                    }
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
