/*
 * Loads interventions and operations together with the contents they touch, and saves an
 * intervention with its side effects inside one data-access session. SauverIntervention first runs
 * steps that depend on the movement type: it saves grape lots for filling or intake, saves the
 * sugar-melt parameter, or checks operation dates. It then tries ModifierIntervention, and when
 * that reports nothing transmitted without error, AjouterIntervention inserts the intervention
 * instead. Both paths write movements, operations, stock movements and material accounting, and
 * fill a shared StadeContenu list that SauverIntervention saves last. Steps merge into one
 * BusinessResult, most stop at the first failure, and the session is completed only on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Exploitations;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Produits;
using IProduitService = Lanlavik.GC.GestionCom.Produits.IProduitService;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Class d'implémentation du service InterventionService
    /// </summary>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        /// <summary>
        /// Charger les interventions par pdtAdditionnel
        /// </summary>
        /// <param name="pdtAdditionnelId"></param>
        /// <param name="lotId"></param>
        /// <param name="listeContenus"></param>
        /// <returns></returns>
        public BusinessResult<List<Intervention>> ChargerInterventionsParPdtAdditionnelIdEtLotId(Guid pdtAdditionnelId, Guid? lotId, out List<ContenuListe> listeContenus)
        {
            // The DAL result is reused as the method's result, so a failed load is returned as is,
            // with listeContenus left empty.
            BusinessResult<List<Intervention>> br = DAL.InterventionDAL.ChargerInterventionsParPdtAdditionnelIdEtLotId(pdtAdditionnelId, lotId);
            listeContenus = new List<ContenuListe>();
            // A successful load with a null Value is treated like an empty list: no contents are
            // loaded.
            if (br.IsSuccess && br.Value != null)
            {
                foreach (Intervention intervention in br.Value)
                {
                    BusinessResult brContenus;
                    // Contents are loaded per intervention and concatenated without removing
                    // duplicates, unlike ChargerOperationsParContenusIds.
                    List<ContenuListe> contenus = ChargerListeContenusRelatifsAUneIntervention(intervention, out brContenus);
                    br.Merge(brContenus);
                    // Returns at the first content-loading failure; listeContenus then holds only
                    // the contents of earlier interventions, and the caller must check the result
                    // before using it.
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    listeContenus.AddRange(contenus);
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste des opérations en fonction des contenus
        /// et des critères choisis.
        /// </summary>
        /// <param name="contenusIds">Contenus</param>
        /// <param name="filtre">Filtre de travail à appliquer sur le chargement des intervention</param>
        /// <param name="interventionInfosACharger">Indique les information de l'intervention à charger</param>
        /// <param name="listeContenus"></param>
        /// <param name="br"></param>
        /// <returns>Liste des opérations</returns>
        public List<Operation> ChargerOperationsParContenusIds(List<Guid> contenusIds, OperationLookupFilter filtre, InterventionInfosAChargerEnum interventionInfosACharger, out List<ContenuListe> listeContenus, out BusinessResult br)
        {
            listeContenus = new List<ContenuListe>();
            br = new BusinessResult();
            List<Operation> res = new List<Operation>();
            // Operations are read only when the AvecOperationsAvantEtApresMouvement flag is set.
            // Otherwise res stays empty, so even with AvecListeContenus set the loop below has
            // nothing to visit and listeContenus stays empty.
            if ((interventionInfosACharger & InterventionInfosAChargerEnum.AvecOperationsAvantEtApresMouvement) == InterventionInfosAChargerEnum.AvecOperationsAvantEtApresMouvement)
            {
                // The DAL reports its errors through br rather than through its return value, so
                // br must exist before this call.
                res = DAL.InterventionDAL.ChargerOperationsParContenusIds(contenusIds, filtre, br);
            }

            if (br.IsSuccess && (interventionInfosACharger & InterventionInfosAChargerEnum.AvecListeContenus) == InterventionInfosAChargerEnum.AvecListeContenus)
            {
                // Several operations can touch the same content. The set collapses those repeats,
                // using the equality defined by ContenuListeComparer rather than reference
                // equality.
                HashSet<ContenuListe> hSet = new HashSet<ContenuListe>(new ContenuListeComparer());

                BusinessResult brContenus;

                foreach (Operation operation in res)
                {
                    // Contents are resolved at each operation's own date (operation.Dt), so the
                    // same container can yield different content entries for operations on
                    // different dates.
                    var contenusListeRelatif = this.ChargerListeContenusRelatifsAUneOperation(operation, operation.Dt, out brContenus);
                    br.Merge(brContenus);
                    if (!br.IsSuccess)
                    {
                        // Breaks instead of returning, so the contents gathered from earlier
                        // operations are still copied into listeContenus below even though br has
                        // failed.
                        break;
                    }

                    foreach (ContenuListe contenuListe in contenusListeRelatif)
                    {
                        hSet.Add(contenuListe);
                    }
                }

                // The order of listeContenus follows HashSet enumeration, not the order of the
                // operations.
                listeContenus.AddRange(hSet);
            }

            return res;
        }

        /// <summary>
        /// Charger la liste des opérations en fonction pdt oéno et du lotId
        /// </summary>
        /// <param name="pdtOenoId"></param>
        /// <param name="lotId"></param>
        /// <param name="listeContenus"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public List<Operation> ChargerOperationsParPdtOenoIdEtLotId(Guid pdtOenoId, Guid? lotId, out List<ContenuListe> listeContenus, out BusinessResult br)
        {
            br = new BusinessResult();
            // br is created before the DAL call because the DAL records its errors in it; res is
            // returned even when br has failed.
            List<Operation> res = DAL.InterventionDAL.ChargerOperationsParPdtOenoIdEtLotId(pdtOenoId, lotId, br);
            listeContenus = new List<ContenuListe>();
            if (br.IsSuccess)
            {
                foreach (Operation operation in res)
                {
                    BusinessResult brContenus;
                    List<ContenuListe> contenuListeRelatif =
                        ChargerListeContenusRelatifsAUneOperation(operation, operation.Dt, out brContenus);

                    br.Merge(brContenus);

                    // Unlike the two loaders above, a failure does not stop the loop. When br
                    // reports failure after the merge, that operation's contents are skipped and
                    // the loop goes on with the next one. Callers must check br.
                    if (br.IsSuccess)
                    {
                        listeContenus.AddRange(contenuListeRelatif);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Sauver une intervention
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="donneesAnnexesIntervention"></param>
        /// <returns></returns>
        public BusinessResult<DonneesRetourIntervention> SauverIntervention(Intervention intervention, DonneesAnnexesIntervention donneesAnnexesIntervention)
        {
            // Only intervention is checked on entry. donneesAnnexesIntervention is checked later,
            // after the steps that depend on the movement type have already run inside the
            // session.
            Requires.NotNull(intervention, "intervention");
            BusinessResult<DonneesRetourIntervention> br = new BusinessResult<DonneesRetourIntervention>();
            // The return value is created up front so the grape-lot numbers, the saved
            // intervention and the bottle-lot contents can be added to it as the steps progress.
            br.Value = new DonneesRetourIntervention();
            int numero;
            // Collects the ids of the grape lots saved in this call. After an update they are
            // compared with the lots stored before the update, to find the lots that are no longer
            // used.
            List<Guid> lotsVendangeIdsRemplissageOuApport = new List<Guid>();
            Intervention interventionBeforeUpdate = null;

            // Every early return below leaves the session without session.Complete() being called.
            // Only the final success path at the end completes it.
            using (GCDataAccessSession session = new GCDataAccessSession(br,typeof(InterventionService)))
            {
                // A gap entry (Ecart) takes the intervention date, so its date always matches the
                // intervention's. The other branches are exclusive with it.
                if (intervention.Ecart != null)
                {
                    intervention.Ecart.Dt = intervention.Dt;
                }
                else if (CuverieCst.TypeMvt.Remplissage.Equals(intervention.TypeMvtId) || CuverieCst.TypeMvt.Apport.Equals(intervention.TypeMvtId))
                {
                    // The stored intervention is read before ModifierIntervention overwrites it,
                    // so the grape lots it held before this save are still known when unused lots
                    // are deleted later.
                    interventionBeforeUpdate = DAL.InterventionDAL.ChargerInterventionParId(intervention.Id, InterventionInfosAChargerEnum.AvecMouvements, br);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    LotVendangeService lotVendangeService = new LotVendangeService();
                    List<LotVendange> list = null;
                    // The grape-lot list comes from Remplissage or Apport depending on the
                    // movement type. The matching sub-object must therefore be populated for these
                    // two types.
                    if (CuverieCst.TypeMvt.Remplissage.Equals(intervention.TypeMvtId))
                    {
                        list = intervention.Remplissage.LotsVendanges;
                    }
                    else
                    {
                        list = intervention.Apport.LotsVendanges;
                    }
                    foreach (LotVendange lotVendange in list)
                    {
                        BusinessResult br2;
                        // Each lot is saved in turn. The number it gets is returned to the caller
                        // through DictionnaireNumeroLotVendange, keyed by lot id. Dictionary.Add
                        // throws if the same lot id appears twice in the list.
                        lotVendangeService.SauverLotVendange(lotVendange, out numero, out br2);
                        br.Merge(br2);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        lotsVendangeIdsRemplissageOuApport.Add(lotVendange.Id);
                        br.Value.DictionnaireNumeroLotVendange.Add(lotVendange.Id, numero);
                    }
                }
                else if (CuverieCst.TypeMvt.FonteSucre.Equals(intervention.TypeMvtId))
                {
                    // Sauvegarde de la quantité de sucre pour les écarts Pleins
                    ParamFonteSucreService paramFonteSucreService = new ParamFonteSucreService();
                    ParamFonteSucre paramFonteSucre = new ParamFonteSucre();
                    // Only the melted sugar quantity is copied into a new ParamFonteSucre before
                    // it is saved.
                    paramFonteSucre.QuantiteFonteKgSucre = intervention.FonteSucre.QuantiteFonteKgSucre;

                    BusinessResult br3 = paramFonteSucreService.SauvegarderParamFonteSucre(paramFonteSucre);
                    br.Merge(br3);

                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
                else if (StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
                {
                    //Si l'intervention n'a pas de type de mouvement (elle est 100% composée d'opérations)
                    //Ces opérations doivent etre chronologiques avec les mouvements qu'il peut y avoir associés
                    //en cas de modification de l'intervention
                    if (intervention.OperationsAvantMouvement.Any() || intervention.OperationsApresMouvement.Any())
                    {
                        // Only for interventions made purely of operations that have at least one
                        // operation. Their dates must be consistent with the contents' other
                        // movements before anything is written.
                        BusinessResult brControleDates = ControlerCoherenceDateInterventionContenusOperations(intervention);
                        br.Merge(brControleDates);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                InventaireService inventaireService = new InventaireService();
                List<StadeContenu> listeStadesContenus = new List<StadeContenu>();
                // listeStadesContenus starts empty and is filled by ModifierIntervention or
                // AjouterIntervention. It is saved only at the end of this method, once everything
                // else has succeeded.
                Requires.NotNull(donneesAnnexesIntervention, "donneesAnnexesIntervention");

                BusinessResult brModification;
                // ModifierIntervention returns false both when the DAL update transmits nothing
                // and when it fails early. The br.IsSuccess test below separates the two, so only
                // a successful call with nothing transmitted leads to an insert.
                bool nonTransmis = ModifierIntervention(intervention, donneesAnnexesIntervention.DictionnaireInfosIntervention, listeStadesContenus, donneesAnnexesIntervention, out brModification);
                br.Merge(brModification);

                if (!nonTransmis && br.IsSuccess)
                {
                    // Disgorging needs the content id of the resulting bottle lot before the
                    // intervention is inserted. It is either created here or looked up from an
                    // existing lot.
                    if (CuverieCst.TypeMvt.Degorgement.Equals(intervention.TypeMvtId))
                    {
                        //traitement dégorgement
                        LotBouteillesService lotBouteilleService = new LotBouteillesService();
                        BusinessResult<LotBouteilles> brLotBouteillesObtenu = lotBouteilleService.ChargerLotBouteillesParCode(intervention.Degorgement.CodeLotObtenu);
                        br.Merge(brLotBouteillesObtenu);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        // No bottle lot with the resulting lot code exists yet, so the lots built
                        // from the intervention are saved at the intervention date.
                        if (brLotBouteillesObtenu.Value == null)
                        {
                            //création du lotbouteille obtenu
                            List<LotBouteilles> listeLotBouteille = InterventionTransformation.InterventionVersListeLotBouteille(intervention);
                            BusinessResult<Dictionary<Guid, LotBouteilles>> brLotsBouteillesSauves = lotBouteilleService.SauverLotBouteilles(listeLotBouteille, intervention.Dt);

                            br.Merge(brLotsBouteillesSauves);
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            // The key of the first entry in the returned dictionary becomes the
                            // resulting lot's ContenuAvantMvtId.
                            intervention.Degorgement.LotObtenu.ContenuAvantMvtId = brLotsBouteillesSauves.Value.FirstOrDefault().Key;
                        }
                        else if (brLotBouteillesObtenu.Value.DtPremUti.HasValue)
                        {
                            ContenuService contenuService = new ContenuService();
                            BusinessResult brContenuLotBouteille;
                            Contenu contenuLotBouteille = contenuService.ChargerContenuParContenantIdEnDate(brLotBouteillesObtenu.Value.Id, brLotBouteillesObtenu.Value.DtPremUti.Value, out brContenuLotBouteille);
                            br.Merge(brContenuLotBouteille);
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                            intervention.Degorgement.LotObtenu.ContenuAvantMvtId = contenuLotBouteille.Id;
                        }
                    }

                    int nr = 0;
                    // AjouterIntervention opens its own session, writes the header, movements,
                    // stock movements and accounting, and returns through nr the number that the
                    // DAL gives the new intervention. That number is stored on the intervention
                    // returned to the caller.
                    AjouterIntervention(intervention, out nr, donneesAnnexesIntervention.DictionnaireInfosIntervention, listeStadesContenus, donneesAnnexesIntervention, br);
                    intervention.Nr = nr;
                    br.Value.Intervention = intervention;
                }
                else if (br.IsSuccess)
                {
                    //Intervention existante : enregistrement de la modification d'intervention

                    if (interventionBeforeUpdate != null)
                    {
                        //Supprimer les lots vendanges remplissage ou apport non utilisés - entre
                        //le contenu de la base avant la modification en cours et le contenu transmis pour enregistrement
                        IEnumerable<Guid> lotVendangeASupprimer = null;
                        // The lot list is taken from whichever type the stored version had,
                        // Remplissage or Apport, not from the type being saved now.
                        if (CuverieCst.TypeMvt.Remplissage.Equals(interventionBeforeUpdate.TypeMvtId))
                        {
                            lotVendangeASupprimer =
                                interventionBeforeUpdate.Remplissage.LotsVendanges.Select(lotVendange => lotVendange.Id);
                        }
                        else if (CuverieCst.TypeMvt.Apport.Equals(interventionBeforeUpdate.TypeMvtId))
                        {
                            lotVendangeASupprimer =
                                interventionBeforeUpdate.Apport.LotsVendanges.Select(lotVendange => lotVendange.Id);
                        }

                        // Set difference between the lots stored before and the lots just saved.
                        // For example, stored {A, B, C} and saved {A, C} leaves {B}, which is then
                        // deleted.
                        lotVendangeASupprimer = lotVendangeASupprimer.Except(lotsVendangeIdsRemplissageOuApport);

                        // When nothing remains after the difference, no deletion service is
                        // created.
                        if (!EnumerableHelper.IsNullOrEmpty(lotVendangeASupprimer))
                        {
                            LotVendangeService lotVendangeService = new LotVendangeService();

                            BusinessResult brSuppressionLotsVendange = lotVendangeService.SupprimerLotsVendangeParIds(lotVendangeASupprimer);
                            br.Merge(brSuppressionLotsVendange);
                        }
                    }

                    //supprimer les suivis maturité dont l'utilisateur à indiqué qu'il ne sont plus présent dans l'intervention en cours de modif
                    AnalyseService analyseService = new AnalyseService();
                    // Deletes the maturity-tracking analyses that the caller listed as removed
                    // from the intervention during this modification. This runs only on the update
                    // path.
                    BusinessResult brSuppressionAnalyses = analyseService.SupprimerAnalysesParIds(donneesAnnexesIntervention.SuiviMaturiteIdsASupprimer);
                    br.Merge(brSuppressionAnalyses);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    br.Value.Intervention = intervention;
                }
                else
                {
                    // Reached only when br has already failed. The intervention is still placed in
                    // the return value, and the check just below then returns.
                    br.Value.Intervention = intervention;
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                // After a successful save of a disgorging with a resulting content id, that
                // content is loaded at the intervention date so the resulting bottle lot code can
                // be shown to the user.
                if (CuverieCst.TypeMvt.Degorgement.Equals(intervention.TypeMvtId) &&
                    !GuidHelper.IsNullOrEmpty(intervention.Degorgement.LotObtenu.ContenuAvantMvtId) &&
                    br.IsSuccess)
                {
                    //chargement + envoi de la liste pour affichage à l'utilisateur
                    //du code du lot de bouteille obtenu
                    List<Guid> listeContenuId = new List<Guid>();
                    listeContenuId.Add(intervention.Degorgement.LotObtenu.ContenuAvantMvtId.Value);
                    // The list holds a single content id, so the display list gets at most the
                    // entries for that one content.
                    BusinessResult<List<ContenuListe>> brContenusLotBouteilles = inventaireService.ChargerListeContenuListeParContenuIds(listeContenuId, intervention.Dt);
                    br.Merge(brContenusLotBouteilles);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    br.Value.ListeContenuListeLotBouteilles.AddRange(brContenusLotBouteilles.Value);
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                if (!EnumerableHelper.IsNullOrEmpty(listeStadesContenus))
                {
                    StadeContenuService stadeContenuService = new StadeContenuService();
                    // The stage entries are saved last, after the movements and accounting they
                    // come from, and inside the same session.
                    br.Merge(stadeContenuService.SauverStadesContenus(listeStadesContenus));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    // Complete is reached only when every step above succeeded. This is the only
                    // place the outer session is completed.
                    session.Complete();
                }
            }

            return br;
        }

        #region Méthodes Privées

        /// <summary>
        /// Ajouter une intervention
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="numero"></param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId"></param>
        /// <param name="listeStadesContenus"></param>
        /// <param name="donneesAnnexes"></param>
        /// <param name="br"></param>
        private void AjouterIntervention(Intervention intervention, out int numero, 
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus,
            DonneesAnnexesIntervention donneesAnnexes, BusinessResult br)
        {
            // numero is given a value first so it is defined on every early return, including when
            // the DAL insert fails.
            numero = 0;
            //début 'ajoutIntervention
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionService)))
            {
                //création de l'intervention proprement dite et de ses opérations
                //ZAI50475 : on obtient le numéro d'intervention 
                DAL.InterventionDAL.AjouterIntervention(intervention, out numero, br);
                // An insert failure returns before any movement or accounting is written. The
                // session is not completed.
                if (!br.IsSuccess)
                {
                    return;
                }
                //Mvt de type paramétrable
                if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
                {
                    AjouterMouvementEtTraçabilite(intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, br);
                }
                else if (intervention.Ecart != null)
                {
                    //Intervention d'un type non paramétrable.
                    //Il s'agit de la saisie d'un écart suivant contenant :
                    //Mise à jour du contenu,changement de format, ou encore reconstitution du volume
                    AjouterEcartPourUneInterventionDeTypeEcart(intervention, br);
                }
                else
                {
                    //Alimentation de la liste des stade contenus avec les opérations de l'intervention (non associées au mouvement).
                    AlimenterListeStadesContenusParOperationsAvantMvt(intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus);
                }

                if (!br.IsSuccess)
                {
                    return;
                }
                //Pour enregistrer tous les mouvements divers liés aux opérations (avant mouvement, après mouvement) de l'intervention                
                br.Merge(AjouterMvtDiversIntervention(intervention, numero, donneesAnnexes));
                if (!br.IsSuccess)
                {
                    return;
                }

                // A disgorging that records a loss also creates a separate loss intervention. Its
                // origin content is the original lot's content after the movement, loaded at the
                // intervention date.
                if (CuverieCst.TypeMvt.Degorgement.Equals(intervention.TypeMvtId) && intervention.Degorgement.QuantitePerte > 0)
                {
                    //Si la perte est non nulle on créé l'intervention de perte liée
                    InventaireService inventaireService = new InventaireService();
                    Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailPerte;
                    BusinessResult br1;
                    ContenuListe contenuListe = inventaireService.ChargerContenuListe(intervention.Degorgement.LotOrigine.ContenuApresMvtId, null, null, intervention.Dt, ContenuListeInfosAChargerEnum.UniquementContenu, ContenantListeInfosAChargerEnum.UniquementContenant, out br1);
                    br.Merge(br1);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                    // Converts the disgorging into a loss intervention, together with the detail
                    // information keyed by detail id. When that loss has no origins, nothing more
                    // is saved.
                    Intervention interventionPerte = InterventionTransformation.DegorgementVersPerte(intervention, out dictionnaireInfosMvtDetailPerte, contenuListe);
                    if (interventionPerte.Perte.Origines.Any())
                    {
                        BusinessResult<DonneesRetourIntervention> brPerte;

                        DonneesAnnexesIntervention donneesAnnexesInterventionPerte = new DonneesAnnexesIntervention();

                        foreach (KeyValuePair<Guid, InfosIntervDetail> kvp in dictionnaireInfosMvtDetailPerte)
                        {
                            // The detail entries are copied into fresh annex data, so the loss is
                            // saved with only its own detail information and default values for
                            // everything else.
                            donneesAnnexesInterventionPerte.DictionnaireInfosIntervention.Add(kvp.Key, kvp.Value);
                        }

                        // The loss goes through the shared IInterventionService instance, so it
                        // follows the whole SauverIntervention path, with its own sessions, inside
                        // the current one.
                        brPerte = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(interventionPerte, donneesAnnexesInterventionPerte);
                        br.Merge(brPerte);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Material accounting is written for a new intervention, so no previous
                    // accounting movement id is passed (null), unlike on the update path.
                    br.Merge(EnregistrerComptaMatIntervention(intervention, numero, null, donneesAnnexes.EstEcartSurRegistreElab));
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            //fin 'ajoutIntervention
        }

        /// <summary>
        /// Ajouter les mouvements divers liés à l'intervention
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="numero"></param>
        /// <param name="donneesAnnexes"></param>
        /// <returns></returns>
        private BusinessResult AjouterMvtDiversIntervention(Intervention intervention, int numero,
            DonneesAnnexesIntervention donneesAnnexes)
        {
            // A fresh result is returned to AjouterIntervention or ModifierIntervention, which
            // merge it into their own.
            BusinessResult br = new BusinessResult();

            //Récupération de la liste des produits commercialisables dont des opérations font référence,
            //permettra de savoir si l'on doit créer un mouvement divers d'entrée stock.
            List<LotPdtAdditionnel> lotsPdtAdditionnelGenerantMouvementDivers = InterventionRules.DonnerLotsPdtAdditionnelPourMouvementDivers(intervention);

            // When no movement is needed, it returns before ModifierOperationsMouvementsDivers, so
            // operations are not written through this method in that case.
            if (!MouvementDiversEstAGenerer(intervention, lotsPdtAdditionnelGenerantMouvementDivers, donneesAnnexes.EstMvtFonteSucreAvecRegistreCaveEtERP))
            {
                return br;
            }

            GestionCom.Stock.Divers mvtDivers;
            string commentaire = GenererCommentaireMvtDivers(intervention);
            // The header is built from the intervention, a generated comment and the intervention
            // number. Each later step adds detail lines to it.
            InterventionTransformation.InterventionVersEnteteMvtDivers(out mvtDivers, intervention, commentaire, numero);

            // Writes each operation to the database and adds its stock detail line. This must run
            // before the header is saved below, because the save only happens once detail lines
            // exist.
            br.Merge(ModifierOperationsMouvementsDivers(intervention, mvtDivers));
            if (!br.IsSuccess)
            {
                return br;
            }

            //Si nous avons des produits on ajoute les détails du mvt divers avant la création du mouvement divers
            if (lotsPdtAdditionnelGenerantMouvementDivers != null)
            {
                // The last argument says whether material accounting applies to this movement type
                // in the current cuverie setup. The same test decides the sugar-syrup line below.
                br.Merge(AjouterPdtAdditionnelDansDetailsMouvementDivers(lotsPdtAdditionnelGenerantMouvementDivers, mvtDivers, false, InterventionRules.EstMvtComptaMatACreer(intervention.TypeMvtId, GCService.EstCuveAutonome())));
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            //*******Traitement Dégorgement articles GC*********
            if (DegorgementRules.DegorgementPossedeArticlesGC(intervention))
            {
                BusinessResult brProduitListeEtDepot = AjouterProduitListeEtDepotDansDetailsMouvementDivers(intervention, mvtDivers);
                br.Merge(brProduitListeEtDepot);
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            //*******Traitement Dégorgement fournitures*********
            if (DegorgementRules.DegorgementPossedeFournitures(intervention))
            {
                BusinessResult brFournitures = AjouterFournituresDansDetailsMouvementDivers(intervention, mvtDivers);
                br.Merge(brFournitures);
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            //Ajout du produit de chaptalisation
            if (InterventionRules.EstMvtComptaMatACreer(intervention.TypeMvtId, GCService.EstCuveAutonome()) && intervention.Chaptalisation != null && intervention.Chaptalisation.Liqueur != null &&
                intervention.Chaptalisation.ProduitCommercialisableOrigId.HasValue)
            {
                BusinessResult brProduit;
                GestionCom.Produits.Produit produit = SharedServiceProviderHelper<IProduitService>.Instance.ChargerProduitParCode(ProduitCst.CodeProduitCst.LIQCH, out brProduit);
                br.Merge(brProduit);
                if (!br.IsSuccess)
                {
                    return br;
                }


                BusinessResult<Guid> brDepot = ContenuService.DonnerDepotIdDUnContenu(intervention.Chaptalisation.Liqueur.ContenuAvantMvtId.Value);
                br.Merge(brDepot);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // The syrup quantity is passed twice, once converted to double and once unchanged,
                // along with the syrup lot id.
                InterventionTransformation.ProduitEtDepotVersDetailsMvtDiversMouvementantComptaMat(mvtDivers, produit, brDepot.Value, null, (double)intervention.Chaptalisation.Liqueur.Quantite, intervention.Chaptalisation.Liqueur.LotId, intervention.Chaptalisation.Liqueur.Quantite, null);
            }

            // The header is saved only when at least one detail line was added. Otherwise nothing
            // is sent to the stock service, though the operations above are already written.
            if (mvtDivers.DiversDetail.Count > 0)
            {
                Guid? mvtDiversId;
                BusinessResult brSauverMvtDivers;
                SharedServiceProviderHelper<IMvtDiversService>.Instance.Sauver(mvtDivers, null, out mvtDiversId, out brSauverMvtDivers, false);
                br.Merge(brSauverMvtDivers);
            }

            return br;
        }

        /// <summary>
        /// Indique si un mouvement divers est a générer
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="lotsPdtAdditionnelGenerantMouvementDivers"></param>
        /// <param name="estFonteAvecRegistreCaveEtERP">Si true => Fonte de sucre avec registre de cave et erp, on ne génère pas de mouvement divers</param>
        /// <returns></returns>
        private static bool MouvementDiversEstAGenerer(Intervention intervention, List<LotPdtAdditionnel> lotsPdtAdditionnelGenerantMouvementDivers, bool estFonteAvecRegistreCaveEtERP)
        {
            // The fonte-sucre flag overrides everything else. Otherwise any operation, any
            // additional product lot, or a disgorging with supplies or GC articles is enough.
            // Example: no operations, a null lot list and no Degorgement gives false.
            return !estFonteAvecRegistreCaveEtERP &&
                   (intervention.OperationsAvantMouvement.Count > 0
                    || intervention.OperationsApresMouvement.Count > 0
                    || lotsPdtAdditionnelGenerantMouvementDivers != null
                    || (intervention.Degorgement != null &&
                        (DegorgementRules.DegorgementPossedeFournitures(intervention) || DegorgementRules.DegorgementPossedeArticlesGC(intervention))));
        }

        /// <summary>
        /// Indique si un mouvement divers est a modifier
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="estFonteAvecRegistreCaveEtERP">on ne modifie pas de mouvement divers dans le cas d'une fonte de sucre avec registre de cave en erp</param>
        /// <returns></returns>
        private static bool MouvementDiversEstAModifier(Intervention intervention, bool estFonteAvecRegistreCaveEtERP)
        {
            // A narrower test than MouvementDiversEstAGenerer: it ignores additional product lots
            // and GC articles and only checks operations and disgorging supplies, under the same
            // flag.
            return !estFonteAvecRegistreCaveEtERP && (intervention.OperationsAvantMouvement.Count > 0
                 || intervention.OperationsApresMouvement.Count > 0
                 || DegorgementRules.DegorgementPossedeFournitures(intervention));
        }

        /// <summary>
        /// Modifier les mouvements divers liés à l'intervention
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="mvtDiversARenvoyer"></param>
        /// <returns></returns>
        private static BusinessResult ModifierOperationsMouvementsDivers(
            Intervention intervention, GestionCom.Stock.Divers mvtDiversARenvoyer)
        {
            BusinessResult br = new BusinessResult();

            // Operations before the movement are written first, then those after, each tagged with
            // its moment. The first failure returns at once, so later operations are not written.
            foreach (Operation operation in intervention.OperationsAvantMouvement)
            {
                // The DAL records its errors in br, so the detail line is added only if the insert
                // succeeded.
                DAL.InterventionDAL.AjouterOperation(operation, intervention.Id, MomentOperationEnum.AvantMouvement, br);

                if (br.IsSuccess)
                {
                    br.Merge(AjouterDetailsMouvementDivers(operation, mvtDiversARenvoyer));
                }
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            foreach (Operation operation in intervention.OperationsApresMouvement)
            {
                DAL.InterventionDAL.AjouterOperation(operation, intervention.Id, MomentOperationEnum.ApresMouvement, br);
                if (br.IsSuccess)
                {
                    br.Merge(AjouterDetailsMouvementDivers(operation, mvtDiversARenvoyer));
                }
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            return br;
        }

        /// <summary>
        /// Modifier une intervention existante
        /// </summary>
        /// <param name="intervention"></param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId"></param>
        /// <param name="listeStadesContenus"></param>
        /// <param name="donneesAnnexes"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        private bool ModifierIntervention(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            List<StadeContenu> listeStadesContenus, DonneesAnnexesIntervention donneesAnnexes, out BusinessResult br)
        {
            br = new BusinessResult();
            bool transmis = false;
            // The previous accounting movement id is kept before it is cleared on the
            // intervention. It is passed to EnregistrerComptaMatIntervention later so the
            // accounting can be rebuilt against the old movement.
            Guid? mvtComptaMatIdAvant = intervention.MvtComptaMatId;
            intervention.MvtComptaMatId = null;
            BusinessResult<Intervention> brInterventionPerte;
            DonneesAnnexesIntervention donneesAnnexesPerte = new DonneesAnnexesIntervention();
            DateTime dtPerte = default(DateTime);

            // Disgorging-loss handling is split in two. This part runs before the update and
            // gathers the loss result, its annex data and its date. The part after the session
            // uses them.
            br.Merge(TraitementsModifPertesDegorgementAvantEnregistrement(intervention, dictionnaireInfosMvtDetailParMvtDetailId, out brInterventionPerte, donneesAnnexesPerte, ref dtPerte));
            if (!br.IsSuccess)
            {
                return transmis;
            }

            //Contrôle de la cohérence de la date de l'intervention
            if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                ControlerDateMouvementEnModification(intervention, br);
            }
            else if (intervention.Ecart != null)
            {
                ControlerDateEcartPourUneInterventionDeTypeEcartEnModification(intervention, br);
            }

            if (!br.IsSuccess)
            {
                return transmis;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionService)))
            {
                // The stored state is read before the header update so
                // ModifierMouvementEtTraçabilite can compare the old movements with the new ones.
                Intervention interventionAvant = DAL.InterventionDAL.ChargerInterventionParId(intervention.Id, InterventionInfosAChargerEnum.AvecMouvements, br); //On récupère l'intervention AVANT MODIF avant la mise à jour (entête)
                if (!br.IsSuccess)
                {
                    return transmis;
                }
                // A false result with no error means the DAL transmitted nothing. No movements are
                // rebuilt, and SauverIntervention then treats the intervention as new.
                transmis = DAL.InterventionDAL.ModifierIntervention(intervention, br);
                if (!br.IsSuccess)
                {
                    return transmis;
                }

                // When the header is transmitted, movements are rebuilt first. Then every
                // operation and stock movement of the intervention is deleted, and they are
                // recreated from the current data.
                if (transmis)
                {
                    if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
                    {
                        ModifierMouvementEtTraçabilite(interventionAvant, intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, br);
                    }
                    else if (intervention.Ecart != null)
                    {
                        ModifierEcartPourUneInterventionDeTypeEcart(intervention, br);
                    }
                    else
                    {
                        AlimenterListeStadesContenusParOperationsAvantMvt(intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus);
                    }

                    if (!br.IsSuccess)
                    {
                        return transmis;
                    }

                    BusinessResult brSuppressionOperations;
                    DAL.InterventionDAL.SupprimerOperationsParInterventionId(intervention.Id, out brSuppressionOperations);
                    br.Merge(brSuppressionOperations);
                    if (!br.IsSuccess)
                    {
                        return transmis;
                    }

                    BusinessResult brSuppressionMvtDivers;
                    // Called with the intervention's id, this clears the stock movements tied to
                    // it before ModifierPourMouvementsDivers recreates them.
                    SharedServiceProviderHelper<IMvtDiversService>.Instance.SupprimerParId(Guid.Empty, Guid.Empty, null, intervention.Id, out brSuppressionMvtDivers);
                    br.Merge(brSuppressionMvtDivers);
                    if (!br.IsSuccess)
                    {
                        return transmis;
                    }

                    BusinessResult brMvtDivers;
                    // The transmitted flag is recomputed here, and this value is the one returned
                    // to SauverIntervention.
                    transmis = ModifierPourMouvementsDivers(intervention, donneesAnnexes, transmis, out brMvtDivers);
                    br.Merge(brMvtDivers);
                    if (!br.IsSuccess)
                    {
                        return transmis;
                    }

                    if (br.IsSuccess)
                    {
                        br.Merge(EnregistrerComptaMatIntervention(intervention, intervention.Nr, mvtComptaMatIdAvant, donneesAnnexes.EstEcartSurRegistreElab));
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Runs after the session is disposed and whatever br holds, so the post-update loss
            // handling always gets the values gathered before the update.
            br.Merge(TraitementsModifPertesDegorgementApresEnregistrement(intervention, brInterventionPerte, donneesAnnexesPerte, dtPerte));

            return transmis;
        }

        #endregion
    }
}
