/*
 * Applies an edited intervention's movement to the data layer and then carries its effects onto
 * the traceability contents that the movement produced. ModifierMouvement picks one data-access
 * update from the movement type. The arc helpers save links between harvest lots and a fill or an
 * apport. The descendance helper re-points operation details to child contents.
 * RepercuterModificationsMvtDetailsSurLesContenusEnDestination copies product and vintage onto
 * destination contents, creates stages, saves the contents and reports whether passage times need
 * recomputing, which RecalculerTempsPassage does. Every step merges into a BusinessResult, and
 * most of them stop at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.Context;
using Lanlavik.Data.EntLib;
using Lanlavik.Data.IP.EntLib;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.EntCom.Reglements;
using Lanlavik.GC.Common.Interfaces;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Analyses.Interfaces;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Contract.Interventions;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Interfaces;
using Lanlavik.GC.Cuverie.Livres.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Interfaces;
using Lanlavik.GC.Cuverie.Parcellaire;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Traçabilite.Interfaces;
using Lanlavik.GestionCom.Const;
using Lanlavik.ServiceModel;
using Lanlavik.GestionCom.Entities.EntCom;
using Lanlavik.GestionCom.Entities.Livres;
using Lanlavik.GestionCom.Services.LigDocCuverie;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InterventionService
    {

        #region Méthodes privées

        #region Création mvt

        /// <summary>
        /// Compares TypeMvtId case-insensitively with each known movement type in turn, and the
        /// first match returns, so at most one data-access update runs. Only the sub-object for
        /// that type is passed on. Some DAL calls write into br directly; others return a result
        /// that is merged. A null or unknown type matches no branch, and the method then does
        /// nothing and leaves br unchanged.
        /// </summary>
        private void ModifierMouvement(Intervention intervention, BusinessResult br)
        {
            var typeMvt = intervention.TypeMvtId;
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierApport(intervention.Apport, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierAssemblage(intervention.Assemblage, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.ModifierChaptalisation(intervention.Chaptalisation));
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.ModifierDegorgement(intervention.Degorgement));
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierEntreeStock(intervention.EntreeStock, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.ModifierFontesucre(intervention.FonteSucre));
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierInventaireDepart(intervention.InventaireDepart, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierPerte(intervention.Perte, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierRemplissage(intervention.Remplissage, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierSortie(intervention.Sortie, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.ModifierTransfert(intervention.Transfert, br);
                return;
            }
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.ModifierMiseEnBouteilles(intervention.MiseBt));
                return;
            }
        }

        #endregion

        #region Mise à jour des contenus AVEC traçabilité


        /// <summary>
        /// Asks TraçabiliteRules for the arcs that link the fill's content to its harvest lots,
        /// then saves them one by one through ArcService. It stops at the first failure, and arcs
        /// saved before the failing one are not undone here.
        /// </summary>
        private void AjouterArcsEntreLotsVendangesEtRemplissage(Remplissage remplissage, Traçabilite.Contenu contenuRemplissage, BusinessResult br)
        {
            var arcService = new ArcService();

            BusinessResult brArcs;
            var listeArcs = TraçabiliteRules.DonnerArcsRemplissageLotsVendanges(remplissage, contenuRemplissage, out brArcs);
            br.Merge(brArcs);
            // Tests the accumulated br rather than brArcs, so an error already held in br before
            // this call also prevents any arc from being saved.
            if (!br.IsSuccess)
            {
                return;
            }
            foreach (var arc in listeArcs)
            {
                //Sauvegarder le lien avec le(s) lot(s) de vendanges associé(s)
                arcService.SauverArc(arc, out brArcs);
                br.Merge(brArcs);
                if (!br.IsSuccess)
                {
                    return;
                }
            }


        }

        /// <summary>
        /// Works the same way as the fill version, with the arcs built from the apport and its
        /// content instead.
        /// </summary>
        private void AjouterArcsEntreLotsVendangesEtApport(Apport apport, Traçabilite.Contenu contenuApport, BusinessResult br)
        {
            var arcService = new ArcService();

            BusinessResult brArcs;
            var listeArcs = TraçabiliteRules.DonnerArcsApportLotsVendanges(apport, contenuApport, out brArcs);
            br.Merge(brArcs);
            if (!br.IsSuccess)
            {
                return;
            }
            // Each save merges into br and stops on failure, so the order of listeArcs decides
            // which arcs are already saved when an error occurs.
            foreach (var arc in listeArcs)
            {
                //Sauvegarder le lien avec le(s) lot(s) de vendanges associé(s)
                arcService.SauverArc(arc, out brArcs);
                br.Merge(brArcs);
                if (!br.IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Re-points each detail of every after-movement operation to the new child content of the
        /// same container. The child is found in listeContenus: it has the same ContenantId as the
        /// content loaded at the intervention date but a different Id. Group details have their
        /// whole ContenusDuGroupe list rewritten, while single details have only ContenuId
        /// replaced. Where no child is found, the original id is kept.
        /// </summary>
        private void MettreAJourOperationsApresMouvementAvecContenusDescendance(Intervention intervention, List<Traçabilite.Contenu> listeContenus, BusinessResult br)
        {
            var inventaireService = new InventaireService();
            BusinessResult brContenu;
            // Both load options are reused for every ChargerContenuListe call below; only the
            // container and the Stockages data are needed to match children.
            var contenuInfosAchargerEnum = ContenuListeInfosAChargerEnum.Infos;
            var contenantInfosAChargerEnum = ContenantListeInfosAChargerEnum.Stockages;

            foreach (var operation in intervention.OperationsApresMouvement)
            {
                foreach (var opeDetail in operation.Details)
                {
                    //Cas où on a un GroupeContenantsId
                    if (!GuidHelper.IsNullOrEmpty(opeDetail.GroupeContenantsId))
                    {
                        //Liste des contenus du groupe initialisé avec celle obtenue par le détail
                        var listeContenusEnfants = new List<Guid>();

                        foreach (var contenuDuGroupeId in opeDetail.ContenusDuGroupe)
                        {
                            //Le contenu du groupe est celui du détail à son noeud (par ex N0).
                            //On va chercher son père à ce noeud dans la descendance, ici N-1.
                            var contenuDuGroupe = inventaireService.ChargerContenuListe(contenuDuGroupeId, default(Guid?), null, intervention.Dt, contenuInfosAchargerEnum, contenantInfosAChargerEnum, out brContenu);
                            br.Merge(brContenu);
                            if (!brContenu.IsSuccess)
                            {
                                // A failure ends the group loop early.
                                break;
                            }
                            // A group id whose content can't be loaded at the intervention date is
                            // kept as it is, so the rewritten list keeps one entry for each id
                            // processed.
                            if (contenuDuGroupe == null)
                            {
                                listeContenusEnfants.Add(contenuDuGroupeId);
                                continue;
                            }

                            //On récupère dans la liste le contenu qui a le même contenant que celui du père et Id différent.
                            //Soit ici le contenu dans le noeud N0 d'id différent
                            var contenuFils = listeContenus.Where(contenu => GuidHelper.IsEqual(contenu.ContenantId, contenuDuGroupe.ContenantId) &&
                                                                             !GuidHelper.IsEqual(contenu.Id, contenuDuGroupe.Id))
                                                        .FirstOrDefault();

                            // Example: group id A sits in container C1 and listeContenus holds A2
                            // in C1, so A2 replaces A. If no other content shares C1, A is kept.
                            if (contenuFils == null)
                            {
                                listeContenusEnfants.Add(contenuDuGroupeId);
                                continue;
                            }

                            listeContenusEnfants.Add(contenuFils.Id);
                        }

                        // Rewrites the list in place, so any other holder of the same list
                        // instance sees the child ids, in the same order as the original ids.
                        opeDetail.ContenusDuGroupe.Clear();
                        opeDetail.ContenusDuGroupe.AddRange(listeContenusEnfants);
                    }
                    //Sinon simple contenu
                    else
                    {
                        // In this branch GroupeContenantsId is empty, so the content is loaded by
                        // ContenuId alone.
                        var contenuDetail = inventaireService.ChargerContenuListe(opeDetail.ContenuId, opeDetail.GroupeContenantsId, opeDetail.ContenusDuGroupe, intervention.Dt, contenuInfosAchargerEnum, contenantInfosAChargerEnum, out brContenu);
                        br.Merge(brContenu);
                        if (!brContenu.IsSuccess)
                        {
                            // In this single-content branch, a failure leaves the whole detail
                            // loop of the current operation, not only this detail.
                            break;
                        }
                        if (contenuDetail == null)
                        {
                            continue;
                        }

                        //On récupère dans la liste le contenu qui a le même contenant que celui du père et Id différent 
                        var contenuFils = listeContenus.Where(contenu => GuidHelper.IsEqual(contenu.ContenantId, contenuDetail.ContenantId) &&
                                                                         !GuidHelper.IsEqual(contenu.Id, contenuDetail.Id))
                                                        .FirstOrDefault();

                        if (contenuFils == null)
                        {
                            continue;
                        }

                        // Only ContenuId changes; a detail with no matching child keeps its
                        // previous content.
                        opeDetail.ContenuId = contenuFils.Id;
                    }
                }
            }
        }


        /// <summary>
        /// Pushes the edited destination movement details onto the contents the movement generated.
        /// First ExtraireContenusGeneresParUnMouvement finds those contents through the arcs, and
        /// MettreLaDateAJour sets the initial date and the starting value of the recompute flag.
        /// Then each destination detail selects its contents, RepercuterInfosDetailSurContenu
        /// updates them, and every collected content is saved at the end. The out flag can only go
        /// from false to true after MettreLaDateAJour has set it.
        /// </summary>
        private void RepercuterModificationsMvtDetailsSurLesContenusEnDestination(Intervention intervention,
            List<Traçabilite.Contenu> listeContenusDuMouvement, 
            List<Traçabilite.Arc> listeArcsDuMouvement,
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            List<StadeContenu> listeStadesContenus,
            BusinessResult br, out bool doitRecalculerTempsPassage)
        {           
            var contenuService = new ContenuService();
            doitRecalculerTempsPassage = false;
            BusinessResult brContenu;
            // A HashSet, so one content instance selected by several details, or already added by
            // MettreLaDateAJour, is saved only once.
            var listeContenusAModifier = new HashSet<Traçabilite.Contenu>();
            var listeContenusGeneresDestination = ExtraireContenusGeneresParUnMouvement(listeContenusDuMouvement, listeArcsDuMouvement);

            var dateInintialeDuContenuGenere = default(DateTime?);
            dateInintialeDuContenuGenere = MettreLaDateAJour(intervention, listeContenusAModifier, listeContenusGeneresDestination, dateInintialeDuContenuGenere, out doitRecalculerTempsPassage);

            var listeMvtDetails = DonnerListeMvtDetailEnDestination(intervention);
            if (!listeMvtDetails.IsNullOrEmpty())
            {
                // Declared outside the loop but assigned in both branches, so no selection carries
                // over from the previous detail.
                IEnumerable<Traçabilite.Contenu> listeContenusAModifierPourLeMvtDetailCourant = null;

                foreach (var mvtDetail in listeMvtDetails)
                {
                   
                    //Cas où on a un GroupeContenantsId
                    if (!GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                    {
                        //Lister les contenus sur les types de contenants du groupe
                        var groupeId = mvtDetail.GroupeContenantsId;
                        // The arc query is deferred and runs again for each content tested by
                        // Contains. It selects the children of arcs whose GroupeContenuFilsId is
                        // this detail's group.
                        var listeContenusDuGroupeIds = listeArcsDuMouvement.Where(arc => GuidHelper.IsEqual(arc.GroupeContenuFilsId, groupeId)).Select(arc => arc.FilsId);
                        listeContenusAModifierPourLeMvtDetailCourant = listeContenusDuMouvement.Where(contenu => listeContenusDuGroupeIds.Contains(contenu.Id));
                    }
                    //Sinon simple contenu
                    else
                    {
                        // Requires ContenuAvantMvtId to have a value for a detail without a group;
                        // .Value throws otherwise.
                        var contenuAvantMvt = contenuService.ChargerContenu(mvtDetail.ContenuAvantMvtId.Value, intervention.Dt, out brContenu);
                        br.Merge(brContenu);
                        // Tests br, not brContenu, so an error merged earlier also stops
                        // processing here, before any content is saved.
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                        // If the content before the movement is not found, nothing is selected
                        // for this detail.
                        if (contenuAvantMvt != null)
                        {
                            // Only the after-movement content of this detail is selected, matched
                            // by id among the movement's contents.
                            listeContenusAModifierPourLeMvtDetailCourant = listeContenusDuMouvement.Where(contenu => GuidHelper.IsEqual(contenu.Id, mvtDetail.ContenuApresMvtId));
                        }
                        else
                        {
                            listeContenusAModifierPourLeMvtDetailCourant = null;
                        }
                    }

                    if (!listeContenusAModifierPourLeMvtDetailCourant.IsNullOrEmpty())
                    {
                        // A fresh StadeContenuService is created for each detail that has contents
                        // to update.
                        var stadeContenuService = new StadeContenuService();
                        var doitRecalculerTempsPassageDetail = false;
                        //Modifier les produits sur les contenus créés
                        br.Merge(RepercuterInfosDetailSurContenu(intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, listeContenusAModifier, dateInintialeDuContenuGenere, listeContenusAModifierPourLeMvtDetailCourant, mvtDetail, stadeContenuService, out doitRecalculerTempsPassageDetail));
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                        // Keeps the flag true once any detail has asked for a recompute; later
                        // details can't reset it.
                        if (!doitRecalculerTempsPassage)
                        {
                            doitRecalculerTempsPassage = doitRecalculerTempsPassageDetail;
                        }
                    }
                }
            }


            //Mettre à jour les contenus créés avec le produit et/ou température
            foreach (var cont in listeContenusAModifier)
            {
                // Saving happens only after all details are processed. A failed save stops the
                // remaining saves, and contents saved before it stay modified.
                contenuService.ModifierContenu(cont, true, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Applies one detail's entered infos to each selected content and returns its own
        /// BusinessResult for the caller to merge. When the detail id has an entry in the
        /// dictionary, it updates product and vintage on contents other than the pre-movement one,
        /// checks the passage times and creates a stage. Every selected content is added to
        /// listeContenusAModifier, even when the detail has no entry.
        /// </summary>
        private BusinessResult RepercuterInfosDetailSurContenu(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, HashSet<Traçabilite.Contenu> listeContenusAModifier
                                                                ,DateTime? dateInintialeDuContenuGenere,
                                                                IEnumerable<Traçabilite.Contenu> listeContenusAModifierPourLeMvtDetailCourant, MvtDetail mvtDetail,
                                                                StadeContenuService stadeContenuService, out bool doitRecalculerTempsPassage)
        {
            var br = new BusinessResult();
            doitRecalculerTempsPassage = false;
            foreach (var cont in listeContenusAModifierPourLeMvtDetailCourant)
            {
                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetail.Id))
                {
                    if (!GuidHelper.IsEqual(cont.Id, mvtDetail.ContenuAvantMvtId))
                    {
                        // The product counts as changed when the content has none and the detail
                        // has one, or when the content's product differs from the detail's,
                        // including a null in the detail. Example: content P1 and detail null
                        // gives a change and clears the product; content null and detail null
                        // gives no change.
                        if( cont.ProduitId == null && dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ProduitId != null ||
                            cont.ProduitId != null &&
                            cont.ProduitId.Equals(dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ProduitId) == false)
                        {
                            // Loads both products to see whether the product type changes, because
                            // only a type change asks for a passage-time recompute.
                            var brTypeProduitDifferent = VerifierSiTypeProduitDifferentPourReclaculerTempsPassage(cont.ProduitId, dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ProduitId);
                            br.Merge(brTypeProduitDifferent);
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                            if (!doitRecalculerTempsPassage)
                            {
                                doitRecalculerTempsPassage = brTypeProduitDifferent.Value;
                            }
                            cont.ProduitId = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ProduitId;
                        }
                        // The vintage is copied whether or not the product changed, even when the
                        // detail's value is null.
                        cont.MillesimeId = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].MillesimeId;
                    }

                    //verif si inventaire de depart et temps de passage diff
                    if (!doitRecalculerTempsPassage)
                    {
                        // Skipped once the flag is already true, since the result could only be
                        // true again.
                        doitRecalculerTempsPassage = VerifierTempsPassagePourInventaireDepart(intervention, dictionnaireInfosMvtDetailParMvtDetailId, mvtDetail, cont);
                    }

                    // When there is no initial date, an empty result is passed, so
                    // CreerStadeContenu always receives a non-null stage result.
                    var stadeContenuDateInitiale = new BusinessResult<StadeContenuMvt>();
                    if (dateInintialeDuContenuGenere != null)
                    {
                        stadeContenuDateInitiale = stadeContenuService.ChargerStadeContenuMvtADateParContenuId((DateTime)dateInintialeDuContenuGenere, cont.Id);
                        br.Merge(stadeContenuDateInitiale);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                    CreerStadeContenu(intervention, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, dateInintialeDuContenuGenere, mvtDetail, stadeContenuService, cont, stadeContenuDateInitiale);
                }
                listeContenusAModifier.Add(cont);
            }

            return br;
        }

        /// <summary>
        /// Only for an InventaireDeDepart movement, this compares the passage times entered on the
        /// detail with those on the content, matched by TypeContenant. A type missing on one side
        /// counts as a difference only if the other side has more than zero days. Example: entered
        /// {T: 30} against content {} gives true, and entered {T: 0} against content {} gives
        /// false. The caller must make sure mvtDetail.Id is in the dictionary.
        /// </summary>
        private bool VerifierTempsPassagePourInventaireDepart(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, MvtDetail mvtDetail, Traçabilite.Contenu cont)
        {
            //Verif si inventaire de depart et temps passage saisi !=
            if (string.Equals(intervention.TypeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                foreach (var tempsPassageSaisi in dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].TempsPassagesSaisis)
                {
                    var tempsPassageContenu = cont.TempsPassages.Find(x => x.TypeContenant == tempsPassageSaisi.TypeContenant);
                    if ((tempsPassageContenu == null && tempsPassageSaisi.NbreJours > 0) || (tempsPassageContenu != null && tempsPassageSaisi.NbreJours != tempsPassageContenu.NbreJours))
                    {
                        return true;
                    }
                }
                // This second pass catches container types that exist only on the content and were
                // never reached by the first loop.
                foreach (var tempsPassageContenu in cont.TempsPassages)
                {
                    var tempsPassageSaisi = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].TempsPassagesSaisis.Find(x => x.TypeContenant == tempsPassageContenu.TypeContenant);
                    if ((tempsPassageSaisi == null && tempsPassageContenu.NbreJours > 0) || (tempsPassageSaisi != null && tempsPassageSaisi.NbreJours != tempsPassageContenu.NbreJours))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the detail's product into origine and the content's into destination, each only
        /// when its id is set. The result is true when exactly one product exists, or when both
        /// exist with different TypeProduitId. Both missing gives false. A load that succeeds but
        /// returns no product counts as missing.
        /// </summary>
        private BusinessResult<bool> VerifierSiTypeProduitDifferentPourReclaculerTempsPassage(Guid? produitIdContenu, Guid? produitIdMvtDetail)
        {
            var result = new BusinessResult<bool>();
            BusinessResult<Produit> origine = new BusinessResult<Produit>();
            BusinessResult<Produit> destination = new BusinessResult<Produit>();
            var produitService = new ProduitService();
            if (produitIdMvtDetail != null)
            {
                origine = produitService.ChargerProduitParProduitId((Guid)produitIdMvtDetail);
                result.Merge(origine);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            if (produitIdContenu != null)
            {
                destination = produitService.ChargerProduitParProduitId((Guid)produitIdContenu);
                result.Merge(destination);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            // The third test is reached only when the first two are false, so with destination
            // loaded, origine is loaded too.
            result.Value = (destination.Value == null && origine.Value != null) || (destination.Value != null && origine.Value == null)
                    || (destination.Value != null && destination.Value.TypeProduitId != origine.Value.TypeProduitId); 

            return result;
        }

        /// <summary>
        /// Recomputes passage times for each destination detail by pairing each after-movement
        /// content with the before-movement content in the same container. Each pair goes to
        /// MettreAJourTempsPassagePourContenuAssocieAuMvtDetail together with the origin-side
        /// details, and that call fills listeContenusAModifier. A single final call then applies
        /// the collected updates to the descendant contents.
        /// </summary>
        private BusinessResult RecalculerTempsPassage(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId)
        {
            var result = new BusinessResult();
            BusinessResult brContenu;
            var inventaireService = new InventaireService();
            var listeContenusAModifier = new List<Traçabilite.Contenu>();

            var listeMvtDetails = DonnerListeMvtDetailEnDestination(intervention);
            var listeOperDetails = DonnerListeMvtDetailEnOrigine(intervention);
            // Only null is checked; an empty list skips the loop, and the final update still runs
            // on an empty list.
            if (listeMvtDetails != null)
            {
                foreach (var mvtDetail in listeMvtDetails)
                {
                    if (!GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                    {
                        //Récupération des contenus avant le mouvement
                        var listeContenusAvantMvtDetails = inventaireService.ChargerListeContenuListeParContenuIds(mvtDetail.ContenusDuGroupeAvantMvt, intervention.Dt);
                        result.Merge(listeContenusAvantMvtDetails);
                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        foreach (var conDestGroupeApresMvtId in mvtDetail.ContenusDuGroupeApresMvt)
                        {
                            // The load result is merged into result, so errors merged earlier
                            // are kept.
                            var contenuMvtDetailDestination = inventaireService.ChargerContenuListe(conDestGroupeApresMvtId, default(Guid?), null, intervention.Dt, ContenuListeInfosAChargerEnum.Infos, ContenantListeInfosAChargerEnum.Stockages, out brContenu);
                            result.Merge(brContenu);
                            if (!brContenu.IsSuccess)
                            {
                                return result;
                            }
                            // Needs a before-movement content in the same container as each
                            // after-movement content; First throws when there is none.
                            var contenuMvtDetailOrigine = listeContenusAvantMvtDetails.Value.Where(contenu => GuidHelper.IsEqual(contenu.ContenantId, contenuMvtDetailDestination.ContenantId)).First();

                            // This result is merged without a check, so later contents are still
                            // handled and the final update still runs after a failure here.
                            result.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(intervention, contenuMvtDetailDestination, contenuMvtDetailOrigine, dictionnaireInfosMvtDetailParMvtDetailId, mvtDetail, listeOperDetails, inventaireService, listeContenusAModifier));
                        }
                    }
                    else
                    {
                        // A detail without a group needs both ContenuApresMvtId and
                        // ContenuAvantMvtId to have values; .Value throws otherwise.
                        var contenuMvtDetailDestination = inventaireService.ChargerContenuListe(mvtDetail.ContenuApresMvtId.Value, default(Guid?), null, intervention.Dt, ContenuListeInfosAChargerEnum.Infos, ContenantListeInfosAChargerEnum.Stockages, out brContenu);
                        result.Merge(brContenu);
                        if (!brContenu.IsSuccess)
                        {
                            return result;
                        }
                        var contenuMvtDetailOrigine = inventaireService.ChargerContenuListe(mvtDetail.ContenuAvantMvtId.Value, default(Guid?), null, intervention.Dt, ContenuListeInfosAChargerEnum.Infos, ContenantListeInfosAChargerEnum.Stockages, out brContenu);
                        result.Merge(brContenu);
                        if (!brContenu.IsSuccess)
                        {
                            return result;
                        }

                        result.Merge(MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(intervention, contenuMvtDetailDestination, contenuMvtDetailOrigine, dictionnaireInfosMvtDetailParMvtDetailId, mvtDetail, listeOperDetails, inventaireService, listeContenusAModifier));
                    }
                }
            }

            //Mettre à jour les infos contenus sur tous les mvt details destination
            result.Merge(MettreAJourContenusIssusTraçaDescendante(listeContenusAModifier));
            return result;
        }

        #endregion

        #endregion

    }


}
