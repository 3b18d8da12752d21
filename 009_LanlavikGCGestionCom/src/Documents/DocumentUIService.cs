using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Collections.Generic;
using System;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Interop;
using System.Linq;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des documents.
    /// </summary>
    public class DocumentUIService : UIServiceCacheBase<DocumentUIService, Guid, DocumentBase>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<Guid, DocumentBase> DocumentCacheDescription = new CacheDescription<Guid, DocumentBase>(ObjectScope.Session);
        #endregion

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        protected override CacheDescription<Guid, DocumentBase> GetCacheDescription()
        {
            // The document cache is session scoped, so each session keeps its own copies and
            // partial loads of documents.
            return DocumentCacheDescription;
        }

        /// <summary>
        /// A cache miss through the base class always loads every header and detail block, so the
        /// cached entry starts complete.
        /// </summary>
        protected override DocumentBase ChargerElement(Guid key, out BusinessResult br)
        {
            DocumentChargementEnum documentBaseChargement = DocumentChargementEnum.Tout;
            DocumentDetailChargementEnum documentDetailBaseChargement = DocumentDetailChargementEnum.Tout;

            // Passes the Tout flags for both header and detail, which makes the service call
            // return the full document in one go.
            return DonnerDocumentBaseParId(key, documentBaseChargement, documentDetailBaseChargement, out br);
        }

        /// <summary>
        /// Renvoie le document d'identifiant donné. S'il n'est pas dans le cache maître, va chercher les infos en base et les met en cache maître par la même occasion.
        /// S'il y est, et s'il manque des infos, va chercher ce qu'il manque et le met en cache maître.
        /// </summary>
        /// <param name="key">Clé d'identification du document (technique StfReleaseId)</param>
        /// <param name="infosEnTeteACharger">Infos d'entête du document à charger</param>
        /// <param name="infosDetailACharger">Infos de détail des documents à charger</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public DocumentBase DonnerDocumentBaseParId(Guid key, DocumentChargementEnum infosEnTeteACharger, DocumentDetailChargementEnum infosDetailACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            bool presentEnCache = false;

            DocumentBase documentBase;
            // A hit does not mean the document is complete: header blocks and line details may
            // have been left null or invalidated since.
            if (!this.Cache.TryGetByTechnicalKey(key, out documentBase))
            {
                //Pas présent en cache, récupération totale via appel service
                documentBase = ChargerAppelService(key, infosEnTeteACharger, infosDetailACharger, presentEnCache, out br);

                // Only a successful, non-null result is cached; a failed or empty load leaves the
                // cache unchanged and the caller gets null.
                if (br.IsSuccess && documentBase != null)
                {
                    //Si tout a besoin d'être rechargé, on remplace le document entier en cache
                    AjouterElement(documentBase);
                }
            }
            else
            {
                // From here the call path treats the document as cached, so the service branch
                // completes the cached instance rather than replacing it.
                presentEnCache = true;
                //En cache, chargement des infos manquantes
                DocumentChargementEnum infosEnTeteAChargerManquantes = DonnerInfosManquantesEntete(documentBase, infosEnTeteACharger);
                // Missing detail flags are OR-ed over the four line lists, so one line lacking a
                // block is enough to reload that block for all lists.
                DocumentDetailChargementEnum infosDetailAChargerManquantes = DonnerInfosManquantesDetail(documentBase.Lignes, infosDetailACharger); //Lignes
                infosDetailAChargerManquantes |= DonnerInfosManquantesDetail(documentBase.Ports, infosDetailACharger); //Ports
                infosDetailAChargerManquantes |= DonnerInfosManquantesDetail(documentBase.Ristournes, infosDetailACharger); //Ristournes
                infosDetailAChargerManquantes |= DonnerInfosManquantesDetail(documentBase.Consignes, infosDetailACharger); //Consignes

                // Nothing is fetched when the cached document already holds every requested block;
                // the cached instance is returned as is.
                if (infosEnTeteAChargerManquantes > 0 || infosDetailAChargerManquantes > 0)
                {
                    DocumentBase documentBaseAAjouter = ChargerAppelService(key, infosEnTeteAChargerManquantes,
                        infosDetailAChargerManquantes, presentEnCache, out br);
                    // On failure the cached document stays partly filled and br carries the error
                    // back to the caller.
                    if (br.IsSuccess && documentBaseAAjouter != null)
                    {
                        // The completion result is merged into the cached instance, so every
                        // holder of that reference sees the new blocks.
                        CompleterDocumentBase(documentBase, documentBaseAAjouter, infosEnTeteAChargerManquantes,
                            infosDetailAChargerManquantes);
                    }
                }
            }

            // On a hit this is always the cached instance, even when the completion call failed.
            return documentBase;
        }

        /// <summary>
        /// Permet d'appeler la méthode de service ChargerDocumentBaseParId pour un document à partir de l'id passé en paramètre
        /// </summary>
        /// <param name="documentId">document à charger à partir de son Id</param>
        /// <param name="infosEnTeteACharger"></param>
        /// <param name="infosDetailACharger"></param>
        /// <param name="presentEnCache">true s'il y a déjà un document avec cet id dans le cache, false sinon</param>
        /// <param name="br"></param>
        /// <returns></returns>
        private DocumentBase ChargerAppelService(Guid documentId, DocumentChargementEnum infosEnTeteACharger,
            DocumentDetailChargementEnum infosDetailACharger, bool presentEnCache, out BusinessResult br)
        {
            // Returns null when neither the service nor the cache yields a document for this id.
            return ChargerDocumentsBaseAppelService(new List<Guid> { documentId }, infosEnTeteACharger, infosDetailACharger, presentEnCache, out br).FirstOrDefault();
        }

        /// <summary>
        /// Permet d'appeler la méthode de service ChargerListeDocumentBaseParId pour une liste de documents à partir de la liste d'id passée en paramètre
        /// </summary>
        /// <param name="listeId">liste des documents à charger à partir de leur Id</param>
        /// <param name="infosEnTeteACharger"></param>
        /// <param name="infosDetailACharger"></param>
        /// <param name="presentEnCache">true s'il y a déjà un document avec cet id dans le cache, false sinon</param>
        /// <param name="br"></param>
        /// <returns></returns>
        private List<DocumentBase> ChargerDocumentsBaseAppelService(List<Guid> listeId,
            DocumentChargementEnum infosEnTeteACharger, DocumentDetailChargementEnum infosDetailACharger, bool presentEnCache, out BusinessResult br)
        {
            br = new BusinessResult();
            List<DocumentBase> listeDocumentBase = new List<DocumentBase>();

            #region 1 - Documents de l'IHM en PM
            //1) Documents de l'IHM en PM
            //1.a) Pas dans le cache on a tout
            if (!presentEnCache)
            {
                // Documents not in cache come from the server service first; the interop call
                // below then fills the blocks it owns.
                listeDocumentBase = ServiceProviderHelper<IDocumentService>.Instance.ChargerListeDocumentBaseParId(listeId, infosEnTeteACharger, infosDetailACharger, out br);
                //Les infos de stock compta mat viennent d'être chargées par le service, on ne les recharge pas via l'interop
                if ((infosEnTeteACharger & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat)
                {
                    // The stock block is cleared from the flags so the interop pass does not load
                    // it a second time; XOR is only safe because the bit was just tested as set.
                    infosEnTeteACharger ^= DocumentChargementEnum.DocumentStockComptaMat;
                }
            }
            //1.b) Présent en cache, avec les infos de stock compta mat à charger
            else if ((infosEnTeteACharger & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat)
            {
                // Cached documents still need a server call when the stock block is requested,
                // because the stock block comes from this call as well.
                List<DocumentBase> listeDocumentsChargesService = ServiceProviderHelper<IDocumentService>.Instance.ChargerListeDocumentBaseParId(listeId, infosEnTeteACharger, infosDetailACharger, out br);

                foreach (DocumentBase documentBase in listeDocumentsChargesService)
                {
                    // Assumes every document the service returns is still in the cache;
                    // GetByTechnicalKey is used without a Try guard.
                    DocumentBase documentBaseCache = this.Cache.GetByTechnicalKey(documentBase.Id);
                    CompleterDocumentBase(documentBaseCache, documentBase, infosEnTeteACharger, infosDetailACharger);
                    listeDocumentBase.Add(documentBaseCache);
                }
                //Infos déjà chargées par le service, on ne les prend pas une nouvelle fois
                infosEnTeteACharger ^= DocumentChargementEnum.DocumentStockComptaMat;
            }
            //1.c) Présent en cache et mêmes infos que demandées
            else
            {
                foreach (Guid guidDoc in listeId)
                {
                    // No server call: the cached instances are reused and only the interop pass
                    // below completes them.
                    listeDocumentBase.Add(this.Cache.GetByTechnicalKey(guidDoc));
                }
            }
            #endregion

            // An empty list skips the interop call entirely, so a failed server load does not
            // reach the interop layer.
            if (listeDocumentBase != null && listeDocumentBase.Count > 0)
            {
                #region 2 - Appel interop
                #region 2.1 - Appel interop pour le chargement de chacune des tables spécifiée
                //2) Appel interop
                BusinessResult brInterop;
                List<DocumentBase> listeDocumentsInterop = DocumentInteropServiceProxy.Instance.ChargerListeDocumentBase(listeId,
                    infosEnTeteACharger, infosDetailACharger, out brInterop);
                // Interop errors are merged into the service result rather than replacing it, so
                // either failure marks the whole call as failed.
                br.Merge(brInterop);
                #endregion

                #region 2.2 - Transfert des infos de l'interop vers la liste des documentBase
                //Boucle pour complèter les documents du cache avec les paramètres supplémentaires
                foreach (DocumentBase document in listeDocumentBase)
                {
                    DocumentBase documentInterop =
                        listeDocumentsInterop.Find(d => GuidHelper.IsEqual(d.Id, document.Id));
                    if (documentInterop != null)
                    {
                        #region 2.2.1 - Transfert des détails d'entête
                        //Entête interop à compléter
                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentAdresseFacturation) == DocumentChargementEnum.DocumentAdresseFacturation)
                            document.AdresseFacturation = documentInterop.AdresseFacturation;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentAdresseLivraison) == DocumentChargementEnum.DocumentAdresseLivraison)
                            document.AdresseLivraison = documentInterop.AdresseLivraison;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations)
                            document.DocumentInformation = documentInterop.DocumentInformation;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentSynthese) == DocumentChargementEnum.DocumentSynthese)
                            document.DocumentSynthese = documentInterop.DocumentSynthese;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentTiers) ==
                           DocumentChargementEnum.DocumentTiers)
                            document.DocumentTiers = documentInterop.DocumentTiers;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentLivraison) == DocumentChargementEnum.DocumentLivraison)
                            document.DocumentLivraison = documentInterop.DocumentLivraison;

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentInformationEDI) == DocumentChargementEnum.DocumentInformationEDI)
                            document.DocumentInformationEDI = documentInterop.DocumentInformationEDI;
                        #endregion

                        #region 2.2.2 - Transfert des détails de ligne
                        // Detail lists are created empty before transfer so that the interop lines
                        // always have a list to be added into.
                        if (infosDetailACharger != DocumentDetailChargementEnum.None)
                        {
                            if (document.Lignes == null)
                            {
                                document.Lignes = new List<DocumentDetailBase>();
                            }

                            if (documentInterop.Lignes != null)
                            {
                                TransfererLigneIterop(documentInterop.Lignes, document.Lignes, infosDetailACharger);
                            }

                            if (document.Consignes == null)
                            {
                                document.Consignes = new List<DocumentDetailBase>();
                            }

                            if (documentInterop.Consignes != null)
                            {
                                TransfererLigneIterop(documentInterop.Consignes, document.Consignes, infosDetailACharger);
                            }

                            if (document.Ports == null)
                            {
                                document.Ports = new List<DocumentDetailBase>();
                            }

                            if (documentInterop.Ports != null)
                            {
                                TransfererLigneIterop(documentInterop.Ports, document.Ports, infosDetailACharger);
                            }

                            if (document.Ristournes == null)
                            {
                                document.Ristournes = new List<DocumentDetailBase>();
                            }

                            if (documentInterop.Ristournes != null)
                            {
                                TransfererLigneIterop(documentInterop.Ristournes, document.Ristournes, infosDetailACharger);
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                #endregion
            }

            return listeDocumentBase;
        }


        /// <summary>
        /// Associated articles are matched on the pair of detail line id and product id; a new pair
        /// is added, an existing one only gets its quantity and lot refreshed.
        /// </summary>
        private static void TransfererLigneArticleAssocieIterop(List<DocumentDetailArticleAssocie> lignesInterop, List<DocumentDetailArticleAssocie> lignesDestination)
        {
            if (lignesInterop != null)
            {
                foreach (DocumentDetailArticleAssocie ligneInterop in lignesInterop)
                {
                    DocumentDetailArticleAssocie ligneCible = lignesDestination.Find(l => GuidHelper.IsEqual(l.DocumentDetailId, ligneInterop.DocumentDetailId) && GuidHelper.IsEqual(l.ProduitId, ligneInterop.ProduitId));
                    if (ligneCible == null)
                    {
                        ligneCible = new DocumentDetailArticleAssocie();
                        lignesDestination.Add(ligneCible);
                        ligneCible.DocumentId = ligneInterop.DocumentId;
                        ligneCible.TypeSortie = ligneInterop.TypeSortie;
                        ligneCible.DocumentDetailId = ligneInterop.DocumentDetailId;
                        ligneCible.ProduitId = ligneInterop.ProduitId;
                    }
                    ligneCible.Quantite = ligneInterop.Quantite;
                    ligneCible.LotId = ligneInterop.LotId;
                }
            }
        }

        /// <summary>
        /// Transfert d'infos de la liste des lignes passée en paramètre vers la liste de lignes destination (mise à jour et/ou ajout de nouvelles lignes)
        /// </summary>
        /// <param name="lignesInterop">liste des lignes à transférer</param>
        /// <param name="lignesDestination">liste vers laquelle les lignes doivent être transférées</param>
        /// <param name="infosDetailACharger">info de détail à charger</param>
        private static void TransfererLigneIterop(List<DocumentDetailBase> lignesInterop, List<DocumentDetailBase> lignesDestination, DocumentDetailChargementEnum infosDetailACharger)
        {
            // Lines are matched by Id: unknown lines are appended, known lines are updated in
            // place, and lines missing from the interop side are left untouched.
            foreach (DocumentDetailBase ligneInterop in lignesInterop)
            {
                var ligneCible = lignesDestination.Find(l => GuidHelper.IsEqual(l.Id, ligneInterop.Id));

                bool transfertInfosSimple;
                if (ligneCible == null)
                {
                    ligneCible = new DocumentDetailBase();
                    lignesDestination.Add(ligneCible);
                    // A new line always gets its simple fields so it never sits in the list
                    // without an Id.
                    transfertInfosSimple = true;
                }
                else
                {
                    //Si on demande les infos simples, on les ramène TOUJOURS car l'interop rapatrie un document le +à jour possible
                    //Même chose pour TypeLigne, car on peut avoir des infos mises à jour après l'aboutissement. Par ex: il manquait les infos de
                    //prise en charge, mais le document a changé suite à la validation (CR->BLV par ex, le TypeLigne change et se met à jour)
                    transfertInfosSimple = (infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailBase) == DocumentDetailChargementEnum.DocumentDetailBase;
                }

                if (transfertInfosSimple)
                {
                    ligneCible.Id = ligneInterop.Id;
                    ligneCible.NrLigne = ligneInterop.NrLigne;
                    ligneCible.DocumentId = ligneInterop.DocumentId;
                    ligneCible.DtLivraison = ligneInterop.DtLivraison;
                    ligneCible.TypeLigne = ligneInterop.TypeLigne;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique)
                {
                    ligneCible.DocumentDetailHistorique = ligneInterop.DocumentDetailHistorique;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation)
                {
                    ligneCible.DocumentDetailInformation = ligneInterop.DocumentDetailInformation;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat)
                {
                    ligneCible.DocumentDetailStockComptaMat = ligneInterop.DocumentDetailStockComptaMat;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese)
                {
                    ligneCible.DocumentDetailSynthese = ligneInterop.DocumentDetailSynthese;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit)
                {
                    ligneCible.Produit = ligneInterop.Produit;
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                {
                    if (ligneCible.ArticlesAssocies == null)
                    {
                        ligneCible.ArticlesAssocies = new List<DocumentDetailArticleAssocie>();
                    }

                    // The list is created first because the helper appends into it and does not
                    // create it.
                    TransfererLigneArticleAssocieIterop(ligneInterop.ArticlesAssocies, ligneCible.ArticlesAssocies);
                }
            }
        }

        /// <summary>
        /// Renvoie la liste de documents d'identifiants donnés. Pour chaque document, s'il n'est pas dans le cache maître, va chercher les infos en base et les met
        /// en cache maître par la même occasion. S'il y est, et s'il manque des infos, va chercher ce qu'il manque et le met en cache maître.
        /// </summary>
        /// <param name="listeId">Liste de clés d'identification des documents (technique StfReleaseId et Guid)</param>
        /// <param name="documentBaseChargement">Infos de document à charger, utilisé si les documents ne sont pas présents en cache ou s'il manque des informations</param>
        /// <param name="documentDetailBaseChargement">Infos de document à charger, utilisé si les documents ne sont pas présents en cache ou s'il manque des informations</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public List<DocumentBase> ChargerListeDocuments(List<Guid> listeId,
            DocumentChargementEnum documentBaseChargement, DocumentDetailChargementEnum documentDetailBaseChargement, out BusinessResult br)
        {
            return ChargerListeDocumentInternal(listeId, documentBaseChargement, documentDetailBaseChargement, out br);
        }

        /// <summary>
        /// Loads many documents in at most two batched calls: one for ids absent from the cache and
        /// one for cached documents missing blocks.
        /// </summary>
        private List<DocumentBase> ChargerListeDocumentInternal(List<Guid> listeIdOri,
                DocumentChargementEnum documentBaseChargement, DocumentDetailChargementEnum documentDetailBaseChargement, out BusinessResult br)
        {
            List<Guid> listeId = new List<Guid>();
            // Works on a copy because ids are removed while scanning; the caller's list is left
            // unchanged.
            listeId.AddRange(listeIdOri);

            br = new BusinessResult();
            List<DocumentBase> listeDocumentsDemandes = new List<DocumentBase>();
            List<DocumentBase> listeDocumentsPresentsEnCache = new List<DocumentBase>();
            List<Guid> listeDocumentsAChargerSupplementaire = new List<Guid>();
            Dictionary<Guid, DocumentChargementEnum> dicInfosEnTeteAChargerSupplementaire = new Dictionary<Guid, DocumentChargementEnum>();
            Dictionary<Guid, DocumentDetailChargementEnum> dicInfosDetailAChargerSupplementaire = new Dictionary<Guid, DocumentDetailChargementEnum>();
            int index = 0;
            // The index only moves forward on a miss, since RemoveAt shifts the next id into the
            // current slot.
            while (index <= listeId.Count - 1)
            {
                Guid documentId = listeId[index];
                DocumentBase documentSupplementaire = null;
                //Récupération des documents déjà présents en cache
                if (this.Cache.TryGetByTechnicalKey(documentId, out documentSupplementaire))
                {
                    //Vérification si tout est déjà là ou pas
                    DocumentChargementEnum infosEnTeteAChargerManquante = DonnerInfosManquantesEntete(documentSupplementaire, documentBaseChargement);
                    DocumentDetailChargementEnum infosDetailAChargerManquante = DonnerInfosManquantesDetail(documentSupplementaire.Lignes, documentDetailBaseChargement); //Lignes
                    infosDetailAChargerManquante |= DonnerInfosManquantesDetail(documentSupplementaire.Ports, documentDetailBaseChargement); //Ports
                    infosDetailAChargerManquante |= DonnerInfosManquantesDetail(documentSupplementaire.Ristournes, documentDetailBaseChargement); //Ristournes
                    infosDetailAChargerManquante |= DonnerInfosManquantesDetail(documentSupplementaire.Consignes, documentDetailBaseChargement); //Consignes

                    if (infosEnTeteAChargerManquante > 0 || infosDetailAChargerManquante > 0)
                    {
                        //Ajout à la liste des documents à charger en supplémentaire, pour ajuster au mieux ce qui doit être chargé
                        listeDocumentsAChargerSupplementaire.Add(documentId);
                        // Dictionary.Add throws on a repeated cached id in the input list, so
                        // callers must pass distinct ids.
                        dicInfosEnTeteAChargerSupplementaire.Add(documentId, infosEnTeteAChargerManquante);
                        dicInfosDetailAChargerSupplementaire.Add(documentId, infosDetailAChargerManquante);
                    }
                    else
                    {
                        listeDocumentsPresentsEnCache.Add(this.Cache.GetByTechnicalKey(documentId));
                    }
                    //Après traitement d'un doc, on l'enlève de la liste d'id pour ensuite appeler le service 
                    //pour ceux qui n'ont pas encore été chargés (ils restent dans la liste car cache.trygetbytechnical false}
                    listeId.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }

            if (listeId.Count > 0)
            {
                //On ajoute à la liste déjà chargée d'éventuels documents non chargés depuis le cache maître
                listeDocumentsDemandes = ChargerDocumentsBaseAppelService(listeId, documentBaseChargement, documentDetailBaseChargement, false, out br);
                // Newly loaded documents are cached only on success, so a failure leaves no
                // half-loaded entries behind.
                if (br.IsSuccess && listeDocumentsDemandes != null && listeDocumentsDemandes.Count > 0)
                {
                    //On les ajoute au cache maître avec des valeurs par défaut pour les infos supplémentaires
                    this.AjouterElements(listeDocumentsDemandes);
                }
            }

            // The supplementary call is skipped if the first call failed, so a failure returns
            // only the documents already fully cached.
            if (br.IsSuccess && listeDocumentsAChargerSupplementaire.Count > 0)
            {
                // The per-document missing flags are OR-ed into one request, so a block missing on
                // one document is reloaded for all of them.
                DocumentChargementEnum infosEnTeteACharger = RenvoyerInfosEnTeteACharger(dicInfosEnTeteAChargerSupplementaire);
                DocumentDetailChargementEnum infosDetailACharger = RenvoyerInfosDetailACharger(dicInfosDetailAChargerSupplementaire);
                BusinessResult brSupplementaire;
                List<DocumentBase> listeDocumentsEnCacheCharges = ChargerDocumentsBaseAppelService(listeDocumentsAChargerSupplementaire,
                    infosEnTeteACharger, infosDetailACharger, true, out brSupplementaire);
                br.Merge(brSupplementaire);
                if (br.IsSuccess && listeDocumentsEnCacheCharges != null && listeDocumentsEnCacheCharges.Count > 0)
                {
                    //Ajout du chargement supplémentaire aux documents chargés depuis le cache
                    listeDocumentsDemandes.AddRange(listeDocumentsEnCacheCharges);
                }
            }

            //Ajout des documents déjà chargés dans le cache à la liste des documents à renvoyer
            if (listeDocumentsPresentsEnCache.Count > 0)
            {
                listeDocumentsDemandes.AddRange(listeDocumentsPresentsEnCache);
            }

            // The result is sorted by Dt, not in the order of the requested ids.
            return listeDocumentsDemandes.OrderBy(c => c.Dt).ToList();
        }

        /// <summary>
        /// Complète le document passé en paramètre document à compléter avec les infos du document passé en paramètre document à ajouter
        /// </summary>
        /// <param name="documentACompleter"></param>
        /// <param name="documentAAjouter"></param>
        /// <param name="infosEnteteAAjouter">Infos d'entête à ajouter au document à compléter</param>
        /// <param name="infosDetailsAAjouter">Infos de détail à ajouter au document à compléter</param>
        private static void CompleterDocumentBase(DocumentBase documentACompleter, DocumentBase documentAAjouter, DocumentChargementEnum infosEnteteAAjouter, DocumentDetailChargementEnum infosDetailsAAjouter)
        {
            //Entête interop à compléter
            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentAdresseFacturation) == DocumentChargementEnum.DocumentAdresseFacturation)
                documentACompleter.AdresseFacturation = documentAAjouter.AdresseFacturation;

            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentAdresseLivraison) == DocumentChargementEnum.DocumentAdresseLivraison)
                documentACompleter.AdresseLivraison = documentAAjouter.AdresseLivraison;

            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations)
                documentACompleter.DocumentInformation = documentAAjouter.DocumentInformation;

            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentStockComptaMat) ==
                DocumentChargementEnum.DocumentStockComptaMat)
                documentACompleter.DocumentStockComptaMat = documentAAjouter.DocumentStockComptaMat;

            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentSynthese) == DocumentChargementEnum.DocumentSynthese)
                documentACompleter.DocumentSynthese = documentAAjouter.DocumentSynthese;

            if ((infosEnteteAAjouter & DocumentChargementEnum.DocumentTiers) ==
               DocumentChargementEnum.DocumentTiers)
                documentACompleter.DocumentTiers = documentAAjouter.DocumentTiers;

            //Détails interop à compléter
            if (infosDetailsAAjouter > 0)
            {
                #region 2.2.2 - Transfert des détails de ligne
                // Each cached line is looked up in the reload with First, which throws if the
                // reload lacks a line present in the cache.
                CompleterDocumentDetailBase(documentACompleter.Consignes, documentAAjouter.Consignes, infosDetailsAAjouter);
                CompleterDocumentDetailBase(documentACompleter.Lignes, documentAAjouter.Lignes, infosDetailsAAjouter);
                CompleterDocumentDetailBase(documentACompleter.Ports, documentAAjouter.Ports, infosDetailsAAjouter);
                CompleterDocumentDetailBase(documentACompleter.Ristournes, documentAAjouter.Ristournes, infosDetailsAAjouter);
                #endregion
            }
        }

        /// <summary>
        /// Complète le document détail passé en paramètre à compléter avec les infos du document passé 
        /// en paramètre document à ajouter. Les documents sont recherchés par rapport à l'id technique
        /// </summary>
        /// <param name="listeDocumentDetailACompleter"></param>
        /// <param name="listeDocumentDetailAAjouter"></param>
        /// <param name="infosDetailsAAjouter">Infos de détail à ajouter au document à compléter</param>
        private static void CompleterDocumentDetailBase(List<DocumentDetailBase> listeDocumentDetailACompleter,
            List<DocumentDetailBase> listeDocumentDetailAAjouter, DocumentDetailChargementEnum infosDetailsAAjouter)
        {
            if (listeDocumentDetailACompleter == null)
            {
                return;
            }

            foreach (DocumentDetailBase documentDetailACompleter in listeDocumentDetailACompleter)
            {
                // Matching is by line Id; extra lines in the reload that the cache lacks are not
                // added here.
                DocumentDetailBase documentDetailAAjouter = listeDocumentDetailAAjouter.First(c => GuidHelper.IsEqual(c.Id, documentDetailACompleter.Id));

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                    documentDetailACompleter.ArticlesAssocies = documentDetailAAjouter.ArticlesAssocies;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique)
                    documentDetailACompleter.DocumentDetailHistorique = documentDetailAAjouter.DocumentDetailHistorique;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation)
                    documentDetailACompleter.DocumentDetailInformation = documentDetailAAjouter.DocumentDetailInformation;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat)
                    documentDetailACompleter.DocumentDetailStockComptaMat = documentDetailAAjouter.DocumentDetailStockComptaMat;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese)
                    documentDetailACompleter.DocumentDetailSynthese = documentDetailAAjouter.DocumentDetailSynthese;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit)
                    documentDetailACompleter.Produit = documentDetailAAjouter.Produit;

                if ((infosDetailsAAjouter & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                {
                    TransfererLigneArticleAssocieIterop(documentDetailACompleter.ArticlesAssocies, documentDetailAAjouter.ArticlesAssocies);
                }
            }
        }

        /// <summary>
        /// Renvoie les informations manquantes d'enête à aller chercher en base pour un documentBase donné
        /// </summary>
        /// <param name="documentBase"></param>
        /// <param name="infosACharger"></param>
        /// <returns></returns>
        private static DocumentChargementEnum DonnerInfosManquantesEntete(DocumentBase documentBase, DocumentChargementEnum infosACharger)
        {
            // A block counts as missing only when it is requested and its property is null, so
            // invalidating means setting it back to null.
            DocumentChargementEnum infosAChargerManquantes = DocumentChargementEnum.None;

            if ((infosACharger & DocumentChargementEnum.DocumentAdresseFacturation) == DocumentChargementEnum.DocumentAdresseFacturation
                    && documentBase.AdresseFacturation == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentAdresseFacturation;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentAdresseLivraison) == DocumentChargementEnum.DocumentAdresseLivraison
                    && documentBase.AdresseLivraison == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentAdresseLivraison;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations
                    && documentBase.DocumentInformation == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentInformations;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat
                    && documentBase.DocumentStockComptaMat == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentStockComptaMat;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentSynthese) == DocumentChargementEnum.DocumentSynthese
                    && documentBase.DocumentSynthese == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentSynthese;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentTiers) == DocumentChargementEnum.DocumentTiers
                    && documentBase.DocumentTiers == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentTiers;
            }

            if ((infosACharger & DocumentChargementEnum.DocumentInformationEDI) == DocumentChargementEnum.DocumentInformationEDI
                    && documentBase.DocumentInformationEDI == null)
            {
                infosAChargerManquantes |= DocumentChargementEnum.DocumentInformationEDI;
            }

            return infosAChargerManquantes;
        }

        /// <summary>
        /// Renvoie les informations manquantes de détail à aller chercher en base pour un documentDetailBase donné
        /// </summary>
        /// <param name="listeDocumentDetailBase"></param>
        /// <param name="infosACharger"></param>
        /// <returns></returns>
        private static DocumentDetailChargementEnum DonnerInfosManquantesDetail(List<DocumentDetailBase> listeDocumentDetailBase, DocumentDetailChargementEnum infosACharger)
        {
            DocumentDetailChargementEnum infosAChargerManquantes = DocumentDetailChargementEnum.None;
            // Each flag is set once any single line lacks the block, so the result is the union
            // over all lines.
            if (listeDocumentDetailBase != null)
            {
                foreach (DocumentDetailBase documentDetailBase in listeDocumentDetailBase)
                {
                    if ((infosACharger & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies
                            && documentDetailBase.ArticlesAssocies == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentDetailArticlesAssocies;
                    }

                    if ((infosACharger & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique
                            && documentDetailBase.DocumentDetailHistorique == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentDetailHistorique;
                    }

                    if ((infosACharger & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation
                            && documentDetailBase.DocumentDetailInformation == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentDetailInformation;
                    }

                    if ((infosACharger & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat
                            && documentDetailBase.DocumentDetailStockComptaMat == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentDetailStockComptaMat;
                    }

                    if ((infosACharger & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese
                            && documentDetailBase.DocumentDetailSynthese == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentDetailSynthese;
                    }

                    if ((infosACharger & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit
                            && documentDetailBase.Produit == null)
                    {
                        infosAChargerManquantes |= DocumentDetailChargementEnum.DocumentProduit;
                    }
                }
            }
            else
            {
                //Pas de ligne de détail dans le document, tout est donc à chargé
                infosAChargerManquantes = infosACharger;
            }

            return infosAChargerManquantes;
        }

        private static DocumentChargementEnum RenvoyerInfosEnTeteACharger(Dictionary<Guid, DocumentChargementEnum> dicInfos)
        {
            DocumentChargementEnum infosEnTeteAChargerRenvoyees = DocumentChargementEnum.None;
            // Combines the flags of every document, for example Adresse from one and Tiers from
            // another gives Adresse | Tiers.
            foreach (DocumentChargementEnum value in dicInfos.Values.AsEnumerable().ToList())
            {
                infosEnTeteAChargerRenvoyees |= value;
            }

            return infosEnTeteAChargerRenvoyees;
        }

        private static DocumentDetailChargementEnum RenvoyerInfosDetailACharger(Dictionary<Guid, DocumentDetailChargementEnum> dicInfos)
        {
            DocumentDetailChargementEnum infosDetailAChargerRenvoyees = DocumentDetailChargementEnum.None;
            foreach (DocumentDetailChargementEnum value in dicInfos.Values.AsEnumerable().ToList())
            {
                infosDetailAChargerRenvoyees |= value;
            }

            return infosDetailAChargerRenvoyees;
        }

        /// <summary>
        /// Invalide les informations d'entête et/ou de détail des documents se trouvant en cache à l'aide des infos passées en paramètre
        /// </summary>
        /// <param name="infosEnTeteASupprimer">Infos d'entête à supprimer</param>
        /// <param name="infosDetailASupprimer">Infos de détail à supprimer</param>
        public void InvaliderCache(DocumentChargementEnum infosEnTeteASupprimer, DocumentDetailChargementEnum infosDetailASupprimer)
        {
            // Every cached document is walked; documents are kept in cache and only the selected
            // blocks are nulled so they reload on the next request.
            foreach (Guid technicalKey in this.Cache.TechnicalKeys)
            {
                InvaliderElement(technicalKey, infosEnTeteASupprimer, infosDetailASupprimer);
            }
        }

        public void InvaliderListeElements(List<Guid> listeId)
        {
            foreach (Guid key in listeId)
            {
                // This overload takes only the key, so it goes through the base class invalidation
                // rather than the block-by-block one below.
                InvaliderElement(key);
            }
        }

        /// <summary>
        /// Invalide les informations d'entête et/ou de détail d'un document se trouvant en cache à l'aide des infos passées en paramètre
        /// </summary>
        /// <param name="key">Guid du document à invalider</param>
        /// <param name="infosEnTeteASupprimer">Infos d'entête à supprimer</param>
        /// <param name="infosDetailASupprimer">Infos de détail à supprimer</param>
        public void InvaliderElement(Guid key, DocumentChargementEnum infosEnTeteASupprimer, DocumentDetailChargementEnum infosDetailASupprimer)
        {
            DocumentBase documentBase =  null;
            // An id that is not cached is ignored.
            if (this.Cache.TryGetByTechnicalKey(key, out documentBase))
            {
                //Entête interop à compléter
                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentAdresseFacturation) == DocumentChargementEnum.DocumentAdresseFacturation)
                    documentBase.AdresseFacturation = null;

                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentAdresseLivraison) == DocumentChargementEnum.DocumentAdresseLivraison)
                    documentBase.AdresseLivraison = null;

                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations)
                    documentBase.DocumentInformation = null;

                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentStockComptaMat) ==
                    DocumentChargementEnum.DocumentStockComptaMat)
                    documentBase.DocumentStockComptaMat = null;

                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentSynthese) == DocumentChargementEnum.DocumentSynthese)
                    documentBase.DocumentSynthese = null;

                if ((infosEnTeteASupprimer & DocumentChargementEnum.DocumentTiers) ==
                   DocumentChargementEnum.DocumentTiers)
                    documentBase.DocumentTiers = null;

                //Détails interop à compléter
                if (infosDetailASupprimer != DocumentDetailChargementEnum.None)
                {
                    InvaliderElementDetail(documentBase.Lignes, infosDetailASupprimer);
                    InvaliderElementDetail(documentBase.Ports, infosDetailASupprimer);
                    InvaliderElementDetail(documentBase.Ristournes, infosDetailASupprimer);
                    InvaliderElementDetail(documentBase.Consignes, infosDetailASupprimer);
                }
            }
        }

        private static void InvaliderElementDetail(List<DocumentDetailBase> listeDocumentDetail, DocumentDetailChargementEnum infosDetailASupprimer)
        {
            // A null detail list has nothing to clear; the next load will request every detail
            // block for it anyway.
            if (listeDocumentDetail == null)
            {
                return;
            }

            foreach (DocumentDetailBase documentDetail in listeDocumentDetail)
            {
                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                    documentDetail.ArticlesAssocies = null;

                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation)
                    documentDetail.DocumentDetailInformation = null;

                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique)
                    documentDetail.DocumentDetailHistorique = null;

                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat)
                    documentDetail.DocumentDetailStockComptaMat = null;

                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese)
                    documentDetail.DocumentDetailSynthese = null;

                if ((infosDetailASupprimer & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit)
                    documentDetail.Produit = null;
            }
        }
    }
}
