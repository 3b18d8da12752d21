/*
 * Rebuilds the TempsPassages lists (NbreJours per TypeContenant) of contents by replaying the
 * interventions the data provider returns and saving every content it changes.
 * MettreAjourTempsPassageVersBdd1270 loads the interventions and hands them to
 * MettreAjourTempsPassageParIntervention, which routes each one by movement type. Filling-type
 * movements send each destination content through
 * MettreAJourTempsPassagePourContenuAssocieAuMvtDetail and
 * CalculerTempsPassagePourMvtDetailOrigine, which reset its entries and pass the origins' entries
 * to CalculerTempsPassageResultants; exits and losses copy each origin's entries onto its
 * after-movement content. All reads and writes go through ITempsPassageRulesDataProvider1270, and
 * each result is merged into one BusinessResult, stopping as soon as it is no longer a success.
 * IterationVersDataTable and CalculerPourcentage turn one list of entries into a display table
 * with a share per entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.Cuverie.FicheInfo.Impression;
using TempsPassageColonneRG = Lanlavik.GC.Cuverie.FicheInfo.Impression.ImpressionFicheInfoLibelleRG.TempsPassageColonneRG;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    #region TempsPassageRules class
    /// <summary>
    /// Règles métier des fiches cuveries
    /// </summary>
    public static class TempsPassageRules1270
    {
        /// <summary>
        /// Mettre à jour le temps de passage des contenants en BDD.
        /// </summary>
        /// <param name="tempsPassageDataProvider">data provider du temps de passage</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult MettreAjourTempsPassageVersBdd1270(
            ITempsPassageRulesDataProvider1270 tempsPassageDataProvider)
        {
            // Déclarations
            var br = new BusinessResult();

            // Récupérer les interventions ordonnées par date
            BusinessResult<List<Intervention1270>> brListeInterventions =
                tempsPassageDataProvider.ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270.InfosEntetes);
            // A failed load returns at once with its messages merged in, so no intervention is
            // processed.
            br.Merge(brListeInterventions);
            if (!br.IsSuccess)
            {
                return br;
            }

            // Pour chaque intervention : calculer le temps passage des contenants
            br.Merge(MettreAjourTempsPassageParIntervention(brListeInterventions.Value, tempsPassageDataProvider));

            return br;
        }

        /// <summary>
        /// Processes the interventions one by one in list order. Assemblage, Apport,
        /// InventaireDeDepart, MiseBt, Remplissage and Transfert take the destination path, Sortie
        /// and Perte go to CalculerTempsPassagePourSortiesEtPertes, and any other type, such as
        /// Degorgement or EntreeStock, is skipped. The first result that is no longer a success is
        /// returned at once, and later interventions are not processed.
        /// </summary>
        public static BusinessResult MettreAjourTempsPassageParIntervention(
            List<Intervention1270> listeInterventions,
            ITempsPassageRulesDataProvider1270 tempsPassageDataProvider)
        {
            var br = new BusinessResult();
            foreach (var intervention in listeInterventions)
            {
                // TesterTypeMvt and the Sortie/Perte test use string Equals, which is ordinal and
                // case-sensitive, while the DonnerMvtsDetails selectors ignore case; a type id
                // that differs only in case matches neither branch here and is skipped.
                if (TesterTypeMvt(intervention))
                {
                    // Les détails sources du mouvement.
                    IEnumerable<MvtDetail1270> listeMvtDetailsOrigine = DonnerMvtsDetailsEnOrigine(intervention);

                    // Les détails destination du mouvement.
                    IEnumerable<MvtDetail1270> listeMvtDetailsDestination = DonnerMvtsDetailsEnDestination(intervention);

                    // Les contenus dont le temps passage a été modifié.
                    List<ContenuListe1270> listeContenuListeAModifier = new List<ContenuListe1270>();

                    // The selectors return a new empty list when the sub-object is missing, so
                    // this guard matters only when a Destinations property itself is null.
                    if (listeMvtDetailsDestination != null)
                    {
                        foreach (var mvtDestination in listeMvtDetailsDestination)
                        {
                            // A non-empty GroupeContenantsId marks a grouped destination whose
                            // contents are listed by id before and after the movement; otherwise
                            // it is a single content identified by ContenuAvantMvtId and
                            // ContenuApresMvtId.
                            if (!mvtDestination.GroupeContenantsId.IsNullOrEmpty())
                            {
                                // Loads all of the group's before-movement contents in one call,
                                // so that each after-movement content can be matched to its
                                // earlier state by ContenantId.
                                BusinessResult<List<ContenuListe1270>> brListeContenuAvantMvt =
                                    tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(mvtDestination.ContenusDuGroupeAvantMvt,
                                         intervention.Dt);
                                // Every provider call follows the same pattern: merge into br,
                                // then return as soon as br is no longer a success, so no later
                                // step runs on a failed load.
                                br.Merge(brListeContenuAvantMvt);
                                if (!br.IsSuccess)
                                {
                                    return br;
                                }

                                foreach (var contenuId in mvtDestination.ContenusDuGroupeApresMvt)
                                {
                                    // Loaded on its own at intervention.Dt; its ContenantId is the
                                    // key used to find the same container's earlier state in the
                                    // list loaded above.
                                    BusinessResult<ContenuListe1270> brContenuAssocieAuMvtDetailDestination =
                                        tempsPassageDataProvider.DonnerContenuListe(contenuId, intervention.Dt);

                                    br.Merge(brContenuAssocieAuMvtDetailDestination);
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                    // Starts at 0 for each destination content. The callee
                                    // accumulates it over the origins only in its own copy and
                                    // never returns it, so nothing carries over from one
                                    // destination to the next.
                                    decimal quantiteAjouteeParMvtDetailOrigine = 0;

                                    // le contenu à modifier
                                    ContenuListe1270 contenuAssocieAuMvtDetailDestinationAvantMvt =
                                        brListeContenuAvantMvt.Value.FirstOrDefault(c =>
                                            c.ContenantId == brContenuAssocieAuMvtDetailDestination.Value.ContenantId);

                                    // Clears and rebuilds this after-movement content from its
                                    // earlier state and the origins, then appends it to
                                    // listeContenuListeAModifier for the save loop below.
                                    br.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(tempsPassageDataProvider,
                                        intervention,
                                        listeMvtDetailsOrigine,
                                        listeContenuListeAModifier,
                                        mvtDestination,
                                        brContenuAssocieAuMvtDetailDestination.Value,
                                        quantiteAjouteeParMvtDetailOrigine,
                                        contenuAssocieAuMvtDetailDestinationAvantMvt));
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                }
                            }
                            else
                            {
                                // Temps passage d'un mvtDetailDestination pour un contenu associé
                                if (mvtDestination.ContenuApresMvtId.HasValue)
                                {
                                    // Reached only when ContenuApresMvtId has a value; a
                                    // single-content destination without it is skipped entirely.
                                    BusinessResult<ContenuListe1270> brContenuAssocieAuMvtDetailDestination =
                                        tempsPassageDataProvider.DonnerContenuListe(mvtDestination.ContenuApresMvtId.Value, intervention.Dt);

                                    br.Merge(brContenuAssocieAuMvtDetailDestination);
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }

                                    // Unlike the grouped case, the earlier state comes from the
                                    // explicit ContenuAvantMvtId. Its .Value requires the id to be
                                    // set, and a null id throws InvalidOperationException instead
                                    // of producing a failed result.
                                    ContenuListe1270 contenuAssocieAuMvtDetailDestination = brContenuAssocieAuMvtDetailDestination.Value;
                                    decimal quantiteAjouteeParMvtDetailOrigine = 0;

                                    // le contenu à modifier
                                    BusinessResult<ContenuListe1270> br_ = tempsPassageDataProvider.
                                        DonnerContenuListe(mvtDestination.ContenuAvantMvtId.Value, intervention.Dt);
                                    br.Merge(br_);
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                    ContenuListe1270 contenuAssocieAuMvtDetailDestinationAvantMvt = br_.Value;

                                    // Same rebuild as in the grouped case, but the earlier state
                                    // is given directly rather than matched by ContenantId.
                                    br.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(tempsPassageDataProvider,
                                        intervention,
                                        listeMvtDetailsOrigine,
                                        listeContenuListeAModifier,
                                        mvtDestination,
                                        contenuAssocieAuMvtDetailDestination,
                                        quantiteAjouteeParMvtDetailOrigine,
                                        contenuAssocieAuMvtDetailDestinationAvantMvt));
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                }
                            }
                        }

                        // Modifier les contenus dont le temps passage a été modifié
                        foreach (var contenuListeAModifier in listeContenuListeAModifier)
                        {
                            // Saving waits until every destination of the intervention has been
                            // rebuilt. Each list entry, duplicates included, is converted at
                            // intervention.Dt and written through ModifierContenu.
                            Contenu1270 contenu = ContenuRules1270.TransformerContenuListeEnContenu(contenuListeAModifier,
                                intervention.Dt);
                            br.Merge(tempsPassageDataProvider.ModifierContenu(contenu));
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }
                else if (CuverieCst1270.TypeMvt.Sortie.Equals(intervention.TypeMvtId) ||
                         CuverieCst1270.TypeMvt.Perte.Equals(intervention.TypeMvtId))
                {
                    // Les détails sources du mouvement.
                    IEnumerable<MvtDetail1270> listeMvtDetailsOrigine = DonnerMvtsDetailsEnOrigine(intervention);

                    // The helper only merges into the br it receives and returns that same
                    // instance, so reassigning it keeps all earlier messages.
                    br = CalculerTempsPassagePourSortiesEtPertes(tempsPassageDataProvider, br, intervention, listeMvtDetailsOrigine);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// True only for the six movement types sent down the destination path: Assemblage, Apport,
        /// InventaireDeDepart, MiseBt, Remplissage and Transfert.
        /// </summary>
        private static bool TesterTypeMvt(Intervention1270 intervention)
        {
            return CuverieCst1270.TypeMvt.Assemblage.Equals(intervention.TypeMvtId)
                    || CuverieCst1270.TypeMvt.Apport.Equals(intervention.TypeMvtId)
                    || CuverieCst1270.TypeMvt.InventaireDeDepart.Equals(intervention.TypeMvtId)
                    || CuverieCst1270.TypeMvt.MiseBt.Equals(intervention.TypeMvtId)
                    || CuverieCst1270.TypeMvt.Remplissage.Equals(intervention.TypeMvtId)
                    || CuverieCst1270.TypeMvt.Transfert.Equals(intervention.TypeMvtId);
        }

        /// <summary>
        /// Met à jour le temps passage du contenu associé à un mouvement détail, comme destination de l'intervention courante.
        /// Le temps passage des contenus sources est transmis au contenu détail dont le temps passage a été nulifié.
        /// </summary>
        /// <param name="tempsPassageDataProvider">tempsPassageDataProvider</param>
        /// <param name="intervention">intervention en cours.</param>
        /// <param name="listeMvtDetailsOrigine">liste des mouvements détails sources.</param>
        /// <param name="listeContenuListeAModifier">liste des contenus dont le temps passage a été mis à jour.</param>
        /// <param name="mvtDetailDestination">mouvement détail destination.</param>
        /// <param name="contenuAssocieAuMvtDetailDestination">contenu associé au mouvement détail destination.</param>
        /// <param name="quantiteAjouteeParMvtDetailOrigine">quantité ajoutée par le mouvementDétail en cours pour le contenu associé au mvtDetailDestination</param>
        /// <returns>Business result</returns>
        private static BusinessResult MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(
            ITempsPassageRulesDataProvider1270 tempsPassageDataProvider,
            Intervention1270 intervention,
            IEnumerable<MvtDetail1270> listeMvtDetailsOrigine,
            List<ContenuListe1270> listeContenuListeAModifier,
            MvtDetail1270 mvtDetailDestination,
            ContenuListe1270 contenuAssocieAuMvtDetailDestination,
            decimal quantiteAjouteeParMvtDetailOrigine,
            ContenuListe1270 contenuAssocieAuMvtDetailDestinationAvantMvt)
        {
            // The entries are cleared before VerifierTypeProduit runs. As a result, the
            // destination keeps its earlier entries only when that earlier state exists and its
            // product type is unchanged; otherwise it starts from an empty list.
            var br = new BusinessResult();
            contenuAssocieAuMvtDetailDestination.TempsPassages.Clear();
            VerifierTypeProduit(contenuAssocieAuMvtDetailDestination, contenuAssocieAuMvtDetailDestinationAvantMvt);
            // With no origins, as for Apport, InventaireDeDepart and Remplissage, whose origin
            // list is always empty, the destination keeps just what VerifierTypeProduit gave it.
            if (listeMvtDetailsOrigine != null)
            {
                foreach (var mvtDetailOrigine in listeMvtDetailsOrigine)
                {
                    // Grouped and single-content origins differ only in how the before and after
                    // states are found. Both end in CalculerTempsPassagePourMvtDetailOrigine,
                    // which returns the updated running quantity.
                    if (!mvtDetailOrigine.GroupeContenantsId.IsNullOrEmpty())
                    {
                        // For a grouped origin, the after-movement contents are loaded in one
                        // call, and each before-movement content is then paired with its after
                        // state by ContenantId.
                        BusinessResult<List<ContenuListe1270>> brListeContenuApresMvt =
                            tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(mvtDetailOrigine.ContenusDuGroupeApresMvt,
                                intervention.Dt);
                        br.Merge(brListeContenuApresMvt);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        // Each before-movement content of the group is one source, and the running
                        // quantity is fed back after each call. Every source therefore adds the
                        // whole mvtDetailOrigine.Quantite again: a group of three contents on an
                        // origin of quantity 100 raises the total by 300.
                        foreach (var contenuId in mvtDetailOrigine.ContenusDuGroupeAvantMvt)
                        {
                            BusinessResult<ContenuListe1270> brContenuAssocieAuMvtDetailOrigine =
                                tempsPassageDataProvider.DonnerContenuListe(contenuId, intervention.Dt);

                            br.Merge(brContenuAssocieAuMvtDetailOrigine);
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            // le contenu à modifier
                            ContenuListe1270 contenuAssocieAuMvtDetailOrigineApresMvmt =
                                brListeContenuApresMvt.Value.FirstOrDefault(c =>
                                     c.ContenantId == brContenuAssocieAuMvtDetailOrigine.Value.ContenantId);

                            // Calcul du temps passage pour un contenu associé à un MvtDetailOrigine
                            quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassagePourMvtDetailOrigine(listeContenuListeAModifier,
                                mvtDetailDestination,
                                contenuAssocieAuMvtDetailDestination,
                                quantiteAjouteeParMvtDetailOrigine,
                                mvtDetailOrigine,
                                brContenuAssocieAuMvtDetailOrigine.Value,
                                contenuAssocieAuMvtDetailOrigineApresMvmt);
                        }
                    }
                    else
                    {
                        // A single-content origin needs both ContenuAvantMvtId and
                        // ContenuApresMvtId set, since .Value throws InvalidOperationException on
                        // a null id.
                        BusinessResult<ContenuListe1270> br_ =
                            tempsPassageDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId.Value,
                                intervention.Dt);
                        br.Merge(br_);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        ContenuListe1270 contenuAssocieAuMvtDetailOrigine = br_.Value;
                        // le contenu associé à modifier
                        BusinessResult<ContenuListe1270> br__ = tempsPassageDataProvider.
                            DonnerContenuListe(mvtDetailOrigine.ContenuApresMvtId.Value, intervention.Dt);
                        br.Merge(br__);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        ContenuListe1270 contenuAssocieAuMvtDetailOrigineApresMvmt = br__.Value;

                        // Calcul du temps passage pour un contenu associé à un MvtDetailOrigine
                        quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassagePourMvtDetailOrigine(
                            listeContenuListeAModifier,
                            mvtDetailDestination,
                            contenuAssocieAuMvtDetailDestination,
                            quantiteAjouteeParMvtDetailOrigine,
                            mvtDetailOrigine,
                            contenuAssocieAuMvtDetailOrigine,
                            contenuAssocieAuMvtDetailOrigineApresMvmt);
                    }
                }
            }

            // The destination is queued for saving once all origins have been passed to it,
            // whether or not any origin existed.
            listeContenuListeAModifier.Add(contenuAssocieAuMvtDetailDestination);
            return br;
        }

        /// <summary>
        /// Exits and losses have no destinations. Each origin's after-movement content takes over
        /// the entries of its before-movement state and is saved at once, without the
        /// QuantiteInitiale test used on the destination path. The method merges into the br it
        /// receives and returns that same instance, stopping at the first failure.
        /// </summary>
        private static BusinessResult CalculerTempsPassagePourSortiesEtPertes(ITempsPassageRulesDataProvider1270 tempsPassageDataProvider,
            BusinessResult br,
            Intervention1270 intervention,
            IEnumerable<MvtDetail1270> listeMvtDetailsOrigine)
        {
            foreach (var mvtDetailOrigine in listeMvtDetailsOrigine)
            {
                if (!mvtDetailOrigine.GroupeContenantsId.IsNullOrEmpty())
                {
                    // The ids loaded here are ContenusDuGroupeApresMvt, so brListeContenuAvantMvt
                    // holds the group's after-movement contents, which the loop below matches by
                    // ContenantId.
                    BusinessResult<List<ContenuListe1270>> brListeContenuAvantMvt =
                        tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(mvtDetailOrigine.ContenusDuGroupeApresMvt,
                            intervention.Dt);
                    br.Merge(brListeContenuAvantMvt);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    foreach (var contenuId in mvtDetailOrigine.ContenusDuGroupeAvantMvt)
                    {
                        BusinessResult<ContenuListe1270> brContenuAssocieAuMvtDetailOrigine =
                            tempsPassageDataProvider.DonnerContenuListe(contenuId, intervention.Dt);

                        br.Merge(brContenuAssocieAuMvtDetailOrigine);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        ContenuListe1270 contenuAssocieAuMvtDetailOrigine = brContenuAssocieAuMvtDetailOrigine.Value;
                        // FirstOrDefault can return null when no after-movement content shares the
                        // ContenantId. Such a content has nothing to carry the values onto.
                        ContenuListe1270 contenuAssocieAuMvtDetailOrigineApresMvmt =
                            brListeContenuAvantMvt.Value.FirstOrDefault(c =>
                                 c.ContenantId == brContenuAssocieAuMvtDetailOrigine.Value.ContenantId);
                        if (contenuAssocieAuMvtDetailOrigineApresMvmt == null)
                        {
                            continue;
                        }

                        // List.AddRange copies references, so the after-movement content ends up
                        // sharing the same TempsPassage1270 objects as its before-movement state.
                        contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.Clear();
                        contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.AddRange(contenuAssocieAuMvtDetailOrigine
                            .TempsPassages);
                        // Saved right away for each content, unlike the destination path, which
                        // batches its saves per intervention.
                        Contenu1270 contenu = ContenuRules1270.TransformerContenuListeEnContenu(
                            contenuAssocieAuMvtDetailOrigineApresMvmt, intervention.Dt);
                        br.Merge(tempsPassageDataProvider.ModifierContenu(contenu));
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }
                else
                {
                    // A single-content origin is read by its before and after ids, and each .Value
                    // requires that id to be set.
                    BusinessResult<ContenuListe1270> br_ = tempsPassageDataProvider.
                        DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId.Value, intervention.Dt);
                    br.Merge(br_);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    ContenuListe1270 contenuAssocieAuMvtDetailOrigine = br_.Value;

                    // le contenu associé à modifier
                    BusinessResult<ContenuListe1270> br__ = tempsPassageDataProvider.
                        DonnerContenuListe(mvtDetailOrigine.ContenuApresMvtId.Value, intervention.Dt);
                    br.Merge(br__);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    ContenuListe1270 contenuAssocieAuMvtDetailOrigineApresMvmt = br__.Value;
                    // Same replacement as in the grouped branch: the after state's entries become
                    // references to the before state's entries.
                    contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.Clear();
                    contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.AddRange(contenuAssocieAuMvtDetailOrigine
                        .TempsPassages);

                    Contenu1270 contenu = ContenuRules1270.TransformerContenuListeEnContenu(
                        contenuAssocieAuMvtDetailOrigineApresMvmt, intervention.Dt);
                    br.Merge(tempsPassageDataProvider.ModifierContenu(contenu));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Si le type de produit du mouvementDétail destination est différent de celui du mouvementDétail origine, temps passage mis à zéro
        /// sinon transfert du temps passage
        /// </summary>
        /// <param name="contenuAssocieAuMvtDetailDestination">contenu associé au mouvement détail destination</param>
        /// <param name="contenuAssocieAuMvtDetailDestinationAvantMvt">contenu associé au mouvement détail destination</param>
        private static void VerifierTypeProduit(ContenuListe1270 contenuAssocieAuMvtDetailDestination,
            ContenuListe1270 contenuAssocieAuMvtDetailDestinationAvantMvt)
        {
            // With no earlier state (null), nothing is copied, and the destination keeps the empty
            // list its caller left.
            if (contenuAssocieAuMvtDetailDestinationAvantMvt != null)
            {
                // By operator precedence this reads as (both TypeProduitId null) or (destination
                // type not null and equal to the earlier one). A null destination type with a
                // non-null earlier type counts as a change, and nothing is copied.
                if (contenuAssocieAuMvtDetailDestination.TypeProduitId == null &&
                    contenuAssocieAuMvtDetailDestinationAvantMvt.TypeProduitId == null ||
                    contenuAssocieAuMvtDetailDestination.TypeProduitId != null &&
                    contenuAssocieAuMvtDetailDestination.TypeProduitId.Equals(contenuAssocieAuMvtDetailDestinationAvantMvt.TypeProduitId))
                {
                    contenuAssocieAuMvtDetailDestination.TempsPassages.AddRange(
                        contenuAssocieAuMvtDetailDestinationAvantMvt.TempsPassages);
                    // An unchanged product with no earlier entries still gets one entry of
                    // NbreJours 0 for the destination's own ContenantListe.TypeContenant, so
                    // ContenantListe must be set here.
                    if (contenuAssocieAuMvtDetailDestination.TempsPassages.Count == 0)
                    {
                        contenuAssocieAuMvtDetailDestination.TempsPassages.Add(new TempsPassage1270
                        {
                            NbreJours = 0,
                            TypeContenant = contenuAssocieAuMvtDetailDestination.ContenantListe.TypeContenant
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Handles one source content for one destination. It refreshes the source's after-movement
        /// state, picks the entries the source contributes, passes them to
        /// IContenuRules1270.CalculerTempsPassageResultants, and returns the running quantity plus
        /// mvtDetailOrigine.Quantite. Example: origins of quantity 30 and 20 called in turn receive
        /// 0 then 30, and the method returns 30 then 50.
        /// </summary>
        private static decimal CalculerTempsPassagePourMvtDetailOrigine(List<ContenuListe1270> listeContenuListeAModifier,
            MvtDetail1270 mvtDetailDestination,
            ContenuListe1270 contenuAssocieAuMvtDetailDestination,
            decimal quantiteAjouteeParMvtDetailOrigine,
            MvtDetail1270 mvtDetailOrigine,
            ContenuListe1270 contenuAssocieAuMvtDetailOrigine,
            ContenuListe1270 contenuAssocieAuMvtDetailOrigineApresMvmt)
        {
            // Only a source that still holds quantity after the movement (QuantiteInitiale above
            // 0) has its after state refreshed with the before-movement entries and is queued for
            // saving; an emptied source is not queued here.
            if (contenuAssocieAuMvtDetailOrigineApresMvmt.QuantiteInitiale > 0)
            {
                contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.Clear();
                contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.AddRange(contenuAssocieAuMvtDetailOrigine
                    .TempsPassages);
                listeContenuListeAModifier.Add(contenuAssocieAuMvtDetailOrigineApresMvmt);
            }

            // By default the source's own list is passed on; it is replaced below only when the
            // product type differs.
            List<TempsPassage1270> tempsPassagesOrigine = contenuAssocieAuMvtDetailOrigine.TempsPassages;
            // Le type de produit
            if (contenuAssocieAuMvtDetailDestination.TypeProduitId == null &&
                contenuAssocieAuMvtDetailOrigine.TypeProduitId != null ||
                contenuAssocieAuMvtDetailDestination.TypeProduitId != null &&
                !contenuAssocieAuMvtDetailDestination.TypeProduitId.Equals(
                    contenuAssocieAuMvtDetailOrigine.TypeProduitId))
            {
                // Si le type de produit du mouvementDétail destination est différent de celui du mouvementDétail
                // origine, temps passage mis à zéro sinon transfert du temps passage
                // Zeroed copies are used, so the source's own entries, which the after-state list
                // above shares, keep their values.
                tempsPassagesOrigine = contenuAssocieAuMvtDetailOrigine.TempsPassages
                    .Select(tempsPassage => new TempsPassage1270 { NbreJours = 0, TypeContenant = tempsPassage.TypeContenant })
                    .ToList();
            }

            // Receives the chosen source entries, the destination content, the origin and
            // destination quantities, and the quantity already contributed by earlier sources of
            // this destination.
            IContenuRules1270.CalculerTempsPassageResultants
                (
                    tempsPassagesOrigine,
                    contenuAssocieAuMvtDetailDestination,
                    mvtDetailOrigine.Quantite,
                    mvtDetailDestination.Quantite,
                    quantiteAjouteeParMvtDetailOrigine
                );

            // This source's quantity is added only after the call, so the value passed above
            // covers only the sources processed before it.
            quantiteAjouteeParMvtDetailOrigine += mvtDetailOrigine.Quantite;
            return quantiteAjouteeParMvtDetailOrigine;
        }

        /// <summary>
        /// Selects the source movement details by a case-insensitive match on TypeMvtId. Apport,
        /// EntreeStock, InventaireDeDepart, Remplissage and any unknown type give a new empty list.
        /// Assemblage, MiseBt, Perte, Sortie and Transfert give that sub-object's Origines, or an
        /// empty list when the sub-object is null.
        /// </summary>
        public static List<MvtDetail1270> DonnerMvtsDetailsEnOrigine(Intervention1270 intervention)
        {
            var listeMvtDetailsOrigine = new List<MvtDetail1270>();
            string typeMvtId = intervention.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsOrigine;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Assemblage == null ? listeMvtDetailsOrigine : intervention.Assemblage.Origines;
            }

            // Returns a one-item list holding FonteSucre.VinBase, which requires FonteSucre to be
            // set. Degorgement is not in TesterTypeMvt, so the flow in this class never reaches
            // this branch.
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return new List<MvtDetail1270>() { intervention.FonteSucre.VinBase };
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsOrigine;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsOrigine;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.MiseBt == null ? listeMvtDetailsOrigine : intervention.MiseBt.Origines;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Perte == null ? listeMvtDetailsOrigine : intervention.Perte.Origines;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsOrigine;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Sortie == null ? listeMvtDetailsOrigine : intervention.Sortie.Origines;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Transfert == null ? listeMvtDetailsOrigine : intervention.Transfert.Origines;
            }

            return listeMvtDetailsOrigine;
        }

        /// <summary>
        /// Mirror of DonnerMvtsDetailsEnOrigine for destinations. Perte, Sortie and any unknown
        /// type give a new empty list; the other types give the sub-object's Destinations, or an
        /// empty list when the sub-object is null.
        /// </summary>
        public static List<MvtDetail1270> DonnerMvtsDetailsEnDestination(Intervention1270 intervention)
        {
            var listeMvtDetailsDestination = new List<MvtDetail1270>();
            string typeMvtId = intervention.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Apport == null ? listeMvtDetailsDestination : intervention.Apport.Destinations;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Assemblage == null ? listeMvtDetailsDestination : intervention.Assemblage.Destinations;
            }

            // Degorgement uses FonteSucre.Liqueur as its single destination, which also requires
            // FonteSucre to be set.
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return new List<MvtDetail1270>() { intervention.FonteSucre.Liqueur };
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.EntreeStock == null ? listeMvtDetailsDestination : intervention.EntreeStock.Destinations;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.InventaireDepart == null ? listeMvtDetailsDestination : intervention.InventaireDepart.Destinations;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.MiseBt == null ? listeMvtDetailsDestination : intervention.MiseBt.Destinations;
            }

            // Perte and Sortie have no destinations, which is why
            // MettreAjourTempsPassageParIntervention handles them through their origins only.
            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsDestination;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Remplissage == null ? listeMvtDetailsDestination : intervention.Remplissage.Destinations;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                return listeMvtDetailsDestination;
            }

            if (string.Equals(typeMvtId, CuverieCst1270.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                return intervention.Transfert == null ? listeMvtDetailsDestination : intervention.Transfert.Destinations;
            }

            return listeMvtDetailsDestination;
        }

        /// <summary>
        /// Permet de transformer la liste d'itérations des temps de passage des contenants du JP en DataTable afin d'être afficher sur la fiche info
        /// </summary>
        /// <param name="listeTemps">contenu de la liste</param>
        /// <returns>DataTable du tableau</returns>
        public static DataTable IterationVersDataTable(List<TempsPassage1270> listeTemps)
        {
            // Locale governs string comparison in the table, and InvariantCulture keeps it
            // independent of the current culture.
            var tableau = new DataTable
            {
                Locale = CultureInfo.InvariantCulture
            };

            // Instanciation des colonnes temps passages
            var column = new DataColumn
            {
                DataType = typeof(string),
                ColumnName = TempsPassageColonneRG.TypeContenantCode,
                Unique = false
            };
            tableau.Columns.Add(column);

            column = new DataColumn
            {
                DataType = typeof(string),
                ColumnName = TempsPassageColonneRG.TypeContenantLib,
                Unique = false
            };
            tableau.Columns.Add(column);

            column = new DataColumn
            {
                DataType = typeof(int),
                ColumnName = TempsPassageColonneRG.NbJours,
                Unique = false
            };
            tableau.Columns.Add(column);

            column = new DataColumn
            {
                DataType = typeof(decimal),
                ColumnName = TempsPassageColonneRG.Pourcentage,
                Unique = false
            };
            tableau.Columns.Add(column);

            // Each entry becomes one row, in list order; an empty list yields a table with its
            // four columns and no rows.
            foreach (TempsPassage1270 tpsPassage in listeTemps)
            {
                // instanciation d'une nouvelle ligne dans le DataTable avec le format défini précédemment (colonnes)
                DataRow ligne = tableau.NewRow();

                // attribution des colonnes de la ligne
                ligne[TempsPassageColonneRG.TypeContenantCode] = tpsPassage.TypeContenant.GetResourceString();
                // The code column takes GetResourceString() and the label column takes
                // GetDataValue() of the same TypeContenant.
                ligne[TempsPassageColonneRG.TypeContenantLib] = tpsPassage.TypeContenant.GetDataValue();
                ligne[TempsPassageColonneRG.NbJours] = tpsPassage.NbreJours;
                // The share is recomputed from the full list for every row, so building the table
                // costs time proportional to the square of the list length.
                ligne[TempsPassageColonneRG.Pourcentage] = CalculerPourcentage(tpsPassage, listeTemps);

                // rajout de la liste dans le datatable
                tableau.Rows.Add(ligne);
            }

            // DefaultView has no sort or filter set here, so ToTable returns a new table with the
            // same rows in the same order.
            return tableau.DefaultView.ToTable();
        }

        /// <summary>
        /// calcul le pourcentage de temps passage par type de contenant
        /// </summary>
        /// <param name="tempsAconvertir">l'objet temps passage selectionné par l'utilisateur</param>
        /// <param name="listeTempsPassage">liste de temps passage</param>
        /// <returns>le pourcentage de la valeur arrondie du temps passage en paramètre</returns>
        public static decimal CalculerPourcentage(TempsPassage1270 tempsAconvertir, List<TempsPassage1270> listeTempsPassage)
        {
            // Stays 0 for a null or empty list, a zero total, or an entry of zero days; the total
            // test also keeps the division from dividing by zero.
            decimal result = 0;
            decimal total = 0;

            if (!listeTempsPassage.IsNullOrEmpty())
            {
                foreach (TempsPassage1270 temps in listeTempsPassage)
                {
                    total += temps.NbreJours;
                }

                // Example: entries of 10 and 20 days give a total of 30 and raw shares of 1000/30
                // = 33.33… and 2000/30 = 66.66…, which Lanlavik.Math.Round then brings to
                // NbDecimales.DEUX_DECIMALES in Floor mode.
                result = total > 0 && tempsAconvertir.NbreJours > 0
                    ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Floor, ((tempsAconvertir.NbreJours * 100) / total), NbDecimales.DEUX_DECIMALES)
                    : 0;
            }

            return result;
        }
    }
    #endregion
}
