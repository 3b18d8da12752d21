/*
 * Rebuilds the time-in-container history of stored contents from recorded movement interventions
 * and saves it, and turns such a history into a print table with percentage shares. Each history
 * is a list of TempsPassage entries, each giving a number of days for a container type. The entry
 * point loads the interventions from the data provider and walks them one at a time. For
 * filling-type movements, each destination content is cleared, seeded from its own pre-movement
 * history when the product type is unchanged, then combined with every origin's history, and the
 * touched contents are saved at the end of that intervention. For exits and losses, the
 * pre-movement history is copied onto the post-movement content. Every provider call is merged
 * into one BusinessResult, the first failure stops the walk, and writes already made are not
 * undone here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.FicheInfo.Impression;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public static class TempsPassageRules
    {

        /// <summary>
        /// Asks the provider for interventions in date order, with main infos and movement details,
        /// and hands the list to MettreAjourTempsPassageParIntervention; a failed load returns
        /// before any content is touched.
        /// </summary>
        public static BusinessResult MettreAjourTempsPassageVersBdd1270(ITempsPassageRulesDataProvider tempsPassageDataProvider)
        {
            BusinessResult br = new BusinessResult();

            // MAJ de l'historique des temps passages
            BusinessResult<List<Intervention>> brListeInterventions = tempsPassageDataProvider.ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum.InfosPrincipales | InterventionInfosAChargerEnum.InfosMouvementOuIntervention);
            // Merging before the test puts the load's outcome into br, so the IsSuccess check
            // below covers it.
            br.Merge(brListeInterventions);
            if (!br.IsSuccess)
            {
                return br;
            }

            br.Merge(MettreAjourTempsPassageParIntervention(brListeInterventions.Value, tempsPassageDataProvider));

            return br;
        }

        /// <summary>
        /// Walks the interventions in list order and saves each one's changes before moving to the
        /// next. Only Assemblage, Apport, InventaireDeDepart, MiseBt, Remplissage and Transfert
        /// rebuild destination histories; Sortie and Perte only carry origin histories forward; any
        /// other type, such as Degorgement or EntreeStock, is passed over. An empty list returns
        /// the new BusinessResult untouched.
        /// </summary>
        public static BusinessResult MettreAjourTempsPassageParIntervention(List<Intervention> listeInterventions, ITempsPassageRulesDataProvider tempsPassageDataProvider)
        {
            BusinessResult br = new BusinessResult();

            foreach (Intervention intervention in listeInterventions)
            {
                if (TesterTypeMvt(intervention))
                {
                    // Origins are fetched once per intervention and reused for every destination,
                    // so each destination content is combined with all origins of the movement.
                    IEnumerable<MvtDetail> listeMvtDetailsDestination = DonnerMvtsDetailsEnDestination(intervention);
                    IEnumerable<MvtDetail> listeMvtDetailsOrigine = DonnerMvtsDetailsEnOrigine(intervention);
                    // Collects every content whose history changed in this intervention; it is
                    // written only after all destinations are processed, and duplicates are not
                    // removed, since each destination can queue the same origin content again.
                    var listeContenuListeAModifier = new List<ContenuListe>();

                    // A null list, meaning the movement's Destinations list is null, skips the
                    // intervention entirely, save loop included.
                    if (listeMvtDetailsDestination != null)
                    {
                        foreach (MvtDetail mvtDetailDestination in listeMvtDetailsDestination)
                        {
                            // Group movement: the detail covers several contents through the
                            // ContenusDuGroupeAvantMvt and ContenusDuGroupeApresMvt id lists
                            // instead of single before/after ids.
                            if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                            {
                                //Charger la liste des contenus en mode groupe Avant mvt
                                BusinessResult<List<ContenuListe>> brListeContenuListeDuGroupeAvantMvt = tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(mvtDetailDestination.ContenusDuGroupeAvantMvt, intervention.Dt);
                                br.Merge(brListeContenuListeDuGroupeAvantMvt);
                                if (!br.IsSuccess)
                                {
                                    return br;
                                }

                                //Boucle sur la liste des contenus Après mvt associés au Mvtdetail destination
                                foreach (Guid contenuAssocieAuMvtDetailDestinationId in mvtDetailDestination.ContenusDuGroupeApresMvt)
                                {
                                    // Each after-movement member is read at the intervention date;
                                    // its before-movement counterpart is then found in the group
                                    // list by matching ContenantId, that is, the same container.
                                    BusinessResult<ContenuListe> brContenuAssocieAuMvtDetailDestination = tempsPassageDataProvider.DonnerContenuListe(contenuAssocieAuMvtDetailDestinationId, intervention.Dt);
                                    br.Merge(brContenuAssocieAuMvtDetailDestination);
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }

                                    // Restarts at 0 for every destination content, so the running
                                    // origin quantity never carries over from one destination
                                    // content to another.
                                    decimal quantiteAjouteeParMvtDetailOrigine = 0;
                                    // FirstOrDefault gives null when the container had no content
                                    // in the group before the movement; VerifierTypeProduit then
                                    // leaves the history empty instead of seeding it.
                                    ContenuListe contenuAssocieAuMvtDetailDestinationAvantMvt = brListeContenuListeDuGroupeAvantMvt.Value.FirstOrDefault(
                                        c =>
                                        {
                                            return c.ContenantId == brContenuAssocieAuMvtDetailDestination.Value.ContenantId;
                                        });

                                    // The shared listeContenuListeAModifier lets the helper queue
                                    // both the destination and any refreshed origin contents for
                                    // the save loop below.
                                    br.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(tempsPassageDataProvider, intervention, listeMvtDetailsOrigine, listeContenuListeAModifier, mvtDetailDestination,brContenuAssocieAuMvtDetailDestination.Value, quantiteAjouteeParMvtDetailOrigine, contenuAssocieAuMvtDetailDestinationAvantMvt));
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                }
                            }
                            else
                            {
                                // A single-content destination without an after-movement id has
                                // nothing to rebuild and is skipped.
                                if (mvtDetailDestination.ContenuApresMvtId.HasValue)
                                {
                                    BusinessResult<ContenuListe> brContenuListeDestination = tempsPassageDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuApresMvtId.Value, intervention.Dt);
                                    br.Merge(brContenuListeDestination);

                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }

                                    ContenuListe contenuAssocieAuMvtDetailDestination = brContenuListeDestination.Value;

                                    decimal quantiteAjouteeParMvtDetailOrigine = 0;
                                    // Requires ContenuAvantMvtId to be set whenever
                                    // ContenuApresMvtId is; calling .Value on an empty nullable
                                    // throws InvalidOperationException.
                                    BusinessResult<ContenuListe> brContenuListeDestinationAvantMvt = tempsPassageDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuAvantMvtId.Value, intervention.Dt);
                                    br.Merge(brContenuListeDestinationAvantMvt);
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }

                                    ContenuListe contenuAssocieAuMvtDetailDestinationAvantMvt = brContenuListeDestinationAvantMvt.Value;

                                    br.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(tempsPassageDataProvider, intervention, listeMvtDetailsOrigine, listeContenuListeAModifier, mvtDetailDestination, contenuAssocieAuMvtDetailDestination, quantiteAjouteeParMvtDetailOrigine, contenuAssocieAuMvtDetailDestinationAvantMvt));
                                    if (!br.IsSuccess)
                                    {
                                        return br;
                                    }
                                }
                            }
                        }

                        // Each queued list view is converted back to a Contenu dated at the
                        // intervention and written; a failed write returns at once, leaving
                        // earlier writes of this and previous interventions in place.
                        foreach (ContenuListe contenuListeAModifier in listeContenuListeAModifier)
                        {
                            Contenu contenuAEnregistrer = ContenuRules.TransformerContenuListeEnContenu(contenuListeAModifier, intervention.Dt);
                            br.Merge(tempsPassageDataProvider.ModifierContenu(contenuAEnregistrer));
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }
                else if (CuverieCst.TypeMvt.Sortie.Equals(intervention.TypeMvtId) ||
                         CuverieCst.TypeMvt.Perte.Equals(intervention.TypeMvtId))
                {
                    // Exits and losses have no destination side, so only the origin details are
                    // loaded.
                    IEnumerable<MvtDetail> listeMvtDetailsOrigine = DonnerMvtsDetailsEnOrigine(intervention);

                    // br is passed in and the same object comes back on every path, so the
                    // reassignment keeps everything merged so far.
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
        /// True for the six movement types that fill destination contents. Equals on a string
        /// constant is a case-sensitive ordinal comparison, whereas the Donner... methods below
        /// compare type ids ignoring case.
        /// </summary>
        private static bool TesterTypeMvt(Intervention intervention)
        {
            
            return (CuverieCst.TypeMvt.Assemblage.Equals(intervention.TypeMvtId) ||
                CuverieCst.TypeMvt.Apport.Equals(intervention.TypeMvtId) ||
                CuverieCst.TypeMvt.InventaireDeDepart.Equals(intervention.TypeMvtId) ||
                CuverieCst.TypeMvt.MiseBt.Equals(intervention.TypeMvtId) ||
                CuverieCst.TypeMvt.Remplissage.Equals(intervention.TypeMvtId) ||
                CuverieCst.TypeMvt.Transfert.Equals(intervention.TypeMvtId));
        }

        /// <summary>
        /// Rebuilds one destination content's history. It clears the history, lets
        /// VerifierTypeProduit seed it from the pre-movement content, and feeds each origin through
        /// CalculerTempsPassagePourMvtDetailOrigine, carrying the returned running quantity into
        /// the next call. It then queues the destination for saving. The quantity parameter is
        /// passed by value, so the caller's variable stays 0 and the running total lives only
        /// inside this call.
        /// </summary>
        private static BusinessResult MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(ITempsPassageRulesDataProvider tempsPassageDataProvider, Intervention intervention ,IEnumerable<MvtDetail> listeMvtDetailsOrigine, List<ContenuListe> listeContenuListeAModifier, MvtDetail mvtDetailDestination, ContenuListe contenuAssocieAuMvtDetailDestination, decimal quantiteAjouteeParMvtDetailOrigine, ContenuListe contenuAssocieAuMvtDetailDestinationAvantMvt)
        {
            BusinessResult br = new BusinessResult();

            //Réinitialisation de la liste des temps passages existants pour le contenu associé au Mvtdetail destination
            contenuAssocieAuMvtDetailDestination.TempsPassages.Clear();

            // Runs after Clear and before the origin loop, so the seeded entries are already in
            // place when each origin is processed.
            VerifierTypeProduit(contenuAssocieAuMvtDetailDestination, contenuAssocieAuMvtDetailDestinationAvantMvt);
            // With no origins, as for Apport, InventaireDeDepart and Remplissage, the destination
            // keeps only its seed.
            if (listeMvtDetailsOrigine != null)
            {
                foreach (MvtDetail mvtDetailOrigine in listeMvtDetailsOrigine)
                {
                    // Group origin: the after-movement members are loaded as one list, and each
                    // before-movement member is loaded on its own and paired with them by
                    // container.
                    if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                    {
                        //Charger la liste des contenus en mode groupe Après mvt
                        BusinessResult<List<ContenuListe>> brListeContenuListeDuGroupeApresMvt =
                            tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(
                                mvtDetailOrigine.ContenusDuGroupeApresMvt, intervention.Dt);
                        br.Merge(brListeContenuListeDuGroupeApresMvt);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        //Boucle sur la liste des contenus Avant mvt associés au Mvtdetail origine
                        foreach (Guid contenuAssocieAuMvtDetailOrigineId in mvtDetailOrigine.ContenusDuGroupeAvantMvt)
                        {
                            BusinessResult<ContenuListe> brContenuAssocieAuMvtDetailOrigine =
                                tempsPassageDataProvider.DonnerContenuListe(contenuAssocieAuMvtDetailOrigineId,
                                    intervention.Dt);
                            br.Merge(brContenuAssocieAuMvtDetailOrigine);
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            ContenuListe contenuAssocieAuMvtDetailOrigineApresMvmt =
                                brListeContenuListeDuGroupeApresMvt.Value.FirstOrDefault(
                                    c => { return GuidHelper.IsEqual(c.ContenantId, brContenuAssocieAuMvtDetailOrigine.Value.ContenantId); });
                            // Each group member is passed the whole mvtDetailOrigine.Quantite, so
                            // the running total grows by that quantity once per member; for
                            // example, three members with Quantite 100 raise it from 0 to 300.
                            quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassagePourMvtDetailOrigine(
                                listeContenuListeAModifier, mvtDetailDestination, contenuAssocieAuMvtDetailDestination,
                                quantiteAjouteeParMvtDetailOrigine, mvtDetailOrigine,
                                brContenuAssocieAuMvtDetailOrigine.Value, contenuAssocieAuMvtDetailOrigineApresMvmt);
                        }
                    }
                    else
                    {
                        // A non-group origin needs both ContenuAvantMvtId and ContenuApresMvtId;
                        // .Value throws if either is empty.
                        BusinessResult<ContenuListe> brContenuListeOrigine =
                            tempsPassageDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId.Value,
                                intervention.Dt);
                        br.Merge(brContenuListeOrigine);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        ContenuListe contenuAssocieAuMvtDetailOrigine = brContenuListeOrigine.Value;
                        //Cas particulier: le contenu d'origine n'est pas le même en l'initial et après mvt
                        //Dans ce cas, il y a eu décomposition de ce contenu et il n'existe plus après mvt

                        //déclaration de l'instance du contenu origine après mvt
                        BusinessResult<ContenuListe> brContenuListeOriginApresMvmt =
                            tempsPassageDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuApresMvtId.Value,
                                intervention.Dt);
                        br.Merge(brContenuListeOriginApresMvmt);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        ContenuListe contenuAssocieAuMvtDetailOrigineApresMvmt = brContenuListeOriginApresMvmt.Value;

                        // The returned value is the running total plus this origin's quantity, and
                        // the next origin receives it.
                        quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassagePourMvtDetailOrigine(listeContenuListeAModifier, mvtDetailDestination, contenuAssocieAuMvtDetailDestination, quantiteAjouteeParMvtDetailOrigine, mvtDetailOrigine, contenuAssocieAuMvtDetailOrigine, contenuAssocieAuMvtDetailOrigineApresMvmt);
                    }
                }
            }

            // Queued even when there were no origins, so a destination seeded only from its own
            // earlier history is still saved.
            listeContenuListeAModifier.Add(contenuAssocieAuMvtDetailDestination);
            return br;
        }

        /// <summary>
        /// Carries history forward unchanged for exits and losses. For every origin content, the
        /// history held before the movement replaces the one on the after-movement content, which
        /// is saved immediately instead of being batched. Quantities play no part here. Takes the
        /// caller's BusinessResult and returns that same object.
        /// </summary>
        private static BusinessResult CalculerTempsPassagePourSortiesEtPertes(ITempsPassageRulesDataProvider tempsPassageDataProvider ,BusinessResult br, Intervention intervention, IEnumerable<MvtDetail> listeMvtDetailsOrigine)
        {

            foreach (MvtDetail mvtDetailOrigine in listeMvtDetailsOrigine)
            {
                // Group origin: members before the movement come from ContenusDuGroupeAvantMvt and
                // members after from ContenusDuGroupeApresMvt, paired by ContenantId.
                if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    //Réccupérer la liste des contenus Après mvt du mvtdetail Origine
                    BusinessResult<List<ContenuListe>> brListeContenuListeDuGroupeApresMvt =
                        tempsPassageDataProvider.ChargerListeContenuListeParContenuIds(
                            mvtDetailOrigine.ContenusDuGroupeApresMvt, intervention.Dt);
                    br.Merge(brListeContenuListeDuGroupeApresMvt);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    //Boucle sur la liste des contenus Avant mvt associés au Mvtdetail origine
                    foreach (Guid contenuAssocieAuMvtDetailOrigineId in mvtDetailOrigine.ContenusDuGroupeAvantMvt)
                    {
                        BusinessResult<ContenuListe> brContenuAssocieAuMvtDetailOrigine =
                            tempsPassageDataProvider.DonnerContenuListe(contenuAssocieAuMvtDetailOrigineId,
                                intervention.Dt);
                        br.Merge(brContenuAssocieAuMvtDetailOrigine);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // Holds the before-movement member just loaded; its history is the source
                        // copied below.
                        ContenuListe contenuAssocieAuMvtDetailOrigineApresMvmt =
                            brContenuAssocieAuMvtDetailOrigine.Value;

                        // The after-movement member is looked up by ContenantId in the group list
                        // loaded above the loop.
                        ContenuListe contenuAssocieApresMvt =
                            brListeContenuListeDuGroupeApresMvt.Value.FirstOrDefault(
                                c =>
                                {
                                    return c.ContenantId == brContenuAssocieAuMvtDetailOrigine.Value.ContenantId;
                                });

                        // Clear then AddRange replaces the after-movement history instead of
                        // appending to it.
                        contenuAssocieApresMvt.TempsPassages.Clear();
                        contenuAssocieApresMvt.TempsPassages.AddRange(contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages);

                        Contenu contenuAEnregistrer = ContenuRules.TransformerContenuListeEnContenu(contenuAssocieApresMvt, intervention.Dt);
                        // Each member is saved on its own, so a failure on a later member or
                        // origin leaves earlier ones written.
                        br.Merge(tempsPassageDataProvider.ModifierContenu(contenuAEnregistrer));
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }

                }
                else
                {
                    //Réccupérer le Contenu Avant mvt associé au Mvtdetail origine
                    BusinessResult<ContenuListe> brContenuListeOriginAvantMvt =
                        tempsPassageDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId.Value,
                            intervention.Dt);
                    br.Merge(brContenuListeOriginAvantMvt);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    ContenuListe contenuAssocieAuMvtDetailOrigine = brContenuListeOriginAvantMvt.Value;


                    //Réccupérer le Contenu Après mvt associé au Mvtdetail origine
                    BusinessResult<ContenuListe> brContenuListeOriginApresMvmt =
                        tempsPassageDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuApresMvtId.Value,
                            intervention.Dt);
                    br.Merge(brContenuListeOriginApresMvmt);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }


                    ContenuListe contenuAssocieAuMvtDetailOrigineApresMvmt = brContenuListeOriginApresMvmt.Value;

                    // Same replacement as in the group case: the after-movement content takes
                    // exactly the pre-movement history.
                    contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.Clear();
                    contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.AddRange(contenuAssocieAuMvtDetailOrigine.TempsPassages);

                    Contenu contenuAEnregistrer = ContenuRules.TransformerContenuListeEnContenu(contenuAssocieAuMvtDetailOrigineApresMvmt, intervention.Dt);
                    br.Merge(tempsPassageDataProvider.ModifierContenu(contenuAEnregistrer));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Seeds the destination's history from its pre-movement content when the product type is
        /// unchanged, meaning both TypeProduitId values are null or the destination's non-null id
        /// Equals the earlier one. A missing pre-movement content or a changed type adds nothing,
        /// and the history stays as the caller cleared it. If the copy brings no entries, a single
        /// 0-day entry for the destination's container type is added. Reading that container type
        /// requires ContenantListe to be set.
        /// </summary>
        private static void VerifierTypeProduit(ContenuListe contenuAssocieAuMvtDetailDestination, ContenuListe contenuAssocieAuMvtDetailDestinationAvantMvt)
        {
            if (contenuAssocieAuMvtDetailDestinationAvantMvt != null &&
                (((contenuAssocieAuMvtDetailDestination.TypeProduitId == null) && (contenuAssocieAuMvtDetailDestinationAvantMvt.TypeProduitId == null)) ||
                ((contenuAssocieAuMvtDetailDestination.TypeProduitId != null) && (contenuAssocieAuMvtDetailDestination.TypeProduitId.Equals(contenuAssocieAuMvtDetailDestinationAvantMvt.TypeProduitId)))))
            {
                contenuAssocieAuMvtDetailDestination.TempsPassages.AddRange(contenuAssocieAuMvtDetailDestinationAvantMvt.TempsPassages);
                if (contenuAssocieAuMvtDetailDestination.TempsPassages.Count == 0)
                {
                    contenuAssocieAuMvtDetailDestination.TempsPassages.Add(new TempsPassage() { NbreJours = 0, TypeContenant = contenuAssocieAuMvtDetailDestination.ContenantListe.TypeContenant });
                }
            }
        }

        /// <summary>
        /// Passes one origin content's history into the destination and returns the updated running
        /// quantity, which the caller hands to the next origin.
        /// </summary>
        private static decimal CalculerTempsPassagePourMvtDetailOrigine(List<ContenuListe> listeContenuListeAModifier, MvtDetail mvtDetailDestination, ContenuListe contenuAssocieAuMvtDetailDestination, decimal quantiteAjouteeParMvtDetailOrigine, MvtDetail mvtDetailOrigine, ContenuListe contenuAssocieAuMvtDetailOrigine, ContenuListe contenuAssocieAuMvtDetailOrigineApresMvmt)
        {
            //Lorsque le contenu après mvt (valide à cette date) existe, on considère qu'il y a mise à jour du mvtdetail fille
            if (contenuAssocieAuMvtDetailOrigineApresMvmt.QuantiteInitiale > 0)
            {
                //Réinitialisation de la liste des temps passages existants pour le contenu associé au Mvtdetail origine Après MVt
                contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.Clear();
                // Gives the origin's after-movement content the origin's pre-movement history and
                // queues it, but only when its QuantiteInitiale is above 0; otherwise it is
                // neither changed nor saved.
                contenuAssocieAuMvtDetailOrigineApresMvmt.TempsPassages.AddRange(
                    contenuAssocieAuMvtDetailOrigine.TempsPassages);

                listeContenuListeAModifier.Add(contenuAssocieAuMvtDetailOrigineApresMvmt);
            }

            // When the product type changes between origin and destination, the origin brings its
            // volume but no aging. Zero-day copies are blended, so the shared objects added just
            // above keep their days.
            List<TempsPassage> tempsPassagesOrigine = contenuAssocieAuMvtDetailOrigine.TempsPassages;
            // The type counts as changed when the destination id is null and the origin's is not,
            // or when the destination id is non-null and not Equal to the origin's. For example,
            // destination type A and origin type B with entries of 40 and 10 days pass on as two
            // 0-day entries with the same container types.
            if ((contenuAssocieAuMvtDetailDestination.TypeProduitId == null &&
                 contenuAssocieAuMvtDetailOrigine.TypeProduitId != null) ||
                (contenuAssocieAuMvtDetailDestination.TypeProduitId != null &&
                 !contenuAssocieAuMvtDetailDestination.TypeProduitId.Equals(
                     contenuAssocieAuMvtDetailOrigine.TypeProduitId)))
            {

                tempsPassagesOrigine = contenuAssocieAuMvtDetailOrigine.TempsPassages
                    .Select(t => new TempsPassage() { NbreJours = 0, TypeContenant = t.TypeContenant })
                    .ToList();
            }

            // The combination itself is done by IContenuRules.CalculerTempsPassageResultants,
            // which receives the origin and destination quantities plus the quantity already
            // handled for earlier origins.
            IContenuRules.CalculerTempsPassageResultants(
                tempsPassagesOrigine,
                contenuAssocieAuMvtDetailDestination,
                mvtDetailOrigine.Quantite,
                mvtDetailDestination.Quantite,
                quantiteAjouteeParMvtDetailOrigine);

            // Example: with origins of 300 and 200 for one destination content, the first call
            // gets 0 and returns 300, and the second gets 300 and returns 500.
            quantiteAjouteeParMvtDetailOrigine = quantiteAjouteeParMvtDetailOrigine + mvtDetailOrigine.Quantite;
            return quantiteAjouteeParMvtDetailOrigine;
        }

        /// <summary>
        /// Returns the origin-side movement details for the intervention's type, with type ids
        /// compared ignoring case. Apport, EntreeStock, InventaireDeDepart, Remplissage and unknown
        /// types get a new empty list. So do Assemblage, Perte, Sortie, Transfert and MiseBt when
        /// their sub-object is null; otherwise their Origines is returned. Degorgement returns
        /// FonteSucre.VinBase as a one-item list and needs FonteSucre to be set.
        /// </summary>
        public static List<MvtDetail> DonnerMvtsDetailsEnOrigine(Intervention intervention)
        {
            var mvtDetails = new List<MvtDetail>();
            string typeMvtId = intervention.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Assemblage == null))
                    return mvtDetails;
                return intervention.Assemblage.Origines;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return new List<MvtDetail> { intervention.FonteSucre.VinBase };
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Perte == null))
                    return mvtDetails;
                return intervention.Perte.Origines;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase)) //Sortie BI
            {
                if ((intervention.Sortie == null))
                    return mvtDetails;
                return intervention.Sortie.Origines;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Transfert == null))
                    return mvtDetails;
                return intervention.Transfert.Origines;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.MiseBt == null))
                    return mvtDetails;
                return intervention.MiseBt.Origines;
            }
            return mvtDetails;
        }
            

        /// <summary>
        /// Mirror of DonnerMvtsDetailsEnOrigine for the destination side. Perte, Sortie and unknown
        /// types get an empty list, and Degorgement returns FonteSucre.Liqueur as one item. The
        /// other types return their sub-object's Destinations, or an empty list when that
        /// sub-object is null.
        /// </summary>
        public static List<MvtDetail> DonnerMvtsDetailsEnDestination(Intervention intervention)
        {
            var mvtDetails = new List<MvtDetail>();
            string typeMvtId = intervention.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Apport == null))
                    return mvtDetails;
                return intervention.Apport.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Assemblage == null))
                    return mvtDetails;
                return intervention.Assemblage.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return new List<MvtDetail> { intervention.FonteSucre.Liqueur };
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.EntreeStock == null))
                    return mvtDetails;
                return intervention.EntreeStock.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.InventaireDepart == null))
                    return mvtDetails;
                return intervention.InventaireDepart.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Remplissage == null))
                    return mvtDetails;
                return intervention.Remplissage.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                return mvtDetails;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.Transfert == null))
                    return mvtDetails;
                return intervention.Transfert.Destinations;
            }
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                if ((intervention.MiseBt == null))
                    return mvtDetails;
                return intervention.MiseBt.Destinations;
            }
            return mvtDetails;
        }

        /// <summary>
        /// Transforme l'itération de temps passage en data table
        /// </summary>
        /// <param name="listeTemps">L'itération à traiter</param>
        /// <returns>L'itération sous forme de table</returns>
        public static DataTable IterationVersDataTable(List<TempsPassage> listeTemps)
        {
            DataTable dt = new DataTable();
            // The invariant locale makes the table's string comparison and sorting independent of
            // the current culture.
            dt.Locale = CultureInfo.InvariantCulture;

            // Ajout des colonnes pour le remplissage du template
            DataColumn colonneTypeContenantCode = new DataColumn();
            colonneTypeContenantCode.DataType = typeof(string);
            // Rows below address cells by these same constant names; the DataRow indexer throws
            // for a name that is not a column, so both places must change together.
            colonneTypeContenantCode.ColumnName = ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.TypeContenantCode;
            colonneTypeContenantCode.Unique = false;
            dt.Columns.Add(colonneTypeContenantCode);

            DataColumn colonneTypeContenantLib = new DataColumn();
            colonneTypeContenantLib.DataType = typeof(string);
            colonneTypeContenantLib.ColumnName = ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.TypeContenantLib;
            colonneTypeContenantLib.Unique = false;
            dt.Columns.Add(colonneTypeContenantLib);

            DataColumn colonneNbreJours = new DataColumn();
            colonneNbreJours.DataType = typeof(int);
            colonneNbreJours.ColumnName = ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.NbJours;
            colonneNbreJours.Unique = false;
            dt.Columns.Add(colonneNbreJours);

            DataColumn colonnePourcentage = new DataColumn();
            colonnePourcentage.DataType = typeof(decimal);
            colonnePourcentage.ColumnName = ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.Pourcentage;
            colonnePourcentage.Unique = false;
            dt.Columns.Add(colonnePourcentage);

            foreach (TempsPassage temps in listeTemps)
            {
                DataRow dr = dt.NewRow();
                // The container type fills two columns: its data value as the code and its
                // resource string as the label.
                dr[ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.TypeContenantCode] = EnumHelper.GetDataValue<TypeContenantEnum>(temps.TypeContenant);
                dr[ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.TypeContenantLib] = EnumHelper.GetResourceString<TypeContenantEnum>(temps.TypeContenant);
                dr[ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.NbJours] = temps.NbreJours;
                // CalculerPourcentage sums the whole list again for each row, so the work grows
                // with the square of the list length.
                dr[ImpressionFicheInfoLibelleRG.TempsPassageColonneRG.Pourcentage] = CalculerPourcentage(temps, listeTemps);
                dt.Rows.Add(dr);
            }
            // ToTable on the default view returns a new copy; with no sort or filter set, rows
            // keep insertion order, and an empty list yields the four columns with no rows.
            return dt.DefaultView.ToTable();
        }
        /// <summary>
        /// Calcule le pourcentage d'un temps passage en fonction du nb de jours total de l'itération
        /// </summary>
        /// <param name="tempsAconvertir">Le temps à convertir</param>
        /// <param name="listeTempsPassage">Les temps passage de l'itération</param>
        /// <returns>Le pourcentage du temps passage</returns>
        public static decimal CalculerPourcentage(TempsPassage tempsAconvertir , List<TempsPassage> listeTempsPassage)
        {
            decimal pourcentage = 0;
            decimal nbrJrs = 0;
            if (!EnumerableHelper.IsNullOrEmpty(listeTempsPassage))
            {
                foreach (TempsPassage tempsPassage in listeTempsPassage)
                {
                    nbrJrs = nbrJrs + tempsPassage.NbreJours;
                }
                // The total test keeps the division from dividing by zero; 0-day entries, such as
                // the seed VerifierTypeProduit adds, report 0 directly.
                pourcentage = (nbrJrs > 0) && (tempsAconvertir.NbreJours > 0) ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, (tempsAconvertir.NbreJours * 100) / nbrJrs, CuverieCst.NbDecimales.DEUX_DECIMALES) : 0;
            }
            return pourcentage;

        }
    }

}
