 using System;
 using System.Collections.Generic;
 using System.ComponentModel.Composition;
 using System.Linq;

using Lanlavik.ComponentModel;
 using Lanlavik.Data;
 using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;

 namespace Lanlavik.GC.GestionCom.Tiers
 {
     /// <summary>
     /// Classe de service des transporteurs
     /// </summary>
     /// <remarks>Implémentation de <see cref="MIBEVIOService"/></remarks>
     [Export(typeof(MIBEVIOService))]
     public class TransporteurExpeditionUIService : UIServiceListeCacheBase<TransporteurExpeditionUIService, Guid, TransporteurExpedition>
     {
         /// <summary>
         /// Carriers are cached per folder, keyed by their technical Guid.
         /// </summary>
         private static CacheDescription<Guid, TransporteurExpedition> TransporteurExpeditionCacheDescription = new CacheDescription<Guid, TransporteurExpedition>(ObjectScope.Dossier);

         protected override CacheDescription<Guid, TransporteurExpedition> GetCacheDescription()
         {
             return TransporteurExpeditionCacheDescription;
         }

         /// <summary>
         /// Loads the full carrier list through the interop proxy; the detail blocks (address,
         /// reference, cost grid) are filled later on demand.
         /// </summary>
         protected override IEnumerable<TransporteurExpedition> ChargerListe(out BusinessResult br)
         {
             return TiersInteropServiceProxy.Instance.ChargerListeTransporteurExpedition(out br);
         }

         /// <summary>
         /// Permet de charger un transporteur par son code.
         /// Si le transporteur n'est pas en cache, le service est appelé, un GUID est alors renseigné dans le transporteur retourné
         /// </summary>
         /// <param name="key">Code recherché</param>
         /// <param name="businessResult">BusinessResult contenant le résultat de la requête</param>
         /// <returns>Renvoi un transporteur ayant le code recherché, ou <c>null</c> si il n'existe pas</returns>
         public TransporteurExpedition ChargerElementParCode(string key, out BusinessResult businessResult)
         {
             TransporteurExpedition transporteur = null;
             businessResult = new BusinessResult();
             // Recherche dans le cache
             if (Cache != null && Cache.Values.Any())
             {
                 // Codes are compared exactly, so "abc" and "ABC" are different carriers.
                 transporteur = Cache.Values.FirstOrDefault(elt => string.Equals(elt.Code, key, StringComparison.Ordinal));
             }
             // Si pas trouvé, appel du service
             if (transporteur == null)
             {
                 BusinessResult innerBr;
                 transporteur = TiersInteropServiceProxy.Instance.ChargerTransporteurExpeditionParCode(key, out innerBr);
                 businessResult.Merge(innerBr);

                 // A carrier returned together with a failed result is discarded rather than
                 // cached, so the caller gets null.
                 if (businessResult.IsSuccess && transporteur != null)
                 {
                     // Si chargé depuis le service, ajout dans le cache
                     Cache.Add(transporteur);
                 }
                 else
                 {
                     transporteur = null;
                 }
             }
             // Renvoi le transporteur
             return transporteur;
         }


         /// <summary>
         /// Va chercher une liste de transporteurs suivant les infos à charger dans les bons cas.
         /// </summary>
         /// <param name="infosTransporteurACharger">Infos transporteurs à charger.</param>
         /// <param name="br">Le résultat du chargement.</param>
         /// <returns></returns>
         public List<TransporteurExpedition> ChargerListeTransporteurExpeditionSuivantInfos(TiersCst.TransporteurChargementEnum infosTransporteurACharger, out BusinessResult br)
         {
             List<Guid> listeId = new List<Guid>();
             // Collects the ids of every carrier in the list, then asks for the requested detail
             // blocks for all of them.
             foreach (var transp in InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).TransporteurExpeditionUIService.DonnerListe(out br).ToList())
             {
                 listeId.Add(transp.Id);
             }

             if (!br.IsSuccess)
             {
                 return new List<TransporteurExpedition>();
             }

             return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(listeId, infosTransporteurACharger, out br);
         }

         /// <summary>
         /// Permet de charger une liste de transporteurs à partir d'une liste d'Id.
         /// Le service sera appelé si besoin.
         /// </summary>
         /// <param name="listeId"></param>
         /// <param name="br"></param>
         /// <returns></returns>
         public List<TransporteurExpedition> ChargerListeTransporteurExpeditionParIdSuivantInfos(List<Guid> listeId, TiersCst.TransporteurChargementEnum infosTransporteurACharger, out BusinessResult br)
         {
             return ChargerListeTransporteurExpeditionInternal(listeId, infosTransporteurACharger, out br);
         }

         /// <summary>
         /// Permet de charger le transporteurs à partir de son id
         /// Le service sera appelé si besoin.
         /// </summary>
         /// <param name="id"></param>
         /// <param name="br"></param>
         /// <returns></returns>
         public TransporteurExpedition ChargerTransporteurExpeditionParIdSuivantInfos(Guid id, TiersCst.TransporteurChargementEnum infosTransporteurACharger, out BusinessResult br)
         {
             return ChargerUnTransporteurExpeditionInternal(id, infosTransporteurACharger, out br);
         }

         /// <summary>
         /// Returns the carrier from the cache and fetches from the service only the detail blocks
         /// it still lacks; a carrier not in the cache is loaded with every requested block and
         /// then added.
         /// </summary>
         private TransporteurExpedition ChargerUnTransporteurExpeditionInternal(Guid id, TiersCst.TransporteurChargementEnum infosTransporteurACharger, out BusinessResult br)
         {
             TransporteurExpedition transporteurExpedition = null;
             br = new BusinessResult();
             bool presentEnCache = false;

             // The cache is read only when it already holds at least one value.
             if (Cache != null && Cache.Values.Any() && Cache.ContainsByTechnicalKey(id))
             {
                 transporteurExpedition = Cache.GetByTechnicalKey(id);
             }

             // Si pas trouvé, appel du service
             if (transporteurExpedition == null)
             {
                 BusinessResult innerBr;
                 // presentEnCache is still false at this point, so the call takes the not-cached
                 // path.
                 transporteurExpedition = ChargerUnTransporteurExpeditionAppelService(id, infosTransporteurACharger, presentEnCache, out innerBr);
                 br.Merge(innerBr);

                 if (br.IsSuccess && transporteurExpedition != null)
                 {
                     // Si chargé depuis le service, ajout dans le cache
                     Cache.Add(transporteurExpedition);
                 }
                 else
                 {
                     transporteurExpedition = null;
                 }
             }
             else
             {
                 // Must be set before the call below so the service takes the already-cached path
                 // and completes the cached instance.
                 presentEnCache = true;
                 // Regarde les infos qui ne sont pas en cache
                 TiersCst.TransporteurChargementEnum donneesCacheManquantes = DonnerInfosManquantes(transporteurExpedition, infosTransporteurACharger);

                 if (donneesCacheManquantes != TiersCst.TransporteurChargementEnum.Aucun)
                 {
                     // br is replaced by this call's result, so a failure here leaves the cached
                     // carrier returned without the missing blocks.
                     var infoProvenantDuService = ChargerUnTransporteurExpeditionAppelService(id, donneesCacheManquantes, presentEnCache, out br);

                     if (br.IsSuccess)
                     {
                         CompleterTransporteurExpedition(transporteurExpedition, infoProvenantDuService, donneesCacheManquantes);
                     }
                 }
             }

             return transporteurExpedition;
         }


         /// <summary>
         /// Splits the ids three ways: cached and complete, cached but missing blocks, and not
         /// cached. Each group is then handled with at most one service call, and the result is
         /// sorted by Code.
         /// </summary>
         private List<TransporteurExpedition> ChargerListeTransporteurExpeditionInternal(List<Guid> listeId, TiersCst.TransporteurChargementEnum infosTransporteurACharger, out BusinessResult br)
         {
             br = new BusinessResult();
             BusinessResult innerBr;

             List<TransporteurExpedition> listeRetour = new List<TransporteurExpedition>();

             List<TransporteurExpedition> listeTransporteurService = new List<TransporteurExpedition>();
             List<TransporteurExpedition> listeTransporteurCache = new List<TransporteurExpedition>();

             List<Guid> listeTransporteurIdAChargerService = new List<Guid>();
             Dictionary<Guid , TiersCst.TransporteurChargementEnum> dicInfoTransporteurAChargerService = new Dictionary<Guid, TiersCst.TransporteurChargementEnum>();

             // On construit une listeId de ceux à charger et on vire de la liste ceux non à charger
             for (int i = listeId.Count - 1; i >= 0; i-- )
             {
                 TransporteurExpedition transporteurCache = null;
                 Guid id = listeId[i];
                 if (Cache.TryGetByTechnicalKey(listeId[i], out transporteurCache))
                 {
                     TiersCst.TransporteurChargementEnum donneesCacheManquantes = DonnerInfosManquantes(transporteurCache, infosTransporteurACharger);

                     if (donneesCacheManquantes != TiersCst.TransporteurChargementEnum.Aucun)
                     {
                         listeTransporteurIdAChargerService.Add(id);
                         dicInfoTransporteurAChargerService.Add(id, donneesCacheManquantes);
                     }
                     else
                     {
                         listeTransporteurCache.Add(Cache.GetByTechnicalKey(id));
                     }

                     listeId.RemoveAt(i);
                 }
             }


             // On fait un appel service sur ceux pas en cache
             if(listeId.Count > 0)
             {
                 // br is replaced by this call's result; the block for cached carriers below runs
                 // only if it succeeded.
                 listeTransporteurService = ChargerListeTransporteurAppelService(listeId, infosTransporteurACharger, false, out br);

                 if (br.IsSuccess && listeTransporteurService != null && listeTransporteurService.Count > 0)
                 {
                     // On ajoute en cache
                     AjouterListeAuCache(listeTransporteurService);
                 }
             }

             //Ceux en cache avec des informations manquantes
             if(br.IsSuccess && listeTransporteurIdAChargerService.Count > 0)
             {
                 // The blocks missing for each carrier are merged into one union, so some carriers
                 // may be sent blocks they already have; for example {Adresse} and {GrilleTarif}
                 // gives Adresse|GrilleTarif for both.
                 TiersCst.TransporteurChargementEnum infoAcharger = RenvoyerInfosACharger(dicInfoTransporteurAChargerService);
                 List<TransporteurExpedition> listeTransporteurServiceInfoCache = ChargerListeTransporteurAppelService(listeTransporteurIdAChargerService, infoAcharger, true, out innerBr);
                 br.Merge(innerBr);

                 if (br.IsSuccess && listeTransporteurServiceInfoCache != null && listeTransporteurServiceInfoCache.Count > 0)
                 {
                     // The cached instances in listeTransporteurService are completed in place
                     // below.
                     listeTransporteurService.AddRange(listeTransporteurServiceInfoCache);
                     foreach (var transporteurExpedition in listeTransporteurServiceInfoCache)
                     {
                         TransporteurExpedition transporteurACompleter = DonnerElement(transporteurExpedition.Id, out innerBr);
                         // Uses the full requested set rather than the union that was loaded, so
                         // blocks that were not requested from the service are overwritten with
                         // what the returned object holds.
                         CompleterTransporteurExpedition(transporteurACompleter, transporteurExpedition, infosTransporteurACharger);
                     }
                 }
             }

             //Ajout à la liste finale
             if (listeTransporteurCache.Count > 0)
             {
                 listeTransporteurService.AddRange(listeTransporteurCache);
             }

             // Carriers are sorted by Code, so the order of the ids passed in is not kept.
             return listeTransporteurService.OrderBy(c => c.Code).ToList();
         }

         /// <summary>
         /// Returns null when the service sends back nothing for the id.
         /// </summary>
         private TransporteurExpedition ChargerUnTransporteurExpeditionAppelService(Guid TransporteurId, TiersCst.TransporteurChargementEnum infosACharger, bool presentEnCache, out BusinessResult br)
         {
             return ChargerListeTransporteurAppelService(new List<Guid>() { TransporteurId }, infosACharger, presentEnCache, out br).FirstOrDefault();
         }

         /// <summary>
         /// presentEnCache picks the path: false loads whole carriers, true completes the carriers
         /// already cached for these ids.
         /// </summary>
         private List<TransporteurExpedition> ChargerListeTransporteurAppelService(List<Guid> listeTransporteurId, TiersCst.TransporteurChargementEnum infosACharger, bool presentEnCache, out BusinessResult br)
         {
             br = new BusinessResult();

             List<TransporteurExpedition> listeTransporteur = new List<TransporteurExpedition>();

             // Si pas en cache
             if (!presentEnCache)
             {
                 // On recherche tous les éléments dans le service
                 TraiterTransporteurExpeditionNonEnCache(listeTransporteur, listeTransporteurId, infosACharger, out br);
             }
             // Sinon si ils sont déjà en cache mais qu'il faut charger plus d'infos
             else if (br.IsSuccess)
             {
                 TraiterTransporteurExpeditionEnCache(listeTransporteur, listeTransporteurId, infosACharger, out br);
             }

             return listeTransporteur;
         }

         /// <summary>
         /// Traite le cas des transporteurs pas en cache.
         /// </summary>
         /// <param name="listeTransporteur"></param>
         /// <param name="listeTransporteurId"></param>
         /// <param name="infosACharger"></param>
         /// <param name="br"></param>
         private static void TraiterTransporteurExpeditionNonEnCache(List<TransporteurExpedition> listeTransporteur, List<Guid> listeTransporteurId, TiersCst.TransporteurChargementEnum infosACharger, out BusinessResult br)
         {
             // Every requested block is loaded by this single call except the fuel-tax detail,
             // which comes from a separate service.
             List<TransporteurExpedition> listeTransporteurRetour = TiersInteropServiceProxy.Instance.ChargerListeTransporteurExpeditionParGuid(listeTransporteurId, infosACharger, out br);
             listeTransporteur.AddRange(listeTransporteurRetour);

             // Détail taxe sur les gazoles à charger si besoin
             if (br.IsSuccess)
             {
                 // The fuel-tax detail is loaded only when the cost grid was asked for, since it
                 // hangs off FraisPort.
                 if ((infosACharger & TiersCst.TransporteurChargementEnum.GrilleTarifFrais) == TiersCst.TransporteurChargementEnum.GrilleTarifFrais)
                 {
                     var listeTaxesGazoles = ServiceProviderHelper<ITaxeGazoleService>.Instance.ChargerListeToutesTaxesGazoles(listeTransporteurId, out br);

                     // Complétion du transporteur
                     if (br.IsSuccess)
                     {
                         foreach (var item in listeTransporteur)
                         {
                             if (listeTaxesGazoles != null)
                             {
                                 // FindAll never returns null; a carrier with no taxes gets an
                                 // empty list.
                                 List<TaxeGazole> listeTaxeATrouver = listeTaxesGazoles.FindAll(trans => Lanlavik.GuidHelper.IsEqual(trans.TransporteurId, item.Id));
                                 if (listeTaxeATrouver != null)
                                 {
                                     item.FraisPort.ListeTaxesGazole = listeTaxeATrouver;
                                 }
                             }
                         }
                     }
                 }
             }
         }

         /// <summary>
         /// Traite le cas des transporteurs déjà en cache
         /// </summary>
         /// <param name="listeTransporteur">Liste à remplir des besoins.</param>
         /// <param name="listeTransporteurId">Liste des transporteurs à retraiter.</param>
         /// <param name="infosACharger">Informations à charger absentes du cache.</param>
         /// <param name="br">Résultats de l'exécution.</param>
         private void TraiterTransporteurExpeditionEnCache(List<TransporteurExpedition> listeTransporteur, List<Guid> listeTransporteurId, TiersCst.TransporteurChargementEnum infosACharger, out BusinessResult br)
         {
             // Every id is expected to be in the cache already; each requested block is then
             // fetched in a separate service call and copied onto the cached instance.
             br = new BusinessResult();
             BusinessResult innerBr = new BusinessResult();

             // On ajoute les transporteurs présents en cache
             foreach (var transporteurExpeditionId in listeTransporteurId)
             {
                 listeTransporteur.Add(Cache.GetByTechnicalKey(transporteurExpeditionId));
             }

             TransporteurExpedition transporteurCache = null;
             List<TransporteurExpedition> listeTransporteurChargee = null;
             // On ajoute les informations trouvées en plus si besoin.
             // On n'a pas besoin de revérifier la grille des tarifs du + car toute la liste entière a déjà été vérifiée.
             if (listeTransporteur != null && listeTransporteur.Count > 0)
             {
                 // The address result is merged into br only after the loop; a failure there
                 // skips the completion step.
                 if ((infosACharger & TiersCst.TransporteurChargementEnum.AdresseNomTransporteur) == TiersCst.TransporteurChargementEnum.AdresseNomTransporteur)
                 {
                     // On charge les infos
                     listeTransporteurChargee = TiersInteropServiceProxy.Instance.RenseignerAdresseListeTransporteurExpedition(listeTransporteurId, out innerBr);

                     // Complétion du transporteur
                     if (innerBr.IsSuccess && listeTransporteurChargee != null)
                     {
                         foreach (var item in listeTransporteur)
                         {
                             // On cherche le transporteur dans la liste renvoyé par le service
                             transporteurCache = listeTransporteurChargee.FirstOrDefault(transp => transp.Id.Equals(item.Id));

                             // On le complète
                             if (transporteurCache != null)
                             {
                                 CompleterTransporteurExpedition(item, transporteurCache, TiersCst.TransporteurChargementEnum.AdresseNomTransporteur);
                             }
                         }
                     }
                 }
                 
                 br.Merge(innerBr);
                 if (br.IsSuccess && (infosACharger & TiersCst.TransporteurChargementEnum.RefAdminTransporteur) == TiersCst.TransporteurChargementEnum.RefAdminTransporteur)
                 {
                     // On charge les infos
                     listeTransporteurChargee = TiersInteropServiceProxy.Instance.RenseignerRefAdminListeTransporteurExpedition(listeTransporteurId, out innerBr);

                     // Complétion du transporteur
                     if (innerBr.IsSuccess && listeTransporteurChargee != null)
                     {
                         foreach (var item in listeTransporteur)
                         {
                             // On cherche le transporteur dans la liste renvoyé par le service
                             transporteurCache = listeTransporteurChargee.FirstOrDefault(transp => transp.Id.Equals(item.Id));

                             // On le complète
                             CompleterTransporteurExpedition(item, transporteurCache, TiersCst.TransporteurChargementEnum.RefAdminTransporteur);
                         }
                     }
                     br.Merge(innerBr);
                 }

                 if (br.IsSuccess && (infosACharger & TiersCst.TransporteurChargementEnum.GrilleTarifFrais) == TiersCst.TransporteurChargementEnum.GrilleTarifFrais)
                 {
                     // On charge les infos
                     listeTransporteurChargee = TiersInteropServiceProxy.Instance.RenseignerFraisPortListeTransporteurExpedition(listeTransporteurId, out innerBr);
                     br.Merge(innerBr);
                     // The taxes are loaded after the grid so they can be attached to the
                     // FraisPort the grid has just set.
                     var listeTaxesGazoles = ServiceProviderHelper<ITaxeGazoleService>.Instance.ChargerListeToutesTaxesGazoles(listeTransporteurId, out innerBr);
                     br.Merge(innerBr);
                     // Complétion du transporteur
                     if (br.IsSuccess)
                     {
                         foreach (var item in listeTransporteur)
                         {
                             // On cherche le transporteur dans la liste renvoyé par le service
                             transporteurCache = listeTransporteurChargee.FirstOrDefault(transp => transp.Id.Equals(item.Id));

                             // On le complète
                             CompleterTransporteurExpedition(item, transporteurCache, TiersCst.TransporteurChargementEnum.GrilleTarifFrais);

                             if (listeTaxesGazoles != null)
                             {
                                 List<TaxeGazole> listeTaxeATrouver = listeTaxesGazoles.FindAll(trans => Lanlavik.GuidHelper.IsEqual(trans.TransporteurId, item.Id));
                                 if (listeTaxeATrouver != null)
                                 {
                                     item.FraisPort.ListeTaxesGazole = listeTaxeATrouver;
                                 }
                             }
                         }
                     }
                 }
             }
         }

         /// <summary>
         /// A block counts as missing only when it was requested and its property on the cached
         /// carrier is null; the result is Aucun when nothing is needed.
         /// </summary>
         private static TiersCst.TransporteurChargementEnum DonnerInfosManquantes(TransporteurExpedition transporteur, TiersCst.TransporteurChargementEnum infosACharger)
         {
             // par défaut aucune info manquante
             TiersCst.TransporteurChargementEnum retour = TiersCst.TransporteurChargementEnum.Aucun;

             // vérifie l'adresse
             if ((infosACharger & TiersCst.TransporteurChargementEnum.AdresseNomTransporteur) == TiersCst.TransporteurChargementEnum.AdresseNomTransporteur
              && transporteur.Adresse == null)
             {
                 retour |= TiersCst.TransporteurChargementEnum.AdresseNomTransporteur;
             }

             // vérifie la réfétence admin
             if ((infosACharger & TiersCst.TransporteurChargementEnum.RefAdminTransporteur) == TiersCst.TransporteurChargementEnum.RefAdminTransporteur
                && transporteur.ReferenceAdministrative == null)
             {
                 retour |= TiersCst.TransporteurChargementEnum.RefAdminTransporteur;
             }

             // vérifie la grille tarif frais
             if ((infosACharger & TiersCst.TransporteurChargementEnum.GrilleTarifFrais) == TiersCst.TransporteurChargementEnum.GrilleTarifFrais
                 && transporteur.FraisPort == null)
             {
                 retour |= TiersCst.TransporteurChargementEnum.GrilleTarifFrais;
             }

             return retour;
         }

         /// <summary>
         /// Copies only the flagged blocks from the service object onto the cached one; the address
         /// flag also copies Nom.
         /// </summary>
         private static void CompleterTransporteurExpedition(TransporteurExpedition transporteurACompleter, TransporteurExpedition infosTransporteurAAjouter, TiersCst.TransporteurChargementEnum infosAAjouter)
         {
             // Complète l'adresse
             if ((infosAAjouter & TiersCst.TransporteurChargementEnum.AdresseNomTransporteur) == TiersCst.TransporteurChargementEnum.AdresseNomTransporteur)
             {
                 transporteurACompleter.Adresse = infosTransporteurAAjouter.Adresse;
                 transporteurACompleter.Nom = infosTransporteurAAjouter.Nom;
             }
             // Complète la réfétence admin
             if ((infosAAjouter & TiersCst.TransporteurChargementEnum.RefAdminTransporteur) == TiersCst.TransporteurChargementEnum.RefAdminTransporteur)
             {
                 transporteurACompleter.ReferenceAdministrative = infosTransporteurAAjouter.ReferenceAdministrative;
             }

             // Complète la grille tarif frais
             if ((infosAAjouter & TiersCst.TransporteurChargementEnum.GrilleTarifFrais) == TiersCst.TransporteurChargementEnum.GrilleTarifFrais)
             {
                 transporteurACompleter.FraisPort = infosTransporteurAAjouter.FraisPort;
             }
         }

         /// <summary>
         /// Renvoie un défilage de tous les infos à charger dans un défilage.
         /// </summary>
         /// <param name="dicInfos"></param>
         /// <returns></returns>
         private static TiersCst.TransporteurChargementEnum RenvoyerInfosACharger(Dictionary<Guid, TiersCst.TransporteurChargementEnum> dicInfos)
         {
             TiersCst.TransporteurChargementEnum retour = TiersCst.TransporteurChargementEnum.Aucun;
             List<TiersCst.TransporteurChargementEnum> listeInfos = dicInfos.Values.AsEnumerable().ToList();

             // On profite du fait qu'il soit un défilage avec des puissances de 2
            foreach(var tdc in listeInfos)
            {
                retour |= tdc;
            }

             return retour;
         }

     }
 }
