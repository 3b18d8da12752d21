/*
 * Loads interventions from the data-access layer and fills in their origin and destination
 * descriptions, and on request the list of contents tied to them. Filtered searches can merge
 * interventions stored in this module with ones rebuilt from commercial-management records:
 * disgorgements, sugar melts, oenological product movements and chaptalisations. Each of these is
 * fetched from a shared service, has its container codes looked up in one batch, and is then
 * converted by InterventionTransformation. Errors build up in BusinessResult objects through
 * Merge, and most steps run only while IsSuccess still holds. The commercial-management loaders
 * each open a GCDataAccessSession and call Complete only when everything succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.GestionCom.Produits;
using IProduitService = Lanlavik.GC.GestionCom.Produits.IProduitService;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Stock;
namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        /// <summary>
        /// Returns the intervention even when loading fails, so callers must check br rather than a
        /// null result. listeContenus starts as an empty list and is therefore never null on
        /// return. Descriptions are filled in before the contents are loaded, and a description
        /// failure returns early without loading the contents.
        /// </summary>
        public Intervention ChargerInterventionParId(Guid interventionId, InterventionInfosAChargerEnum interventionInfosACharger, out List<ContenuListe> listeContenus, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<ContenuListe>();
            Intervention intervention = InterventionDAL.ChargerInterventionParId(interventionId, interventionInfosACharger, br);
            if (!br.IsSuccess || intervention == null)
            {
                return intervention;
            }

            BusinessResult brChargement;
            CompleterInterventionAvecDescriptions(intervention, out brChargement);
            br.Merge(brChargement);
            if (!br.IsSuccess)
            {
                return intervention;
            }

            // Flag test on the bit field: the contents are loaded only when DetailOperationNumOpe
            // is among the requested infos, whatever other flags are set.
            if ((interventionInfosACharger & InterventionInfosAChargerEnum.DetailOperationNumOpe) > 0)
            {
                listeContenus = ChargerListeContenusRelatifsAUneIntervention(intervention, out brChargement);
                br.Merge(brChargement);
            }
            return intervention;
        }

        /// <summary>
        /// Unlike ChargerInterventionParId, this lookup does not call
        /// CompleterInterventionAvecDescriptions, so DescriptionOrigines and similar fields stay as
        /// the DAL returned them. Contents are loaded only on success, for a non-null intervention,
        /// when DetailOperationNumOpe is requested.
        /// </summary>
        public Intervention ChargerInterventionParMouvementId(Guid mvtId, InterventionInfosAChargerEnum interventionInfosACharger, out List<ContenuListe> listeContenus, out BusinessResult br)
        {
            br = new BusinessResult();
            Intervention intervention = InterventionDAL.ChargerInterventionParMouvementId(mvtId, interventionInfosACharger, br);
            listeContenus = new List<ContenuListe>();
            if (br.IsSuccess && intervention != null && (interventionInfosACharger & InterventionInfosAChargerEnum.DetailOperationNumOpe) > 0)
            {
                BusinessResult brContenus;
                listeContenus = ChargerListeContenusRelatifsAUneIntervention(intervention, out brContenus);
                br.Merge(brContenus);
            }
            return intervention;
        }

        /// <summary>
        /// The DAL reports errors into output itself. Value is assigned whether or not the load
        /// succeeded, so callers should check IsSuccess before using it.
        /// </summary>
        public BusinessResult<List<Intervention>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum interventionInfosACharger)
        {
            BusinessResult<List<Intervention>> output = new BusinessResult<List<Intervention>>();
            output.Value = InterventionDAL.ChargerInterventionsOrdonneesParDate(interventionInfosACharger, output);
            return output;
        }

        /// <summary>
        /// Returns null on failure and otherwise the list from the DAL, with descriptions completed
        /// for each item. The filter object is changed in place while the query runs and restored
        /// afterwards. A caller that reads it at the same moment would see the temporary state.
        /// </summary>
        public List<Intervention> ChargerInterventionsAvecFiltre(InterventionLookupFilter filtre, InterventionInfosAChargerEnum interventionInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            Requires.NotNull(filtre, nameof(filtre));
            var contenantsDeplaces = new List<Guid>();
            // Si filtre sur EcartUniquement, on ne va rechercher que les ecarts sinon on les mélange avec les mvts normaux => En effet on aurait des résultat avec des mouvements normaux dans les écarts
            if (!filtre.ChargerEcartsUniquement && !filtre.Contenants.IsNullOrEmpty())
            {
                // On va chercher les groupes de contenants du filtre pour les retirer de la liste des contenants et les évaluer indépendamment
                GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
                var listeGroupes = groupeContenantsService.ChargerGroupesContenants(out var brGroupes);
                br.Merge(brGroupes);
                var dicoGroupes = GroupeContenantsRules.TransformerGroupesEnDicoGroupes(listeGroupes);
                // A snapshot is enumerated so that items can be removed from filtre.Contenants
                // inside the loop. Example: with Contenants {A, G} where G is a key of
                // dicoGroupes, the query runs with Contenants {A} and G in GroupesContenants, and
                // contenantsDeplaces holds {G} so the move can be undone.
                foreach (var contenantId in filtre.Contenants.ToList())
                {
                    if (dicoGroupes.ContainsKey(contenantId))
                    {
                        filtre.GroupesContenants.Add(contenantId);
                        filtre.Contenants.Remove(contenantId);
                        contenantsDeplaces.Add(contenantId);
                    }
                }
            }
            var interventions = InterventionDAL.ChargerInterventionsAvecFiltre(filtre, interventionInfosACharger, br);
            // The caller's filter is put back as it was once the query has run.
            foreach (var contenantId in contenantsDeplaces)
            {
                filtre.GroupesContenants.Remove(contenantId);
                filtre.Contenants.Add(contenantId);
            }
            // The filter is restored before this check, so it is back in its original state even
            // when the query failed.
            if (!br.IsSuccess)
            {
                return null;
            }
            // A description failure on one intervention is merged into br, but the loop carries on
            // with the others and the list is still returned. Callers must check br.
            foreach (var intervention in interventions)
            {
                CompleterInterventionAvecDescriptions(intervention, out var brDescriptions);
                br.Merge(brDescriptions);
            }

            return interventions;
        }

        /// <summary>
        /// appliERPSaisieACharger is a set of flags. With both Cuverie and GestionCommerciale set,
        /// the module's own interventions come first and the rebuilt commercial-management ones
        /// follow. The commercial-management part is skipped if the first part failed. Value is
        /// left unset on any failure, and the session is completed only when both parts succeeded.
        /// </summary>
        public BusinessResult<List<Intervention>> ChargerInterventionsSelonAppliAvecFiltre(InterventionLookupFilter filtre, InterventionInfosAChargerEnum interventionInfosACharger, ERPApplicationEnum appliERPSaisieACharger)
        {
            BusinessResult<List<Intervention>> result = new BusinessResult<List<Intervention>>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionService)))
            {
                var interventions = new List<Intervention>();
                if (appliERPSaisieACharger.HasFlag(ERPApplicationEnum.Cuverie))
                {
                    var intervCuverie = ChargerInterventionsAvecFiltre(filtre, interventionInfosACharger, out var brIntervCuverie);
                    result.Merge(brIntervCuverie);
                    if (result.IsSuccess)
                    {
                        interventions.AddRange(intervCuverie);
                    }
                }
                if (result.IsSuccess && appliERPSaisieACharger.HasFlag(ERPApplicationEnum.GestionCommerciale))
                {
                    var intervGestCom = ChargerInterventionGCSelonFiltre(filtre);
                    result.Merge(intervGestCom);
                    if (result.IsSuccess)
                    {
                        interventions.AddRange(intervGestCom.Value);
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = interventions;
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses which commercial-management sources to query. Movement types are matched
        /// case-insensitively. Disgorgements come first, then sugar melts, then oenological
        /// operations when ChargerOperationsUniquement is set, then chaptalisations. Each source
        /// runs only if the ones before it succeeded. Example: with TypesMvts holding the
        /// disgorgement and chaptalisation constants and ChargerOperationsUniquement false, the
        /// result lists disgorgements followed by chaptalisations.
        /// </summary>
        private static BusinessResult<List<Intervention>> ChargerInterventionGCSelonFiltre(InterventionLookupFilter filtre)
        {
            var result = new BusinessResult<List<Intervention>>();
            var interventions = new List<Intervention>();

            if (filtre.TypesMvts.Any(typeMvt => string.Equals(typeMvt, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase)))
            {
                var interDegorgement = ChargerInterventionDegorgementGestionCom(filtre);
                result.Merge(interDegorgement);
                if (result.IsSuccess)
                {
                    interventions.AddRange(interDegorgement.Value);
                }
            }
            if (result.IsSuccess)
            {
                if (filtre.TypesMvts.Any(typeMvt => string.Equals(typeMvt, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase)))
                {
                    var intervFonteSucre = ChargerInterventionFonteSucreGestionCom(filtre);
                    result.Merge(intervFonteSucre);
                    if (result.IsSuccess)
                    {
                        interventions.AddRange(intervFonteSucre.Value);
                    }
                }
            }
            // Oenological operations depend on the ChargerOperationsUniquement flag rather than on
            // a movement type in TypesMvts.
            if (result.IsSuccess && filtre.ChargerOperationsUniquement)
            {
                var intervOperation = ChargerInterventionOperationOenoGestionCom(filtre);
                result.Merge(intervOperation);
                if (result.IsSuccess)
                {
                    interventions.AddRange(intervOperation.Value);
                }
            }
            if (result.IsSuccess)
            {
                if (filtre.TypesMvts.Any(typeMvt => string.Equals(typeMvt, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase)))
                {
                    var intervChaptalisation = ChargerInterventionChaptalisationGestionCom(filtre);
                    result.Merge(intervChaptalisation);
                    if (result.IsSuccess)
                    {
                        interventions.AddRange(intervChaptalisation.Value);
                    }
                }
            }
            if (result.IsSuccess)
            {
                result.Value = interventions;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds disgorgement records as interventions. If any collaborator, product, operation
        /// type, equipment or oenological product criterion is set, it returns a successful empty
        /// list without querying. Disgorgements therefore never appear in searches narrowed by
        /// those criteria.
        /// </summary>
        private static BusinessResult<List<Intervention>> ChargerInterventionDegorgementGestionCom(InterventionLookupFilter filtre)
        {
            var result = new BusinessResult<List<Intervention>>();
            var interventions = new List<Intervention>();
            if (!filtre.Collaborateurs.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty() || !filtre.TypesOperations.IsNullOrEmpty()
                || !filtre.Materiels.IsNullOrEmpty() || !filtre.ProduitsOenologiques.IsNullOrEmpty())
            {
                result.Value = interventions;
                return result;
            }
            // Only the date range and the container ids are passed on to the disgorgement query.
            // Any other criteria in the lookup filter are not applied to it.
            DegorgementFiltre degorgementFiltre = new DegorgementFiltre
            {
                DtDebut = filtre.DtDebut,
                DtFin = filtre.DtFin
            };
            degorgementFiltre.Contenants.AddRange(filtre.Contenants);

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionService)))
            {
                var degorgements = SharedServiceProviderHelper<IDegorgementService>.Instance.ChargerDegorgementsAvecFiltre(degorgementFiltre);
                result.Merge(degorgements);
                if (result.IsSuccess)
                {
                    // The ids are collected into hash sets so that each code lookup below is a
                    // single batched call with duplicates collapsed. Container and lot ids are
                    // optional per disgorgement. Both product ids, the source product and the
                    // destination product, are always added.
                    var listeContenants = new HashSet<Guid>();
                    var hashsetProduits = new HashSet<Guid>();
                    var listeLots = new HashSet<Guid>();
                    foreach (var degorgement in degorgements.Value)
                    {
                        if (degorgement.DegorgementBVDLies.ContenantId.HasValue)
                        {
                            listeContenants.Add(degorgement.DegorgementBVDLies.ContenantId.Value);
                        }
                        if (degorgement.DegorgementRetourDoseuse.ContenantId.HasValue)
                        {
                            listeContenants.Add(degorgement.DegorgementRetourDoseuse.ContenantId.Value);
                        }
                        hashsetProduits.Add(degorgement.Produit.Id);
                        hashsetProduits.Add(degorgement.DegorgementDestination.Produit.Id);
                        if (degorgement.Produit.LotId.HasValue)
                        {
                            listeLots.Add(degorgement.Produit.LotId.Value);
                        }
                        if (degorgement.DegorgementDestination.Produit.LotId.HasValue)
                        {
                            listeLots.Add(degorgement.DegorgementDestination.Produit.LotId.Value);
                        }
                    }

                    // dicoContenants and dicoLots stay null when no id was collected or the lookup
                    // failed. The transformation can therefore receive null dictionaries.
                    Dictionary<Guid, string> dicoContenants = null;
                    if (!listeContenants.IsNullOrEmpty())
                    {
                        ContenantService contenantService = new ContenantService();
                        var brCodesContenants = contenantService.ChargerCodesContenantsDepuisListeId(listeContenants.ToList());
                        result.Merge(brCodesContenants);
                        if (result.IsSuccess)
                        {
                            dicoContenants = brCodesContenants.Value;
                        }
                    }
                    Dictionary<Guid, string> dicoLots = null;
                    if (result.IsSuccess && !listeLots.IsNullOrEmpty())
                    {
                        var brNrLots = SharedServiceProviderHelper<ILotService>.Instance.ChargerNrLotsDepuisListeId(listeLots.ToList());
                        result.Merge(brNrLots);
                        if (result.IsSuccess)
                        {
                            dicoLots = brNrLots.Value;
                        }
                    }
                    if (result.IsSuccess)
                    {
                        // The product-code lookup runs only after the container and lot lookups
                        // have succeeded. Every disgorgement contributed two product ids, so this
                        // set is not empty whenever there is at least one disgorgement.
                        var brCodesProduits = SharedServiceProviderHelper<IProduitService>.Instance.ChargerCodesProduitDepuisListeId(hashsetProduits.ToList());
                        result.Merge(brCodesProduits);
                        if (result.IsSuccess)
                        {
                            foreach (var degorgement in degorgements.Value)
                            {
                                interventions.Add(InterventionTransformation.DegorgementGCversIntervention(degorgement, dicoContenants, brCodesProduits.Value, dicoLots));
                            }
                        }
                    }
                }
                // Value is set and the session completed only on success. Otherwise callers get
                // the merged errors and no list.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = interventions;
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the disgorgement loader, applied to sugar-melt records. The same
        /// criteria lead to an empty successful result, and only dates and containers are passed to
        /// the query.
        /// </summary>
        private static BusinessResult<List<Intervention>> ChargerInterventionFonteSucreGestionCom(InterventionLookupFilter filtre)
        {
            var result = new BusinessResult<List<Intervention>>();
            var interventions = new List<Intervention>();
            if (!filtre.Collaborateurs.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty() || !filtre.TypesOperations.IsNullOrEmpty()
                || !filtre.Materiels.IsNullOrEmpty() || !filtre.ProduitsOenologiques.IsNullOrEmpty())
            {
                result.Value = interventions;
                return result;
            }
            FonteSucreFiltre fonteSucreFiltre = new FonteSucreFiltre
            {
                DtDebut = filtre.DtDebut,
                DtFin = filtre.DtFin
            };
            fonteSucreFiltre.Contenants.AddRange(filtre.Contenants);

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionService)))
            {
                var fonteSucres = SharedServiceProviderHelper<IFonteSucreService>.Instance.ChargerListeFonteSucreAvecFiltre(fonteSucreFiltre);
                result.Merge(fonteSucres);
                if (result.IsSuccess)
                {
                    var listeContenants = new HashSet<Guid>();
                    foreach (var fonteSucre in fonteSucres.Value)
                    {
                        // The origin and destination container ids are added without a HasValue
                        // check, so each record contributes both to the batched code lookup.
                        listeContenants.Add(fonteSucre.ContenantOrigineId);
                        listeContenants.Add(fonteSucre.ContenantDestinationId);
                    }

                    Dictionary<Guid, string> dicoContenants = null;
                    if (!listeContenants.IsNullOrEmpty())
                    {
                        ContenantService contenantService = new ContenantService();
                        var brCodesContenants = contenantService.ChargerCodesContenantsDepuisListeId(listeContenants.ToList());
                        result.Merge(brCodesContenants);
                        if (result.IsSuccess)
                        {
                            dicoContenants = brCodesContenants.Value;
                        }
                    }

                    // Conversion runs only after the container codes loaded, or when there was
                    // nothing to look up. In that second case dicoContenants is null.
                    if (result.IsSuccess)
                    {
                        foreach (var fonteSucre in fonteSucres.Value)
                        {
                            interventions.Add(InterventionTransformation.FonteSucreGCversIntervention(fonteSucre, dicoContenants));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = interventions;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the other commercial-management loaders, oenological products are not a reason to
        /// return early. They are passed into the movement filter, so searches by oenological
        /// product do reach these records.
        /// </summary>
        private static BusinessResult<List<Intervention>> ChargerInterventionOperationOenoGestionCom(InterventionLookupFilter filtre)
        {
            var result = new BusinessResult<List<Intervention>>();
            var interventions = new List<Intervention>();
            if (!filtre.Collaborateurs.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty() || !filtre.TypesOperations.IsNullOrEmpty() || !filtre.Materiels.IsNullOrEmpty())
            {
                result.Value = interventions;
                return result;
            }
            MvtProduitOenoFiltre mvtProduitOenoFiltre = new MvtProduitOenoFiltre
            {
                DtDebut = filtre.DtDebut,
                DtFin = filtre.DtFin
            };
            mvtProduitOenoFiltre.Contenants.AddRange(filtre.Contenants);
            mvtProduitOenoFiltre.ProduitsOenologiques.AddRange(filtre.ProduitsOenologiques);


            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionService)))
            {
                var mvtProduitOenos = SharedServiceProviderHelper<IMvtProduitOenoService>.Instance.ChargerMvtProduitOenoAvecFiltre(mvtProduitOenoFiltre);
                result.Merge(mvtProduitOenos);
                if (result.IsSuccess)
                {
                    var listeContenants = new HashSet<Guid>();
                    foreach (var mvtProduitOeno in mvtProduitOenos.Value)
                    {
                        // Container ids come from every detail's product, possibly several per
                        // detail, and are gathered for one batched code lookup.
                        foreach (var detail in mvtProduitOeno.Details)
                        {
                            foreach (var contenantId in detail.Produit.ListeContenantId)
                            {
                                listeContenants.Add(contenantId);
                            }
                        }
                    }

                    Dictionary<Guid, string> dicoContenants = null;
                    if (!listeContenants.IsNullOrEmpty())
                    {
                        ContenantService contenantService = new ContenantService();
                        var brCodesContenants = contenantService.ChargerCodesContenantsDepuisListeId(listeContenants.ToList());
                        result.Merge(brCodesContenants);
                        if (result.IsSuccess)
                        {
                            dicoContenants = brCodesContenants.Value;
                        }
                    }

                    if (result.IsSuccess)
                    {
                        foreach (var mvtProduitOeno in mvtProduitOenos.Value)
                        {
                            interventions.Add(InterventionTransformation.MvtProduitOenoGCversIntervention(mvtProduitOeno, dicoContenants));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = interventions;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds chaptalisation records as interventions. Its guard and date and container
        /// filtering match the disgorgement and sugar-melt loaders.
        /// </summary>
        private static BusinessResult<List<Intervention>> ChargerInterventionChaptalisationGestionCom(InterventionLookupFilter filtre)
        {
            var result = new BusinessResult<List<Intervention>>();
            var interventions = new List<Intervention>();
            if (!filtre.Collaborateurs.IsNullOrEmpty() || !filtre.Produits.IsNullOrEmpty() || !filtre.TypesOperations.IsNullOrEmpty()
                || !filtre.Materiels.IsNullOrEmpty() || !filtre.ProduitsOenologiques.IsNullOrEmpty())
            {
                result.Value = interventions;
                return result;
            }
            ChaptalisationFiltre fonteSucreFiltre = new ChaptalisationFiltre
            {
                DtDebut = filtre.DtDebut,
                DtFin = filtre.DtFin
            };
            fonteSucreFiltre.Contenants.AddRange(filtre.Contenants);

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionService)))
            {
                var chaptalisations = SharedServiceProviderHelper<IChaptalisationService>.Instance.ChargerChaptalisationsAvecFiltre(fonteSucreFiltre);
                result.Merge(chaptalisations);
                if (result.IsSuccess)
                {
                    var listeContenants = new HashSet<Guid>();
                    foreach (var chaptalisation in chaptalisations.Value)
                    {
                        // Both the after and the before container ids of each record go into the
                        // set, so a container shared by several records is looked up only once.
                        listeContenants.Add(chaptalisation.ContenantApresChaptaId);
                        listeContenants.Add(chaptalisation.ContenantAvantChaptaId);
                    }

                    Dictionary<Guid, string> dicoContenants = null;
                    if (!listeContenants.IsNullOrEmpty())
                    {
                        ContenantService contenantService = new ContenantService();
                        var brCodesContenants = contenantService.ChargerCodesContenantsDepuisListeId(listeContenants.ToList());
                        result.Merge(brCodesContenants);
                        if (result.IsSuccess)
                        {
                            dicoContenants = brCodesContenants.Value;
                        }
                    }

                    if (result.IsSuccess)
                    {
                        foreach (var chaptalisation in chaptalisations.Value)
                        {
                            interventions.Add(InterventionTransformation.ChaptalisationGCversIntervention(chaptalisation, dicoContenants));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = interventions;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills in the description fields of an intervention. The unit parameters are loaded again
        /// on every call, which also means once per item when called from the filtered search loop.
        /// If they fail to load, no description is attempted.
        /// </summary>
        public void CompleterInterventionAvecDescriptions(Intervention intervention, out BusinessResult br)
        {
            Requires.NotNull(intervention, nameof(intervention));
            br = new BusinessResult();

            ParamUniteContenuService paramUniteContenuService = new ParamUniteContenuService();
            var paramUniteContenu = paramUniteContenuService.ChargerParamUniteContenu(out var brParamUniteContenu);
            br.Merge(brParamUniteContenu);
            if (!br.IsSuccess)
            {
                return;
            }

            // An intervention with a movement type gets its origin and destination descriptions
            // from the movement, and nothing else is tried.
            if (intervention.TypeMvtId != null)
            {
                var br1 = InterventionDAL.RecupererDescriptionsOriginesDestinationsPourMouvement(intervention, paramUniteContenu);
                br.Merge(br1);
                return;
            }

            // Without a movement type, the intervention is first treated as a discrepancy. If that
            // leaves DescriptionOrigines null or empty, it falls back to operation descriptions.
            // The fallback runs even when the discrepancy lookup reported an error, and both
            // results are merged into br.
            var br2 = InterventionDAL.RecupererDescriptionsOriginesPourEcart(intervention, paramUniteContenu);
            br.Merge(br2);
            if (StringHelper.IsNullOrEmpty(intervention.DescriptionOrigines))
            {
                var br3 = InterventionDAL.RecupererDescriptionsOriginesPourOperation(intervention);
                br.Merge(br3);
            }
        }

        /// <summary>
        /// Direct pass-through to the DAL, which returns its own result object.
        /// </summary>
        public BusinessResult<Guid> ChargerInterventionIdParMiseBtId(Guid miseBtId)
        {
            return InterventionDAL.ChargerInterventionIdParMiseBtId(miseBtId);
        }

        /// <summary>
        /// Reverse lookup of ChargerInterventionIdParMiseBtId, also handed straight to the DAL.
        /// </summary>
        public BusinessResult<Guid> DonnerMiseBtIdParInterventionId(Guid interventionId)
        {
            return InterventionDAL.DonnerMiseBtIdParInterventionId(interventionId);
        }
    }
}
