/*
 * Builds the data behind a content's information sheet by calling the inventory, traceability,
 * analysis, intervention, maintenance, stage, stock-movement and fiscal-entity services, and saves
 * edits to a content. ChargerDonneesFicheInfo is the main entry point. It reads a flag enum and
 * resolves the ascendant content ids once, only when a section needs them. It then fills the
 * requested sections in a fixed order, merging each service result into one BusinessResult and
 * returning the partly filled sheet at the first failure. The public single-content loaders
 * compute the ascendant ids themselves and reuse the same private list loaders. ModifierContenu
 * does all its writes inside one GCDataAccessSession, which it completes only when every step has
 * succeeded.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.Cuverie.FicheInfo
{
    /// <summary>
    /// Services liés à la fiche d'information d'un contenu.
    /// </summary>
    public class FicheInfoService : ServiceBase, IFicheInfoService
    {
        /// <summary>
        /// Récupère les données soumises au nez et à l'oeil.
        /// </summary>
        /// <param name="listeContenus">La liste des contenus.</param>
        /// <param name="dt">La date de déclaration.</param>
        /// <returns>La liste des contenus avec les données chargées.</returns>
        public Lanlavik.Data.BusinessResult<List<ContenuListeFicheInfo>> ChargerContenusListesFicheInfo(List<ContenuListe> listeContenus, DateTime dt)
        {
            // For each given content, loads it with its analyses and all stocks at date dt, then
            // records which movement type produced it from the most recent intervention one
            // traceability level up. br collects every merged result, so the first failure returns
            // the contents built so far plus the errors.
            var br = new Lanlavik.Data.BusinessResult<List<ContenuListeFicheInfo>>();
            br.Value = new List<ContenuListeFicheInfo>();

            // One inventory service instance is shared by every iteration of the loop.
            InventaireService invSrv = new InventaireService();
            Lanlavik.Requires.NotNull(listeContenus, "listeContenus");

            foreach (var contenuListe in listeContenus)
            {
                var contenu = new ContenuListeFicheInfo();
                BusinessResult br2;

                // The group id and the group's content ids are passed along with the content id,
                // so a content held in a group of containers is loaded together with that group.
                var content = invSrv.ChargerContenuListe(contenuListe.Id, contenuListe.GroupeContenantsId,
                    contenuListe.ContenusDuGroupe, dt, ContenuListeInfosAChargerEnum.Analyses, ContenantListeInfosAChargerEnum.TousStocks, out br2);

                br.Merge(br2);
                // IsSuccess is tested on the merged aggregate, so an error from either this call
                // or an earlier iteration ends the method.
                if (!br.IsSuccess)
                {
                    return br;
                }

                contenu.ContenuListe = content;

                TraçabiliteService service = new TraçabiliteService();
                // ProfondeurMax=1 limits the ascendance to the direct parents, and
                // ChargerEntretiens=false leaves maintenance out of the traceability load.
                var traca = service.ChargerAscendancePartielleAvecMouvements(new ParamChargementTraca { ContenuRacineId = contenuListe.Id, ChargerEntretiens=false, ProfondeurMax=1 });
                br.Merge(traca);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // The descending sort by Dt puts the latest intervention at index 0. For example,
                // interventions on day 1 and day 5 give the TypeMvtId of the day-5 one. With no
                // intervention, the property keeps its default value.
                var interventions = traca.Value.Interventions.OrderByDescending(intervention => intervention.Dt).ToList();
                if (interventions.Count > 0)
                {
                    contenu.TypeMvtIdAyantGenereContenuListe = interventions[0].TypeMvtId;
                }

                br.Value.Add(contenu);
            }
            return br;
        }

        /// <summary>
        /// Retourne la liste des contenus Ids ascendant en fonction des éléments à charger.
        /// </summary>
        /// <param name="donneesACharger">Données à charger.</param>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <returns>Liste des contenus.</returns>
        private Lanlavik.Data.BusinessResult <List<Guid>> ChargerContenusAscendants(FicheInfoDonneesAChargerEnum donneesACharger, Guid contenuId)
        {
            var br = new Lanlavik.Data.BusinessResult <List<Guid>>();
            // Each test masks one bit of the flags enum. Only the operation, fermentation, stage
            // and tasting sections work on the ascendance, so the traceability lookup is skipped
            // otherwise and the result's Value is left unassigned. The downstream list loaders
            // treat a null or empty list as "nothing to load".
            if ((donneesACharger & FicheInfoDonneesAChargerEnum.Operation) == FicheInfoDonneesAChargerEnum.Operation || 
                (donneesACharger & FicheInfoDonneesAChargerEnum.Fermentation) == FicheInfoDonneesAChargerEnum.Fermentation ||
                (donneesACharger & FicheInfoDonneesAChargerEnum.StadeContenu) == FicheInfoDonneesAChargerEnum.StadeContenu || 
                (donneesACharger & FicheInfoDonneesAChargerEnum.Degustation) == FicheInfoDonneesAChargerEnum.Degustation)
            {
                br = DonnerListeContenuIdsAscendants(contenuId);
            }
            return br;
        }

        /// <summary>
        /// Charge les données d'un contenu.
        /// </summary>
        /// <param name="donneesACharger">Enumération indiquant les données à charger.</param>
        /// <param name="contenuId">Identifiant du contenu concerné par le rafraichissement des données.</param>
        /// <param name="enDate">Correspond à la date du jour où l'on veut les informations. Si nulle alors date du jour.</param>
        /// <param name="nbrEnregistrementsMax">Nbr max d'enregistrements pour la liste des opérations.</param>
        /// <param name="br">Objet de sortie.</param>
        /// <returns>La fiche info.</returns>
        public FicheInfoDonnees ChargerDonneesFicheInfo(FicheInfoDonneesAChargerEnum donneesACharger, Guid contenuId, DateTime? enDate, int? nbrEnregistrementsMax, out Lanlavik.Data.BusinessResult br)
        {
            // The sheet is returned even on failure, with only the sections loaded before the
            // error, so callers must check br before using it.
            br = new Lanlavik.Data.BusinessResult();
            var fiche = new FicheInfoDonnees();

            // Computed once and shared by the fermentation, operation, stage and tasting sections.
            // Its own BusinessResult is read only through its Value here.
            var resultContenu = ChargerContenusAscendants(donneesACharger, contenuId);
            
            //Analyses sur le contenu depart 
            if ((donneesACharger & FicheInfoDonneesAChargerEnum.Analyse) == FicheInfoDonneesAChargerEnum.Analyse)
            {
                BusinessResult innerBr;
                // Analyses cover only the starting content, not its ascendants.
                var resultat = ChargerDonneesListeAnalyses(contenuId, enDate, out innerBr);
                br.Merge(innerBr);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                fiche.RegroupementMesureHistoriquesAnalyses = resultat;
            }

            if ((donneesACharger & FicheInfoDonneesAChargerEnum.Fermentation) == FicheInfoDonneesAChargerEnum.Fermentation)
            {
                BusinessResult innerBr;
                // Fermentations span the whole ascendance, but each returned group is re-tagged
                // with contenuId so the sheet shows them under the starting content.
                IEnumerable<RegroupementMesureHistoriques> resultat = ChargerListeFermentationsParContenuIds(resultContenu.Value, enDate, contenuId, out innerBr);
                br.Merge(innerBr);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                fiche.RegroupementsMesuresHistoriquesFermentations.AddRange(resultat);
            }

            if ((donneesACharger & FicheInfoDonneesAChargerEnum.DonneesGraphiques) == FicheInfoDonneesAChargerEnum.DonneesGraphiques)
            {
                // Chart data come from the complete traceability ascendance of the starting
                // content, independent of the ascendant-id list.
                var resultat = ChargerDonneesGraphiques(contenuId);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                fiche.ListeTracabilite.AddRange(resultat.Value);
            }

            if ((donneesACharger & FicheInfoDonneesAChargerEnum.Operation) == FicheInfoDonneesAChargerEnum.Operation)
            {
                BusinessResult innerBr;
                // When nbrEnregistrementsMax is set and exceeded, only the most recent operations
                // are kept.
                var resultat = ChargerListeOperationsParContenuIds(resultContenu.Value, enDate, nbrEnregistrementsMax, out innerBr);
                br.Merge(innerBr);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                if (resultat.Count > 0)
                {
                    fiche.ListeOperations.AddRange(resultat);
                }
            }

            if ((donneesACharger & FicheInfoDonneesAChargerEnum.Entretien) == FicheInfoDonneesAChargerEnum.Entretien)
            {
                // Maintenance records are loaded for the starting content only, up to the end of
                // the enDate day.
                var resultat = ChargerDonneesListeEntretiens(contenuId, enDate);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                if (!resultat.Value.IsNullOrEmpty())
                {
                    fiche.ListeEntretiens.AddRange(resultat.Value);
                }
            }

            if ((donneesACharger & FicheInfoDonneesAChargerEnum.StadeContenu) == FicheInfoDonneesAChargerEnum.StadeContenu)
            {
                Lanlavik.Data.BusinessResult<List<StadeContenuMvt>> resultat;
                // When no ascendant ids were found, the stage history falls back to the starting
                // content alone, so this section never queries with an empty list.
                if (resultContenu.Value != null && resultContenu.Value.Count > 0)
                {
                    resultat = ChargerListeStadeContenusParContenuIds(resultContenu.Value, enDate);
                }
                else
                {
                    var liste = new List<Guid>();
                    liste.Add(contenuId);
                    resultat = ChargerListeStadeContenusParContenuIds(liste, enDate);
                }
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return fiche;
                }

                if (!resultat.Value.IsNullOrEmpty())
                {
                    fiche.ListeStadeContenu.AddRange(resultat.Value);
                }
            }
            // Stock movements and passage times both need the content as it stands at the
            // requested date. A null enDate loads it at DateTime.MaxValue, meaning with no upper
            // date limit.
            if (((donneesACharger & FicheInfoDonneesAChargerEnum.MvtStockGC) == FicheInfoDonneesAChargerEnum.MvtStockGC) ||
                ((donneesACharger & FicheInfoDonneesAChargerEnum.TempsPassage) == FicheInfoDonneesAChargerEnum.TempsPassage))
            {
                InventaireService inventaireSrv = new InventaireService();
                BusinessResult innerBr;
                ContenuListe contenu = inventaireSrv.ChargerContenuListe(contenuId, null, null, (enDate.HasValue ? enDate.Value : DateTime.MaxValue), ContenuListeInfosAChargerEnum.Analyses,
                    ContenantListeInfosAChargerEnum.TousStocks, out innerBr);
                br.Merge(innerBr);

                // A content that cannot be found ends the load without adding any error to br.
                if (!br.IsSuccess || contenu == null)
                {
                    return fiche;
                }
                if ((donneesACharger & FicheInfoDonneesAChargerEnum.MvtStockGC) == FicheInfoDonneesAChargerEnum.MvtStockGC) 
                {
                    // The movement window runs from the content's creation date to enDate. When
                    // enDate is null it ends today instead of at DateTime.MaxValue.
                    var resultat = ChargerDonneesListeMvtsStocksGCParContenuId(contenuId, contenu.DtCreation, (enDate.HasValue ? enDate.Value : DateTime.Today));
                    br.Merge(resultat);
                    if (!br.IsSuccess)
                    {
                        return fiche;
                    }

                    if (!resultat.Value.IsNullOrEmpty())
                    {
                        fiche.ListeMvtsStocksGC.AddRange(resultat.Value);
                    }
                }

                // This test sits inside the MvtStockGC/TempsPassage block, so the last tasting is
                // loaded only when one of those two flags is also requested. It searches the
                // shared ascendant ids, and an empty or null list yields an empty result.
                if ((donneesACharger & FicheInfoDonneesAChargerEnum.Degustation) == FicheInfoDonneesAChargerEnum.Degustation)
                {
                    var resultat = ChargerDerniereDegustationParContenuIds(resultContenu.Value, enDate);
                    if (!resultat.IsSuccess)
                    {
                        return fiche;
                    }

                    fiche.DerniereDegustation = resultat.Value;
                }

                if ((donneesACharger & FicheInfoDonneesAChargerEnum.TempsPassage) == FicheInfoDonneesAChargerEnum.TempsPassage)
                {
                    // Passage times come straight from the content loaded above, with no extra
                    // service call.
                    fiche.ListeTempsPassage.AddRange(contenu.TempsPassages);
                }
            }

            return fiche;
        }

        /// <summary>
        /// Retourne la liste des analyses et graphiques qui correspondent au contenu donné avec toute son ascendance.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <returns>Liste qui contient les analyses et les graphiques.</returns>
        public BusinessResult<List<Traça>> ChargerDonneesGraphiques(Guid contenuId)
        {
            // The id list holds only contenuId, so the loop runs once and the returned list holds
            // at most one Traça.
            List<Guid> guidList = new List<Guid>();
            guidList.Add(contenuId);
            TraçabiliteService traceSrv = new Traçabilite.TraçabiliteService();
            var br = new BusinessResult<List<Traça>>();
            br.Value = new List<Traça>();

            BusinessResult<Traça> resultat = null;
            foreach (var cont in guidList)
            {
                // Each merge is checked at once, so a failed ascendance load returns without
                // adding a partial entry.
                resultat = traceSrv.ChargerAscendanceComplete(cont);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.Add(resultat.Value);
            }

            return br;
        }

        /// <summary>
        /// Retourne une liste d'entretiens correspondant aux données passées en paramètre.
        /// </summary>
        /// <param name="contenuId">Identifiant contenu.</param>
        /// <param name="enDate">Date de fin.</param>
        /// <returns>résultat métier contenant la liste.</returns>
        public BusinessResult<List<Entretiens.Entretien>> ChargerDonneesListeEntretiens(Guid contenuId, DateTime? enDate)
        {
            // Builds a maintenance filter for the single given content, with an optional end date.
            var entretienServ = new EntretienService();
            var contenuIds = new List<Guid>();
            contenuIds.Add(contenuId);

            var filtre = new EntretienFiltre();
            filtre.DateFin = enDate;
            if (filtre.DateFin.HasValue)
            {
                // Moves the end date to the last second of its day. For example, an enDate at
                // midnight becomes 23:59:59 the same day, so maintenance recorded later that day
                // is still included.
                filtre.DateFin = filtre.DateFin.Value.AddDays(1).AddSeconds(-1);
            }
            filtre.ContenusId.AddRange(contenuIds);

            return entretienServ.ChargerListeEntretien(filtre);
        }

        /// <summary>
        /// Retourne une liste d'analyses sur un contenu donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="enDate">Date maximale d'analyses.</param>
        /// <param name="br">Objet retour</param>
        /// <returns>liste d'analyses.</returns>
        public RegroupementMesureHistoriques ChargerDonneesListeAnalyses(Guid contenuId, DateTime? enDate, out BusinessResult br)
        {
            // ContenuId is set before any service call, so even an early return carries the
            // starting content's id.
            var result = new RegroupementMesureHistoriques()
            {
                ContenuId = contenuId,
            };
            AnalyseService analyseServ = new AnalyseService();
            var guidList = new List<Guid>();
            guidList.Add(contenuId);

            var filtre = new RegroupementMesureHistoriquesLookupFilter()
                         {
                             MesuresAnalyse = true,
                             DtFin = enDate
                         };
            // Loads the latest analysis measures for this one content, up to enDate when it is
            // given. Only one id is passed, so FirstOrDefault takes that content's group, or null
            // when none exists. This call assigns the out parameter br.
            RegroupementMesureHistoriques resultAnalyses = analyseServ.DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(guidList, filtre, true, out br).FirstOrDefault();

            Requires.NotNull(br, "br");
            if (!br.IsSuccess)
            {
                return result;
            }

            DateTime date;
            // Without enDate, the reference date comes from
            // DonnerDateCreationDescendancePourUnContenu, or today when that returns no date.
            if (!enDate.HasValue)
            {
                ContenuService contSrv = new ContenuService();
                BusinessResult innerBr;
                var dateResulte = contSrv.DonnerDateCreationDescendancePourUnContenu(contenuId, out innerBr);
                if (!br.IsSuccess)
                {
                    return result;
                }
                date = dateResulte.HasValue ? dateResulte.Value : DateTime.Today.Date;
            }
            else
            {
                date = enDate.Value;
            }
            // result.Dt keeps the date actually used for the calculated measures.
            result.Dt = date;

            BusinessResult br2;
            // Calculated measures are computed at the reference date and filtered by the sheet's
            // minimum-percentage constant. Their errors are merged into the same br as the
            // analyses.
            RegroupementMesureHistoriques resultFermentations = analyseServ.DonnerRegroupementsMesureHistoriquesMesuresCalculeesParContenuIds(guidList, date, 
                CuverieCst.AnalyseDegustationFermentation.FicheInfoPourcentageMinimumMesureCalculeeAnalyse, null, true, false, false, out br2).FirstOrDefault();
            br.Merge(br2);
            if (!br.IsSuccess)
            {
                return result;
            }

            // Measured analyses are added first and calculated measures after them. A null or
            // empty group contributes nothing.
            if (resultAnalyses != null && resultAnalyses.MesureHistoriques.Count > 0)
            {
                result.MesureHistoriques.AddRange(resultAnalyses.MesureHistoriques);
            }
            if (resultFermentations != null && resultFermentations.MesureHistoriques.Count > 0)
            {
                result.MesureHistoriques.AddRange(resultFermentations.MesureHistoriques);
            }
            return result;
        }

        /// <summary>
        /// Retourne une liste de fermentations sur un contenu donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="enDate">Date maximale des analyses.</param>
        /// <param name="br">Objet de sortie.</param>
        /// <returns>liste de fermentations.</returns>
        public List<RegroupementMesureHistoriques> ChargerDonneesListeFermentations(Guid contenuId, DateTime? enDate, out BusinessResult br)
        {
            // Starts from an empty list, so a failed ascendance lookup returns no fermentations
            // and leaves the errors in br.
            List<RegroupementMesureHistoriques> resultats = new List<RegroupementMesureHistoriques>();
            br = new Lanlavik.Data.BusinessResult();

            var resultContenu = DonnerListeContenuIdsAscendants(contenuId);
            br.Merge(resultContenu);

            if (br.IsSuccess)
            {
                BusinessResult innerBr;
                // The starting content id is passed so every fermentation group is re-tagged with
                // it.
                resultats = ChargerListeFermentationsParContenuIds(resultContenu.Value, enDate, contenuId, out innerBr);
                br.Merge(innerBr);
            }
            return resultats;
        }

        /// <summary>
        /// Retourne la dernière dégustation d'un contenu.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="enDate">Date maximale des dégustations.</param>
        /// <returns>la dégustation.</returns>
        public Lanlavik.Data.BusinessResult<Degustation> ChargerDonneesDerniereDegustation(Guid contenuId, DateTime? enDate)
        {
            // Value is assigned only when both the ascendance lookup and the tasting load succeed.
            // Otherwise the result carries only the merged errors.
            Lanlavik.Data.BusinessResult<Degustation> resultat = new Lanlavik.Data.BusinessResult<Degustation>();
            var contenuAsc = DonnerListeContenuIdsAscendants(contenuId);
            resultat.Merge(contenuAsc);

            if (resultat.IsSuccess)
            {
                // Searches the whole ascendance, not just contenuId, for the most recent tasting.
                Lanlavik.Data.BusinessResult<Degustation> degustation = ChargerDerniereDegustationParContenuIds(contenuAsc.Value, enDate);
                resultat.Merge(degustation);
                if (degustation.IsSuccess)
                {
                    resultat.Value = degustation.Value;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Retourne une liste d'opérations sur un contenu donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="enDate">Date maximale des opérations.</param>
        /// <param name="nbrEnregistrementsMax">Nbr max d'enregistrements pour la liste des opérations.</param>
        /// <param name="br">Paramètre de sortie de résultat métier.</param>
        /// <returns>liste d'opérations.</returns>
        public List<Operation> ChargerDonneesListeOperations(Guid contenuId, DateTime? enDate, int? nbrEnregistrementsMax, out BusinessResult br)
        {
            // Returns an empty list when the ascendance lookup fails. The errors are in br.
            List<Operation> resultats = new List<Operation>();
            br = new Lanlavik.Data.BusinessResult();

            var resultContenu = DonnerListeContenuIdsAscendants(contenuId);
            br.Merge(resultContenu);

            if (br.IsSuccess)
            {
                BusinessResult innerBr;
                resultats = ChargerListeOperationsParContenuIds(resultContenu.Value, enDate, nbrEnregistrementsMax, out innerBr);
                br.Merge(innerBr);
            }
            return resultats;
        }

        /// <summary>
        /// Retourne une liste de stade d'un contenu donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="enDate">Date maximale des stades.</param>
        /// <returns>liste de stades.</returns>
        public Lanlavik.Data.BusinessResult<List<StadeContenuMvt>> ChargerDonneesListeStadeContenuMvts(Guid contenuId, DateTime? enDate)
        {
            // Value is initialised here, so callers get a list even on failure.
            var result = new Lanlavik.Data.BusinessResult<List<StadeContenuMvt>>();
            result.Value = new List<StadeContenuMvt>();
            var resultContenu = DonnerListeContenuIdsAscendants(contenuId);
            result.Merge(resultContenu);
            if (result.IsSuccess)
            {
                // Unlike the stage section of ChargerDonneesFicheInfo, this has no fallback to
                // contenuId when the ascendance is empty, so the result is then an empty list.
                var resultat = ChargerListeStadeContenusParContenuIds(resultContenu.Value, enDate);
                result.Merge(resultat);
                // AddRange is safe even after a failed merge because
                // ChargerListeStadeContenusParContenuIds always assigns a non-null list to Value.
                result.Value.AddRange(resultat.Value);
            }
            return result;
        }

        /// <summary>
        /// Charge les mouvements de stock d'un contenu.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu concerné par le rafraichissement des données.</param>
        /// <param name="dtMin">Date de début de la récupération des mouvements.</param>
        /// <param name="dtMax">Date de fin de la récupération des mouvements.</param>
        /// <returns>Résultat métier.</returns>
        public Lanlavik.Data.BusinessResult<List<MvtStockGC>> ChargerDonneesListeMvtsStocksGCParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax)
        {
            var mvtStockGCSrv = new MvtStockGCService();
            // Delegates directly to the stock-movement service over the given date range.
            return mvtStockGCSrv.ChargerMvtsStocksGCParContenuId(contenuId, dtMin, dtMax);
        }

        /// <summary>
        /// Retourne la liste des contenus parents possédant l'ensemble des mêmes contenus qui correspondent au contenuId donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <returns>BusinessResult de liste d'Ids.</returns>
        private Lanlavik.Data.BusinessResult<List<Guid>> DonnerListeContenuIdsAscendants(Guid contenuId)
        {
            // Value starts as an empty list, so a failure at any step returns an empty id list
            // together with the errors.
            Lanlavik.Data.BusinessResult<List<Guid>> resultat = new Lanlavik.Data.BusinessResult<List<Guid>>();
            resultat.Value = new List<Guid>();

            ParamGeneralService param = new ParamGeneralService();
            BusinessResult br;
            // The significance threshold is stored in the general parameters, and it must load
            // before the traceability lookup.
            var parametreGeneral = param.ChargerParamGeneral(out br);
            resultat.Merge(br);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // The parameter is a percentage and the traceability call takes a fraction. For
            // example, 80 becomes 0.8.
            decimal pourcentage = parametreGeneral.PourcentageSignificatif;
            TraçabiliteService traceSrv = new TraçabiliteService();
            BusinessResult innerBr;
            var listeContenu = traceSrv.DonnerContenusAscendantsHomogene(contenuId, pourcentage / 100, true, out innerBr);

            resultat.Merge(innerBr);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            // Only the ids of the returned contents are kept, in the order the traceability
            // service returned them.
            foreach (var cont in listeContenu)
            {
                resultat.Value.Add(cont.Id);
            }

            return resultat;
        }

        /// <summary>
        /// Retourne une liste de regroupement de fermentations sur une liste de contenus.
        /// </summary>
        /// <param name="listeContenuIds">Liste d'Ids des contenus.</param>
        /// <param name="enDate">Date du chargement des données.</param>
        /// <param name="contenuListeIdDepart">Contenu point de départ.</param>
        /// <param name="br">Retour du résultat métier.</param>
        /// <returns>La liste des données correspondant à la demande.</returns>
        private List<RegroupementMesureHistoriques> ChargerListeFermentationsParContenuIds(List<Guid> listeContenuIds, DateTime? enDate, Guid contenuListeIdDepart, out BusinessResult br)
        {
            List<RegroupementMesureHistoriques> result;
            // A null or empty id list skips the analysis service and returns an empty list with a
            // fresh BusinessResult.
            if (!listeContenuIds.IsNullOrEmpty())
            {
                var analyseSrv = new AnalyseService();
                RegroupementMesureHistoriquesLookupFilter filtre = null;
                // A filter is built only when enDate is given. Otherwise null is passed and the
                // analysis service applies its own default.
                if (enDate.HasValue)
                {
                    filtre = new RegroupementMesureHistoriquesLookupFilter()
                             {
                                 MesuresFermentation = true,
                                 DtFin = enDate
                             };
                }
                result = analyseSrv.DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(listeContenuIds, filtre, false, out br);
                // Every group is re-tagged with the starting content id, replacing the ascendant
                // id it was loaded under.
                foreach (var resu in result)
                {
                    resu.ContenuId = contenuListeIdDepart;
                }
            }
            else
            {
                result = new List<RegroupementMesureHistoriques>();
                br = new Lanlavik.Data.BusinessResult();
            }
            return result;
        }

        /// <summary>
        /// Retourne la dernière dégustation parmi une liste de contenus Ids.
        /// </summary>
        /// <param name="listeContenuIds">Liste des identifiants des contenus.</param>
        /// <param name="enDate">Date maximale des dégustations.</param>
        /// <returns>Une dégustation.</returns>
        private Lanlavik.Data.BusinessResult<Degustation> ChargerDerniereDegustationParContenuIds(List<Guid> listeContenuIds, DateTime? enDate)
        {
            Lanlavik.Data.BusinessResult<Degustation> result;
            // With no ids, a fresh result with no tasting assigned is returned instead of calling
            // the service.
            if (!listeContenuIds.IsNullOrEmpty())
            {
                var analyseSrv = new AnalyseService();
                result = analyseSrv.ChargerDerniereDegustationParContenuIds(listeContenuIds, enDate);
            }
            else
            {
                result = new Lanlavik.Data.BusinessResult<Degustation>();
            }
            return result;
        }

        /// <summary>
        /// Retourne une liste d'opérations sur une liste de contenus.
        /// </summary>
        /// <param name="listeContenuIds">Liste des identifiants des contenus.</param>
        /// <param name="enDate">Date maximale des opérations.</param>
        /// <param name="nbrEnregistrementsMax">Nbr max d'enregistrements pour la liste des opérations.</param>
        /// <param name="br">Paramètre de sortie de résultat métier.</param>
        /// <returns>Une liste d'opération.</returns>
        private List<Operation> ChargerListeOperationsParContenuIds(List<Guid> listeContenuIds, DateTime? enDate, int? nbrEnregistrementsMax, out BusinessResult br)
        {
            // Operations are loaded only for a non-empty id list. Otherwise the method falls
            // through to the empty-result path at the end.
            if (!listeContenuIds.IsNullOrEmpty())
            {
                var interSrv = new InterventionService();
                List<ContenuListe> contenus;
                OperationLookupFilter filtre = null;
                // The end date becomes the filter's DtFin. With no enDate, a null filter is
                // passed.
                if (enDate.HasValue)
                {
                    filtre = new OperationLookupFilter()
                             {
                                 DtFin = enDate
                             };
                }
                List<Operation> resultat = interSrv.ChargerOperationsParContenusIds(listeContenuIds, filtre, InterventionInfosAChargerEnum.AdditifComp, out contenus, out br);
                if (!br.IsSuccess)
                {
                    // On failure, an empty list is returned instead of a partial one. The errors
                    // remain in br.
                    return new List<Operation>();
                }
                // Truncation happens only when the limit is set and the list is longer than it.
                // For example, 50 operations with a limit of 20 give the 20 with the latest Dt,
                // newest first. Shorter lists keep the service's order.
                if(nbrEnregistrementsMax.HasValue && !resultat.IsNullOrEmpty() && resultat.Count > nbrEnregistrementsMax.Value)
                {
                    return resultat.OrderByDescending(op => op.Dt).Take(nbrEnregistrementsMax.Value).ToList();
                }
                return resultat;
            }
            // Reached only for a null or empty id list, so br is set to a fresh result here.
            br = new Lanlavik.Data.BusinessResult();
            return new List<Operation>();
        }

        /// <summary>
        /// Retourne la liste des stade d'un contenu de la liste des contenus.
        /// </summary>
        /// <param name="listeContenuIds">Liste des identifiants des contenus.</param>
        /// <param name="enDate">Date maximale des stades.</param>
        /// <returns>Résultat métier de liste de StadeContenuMvt.</returns>
        private Lanlavik.Data.BusinessResult<List<StadeContenuMvt>> ChargerListeStadeContenusParContenuIds(List<Guid> listeContenuIds, DateTime? enDate)
        {
            // Value starts empty, so an empty id list or a failure on the first content still
            // returns a list.
            var result = new Lanlavik.Data.BusinessResult<List<StadeContenuMvt>>();
            result.Value = new List<StadeContenuMvt>();
            if (!listeContenuIds.IsNullOrEmpty())
            {
                var stadeSrv = new StadeContenuService();
                // Stage histories are loaded one content at a time and joined in id order. The
                // first failure returns what was collected so far.
                foreach (Guid contenuId in listeContenuIds)
                {
                    var resultat = stadeSrv.ChargerHistoriqueListeStadeContenuMvt(contenuId, enDate);
                    result.Merge(resultat);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                    // A null history for one content is skipped, so the other contents' stages are
                    // still added.
                    if (resultat.Value != null)
                    {
                        result.Value.AddRange(resultat.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Modifier un contenu.
        /// </summary>
        /// <param name="contenu">Contenu modifié.</param>
        /// <param name="dt">Date de déclaration.</param>
        /// <returns>Résultat des opérations.</returns>
        public Lanlavik.Data.BusinessResult ModifierContenu(ContenuListe contenu, DateTime dt)
        {
            // contenuCuverie is reassigned in the non-group branch, and its ProduitId is read
            // later to complete the accounting data.
            Lanlavik.Requires.NotNull(contenu, "contenu");

            Lanlavik.Data.BusinessResult br = new Lanlavik.Data.BusinessResult();
            var contenuCuverie = new Lanlavik.GC.Cuverie.Traçabilite.Contenu();
            var cuverieSrv = new Traçabilite.ContenuService();
            Interventions.FournisseurCuverieMvtComptaMat fournisseurCuverie = new Interventions.FournisseurCuverieMvtComptaMat();
            // All writes share this session. It is completed only when br is still successful
            // after the last step, so any merged error leaves it uncompleted.
            using (var session = new Lanlavik.GC.Common.GCDataAccessSession(br, typeof(FicheInfoService)))
            {
                var possedeEntFisc = PossedeEntrFiscEspagne();
                br.Merge(possedeEntFisc);
                // The accounting steps run only when the Spanish fiscal-entity check succeeded and
                // returned true. A failed check is also merged into br, which stops the content
                // update itself.
                bool entrFiscEspagne = possedeEntFisc.IsSuccess && possedeEntFisc.Value;
                if (br.IsSuccess && entrFiscEspagne)
                {
                    // The provider is filled before the content is updated. For a group container
                    // it covers every content of the group, and otherwise only the content itself,
                    // for its company at date dt.
                    br.Merge(Cuverie.CuverieDataProviderService.AlimenterFournisseurDonnees(fournisseurCuverie,
                        Lanlavik.GC.Cuverie.Parametres.TypeContenantRules.EstUnGroupe(contenu.ContenantListe.TypeContenant) ?
                        contenu.ContenusDuGroupe : new List<Guid>() { contenu.Id },
                        null, contenu.ContenantListe.EntrepriseId, dt, null, false));
                }

                if (br.IsSuccess)
                {
                    // A group container gets only the selected fields copied into a bare Contenu
                    // and applied to every content of the group, with DateModification set to dt.
                    if (Lanlavik.GC.Cuverie.Parametres.TypeContenantRules.EstUnGroupe(contenu.ContenantListe.TypeContenant))
                    {
                        contenuCuverie.Id = contenu.Id;
                        contenuCuverie.DateModification = dt;
                        contenuCuverie.MillesimeId = contenu.MillesimeId;
                        contenuCuverie.Prix = contenu.Prix;
                        contenuCuverie.ProduitId = contenu.ProduitId;
                        contenuCuverie.StadeId = contenu.StadeId;
                        contenuCuverie.ZoneLibre1Id = contenu.ZoneLibre1Id;
                        contenuCuverie.ZoneLibre2Id = contenu.ZoneLibre2Id;
                        contenuCuverie.ZoneLibre3Id = contenu.ZoneLibre3Id;
                        contenuCuverie.ZoneLibre4Id = contenu.ZoneLibre4Id;
                        contenuCuverie.ZoneLibre5Id = contenu.ZoneLibre5Id;

                        br.Merge(cuverieSrv.MettreAJourContenusDuGroupe(contenu.ContenusDuGroupe, contenuCuverie));
                        //Lors de la mise à jour des contenus d'un groupe il ne faut pas mettre à jour les mouvements de stock
                    }
                    else
                    {
                        // A single content is rebuilt in full from the list view at date dt and
                        // then saved through the traceability content service.
                        contenuCuverie = Traçabilite.ContenuRules.TransformerContenuListeEnContenu(contenu, dt);
                        BusinessResult contenuResult;
                        cuverieSrv.ModifierContenu(contenuCuverie, false, out contenuResult);
                        br.Merge(contenuResult);
                    }
                }
                
                if (br.IsSuccess && entrFiscEspagne)
                {
                    // Product data are added to the provider only when the saved content has a
                    // product.
                    if (contenuCuverie.ProduitId.HasValue)
                    {
                        // Compléter les produits qui sont utilisés
                        br.Merge(Cuverie.CuverieDataProviderService.CompleterProduitFournisseurDonnees(fournisseurCuverie,
                            new List<Guid>() { contenuCuverie.ProduitId.Value }));
                    }

                    // S'il n'y a pas d'erreur on peut tranformer les données du fournisseur
                    // Il ne faut pas transformer les données dans le fournisseur car il sera utilisé par d'autres fonction
                    if (br.IsSuccess)
                    {
                        // The accounting movement is built from the edited content and the
                        // provider data. An entry is written only when the conversion succeeds and
                        // yields at least one detail line.
                        var mvtComptaMat = FicheInfoTransformation.VersMvtComptaMat(contenu, dt, fournisseurCuverie);
                        br.Merge(mvtComptaMat);
                        if (mvtComptaMat.IsSuccess && mvtComptaMat.Value != null
                            && !mvtComptaMat.Value.Details.IsNullOrEmpty())
                        {
                            Guid id;
                            Lanlavik.Data.BusinessResult innerBr;
                            // The new entry's id is not used afterwards, and only the
                            // BusinessResult is merged.
                            new MvtComptaMatService().AjouterEcriture(mvtComptaMat.Value, out id, out innerBr);
                            br.Merge(innerBr);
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
        /// Permet de savoir si le prospect est à la norme espagnole
        /// </summary>
        private static BusinessResult<bool> PossedeEntrFiscEspagne()
        {
            // The answer is true when any fiscal entity's postal address country equals the Spain
            // code looked up in CommonCst. With an empty list or a failed load, Value is left
            // unassigned, and ModifierContenu then requires IsSuccess as well as Value.
            var br = new BusinessResult<bool>();
            BusinessResult innerBr;
            var entrFiscList = new EntrFiscService().ChargerListeEntrFisc(out innerBr);
            br.Merge(innerBr);
            if (br.IsSuccess && !entrFiscList.IsNullOrEmpty())
            {
                br.Value = entrFiscList.Exists(ef => ef.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2]);
            }
            return br;
        }
    }
}
