/*
 * Deletes interventions and cascades the removal to their traceability, analyses, stock and
 * bottling data, and keeps miscellaneous stock movements, dégorgement losses and écarts in step
 * when an intervention changes. Deletion has three public entry points:
 * SupprimerInterventionAvecMouvementParId marks the GC stock detail for resync and calls
 * SupprimerInterventionParId; that method runs a control and then calls
 * SupprimerPlusieursInterventionsParIds, which does the cascade. The two dégorgement loss methods
 * run as a pair around the dégorgement save and share the old loss date and the loaded loss. The
 * écart helpers refuse to save an écart whose content already has descendants in the traceability
 * graph.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.CfgIp;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Lots.DAL;
using Lanlavik.GC.Cuverie.Lots.DTO;
using Lanlavik.GC.Cuverie.Lots.Entities;
using Lanlavik.GC.Cuverie.Lots.Rules;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Entretien;
using Lanlavik.GC.GestionCom.Contacts;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Interventions.DTO;
using Lanlavik.GC.Cuverie.Interventions.Entities;
using Lanlavik.GC.Cuverie.Interventions.Rules;
using Lanlavik.GC.Cuverie.PlanTravail.DAL;
using Lanlavik.GC.Cuverie.PlanTravail.Entities;
using Lanlavik.GC.Cuverie.PlanTravail.Rules;
using Lanlavik.GC.GestionCom.Stock.Internals;
using Lanlavik.Log;
using Lanlavik.Transactions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        #region Méthodes privées

        /// <summary>
        /// Rebuilds the miscellaneous movement header from the intervention and adds product, GC
        /// article and supply lines before saving it. The returned bool is always the incoming
        /// resultat, on every path; callers must read success from br. Each step merges into br and
        /// stops at the first failure, so nothing is saved once any detail step fails.
        /// </summary>
        private bool ModifierPourMouvementsDivers(Intervention intervention, DonneesAnnexesIntervention donneesAnnexes, bool resultat, out BusinessResult br)
        {
            br = new BusinessResult();

            // Nothing is rebuilt or saved when MouvementDiversEstAModifier declines. The
            // sugar-melt flag from the annex data is part of that decision.
            if (MouvementDiversEstAModifier(intervention, donneesAnnexes.EstMvtFonteSucreAvecRegistreCaveEtERP))
            {
                // Mise à jour pour les interventions de type OperationsHorsMouvements
                GestionCom.Stock.Divers entete;
                string libelle = GenererCommentaireMvtDivers(intervention);

                // The header is created here and filled by the calls below. It uses the
                // intervention's Nr as its number and a generated text as its label.
                InterventionTransformation.InterventionVersEnteteMvtDivers(out entete, intervention, libelle, intervention.Nr);
                br.Merge(ModifierOperationsMouvementsDivers(intervention, entete));
                if (!br.IsSuccess)
                    return resultat;

                // Mise à jour des produits additionnels
                List<LotPdtAdditionnel> lpa = InterventionRules.DonnerLotsPdtAdditionnelPourMouvementDivers(intervention);
                // A null list means no additional products, and that step is skipped without
                // error.
                if (lpa != null)
                {
                    BusinessResult brPdtAdd = AjouterPdtAdditionnelDansDetailsMouvementDivers(lpa, entete, false, false);
                    br.Merge(brPdtAdd);
                    if (!br.IsSuccess)
                        return resultat;
                }

                // GC article lines and supply lines are added only when the intervention actually
                // carries them. Both go onto the same header as the product lines.
                if (DegorgementRules.DegorgementPossedeArticlesGC(intervention))
                {
                    var br2 = this.AjouterProduitListeEtDepotDansDetailsMouvementDivers(intervention, entete);
                    br.Merge(br2);
                    if (!br.IsSuccess)
                        return resultat;
                }

                if (DegorgementRules.DegorgementPossedeFournitures(intervention))
                {
                    var br3 = AjouterFournituresDansDetailsMouvementDivers(intervention, entete);
                    br.Merge(br3);
                    if (!br.IsSuccess)
                        return resultat;

                }
                // Si la liste n'est pas vide
                if (entete.DiversDetail.Count > 0)
                {
                    // The header is saved only when at least one detail line was added. The
                    // service writes br through its out parameter, so after this call br holds the
                    // save's result rather than the results merged above.
                    Guid? mvtDetailId;
                    SharedServiceProviderHelper<IMvtDiversService>.Instance.Sauver(entete, null, out mvtDetailId, out br, false);
                }
            }
            return resultat;
        }

        #endregion

        #region Méthodes privées Pertes de Dégorgement

        /// <summary>
        /// Reloads the loss intervention created from this dégorgement, remaps it with the edited
        /// dégorgement, and saves it now if its date stays the same or moves later. Otherwise the
        /// save is left to TraitementsModifPertesDegorgementApresEnregistrement. The old date goes
        /// back to the caller through the ref parameter and the remapped loss through
        /// brPerteDegorgement, and the second method needs both. Only dégorgements with a loss
        /// quantity are handled; other interventions leave brPerteDegorgement as a fresh result.
        /// </summary>
        private BusinessResult TraitementsModifPertesDegorgementAvantEnregistrement(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            out BusinessResult<Intervention> brPerteDegorgement, DonneesAnnexesIntervention donneesAnnexesPerteDegorgement, ref DateTime ancienneDatePerteDegorgement)
        {
            var result = new BusinessResult();

            brPerteDegorgement = new BusinessResult<Intervention>();
            // Si le degorgement a une perte renseignée
            if (Equals(CuverieCst.TypeMvt.Degorgement, intervention.TypeMvtId))
            {
                // cas d'une modification d'un dégorgement avec perte
                if (intervention.Degorgement.QuantitePerte.HasValue)
                {
                    // The loss is looked up by the dégorgement's Id, not by the intervention's Id.
                    brPerteDegorgement = Interventions.DAL.InterventionDAL.ChargerPertesIssuesDeDegorgement(intervention.Degorgement.Id);
                    result.Merge(brPerteDegorgement);
                    if (!result.IsSuccess)
                        return result;

                    if (brPerteDegorgement.Value != null)
                    {
                        // The date is captured before the remap below replaces the loaded value.
                        // Without it there is nothing to compare the new date against.
                        ancienneDatePerteDegorgement = brPerteDegorgement.Value.Dt;
                        // Alimentation du dictionnaire
                        foreach (var kvp in dictionnaireInfosMvtDetailParMvtDetailId)
                        {
                            // The loss save reuses the dégorgement's movement-detail information,
                            // so every entry is copied into the loss's own annex data.
                            donneesAnnexesPerteDegorgement.DictionnaireInfosIntervention.Add(kvp.Key, kvp.Value);
                        }

                        // After this line the Value is the remapped loss, and its Dt is the new
                        // date that the comparison uses.
                        brPerteDegorgement.Value = InterventionTransformation.InterventionDegorgementVersInterventionPerte(intervention, brPerteDegorgement.Value);

                        // le dernier dégorgement est plus récent
                        if (ancienneDatePerteDegorgement.IsLessThanOrEqualTo(brPerteDegorgement.Value.Dt))
                        {
                            // Example: old loss date on the 10th, edited dégorgement on the 12th,
                            // so 10 ≤ 12 and the loss is saved here, before the dégorgement. If
                            // the dates are reversed, the save happens after the dégorgement
                            // instead.
                            BusinessResult result2 = this.SauverIntervention(brPerteDegorgement.Value, donneesAnnexesPerteDegorgement);
                            result.Merge(result2);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Second half of the pair. It saves the remapped loss only when its date moved earlier
        /// than the old one. Because this test is the exact complement of the ≤ test in the first
        /// method, a loaded loss is saved by exactly one of the two methods. It relies on
        /// brPerteDegorgement and the old date coming unchanged from that first call.
        /// </summary>
        private BusinessResult TraitementsModifPertesDegorgementApresEnregistrement(Intervention intervention, BusinessResult<Intervention> brPerteDegorgement,
            DonneesAnnexesIntervention donneesAnnexesPerteDegorgement, DateTime ancienneDatePerteDegorgement)
        {
            var result = new BusinessResult();
            // Si le degorgement a une perte renseignée
            if (Equals(CuverieCst.TypeMvt.Degorgement, intervention.TypeMvtId))
            {
                // le dernier dégorgement est plus ancien
                if (brPerteDegorgement.Value != null && ancienneDatePerteDegorgement.IsGreaterThan(brPerteDegorgement.Value.Dt))
                {
                    // Example: old date on the 12th, new date on the 10th, so 12 > 10 and the loss
                    // is saved here, after the dégorgement has been recorded.
                    BusinessResult result2 = this.SauverIntervention(brPerteDegorgement.Value, donneesAnnexesPerteDegorgement);
                    result.Merge(result2);
                }
            }

            return result;
        }

        #endregion

        #region Méthodes privées pour suppression

        /// <summary>
        /// Méthode permettant de supprimer le mouvement simple de l'intervention
        /// </summary>
        /// <param name="interventionId"></param>
        /// <param name="listeInterventionsASupprimer"></param>
        public BusinessResult SupprimerInterventionAvecMouvementParId(Guid interventionId, out List<Intervention> listeInterventionsASupprimer)
        {
            // The whole sequence runs in one data access session, which is completed only when
            // every merged step succeeded. When the intervention has no movement, or the movement
            // has no GC stock detail, nothing is deleted. In that case the result is success with
            // an empty list.
            BusinessResult result = new BusinessResult();

            using (var dataAccessSession = new Common.GCDataAccessSession(result, typeof(InterventionService)))
            {
                listeInterventionsASupprimer = new List<Intervention>();
                // The movement id is looked up from the intervention, and the GC stock detail is
                // then looked up from that movement id.
                BusinessResult <Guid > brMvtId = Interventions.DAL.InterventionDAL.RecupererMvtIdDeIntervention(interventionId);
                result.Merge(brMvtId);
                if (result.IsSuccess && !GuidHelper.IsNullOrEmpty( brMvtId.Value))
                {
                    BusinessResult<Guid> brMvtStockDetailGCId = 
                        Interventions.DAL.InterventionDAL.RecupererMvtStockDetailGCDeIntervention(brMvtId.Value);
                    result.Merge(brMvtStockDetailGCId);
                    if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(brMvtStockDetailGCId.Value))
                    {
                        // The GC stock detail's sync state is set to ASync before the deletion,
                        // inside the same session. The deletion runs only if this change succeeds.
                        result.Merge(SharedServiceProviderHelper<IMvtStockService>.Instance
                            .ChangerEtatSynchroId(brMvtStockDetailGCId.Value, 
                            StockCst.EtatSynchroMvtStock.ASync));
                        if (result.IsSuccess)
                        {
                            BusinessResult brSuppression;
                            // The inner method assigns a new list to the out parameter, so the
                            // caller receives whatever list the deletion produced.
                            SupprimerInterventionParId(interventionId, brMvtId.Value, out listeInterventionsASupprimer, out brSuppression);
                            result.Merge(brSuppression);
                        }

                    }
                }
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode additionnelle de suppression des interventions et des mouvements stocks associés
        /// </summary>
        /// <param name="interventionId"></param>
        /// <param name="mvtId"></param>
        /// <param name="listeInterventionsASupprimer"></param>
        public void SupprimerInterventionParId(Guid interventionId, Guid mvtId,
            out List<Intervention> listeInterventionsASupprimer,
            out BusinessResult br)
        {
            // Both out values are assigned first, so the caller gets a result and an empty list
            // even when the control refuses.
            br = new BusinessResult();
            listeInterventionsASupprimer = new List<Intervention>();

            // An intervention with a movement goes through the movement deletion control, which
            // also receives the list that is handed back to the caller. An intervention with an
            // empty movement id is checked as an écart-type intervention instead.
            if (!GuidHelper.IsNullOrEmpty(mvtId))
            {
                ControlerSuppressionMouvement(mvtId, listeInterventionsASupprimer, br);
            }
            else
            {
                ControlerSuppressionInterventionDeTypeEcart(interventionId, br);
            }
            // The deletion is attempted only if the control left br successful. It is then done
            // for this single id through the batch method.
            if (br.IsSuccess == true)
            {
                BusinessResult br3;
                SupprimerPlusieursInterventionsParIds(new List<Guid>() { interventionId }, out br3);
                br.Merge(br3);
            }
        }

        /// <summary>
        /// Supprime plusieurs interventions par ids.
        /// </summary>
        /// <param name="interventionIds">The intervention ids.</param>
        /// <param name="br">The br.</param>
        public void SupprimerPlusieursInterventionsParIds(List<Guid> interventionIds, out BusinessResult br)
        {
            // Deletes the given interventions and everything that hangs off them, in a fixed order
            // of phases, all inside one session. First traceability is collected and cleaned per
            // intervention. Then the dependents of each collected content are removed, then each
            // intervention's own rows, then the contents, bottle lots and bottlings. The first
            // failure returns without completing the session.
            br = new BusinessResult();

            using (var dataAccessSession = new Common.GCDataAccessSession(br, typeof(InterventionService)))
            {
                Requires.NotNull(interventionIds, "interventionIds");

                List<Intervention> interventionsASupprimer = new List<Intervention>();
                foreach (var item in interventionIds)
                {
                    // Every intervention is loaded before anything is deleted. A missing id ends
                    // the whole call at this point, and the session is not completed.
                    var iv = InterventionDAL.ChargerInterventionParId(
                        item, InterventionInfosAChargerEnum.Aucune, br);
                    if (!br.IsSuccess || iv == null)
                        return;
                    interventionsASupprimer.Add(iv);
                }
                // The interventions are processed from the highest Nr down, and this order is kept
                // by every later loop.
                interventionsASupprimer = interventionsASupprimer.OrderByDescending(item => item.Nr).ToList();

                // These two lists collect, across all interventions, the contents and bottle-lot
                // codes that are deleted only after the interventions themselves.
                List<Contenu> lotsVendanges = new List<Contenu>();
                List<string> codesLotsBouteilles = new List<string>();
                var lotBouteillesService = new LotBouteillesService();
                var traçabiliteService = new TraçabiliteService();
                var arcService = new ArcService();
                //récupère les lotVendanges des filles du mouvement et les codes des contenantLot remplis de lot vendage
                foreach (var intervention in interventionsASupprimer)
                {
                    // Interventions without a movement type have no traceability graph, so they
                    // skip collection and arc deletion entirely.
                    if (!intervention.TypeMvtId.IsNullOrEmpty())
                    {
                        BusinessResult<Traça> brTraçaMouvement = traçabiliteService
                            .ChargerTraçabiliteParMouvementId(
                            InterventionRules.DonnerMouvementId(intervention)
                            );
                        br.Merge(brTraçaMouvement);
                        if (!br.IsSuccess)
                            return;

                        // A content is collected when it is the child end of any arc in this
                        // movement's graph, or when it is of type P, M or BP. Example: a graph
                        // with contents A and B and an arc A→B collects B, plus A if A is of type
                        // P.
                        lotsVendanges.AddRange(
                            brTraçaMouvement.Value.Contenus.Where(
                                contenu => brTraçaMouvement.Value.Arcs.Exists(
                                    arc => arc.FilsId.IsEqual(contenu.Id)) ||
                                    contenu.TypeContenu == TypeContenuEnum.P ||
                                    contenu.TypeContenu == TypeContenuEnum.M ||
                                    contenu.TypeContenu == TypeContenuEnum.BP));

                        // Stages are removed for the whole accumulated list, which includes
                        // contents collected for earlier interventions.
                        if (!lotsVendanges.IsNullOrEmpty())
                            br.Merge(new Analyses.StadeContenuService().SupprimerStadesContenusParContenusIds(lotsVendanges.Select(x => x.Id).ToList()));

                        BusinessResult brArcs;
                        // The movement's arcs are deleted here, while the graph already loaded
                        // above is still used to find destination and lot contents.
                        arcService.SupprimerArcsParMouvementId(InterventionRules.DonnerMouvementId(intervention), out brArcs);
                        br.Merge(brArcs);
                        if (!br.IsSuccess)
                            return;
                        if (Equals(CuverieCst.TypeMvt.EntreeStock, intervention.TypeMvtId))
                        {
                            // For a stock entry, each destination's post-movement content leads to
                            // its bottle lot, whose code is kept for deletion later. The stock
                            // detail link for that content is removed now.
                            foreach (var destination in intervention.EntreeStock.Destinations)
                            {
                                var contenu = brTraçaMouvement.Value.Contenus.Find(item => item.Id.IsEqual(destination.ContenuApresMvtId));
                                if (contenu != null && contenu.ContenantId.HasValue)
                                {
                                    BusinessResult brLongBouteilles;
                                    LotBouteilles lotBouteilles = lotBouteillesService
                                        .ChargerLotBouteilleParId(contenu.ContenantId.Value, out brLongBouteilles);
                                    br.Merge(brLongBouteilles);
                                    if (!br.IsSuccess)
                                        return;
                                    if (lotBouteilles != null)
                                    {
                                        codesLotsBouteilles.Add(lotBouteilles.Code);
                                    }
                                }
                                // A destination with an empty post-movement content id has no
                                // stock detail link to remove.
                                if (!GuidHelper.IsNullOrEmpty(destination.ContenuApresMvtId))
                                {
                                    br.Merge(InterventionDAL.SupprimerMvtStockDetailContenu(destination.ContenuApresMvtId));
                                    if (!br.IsSuccess)
                                        return;
                                }
                            }
                        }
                        else if (Equals(CuverieCst.TypeMvt.Degorgement, intervention.TypeMvtId))
                        {
                            // For a dégorgement only the obtained lot's content is examined. Its
                            // bottle lot code is collected, and no stock detail link is removed.
                            var contenuObtenuDegorgement = brTraçaMouvement.Value.Contenus.Find(item => item.Id.IsEqual(intervention.Degorgement.LotObtenu.ContenuApresMvtId));
                            if (contenuObtenuDegorgement != null && contenuObtenuDegorgement.ContenantId.HasValue)
                            {
                                BusinessResult brLongBouteilles;
                                LotBouteilles lotBouteilles = lotBouteillesService
                                    .ChargerLotBouteilleParId(contenuObtenuDegorgement.ContenantId.Value, out brLongBouteilles);
                                br.Merge(brLongBouteilles);
                                if (!br.IsSuccess)
                                    return;
                                if (lotBouteilles != null)
                                {
                                    codesLotsBouteilles.Add(lotBouteilles.Code);
                                }
                            }
                        }
                    }
                }

                var ecartService = new EcartService();
                var analyseService = new Analyses.AnalyseService();
                var entretienService = new Cuverie.Entretiens.EntretienService();
                // Everything that references a collected content is removed before the content:
                // écarts that are not interventions, analyses, operations outside movements, and
                // maintenance records.
                foreach (var contenu in lotsVendanges)
                {
                    //Supprime les écarts avec ce contenu
                    BusinessResult brEcart;
                    ecartService.SupprimerEcartsQuiNeSontPasInterventionsParContenuId(contenu.Id, out brEcart);
                    br.Merge(brEcart);
                    if (!br.IsSuccess)
                        return;
                    //Supprime les analyses associées à ce contenu
                    BusinessResult brAnalyse;
                    analyseService.SupprimerTouteReferenceAuContenuParContenuId(contenu.Id, out brAnalyse);
                    br.Merge(brAnalyse);
                    if (!br.IsSuccess)
                        return;
                    //Supprime les opérations HorsMouvement associées à ce contenu
                    br.Merge(SupprimerOperationsHorsMouvementsParContenuId(contenu.Id));
                    if (!br.IsSuccess)
                        return;
                    // Supprime les entretiens associés à ce contenu
                    br.Merge(entretienService.SupprimerEntretienSurContenuId(contenu.Id));
                    if (!br.IsSuccess)
                        return;
                }

                //Supprime les mouvements divers et les opérations hors mouvement
                foreach (var intervention in interventionsASupprimer)
                {
                    IMvtDiversService diversService = SharedServiceProviderHelper<IMvtDiversService>.Instance;
                    BusinessResult brMvtDivers;
                    // The miscellaneous movement is targeted by intervention id alone. The other
                    // identifiers are passed empty.
                    diversService.SupprimerParId(Guid.Empty, Guid.Empty, null, intervention.Id, out brMvtDivers);
                    br.Merge(brMvtDivers);
                    if (!br.IsSuccess)
                        return;
                    BusinessResult brOpes;
                    InterventionDAL.SupprimerOperationsParInterventionId(intervention.Id, out brOpes);
                    br.Merge(brOpes);
                    if (!br.IsSuccess)
                        return;

                    // S'il s'agit d'une intervention de type soutirage, on supprime les déclarations des analyses associées. 
                    if (br.IsSuccess)
                        if (Equals(CuverieCst.TypeMvt.Remplissage, intervention.TypeMvtId) ||
                              Equals(CuverieCst.TypeMvt.Apport, intervention.TypeMvtId))
                        {
                            // For filling and supply interventions, analyses linked to the fill or
                            // supply record are deleted, followed by the grape lots the
                            // intervention used. The id comes from Remplissage or from Apport
                            // depending on the type.
                            Guid remplissageId = Equals(CuverieCst.TypeMvt.Remplissage, intervention.TypeMvtId) ? intervention.Remplissage.Id : intervention.Apport.Id;
                            br.Merge(Analyses.AnalyseService.SupprimerAnalyseParRemplissageId(remplissageId));

                            if (!br.IsSuccess)
                                return;

                            // Supprime les lots de vendange utilisés
                            br.Merge(SupprimerLotsVendangePourIntervention(intervention));

                            if (!br.IsSuccess)
                                return;
                        }

                    // The intervention row is deleted together with its movement and movement
                    // type.
                    InterventionDAL.SupprimerInterventionParId(intervention.Id, InterventionRules.DonnerMouvementId(intervention),
                        intervention.TypeMvtId, br);

                    if (!br.IsSuccess)
                        return;
                    // A linked material accounting movement is deleted afterwards, and only when
                    // its id is set.
                    if (br.IsSuccess && !intervention.MvtComptaMatId.IsNullOrEmpty())
                    {
                        var mvtService = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
                        BusinessResult br2;
                        mvtService.Supprimer(intervention.MvtComptaMatId.Value, out br2, false);
                        br.Merge(br2);
                        if (!br.IsSuccess)
                            return;
                    }
                }

                // The collected contents are deleted only after every écart, analysis, operation
                // and intervention that pointed at them has gone.
                var contenuService = new ContenuService();
                foreach (var contenu in lotsVendanges)
                {
                    BusinessResult brContenu;
                    contenuService.SupprimerContenuParId(contenu.Id, out brContenu);
                    br.Merge(brContenu);
                    if (!br.IsSuccess)
                        return;
                }

                // Codes can repeat when several interventions led to the same bottle lot. Each
                // occurrence is sent to the deletion.
                if (codesLotsBouteilles.Any())
                {
                    BusinessResult eventLogRequest;
                    foreach (var codeLotBouteille in codesLotsBouteilles)
                    {
                        eventLogRequest = lotBouteillesService.SupprimerLotBouteillesParCode(codeLotBouteille);
                        br.Merge(eventLogRequest);
                        if (!br.IsSuccess)
                            return;
                    }
                }

                // Bottlings are removed last, one intervention at a time, through the bottling
                // service.
                foreach (Intervention item in interventionsASupprimer)
                {
                    br.Merge(SupprimerMisesBt(item));
                    if (!br.IsSuccess)
                        return;
                }
                // The session is completed only here, after every phase has succeeded.
                if (br.IsSuccess)
                    dataAccessSession.Complete();
            }
        }

        /// <summary>
        /// Méthode de gestion de la suppression des opérations hors mouvements
        /// de l'intervention proprietaire du contenu  lot de vendange. 
        /// </summary>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        private BusinessResult SupprimerOperationsHorsMouvementsParContenuId(Guid contenuId)
        {
            // Finds the interventions whose operations outside a movement use this content, and
            // removes only that content's part. A whole intervention is dropped when this content
            // was its only operation detail. Otherwise single-detail operations on the content are
            // dropped, and the content's detail lines in shared operations are dropped.
            BusinessResult br = new BusinessResult();
            //récupère les interventions ID sur lesquelles opèrent ce contenu (en opération Hors mouvement
            BusinessResult<List<Guid>> brInterventionIds =
                InterventionDAL.DonnerInterventionIdsOperationsParContenusIds(
                new List<Guid>() { contenuId }, true);

            br.Merge(brInterventionIds);
            if (!br.IsSuccess)
                return br;
            // Pour chaque intervention accompagnée de l'Opération du contenu Lot de vendage charger l'intervention. 
            foreach (var item in brInterventionIds.Value)
            {
                // Each intervention is loaded with its pre-movement operation details, which the
                // checks below read.
                Intervention intervention =
                    InterventionDAL.ChargerInterventionParId(item,
                    InterventionInfosAChargerEnum.DetailsOperationsAvantMouvement,
                    br);
                if (!br.IsSuccess)
                    return br;
                // This case applies only when there is exactly one operation with exactly one
                // detail, and that detail is this content. The intervention is then deleted like
                // an ordinary one: miscellaneous movement first, then operations, then the row.
                if (intervention.OperationsAvantMouvement.Count == 1 &&
                    intervention.OperationsAvantMouvement[0].Details.Count == 1 &&
                    intervention.OperationsAvantMouvement[0].Details[0].ContenuId.IsEqual(contenuId))
                {

                    BusinessResult eventLogRequest;

                    SharedServiceProviderHelper<IMvtDiversService>.Instance.SupprimerParId(
                        Guid.Empty, Guid.Empty, null, intervention.Id, out eventLogRequest);

                    br.Merge(eventLogRequest);
                    if (!br.IsSuccess)
                        return br;

                    BusinessResult brOpes;
                    InterventionDAL.SupprimerOperationsParInterventionId(intervention.Id, out brOpes);
                    br.Merge(brOpes);
                    if (!br.IsSuccess)
                        return br;

                    // An empty movement id is passed because these interventions are operations
                    // outside a movement.
                    InterventionDAL.SupprimerInterventionParId(intervention.Id,
                        Guid.Empty,
                        intervention.TypeMvtId, br);
                    if (!br.IsSuccess)
                        return br;
                    continue;
                }
                // Example: operation A has details [c] and operation B has details [c, d]. A is
                // deleted as a whole, the c line of B is deleted, and the intervention is kept.
                foreach (var ope in intervention.OperationsAvantMouvement)
                {
                    if (ope.Details.Count == 1 && ope.Details[0].ContenuId.IsEqual(contenuId))
                    {
                        InterventionDAL.SupprimerOperationParId(ope.Id, br);
                        if (!br.IsSuccess)
                            return br;
                        continue;
                    }
                    // Every detail matching the content is removed, not just the first one.
                    foreach (OpeDetail detail in ope.Details)
                    {
                        if (detail.ContenuId.IsEqual(contenuId))
                        {
                            br.Merge(InterventionDAL.SupprimerOpeDetailParId(detail.Id));
                            if (!br.IsSuccess)
                                return br;
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Supprime les mises en bouteilles.
        /// </summary>
        /// <param name="intervention">The intervention.</param>
        private BusinessResult SupprimerMisesBt(Intervention intervention)
        {
            // Interventions without a bottling return success untouched. If the bottling is no
            // longer found, the method also returns without error.
            BusinessResult br = new BusinessResult();
            if (intervention.MiseBt != null)
            {
                Lanlavik.GC.GestionCom.Stock.MisesBt misesBT;
                BusinessResult brFille;
                List<ContenuListe> listeContenuGC;
                // The bottling is reloaded through the shared service so that the full object is
                // passed to its deletion. The content listing that comes back is not used.
                misesBT = SharedServiceProviderHelper<IMisesBtService>.Instance
                    .ChargerParId(intervention.MiseBt.Id, out listeContenuGC, out brFille);
                br.Merge(brFille);
                if (!br.IsSuccess || misesBT == null)
                { return br; }

                List<Intervention> listeInterventionsASupprimer;
                // The list of interventions produced by the bottling deletion is not used by this
                // method.
                br.Merge(SharedServiceProviderHelper<IMisesBtService>.Instance
                    .Supprimer(misesBT, true, false, out listeInterventionsASupprimer, false));
            }
            return br;
        }


        public BusinessResult<List<Guid>> ChargerMiseBtIdParInterventionId(List<Guid> listeIdInterventionsASupprimer)
        {
            // Returns the bottling ids of the given interventions in input order, skipping
            // interventions without a bottling. Example: [a, b, c] where b has none gives [idA,
            // idC]. On the first lookup failure it returns the ids gathered so far, with the error
            // merged.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();
            Requires.NotNull(listeIdInterventionsASupprimer, "listeIdInterventionsASupprimer");

            foreach (Guid item in listeIdInterventionsASupprimer)
            {
                BusinessResult<Guid> brId = InterventionDAL.DonnerMiseBtIdParInterventionId(item);

                br.Merge(brId);
                if (!br.IsSuccess)
                    return br;

                if (!GuidHelper.IsNullOrEmpty(brId.Value))
                {
                    br.Value.Add(brId.Value);
                }
            }
            return br;
        }

        #endregion

        #region Méthodes privées pour écart

        /// <summary>
        /// Indique si le contenu de l'écart a une descendance
        /// </summary>
        /// <param name="ecart"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        private bool IndiquerSiContenuEcartAUneDescendance(Ecart ecart, BusinessResult br)
        {
            var svcTracabilite = new TraçabiliteService();
            BusinessResult brTracabilite;
            // The traceability service's answer is returned as is. Its errors are merged into the
            // caller's br, so callers must check br before trusting the bool.
            bool estFeuille = svcTracabilite.IndiquerSiUnContenuAUneDescendance(ecart.ContenuId, out brTracabilite);
            br.Merge(brTracabilite);
            return estFeuille;
        }

        /// <summary>
        /// Méthode permettant de sauver un ecart dans le cas des interventions de type écart
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="br"></param>
        private void AjouterEcartPourUneInterventionDeTypeEcart(Intervention intervention, BusinessResult br)
        {

            // The check errors land in br, and this method returns before saving if they make br
            // fail.
            bool contenuAUneDescendance = IndiquerSiContenuEcartAUneDescendance(intervention.Ecart, br);
            if (!br.IsSuccess)
                return;
            // A content with descendants is refused. Its listing at the intervention date is
            // loaded only to put the container code into the error message.
            if (contenuAUneDescendance)
            {
                BusinessResult br2;
                InventaireService invService = new InventaireService();
                ContenuListeInfosAChargerEnum infosAInclureContenuList = ContenuListeInfosAChargerEnum.DetailsPersonnalisations;
                ContenantListeInfosAChargerEnum infosAInclurecontenantList = ContenantListeInfosAChargerEnum.DetailsParametresAffichage;
                ContenuListe contenuListe = invService.ChargerContenuListe(intervention.Ecart.ContenuId, null, null,
                    intervention.Dt, infosAInclureContenuList, infosAInclurecontenantList, out br2);
                br.Merge(br2);
                if (!br2.IsSuccess)
                    return;
                // The error is attached to the écart's content id, and the method returns without
                // saving.
                br.AddError<Guid>(() => intervention.Ecart.ContenuId, BusinessErrorKindsCuverie.Ecarts.ErreursContenu,
                        BusinessErrorResCuverie.Ecarts.EnregistrementImpossibleContenuAUneDescendance,
                        contenuListe.ContenantListe.Code);
                return;
            }
            EcartService ecartService = new EcartService();
            BusinessResult br3;
            // The écart is saved against the intervention's id.
            ecartService.SauverEcart(intervention.Ecart, intervention.Id, null, out br3);
            br.Merge(br3);
            return;
        }

        /// <summary>
        /// Methode penettant de modifier un ecart dans le cas d'une intervention de type écart
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="br"></param>
        private void ModifierEcartPourUneInterventionDeTypeEcart(Intervention intervention, BusinessResult br)
        {

            // Unlike the add path, descendants block the change only when the écart's content or
            // quantity differs from what is stored. Example: the same content at 100 → 100 is
            // saved, while 100 → 120 is refused.
            bool contenuAUneDescendance = IndiquerSiContenuEcartAUneDescendance(intervention.Ecart, br);
            if (!br.IsSuccess)
                return;

            if (contenuAUneDescendance)
            {
                BusinessResult br2 = new BusinessResult();
                // The stored version is loaded with its écart details so that the new values can
                // be compared with it.
                Intervention interventionBD = InterventionDAL.ChargerInterventionParId(intervention.Id,
                    InterventionInfosAChargerEnum.DetailsEcart, br2);

                br.Merge(br2);
                if (br2.IsSuccess && interventionBD != null)
                {
                    if (!intervention.Ecart.ContenuId.IsEqual(interventionBD.Ecart.ContenuId) ||
                    intervention.Ecart.Quantite != interventionBD.Ecart.Quantite)
                    {
                        BusinessResult br3;
                        InventaireService invService = new InventaireService();
                        ContenuListeInfosAChargerEnum infosAInclureContenuList =
                            ContenuListeInfosAChargerEnum.DetailsPersonnalisations;
                        ContenantListeInfosAChargerEnum infosAInclurecontenantList =
                            ContenantListeInfosAChargerEnum.DetailsParametresAffichage;
                        ContenuListe contenuListe = invService.ChargerContenuListe(intervention.Ecart.ContenuId,
                            null, null, intervention.Dt, infosAInclureContenuList,
                            infosAInclurecontenantList, out br3);
                        br.Merge(br3);
                        if (!br3.IsSuccess)
                            return;
                        // The container code for the message comes from the content listing. The
                        // method returns without saving, whether or not that listing was found.
                        if (contenuListe != null)
                            br.AddError<Guid>(() => intervention.Ecart.ContenuId, BusinessErrorKindsCuverie.Ecarts.ErreursContenu,
                                    BusinessErrorResCuverie.Ecarts.EnregistrementImpossibleContenuAUneDescendance,
                                    contenuListe.ContenantListe.Code);
                        return;
                    }
                }
            }
            // Reached when there are no descendants, or when the stored écart already has the same
            // content and quantity.
            EcartService ecartService = new EcartService();
            BusinessResult br4;
            ecartService.SauverEcart(intervention.Ecart, intervention.Id, null, out br4);
            br.Merge(br4);
            return;

        }

        #endregion
    }
}
