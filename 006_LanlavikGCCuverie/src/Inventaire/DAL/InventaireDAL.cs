/*
 * Reads the domain's containers and their contents from SQL Server and turns each row into flat
 * list entities: container rows, content rows as of a given date, and lists of ids for filters,
 * documents, bottlings and dressed lots. Each query method opens its own GCDataAccessSession on a
 * BusinessResult and calls Complete only when that result is still a success. Content loading runs
 * in stages: build the SQL from a template plus optional detail fragments, read the rows with the
 * shared DataReader mappers, then fill in each content's variance, stock movement quantity and
 * time spent through other DAL classes. Container groups are loaded beside the individual rows and
 * are folded in afterwards as one synthetic entry per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Collections;
using System.Data.SqlClient;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Internal;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using System.Transactions;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Parametres.Internal;

namespace Lanlavik.GC.Cuverie.Inventaire.DAL
{
    /// <summary>
    /// Stateless static class: nothing is shared between calls except the domain id read from
    /// CVInfos. The mapping helpers at the bottom read columns by alias, so every SELECT that feeds
    /// them must return those aliases.
    /// </summary>
    internal static class InventaireDAL
    {
        #region Chargement ContenantListe

        /// <summary>
        /// Loads one container by id, with its subtype columns (cuve, barrique, pile de barriques,
        /// lot de bouteilles) from LEFT JOINs and, when the Detail flag is set, its model and wood
        /// columns.
        /// </summary>
        internal static BusinessResult<ContenantListe> ChargerContenantListeParContenantId(Guid contenantId, ContenantListeInfosAChargerEnum contenantListeInfosACharger)
        {
            var br = new BusinessResult<ContenantListe>();
            // Value is set to an empty ContenantListe up front, so an unknown id gives back that
            // empty object, not null, with IsSuccess unchanged.
            br.Value = new ContenantListe();
            // {0} receives extra SELECT columns and {1} extra JOINs. Both stay empty unless Detail
            // is requested, and the base query then returns exactly the columns the two basic
            // mappers read.
            const string selectSqlTemplate =
                @"SELECT cn.BatimentId, cn.Capacite, cn.Code, lb.CondiBtId, cn.SocieteId, cu.Hauteur, cn.Id as ContenantId, cn.DepotId, lb.LotId, lb.TypeLotBouteillesId, ba.ModeleBarriqueId, cn.DtPremUti, cn.DtReforme, cn.Stockage, cu.TypeCuveId, cn.Vinification, cu.ContenantId AS CuveContenantId, ba.ContenantId AS BarriqueContenantId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, SurPlan.EstSurUnPlan{0}
FROM Cuverie.Contenant AS cn  INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id) LEFT JOIN
Cuverie.Cuve AS cu ON (cu.DomaineId = cn.DomaineId) AND (cu.ContenantId = cn.Id) LEFT JOIN
Cuverie.Barrique AS ba ON (ba.DomaineId = cn.DomaineId) AND (ba.ContenantId = cn.Id) LEFT JOIN
Cuverie.PileBarriques AS pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id) LEFT JOIN
Cuverie.LotBouteilles AS lb ON (lb.DomaineId = cn.DomaineId) AND (lb.ContenantId = cn.Id){1}
WHERE (cn.DomaineId = @DOMAINEID) AND cn.Id = @ID
ORDER BY cn.Code";
            var sbSelect = new StringBuilder();
            var sbJoin = new StringBuilder();
            // The detail columns use the alias mb, so the ModeleBarrique join has to go in with
            // them. It joins only through ba.ModeleBarriqueId, so for a pile de barriques the mb
            // columns come back null while pb.NbBarriquesAuSol, NbEtages and ModelePileBarriquesId
            // are still filled.
            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
            {
                sbSelect.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                sbJoin.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = cn.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
            }
            // InvariantCulture keeps the formatting of the two StringBuilder arguments independent
            // of the thread culture. The builders hold only fixed SQL text.
            string selectSql = String.Format(CultureInfo.InvariantCulture, selectSqlTemplate, sbSelect, sbJoin);

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    // Every query in this class filters on the current domain id from CVInfos, and
                    // every join repeats the DomaineId equality so rows never cross domains.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ID", contenantId));
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is read. The WHERE clause on cn.Id matches at most
                        // one container, because each subtype table is joined on ContenantId.
                        if (reader.Read())
                        {
                            var contenantListe = ChargerContenantListeDepuisDataReader(reader);
                            // The type is worked out from which subtype id column is non-empty.
                            // See DonnerTypeContenantDepuisDataReader for the order of the checks.
                            contenantListe.TypeContenant = DonnerTypeContenantDepuisDataReader(reader);

                            if (contenantListeInfosACharger.HasFlag(ContenantListeInfosAChargerEnum.Detail))
                            {
                                contenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(reader);
                            }
                            br.Value = contenantListe;
                        }
                    }
                }
                // A failed br leaves the session uncompleted. The using block then disposes it
                // without Complete.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }
        #endregion

        /// <summary>
        /// Builds the full container list for the domain, sorted by code. Containers of type
        /// UnContenu are dropped, and one synthetic entry per container group is appended after the
        /// real ones. Errors go into the caller's br, and whatever was read before a failure is
        /// still returned.
        /// </summary>
        internal static List<ContenantListe> ChargerContenantsListes(ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            List<ContenantListe> listeContenants = new List<ContenantListe>();
            List<GroupeContenants> groupesContenants = new List<GroupeContenants>();

            const string selectSqlTemplate =
                @"SELECT cn.BatimentId, cn.Capacite, cn.Code, lb.CondiBtId, cn.SocieteId, cu.Hauteur, cn.Id as ContenantId, cn.DepotId, lb.LotId, lb.TypeLotBouteillesId, ba.ModeleBarriqueId, cn.DtPremUti, cn.DtReforme, cn.Stockage, cu.TypeCuveId, cn.Vinification, cu.ContenantId AS CuveContenantId, ba.ContenantId AS BarriqueContenantId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, SurPlan.EstSurUnPlan{0}
FROM Cuverie.Contenant AS cn INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id) LEFT JOIN
Cuverie.Cuve AS cu ON (cu.DomaineId = cn.DomaineId) AND (cu.ContenantId = cn.Id) LEFT JOIN
Cuverie.Barrique AS ba ON (ba.DomaineId = cn.DomaineId) AND (ba.ContenantId = cn.Id) LEFT JOIN
Cuverie.PileBarriques AS pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id) LEFT JOIN
Cuverie.LotBouteilles AS lb ON (lb.DomaineId = cn.DomaineId) AND (lb.ContenantId = cn.Id){1}
WHERE (cn.DomaineId = @DOMAINEID)
ORDER BY cn.Code";
            var sbSelect = new StringBuilder();
            var sbJoin = new StringBuilder();
            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
            {
                sbSelect.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                sbJoin.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = cn.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
            }

            string selectSql = String.Format(CultureInfo.InvariantCulture, selectSqlTemplate, sbSelect, sbJoin);

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            var contenantListe = ChargerContenantListeDepuisDataReader(reader);
                            contenantListe.TypeContenant = DonnerTypeContenantDepuisDataReader(reader);

                            // UnContenu means none of the four subtype joins matched, so plain
                            // Contenant rows with no cuve, barrique, pile or lot de bouteilles
                            // record are left out of the list.
                            if (contenantListe.TypeContenant != TypeContenantEnum.UnContenu)
                            {
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
                                {
                                    contenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(reader);
                                }
                                listeContenants.Add(contenantListe);
                            }
                        }
                    }
                }
                // Groups are loaded inside the same session, after the reader is disposed, and
                // only when the container query succeeded. groupesContenants stays empty on
                // failure, so the loop below adds nothing.
                if (br.IsSuccess)
                    groupesContenants = GroupeContenantsDAL.ChargerGroupesContenants(br);

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (br.IsSuccess)
            {
                foreach (GroupeContenants gc in groupesContenants)
                {
                    // Each group becomes a ContenantListe built by ContenantListeRules. The Detail
                    // flag is passed on so group rows carry the same level of detail as the
                    // individual rows, and they come after the rows sorted by code, in the order
                    // the group loader returned them.
                    ContenantListe contenantListe = ContenantListeRules.CreerContenantListePourUnGroupeDeContenants(gc, (contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail);
                    listeContenants.Add(contenantListe);
                }
            }

            return listeContenants;
        }
        #region Chargement ContenuListe

        /// <summary>
        /// Builds the inventory of contents at filtre.Date. It collects the latest content of each
        /// ordinary container, all still-open contents of piles de barriques, completes each with
        /// variance, stock movement and time spent, then folds members of container groups into one
        /// entry per group. Without the Infos flag it returns an empty list and runs no query.
        /// </summary>
        internal static List<ContenuListe> ChargerContenusListes(ContenuListeLookupFilter filtre, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            var listeContenus = new List<ContenuListe>();
            var listeContenusIndividuels = new List<ContenuListe>();
            var contenantsListesParContenusIds = new Dictionary<Guid, ContenantListe>();
            if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum.Infos) != ContenuListeInfosAChargerEnum.Infos) return listeContenus;

            // The groups are loaded before the stages and group movements. Their errors go into br
            // and are checked after the stage loading.
            var groupesContenants = GroupeContenantsDAL.ChargerGroupesContenants(br);

            // Stages at the date come back as a map keyed by content id. The map is read row by
            // row below to set StadeId, and contents without an entry keep the StadeId their
            // mapper gave them.
            var result = StadeContenuDAL.ChargerStadesContenusADate(filtre.Date);
            br.Merge(result);
            if (!br.IsSuccess) return listeContenus;

            Dictionary<Guid, GroupeContenantsMvt> listeDerniersMouvementsPourGroupesContenants;
            // The entry-movement query runs only when at least one group exists. Otherwise an
            // empty map stands in, and no content is then treated as a group member.
            if (groupesContenants.Count > 0)
            {
                listeDerniersMouvementsPourGroupesContenants = GroupeContenantsDAL.ChargerDerniersMouvementsEntreesParGroupesContenantsEnDate(filtre.Date, br);
            }
            else listeDerniersMouvementsPourGroupesContenants = new Dictionary<Guid, GroupeContenantsMvt>();

            if (!br.IsSuccess) return listeContenus;

            var listeContenusGroupes = new Dictionary<Guid, ContenuListe>();

            // Only groups that have an entry movement up to the date get a synthetic ContenuListe.
            // A group with no movement by then is ignored, and its containers stay individual
            // rows.
            var groupeContenantsIds = new HashSet<Guid>(listeDerniersMouvementsPourGroupesContenants.Values.Select(gcm => gcm.GroupeContenantsId));
            foreach (var groupeC in groupesContenants)
            {
                if (groupeContenantsIds.Contains(groupeC.Id))
                {
                    ContenuListe cl = ContenuListeRules.CreerContenuListePourUnGroupeDeContenants(groupeC);
                    listeContenusGroupes.Add(groupeC.Id, cl);
                }
            }

            // Filled by TraiterLesContenusPourGererLesGroupes with the individual contents that
            // sit in a grouped container.
            var listeContenusAppartenantAUnGroupe = new List<ContenuListe>();


            StringBuilder sbSelect = new StringBuilder();
            StringBuilder sbJoin = new StringBuilder();
            // The detail columns are always selected here, whatever the flags, because
            // ChargerContenantListeDetailDepuisDataReader may read them later. They must also be
            // repeated in the GROUP BY.
            sbSelect.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
            // The outer query works from the CTE alias im, not cn, so Contenant is joined again as
            // cn to give the detail columns (EtatOrigineId, FournisseurId, Vinification) a source.
            // ModeleBarrique joins through the ba alias that the template joins earlier.
            sbJoin.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = im.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)"
                        + " INNER JOIN Cuverie.Contenant cn ON (cn.DomaineId = contenu.DomaineId) AND (cn.Id = contenu.ContenantId)");

            // The CTE keeps, for each container in use at @DATE (DtPremUti on or before it and not
            // retired before it) and not a pile de barriques, the content of rank 1 among those
            // created by the date. Rank orders by DtCreation, HeureCreation, DtHeureSaisie and Nr,
            // all descending. The outer query adds the latest ContenuDescription dated by @DATE
            // through an INNER JOIN, so a content with no description yet gives no row.
            // COUNT(arc.FilsId) counts the arcs where it is the parent.
            const string selectSqlTemplate =
@" WITH InventaireMemoire(ContenantId, Code, Capacite, SocieteId, DepotId, BatimentId, Stockage, Vinification, DtReforme, DtPremUti, ContenuId, DomaineId) AS(
SELECT cn.Id, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, co.Id, cn.DomaineId
FROM Cuverie.Contenant AS cn INNER JOIN 
(SELECT co.Id, co.ContenantId, co.DomaineId, RANK() OVER (PARTITION BY co.ContenantId ORDER BY co.DtCreation DESC, co.HeureCreation DESC, co.DtHeureSaisie DESC, Nr DESC  ) AS Rang
FROM Cuverie.Contenu AS co WHERE (co.DomaineId = @DOMAINEID) AND (co.DtCreation <= @DATE)) AS co ON (co.DomaineId = cn.DomaineId) AND (cn.Id = co.ContenantId) LEFT JOIN Cuverie.PileBarriques AS pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id) WHERE (cn.DomaineId = @DOMAINEID) AND pb.ContenantId is null AND (co.Rang = 1) AND (cn.DtPremUti <= @DATE) AND (cn.DtReforme IS NULL OR cn.DtReforme >= @DATE)
)
SELECT im.ContenantId, im.Code, im.Capacite, im.SocieteId, im.DepotId, im.BatimentId, im.Stockage, im.Vinification, im.DtReforme, im.DtPremUti, im.ContenuId, contenu.DtCreation, infos.DtCreation AS DtModif, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  
COUNT(arc.FilsId) AS NbFils, cu.ContenantId AS CuveContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId AS BarriqueContenantId, ba.ModeleBarriqueId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{1}
"
                     + "FROM InventaireMemoire AS im INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = im.DomaineId) AND (surPlan.Id = im.ContenantId)  LEFT JOIN Cuverie.Contenu AS contenu ON (contenu.DomaineId = im.DomaineId) AND (contenu.Id = im.ContenuId) INNER JOIN " +
@"(SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE  ) AS infos ON infos.DomaineId = contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = im.ContenuId LEFT JOIN Cuverie.ContenuModeleBarrique cmb on contenu.DomaineId = cmb.DomaineId AND contenu.Id = cmb.ContenuId LEFT JOIN Cuverie.Produit AS pr ON (pr.DomaineId = im.DomaineId) AND (pr.Id = infos.ProduitId) LEFT JOIN Cuverie.Arc AS arc ON (arc.DomaineId = im.DomaineId) AND (arc.PereId = im.ContenuId) LEFT JOIN
Cuverie.Cuve AS cu ON (cu.DomaineId = im.DomaineId) AND (cu.ContenantId = im.ContenantId) LEFT JOIN
Cuverie.Barrique AS ba ON (ba.DomaineId = im.DomaineId) AND (ba.ContenantId = im.ContenantId) LEFT JOIN
Cuverie.PileBarriques AS pb ON (pb.DomaineId = im.DomaineId) AND (pb.ContenantId = im.ContenantId) LEFT JOIN
Cuverie.LotBouteilles AS lb ON (lb.DomaineId = im.DomaineId) AND (lb.ContenantId = im.ContenantId){0}
GROUP BY im.ContenantId, im.Code, im.Capacite, im.SocieteId, im.DepotId, im.BatimentId, im.Stockage, im.Vinification, im.DtReforme, im.DtPremUti, im.ContenuId, contenu.DtCreation, infos.DtCreation, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, cmb.ModeleBarriqueId, 
pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  cu.ContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId, ba.ModeleBarriqueId, pb.ContenantId, pb.ModeleBarriqueId, pb.nbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId, lb.ContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{2}
ORDER BY im.Code";
            

            // Placeholder order differs from the other templates: {0} is the JOIN slot at the end
            // of the FROM clause, {1} the SELECT list and {2} the GROUP BY, hence the arguments
            // sbJoin, sbSelect, sbSelect.
            string selectSql = string.Format(CultureInfo.InvariantCulture, selectSqlTemplate, sbJoin, sbSelect, sbSelect);

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("DATE", filtre.Date));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var contenu = ChargerContenuListeDepuisDataReader(reader);
                            // Stage maps to the content only when the stage query succeeded and
                            // holds an entry for this content id.
                            if (result.Value.ContainsKey(contenu.Id) && result.IsSuccess)
                            {
                                contenu.StadeId = result.Value[contenu.Id].StadeId;
                            }

                            // NbFils > 0 means at least one Arc row names this content as parent,
                            // whatever the child's date.
                            contenu.AUneDescendance = DonnerNbFilsDepuisDataReader(reader) > 0;

                            var contenant = ChargerContenantListeDepuisDataReader(reader);
                            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
                            {
                                contenant.Detail = ChargerContenantListeDetailDepuisDataReader(reader);
                            }
                            contenant.TypeContenant = DonnerTypeContenantDepuisDataReader(reader);
                            // Dictionary.Add throws on a repeated key, so each content id may
                            // appear in one row only. The CTE excludes piles de barriques, so the
                            // pile query below, which adds to the same map, does not add the same
                            // ids again.
                            contenantsListesParContenusIds.Add(contenu.Id, contenant);

                            listeContenusIndividuels.Add(contenu);
                        }
                    }
                }
                // Returning inside the using block disposes the session without Complete.
                if (!br.IsSuccess) return listeContenus;

                BusinessResult gesResult = new BusinessResult();
                // The pile loader gets its own BusinessResult, which is merged here, and adds its
                // containers to the same content-to-container map used by CompleterContenusListes.
                var listeContenusPilesDeBarriques = ChargerContenusListesPilesDeBarriques(filtre, contenuListeInfosACharger, contenantListeInfosACharger, gesResult, contenantsListesParContenusIds);

                br.Merge(gesResult);

                // The pile contents join the individual list only when the pile load succeeded.
                // They then go through completion and group handling like any other content.
                if (br.IsSuccess)
                {
                    listeContenusIndividuels.AddRange(listeContenusPilesDeBarriques);
                }

                // Completion works on every individual content, pile contents included, and
                // attaches containers from the shared map.
                br.Merge(CompleterContenusListes(filtre, listeContenusIndividuels, contenantsListesParContenusIds, contenantListeInfosACharger));

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Group folding runs after the session is closed and only on success, so a failed call
            // returns an empty listeContenus even though individual contents were read.
            if (br.IsSuccess)
            {
                TraiterLesContenusPourGererLesGroupes(listeContenusIndividuels, listeContenus, listeContenusAppartenantAUnGroupe, listeContenusGroupes, listeDerniersMouvementsPourGroupesContenants, contenantsListesParContenusIds, filtre);
            }


            return listeContenus;
        }

        /// <summary>
        /// Errors are merged into the caller's br. The session completes only on success. Each
        /// stack container is added to the caller's map under its contenu id.
        /// </summary>
        private static List<ContenuListe> ChargerContenusListesPilesDeBarriques(ContenuListeLookupFilter filtre, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br, Dictionary<Guid, ContenantListe> contenantsListesParContenusIds)
        {
            var listeContenus = new List<ContenuListe>();
            // Returns an empty list without querying when the Infos flag is missing, the same
            // early exit as the caller.
            if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum.Infos) != ContenuListeInfosAChargerEnum.Infos) return listeContenus;

            var result = StadeContenuDAL.ChargerStadesContenusADate(filtre.Date);
            br.Merge(result);
            if (!br.IsSuccess) return listeContenus;

            // The inner set keeps the contents of piles not retired by @DATE that were created by
            // @DATE, minus every content that is parent of an Arc whose child was created by
            // @DATE. The result is all contents still open in the pile at that date, so one pile
            // can give several rows. The description join and the NbFils count follow the main
            // inventory query.
            const string selectSql = @" SELECT cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, cn.EtatOrigineId, cn.FournisseurId, cu.Id as ContenuId, cu.ContenantId, cu.DtCreation, cu.HeureCreation, cu.QuantiteInitiale, cu.TypeContenuId, infos.DtCreation AS DtModif, infos.ProduitId, infos.MillesimeId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId, COUNT(arc.FilsId) AS NbFils, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, SurPlan.EstSurUnPlan
FROM    (  SELECT cu.Id, cu.DomaineId from Cuverie.PileBarriques pb
			INNER JOIN Cuverie.Contenant ct on ct.DomaineId = pb.DomaineId AND ct.Id = pb.ContenantId
			INNER JOIN Cuverie.Contenu cu on cu.DomaineId = pb.DomaineId AND cu.ContenantId = pb.ContenantId
			WHERE pb.DomaineId = @DOMAINEID AND cu.DtCreation <= @DATE AND (ct.DtReforme IS NULL OR ct.DtReforme >= @DATE)
			EXCEPT(
			SELECT arc.PereId, arc.DomaineId from Cuverie.Arc arc 
			INNER JOIN cuverie.Contenu cuArc on cuArc.DomaineId = arc.DomaineId AND cuArc.Id = arc.FilsId
			WHERE cuArc.DomaineId = @DOMAINEID AND cuArc.DtCreation <= @DATE)
			) AS contenuPile
INNER JOIN Cuverie.Contenu AS cu ON (cu.DomaineId = contenuPile.DomaineId) AND (cu.Id = contenuPile.Id)
INNER JOIN Cuverie.Contenant AS cn ON (cn.DomaineId = cu.DomaineId) AND (cn.Id = cu.ContenantId)
INNER JOIN Cuverie.PileBarriques AS pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id)
INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cu.DomaineId) AND (surPlan.Id = cu.ContenantId)
INNER JOIN( 
	SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation,  
	infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,
	RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang
	FROM Cuverie.ContenuDescription AS infosDescription
	WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE
	)
	AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id
LEFT JOIN Cuverie.ContenuModeleBarrique cmb on cu.DomaineId = cmb.DomaineId AND cu.Id = cmb.ContenuId
LEFT JOIN Cuverie.Produit AS pr ON (pr.DomaineId = cu.DomaineId) AND (pr.Id = infos.ProduitId)
LEFT JOIN Cuverie.Arc AS arc ON (arc.DomaineId = cu.DomaineId) AND (arc.PereId = cu.Id)
WHERE (cn.DomaineId = @DOMAINEID ) AND (cn.DtPremUti <= @DATE) AND (cn.DtReforme IS NULL OR cn.DtReforme >= @DATE)
GROUP BY cu.ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, cu.Id, cu.DtCreation, infos.DtCreation, cu.HeureCreation, cu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, cu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, 
cmb.ModeleBarriqueId,pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  pb.ContenantId, pb.ModeleBarriqueId, pb.nbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId, SurPlan.EstSurUnPlan, cn.EtatOrigineId, cn.FournisseurId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId
ORDER BY cn.Code";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("DATE", filtre.Date));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var contenu = ChargerContenuListeDepuisDataReader(reader);
                            if (result.Value.ContainsKey(contenu.Id) && result.IsSuccess)
                            {
                                contenu.StadeId = result.Value[contenu.Id].StadeId;
                            }

                            contenu.AUneDescendance = DonnerNbFilsDepuisDataReader(reader) > 0;
                            // Pile rows carry no cuve, barrique or lot columns, so the
                            // pile-specific mapper reads only the columns this query selects, with
                            // the model taken from pb.ModeleBarriqueId.
                            var contenant = ChargerContenantListePileDepuisDataReader(reader);
                            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
                            {
                                contenant.Detail = ChargerContenantListeDetailPileDepuisDataReader(reader);
                            }
                            // Every row comes from an INNER JOIN on PileBarriques, so the type is
                            // set directly instead of being inferred from subtype id columns.
                            contenant.TypeContenant = TypeContenantEnum.PileBarriques;
                            // Same map as the caller's. Add throws if a content id is already
                            // there.
                            contenantsListesParContenusIds.Add(contenu.Id, contenant);

                            listeContenus.Add(contenu);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return listeContenus;
        }

        /// <summary>
        /// Complète les informations des contenus avec :
        /// les quantité d'écart total des contenus, les stocks mouvementés des contenus à la date demandée et le temps passé dans les différentes tables de traçabilité
        /// </summary>
        private static BusinessResult CompleterContenusListes(ContenuListeLookupFilter filtre, IEnumerable<ContenuListe> listeContenus, Dictionary<Guid, ContenantListe> contenantsListesParContenusIds, ContenantListeInfosAChargerEnum contenantListeInfosACharger)
        {
            var br = new BusinessResult();
            // Each content gets three calls to other DAL classes, one after another, so the cost
            // grows with the number of contents.
            foreach (var contenu in listeContenus)
            {
                var res = EcartDAL.DonnerQuantiteEcartTotaleParContenuId(contenu.Id);
                br.Merge(res);
                // The loop stops at the first failure, and the contents after it keep their
                // default variance, stock quantity and time spent.
                if (!br.IsSuccess) break;
                contenu.QuantiteEcartTotale = res.Value;

                br.Merge(MettreAJourQuantiteMvtStockTotaleContenuADate(filtre.Date, contenu));
                if (!br.IsSuccess) break;

                ContenantListe contenant;
                if (contenantsListesParContenusIds.TryGetValue(contenu.Id, out contenant))
                {
                    // The container object is attached only with the Self flag, but the time-spent
                    // computation below always uses it because it needs the container type.
                    if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Self) == ContenantListeInfosAChargerEnum.Self)
                    {
                        contenu.ContenantListe = contenant;
                    }
                    // AjouterEtMettreAJourTempsPassage merges its own errors into br. The loop
                    // checks them only at the next content's steps.
                    AjouterEtMettreAJourTempsPassage(filtre.Date, br, contenu, contenant);
                }
            }
            return br;
        }

        /// <summary>
        /// Splits the individual contents into group members and others, then merges members into
        /// their group's synthetic content. Group members reach the output only when the filter
        /// asks for AvecGroupe; the group entries are always appended last. Example: A and B in
        /// group G, C alone: with AvecGroupe the result is A, B, C, G; otherwise C, G.
        /// </summary>
        private static void TraiterLesContenusPourGererLesGroupes(List<ContenuListe> listeContenusIndividuels, List<ContenuListe> listeContenus, List<ContenuListe> listeContenusAppartenantAUnGroupe, Dictionary<Guid, ContenuListe> listeContenusGroupes, Dictionary<Guid, GroupeContenantsMvt> listeMouvementsGroupes, Dictionary<Guid, ContenantListe> contenantsListesParContenusIds, ContenuListeLookupFilter filtre)
        {
            foreach (var contenu in listeContenusIndividuels)
            {
                // The movement map is keyed by container id. ContenantId.Value throws for a
                // content without a container, so every content reaching this point must have one.
                var contenuGroupe = listeMouvementsGroupes.ContainsKey(contenu.ContenantId.Value) ? listeMouvementsGroupes[contenu.ContenantId.Value] : null;
                if (contenuGroupe != null && listeContenusGroupes.ContainsKey(contenuGroupe.GroupeContenantsId))
                {
                    listeContenusAppartenantAUnGroupe.Add(contenu);
                    contenu.GroupeContenantsId = contenuGroupe.GroupeContenantsId;
                    // A content counts as a member only if its container's latest group movement
                    // points to a group kept in listeContenusGroupes. GroupeContenantsId is set on
                    // it in either filter mode.
                    if (filtre.FiltreGroupeContenant == FiltreGroupeContenantEnum.AvecGroupe)
                        listeContenus.Add(contenu);
                }
                else
                    listeContenus.Add(contenu);
            }
            // Each member's figures are copied onto its group's ContenuListe together with its
            // container, so a member whose container is missing from the map adds nothing to the
            // group.
            foreach (var contenu in listeContenusAppartenantAUnGroupe)
            {
                if (listeContenusGroupes.ContainsKey(contenu.GroupeContenantsId.Value) && contenantsListesParContenusIds.ContainsKey(contenu.Id))
                    ContenuListeRules.ReprendreInfosContenuSurUnGroupe(listeContenusGroupes[contenu.GroupeContenantsId.Value], contenu, contenantsListesParContenusIds[contenu.Id]);
            }
            foreach (var item in listeContenusGroupes)
            {
                listeContenus.Add(item.Value);
            }
        }


        /// <summary>
        /// Finds the content a container held at dt and loads it through ChargerContenuListe inside
        /// the same session. Returns null when the container had no content by that date.
        /// </summary>
        internal static ContenuListe ChargerContenuListePourUnContenantADate(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            ContenuListe contenuListe = null;
            Guid? contenuId = null;

            // TOP 1 with the same four-key descending order used by the inventory CTE. Among
            // contents created on or before dt it picks the latest by date, then time, then entry
            // timestamp, then Nr.
            const string selectSqlTemplate =
                @"SELECT TOP 1 Id, DtCreation FROM Cuverie.Contenu WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID) AND (DtCreation <= @DTCREATION) ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC, Nr DESC ";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSqlTemplate))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, dt));
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            contenuId = DataReaderHelper.GetValue<Guid>(reader, "Id");
                            if (!contenuId.HasValue)
                            {
                                break;
                            }
                        }
                    }
                }
                // The full load is skipped when no row was found, so the caller gets null with br
                // unchanged.
                if (contenuId.HasValue)
                {
                    contenuListe = ChargerContenuListe(contenuId.Value, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return contenuListe;
        }

        internal static BusinessResult<List<ContenuListe>> ChargerContenuListePourUnePileBarriquesADate(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>>();
            br.Value = new List<ContenuListe>();
            List<Guid> idsContenu = new List<Guid>();

            // The EXCEPT removes every content that is the parent of an Arc whose child exists by
            // dt. What remains has not yet been passed on by that date.
            StringBuilder sbSelectSql = new StringBuilder();
            sbSelectSql.Append(" SELECT cu.Id from Cuverie.PileBarriques pb");
            sbSelectSql.Append(" INNER JOIN Cuverie.Contenu cu on cu.DomaineId = pb.DomaineId AND cu.ContenantId = pb.ContenantId");
            sbSelectSql.Append(" WHERE pb.DomaineId = @DOMAINEID AND pb.ContenantId = @CONTENANTID AND cu.DtCreation <= @DTCREATION");
            sbSelectSql.Append(" EXCEPT(");
            sbSelectSql.Append(" SELECT arc.PereId from Cuverie.Arc arc"); 
            sbSelectSql.Append(" INNER JOIN cuverie.Contenu cuArc on cuArc.DomaineId = arc.DomaineId AND cuArc.Id = arc.FilsId");
            sbSelectSql.Append(" WHERE cuArc.DomaineId = @DOMAINEID AND cuArc.DtCreation <= @DTCREATION");
            sbSelectSql.Append(")");

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelectSql.ToString()))
                {
                    // SetParam is used here where the other methods call Parameters.Add with
                    // SqlParameterHelper. The names match the @ placeholders in the SQL.
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("CONTENANTID", contenantId);
                    command.SetParam("DTCREATION", dt);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var idContenu = DataReaderHelper.GetValue<Guid>(reader, "Id");
                            idsContenu.Add(idContenu);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    // Each id is loaded with its own BusinessResult, which is merged back. Loading
                    // stops at the first failure, and a null from ChargerContenuListe, for example
                    // without the Infos flag, is skipped rather than added.
                    foreach (var idContenu in idsContenu)
                    {
                        BusinessResult gesResult = new BusinessResult();
                        var contenu = ChargerContenuListe(idContenu, dt, contenuListeInfosACharger, contenantListeInfosACharger, gesResult);
                        br.Merge(gesResult);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                        if (contenu != null)
                        {
                            br.Value.Add(contenu);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Returns, newest first, the contents of a container dated on dt plus the latest one
        /// before it, each loaded with ChargerContenuListe. Stops early on failure or when a load
        /// returns null.
        /// </summary>
        internal static List<ContenuListe> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            var contenus = new List<ContenuListe>();
            var contenusIds = new Dictionary<Guid, DateTime>();

            // Unlike the TOP 1 query this one sorts without Nr and returns every content created
            // on or before dt. The dictionary keeps each id with its creation date for the stop
            // test below.
            const string selectSqlTemplate =
                @"SELECT Id, DtCreation FROM Cuverie.Contenu WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID) AND (DtCreation <= @DTCREATION) ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSqlTemplate))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, dt));
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            var contenuId = DataReaderHelper.GetValue<Guid>(reader, "Id");
                            var dtCreation = DataReaderHelper.GetValue<DateTime>(reader, "DtCreation");
                            contenusIds.Add(contenuId, dtCreation);
                        }
                    }
                }

                // Each load reuses the caller's br and this method's session. The first failure or
                // null result ends the loop, so without the Infos flag the list stays empty.
                foreach (var id in contenusIds.Keys)
                {
                    var contenu = ChargerContenuListe(id, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);

                    if (!br.IsSuccess || contenu == null)
                    {
                        break;
                    }
                    contenus.Add(contenu);
                    // The loop stops after the first content created strictly before dt. Example
                    // with dt = 10 March and contents met as 10 March, 10 March, 8 March, 1 March:
                    // the two 10 March contents and the 8 March one are returned, and 1 March is
                    // never loaded.
                    if (contenusIds[id] < dt)
                    {
                        break;
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return contenus;

        }


        /// <summary>
        /// Loads one content as of dt: its latest description on or before dt, stage, child flag,
        /// container and subtype, group membership, variance at date, stock movement quantity and
        /// time spent. Returns null if the content or its description by dt does not exist, or if
        /// the Infos flag is absent.
        /// </summary>
        public static ContenuListe ChargerContenuListe(Guid contenuId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            ContenuListe contenuListe = null;
            ContenantListe contenantListe = null;
            // The stage at dt is loaded before the session opens. A failure returns null at once.
            var result = StadeContenuDAL.ChargerStadeContenuADateParContenuId(dt, contenuId);
            br.Merge(result);
            if (!br.IsSuccess) return contenuListe;

            // {0} holds the extra SELECT columns, {1} the ModeleBarrique join and {2} the same
            // columns again for the GROUP BY, so the arguments are sbSelect, sbJoin, sbSelect. The
            // description subquery is an INNER JOIN, so a content whose first description is dated
            // after dt gives no row.
            const string selectSqlTemplate =
                @" SELECT contenu.Id AS ContenuId, contenu.DtCreation, infos.DtCreation AS DtModif, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, cn.Id AS ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  
COUNT(arc.FilsId) AS NbFils, cu.ContenantId AS CuveContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId AS BarriqueContenantId, ba.ModeleBarriqueId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{0}
FROM Cuverie.Contenu contenu
INNER JOIN Cuverie.Contenant cn ON (cn.DomaineId = contenu.DomaineId) AND (cn.Id = contenu.ContenantId) INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id)
INNER JOIN " +
                @"(SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE  ) AS infos ON infos.DomaineId = contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = contenu.Id LEFT JOIN Cuverie.ContenuModeleBarrique cmb on contenu.DomaineId = cmb.DomaineId AND contenu.Id = cmb.ContenuId LEFT JOIN Cuverie.Produit pr ON (pr.DomaineId = contenu.DomaineId) AND (pr.Id = infos.ProduitId) LEFT JOIN Cuverie.Arc arc ON (arc.DomaineId = contenu.DomaineId) AND (arc.PereId = contenu.Id) LEFT JOIN
Cuverie.Cuve cu ON (cu.DomaineId = contenu.DomaineId) AND (cu.ContenantId = cn.Id) LEFT JOIN
Cuverie.Barrique ba ON (ba.DomaineId = contenu.DomaineId) AND (ba.ContenantId = cn.Id) LEFT JOIN
Cuverie.PileBarriques pb ON (pb.DomaineId = contenu.DomaineId) AND (pb.ContenantId = cn.Id) LEFT JOIN
Cuverie.LotBouteilles lb ON (lb.DomaineId = contenu.DomaineId) AND (lb.ContenantId = cn.Id){1}
WHERE (contenu.DomaineId=@DOMAINEID) AND (contenu.Id = @CONTENUID)
GROUP BY contenu.Id, contenu.DtCreation, infos.DtCreation, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, cn.Id, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, SurPlan.EstSurUnPlan, 
pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  cu.ContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId, ba.ModeleBarriqueId, pb.ContenantId, pb.ModeleBarriqueId, lb.ContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, cmb.ModeleBarriqueId, contenu.DomaineId, contenu.ContenantId{2}";
            var sbSelect = new StringBuilder();
            var sbJoin = new StringBuilder();
            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
            {
                sbSelect.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                sbJoin.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = contenu.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
            }
            string selectSql = string.Format(CultureInfo.InvariantCulture, selectSqlTemplate, sbSelect, sbJoin, sbSelect);

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("CONTENUID", contenuId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("DATE", dt));
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Without the Infos flag no ContenuListe is built, and the rest of the
                            // row, the group lookup and the completion steps are skipped, so the
                            // method returns null.
                            if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum.Infos) == ContenuListeInfosAChargerEnum.Infos)
                            {
                                contenuListe = ChargerContenuListeDepuisDataReader(reader);
                            }
                            if (contenuListe != null)
                            {


                                // The single-content stage result holds one object, not a map. The
                                // content's default StadeId stays when no stage exists at dt.
                                if (result.Value != null && result.IsSuccess)
                                {
                                    contenuListe.StadeId = result.Value.StadeId;
                                }

                                contenuListe.AUneDescendance = DonnerNbFilsDepuisDataReader(reader) > 0;
                                
                                contenantListe = ChargerContenantListeDepuisDataReader(reader);
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
                                {
                                    contenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(reader);
                                }
                                contenantListe.TypeContenant = DonnerTypeContenantDepuisDataReader(reader);
                                // The container is read and typed whatever the Self flag says,
                                // because the time-spent step below needs it. Self only controls
                                // whether it is exposed on the content.
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Self) == ContenantListeInfosAChargerEnum.Self)
                                {
                                    contenuListe.ContenantListe = contenantListe;
                                }
                            }
                        }
                    }
                }
                if (!br.IsSuccess) return contenuListe;

                if (contenuListe != null)
                {
                    if (contenuListe.ContenantId.HasValue)
                    {
                        GroupeContenants groupeContenant;
                        // Group membership is looked up at dt, and GroupeContenantsId is set only
                        // when the call returns true, br is still a success and a group object
                        // came back.
                        if (GroupeContenantsDAL.ContenantAppartientAUnGroupeEnDate(contenuListe.ContenantId.Value, dt, out groupeContenant, br) && br.IsSuccess && groupeContenant != null)
                        {
                            contenuListe.GroupeContenantsId = groupeContenant.Id;
                        }
                    }

                    if (!br.IsSuccess) return contenuListe;
                    // This overload takes dt, while CompleterContenusListes uses the undated
                    // variance total.
                    var res = EcartDAL.DonnerQuantiteEcartTotaleParContenuIdADate(contenuListe.Id, dt);
                    br.Merge(res);
                    if (!br.IsSuccess) return contenuListe;

                    contenuListe.QuantiteEcartTotale = res.Value;

                    // contenantListe is built in the same branch as contenuListe, so here it is
                    // set whenever a content was loaded.
                    if (contenantListe != null)
                    {
                        br.Merge(MettreAJourQuantiteMvtStockTotaleContenuADate(dt, contenuListe));
                        AjouterEtMettreAJourTempsPassage(dt, br, contenuListe, contenantListe);

                        if (!br.IsSuccess) return contenuListe;
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }

            }

            return contenuListe;
        }

        /// <summary>
        /// Lists the initial contents (TypeContenuId equal to CONTENU_INITIAL) created by
        /// filtre.Date. With contenantsJamaisRemplisUniquement it keeps only containers that have
        /// exactly one content in total. Only rows with a container that appears in
        /// VueContenantIdEstSurUnPlan are returned.
        /// </summary>
        internal static List<ContenuListe> ChargerContenusInitiaux(bool contenantsJamaisRemplisUniquement, ContenuListeLookupFilter filtre, ContenuListeInfosAChargerEnum contenuListeInfosACharger, ContenantListeInfosAChargerEnum contenantListeInfosACharger, BusinessResult br)
        {
            var contenus = new List<ContenuListe>();

            var result = StadeContenuDAL.ChargerStadesContenusADate(filtre.Date);
            br.Merge(result);
            if (!br.IsSuccess) return contenus;

            // The CTE counts all contents per container in the domain with no date limit. A
            // container holding its initial content plus one later content, even one dated after
            // filtre.Date, gets NbContenus = 2 and is excluded by the never-filled filter.
            const string selectSqlTemplate =
                @"WITH NbContenusParContenants(ContenantId, NbContenus) AS(
SELECT ContenantId, COUNT(Id) FROM Cuverie.Contenu WHERE (contenu.DomaineId = @DOMAINEID) GROUP BY ContenantId)
SELECT contenu.ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, contenu.Id AS ContenuId, contenu.DtCreation, infos.DtCreation AS DtModif, contenu.HeureCreation, contenu.QuantiteInitiale, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  
COUNT(arc.FilsId) AS NbFils, cu.ContenantId AS CuveContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId AS BarriqueContenantId, ba.ModeleBarriqueId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{0}
FROM Cuverie.Contenu AS contenu 
LEFT JOIN Cuverie.ContenuModeleBarrique cmb on contenu.DomaineId = cmb.DomaineId AND contenu.Id = cmb.ContenuId LEFT JOIN Cuverie.Contenant AS cn ON (cn.DomaineId = contenu.DomaineId) AND (cn.Id = contenu.ContenantId) INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id)
INNER JOIN " +
                @"(SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE  ) AS infos ON infos.DomaineId = contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = contenu.Id LEFT JOIN NbContenusParContenants AS nb ON (nb.ContenantId = contenu.ContenantId) LEFT JOIN Cuverie.Produit AS pr ON (pr.DomaineId = contenu.DomaineId) AND (pr.Id = infos.ProduitId) LEFT JOIN Cuverie.Arc AS arc ON (arc.DomaineId = contenu.DomaineId) AND (arc.PereId = contenu.Id) LEFT JOIN
Cuverie.Cuve AS cu ON (cu.DomaineId = contenu.DomaineId) AND (cu.ContenantId = contenu.ContenantId) LEFT JOIN
Cuverie.Barrique AS ba ON (ba.DomaineId = contenu.DomaineId) AND (ba.ContenantId = contenu.ContenantId) LEFT JOIN
Cuverie.PileBarriques AS pb ON (pb.DomaineId = contenu.DomaineId) AND (pb.ContenantId = contenu.ContenantId) LEFT JOIN
Cuverie.LotBouteilles AS lb ON (lb.DomaineId = contenu.DomaineId) AND (lb.ContenantId = contenu.ContenantId){1}
WHERE (contenu.DomaineId = @DOMAINEID) AND (contenu.DtCreation <= @DATE) AND (contenu.TypeContenuId = @TYPECONTENUINITIAL){2}
GROUP BY contenu.ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, contenu.Id, SurPlan.EstSurUnPlan, 
contenu.DtCreation, infos.DtCreation, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  cu.ContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId, ba.ModeleBarriqueId, pb.ContenantId, pb.ModeleBarriqueId, lb.ContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, cmb.ModeleBarriqueId{3}
ORDER BY cn.Code";
            var sbSelect = new StringBuilder();
            var sbJoin = new StringBuilder();
            var sbWhere = new StringBuilder();
            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
            {
                sbSelect.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                sbJoin.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = contenu.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
            }

            // {2} is the extra WHERE slot. nb comes from a LEFT JOIN, so a content with no count
            // row fails this test and is dropped.
            if (contenantsJamaisRemplisUniquement)
            {
                sbWhere.Append(" AND (nb.NbContenus = 1)");
            }

            // Four slots here: {0} SELECT, {1} JOIN, {2} WHERE, {3} GROUP BY, with the detail
            // columns passed twice for the SELECT and the GROUP BY.
            string selectSql = string.Format(CultureInfo.InvariantCulture, selectSqlTemplate, sbSelect, sbJoin, sbWhere, sbSelect);
            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", filtre.Date));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPECONTENUINITIAL", CuverieCst.TypeContenu.CONTENU_INITIAL));
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            var contenu = ChargerContenuListeDepuisDataReader(reader);
                            foreach (var item in result.Value.Keys)
                            {
                                if (result.Value.ContainsKey(contenu.Id))
                                {
                                    contenu.StadeId = result.Value[contenu.Id].StadeId;
                                }
                            }
                            contenu.AUneDescendance = DonnerNbFilsDepuisDataReader(reader) > 0;

                            var contenant = ChargerContenantListeDepuisDataReader(reader);
                            contenant.TypeContenant = DonnerTypeContenantDepuisDataReader(reader);

                            // Self is a single flag, so testing "> 0" means the same as the
                            // equality tests used elsewhere. Detail is read only when the
                            // container is attached.
                            if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Self) > 0)
                            {
                                contenu.ContenantListe = contenant;
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum.Detail) == ContenantListeInfosAChargerEnum.Detail)
                                {
                                    contenu.ContenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(reader);
                                }
                            }

                            // The query runs and rows are mapped even without the Infos flag, but
                            // nothing is added, so the list comes back empty.
                            if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum.Infos) == ContenuListeInfosAChargerEnum.Infos)
                            {
                                contenus.Add(contenu);
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }

            }

            return contenus;
        }

        /// <summary>
        /// Collects content ids for a period filter. Without DtDebut it takes contents created up
        /// to DtFin, or all contents. With DtDebut it adds each container's content that was
        /// current at DtDebut to those created after it. Product, vintage and container filters and
        /// the positive initial quantity filter narrow both halves.
        /// </summary>
        internal static List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter filtre, BusinessResult br)
        {
            List<Guid> contenusIds = new List<Guid>();
            StringBuilder sbDate = new StringBuilder();
            StringBuilder sbDateAnterieur = new StringBuilder();
            StringBuilder sbWhere = new StringBuilder();
            StringBuilder sbSelect = new StringBuilder();
            sbSelect.Append("SELECT cu.Id FROM Cuverie.Contenu AS cu");


            // The description join is added only when product or vintage ids are given. That is
            // exactly when the infos.ProduitId and infos.MillesimeId conditions in sbDate need the
            // infos alias, so the two must stay tied to the same test.
            if (filtre.ProduitIds.Count > 0 || filtre.MillesimeIds.Count > 0)
            {
                sbSelect.Append(" INNER JOIN " +
                                                    @" (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription");
                // The description window follows the period: with only DtFin, descriptions up to
                // DtFin; with only DtDebut, descriptions from DtDebut on; with both, the closed
                // range; with neither, all descriptions. The latest description in that window,
                // rang = 1, is joined.
                if (filtre.DtFin.HasValue && !filtre.DtDebut.HasValue)
                {
                    sbSelect.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN)" +
                                              " AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                }
                else if (filtre.DtDebut.HasValue && !filtre.DtFin.HasValue)
                {
                    sbSelect.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation >= @DTDEBUT)" +
                                             " AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                }
                else if (filtre.DtDebut.HasValue && filtre.DtFin.HasValue)
                {
                    sbSelect.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN AND infosDescription.DtCreation >= @DTDEBUT)" +
                                                " AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                }
                else
                {
                    sbSelect.Append(" WHERE infosDescription.DomaineId = @DOMAINEID)" +
                                                 " AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                }

            }
            // sbSelect becomes a format string for string.Format below, so any literal brace added
            // to it would break the formatting. The filter values go into sbWhere and sbDate,
            // which are format arguments.
            sbSelect.Append(" WHERE cu.DomaineId = @DOMAINEID");

            if (filtre.DtFin.HasValue)
            {
                sbSelect.Append(" AND cu.DtCreation <= @DTFIN");
            }
            if (filtre.DtDebut.HasValue)
            {
                // The first half keeps contents created after DtDebut, excluding a content created
                // exactly on it. The UNION half ranks each container's contents created by DtDebut
                // with the four-key descending order and keeps rank 1, which covers the content
                // current at the start. UNION removes ids found by both halves.
                sbSelect.Append(" AND cu.DtCreation > @DTDEBUT {0} UNION SELECT cu.Id FROM Cuverie.Contenu AS cu " +
                                "INNER JOIN (SELECT cu.Id, cu.QuantiteInitiale, RANK() OVER(PARTITION BY cu.ContenantId" +
                                " ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC, Nr DESC ) AS rang" +
                                " FROM Cuverie.Contenu AS cu WHERE cu.DomaineId = @DOMAINEID AND cu.DtCreation <=@DTDEBUT)" +
                                " as rang ON cu.Id = rang.Id");
                if (filtre.ProduitIds.Count > 0 || filtre.MillesimeIds.Count > 0)
                {
                    sbSelect.Append(" INNER JOIN " +
                                                      @" (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription");
                    sbSelect.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTDEBUT)" +
                                                  " AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                }
                // {1} is the second half's filter. It tests rang.QuantiteInitiale instead of
                // cu.QuantiteInitiale, and its description join is dated on or before DtDebut.
                sbSelect.Append(" WHERE rang.rang = 1{1}");
            }
            else
            {
                // Without DtDebut there is a single SELECT and a single {0} slot. The matching
                // string.Format call below passes one argument only.
                sbSelect.AppendLine(" {0}");
            }

            // TypeRemplissageVide keeps only contents with a strictly positive initial quantity,
            // in both halves.
            if (filtre.TypeRemplissageVide)
            {
                sbWhere.Append(" AND cu.QuantiteInitiale > 0");
                sbDateAnterieur.Append(" AND rang.QuantiteInitiale > 0");
            }
            // The Guid strings are joined into one quoted IN list. Example: two product ids a and
            // b give " AND infos.ProduitId IN ('a', 'b')". The same sbDate text is appended to
            // both halves.
            if (filtre.ProduitIds.Count > 0)
            {
                sbDate.AppendFormat(" AND infos.ProduitId IN ('{0}')", string.Join("', '", filtre.ProduitIds.Select(id => id.ToString()).ToArray()));
            }
            if (filtre.MillesimeIds.Count > 0)
            {
                sbDate.AppendFormat(" AND infos.MillesimeId IN ('{0}')", string.Join("', '", filtre.MillesimeIds.Select(id => id.ToString()).ToArray()));
            }
            if (filtre.ContenantIds.Count > 0)
            {
                sbDate.AppendFormat(" AND cu.ContenantId IN ('{0}')", string.Join("', '", filtre.ContenantIds.Select(id => id.ToString()).ToArray()));
            }
            string selectSql;
            // The two branches must match the number of placeholders built above: two with
            // DtDebut, one without.
            if (filtre.DtDebut.HasValue)
            {
                selectSql = string.Format(CultureInfo.InvariantCulture, sbSelect.ToString(), sbWhere.ToString() + sbDate, sbDateAnterieur.ToString() + sbDate);
            }
            else
            {
                selectSql = string.Format(CultureInfo.InvariantCulture, sbSelect.ToString(), sbWhere.ToString() + sbDate);
            }

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Only the date parameters the SQL refers to are added, following the same
                    // HasValue tests that chose the SQL text.
                    if (filtre.DtDebut.HasValue)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                    }
                    if (filtre.DtFin.HasValue)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));
                    }
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            contenusIds.Add(DataReaderHelper.GetGuidValue(reader, "Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return contenusIds;
        }
        /// <summary>
        /// Returns the SocieteId of the container that holds a content. Value keeps its default
        /// Guid when no row matches, and IsSuccess stays true.
        /// </summary>
        internal static BusinessResult<Guid> DonnerEntrepriseIdParContenuId(Guid contenuId)
        {
            var br = new BusinessResult<Guid>();
            #region Préparation des instructions Sql et CommandText

            // The join compares ids only. The domain filter sits on Contenant, and the parameter
            // is @ContenuId.
            const string selectSql = "SELECT SocieteId FROM Cuverie.Contenant AS ct INNER JOIN Cuverie.Contenu AS cu ON ct.Id = cu.ContenantId WHERE ct.DomaineId=@DOMAINEID AND cu.Id = @ContenuId";

            #endregion Préparation des instructions Sql et CommandText

            // Création et exécution de la commande
            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@ContenuId", contenuId));
                    using (var dataReader = command.ExecuteReader())
                    {
                        // If several rows came back, the last one read would win.
                        while (dataReader.Read())
                        {
                            br.Value = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Loads a content's time spent per traceability table up to dt and, when the content still
        /// holds a positive quantity, recomputes the time and appends it to contenu.TempsPassages.
        /// A content with zero or negative current quantity gets no entries appended.
        /// </summary>
        private static void AjouterEtMettreAJourTempsPassage(DateTime dt, BusinessResult br, ContenuListe contenuListe, ContenantListe contenantListe)
        {
            var resultTempsPassage = TempsPassageDAL.ChargerTempsPassageParContenuId(contenuListe.Id, dt);
            br.Merge(resultTempsPassage);
            // DateTime.MaxValue is the open-ended case. The end date becomes the content's
            // emptying date from TraçabiliteService or, without one, DateTime.Now, and a service
            // failure ends the method before any update.
            if (dt == DateTime.MaxValue)
            {
                var traçabiliteService = new TraçabiliteService();
                BusinessResult traçaSVCResult;
                var datevidage = traçabiliteService.DonnerDateVidageContenu(contenuListe.Id, out traçaSVCResult);
                br.Merge(traçaSVCResult);
                if (!br.IsSuccess) return;
                dt = datevidage.HasValue ? datevidage.Value : DateTime.Now;
            }

            // The computation starts at DateModification, the latest description date, or falls
            // back to DtCreation, and runs to the resolved dt. The container type is passed on to
            // MettreAJourTempsPassage.
            if (IContenuRules.CalculerQuantiteCourante(contenuListe) > 0M)
            {
                IContenuRules.MettreAJourTempsPassage(dt,
                    contenuListe.DateModification.HasValue ? contenuListe.DateModification.Value : contenuListe.DtCreation,
                    resultTempsPassage.Value, contenantListe.TypeContenant);
                contenuListe.TempsPassages.AddRange(resultTempsPassage.Value);
            }
        }

        /// <summary>
        /// Sets QuantiteMvtStockTotale from stock movements between the content's creation date and
        /// dt. On failure the field keeps its previous value and the error is returned for the
        /// caller to merge.
        /// </summary>
        private static BusinessResult MettreAJourQuantiteMvtStockTotaleContenuADate(DateTime dt, ContenuListe contenuListe)
        {
            var br = new BusinessResult();

            var res = StockContenantDAL.DonnerQuantiteMvtStockParContenuId(contenuListe.Id, contenuListe.DtCreation, dt);
            br.Merge(res);
            if (!br.IsSuccess) return br;

            contenuListe.QuantiteMvtStockTotale = res.Value;
            return br;
        }


        /// <summary>
        /// Maps bottling lot ids to the ids of the bottle-lot containers that carry them. The
        /// HashSet input means each lot id is sent once.
        /// </summary>
        internal static BusinessResult<List<Guid>> DonnerLotsBouteillesIdsParListeLotsMiseId(HashSet<Guid> listeLotsMiseId)
        {
            var br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            // @LOTIDS is a table-valued parameter filled by SQLHelperGC. The INNER JOIN keeps only
            // LotBouteilles rows whose LotId appears in it, so lots with no container add nothing.
            const string selectSql = "SELECT ContenantId FROM Cuverie.LotBouteilles INNER JOIN @LOTIDS LOTIDS ON (LOTIDS.Id=LotId) WHERE (DomaineId=@DOMAINEID)";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeLotsMiseId.ToList(), command, "@LOTIDS", false);

                    using (IDataReader li_r_Reader = command.ExecuteReader())
                    {
                        while (li_r_Reader.Read())
                        {
                            br.Value.Add(
                                DataReaderHelper.GetGuidValue(li_r_Reader, "ContenantId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;

        }
        /// <summary>
        /// For each bottle-lot container, returns the id of its earliest content whose type is not
        /// LOTBOUTEILLES. Containers without such a content add nothing, so the output can be
        /// shorter than the input and its positions do not line up with it.
        /// </summary>
        internal static BusinessResult<List<Guid>> DonnerPremiersContenusLotsBouteilles(List<Guid> lotsBouteillesIds)
        {
            var br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            // TOP 1 with ascending date, time and entry timestamp picks the first qualifying
            // content in time.
            const string selectSql = "SELECT TOP 1 Id AS ContenuId FROM Cuverie.Contenu WHERE (DomaineId=@DOMAINEID) AND (ContenantId=@CONTENANTID) AND (TypeContenuId<>@TYPECONTENUID) ORDER BY DtCreation ASC, HeureCreation ASC, DtHeureSaisie ASC";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    // One command object is reused for every container, and its parameters are
                    // rebuilt on each pass.
                    foreach (Guid lotBouteillesId in lotsBouteillesIds)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", lotBouteillesId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPECONTENUID", EnumHelper.GetDataValue(TypeContenuEnum.LOTBOUTEILLES)));

                        using (IDataReader li_r_Reader = command.ExecuteReader())
                        {
                            if (li_r_Reader.Read())
                            {
                                br.Value.Add(DataReaderHelper.GetGuidValue(li_r_Reader, "ContenuId"));
                            }
                        }

                        // Clearing is needed because the next pass adds parameters with the same
                        // names again, and duplicate parameter names would make the command fail.
                        command.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Collects the containers touched by a document's stock movement in two passes: containers
        /// linked to its movement details through MvtStockDetailContenant, then bottle-lot
        /// containers whose packaging and lot match a detail. Both passes add to one List, so an id
        /// found by both appears twice.
        /// </summary>
        internal static BusinessResult<List<Guid>> DonnerContenantsIdsParDocumentId(Guid documentId)
        {
            var br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            #region Préparation des intructions SQL et CommandText

            const string selectSql = " SELECT msdc.ContenantId" +
                                     " FROM GCGestCom.Document doc" +
                                     " INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=doc.DomaineId) AND (ms.Id=doc.MvtStockId)" +
                                     " INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=ms.DomaineId) AND (msdet.MvtStockId=ms.Id)" +
                                     " INNER JOIN Cuverie.MvtStockDetailContenant msdc ON (msdc.DomaineId=msdet.DomaineId) AND (msdc.MvtStockDetailId=msdet.Id)" +
                                     " WHERE (doc.DomaineId=@DOMAINEID) AND (doc.Id=@DOCUMENTID)";

            #endregion Préparation des intructions SQL et CommandText

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DOCUMENTID", documentId));

                    using (IDataReader li_r_Reader = command.ExecuteReader())
                    {
                        while (li_r_Reader.Read())
                        {
                            br.Value.Add(DataReaderHelper.GetGuidValue(li_r_Reader, "ContenantId"));
                        }
                    }
                }

                // A failure after the first query returns before the second query and before
                // Complete.
                if (!br.IsSuccess) return br;

                // This pass matches bottle lots on CondiProduitId and LotId of the movement
                // detail, not through a container link.
                const string selectSql2 = " SELECT lb.ContenantId" +
                                          " FROM GCGestCom.Document doc" +
                                          " INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=doc.DomaineId) AND (ms.Id=doc.MvtStockId)" +
                                          " INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=ms.DomaineId) AND (msdet.MvtStockId=ms.Id)" +
                                          " INNER JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId=msdet.DomaineId) AND (lb.CondiBtId=msdet.CondiProduitId) AND (lb.LotId=msdet.LotId)" +
                                          " WHERE (doc.DomaineId=@DOMAINEID) AND (doc.Id=@DOCUMENTID)";

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql2))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DOCUMENTID", documentId));

                    using (IDataReader li_r_Reader = command.ExecuteReader())
                    {
                        while (li_r_Reader.Read())
                        {
                            br.Value.Add(DataReaderHelper.GetGuidValue(li_r_Reader, "ContenantId"));
                        }
                    }
                }
                
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Returns the ids of the child contents in bottle-lot containers that a bottling (MiseBt)
        /// produced through Arc rows whose MvtId is the bottling, plus the bottling date in
        /// dtMiseBt. dtMiseBt stays null when no row matches.
        /// </summary>
        internal static BusinessResult<List<Guid>> DonnerContenusIdsLotsBouteillesParMiseBtId(Guid miseBtId, out DateTime? dtMiseBt)
        {
            var br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            dtMiseBt = null;

            // The GCGestCom and Cuverie MiseBt records are joined on MiseBtId. Only children whose
            // container has a LotBouteilles record are returned.
            const string selectSql = @"SELECT miseGC.Dt, cu.Id as ContenuId FROM GCGestCom.MiseBt miseGC 
                                                                    INNER JOIN Cuverie.MiseBt miseCV ON (miseCV.DomaineId=miseGC.DomaineId) AND (miseCV.MiseBtId=miseGC.Id) 
                                                                    INNER JOIN Cuverie.Arc arc ON (arc.DomaineId=miseCV.DomaineId) AND (arc.MvtId=miseCV.MiseBtId) 
                                                                    INNER JOIN Cuverie.Contenu cu ON (cu.DomaineId=arc.DomaineId) AND (cu.Id=arc.FilsId) 
                                                                    INNER JOIN Cuverie.Contenant co ON (co.DomaineId=cu.DomaineId) AND (co.Id=cu.ContenantId) 
                                                                    INNER JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId=co.DomaineId) AND (lb.ContenantId=co.Id) 
                                                                    WHERE (miseGC.DomaineId=@DOMAINEID) AND (miseGC.Id=@MISEBTID)";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@MISEBTID", miseBtId));

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Every row of this query carries the date of the same bottling, so
                            // the first row's date is read and the later rows only add content
                            // ids.
                            if (!dtMiseBt.HasValue)
                            {
                                dtMiseBt = DataReaderHelper.GetValue<DateTime>(reader, "Dt");
                            }
                            br.Value.Add(DataReaderHelper.GetGuidValue(reader, "ContenuId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }

            }
            return br;
        }

        /// <summary>
        /// Returns the lots used to make a dressed lot, read from its HabillageDetail rows. The
        /// HashSet drops repeated lot ids.
        /// </summary>
        public static BusinessResult<HashSet<Guid>> DonnerLotsUtiliseParLotHabilleId(Guid lotId)
        {
            var br = new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };
            const string selectSql = " SELECT PdtUtiliseLotId AS LotId" +
                                     " FROM GCGestCom.HabillageDetail hd" +
                                     " WHERE hd.DomaineId=@DOMAINEID AND hd.PdtHabilleLotId=@LOTID";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@LOTID", lotId));

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            br.Value.Add(DataReaderHelper.GetValue<Guid>(reader, "LotId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Finds the bottle-lot containers that hold the used lots behind the dressed lots of a
        /// document's movement details. The result is a HashSet, so repeats collapse.
        /// </summary>
        public static BusinessResult<HashSet<Guid>> DonnerContenantIdsParDocumentIdPourLotHabillage(Guid documentId)
        {
            var br = new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };
            // The chain goes document, movement, detail, then dressing rows whose dressed lot is
            // the detail's lot, then bottle lots of the used lot with the detail's packaging
            // (CondiProduitId).
            const string selectSql = " SELECT lb.ContenantId" +
                                     " FROM GCGestCom.Document doc" +
                                     " INNER JOIN GCGestCom.MvtStock ms ON(ms.DomaineId = doc.DomaineId) AND(ms.Id = doc.MvtStockId)" +
                                     " INNER JOIN GCGestCom.MvtStockDetail msdet ON(msdet.DomaineId = ms.DomaineId) AND(msdet.MvtStockId = ms.Id)" +
                                     " INNER JOIN GCGestCom.HabillageDetail hd ON ms.DomaineId = hd.DomaineId AND hd.PdtHabilleLotId = msdet.LotId " +
                                     " INNER JOIN Cuverie.LotBouteilles lb ON(lb.DomaineId = msdet.DomaineId) AND(lb.CondiBtId = msdet.CondiProduitId) AND(lb.LotId = hd.PdtUtiliseLotId)" +
                                     " WHERE (doc.DomaineId=@DOMAINEID) AND (doc.Id=@DOCUMENTID)";

            using (var session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {

                using (DataAccessCommand command = session.CreateSqlCommand(selectSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DOCUMENTID", documentId));

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            br.Value.Add(DataReaderHelper.GetValue<Guid>(reader, "ContenantId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;

        }

        /// <summary>
        /// Maps the shared container columns. The row must contain every alias read here, including
        /// SurPlan's EstSurUnPlan and the subtype columns Hauteur, CondiBtId, LotId and TypeCuveId.
        /// SocieteId fills EntrepriseId and DepotId fills LieuId.
        /// </summary>
        internal static ContenantListe ChargerContenantListeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var contenant = new ContenantListe
            {
                BatimentId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "BatimentId"),
                Capacite = DataReaderHelper.GetValue<decimal>(dataReader, "Capacite"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                CondiBtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CondiBtId"),
                DtPremUti = DataReaderHelper.GetValue<DateTime>(dataReader, "DtPremUti"),
                DtReforme = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtReforme"),
                EntrepriseId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId"),
                Hauteur = DataReaderHelper.GetNullableValue<int>(dataReader, "Hauteur"),
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "ContenantId"),
                LieuId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DepotId"),
                LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId"),
                ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleBarriqueId"),
                Stockage = DataReaderHelper.GetNullableValue<bool>(dataReader, "Stockage"),
                TypeCuveId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeCuveId"),
                Vinification = DataReaderHelper.GetNullableValue<bool>(dataReader, "Vinification"),
                EstSurUnPlan = DataReaderHelper.GetValue<bool>(dataReader, "EstSurUnPlan")
            };
            // A barrique reports its model through ba.ModeleBarriqueId. A pile de barriques has
            // none there, so its model is taken from PileBarriquesModeleBarriqueId instead.
            if (!contenant.ModeleBarriqueId.HasValue)
            {
                contenant.ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "PileBarriquesModeleBarriqueId");
            }
            return contenant;
        }

        /// <summary>
        /// Pile version of the container mapper. It reads only the columns the pile query selects
        /// and takes the model straight from the pile alias.
        /// </summary>
        internal static ContenantListe ChargerContenantListePileDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var contenant = new ContenantListe
            {
                BatimentId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "BatimentId"),
                Capacite = DataReaderHelper.GetValue<decimal>(dataReader, "Capacite"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                DtPremUti = DataReaderHelper.GetValue<DateTime>(dataReader, "DtPremUti"),
                DtReforme = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtReforme"),
                EntrepriseId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId"),
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "ContenantId"),
                LieuId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DepotId"),
                Stockage = DataReaderHelper.GetNullableValue<bool>(dataReader, "Stockage"),
                Vinification = DataReaderHelper.GetNullableValue<bool>(dataReader, "Vinification"),
                EstSurUnPlan = DataReaderHelper.GetValue<bool>(dataReader, "EstSurUnPlan"),
                ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "PileBarriquesModeleBarriqueId")
            };
            return contenant;
        }

        /// <summary>
        /// The checks run in a fixed order, cuve, barrique, pile, then lot de bouteilles, and the
        /// first non-empty subtype id decides the type. A row with none of them is UnContenu, the
        /// type ChargerContenantsListes leaves out.
        /// </summary>
        internal static TypeContenantEnum DonnerTypeContenantDepuisDataReader(DataAccessReaderResult dataReader)
        {
            if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveContenantId")))
                return TypeContenantEnum.Cuve;
            if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "BarriqueContenantId")))
                return TypeContenantEnum.Barrique;
            if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "PileBarriquesContenantId")))
                return TypeContenantEnum.PileBarriques;
            if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotBouteillesContenantId")))
            {
                // For lot de bouteilles, the TypeLotBouteillesId text is parsed to the enum.
                // Negociant gives BouteillesNegociant, and any other parsed value gives
                // BouteillesDomaine.
                var typeLotBouteillesId =
                    DataReaderHelper.GetStringValue(dataReader, "TypeLotBouteillesId").GetValueOfEnum<
                        TypeLotBouteillesEnum>();
                if (typeLotBouteillesId == TypeLotBouteillesEnum.Negociant)
                    return TypeContenantEnum.BouteillesNegociant;
                else
                    return TypeContenantEnum.BouteillesDomaine;
            }
            return TypeContenantEnum.UnContenu;
        }

        /// <summary>
        /// Reads the detail columns, so it may only run on rows from a query whose SELECT received
        /// the detail fragment. The pile model type is parsed from ModelePileBarriquesId text.
        /// </summary>
        internal static ContenantListeDetail ChargerContenantListeDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new ContenantListeDetail
            {
                EtatOrigineId = DataReaderHelper.GetStringValue(dataReader, "EtatOrigineId"),
                FondBrule = DataReaderHelper.GetNullableValue<bool>(dataReader, "FondBrule"),
                FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FournisseurId"),
                ModeleCuveId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleCuveId"),
                NbPassagesVins = DataReaderHelper.GetNullableValue<int>(dataReader, "NbPassagesVins"),
                OrigineBoisId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "OrigineBoisId"),
                TypeBoisId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeBoisId"),
                TypeChauffeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeChauffeId"),
                TypeFroidId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeFroidId"),
                TypeGrainId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeGrainId"),
                NbBarriquesSol = DataReaderHelper.GetNullableValue<int>(dataReader, "NbBarriquesAuSol"),
                NbEtages = DataReaderHelper.GetNullableValue<int>(dataReader, "NbEtages"),
                TypePileBarriques = DataReaderHelper.GetStringValue(dataReader, "ModelePileBarriquesId").GetValueOfEnum<TypePileBarriquesEnum>()
            };
        }

        /// <summary>
        /// Pile detail: only the origin state, supplier and pile layout columns come from the pile
        /// query. The wood, cooling and tank model fields keep their defaults.
        /// </summary>
        internal static ContenantListeDetail ChargerContenantListeDetailPileDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new ContenantListeDetail
            {
                EtatOrigineId = DataReaderHelper.GetStringValue(dataReader, "EtatOrigineId"),
                FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FournisseurId"),
                NbBarriquesSol = DataReaderHelper.GetNullableValue<int>(dataReader, "NbBarriquesAuSol"),
                NbEtages = DataReaderHelper.GetNullableValue<int>(dataReader, "NbEtages"),
                TypePileBarriques = DataReaderHelper.GetStringValue(dataReader, "ModelePileBarriquesId").GetValueOfEnum<TypePileBarriquesEnum>()
            };
        }

        /// <summary>
        /// DtModif is the date of the latest description chosen at the requested date, so
        /// DateModification tells when the product and vintage values took effect. UniteId is read
        /// as non-nullable and must be present in every row passed here.
        /// </summary>
        internal static ContenuListe ChargerContenuListeDepuisDataReader(Lanlavik.Data.SqlClient.DataAccessReaderResult dataReader)
        {
            return new ContenuListe()
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "ContenuId"),
                ContenantId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenantId"),
                DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation"),
                DateModification = DataReaderHelper.GetValue<DateTime>(dataReader, "DtModif"),
                HeureCreation = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "HeureCreation"),
                QuantiteInitiale = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale"),
                ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId"),
                MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId"),
                CouleurId = DataReaderHelper.GetStringValue(dataReader, "CouleurId"),
                FamPdtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FamPdtId"),
                CuveeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeId"),
                TypeContenu = DataReaderHelper.GetStringValue(dataReader, "TypeContenuId").GetValueOfEnum<TypeContenuEnum>(),
                TypeProduitId = DataReaderHelper.GetStringValue(dataReader, "TypeProduitId"),
                Prix = DataReaderHelper.GetNullableValue<double>(dataReader, "Prix"),
                ZoneLibre1Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre1Id"),
                ZoneLibre2Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre2Id"),
                ZoneLibre3Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre3Id"),
                ZoneLibre4Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre4Id"),
                ZoneLibre5Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre5Id"),
                UniteId = DataReaderHelper.GetValue<Guid>(dataReader, "UniteId"),
                ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenuModeleBarriqueId")
            };
        }

        /// <summary>
        /// Turns a missing or NULL total variance into 0.
        /// </summary>
        internal static decimal DonnerQuantiteEcartTotaleDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var quantiteEcartTotale = DataReaderHelper.GetNullableValue<decimal>(dataReader, "QuantiteEcartTotale");
            return !quantiteEcartTotale.HasValue ? 0M : quantiteEcartTotale.Value;
        }

        /// <summary>
        /// NULL becomes 0. The queries compute NbFils with COUNT, which already gives 0 for a
        /// content without arcs.
        /// </summary>
        internal static int DonnerNbFilsDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var nbFils = DataReaderHelper.GetNullableValue<int>(dataReader, "NbFils");
            return !nbFils.HasValue ? 0 : nbFils.Value;
        }
        #endregion
    }
}
