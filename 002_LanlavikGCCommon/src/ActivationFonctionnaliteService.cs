// Missing from the first commit, written from its caller (part 001 ActivationFonctionnaliteUIService, which the rights
// manager ManagerDroitsGC asks whether the history purge is on): the feature activations of the dossier, the rows of the
// table that the entity ActivationFonctionnalite represents (vin_activationfonctionnalite: Fonctionnalite, EstActive, and
// the domain's DomaineId as every GC table). A feature with no row is not active.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class ActivationFonctionnaliteService : ServiceBase, IActivationFonctionnaliteService
    {
        public BusinessResult<IEnumerable<ActivationFonctionnalite>> ChargerListe()
        {
            var resultat = new BusinessResult<IEnumerable<ActivationFonctionnalite>>();
            var activations = new List<ActivationFonctionnalite>();
            using (var session = new GCDataAccessSession(resultat, typeof(ActivationFonctionnaliteService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Fonctionnalite, EstActive FROM vin_activationfonctionnalite WHERE DomaineId = @DOMAINEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            activations.Add(new ActivationFonctionnalite
                            {
                                Fonctionnalite = lecteur.GetStringValue("Fonctionnalite"),
                                EstActive = lecteur.GetValue<bool>("EstActive"),
                            });
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            resultat.Value = activations;
            return resultat;
        }
    }
}
