/*
 * Gathers the stock movements waiting to be synchronised with an ERP, and writes back the ones
 * chosen. ChargerListeSynchroCuveElement reads the synchronisation settings first. Their flags
 * decide which categories the data layer is asked for: dégustations, documents, inventaires,
 * pertes, travaux à façon, coupages and notifications. SynchroniserMouvements then works on the
 * chosen list inside one data-access session. It imports ImportApport creations and removes them
 * from the list, then synchronises each remaining element by movement type and updates its
 * MvtStockDetail rows, and marks notifications last. Every step merges into a BusinessResult, and
 * a failure can carry back a Guid taken from the failing step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Lieux;
using Lanlavik.GC.ComptaMat.Articles;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.SynchroERP;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Interventions.Import;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    /// <summary>
    /// Declares no fields of its own, so state passes only through arguments, BusinessResult values
    /// and the data layer.
    /// </summary>
    public class SynchronisationERPService : ServiceBase, ISynchronisationERPService
    {
        /// <summary>
        /// Récupération de la liste des mouvements à synchroniser
        /// </summary>
        public BusinessResult<ElementsSynchro> ChargerListeSynchroCuveElement(DateTime? dateDebutSynchro)
        {
            // This is the only result returned. Every loader result is merged into it, so one
            // failure anywhere makes it fail, yet the later loads still run because their flags
            // are checked without looking at IsSuccess.
            BusinessResult<ElementsSynchro> listeElementsSynchro = new BusinessResult<ElementsSynchro>();
            List<SynchroCuveElement> listeSynchroCuveElement = new List<SynchroCuveElement>();
            BusinessResult<List<SynchroCuveElement>> bresultListeSynchroCuveElement = new BusinessResult<List<SynchroCuveElement>>();

            BusinessResult<ParamSynchro> brParamSynchro = ParamSynchroERPDAL.ChargerParamSynchro();
            // When the settings fail to load, nothing else is loaded and the method returns this
            // result without assigning a Value.
            listeElementsSynchro.Merge(brParamSynchro);

            if (listeElementsSynchro.IsSuccess)
            {
                // Mises en bouteille are loaded whatever the settings flags say; each category
                // below is gated by its own flag.
                BusinessResult<List<MiseBouteilleSynchro>> brMisesBtASynchroniser = SynchronisationERPDAL.ChargerListeMiseEnBouteilleSynchro(dateDebutSynchro);
                listeElementsSynchro.Merge(brMisesBtASynchroniser);

                // Only reached after the settings loaded; brParamSynchro.Value is read without a
                // guard below, so a successful settings load must carry a Value.
                if (listeElementsSynchro.IsSuccess && brMisesBtASynchroniser.Value != null)
                {
                    // When several rows share a MiseBtId, only the first row is kept, so one
                    // SynchroCuveElement is built per mise en bouteille. Example: rows A, A, B
                    // give two elements, built from the first A and from B.
                    Dictionary<Guid, SynchroCuveElement> dicSynchroCuveElements = new Dictionary<Guid, SynchroCuveElement>();
                    foreach (MiseBouteilleSynchro miseBt in brMisesBtASynchroniser.Value)
                    {
                        SynchroCuveElement synchroCuveElement;
                        if (!dicSynchroCuveElements.TryGetValue(miseBt.MiseBtId, out synchroCuveElement))
                        {
                            synchroCuveElement = new SynchroCuveElement();
                            synchroCuveElement.MiseBouteilleSynchro = miseBt;
                            synchroCuveElement.SocieteId = miseBt.SocieteId;
                            synchroCuveElement.DepotId = miseBt.DepotId;
                            synchroCuveElement.TypeMouvement = TypeMouvementEnum.MiseBt;
                            dicSynchroCuveElements.Add(synchroCuveElement.MiseBouteilleSynchro.MiseBtId, synchroCuveElement);
                        }
                    }
                    listeSynchroCuveElement.AddRange(dicSynchroCuveElements.Values);
                }

                // Les dégustations
                if (brParamSynchro.Value.DegustationASynchroniser)
                {
                    BusinessResult<List<SynchroCuveElement>> brDegustationASynchroniser = SynchronisationERPDAL.ChargerListeDegustationSynchro(dateDebutSynchro);
                    listeElementsSynchro.Merge(brDegustationASynchroniser);
                    if (listeElementsSynchro.IsSuccess && brDegustationASynchroniser.Value != null)
                    {
                        listeSynchroCuveElement.AddRange(brDegustationASynchroniser.Value);
                    }
                }

                // Les documents
                if (brParamSynchro.Value.DocumentAchatASynchroniser || brParamSynchro.Value.DocumentVenteASynchroniser ||
                    brParamSynchro.Value.TransfertDepotASynchroniser)
                {
                    // One load covers achat, vente and transfert documents;
                    // AjouterDocumentSuivantParametrage then keeps only the types whose flag is
                    // set.
                    BusinessResult<List<SynchroCuveElement>> brDocumentsASynchroniser = SynchronisationERPDAL.ChargerListeDocumentSynchro(dateDebutSynchro);
                    listeElementsSynchro.Merge(brDocumentsASynchroniser);
                    if (listeElementsSynchro.IsSuccess && brDocumentsASynchroniser.Value != null)
                    {
                        listeSynchroCuveElement.AddRange(AjouterDocumentSuivantParametrage(brDocumentsASynchroniser.Value, brParamSynchro.Value));
                    }
                }

                // Les inventaires
                if (brParamSynchro.Value.InventaireASynchroniser)
                {
                    BusinessResult<List<SynchroCuveElement>> brInventairesASynchroniser = SynchronisationERPDAL.ChargerListeInventaireSynchro(dateDebutSynchro);
                    listeElementsSynchro.Merge(brInventairesASynchroniser);
                    if (listeElementsSynchro.IsSuccess && brInventairesASynchroniser.Value != null)
                    {
                        listeSynchroCuveElement.AddRange(brInventairesASynchroniser.Value);
                    }
                }

                // Les pertes
                if (brParamSynchro.Value.PerteASynchroniser)
                {
                    BusinessResult<List<SynchroCuveElement>> brPertesASynchroniser = SynchronisationERPDAL.ChargerListePertesSynchro(dateDebutSynchro);
                    listeElementsSynchro.Merge(brPertesASynchroniser);
                    if (listeElementsSynchro.IsSuccess && brPertesASynchroniser.Value != null)
                    {
                        listeSynchroCuveElement.AddRange(brPertesASynchroniser.Value);
                    }
                }

                // Les travaux à façon
                if (brParamSynchro.Value.TravailFaconASynchroniser)
                {
                    BusinessResult<List<SynchroCuveElement>> brTravauxAFaconASynchroniser = SynchronisationERPDAL.ChargerListeTravailAFaconSynchro(dateDebutSynchro);
                    listeElementsSynchro.Merge(brTravauxAFaconASynchroniser);
                    if (listeElementsSynchro.IsSuccess && brTravauxAFaconASynchroniser.Value != null)
                    {
                        listeSynchroCuveElement.AddRange(brTravauxAFaconASynchroniser.Value);
                    }
                }

                // Coupages are appended last. The list order is therefore mises en bouteille,
                // dégustations, documents, inventaires, pertes, travaux à façon, coupages, and
                // EnregistrerSynchroCuveElements handles the elements in that order.
                AjouterCoupageSiNecessaire(listeElementsSynchro, listeSynchroCuveElement, brParamSynchro, dateDebutSynchro);
                // Notifications are loaded even after an earlier merge failed, but they are
                // attached only when everything succeeded.
                BusinessResult<List<NotificationSynchro>> brListeNotificationSynchro = RecupererNotificationsSiNecessaire(brParamSynchro, dateDebutSynchro);

                // The collected list is copied into ElementsSynchro and assigned as Value even
                // when a merge failed, so callers must check IsSuccess before trusting a list that
                // may be partial.
                bresultListeSynchroCuveElement.Value = listeSynchroCuveElement;
                ElementsSynchro elementsSynchro = new ElementsSynchro();
                elementsSynchro.ListeSynchroCuveElements.AddRange(bresultListeSynchroCuveElement.Value);
                // When notifications failed or are switched off, their result is merged instead of
                // attached, so a failed notification load makes the whole result fail.
                if (listeElementsSynchro.IsSuccess && brListeNotificationSynchro.Value != null)
                {
                    elementsSynchro.ListeNotificationsSynchro.AddRange(brListeNotificationSynchro.Value);
                }
                else
                {
                    listeElementsSynchro.Merge(brListeNotificationSynchro);
                }

                listeElementsSynchro.Value = elementsSynchro;
            }
            return listeElementsSynchro;
        }

        /// <summary>
        /// Same gating as the categories above: nothing is loaded unless CoupageASynchroniser is
        /// set, and the coupages are appended to the caller's list in place.
        /// </summary>
        private static void AjouterCoupageSiNecessaire(BusinessResult<ElementsSynchro> listeElementsSynchro, List<SynchroCuveElement> listeSynchroCuveElement, BusinessResult<ParamSynchro> brParamSynchro, DateTime? dateDebutSynchro)
        {
            if (brParamSynchro.Value.CoupageASynchroniser)
            {
                BusinessResult<List<SynchroCuveElement>> brCoupageASynchroniser = SynchronisationERPDAL.ChargerListeCoupageSynchro(dateDebutSynchro);
                listeElementsSynchro.Merge(brCoupageASynchroniser);
                if (listeElementsSynchro.IsSuccess && brCoupageASynchroniser.Value != null)
                {
                    listeSynchroCuveElement.AddRange(brCoupageASynchroniser.Value);
                }
            }
        }

        private static BusinessResult<List<NotificationSynchro>> RecupererNotificationsSiNecessaire(BusinessResult<ParamSynchro> brParamSynchro, DateTime? dateDebutSynchro)
        {
            Requires.NotNull(brParamSynchro, "brParamSynchro");
            var brListeNotificationSynchro = new BusinessResult<List<NotificationSynchro>>();
            // When VoirNotifications is off, the freshly built result is returned as is, and the
            // caller's check on its Value decides whether anything is attached.
            if (brParamSynchro.Value.VoirNotifications)
            {
                brListeNotificationSynchro = SynchronisationERPDAL.ChargerListeNotificationSynchro(dateDebutSynchro);
            }
            return brListeNotificationSynchro;
        }

        /// <summary>
        /// Filtrer les documents en cours avec le paramètrage de synchronisation
        /// </summary>
        private List<SynchroCuveElement> AjouterDocumentSuivantParametrage(List<SynchroCuveElement> listeSynchroCuveElement, ParamSynchro paramSynchro)
        {
            // An element is kept when its DocumentSynchro.TypeDocument matches a type whose flag
            // is on, and dropped otherwise. Example: with achat on, vente off and transfert on,
            // achat and transfert elements survive and vente elements do not. Every element needs
            // a DocumentSynchro, because TypeDocument is read without a guard.
            List<SynchroCuveElement> newListeSynchroCuveElement = new List<SynchroCuveElement>();
            foreach (SynchroCuveElement synchroCueElement in listeSynchroCuveElement)
            {
                if (paramSynchro.DocumentAchatASynchroniser && synchroCueElement.DocumentSynchro.TypeDocument == TypeDocumentEnum.DocAchat)
                {
                    newListeSynchroCuveElement.Add(synchroCueElement);
                }
                else if (paramSynchro.DocumentVenteASynchroniser && synchroCueElement.DocumentSynchro.TypeDocument == TypeDocumentEnum.DocVente)
                {
                    newListeSynchroCuveElement.Add(synchroCueElement);
                }
                else if (paramSynchro.TransfertDepotASynchroniser && synchroCueElement.DocumentSynchro.TypeDocument == TypeDocumentEnum.DocTransfert)
                {
                    newListeSynchroCuveElement.Add(synchroCueElement);
                }
            }
            return newListeSynchroCuveElement;
        }

        /// <summary>
        /// Synchronisation des mouvements
        /// </summary>
        public BusinessResult<Guid> SynchroniserMouvements(List<SynchroCuveElement> listeSynchroCuveElement, List<NotificationSynchro> listeNotifications, bool estRegistreDeCave)
        {
            // The steps run in a fixed order inside one session: apports import, then element
            // synchronisation, then notifications. A failure in either of the first two returns at
            // once, carrying that step's Guid.
            Requires.NotNull(listeNotifications, "listeNotifications");
            BusinessResult<Guid> bresult = new BusinessResult<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(bresult, typeof(SynchronisationERPService)))
            {
                // Runs first because it removes the imported ImportApport creations from the list,
                // so EnregistrerSynchroCuveElements does not see them.
                BusinessResult<Guid> bresultMvtsdupport = EnregistrerApportsImportEtSupprimerDeLaListe(listeSynchroCuveElement);
                bresult.Merge(bresultMvtsdupport);
                if (!bresult.IsSuccess)
                {
                    bresult.Value = bresultMvtsdupport.Value;
                    return bresult;
                }

                BusinessResult<Guid> bresultSynchro = EnregistrerSynchroCuveElements(listeSynchroCuveElement, estRegistreDeCave);
                bresult.Merge(bresultSynchro);
                if (!bresult.IsSuccess)
                {
                    bresult.Value = bresultSynchro.Value;
                    return bresult;
                }

                // On met à jour l'état des enregistrements dans MvtStockDetail pour les notifications
                foreach (NotificationSynchro notificationSynchro in listeNotifications)
                {
                    // Notification updates keep running after a failure, and every result is
                    // merged, so Complete is then skipped.
                    bresult.Merge(SynchronisationERPDAL.EnregistrerNotification(notificationSynchro.MvtStockDetailId));
                }
                if (bresult.IsSuccess)
                {
                    // Complete is reached only when all three steps succeeded; the early returns
                    // above leave the session without it.
                    session.Complete();
                }
            }

            return bresult;
        }

        private static BusinessResult<Guid> EnregistrerSynchroCuveElements(List<SynchroCuveElement> listeSynchroCuveElement, bool estRegistreDecave)
        {
            BusinessResult<Guid> bresult = new BusinessResult<Guid>();
            // One dictionary is created for the whole run and handed to every mise en bouteille,
            // so whatever the mises en bouteille service stores in it stays available for later
            // elements.
            Dictionary<Guid, Guid> couplesContenuLieUtiliseDansContenuId = new Dictionary<Guid, Guid>();
            foreach (SynchroCuveElement synchroCuveElement in listeSynchroCuveElement)
            {
                // Each element is synchronised first and then has its MvtStockDetail rows updated
                // through SynchroniserMouvements. A failure from that update is caught by the
                // return check on the next pass, or is returned at the end when it comes from the
                // last element.
                if (bresult.IsSuccess)
                {
                    BusinessResult<Guid> bresultSynchro = SynchroniserCuveElement(synchroCuveElement, couplesContenuLieUtiliseDansContenuId, estRegistreDecave);
                    bresult.Merge(bresultSynchro);
                    // Value is copied on every pass, so on failure it holds the Guid reported for
                    // the element that failed.
                    bresult.Value = bresultSynchro.Value;
                }
                if (!bresult.IsSuccess) { return bresult; }
                bresult.Merge(SynchroniserMouvements(synchroCuveElement));
            }
            return bresult;
        }

        /// <summary>
        /// Synchronisation d'un élément cuve
        /// </summary>
        private static BusinessResult<Guid> SynchroniserCuveElement(SynchroCuveElement synchroCuveElement, Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance, bool estRegistreDecave)
        {
            BusinessResult<Guid> bresult = new BusinessResult<Guid>();

            // Starts as a new Guid, so it is not empty. Branches that know the element's movement
            // overwrite it, and the value is written back only on failure.
            Guid mvtDetailErrId = System.Guid.NewGuid();

            // Branches are tried in order and only the first match runs. A coupage is handled here
            // only for Creation; a coupage with any other action falls through to the checks
            // below.
            if (synchroCuveElement.TypeMouvement == TypeMouvementEnum.MiseBt)
            {
                BusinessResult<Guid> bresultMiseBt = SynchroniserMisesBt(synchroCuveElement, dictionnaireContenusLiesAUtiliserPourDescendance, estRegistreDecave);
                bresult.Merge(bresultMiseBt);
                if (!bresult.IsSuccess)
                {
                    mvtDetailErrId = bresultMiseBt.Value;
                }
            }
            else if (synchroCuveElement.TypeMouvement == TypeMouvementEnum.Coupage && synchroCuveElement.ActionSynchro == ActionSynchroEnum.Creation)
            {
                BusinessResult<Guid> bresultCoupage = SynchroniserCoupage(synchroCuveElement);
                bresult.Merge(bresultCoupage);
                if (!bresult.IsSuccess)
                {
                    mvtDetailErrId = bresultCoupage.Value;
                }
            }
            else if (!synchroCuveElement.LotBouteilles.IsNullOrEmpty() && synchroCuveElement.ActionSynchro == ActionSynchroEnum.Creation)
            {
                if (synchroCuveElement.TravailAFaconSynchro != null)
                {
                    bresult.Merge(SharedServiceProviderHelper<ITravailAFaconService>.Instance.SynchroniserTravailAFacon(synchroCuveElement));
                    mvtDetailErrId = synchroCuveElement.TravailAFaconSynchro.MvtStockDetailId;
                }
                if (synchroCuveElement.DocumentSynchro != null)
                {
                    bresult.Merge(SharedServiceProviderHelper<IDocumentService>.Instance.SynchroniserDocument(synchroCuveElement));
                    mvtDetailErrId = synchroCuveElement.DocumentSynchro.MvtStockDetailId;
                }
            }
            else if (SynchroERPRules.DoitSynchroniserTravailAFacon(synchroCuveElement))
            {
                bresult.Merge(SharedServiceProviderHelper<ITravailAFaconService>.Instance.SynchroniserTravailAFaconVrac(synchroCuveElement));
            }

            else if (SynchroERPRules.DoitSynchroniserDocument(synchroCuveElement))
            {
                bresult.Merge(SharedServiceProviderHelper<IDocumentService>.Instance.SynchroniserDocumentVrac(synchroCuveElement));
                mvtDetailErrId = synchroCuveElement.DocumentSynchro.MvtStockDetailId;
            }
            // An empty id set by a branch is not written to Value.
            if (!bresult.IsSuccess && !mvtDetailErrId.IsNullOrEmpty())
            {
                bresult.Value = mvtDetailErrId;
            }
            return bresult;
        }

        /// <summary>
        /// Mise à jour du champ ValiderSynchro dans les enregistrements de la table MvtStockDetail concernés par la synchro
        /// que ce soit des créations ou des modifications
        /// </summary>
        public static BusinessResult SynchroniserMouvements(SynchroCuveElement synchroCuveElement)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");
            BusinessResult bresult = new BusinessResult();
            // This method opens its own data-access session, which is completed only when the
            // updates for this element succeeded.
            using (GCDataAccessSession session = new GCDataAccessSession(bresult, typeof(SynchronisationERPService)))
            {
                if (synchroCuveElement.TypeMouvement == TypeMouvementEnum.Coupage)
                {
                    // A coupage already in Validation needs no update; any other coupage action
                    // goes to the data layer as a single call.
                    if (synchroCuveElement.ActionSynchro != ActionSynchroEnum.Validation)
                    {
                        bresult.Merge(SynchronisationERPDAL.ValiderIgnorerMouvementCoupage(synchroCuveElement));
                    }
                }
                else
                {
                    Guid mvtStockDetailId = Guid.Empty;
                    // RecupererMvtStockDetailId receives Guid.Empty as its starting value, and its
                    // return replaces it; that id drives every update below.
                    mvtStockDetailId = SynchronisationERPDAL.RecupererMvtStockDetailId(mvtStockDetailId, synchroCuveElement);

                    if (synchroCuveElement.ActionSynchro == ActionSynchroEnum.Creation)
                    {
                        // Contenant rows are erased for every creation except a TransfertDepot
                        // whose document is not logé. Short-circuit evaluation means Loge is read
                        // only for transferts, so other types need no DocumentSynchro here.
                        if (synchroCuveElement.TypeMouvement != TypeMouvementEnum.TransfertDepot || synchroCuveElement.DocumentSynchro.Loge)
                        {
                            bresult.Merge(SynchronisationERPDAL.EffacerEnregistrementMvtStockDetailContenant(mvtStockDetailId));
                        }
                        // The detailed rows are written only if the erase succeeded or was
                        // skipped.
                        if (bresult.IsSuccess)
                        {
                            bresult.Merge(SynchroniserMouvementsMiseBouteilleEtAutre(synchroCuveElement, mvtStockDetailId));
                        }
                    }
                    else if (synchroCuveElement.ActionSynchro == ActionSynchroEnum.Ignorer)
                    {
                        // Ignored movements are marked with false, while creations are marked with
                        // true further down. Actions other than Creation and Ignorer write nothing
                        // in this branch.
                        bresult.Merge(SynchronisationERPDAL.ValiderIgnorerMouvement(mvtStockDetailId, false));
                    }
                }
                if (bresult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return bresult;
        }

        private static BusinessResult SynchroniserMouvementsMiseBouteilleEtAutre(SynchroCuveElement synchroCuveElement, Guid mvtStockDetailId)
        {
            BusinessResult bresult = new BusinessResult();
            // A mise en bouteille rewrites three sets of rows: the bouchon movements, the
            // contenant rows of the mise en bouteille, and the same rows for its liqueur.
            if (synchroCuveElement.TypeMouvement == TypeMouvementEnum.MiseBt)
            {
                // For each bouchon, the old contenant rows are erased and the movement is marked
                // validated. Because bresult accumulates, once any call fails the later
                // validations are skipped while the erases still run.
                foreach (Guid bouchonId in synchroCuveElement.MiseBouteilleSynchro.ListeMvtStockDetailId)
                {
                    bresult.Merge(SynchronisationERPDAL.EffacerEnregistrementMvtStockDetailContenant(bouchonId));
                    if (bresult.IsSuccess)
                    {
                        bresult.Merge(SynchronisationERPDAL.ValiderIgnorerMouvement(bouchonId, true));
                    }
                }
                // MvtStockMetierDetail Mise Bt
                var brMvtMetDetailMiseBtId = SynchronisationERPDAL.RecupererMvtStockMetierDetailIdMiseBouteille(mvtStockDetailId);
                bresult.Merge(brMvtMetDetailMiseBtId);
                // Old métier contenant rows are erased only when an id was found; with an empty id
                // nothing is erased and no métier rows are added below.
                if (bresult.IsSuccess && !brMvtMetDetailMiseBtId.Value.IsNullOrEmpty())
                {
                    bresult.Merge(SynchronisationERPDAL.EffacerEnregistrementMvtStockMetierDetailContenant(brMvtMetDetailMiseBtId.Value));
                }

                foreach (Guid contenantId in synchroCuveElement.MiseBouteilleSynchro.ContenantsId)
                {
                    // Each contenant gets the full Volume of the mise en bouteille, not a share of
                    // it. With Volume 750 and two contenants, two rows of 750 are written. These
                    // inserts run whatever the earlier results were.
                    bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockContenant(contenantId, synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailId, synchroCuveElement.MiseBouteilleSynchro.Volume));
                    if (!brMvtMetDetailMiseBtId.Value.IsNullOrEmpty())
                    {
                        // The result of this call is merged, so a failure here shows in bresult.
                        bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockMetierDetailContenant(brMvtMetDetailMiseBtId.Value, synchroCuveElement.MiseBouteilleSynchro.Volume, contenantId));
                    }
                }

                // En cas de liqueur on met aussi à jour
                var brMvtMetDetailMiseBtLiqueurId = SynchronisationERPDAL.RecupererMvtStockMetierDetailIdMiseBouteille(synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailLiqueurId);
                // The liqueur part repeats the same pattern, keyed by MvtStockDetailLiqueurId,
                // ContenantsLiqueurId and VolumeLiqueur.
                bresult.Merge(brMvtMetDetailMiseBtLiqueurId);
                if (bresult.IsSuccess && !brMvtMetDetailMiseBtLiqueurId.Value.IsNullOrEmpty())
                {
                    bresult.Merge(SynchronisationERPDAL.EffacerEnregistrementMvtStockMetierDetailContenant(brMvtMetDetailMiseBtLiqueurId.Value));
                }
                foreach (Guid contenantLiqueurId in synchroCuveElement.MiseBouteilleSynchro.ContenantsLiqueurId)
                {
                    bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockContenant(contenantLiqueurId, synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailLiqueurId, synchroCuveElement.MiseBouteilleSynchro.VolumeLiqueur));
                    if (!brMvtMetDetailMiseBtLiqueurId.Value.IsNullOrEmpty())
                    {
                        bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockMetierDetailContenant(brMvtMetDetailMiseBtLiqueurId.Value, synchroCuveElement.MiseBouteilleSynchro.VolumeLiqueur, contenantLiqueurId));
                    }
                }
            }
            else
            {
                // A movement that is not a mise en bouteille is validated with true after its
                // contenant rows are written. The validation runs and is merged even if those
                // writes failed.
                bresult.Merge(SynchroniserMouvementsAutre(synchroCuveElement, mvtStockDetailId));
                bresult.Merge(SynchronisationERPDAL.ValiderIgnorerMouvement(mvtStockDetailId, true));
            }
            return bresult;
        }

        private static BusinessResult SynchroniserMouvementsAutre(SynchroCuveElement synchroCuveElement, Guid mvtStockDetailId)
        {
            BusinessResult bresult = new BusinessResult();

            // Est-ce une sortie ?
            bool estSortie = false;
            // estSortie is true only for EntreeSortieEnum.Sortie; any other value counts as an
            // entry.
            if (synchroCuveElement.EntreSortie == EntreeSortieEnum.Sortie)
            {
                estSortie = true;
            }

            foreach (MvtStockDetailContenant mvtStockDetailContenant in synchroCuveElement.ContenantsDetails)
            {
                // A detail with a ContenuPileId is recorded as a contenu row for that pile. Its
                // Volume must have a value, because .Value on an empty nullable throws
                // InvalidOperationException.
                if (!mvtStockDetailContenant.ContenuPileId.IsNullOrEmpty())
                {
                    mvtStockDetailContenant.MvtStockDetailId = mvtStockDetailId;
                    bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockDetailContenu(mvtStockDetailContenant.MvtStockDetailId, mvtStockDetailContenant.ContenuPileId.Value, mvtStockDetailContenant.Volume.Value, estSortie));
                }
                else
                {
                    //dans le cas de bon de sortie et bon d'entrée lorsque le numéro de lot n'est pas records
                    if (synchroCuveElement.LotBouteilles.IsNullOrEmpty() && synchroCuveElement.TypeMouvement == TypeMouvementEnum.Document && !synchroCuveElement.DocumentSynchro.Loge)
                    {
                        // This call runs before MvtStockDetailId is replaced. The helper therefore
                        // sees the id the detail arrived with and fills it from the document only
                        // when it is empty.
                        bresult.Merge(EnregistrerDocumentVracDetailContenantDansMvtStockDetailContenu(synchroCuveElement, mvtStockDetailContenant));
                    }
                    // The caller's id replaces whatever the detail held, and only then is the
                    // contenant row written.
                    mvtStockDetailContenant.MvtStockDetailId = mvtStockDetailId;
                    bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockDetailContenant(mvtStockDetailContenant, estSortie));
                }
            }
            return bresult;
        }

        private static BusinessResult EnregistrerDocumentVracDetailContenantDansMvtStockDetailContenu(SynchroCuveElement synchroCuveElement, MvtStockDetailContenant mvtStockDetailContenant)
        {
            BusinessResult bresult = new BusinessResult();

            BusinessResult brChargement;
            // The contenu is looked up as of DateDocument. When none is found, nothing is written
            // and the result stays as the load left it.
            Contenu contenu = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(mvtStockDetailContenant.ContenantId, synchroCuveElement.DocumentSynchro.DateDocument, out brChargement);
            bresult.Merge(brChargement);
            if (bresult.IsSuccess && contenu != null)
            {
                if (mvtStockDetailContenant.MvtStockDetailId.IsNullOrEmpty())
                {
                    mvtStockDetailContenant.MvtStockDetailId = synchroCuveElement.DocumentSynchro.MvtStockDetailId;
                }
                // The direction flag is passed as false here, whatever the element's EntreSortie.
                bresult.Merge(SynchronisationERPDAL.EnregistrerMvtStockDetailContenu(mvtStockDetailContenant.MvtStockDetailId, contenu.Id, mvtStockDetailContenant.Volume.Value, false));
            }

            return bresult;
        }

        private static BusinessResult<Guid> EnregistrerApportsImportEtSupprimerDeLaListe(List<SynchroCuveElement> listeSynchroCuveElement)
        {
            var bresult = new BusinessResult<Guid>();

            // Only ImportApport creations are imported; each one becomes a BonApportImport filled
            // with the element's details.
            List<BonApportImport> listeBonApportImport = listeSynchroCuveElement
                .Where(element => element.TypeMouvement == TypeMouvementEnum.ImportApport)
                .Where(element => element.ActionSynchro == ActionSynchroEnum.Creation)
                .Select(element => ImportApportsRules.ObtenirBonApportImportCompleteAvecInfosElementSynchro(element))
                .ToList();

            if (listeBonApportImport.Any())
            {
                // The import result replaces bresult instead of being merged into it. With nothing
                // to import, the freshly built result is returned.
                bresult = (new ImportApportsService()).ImporterApports(listeBonApportImport);
                if (bresult.IsSuccess)
                {
                    // After a successful import, the imported ImportApport creations are removed;
                    // the other ImportApport elements stay in the list.
                    listeSynchroCuveElement.RemoveAll(element => element.TypeMouvement == TypeMouvementEnum.ImportApport && element.ActionSynchro == ActionSynchroEnum.Creation);
                }
            }
            return bresult;
        }

        /// <summary>
        /// Synchroniser les mises en bouteilles
        /// </summary>
        private static BusinessResult<Guid> SynchroniserMisesBt(SynchroCuveElement synchroCuveElement, Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance, bool estRegistreDeCave)
        {
            BusinessResult<Guid> bresult = new BusinessResult<Guid>();

            // Repartitions become ContenuId to Volume maps. A ContenuId repeated within one list
            // makes Dictionary.Add throw ArgumentException, so each contenu may appear only once.
            // Example: (C1, 300) and (C2, 450) give {C1: 300, C2: 450}.
            Dictionary<Guid, decimal> listeContenusId = new Dictionary<Guid, decimal>();
            foreach (RepartitionContenu repartition in synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenu)
            {
                listeContenusId.Add(repartition.ContenuId, repartition.Volume);
            }

            Dictionary<Guid, decimal> listeLiqueursId = new Dictionary<Guid, decimal>();
            foreach (RepartitionContenu repartitionLiqueur in synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenuLiqueur)
            {
                listeLiqueursId.Add(repartitionLiqueur.ContenuId, repartitionLiqueur.Volume);
            }

            Guid mvtDetailErrId = synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailId;
            bresult.Merge(SharedServiceProviderHelper<IMisesBtService>.Instance.SynchroniserMisesBt(
                synchroCuveElement,
                dictionnaireContenusLiesAUtiliserPourDescendance,
                listeContenusId,
                listeLiqueursId,
                true,
                estRegistreDeCave));
            if (!bresult.IsSuccess)
            {
                // On failure, Value becomes the mise en bouteille's MvtStockDetailId, which
                // SynchroniserCuveElement then reports back.
                bresult.Value = mvtDetailErrId;
            }
            return bresult;
        }

        /// <summary>
        /// Synchroniser un coupage
        /// </summary>
        private static BusinessResult<Guid> SynchroniserCoupage(SynchroCuveElement synchroCuveElement)
        {
            BusinessResult<Guid> bresult = new BusinessResult<Guid>();

            // Same ContenuId to Volume map as for mises en bouteille, with the same rule of one
            // entry per contenu.
            Dictionary<Guid, decimal> listeContenusId = new Dictionary<Guid, decimal>();
            foreach (RepartitionContenu contenu in synchroCuveElement.CoupageSynchro.ListeRepartitionContenu)
            {
                listeContenusId.Add(contenu.ContenuId, contenu.Volume);
            }

            Guid mvtDetailErrId = synchroCuveElement.CoupageSynchro.MvtStockDetailId;
            InterventionService interventionService = new InterventionService();
            bresult.Merge(interventionService.SynchroniserCoupage(synchroCuveElement, listeContenusId));
            if (!bresult.IsSuccess)
            {
                // On failure, the coupage's MvtStockDetailId is carried back as Value.
                bresult.Value = mvtDetailErrId;
            }
            return bresult;
        }

        /// <summary>
        /// Permet de savoir s'il existe des mouvements à synchroniser ou à supprimer
        /// </summary>
        public BusinessResult<bool> ExisterMouvementsASynchroniser(out bool existeMouvementASupprimer)
        {
            // The out flag stays false unless there is nothing to synchronise and deletion couples
            // exist. When movements to synchronise exist, the deletion couples are not loaded.
            // Example: nothing to synchronise and two couples gives false with
            // existeMouvementASupprimer set to true.
            existeMouvementASupprimer = false;

            ParamSynchroERPService paramSynchroErpService = new ParamSynchroERPService();

            // Only the settings Value reaches the data layer; the settings load's own result is
            // not merged into bresult.
            BusinessResult<bool> bresult = SynchronisationERPDAL.ExisterMouvementsASynchroniser(paramSynchroErpService.ChargerParamSynchro().Value);
            if (!bresult.IsSuccess) { return bresult; }

            if (!bresult.Value)
            {
                // Suppression : On teste s'il en existe dans la table des interventions supprimées (InterventionDelete)
                BusinessResult<Dictionary<Guid, Guid>> bresultCouples = this.ChargerCoupleInterventionIdMvtIdASupprimer();

                bresult.Merge(bresultCouples);
                if (!bresult.IsSuccess) { return bresult; }

                if (bresultCouples.Value.Count > 0)
                {
                    existeMouvementASupprimer = true;
                }
            }
            return bresult;
        }

        /// <summary>
        /// Charger le couple interventionId mvtId à supprimer
        /// </summary>
        public BusinessResult<Dictionary<Guid, Guid>> ChargerCoupleInterventionIdMvtIdASupprimer()
        {
            // ExisterMouvementsASynchroniser uses only the Count of this dictionary.
            return SynchronisationERPDAL.RecupereCoupleInterventionIdMvtIdASupprimer();
        }

        /// <summary>
        /// Supprimer un enregistrement obsolète suite à une modification ou une suppression
        /// </summary>
        public BusinessResult SupprimerAncienEnregistrement()
        {
            return SynchronisationERPDAL.SupprimerAncienEnregistrementSuiteModificationOuSuppression();
        }

        /// <summary>
        /// Passer en NSYNC les mouvements antérieurs à la clause d'antériorité
        /// </summary>
        public BusinessResult PasserMvtAnterieurEnNSYNC(DateTime dateDebutSynchro)
        {
            // Unlike ChargerListeSynchroCuveElement, this method takes a non-nullable date, so the
            // caller must always supply one.
            return SynchronisationERPDAL.PasserMvtAnterieurEnNSYNC(dateDebutSynchro);
        }
    }
}
