/*
 * Loads stock-inventory data from SQL Server: which contents (contenus) sit in which containers
 * (contenants) at a date, plus a few lookups from documents, bottling runs and lots to container
 * or content Ids, every query filtered by the domain Id from CVInfos.RenvoyerDomaineId. The public
 * loaders first gather content Ids through a dedicated query. They then hand each Id to
 * ChargerContenuListe, which reads one wide joined row through the ...DepuisDataReader mappers and
 * then adds stage, container group, gap total, stock-movement total and passage times from other
 * DAL classes. Results and failures flow through BusinessResult objects that are merged together,
 * and SqlException instances are handed with that result to GcSqlExceptionHandler.Analyze instead
 * of propagating. Most loops stop at the first failure and return what was built up to that point.
 * Two methods run inside a GCDataAccessSession that is completed only on success; the others open
 * a Connect of their own.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Message;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.DAL;
using Lanlavik.Progiciel.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Classe de récupération des informations en base de données relatives à l'inventaire des stocks.
    /// </summary>
    public static class InventaireDAL1270
    {

        #region Méthodes publiques et privées

        /// <summary>
        /// Ajoute et met à jour toutes les informations de temps de passage du contenu en cours de construction.
        /// </summary>
        /// <param name="dt">La date à laquelle on cherche à connaître l'inventaire.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <param name="contenuListe">Le contenu en cours de construction pour eux les informations de temps de passage seront ajoutées.</param>
        /// <param name="contenantListe">Le contenant en cours de construction pour eux les informations de temps de passage seront ajoutées.</param>
        private static void AjouterEtMettreAJourTempsPassage(DateTime dt, BusinessResult br, ContenuListe1270 contenuListe, ContenantListe1270 contenantListe)
        {
            // Chargement des temps de passage
            BusinessResult<List<TempsPassage1270>> brTempsPassage = TempsPassageDAL1270.ChargerTempsPassageParContenuId(contenuListe.Id, dt);
            // The merge records any failure of the passage-time load in br; brTempsPassage.Value
            // is still used further down when the current quantity is positive.
            br.Merge(brTempsPassage);

            // DateTime.MaxValue is treated as "no end date": it is replaced by the date the
            // content was emptied, or by DateTime.Now when the traceability service returns no
            // emptying date. Example: a content emptied on 5 May gets its passage times computed
            // up to 5 May, not up to today.
            if (DateHelper.IsEqualTo(dt, DateTime.MaxValue, DateComparisonType.CompletelyEqual))
            {
                TraçabiliteService1270 traçabiliteService1270 = new TraçabiliteService1270();
                DateTime? dtVidageContenu = traçabiliteService1270.DonnerDateVidageContenu(contenuListe.Id, out BusinessResult brDt);

                br.Merge(brDt);
                // On failure the method leaves TempsPassages untouched; br carries both the
                // passage-time and the emptying-date results.
                if (!br.IsSuccess) { return; }

                dt = dtVidageContenu.HasValue ? dtVidageContenu.Value : DateTime.Now;
            }

            // ChargerContenuListe stores the gap and stock-movement totals on contenuListe before
            // calling this method, so they are already set when the current quantity is computed
            // here.
            decimal qteCourante = IContenuRules1270.CalculerQuantiteCourante(contenuListe);

            // Only a content that still holds a positive quantity gets passage times; at zero or
            // below, TempsPassages stays as it was.
            if (qteCourante > 0)
            {
                // The start reference is DateModification (date of the latest description) when
                // present, otherwise DtCreation. The same list object is passed to the rule and
                // then appended, so any change the rule makes to those entries ends up in
                // TempsPassages.
                IContenuRules1270.MettreAJourTempsPassage(dt,
                                                          contenuListe.DateModification.HasValue ? contenuListe.DateModification.Value : contenuListe.DtCreation,
                                                          brTempsPassage.Value,
                                                          contenantListe.TypeContenant);
                contenuListe.TempsPassages.AddRange(brTempsPassage.Value);
            }
        }

        /// <summary>
        /// Permet de charger la liste des contenus présents dans les piles de barriques.
        /// </summary>
        /// <param name="filtre">Le filtre servant pour la requête.</param>
        /// <returns>Un bussinessResult contenant la liste des Guid des contenus de piles de barriques.</returns>
        private static BusinessResult<List<Guid>> ChargerListeContenusPilesBarriquesIds(ContenuListeLookupFilter1270 filtre)
        {
            // Value starts as an empty list, so the caller gets a list rather than null when no
            // row matches or the query fails part way.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            // The session shares br, and it is completed only when br is still a success at the
            // end of the block.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL1270)))
            {
                StringBuilder query = new StringBuilder();

                // First half: content Ids of every barrel-stack container in the domain created on
                // or before @DATE, whose container is not retired or was retired on or after @DATE
                // (DtReforme NULL or >= @DATE).
                query.Append(" SELECT cu.Id from Cuverie.PileBarriques pb");
                query.Append(" INNER JOIN Cuverie.Contenant ct on ct.DomaineId = pb.DomaineId AND ct.Id = pb.ContenantId");
                query.Append(" INNER JOIN Cuverie.Contenu cu on cu.DomaineId = pb.DomaineId AND cu.ContenantId = pb.ContenantId");
                query.Append(" WHERE pb.DomaineId = @DOMAINEID AND cu.DtCreation <= @DATE AND (ct.DtReforme IS NULL OR ct.DtReforme >= @DATE)");
                // EXCEPT removes every content that is the father (PereId) of an arc whose son
                // content was created by @DATE, meaning it had already been succeeded. What
                // remains is the content each stack held at that date. EXCEPT also returns
                // distinct Ids.
                query.Append(" EXCEPT(");
                query.Append(" SELECT arc.PereId from Cuverie.Arc arc");
                query.Append(" INNER JOIN cuverie.Contenu cuArc on cuArc.DomaineId = arc.DomaineId AND cuArc.Id = arc.FilsId");
                query.Append(" WHERE cuArc.DomaineId = @DOMAINEID AND cuArc.DtCreation <= @DATE");
                query.Append(")");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    // The same @DATE value bounds both the contents and their successor sons, so
                    // both halves of the EXCEPT describe the same moment.
                    cmd.SetParam("DATE", filtre.Date);
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            br.Value.Add(DataReaderHelper.GetValue<Guid>(dr, "Id"));
                        }
                    }
                }

                // Complete is skipped when the read failed.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charge un contenu présent à une date donnée, dans un contenant précis.
        /// </summary>
        /// <param name="contenantId">L'Id du contenant pour lequel on veut connaître le contenu à une date donnée.</param>
        /// <param name="dt">La date à laquelle on cherche à connaître le contenu.</param>
        /// <param name="contenuListeInfosACharger">Indique les informations des contenus à charger parmi InfoRequete.</param>
        /// <param name="contenantListeInfosACharger">Indique les informations des contenants à charger parmi InfoRequete.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <returns>Le contenu présent à la date dt dans le contenant identifié par contenantId.</returns>
        public static ContenuListe1270 ChargerContenuListePourUnContenantADate(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, BusinessResult br)
        {
            // Stays null when no content exists on or before dt, when the SQL fails, or when
            // ChargerContenuListe returns null or fails.
            ContenuListe1270 contenu = null;

            using (Connect connect = new Connect())
            {
                // On récupère le contenu le plus récent ou son contenant a été créé avant dt.
                string sqlQuery = "SELECT TOP 1 Id, DtCreation FROM Cuverie.Contenu WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID) AND (DtCreation <= @DTCREATION) ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC";

                // TOP 1 with the descending ordering selects the latest content created on or
                // before dt; ties on DtCreation are broken by HeureCreation, then by
                // DtHeureSaisie. Example: two contents dated the same day at 08:00 and 14:00 give
                // the 14:00 one.
                using (SqlCommand command = connect.CreateSqlCommand(sqlQuery))
                {
                    try
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, dt));

                        // The connection is opened after the parameters are attached and just
                        // before ExecuteReader.
                        connect.Open();
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            // Because of TOP 1 the loop body runs at most once.
                            while (dataReader.Read())
                            {
                                // ChargerContenuListe opens its own Connect, so a second
                                // connection is in use while this reader is still open.
                                ContenuListe1270 contenuCourant = ChargerContenuListe(DataReaderHelper.GetValue<Guid>(dataReader, "Id"), dt, contenuListeInfosACharger, contenantListeInfosACharger, br);

                                // On failure or a null result the method returns null, and br
                                // holds the reason if there was one.
                                if (!br.IsSuccess || contenuCourant == null)
                                {
                                    break;
                                }
                                else
                                {
                                    contenu = contenuCourant;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // A SQL error leaves contenu null and is recorded in br.
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            return contenu;
        }

        /// <summary>
        /// Charge les contenus présents dans les barriques d'une pile présents à une date donnée.
        /// </summary>
        /// <param name="contenantId">L'Id de la Pile de Barriques pour laquelle on veut connaître les contenus à une date donnée.</param>
        /// <param name="dt">La date à laquelle on cherche à connaître les contenus.</param>
        /// <param name="contenuListeInfosACharger">Indique les informations des contenus à charger parmi InfoRequete.</param>
        /// <param name="contenantListeInfosACharger">Indique les informations des contenants à charger parmi InfoRequete.</param>
        /// <returns>Un BusinessResult contenant la liste des contenus contenus dans les barriques d'une pile à une date donnée.</returns>
        public static BusinessResult<List<ContenuListe1270>> ChargerContenuListePourUnePileBarriquesADate(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger)
        {
            // Value starts empty, so a stack with no content at dt yields an empty list.
            BusinessResult<List<ContenuListe1270>> br = new BusinessResult<List<ContenuListe1270>>() { Value = new List<ContenuListe1270>() };
            List<Guid> contenusIds = new List<Guid>();

            #region Requête pour récupérer la liste des contenants et contenus des barriques qui étaient contenues dans la pile la date dt

            StringBuilder sqlQuery = new StringBuilder();

            // Content Ids for the one stack container given by @CONTENANTID, created on or before
            // @DTCREATION. Unlike the domain-wide stack query above, this one does not check the
            // container's retirement date.
            sqlQuery.Append(" SELECT cu.Id from Cuverie.PileBarriques pb");
            sqlQuery.Append(" INNER JOIN Cuverie.Contenu cu on cu.DomaineId = pb.DomaineId AND cu.ContenantId = pb.ContenantId");
            sqlQuery.Append(" WHERE pb.DomaineId = @DOMAINEID AND pb.ContenantId = @CONTENANTID AND cu.DtCreation <= @DTCREATION");
            // EXCEPT drops contents already succeeded by an arc son created by @DTCREATION, so
            // only the content current at dt remains, with distinct Ids.
            sqlQuery.Append(" EXCEPT(");
            sqlQuery.Append(" SELECT arc.PereId from Cuverie.Arc arc");
            sqlQuery.Append(" INNER JOIN cuverie.Contenu cuArc on cuArc.DomaineId = arc.DomaineId AND cuArc.Id = arc.FilsId");
            sqlQuery.Append(" WHERE cuArc.DomaineId = @DOMAINEID AND cuArc.DtCreation <= @DTCREATION");
            sqlQuery.Append(")");

            // Ids are read in full before any content is loaded; the reader is closed when the
            // per-content loading starts.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL1270)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENANTID", contenantId);
                    cmd.SetParam("DTCREATION", dt);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Guid contenuId = DataReaderHelper.GetValue<Guid>(dr, "Id");

                            contenusIds.Add(contenuId);
                        }
                    }
                }

                // Contents are loaded only if the Id query succeeded.
                if (br.IsSuccess)
                {
                    foreach (Guid contenuId in contenusIds)
                    {
                        // Each content gets a fresh BusinessResult, which is then merged into the
                        // session result br.
                        BusinessResult brCourant = new BusinessResult();
                        ContenuListe1270 contenu = ChargerContenuListe(contenuId, dt, contenuListeInfosACharger, contenantListeInfosACharger, brCourant);

                        br.Merge(brCourant);

                        // The first failure ends the loop; contents already loaded stay in
                        // br.Value and the session is not completed.
                        if (!br.IsSuccess)
                        {
                            break;
                        }

                        // A content for which ChargerContenuListe returns null is skipped, and the
                        // loop goes on to the next Id.
                        if (contenu != null)
                        {
                            br.Value.Add(contenu);
                        }
                    }
                }

                // The session is completed only when every load succeeded.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion Requête pour récupérer la liste des contenants et contenus des barriques qui étaient contenues dans la pile la date dt

            return br;
        }

        /// <summary>
        /// Charge les contenus présents dans un contenant le jour dt.
        /// </summary>
        /// <param name="contenantId">L'Id du contenant pour lequel on veut connaître les contenus ce jour là.</param>
        /// <param name="dt">La date à laquelle on cherche à connaître le contenu.</param>
        /// <param name="contenuListeInfosACharger">Indique les informations des contenus à charger parmi InfoRequete.</param>
        /// <param name="contenantListeInfosACharger">Indique les informations des contenants à charger parmi InfoRequete.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <returns>Le contenu d'un contenant présent à la date dt.</returns>
        public static List<ContenuListe1270> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, BusinessResult br)
        {
            // Returned as-is (possibly empty) on SQL failure or when the first load fails.
            List<ContenuListe1270> listeContenusListe = new List<ContenuListe1270>();

            // Dictionnaire contenant les contenus ids et leur date de création
            Dictionary<Guid, DateTime> contenus = new Dictionary<Guid, DateTime>();

            // The query lists every content of the container created on or before dt, newest first
            // with the same tie-breaking as the TOP 1 query above; the loop after it decides how
            // many of them are loaded.
            using (Connect connect = new Connect())
            {
                // On récupère les contenus avec une date de création antérieure à la date passée en paramètre.
                string sqlQuery = "SELECT Id, DtCreation FROM Cuverie.Contenu WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID) AND (DtCreation <= @DTCREATION) ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC";

                using (SqlCommand command = connect.CreateSqlCommand(sqlQuery))
                {
                    try
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, dt));

                        connect.Open();
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid contenuId = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
                                DateTime dtCreationContenu = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");

                                // Keys are Contenu.Id values; Dictionary.Add would throw
                                // ArgumentException if an Id came back twice.
                                contenus.Add(contenuId, dtCreationContenu);
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            // The early exit below depends on the keys being visited in the query's newest-first
            // order.
            foreach (Guid contenuId in contenus.Keys)
            {
                ContenuListe1270 contenuListe = ChargerContenuListe(contenuId, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);

                // Stops on the first failure or null content; contents loaded before it are still
                // returned.
                if (!br.IsSuccess || contenuListe == null)
                {
                    break;
                }

                listeContenusListe.Add(contenuListe);

                // Contents created exactly at dt are all kept. The first one created strictly
                // before dt is kept too and ends the loop, being the content the container held
                // when the day began. Example: dt = 10 March with contents A, B (10 March), C (9
                // March), D (1 March) gives A, B and C; D is never loaded.
                if (contenus[contenuId] < dt)
                {
                    // On a retrouvé tous les contenus d'intérêt liés au contenant identifié par contenantId à la date dt (sans avoir à parcourir tout le contenu de la table contenu), on sort de la boucle.
                    break;
                }
            }

            return listeContenusListe;
        }

        /// <summary>
        /// Charge le contenu identifié par contenuId.
        /// </summary>
        /// <param name="contenuId">L'Id du contenu recherché.</param>
        /// <param name="dt">La date de l'inventaire recherché.</param>
        /// <param name="contenuListeInfosACharger">Les champs de l'entité ContenuListe que l'on désire charger.</param>
        /// <param name="contenantListeInfosACharger">Les champs de l'entité ContenantListe que l'on désire charger.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <returns>Un objet ContenuListe indentifié par l'id contenuId.</returns>
        public static ContenuListe1270 ChargerContenuListe(Guid contenuId, DateTime dt,
                                                            ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger,
                                                            ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger,
                                                            BusinessResult br)
        {
            // Both stay null when no row is read or the InfosPrincipales flag is missing, so the
            // enrichment steps further down are then skipped.
            ContenuListe1270 contenuListe = null;
            ContenantListe1270 contenantListe = null;

            // The stage at dt is loaded first; if it fails, no query is run and null is returned.
            BusinessResult<StadeContenu1270> brStadeContenu = StadeContenuDAL1270.ChargerStadeContenuADateParContenuId(dt, contenuId);

            br.Merge(brStadeContenu);
            if (!br.IsSuccess)
            {
                return contenuListe;
            }

            using (Connect connect = new Connect())
            {
                // One row per content. The infos subquery ranks the content's descriptions by
                // DtCreation descending, up to @DATE, and keeps rank 1, the latest description
                // valid at that date. Because it is an INNER JOIN, a content with no description
                // by @DATE returns no row. RANK gives tied rows rank 1 too; only the first row
                // read is used. COUNT(arc.FilsId) over the GROUP BY counts the content's sons.
                // {0}, {1} and {2} receive extra select columns, an extra join and the matching
                // extra GROUP BY columns.
                string query = " SELECT contenu.Id AS ContenuId, contenu.DtCreation, infos.DtCreation AS DtModif, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, cn.Id AS ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  COUNT(arc.FilsId) AS NbFils, cu.ContenantId AS CuveContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId AS BarriqueContenantId, ba.ModeleBarriqueId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{0} FROM Cuverie.Contenu contenu INNER JOIN Cuverie.Contenant cn ON (cn.DomaineId = contenu.DomaineId) AND (cn.Id = contenu.ContenantId) INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id) INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE  ) AS infos ON infos.DomaineId = contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = contenu.Id LEFT JOIN Cuverie.ContenuModeleBarrique cmb on contenu.DomaineId = cmb.DomaineId AND contenu.Id = cmb.ContenuId LEFT JOIN Cuverie.Produit pr ON (pr.DomaineId = contenu.DomaineId) AND (pr.Id = infos.ProduitId) LEFT JOIN Cuverie.Arc arc ON (arc.DomaineId = contenu.DomaineId) AND (arc.PereId = contenu.Id) LEFT JOIN Cuverie.Cuve cu ON (cu.DomaineId = contenu.DomaineId) AND (cu.ContenantId = cn.Id) LEFT JOIN Cuverie.Barrique ba ON (ba.DomaineId = contenu.DomaineId) AND (ba.ContenantId = cn.Id) LEFT JOIN Cuverie.PileBarriques pb ON (pb.DomaineId = contenu.DomaineId) AND (pb.ContenantId = cn.Id) LEFT JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId = contenu.DomaineId) AND (lb.ContenantId = cn.Id){1} WHERE (contenu.DomaineId=@DOMAINEID) AND (contenu.Id = @CONTENUID) GROUP BY contenu.Id, contenu.DtCreation, infos.DtCreation, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, cn.Id, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, SurPlan.EstSurUnPlan,  pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  cu.ContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId, ba.ModeleBarriqueId, pb.ContenantId, pb.ModeleBarriqueId, lb.ContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, cmb.ModeleBarriqueId, contenu.DomaineId, contenu.ContenantId{2}";

                // Both builders stay empty unless container details are requested, which leaves
                // the three placeholders empty.
                StringBuilder champsAjoutes = new StringBuilder();
                StringBuilder joinAuSelect = new StringBuilder();

                // The Details flag adds the container detail columns and the ModeleBarrique join
                // they need (on the barrel's model), for
                // ChargerContenantListeDetailDepuisDataReader.
                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.Details) == ContenantListeInfosAChargerEnum1270.Details)
                {
                    champsAjoutes.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                    joinAuSelect.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = contenu.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
                }

                // champsAjoutes is passed twice, once for the select list ({0}) and once for the
                // GROUP BY ({2}), because every selected non-aggregated column must also be
                // grouped.
                using (SqlCommand sqlCommand = connect.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, query, champsAjoutes, joinAuSelect, champsAjoutes)))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("CONTENUID", contenuId));
                        // @DATE limits which description row is current; @CONTENUID selects the
                        // single content.
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("DATE", dt));

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // Only the first row is read, and only when InfosPrincipales is
                            // requested; otherwise contenuListe stays null and the method returns
                            // null.
                            if (dataReader.Read() && (contenuListeInfosACharger & ContenuListeInfosAChargerEnum1270.InfosPrincipales) == ContenuListeInfosAChargerEnum1270.InfosPrincipales)
                            {
                                if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum1270.InfosPrincipales) == ContenuListeInfosAChargerEnum1270.InfosPrincipales)
                                {
                                    contenuListe = ChargerContenuListeDepuisDataReader(dataReader);
                                }

                                // StadeId is set only when a stage existed at dt.
                                if (brStadeContenu.Value != null && brStadeContenu.IsSuccess)
                                {
                                    contenuListe.StadeId = brStadeContenu.Value.StadeId;
                                }

                                // A content counts as having descendants when at least one arc
                                // names it as father.
                                contenuListe.AUneDescendance = DonnerNbFilsDepuisDataReader(dataReader) > 0;

                                // The container is always built from the row, even when it will
                                // not be attached, because its type is needed for the passage
                                // times below.
                                contenantListe = ChargerContenantListeDepuisDataReader(dataReader);

                                // Detail columns exist in the row only under the Details flag, the
                                // same flag that added them to the SELECT.
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.Details) == ContenantListeInfosAChargerEnum1270.Details)
                                {
                                    contenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(dataReader);
                                }

                                // The container type comes from which specialised table (cuve,
                                // barrique, pile, lot) matched in the LEFT JOINs.
                                contenantListe.TypeContenant = DonnerTypeContenantDepuisDataReader(dataReader);

                                // The container is attached to the content only when its
                                // InfosPrincipales flag is set.
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.InfosPrincipales) == ContenantListeInfosAChargerEnum1270.InfosPrincipales)
                                {
                                    contenuListe.ContenantListe = contenantListe;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            // A SQL error returns the content as far as it was mapped, possibly null.
            if (!br.IsSuccess)
            {
                return contenuListe;
            }

            if (contenuListe != null)
            {
                // Group membership needs a container Id; contents without one skip this lookup.
                if (contenuListe.ContenantId.HasValue)
                {
                    // GroupeContenantsId is set only when the call reports membership, br is still
                    // a success and a group object came back.
                    if (GroupeContenantsDAL1270.ContenantAppartientAUnGroupeEnDate(contenuListe.ContenantId.Value, dt, out GroupeContenants1270 groupeContenants, br)
                        && br.IsSuccess
                        && groupeContenants != null)
                    {
                        contenuListe.GroupeContenantsId = groupeContenants.Id;
                    }
                }

                if (!br.IsSuccess)
                {
                    return contenuListe;
                }

                // The gap total is stored before the movement total and passage times, which are
                // computed from the content afterwards.
                BusinessResult<decimal> brEcart = EcartDAL.DonnerQuantiteEcartTotaleParContenuId(contenuListe.Id);

                br.Merge(brEcart);
                if (!br.IsSuccess)
                {
                    return contenuListe;
                }
                contenuListe.QuantiteEcartTotale = brEcart.Value;

                // contenantListe is non-null only when a row was mapped. The stock-movement total
                // is stored before AjouterEtMettreAJourTempsPassage runs, so the current quantity
                // it computes includes that total.
                if (contenantListe != null)
                {
                    br.Merge(MettreAJourQuantiteMvtStockTotaleContenuADate(dt, contenuListe));

                    AjouterEtMettreAJourTempsPassage(dt, br, contenuListe, contenantListe);
                }
            }

            return contenuListe;
        }

        /// <summary>
        /// Charger les contenus pour l'entreprise passée en paramètre afin de constituer les contenus initiaux.
        /// </summary>
        /// <param name="contenantsJamaisRemplisUniquement">true if [contenants jamais remplis uniquement].</param>
        /// <param name="filtre">Le filtre.</param>
        /// <param name="contenuListeInfosACharger">Les informations du contenu à charger.</param>
        /// <param name="contenantListeInfosACharger">Les informations du contenant à charger.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <returns>La liste des contenus initiaux pour l'entreprise passée en paramètre à la date dt.</returns>
        public static List<ContenuListe1270> ChargerContenusInitiaux(bool contenantsJamaisRemplisUniquement, ContenuListeLookupFilter1270 filtre, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, BusinessResult br)
        {
            List<ContenuListe1270> listeContenusListe = new List<ContenuListe1270>();

            // Stages for every content at the filter date, keyed by content Id, are loaded once up
            // front instead of one query per row.
            BusinessResult<Dictionary<Guid, StadeContenu>> br1270 = StadeContenuDAL.ChargerStadesContenusADate(filtre.Date);

            br.Merge(br1270);
            // If stages cannot be loaded, an empty list is returned and no content query runs.
            if (!br.IsSuccess)
            {
                return listeContenusListe;
            }

            using (Connect connect = new Connect())
            {
                // The CTE counts every content ever created per container, without a date bound.
                // The main query keeps initial-type contents created by @DATE, with the same
                // latest-description INNER JOIN as ChargerContenuListe. Contenant is LEFT JOINed,
                // but the INNER JOIN on surPlan.Id = cn.Id drops rows without a container.
                // Placeholders: {0} select, {1} join, {2} extra WHERE, {3} GROUP BY. Rows are
                // ordered by container code.
                string queryContenusInitiaux = "WITH NbContenusParContenants(ContenantId, NbContenus) AS( SELECT ContenantId, COUNT(Id) FROM Cuverie.Contenu WHERE (contenu.DomaineId = @DOMAINEID) GROUP BY ContenantId) SELECT contenu.ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, contenu.Id AS ContenuId, contenu.DtCreation, infos.DtCreation AS DtModif, contenu.HeureCreation, contenu.QuantiteInitiale, cmb.ModeleBarriqueId AS ContenuModeleBarriqueId, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  COUNT(arc.FilsId) AS NbFils, cu.ContenantId AS CuveContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId AS BarriqueContenantId, ba.ModeleBarriqueId, pb.ContenantId AS PileBarriquesContenantId, pb.ModeleBarriqueId AS PileBarriquesModeleBarriqueId, lb.ContenantId AS LotBouteillesContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, SurPlan.EstSurUnPlan{0} FROM Cuverie.Contenu AS contenu LEFT JOIN Cuverie.ContenuModeleBarrique cmb on contenu.DomaineId = cmb.DomaineId AND contenu.Id = cmb.ContenuId LEFT JOIN Cuverie.Contenant AS cn ON (cn.DomaineId = contenu.DomaineId) AND (cn.Id = contenu.ContenantId) INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cn.DomaineId) AND (surPlan.Id = cn.Id) INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE  ) AS infos ON infos.DomaineId = contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = contenu.Id LEFT JOIN NbContenusParContenants AS nb ON (nb.ContenantId = contenu.ContenantId) LEFT JOIN Cuverie.Produit AS pr ON (pr.DomaineId = contenu.DomaineId) AND (pr.Id = infos.ProduitId) LEFT JOIN Cuverie.Arc AS arc ON (arc.DomaineId = contenu.DomaineId) AND (arc.PereId = contenu.Id) LEFT JOIN Cuverie.Cuve AS cu ON (cu.DomaineId = contenu.DomaineId) AND (cu.ContenantId = contenu.ContenantId) LEFT JOIN Cuverie.Barrique AS ba ON (ba.DomaineId = contenu.DomaineId) AND (ba.ContenantId = contenu.ContenantId) LEFT JOIN Cuverie.PileBarriques AS pb ON (pb.DomaineId = contenu.DomaineId) AND (pb.ContenantId = contenu.ContenantId) LEFT JOIN Cuverie.LotBouteilles AS lb ON (lb.DomaineId = contenu.DomaineId) AND (lb.ContenantId = contenu.ContenantId){1} WHERE (contenu.DomaineId = @DOMAINEID) AND (contenu.DtCreation <= @DATE) AND (contenu.TypeContenuId = @TYPECONTENUINITIAL){2} GROUP BY contenu.ContenantId, cn.Code, cn.Capacite, cn.SocieteId, cn.DepotId, cn.BatimentId, cn.Stockage, cn.Vinification, cn.DtReforme, cn.DtPremUti, contenu.Id, SurPlan.EstSurUnPlan,  contenu.DtCreation, infos.DtCreation, contenu.HeureCreation, contenu.QuantiteInitiale, infos.ProduitId, infos.MillesimeId, contenu.TypeContenuId, infos.Prix, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.UniteId, pr.CouleurId, pr.FamPdtId, pr.CuveeId, pr.TypeProduitId,  cu.ContenantId, cu.Hauteur, cu.TypeCuveId, ba.ContenantId, ba.ModeleBarriqueId, pb.ContenantId, pb.ModeleBarriqueId, lb.ContenantId, lb.CondiBtId, lb.LotId, lb.TypeLotBouteillesId, cmb.ModeleBarriqueId{3} ORDER BY cn.Code";

                StringBuilder champsAjoutes = new StringBuilder();
                StringBuilder joinAuSelect = new StringBuilder();
                StringBuilder whereAJouter = new StringBuilder();

                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.Details) == ContenantListeInfosAChargerEnum1270.Details)
                {
                    champsAjoutes.Append(", cn.EtatOrigineId, mb.FondBrule, cn.FournisseurId, cu.ModeleCuveId, ba.NbPassagesVins, mb.OrigineBoisId, mb.TypeBoisId, mb.TypeChauffeId, cu.TypeFroidId, mb.TypeGrainId, cn.Vinification, pb.NbBarriquesAuSol, pb.NbEtages, pb.ModelePileBarriquesId");
                    joinAuSelect.Append(" LEFT JOIN Cuverie.ModeleBarrique AS mb ON (mb.DomaineId = contenu.DomaineId) AND (ba.ModeleBarriqueId = mb.ProduitId)");
                }

                // NbContenus = 1 keeps containers whose only content ever is this initial one.
                // Example: a container whose initial content was later followed by a transfer has
                // two contents and is excluded.
                if (contenantsJamaisRemplisUniquement)
                {
                    whereAJouter.Append(" AND (nb.NbContenus = 1)");
                }

                // Four arguments fill the four placeholders; champsAjoutes is given for both {0}
                // and {3} so the extra columns are also grouped.
                using (SqlCommand sqlCommand = connect.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, queryContenusInitiaux, champsAjoutes, joinAuSelect, whereAJouter, champsAjoutes)))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", filtre.Date));
                        // Only contents whose TypeContenuId equals the initial-content constant
                        // are returned.
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@TYPECONTENUINITIAL", CuverieCst.TypeContenu.CONTENU_INITIAL));

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                ContenuListe1270 contenuListe = ChargerContenuListeDepuisDataReader(dataReader);

                                // StadeId is copied from the preloaded dictionary when it holds
                                // this content's Id; otherwise StadeId keeps its default.
                                foreach (Guid contenuguid in br1270.Value.Keys)
                                {
                                    if (br1270.Value.ContainsKey(contenuListe.Id))
                                    {
                                        contenuListe.StadeId = br1270.Value[contenuListe.Id].StadeId;
                                    }
                                }

                                // Sons are counted as in ChargerContenuListe, so AUneDescendance
                                // is true when at least one arc has this content as father.
                                contenuListe.AUneDescendance = DonnerNbFilsDepuisDataReader(dataReader) > 0;

                                ContenantListe1270 contenantListe = ChargerContenantListeDepuisDataReader(dataReader);

                                contenantListe.TypeContenant = DonnerTypeContenantDepuisDataReader(dataReader);

                                // The container is attached only when InfosPrincipales is
                                // requested for containers; Detail is added only when Details is
                                // also requested, since only then are those columns selected.
                                if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.InfosPrincipales) > 0)
                                {
                                    contenuListe.ContenantListe = contenantListe;

                                    if ((contenantListeInfosACharger & ContenantListeInfosAChargerEnum1270.Details) == ContenantListeInfosAChargerEnum1270.Details)
                                    {
                                        contenuListe.ContenantListe.Detail = ChargerContenantListeDetailDepuisDataReader(dataReader);
                                    }
                                }

                                // Without InfosPrincipales for contents, rows are read but nothing
                                // is added, and the list comes back empty.
                                if ((contenuListeInfosACharger & ContenuListeInfosAChargerEnum1270.InfosPrincipales) == ContenuListeInfosAChargerEnum1270.InfosPrincipales)
                                {
                                    listeContenusListe.Add(contenuListe);
                                }
                            }
                        }
                        return listeContenusListe;
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                        // After a SQL error, the contents read before it are returned and the
                        // error is recorded in br.
                        return listeContenusListe;
                    }
                }
            }
        }

        /// <summary>
        /// Donne les contenusIds en fonction du filtre.
        /// </summary>
        /// <param name="filtre">Le filtre avec les paramètres AND.</param>
        /// <param name="br">Le businessResult à completer pour historique.</param>
        /// <returns>Les contenusIds de tous les contenus qui respectent les critères du filtre.</returns>
        public static List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter1270 filtre, BusinessResult br)
        {
            // Returned empty when the query fails before any row is read.
            List<Guid> contenusIds = new List<Guid>();

            // whereCondition feeds the first SELECT ({0}), select feeds the UNION branch ({1}),
            // and whereFilter is appended to both.
            StringBuilder whereCondition = new StringBuilder();
            StringBuilder select = new StringBuilder();
            StringBuilder whereFilter = new StringBuilder();

            using (Connect connect = new Connect())
            {
                StringBuilder query = new StringBuilder();
                query.Append("SELECT cu.Id FROM Cuverie.Contenu AS cu");

                // The ranked description join is added only when a product or vintage filter is
                // present, because only those filters refer to infos.
                if (filtre.ProduitIds.Count > 0 || filtre.MillesimeIds.Count > 0)
                {
                    query.Append(" INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription");

                    // Window for the latest description: DtFin only gives descriptions up to
                    // DtFin; both dates give descriptions between DtDebut and DtFin inclusive;
                    // DtDebut only gives descriptions from DtDebut on.
                    if (filtre.DtFin.HasValue)
                    {
                        if (!filtre.DtDebut.HasValue)
                        {
                            query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN)"

                            + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                        }
                        else
                        {
                            //parcours entre les deux dates
                            query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN AND infosDescription.DtCreation >= @DTDEBUT)"

                            + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                        }
                    }
                    else
                    {
                        if (filtre.DtDebut.HasValue)
                        {
                            //parcours inventaire initial vers la date fin
                            query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation >= @DTDEBUT)"
                            + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                        }
                        else
                        {
                            // With no dates the latest description of all time is used, and it
                            // must also share the content's creation date (infos.DtCreation =
                            // cu.DtCreation).
                            query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID)"
                            + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id AND infos.DtCreation = cu.DtCreation ");
                        }
                    }
                }

                // The first branch is always bounded by domain; DtFin adds an upper bound on
                // content creation.
                query.Append(" WHERE cu.DomaineId = @DOMAINEID");

                if (filtre.DtFin.HasValue)
                {
                    query.Append(" AND cu.DtCreation <= @DTFIN");
                }

                if (filtre.DtDebut.HasValue)
                {
                    //pour les parcours entre 2 dates, on prend également les contenus initiaux saisis précédemment.
                    //On sélectionne les contenus dont leur dernière création est antérieure à l'intervalle et dont 
                    //la quantité initiale est supérieure à zéro.
                    string strQuery = " AND cu.DtCreation > @DTDEBUT {0} UNION SELECT cu.Id" +
                                                " FROM Cuverie.Contenu AS cu" +
                                                " INNER JOIN (SELECT cu.Id, cu.QuantiteInitiale, " +
                                                    "RANK() OVER(PARTITION BY cu.ContenantId ORDER BY DtCreation DESC, HeureCreation DESC, DtHeureSaisie DESC) AS rang" +
                                                    " FROM Cuverie.Contenu AS cu" +
                                                    " WHERE cu.DomaineId = @DOMAINEID AND cu.DtCreation <=@DTDEBUT) as rang" +
                                                " ON cu.Id = rang.Id";

                    // With DtDebut, the first branch keeps contents created strictly after
                    // DtDebut, then UNION adds, for each container, the content ranked 1 among
                    // those created on or before DtDebut, meaning the one it held at the start.
                    // Example: container K with contents dated 10 Dec, 20 Dec and 15 Jan, and
                    // DtDebut 1 Jan, yields 15 Jan from the first branch and 20 Dec from the
                    // second. UNION removes duplicate Ids.
                    query.Append(strQuery);

                    // The UNION branch needs its own description join, because the product and
                    // vintage filters in {1} refer to infos as well.
                    if (filtre.ProduitIds.Count > 0 || filtre.MillesimeIds.Count > 0)
                    {
                        query.Append(" INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription");

                        if (filtre.DtFin.HasValue)
                        {
                            if (!filtre.DtDebut.HasValue)
                            {
                                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN)"
                                + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                            }
                            else
                            {
                                //parcours interval entre les deux dates
                                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN AND infosDescription.DtCreation >= @DTDEBUT)"
                                + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                            }
                        }
                        else
                        {
                            if (filtre.DtDebut.HasValue)
                            {
                                //parcours inventaire pour date_debut vers la date fin
                                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation >= @DTDEBUT)"
                                + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id ");
                            }
                            else
                            {
                                query.Append(" WHERE infosDescription.DomaineId = @DOMAINEID)"
                                + "  AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 AND infos.ContenuId = cu.Id AND infos.DtCreation = cu.DtCreation ");
                            }
                        }
                    }

                    // rang.rang = 1 keeps only each container's latest content at DtDebut, then
                    // {1} receives the branch's conditions.
                    query.Append(" WHERE rang.rang = 1"
                    + "{1}");
                }
                else //date de début vide
                {
                    // Without DtDebut there is no UNION and a single placeholder takes all the
                    // conditions.
                    query.AppendLine(" {0}");
                }

                // When TypeRemplissageVide is set, both branches keep only contents whose initial
                // quantity is above zero, on cu in the first and on the ranked subquery in the
                // second.
                if (filtre.TypeRemplissageVide)
                {
                    whereCondition.Append(" AND cu.QuantiteInitiale > 0");
                    select.Append(" AND rang.QuantiteInitiale > 0");
                }

                if (filtre.ProduitIds.Count > 0)
                {
                    // Ids are written into the SQL as quoted literals joined by "', '". Example:
                    // two products a and b give " AND infos.ProduitId IN ('a', 'b')".
                    whereFilter.AppendFormat(" AND infos.ProduitId IN ('{0}')", string.Join("', '", filtre.ProduitIds.Select(id => id.ToString()).ToArray()));
                }

                if (filtre.MillesimeIds.Count > 0)
                {
                    whereFilter.AppendFormat(" AND infos.MillesimeId IN ('{0}')", string.Join("', '", filtre.MillesimeIds.Select(id => id.ToString()).ToArray()));
                }

                // The container filter uses the cu alias, which in the UNION branch is the outer
                // Contenu joined to the ranked subquery.
                if (filtre.ContenantIds.Count > 0)
                {
                    whereFilter.AppendFormat(" AND cu.ContenantId IN ('{0}')", string.Join("', '", filtre.ContenantIds.Select(id => id.ToString()).ToArray()));
                }

                //DtDebut.HasValue signifie qu'une date de début a été définie donc tenir compte des
                //contenus initiaux saisis précédemment
                string q = null;

                // The number of arguments matches the placeholders built above: two with DtDebut,
                // one without.
                if (filtre.DtDebut.HasValue)
                {
                    q = string.Format(CultureInfo.InvariantCulture, query.ToString(), whereCondition.ToString() + whereFilter.ToString(), select.ToString() + whereFilter.ToString());
                }
                else
                {
                    q = string.Format(CultureInfo.InvariantCulture, query.ToString(), whereCondition.ToString() + whereFilter.ToString());
                }

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(q))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        // @DTDEBUT and @DTFIN are added only when the filter has them, which is
                        // also exactly when the SQL text refers to them.
                        if (filtre.DtDebut.HasValue)
                        {
                            sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                        }

                        if (filtre.DtFin.HasValue)
                        {
                            sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));
                        }

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Ids are added in reader order; the SQL has no ORDER BY.
                                contenusIds.Add(DataReaderHelper.GetGuidValue(dataReader, "Id"));
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }
            return contenusIds;
        }

        /// <summary>
        /// Donne l'id de l'Entreprise/Etablissement dans lequel est présent un contenu à une date donnée (l'entreprise peut être modifiée dans le temps d'un contenu).
        /// </summary>
        /// <param name="contenuId">L'Id du contenu dont on cherche l'entreprise à une date donnée.</param>
        /// <returns>Un BusinessResult contenant l'id de l'Entreprise/Etablissement dans lequel est présent un contenu à une date donnée.</returns>
        public static BusinessResult<Guid> DonnerEntrepriseIdParContenuId(Guid contenuId)
        {

            // Value stays default(Guid) when the content is not found.
            BusinessResult<Guid> br = new BusinessResult<Guid>();

            using (Connect connect = new Connect())
            {
                // The domain filter applies to the container; the content is matched by Id only.
                string query = "SELECT SocieteId FROM Cuverie.Contenant AS ct INNER JOIN Cuverie.Contenu AS cu ON ct.Id = cu.ContenantId WHERE ct.DomaineId=@DOMAINEID AND cu.Id = @ContenuId";

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@ContenuId", contenuId));

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // If several rows came back, the last one read would win.
                            while (dataReader.Read())
                            {
                                Guid entrepriseId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                                br.Value = entrepriseId;
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Complètes the contenus listes.
        /// </summary>
        /// <param name="filtre">Le filtre.</param>
        /// <param name="listeContenus">La liste contenus.</param>
        /// <returns>Un businessResult contenant l'historique de l'opération.</returns>
        private static BusinessResult CompleterContenusListes(ContenuListeLookupFilter1270 filtre, IEnumerable<ContenuListe1270> listeContenus)
        {
            // Each content in turn gets its gap total, then its stock-movement total at the filter
            // date.
            BusinessResult br = new BusinessResult();

            foreach (ContenuListe1270 contenuListe in listeContenus)
            {
                BusinessResult<decimal> brEcart = EcartDAL.DonnerQuantiteEcartTotaleParContenuId(contenuListe.Id);

                br.Merge(brEcart);
                if (!br.IsSuccess)
                {
                    // The first failure stops the loop; contents already processed keep their
                    // updated values.
                    break;
                }
                contenuListe.QuantiteEcartTotale = brEcart.Value;

                br.Merge(MettreAJourQuantiteMvtStockTotaleContenuADate(filtre.Date, contenuListe));
                if (!br.IsSuccess)
                {
                    break;
                }
            }

            return br;
        }

        /// <summary>
        /// Mets à jour la quantité totale des mouvements de stock pour le contenu donné à la date donnée.
        /// </summary>
        /// <param name="dt">La date à laquelle on cherche la quantité.</param>
        /// <param name="contenuListe">Le contenu à compléter avec les informations de quantité.</param>
        private static BusinessResult MettreAJourQuantiteMvtStockTotaleContenuADate(DateTime dt, ContenuListe1270 contenuListe)
        {
            BusinessResult br = new BusinessResult();
            // Movements are summed from the content's creation date up to dt.
            BusinessResult<decimal> brMvts = StockContenantDAL1270.DonnerQuantiteMvtStockParContenuId(contenuListe.Id, contenuListe.DtCreation, dt);

            br.Merge(brMvts);
            // On failure QuantiteMvtStockTotale keeps its previous value.
            if (!br.IsSuccess)
            {
                return br;
            }

            contenuListe.QuantiteMvtStockTotale = brMvts.Value;

            return br;
        }

        /// <summary>
        /// Permet de rechercher tous les lots bouteilles d'un lot de mise.
        /// </summary>
        /// <param name="lotMiseId">L'id du lot de la mise en bouteille.</param>
        /// <returns>Un BusinessResult contenant la liste des contenantsIds des lots bouteilles d'un lot de mise.</returns>
        public static BusinessResult<List<Guid>> DonnerLotsBouteillesIdsParLotMiseId(Guid lotMiseId)
        {
            // Value starts empty, so an unknown lot yields an empty list.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            using (Connect connect = new Connect())
            {
                string query = "SELECT ContenantId FROM Cuverie.LotBouteilles WHERE (DomaineId=@DOMAINEID) AND (LotId=@LOTID)";

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@LOTID", lotMiseId));

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Rows are collected in reader order; the SQL has no ORDER BY.
                                br.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenantId"));
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Chargé les Id des contenus Lots bouteilles dont le contenu précédent n'est pas de type MiseBouteillage.
        /// </summary>
        /// <param name="lotsBouteillesIds">Les Id des contenants Lots bouteilles.</param>
        /// <returns>Un BusinessResult contenant les Id des contenus Lots bouteilles dont le contenu précédent n'est pas de type MiseBouteillage.</returns>
        public static Lanlavik.Data.BusinessResult<List<Guid>> DonnerPremiersContenusLotsBouteilles(List<Guid> lotsBouteillesIds)
        {
            // One result per input container at most, in the order of lotsBouteillesIds.
            Lanlavik.Data.BusinessResult<List<Guid>> br = new Lanlavik.Data.BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            using (Connect connect = new Connect())
            {
                // Ascending order with TOP 1 picks the oldest content of the container whose type
                // differs from MiseEnBouteille, using the same three-column tie-breaking.
                string query = "SELECT TOP 1 Id AS ContenuId FROM Cuverie.Contenu WHERE (DomaineId=@DOMAINEID) AND (ContenantId=@CONTENANTID) AND (TypeContenuId<>@TYPECONTENUID) ORDER BY DtCreation ASC, HeureCreation ASC, DtHeureSaisie ASC";

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        //Pour chaque contenu de Lot Bouteilles, on récupère son contenu précédent
                        connect.Open();
                        foreach (Guid lotBouttId in lotsBouteillesIds)
                        {
                            // The command is reused across containers, so parameters are added on
                            // each pass and cleared at the end of it.
                            sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", lotBouttId));
                            sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@TYPECONTENUID", EnumHelper.GetDataValue<TypeContenuEnum1270>(TypeContenuEnum1270.MiseEnBouteille)));

                            using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                            {
                                // A container with no matching content adds nothing, so the result
                                // can be shorter than the input.
                                if (dataReader.Read())
                                {
                                    br.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenuId"));
                                }
                            }

                            // Without this Clear, the next pass would add a second set of
                            // parameters with the same names.
                            sqlCommand.Parameters.Clear();
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // A SQL error ends the loop; Ids found before it stay in br.Value.
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Permet de retrouver les contenants en fonction de l'id du document GC (de type SortiePalox).
        /// </summary>
        /// <param name="documentId">L'id du document.</param>
        /// <param name="dtDocument">La date du document recherché.</param>
        /// <returns>Un businessResult contenant la liste des contenantsIds liés au document passé en paramètre.</returns>
        public static Lanlavik.Data.BusinessResult<List<Guid>> DonnerContenantsIdsParDocumentId(Guid documentId, out DateTime? dtDocument)
        {
            // Value starts empty and dtDocument null, so a document with no matching rows returns
            // both that way.
            Lanlavik.Data.BusinessResult<List<Guid>> br = new Lanlavik.Data.BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            dtDocument = null;

            #region Récupère les contenants des palox avec pour moyen de conditionnement un palox

            using (Connect connect = new Connect())
            {
                // One connection is opened up front and shared by both queries.
                connect.Open();
                // First query: containers linked to the document's stock-movement detail lines
                // through MvtStockDetailContenant.
                string query = "SELECT doc.Dt, msdc.ContenantId FROM GCGestCom.Document doc INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=doc.DomaineId) AND (ms.Id=doc.MvtStockId) INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=ms.DomaineId) AND (msdet.MvtStockId=ms.Id) INNER JOIN Cuverie.MvtStockDetailContenant msdc ON (msdc.DomaineId=msdet.DomaineId) AND (msdc.MvtStockDetailId=msdet.Id) WHERE (doc.DomaineId=@DOMAINEID) AND (doc.Id=@DOCUMENTID)";

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DOCUMENTID", documentId));

                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The document date is taken from the first row; every row repeats
                                // the same doc.Dt.
                                if (!dtDocument.HasValue)
                                {
                                    dtDocument = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
                                }
                                br.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenantId"));
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }

                // The second query is not run when the first one failed.
                if (!br.IsSuccess)
                {
                    return br;
                }
                #endregion Récupère les contenants des palox avec pour moyen de conditionnement un palox

                #region Récupère les contenants des lots bouteilles d'un document de type SortieBt

                // Second query: lot-bottle containers whose CondiBtId and LotId match a movement
                // detail line of the same document. Its Ids are appended after those of the first
                // query in the same list.
                query = "SELECT doc.Dt, lb.ContenantId FROM GCGestCom.Document doc INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=doc.DomaineId) AND (ms.Id=doc.MvtStockId) INNER JOIN GCGestCom.MvtStockDetail msdet ON (msdet.DomaineId=ms.DomaineId) AND (msdet.MvtStockId=ms.Id) INNER JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId=msdet.DomaineId) AND (lb.CondiBtId=msdet.CondiProduitId) AND (lb.LotId=msdet.LotId) WHERE (doc.DomaineId=@DOMAINEID) AND (doc.Id=@DOCUMENTID)";

                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DOCUMENTID", documentId));

                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The date is read here only when the first query returned no row.
                                if (!dtDocument.HasValue)
                                {
                                    dtDocument = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
                                }
                                br.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenantId"));
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
                #endregion Récupère les contenants des lots bouteilles d'un document de type SortieBt
            }

            return br;
        }

        /// <summary>
        /// Donners the contenus ids lots bouteilles par mise Bt Id.
        /// </summary>
        /// <param name="miseBtId">The mise Bt Id.</param>
        /// <param name="dtMiseBt">The dt mise Bt.</param>
        /// <returns>Un BusinessResult contenant les Id des contenus des lots bouteilles issus de la mise en bouteille.</returns>
        public static Lanlavik.Data.BusinessResult<List<Guid>> DonnerContenusIdsLotsBouteillesParMiseBtId(Guid miseBtId, out DateTime? dtMiseBt)
        {
            // Value starts empty and dtMiseBt null, so an unknown bottling run returns both that
            // way.
            Lanlavik.Data.BusinessResult<List<Guid>> br = new Lanlavik.Data.BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            dtMiseBt = null;

            using (Connect connect = new Connect())
            {
                //on remonte les contenus des lots bouteilles issus de la mise en bouteille
                string query = "SELECT miseGC.Dt, cu.Id as ContenuId FROM GCGestCom.MiseBt miseGC INNER JOIN Cuverie.MiseBt miseCV ON (miseCV.DomaineId=miseGC.DomaineId) AND (miseCV.MiseBtId=miseGC.Id) INNER JOIN Cuverie.Arc arc ON (arc.DomaineId=miseCV.DomaineId) AND (arc.MvtId=miseCV.MiseBtId) INNER JOIN Cuverie.Contenu cu ON (cu.DomaineId=arc.DomaineId) AND (cu.Id=arc.FilsId) INNER JOIN Cuverie.Contenant co ON (co.DomaineId=cu.DomaineId) AND (co.Id=cu.ContenantId) INNER JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId=co.DomaineId) AND (lb.ContenantId=co.Id) WHERE (miseGC.DomaineId=@DOMAINEID) AND (miseGC.Id=@MISEBTID)";

                // The chain goes from the GestCom bottling run to its Cuverie record, then to arcs
                // whose MvtId is that run, then to their son contents, and keeps only sons whose
                // container is a lot-bottle container.
                using (SqlCommand sqlCommand = connect.CreateSqlCommand(query))
                {
                    try
                    {
                        sqlCommand.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@MISEBTID", miseBtId));

                        connect.Open();
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The bottling date is taken from the first row; every row repeats
                                // the same miseGC.Dt.
                                if (!dtMiseBt.HasValue)
                                {
                                    dtMiseBt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
                                }
                                br.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenuId"));
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(InventaireDAL1270), sqlEx, br);
                    }
                }
            }

            return br;
        }

        #endregion Méthodes publiques et privées

        #region Méthodes internes ou internes protegées

        /// <summary>
        /// Charges the type of the contenant liste depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Le type contenant depuis le datareader.</returns>
        internal static ContenantListe1270 ChargerContenantListeDepuisDataReader(SqlDataReader dataReader)
        {
            // Requires the column names of the two wide queries above. SocieteId becomes
            // EntrepriseId and DepotId becomes LieuId; Capacite, DtPremUti, SocieteId, ContenantId
            // and EstSurUnPlan are read as non-nullable values.
            ContenantListe1270 contenantListe =
            new ContenantListe1270()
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

            // ModeleBarriqueId comes from the Barrique join; for a barrel stack that column is
            // empty, so the stack's own model is used instead.
            if (!contenantListe.ModeleBarriqueId.HasValue)
            {
                // Le ModeleBarriqueId peut être dans PileBarriques
                contenantListe.ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "PileBarriquesModeleBarriqueId");
            }

            return contenantListe;
        }

        /// <summary>
        /// Donnes the type contenant depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Le type de contenant depuis le data reader.</returns>
        internal static TypeContenantEnum1270 DonnerTypeContenantDepuisDataReader(SqlDataReader dataReader)
        {
            // Checks run in a fixed order: cuve, barrique, barrel stack, lot of bottles. The first
            // Id that is neither null nor empty decides, and a container matching none is Aucun.
            if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveContenantId")))
            {
                return TypeContenantEnum1270.Cuve;
            }
            else if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "BarriqueContenantId")))
            {
                return TypeContenantEnum1270.Barrique;
            }
            else if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "PileBarriquesContenantId")))
            {
                return TypeContenantEnum1270.PileBarriques;
            }
            else if (!GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotBouteillesContenantId")))
            {
                // A lot of bottles whose type is BTT_APRES_MISE maps to
                // LotBouteillesBttApresMicro; every other lot type maps to LotBouteilles.
                return EnumHelper.GetValueOfEnum<TypeLotBouteillesEnum1270>(DataReaderHelper.GetStringValue(dataReader, "TypeLotBouteillesId")).Equals(TypeLotBouteillesEnum1270.BTT_APRES_MISE)
                    ? TypeContenantEnum1270.LotBouteillesBttApresMicro
                    : TypeContenantEnum1270.LotBouteilles;
            }
            else
            {
                return TypeContenantEnum1270.Aucun;
            }
        }

        /// <summary>
        /// Charges the contenant liste detail depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Le detail du contenant depuis un data reader.</returns>
        internal static ContenantListeDetail1270 ChargerContenantListeDetailDepuisDataReader(SqlDataReader dataReader)
        {
            // Reads the Details columns, so it may only be used on rows from a query built with
            // the Details flag. NbBarriquesAuSol is stored as NbBarriquesSol, and
            // TypePileBarriques is parsed from the ModelePileBarriquesId string.
            return new ContenantListeDetail1270()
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
                TypePileBarriques = EnumHelper.GetValueOfEnum<TypePileBarriquesEnum1270>(DataReaderHelper.GetStringValue(dataReader, "ModelePileBarriquesId"))
            };
        }

        /// <summary>
        /// Charges the contenu liste data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Le contenu chargé depuis le data reader.</returns>
        internal static ContenuListe1270 ChargerContenuListeDepuisDataReader(SqlDataReader dataReader)
        {
            // DateModification comes from DtModif, which is the creation date of the latest
            // description used by the query. TypeContenu is parsed from the TypeContenuId string,
            // and the barrel model comes from the ContenuModeleBarrique join.
            return new ContenuListe1270()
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
                TypeContenu = EnumHelper.GetValueOfEnum<TypeContenuEnum1270>(DataReaderHelper.GetStringValue(dataReader, "TypeContenuId")),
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
        /// Donnes the quantite ecart depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>La quantité d'écart du contenu depuis le data reader.</returns>
        internal static decimal DonnerQuantiteEcartTotaleDepuisDataReader(SqlDataReader dataReader)
        {
            decimal? quantiteEcart = DataReaderHelper.GetNullableValue<decimal>(dataReader, "QuantiteEcartTotale");
            // A missing (NULL) gap quantity counts as zero.
            return quantiteEcart.HasValue ? quantiteEcart.Value : 0;
        }

        /// <summary>
        /// Donnes the nb fils depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Le Nombre de fils depuis le data reader.</returns>
        internal static int DonnerNbFilsDepuisDataReader(SqlDataReader dataReader)
        {
            int? nbFils = DataReaderHelper.GetNullableValue<int>(dataReader, "NbFils");
            // A NULL son count maps to zero, so AUneDescendance is false for it.
            return nbFils.HasValue ? nbFils.Value : 0;
        }

        #endregion Méthodes internes ou internes protegées
    }
}
