// Missing from the first commit, written from its contract (IVisibiliteCommunService), its callers (part 001
// VisibiliteCommunUIService, part 014 VisibiliteGestionComService) and its GestionCom sibling: the visibility of the common
// concepts. The companies show when the domain holds more than one (as depots do, VisibiliteGestionComDAL); any other concept
// gives the module's visibility and is visible without a query, as the sibling's default branch does.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class VisibiliteCommunService : ServiceBase, IVisibiliteCommunService
    {
        public VisibiliteCommun ChargerVisibilite(VisibiliteCommunEnum concept, out BusinessResult br)
        {
            br = new BusinessResult();
            var visibilite = new VisibiliteCommun { Concept = concept, Visible = true };
            if (concept != VisibiliteCommunEnum.Societe)
            {
                return visibilite;
            }
            using (var session = new GCDataAccessSession(br, typeof(VisibiliteCommunService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT COUNT(Id) FROM Commun.Societe WHERE DomaineId = @DOMAINEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            visibilite.Visible = (int)lecteur[0] > 1;
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return visibilite;
        }

        /// <summary>The visibilities of the concepts (each once), the errors of their reads together.</summary>
        public void ChargerListeVisibilite(List<VisibiliteCommunEnum> concepts, out List<VisibiliteCommun> visibilites, out BusinessResult br)
        {
            br = new BusinessResult();
            visibilites = new List<VisibiliteCommun>();
            foreach (VisibiliteCommunEnum concept in concepts ?? new List<VisibiliteCommunEnum>())
            {
                BusinessResult resultat;
                VisibiliteCommun visibilite = ChargerVisibilite(concept, out resultat);
                br.Merge(resultat);
                if (resultat.IsSuccess && visibilites.Find(v => v.Concept == concept) == null)
                {
                    visibilites.Add(visibilite);
                }
            }
        }

        public void ChargerListeVisibilite(List<VisibiliteCommunEnum> concepts, ref List<VisibiliteCommun> visibilites)
        {
            BusinessResult br;
            ChargerListeVisibilite(concepts, out visibilites, out br);
        }
    }
}
