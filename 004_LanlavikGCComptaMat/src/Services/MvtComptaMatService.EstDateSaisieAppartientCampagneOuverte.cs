// The two checks of an entry date that part 015's stock entry screens make before saving a movement: the date lies in a
// campaign still open of each bonded warehouse of the chosen depots, and in the month of a DRM of that warehouse (draft,
// declared or paid). A depot of the company with no bonded warehouse (DepotSociete.EntrFiscId NULL) is not concerned.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        BusinessResult<bool> EstDateSaisieAppartientCampagneOuverte(Guid societeId, List<Guid> depotIds, DateTime dateSaisie);

        [OperationContract]
        BusinessResult<bool> EstDateSaisieAppartientDRMEnCours(Guid societeId, List<Guid> depotIds, DateTime dateSaisie, out bool dateLibre, out DateTime periode);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>Vrai si la date est dans une campagne non clôturée de chaque entrepôt fiscal des dépôts de la société.</summary>
        public BusinessResult<bool> EstDateSaisieAppartientCampagneOuverte(Guid societeId, List<Guid> depotIds, DateTime dateSaisie)
        {
            var resultat = new BusinessResult<bool> { Value = true };
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                foreach (Guid entrFiscId in EntrepotsFiscaux(session, societeId, depotIds))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        "SELECT COUNT(*) AS Nb FROM GCComptaMat.Campagne WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID"
                        + " AND Cloture = 0 AND @DT BETWEEN DtDebut AND DtFin"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ENTRFISCID", entrFiscId);
                        command.SetParam("DT", dateSaisie.Date);
                        using (DataAccessReaderResult lecteur = command.ExecuteReader())
                        {
                            if (lecteur.Read() && lecteur.LitDataReader<int>("Nb") == 0)
                            {
                                resultat.Value = false;
                            }
                        }
                    }
                    if (!resultat.Value) break;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Vrai si le mois de la date a une DRM dans chaque entrepôt fiscal déclarant des dépôts de la société. Sinon dateLibre
        /// dit que l'entrepôt a des DRM (la saisie peut être confirmée) et periode est le mois de sa dernière DRM.
        /// </summary>
        public BusinessResult<bool> EstDateSaisieAppartientDRMEnCours(Guid societeId, List<Guid> depotIds, DateTime dateSaisie, out bool dateLibre, out DateTime periode)
        {
            var resultat = new BusinessResult<bool> { Value = true };
            dateLibre = false;
            periode = default(DateTime);
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                foreach (Guid entrFiscId in EntrepotsFiscaux(session, societeId, depotIds))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        "SELECT MAX(MoisDeclaration) AS Dernier, SUM(CASE WHEN YEAR(MoisDeclaration) = @ANNEE AND MONTH(MoisDeclaration) = @MOIS THEN 1 ELSE 0 END) AS Nb"
                        + " FROM GCComptaMat.DRM WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ENTRFISCID", entrFiscId);
                        command.SetParam("ANNEE", dateSaisie.Year);
                        command.SetParam("MOIS", dateSaisie.Month);
                        using (DataAccessReaderResult lecteur = command.ExecuteReader())
                        {
                            DateTime? dernier = lecteur.Read() ? lecteur.GetNullableValue<DateTime>("Dernier") : null;
                            if (dernier.HasValue && lecteur.LitDataReader<int>("Nb") == 0)
                            {
                                resultat.Value = false;
                                dateLibre = true;
                                periode = dernier.Value;
                            }
                        }
                    }
                    if (!resultat.Value) break;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>Les entrepôts fiscaux (distincts) que la société a sur ces dépôts.</summary>
        internal static List<Guid> EntrepotsFiscaux(DataAccessSession session, Guid societeId, List<Guid> depotIds)
        {
            var entrepots = new List<Guid>();
            List<Guid> depots = (depotIds ?? new List<Guid>()).Distinct().ToList();
            if (depots.Count == 0) return entrepots;
            string parametres = string.Join(", ", depots.Select((d, i) => "@DEPOTID" + i));
            using (DataAccessCommand command = session.CreateSqlCommand(
                "SELECT DISTINCT EntrFiscId FROM GCGestCom.DepotSociete WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID"
                + " AND EntrFiscId IS NOT NULL AND DepotId IN (" + parametres + ")"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("SOCIETEID", societeId);
                for (int i = 0; i < depots.Count; i++)
                {
                    command.SetParam("DEPOTID" + i, depots[i]);
                }
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        entrepots.Add(lecteur.LitDataReader<Guid>("EntrFiscId"));
                    }
                }
            }
            return entrepots;
        }
    }
}
