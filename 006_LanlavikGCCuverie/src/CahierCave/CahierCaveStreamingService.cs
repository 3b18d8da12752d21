/*
 * Builds a cellar book (cahier de cave) for a period and sends it to a WCF client as a stream
 * holding a DataContract-serialized List<CahierCaveDetail>. ChargerCahierCave calls
 * CreerCahierCaveDetails, which loads a dictionary of contenu versions keyed by contenu id and
 * passes that same dictionary to each loader, gated by the filter's flags: analyses, fermentations
 * and dégustations first, then interventions, then entretiens. Each loader fetches its records and
 * loads any contenus the rules helper reports as missing, or builds virtual contenus for groups of
 * containers. The rules helper then turns the records into CahierCaveDetail rows, which are
 * appended to one shared list. Failures travel as BusinessResult values merged step by step, and a
 * failed step stops the steps after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlServer;
using Lanlavik.Data.SqlServer.Mapping;
using Lanlavik.ServiceModel.Binding;
using Lanlavik.ServiceModel.Indexer;
using Lanlavik.ServiceModel.Indexer.Filter;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Entities;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.CahierCave.DAL;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    /// <summary>
    /// Service entry point. Only ChargerCahierCave produces a stream; the other public methods
    /// return BusinessResult values, and this class uses them to build the rows.
    /// </summary>
    public class CahierCaveStreamingService : ServiceBase, ICahierCaveStreamingService
    {

        /// <summary>
        /// Charger ma liste de cahier de cave
        /// </summary>
        public CahierCaveChargerStreamResponse ChargerCahierCave(CahierCaveChargerStreamParameters parametre)
        {
            // The response and the memory stream must outlive this method, because the stream is
            // read after the method returns, while the reply is being sent.
            CahierCaveChargerStreamResponse reponse = new CahierCaveChargerStreamResponse();
            MemoryStream stream = new MemoryStream();
            // Releases the response and closes the stream only once the WCF operation has
            // completed. Disposing them before returning would hand the client a closed stream.
            // The handler is attached before any loading, so the handler still runs when loading
            // fails.
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                reponse.Dispose();
                stream.Close();
            };

            // The status sent to the client is a separate result that takes on the errors and
            // messages of the detail build through Merge.
            BusinessResult br = new BusinessResult();
            BusinessResult<List<CahierCaveDetail>> value = CreerCahierCaveDetails(parametre);
            br.Merge(value);
            // The list is serialized even when the build failed. In that case value.Value is the
            // empty list created in CreerCahierCaveDetails, so the client receives an empty list
            // together with the failing status in Br.
            new DataContractSerializer(typeof(List<CahierCaveDetail>)).WriteObject(stream, value.Value);
            // Rewinds the stream after writing. Left at the end, the stream would give the reader
            // zero bytes.
            stream.Position = 0;
            reponse.Stream = stream;
            reponse.Br = br;
            return reponse;
        }

        /// <summary>
        /// Créer les cahiers de caves à renvoyer
        /// </summary>
        /// <param name="parametre"></param>
        /// <returns></returns>
        public BusinessResult<List<CahierCaveDetail>> CreerCahierCaveDetails(CahierCaveChargerStreamParameters parametre)
        {
            // Assembles every requested kind of row into one list. The shared contenu dictionary
            // from the DAL is passed, in order, to the analysis, intervention and entretien steps.
            BusinessResult<List<CahierCaveDetail>> brListeCahierCave = new BusinessResult<List<CahierCaveDetail>>();
            List<CahierCaveDetail> listeDetails = new List<CahierCaveDetail>();
            // Value starts as an empty list and is replaced by listeDetails only on full success.
            // Any failure returns this empty list, even if earlier steps already appended rows to
            // listeDetails.
            brListeCahierCave.Value = new List<CahierCaveDetail>();
            // The contenu window begins one year before the requested start date, and the end date
            // is unchanged. A null start is passed through as null. The returned dictionary maps
            // each contenu id to a list of its versions.
            var resContenus = CahierCaveDAL.DonnerTousLesContenus(parametre.Filtre.DtDebut != null ? parametre.Filtre.DtDebut.Value.AddYears(-1) : parametre.Filtre.DtDebut, parametre.Filtre.DtFin);
            brListeCahierCave.Merge(resContenus);
            if (!brListeCahierCave.IsSuccess) return brListeCahierCave;

            // Runs only when at least one of the three flags is set. With every flag false, the
            // method succeeds with an empty list.
            if (parametre.Filtre.ChargerAnalyses || parametre.Filtre.ChargerFermentations || parametre.Filtre.ChargerDegustations)
            {
                // resContenus.Value is the same dictionary instance later given to the
                // intervention step. Contenus registered here are therefore seen there, so the
                // order of these blocks matters.
                BusinessResult brAnalyses = CompleterListeCahierCaveAvecAnalysesFermentationsEtDegustations(listeDetails, parametre, resContenus.Value);
                brListeCahierCave.Merge(brAnalyses);
                if (!brListeCahierCave.IsSuccess) return brListeCahierCave;
            }
            if (parametre.Filtre.ChargerMouvements || parametre.Filtre.ChargerOperations || parametre.Filtre.ChargerEcarts)
            {
                BusinessResult br = CompleterListeCahierCaveAvecInterventions(listeDetails, parametre, resContenus.Value);
                brListeCahierCave.Merge(br);
                if (!brListeCahierCave.IsSuccess) return brListeCahierCave;
            }

            // The entretien step does not use the contenu dictionary. Its failure is merged
            // without an early return and is caught by the IsSuccess check below.
            if (parametre.Filtre.ChargerEntretiens)
            {
                brListeCahierCave.Merge(ChargerEntretiens(listeDetails, parametre.Filtre));
            }

            if (brListeCahierCave.IsSuccess) brListeCahierCave.Value = listeDetails;
            return brListeCahierCave;
        }

        /// <summary>
        /// Turns interventions into cellar-book rows. Reference data for the cuverie and for
        /// gestion commerciale is loaded first, because the transformation needs both. A null
        /// listeDetails returns a successful result and adds nothing.
        /// </summary>
        private BusinessResult CompleterListeCahierCaveAvecInterventions(List<CahierCaveDetail> listeDetails, CahierCaveChargerStreamParameters parametre, Dictionary<Guid, List<ContenuListe>> dicoContenus)
        {
            BusinessResult br = new BusinessResult();
            if (listeDetails != null)
            {
                var filtre = CahierCaveRules.RemplirInterventionLookupFilter(parametre.Filtre);
                CuverieDataProviderService providerCuv = new CuverieDataProviderService();
                // Nine class names are requested from the cuverie provider. The same list object
                // is reused for gestion commerciale.
                List<string> listeClassesIncluses = new List<string>() { "ParamUniteContenu", "TypeMvt", "ModeleIntervention", "TypeOperation", "PdtOeno", "Materiel", "TypeEcart", "Produit", "PdtAdditionnel" };
                // The out parameter replaces the result created above, so br now holds this call's
                // outcome.
                var bDonneesRefCuverie = providerCuv.ChargerDonneesReference(listeClassesIncluses, out br);
                if (!br.IsSuccess) return br;
                // The three extra names are appended only after the cuverie call, so the cuverie
                // call was made with the first nine names and the gestion commerciale call
                // receives twelve.
                listeClassesIncluses.AddRange(new string[] { "Cuvee", "Millesime", "VinAlc" });
                GestionComDonneesRef donneesRefGestionCom = SharedServiceProviderHelper<IGestionComDataProviderService>.Instance.ChargerDonneesReference(listeClassesIncluses, out br);
                if (!br.IsSuccess) return br;

                //Mouvement ou pas ? les écarts sont liés aux mvts !!!
                filtre.ChargerOperationsUniquement = parametre.Filtre.ChargerOperations && !(parametre.Filtre.ChargerMouvements || parametre.Filtre.ChargerEcarts);
                // Worked cases: operations alone sets ChargerOperationsUniquement to true and the
                // other flag to false. Écarts alone sets only ChargerEcartsUniquement. Operations
                // plus mouvements, or operations plus écarts, leaves both flags false, so the
                // filter is not narrowed to either kind.
                filtre.ChargerEcartsUniquement = parametre.Filtre.ChargerEcarts && !(parametre.Filtre.ChargerMouvements || parametre.Filtre.ChargerOperations);
                // The shared contenu dictionary goes in so that interventions reuse contenus
                // already loaded by the analysis steps.
                BusinessResult<List<InterventionCahierCave>> brListeInterventionsAvecContenus = ChargerInterventions(filtre, dicoContenus);
                br.Merge(brListeInterventionsAvecContenus);
                if (!br.IsSuccess) return br;

                //Transformation en CC
                var listeCC = CahierCaveRules.TransformerListeInterventionsEnListeCahierCave(parametre.Filtre, bDonneesRefCuverie, brListeInterventionsAvecContenus.Value, donneesRefGestionCom, ServiceContextBase.Current.Language);
                // Rows are appended only after the interventions loaded successfully. Each failure
                // above returns before this line.
                listeDetails.AddRange(listeCC);
            }
            return br;
        }

        /// <summary>
        /// Handles analyses, fermentations and dégustations in that order, all sharing the
        /// reference data loaded once here. A failure in a later section returns early, but rows
        /// from the earlier sections stay in listeDetails.
        /// </summary>
        private BusinessResult CompleterListeCahierCaveAvecAnalysesFermentationsEtDegustations(List<CahierCaveDetail> listeDetails, CahierCaveChargerStreamParameters parametre, Dictionary<Guid, List<ContenuListe>> dicoContenus)
        {
            BusinessResult br = new BusinessResult();
            if (listeDetails != null)
            {
                // All three filters are built from the caller's filter up front, even for sections
                // whose flag is off.
                AnalyseLookupFilter filtreAna = CahierCaveRules.RemplirAnalyseLookupFilter(parametre.Filtre);
                FermentationLookupFilter filtreFerm = CahierCaveRules.RemplirFementationLookupFilter(parametre.Filtre);
                DegustationLookupFilter filDeg = CahierCaveRules.RemplirDegustationLookupFilter(parametre.Filtre);
                CuverieDataProviderService providerCuv = new CuverieDataProviderService();
                // Eight class names go to the cuverie provider. Three more are appended below for
                // gestion commerciale, giving eleven.
                List<string> listeClassesIncluses = new List<string>() { "CritereMesure", "ProfilMesures", "ParamUniteContenu", "TypeOperation", "PdtOeno", "Materiel", "TypeEcart", "Produit" };
                var bDonneesRefCuverie = providerCuv.ChargerDonneesReference(listeClassesIncluses, out br);
                if (!br.IsSuccess) return br;
                listeClassesIncluses.AddRange(new string[] { "Cuvee", "Millesime", "VinAlc" });
                GestionComDonneesRef donneesRefGestionCom = SharedServiceProviderHelper<IGestionComDataProviderService>.Instance.ChargerDonneesReference(listeClassesIncluses, out br);
                if (!br.IsSuccess) return br;



                //Analyses
                if (parametre.Filtre.ChargerAnalyses)
                {
                    // Analyses may set ContenuId on their measure groups while loading, so the
                    // transformation below sees the updated groups.
                    BusinessResult<List<AnalyseCahierCave>> brListeAnalysesAvecContenus = ChargerAnalyses(filtreAna, dicoContenus);
                    br.Merge(brListeAnalysesAvecContenus);
                    if (!br.IsSuccess) return br;

                    //Transformation en CC
                    var listeCC = CahierCaveRules.TransformerListeAnalysesEnListeCahierCave(bDonneesRefCuverie, donneesRefGestionCom, brListeAnalysesAvecContenus.Value, ServiceContextBase.Current.Language);
                    listeDetails.AddRange(listeCC);
                }


                //Fermentations
                if (parametre.Filtre.ChargerFermentations)
                {
                    // Fermentations share the contenu dictionary with the analyses loaded just
                    // before. Contenus added there can spare a reload here.
                    var brListeFermentationsAvecContenus = ChargerFermentations(filtreFerm, dicoContenus);
                    br.Merge(brListeFermentationsAvecContenus);
                    if (!br.IsSuccess) return br;

                    //Transformation en CC
                    var listeCC = CahierCaveRules.TransformerListeFermentationsEnListeCahierCaves(bDonneesRefCuverie, donneesRefGestionCom, brListeFermentationsAvecContenus.Value, ServiceContextBase.Current.Language);
                    listeDetails.AddRange(listeCC);
                }

                //Degustations
                if (parametre.Filtre.ChargerDegustations)
                {
                    // Dégustations come last and share the same contenu dictionary.
                    var brListeDegustationsAvecContenus = ChargerDegustations(filDeg, dicoContenus);
                    br.Merge(brListeDegustationsAvecContenus);
                    if (!br.IsSuccess) return br;

                    //Transformation en CC
                    var listeCC = CahierCaveRules.TransformerListeDegustationsEnListeCahierCaves(bDonneesRefCuverie, donneesRefGestionCom, brListeDegustationsAvecContenus.Value, ServiceContextBase.Current.Language);
                    listeDetails.AddRange(listeCC);
                }
            }

            return br;
        }

        /// <summary>
        /// Charger mes fermentations
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public BusinessResult<List<FermentationCahierCave>> ChargerFermentations(FermentationLookupFilter filtre, Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId)
        {
            // Loads fermentations with their measure groups and the measures of each group. Each
            // one is wrapped in a FermentationCahierCave whose own Contenus dictionary collects
            // the contenus it refers to.
            BusinessResult<List<FermentationCahierCave>> brAnalyses = new BusinessResult<List<FermentationCahierCave>>();
            AnalyseInfosAChargerEnum infosAcharger = AnalyseInfosAChargerEnum.GroupeMesure | AnalyseInfosAChargerEnum.MesuresGroupe;
            AnalyseService anaService = new AnalyseService();
            BusinessResult br;
            List<Fermentation> listeFermentations = anaService.ChargerFermentationsAvecFiltre(filtre, infosAcharger, out br);
            brAnalyses.Merge(br);
            if (brAnalyses.IsSuccess)
            {
                List<FermentationCahierCave> listeAnalyseCahierCave = new List<FermentationCahierCave>();
                foreach (Fermentation fermentation in listeFermentations)
                {
                    FermentationCahierCave fermentationCahierCave = new FermentationCahierCave() { Fermentation = fermentation };
                    List<Guid> listeToutesLesGuidContenus = new List<Guid>();
                    // Collects every contenu the fermentation touches. A group contributes its
                    // single ContenuId when set, plus every id in ContenusDuGroupe when that list
                    // exists. For example, a group with ContenuId A and group contents B and C
                    // adds A, B and C.
                    foreach (GroupeMesures groupe in fermentation.GroupesMesures)
                    {
                        if (groupe.ContenuId != null)
                        {
                            listeToutesLesGuidContenus.Add(groupe.ContenuId.Value);
                        }
                        if (groupe.ContenusDuGroupe != null)
                        {
                            listeToutesLesGuidContenus.AddRange(groupe.ContenusDuGroupe);
                        }

                    }

                    // The check is made at the fermentation's Dt, while the load below uses
                    // DtHeureSaisie.
                    if (CahierCaveRules.PossedeContenuManquantDansDicoContenus(dicoContenusParContenuId, fermentationCahierCave.Contenus, listeToutesLesGuidContenus, fermentation.Dt))
                    {
                        BusinessResult brContenu = new BusinessResult();
                        // The loaded contenus are passed to AjouterContenusAuxDictionnaires with
                        // both the shared dictionary and this fermentation's Contenus.
                        List<ContenuListe> listeContenus = anaService.ChargerContenusListesRelatifsADesGroupesMesures(fermentation.GroupesMesures, fermentation.DtHeureSaisie, brContenu);
                        brAnalyses.Merge(brContenu);
                        // On a failure the loop stops, the current fermentation is not added, and
                        // Value is left unassigned.
                        if (!brAnalyses.IsSuccess) break;
                        CahierCaveRules.AjouterContenusAuxDictionnaires(dicoContenusParContenuId, fermentationCahierCave.Contenus, listeContenus);
                    }

                    listeAnalyseCahierCave.Add(fermentationCahierCave);
                }
                if (brAnalyses.IsSuccess) brAnalyses.Value = listeAnalyseCahierCave;
            }
            return brAnalyses;
        }

        /// <summary>
        /// Charger mes analyses
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public BusinessResult<List<AnalyseCahierCave>> ChargerAnalyses(AnalyseLookupFilter filtre, Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId)
        {
            // Same pattern as ChargerFermentations, keyed on the sample date DtEchantillon. It
            // adds one more case: when nothing is missing, a virtual contenu is built for each
            // group of containers.
            BusinessResult<List<AnalyseCahierCave>> brAnalyses = new BusinessResult<List<AnalyseCahierCave>>();
            AnalyseInfosAChargerEnum infosAcharger = AnalyseInfosAChargerEnum.GroupeMesure | AnalyseInfosAChargerEnum.MesuresGroupe;
            AnalyseService anaService = new AnalyseService();
            BusinessResult br;
            List<Analyse> listeAnalyses = anaService.ChargerAnalysesAvecFiltre(filtre, infosAcharger, out br);
            brAnalyses.Merge(br);
            if (brAnalyses.IsSuccess)
            {
                List<AnalyseCahierCave> listeAnalyseCahierCave = new List<AnalyseCahierCave>();
                foreach (Analyse analyse in listeAnalyses)
                {
                    AnalyseCahierCave analyseCahierCave = new AnalyseCahierCave() { Analyse = analyse };
                    List<Guid> listeToutesLesGuidContenus = new List<Guid>();
                    foreach (GroupeMesures groupe in analyse.GroupesMesures)
                    {
                        if (groupe.ContenuId != null)
                        {
                            listeToutesLesGuidContenus.Add(groupe.ContenuId.Value);
                        }
                        if (groupe.ContenusDuGroupe != null)
                        {
                            listeToutesLesGuidContenus.AddRange(groupe.ContenusDuGroupe);
                        }
                    }

                    // Ids are de-duplicated before the check, so a contenu shared by several
                    // groups is counted once.
                    if (CahierCaveRules.PossedeContenuManquantDansDicoContenus(dicoContenusParContenuId, analyseCahierCave.Contenus, listeToutesLesGuidContenus.Distinct(), analyse.DtEchantillon))
                    {
                        BusinessResult brContenu = new BusinessResult();
                        List<ContenuListe> listeContenus = anaService.ChargerContenusListesRelatifsADesGroupesMesures(analyse.GroupesMesures, analyse.DtEchantillon, brContenu);
                        brAnalyses.Merge(brContenu);
                        if (!brAnalyses.IsSuccess) break;
                        CahierCaveRules.AjouterContenusAuxDictionnaires(dicoContenusParContenuId, analyseCahierCave.Contenus, listeContenus);
                    }
                    //Problème de perf, on créée des contenus virtuels seulement pour les groupes contenants en groupe
                    else
                    {
                        // Reached only when no contenu is missing. For example, an analysis whose
                        // only group has GroupeContenantsId G and contents {A, B} gets one virtual
                        // contenu built from the versions of A and B at DtEchantillon.
                        foreach (GroupeMesures groupeDeMesures in analyse.GroupesMesures)
                        {
                            if (groupeDeMesures.GroupeContenantsId != null)
                            {
                                Guid groupeContenantsId = groupeDeMesures.GroupeContenantsId.Value;
                                IEnumerable<Guid> listeContenusGroupe = groupeDeMesures.ContenusDuGroupe;
                                // The virtual contenu is registered in this analysis' Contenus
                                // dictionary, not in the shared one.
                                BusinessResult<ContenuListe> brContenuGroupe = CreerContenuGroupeContenants(dicoContenusParContenuId, analyseCahierCave.Analyse.DtEchantillon, analyseCahierCave.Contenus, groupeContenantsId, listeContenusGroupe);
                                brAnalyses.Merge(brContenuGroupe);
                                // A failure here does not break the loop. Later groups are still
                                // processed, but the merged failure keeps Value unassigned at the
                                // end.
                                if (brAnalyses.IsSuccess && brContenuGroupe.Value != null)
                                {
                                    // Points the measure group at the virtual contenu, so rows for
                                    // this group refer to the group as a whole. This changes the
                                    // loaded Analyse object itself.
                                    groupeDeMesures.ContenuId = brContenuGroupe.Value.Id;
                                }
                            }
                        }
                    }


                    listeAnalyseCahierCave.Add(analyseCahierCave);
                }
                if (brAnalyses.IsSuccess) brAnalyses.Value = listeAnalyseCahierCave;
            }
            return brAnalyses;
        }

        /// <summary>
        /// Charger mes interventions avec contenus
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="dicoContenusParContenuId"></param>
        /// <returns></returns>
        public BusinessResult<List<InterventionCahierCave>> ChargerInterventions(InterventionLookupFilter filtre, Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId)
        {
            // Loads interventions with their operations and movement details. Each intervention
            // then gets its contenus through exactly one of three branches: loading missing
            // contenus, virtual contenus for movements on groups, or virtual contenus for
            // operations on groups.
            BusinessResult<List<InterventionCahierCave>> brListeInterventionsAvecContenus = new BusinessResult<List<InterventionCahierCave>>();
            InterventionInfosAChargerEnum infosAChargerIntervention = InterventionInfosAChargerEnum.Operation | InterventionInfosAChargerEnum.MvtDetail;

            InterventionService service = new InterventionService();
            BusinessResult br;
            List<Intervention> listeInterventions = service.ChargerInterventionsAvecFiltre(filtre, infosAChargerIntervention, out br);

            brListeInterventionsAvecContenus.Merge(br);
            // With a null dictionary no wrapping is done and Value is never assigned. Only the
            // load status is returned.
            if (brListeInterventionsAvecContenus.IsSuccess && dicoContenusParContenuId != null)
            {
                List<InterventionCahierCave> listeContenusAvecIntervention = new List<InterventionCahierCave>();
                foreach (Intervention intervention in listeInterventions)
                {
                    InterventionCahierCave interventionCompleteAvecContenus = new InterventionCahierCave() { Intervention = intervention };
                    List<Guid> listeContenusIds = CahierCaveRules.DonnerListeContenusIdsIntervention(intervention);
                    bool estMouvementSurGroupe = InterventionRules.EstMouvementSurGroupesContenants(intervention);
                    // Both flags are computed for every intervention but are read only when no
                    // contenu is missing. The movement flag takes precedence over the operation
                    // flag.
                    bool estOperationSurGroupe = InterventionRules.EstOperationSeuleSurGroupesContenants(intervention);

                    if (CahierCaveRules.PossedeContenuManquantDansDicoContenus(dicoContenusParContenuId, interventionCompleteAvecContenus.Contenus, listeContenusIds, intervention.Dt))
                    {
                        BusinessResult brContenus;
                        // Loads every contenu related to the intervention and registers them in
                        // both dictionaries below.
                        List<ContenuListe> listeNouveauxContenus = service.ChargerListeContenusRelatifsAUneIntervention(intervention, out brContenus);
                        brListeInterventionsAvecContenus.Merge(brContenus);
                        // A failure stops the loop and leaves the current intervention out.
                        if (!brListeInterventionsAvecContenus.IsSuccess) break;
                        CahierCaveRules.AjouterContenusAuxDictionnaires(dicoContenusParContenuId, interventionCompleteAvecContenus.Contenus, listeNouveauxContenus);
                    }
                    //Problème de perf, on créée des contenus virtuels seulement pour les groupes contenants en groupe
                    else if (estMouvementSurGroupe)
                    {
                        // Takes origin details that have contents before the movement and
                        // destination details that have contents after it. Union removes any
                        // detail that appears in both sequences, so it is processed once.
                        foreach (MvtDetail mvt in InterventionRules.DonnerMvtsDetailsEnOrigine(intervention).Where(m => !m.ContenusDuGroupeAvantMvt.IsNullOrEmpty()).Union(InterventionRules.DonnerMvtsDetailsEnDestination(intervention).Where(m => !m.ContenusDuGroupeApresMvt.IsNullOrEmpty())))
                        {
                            if (mvt.GroupeContenantsId != null)
                            {
                                Guid groupeContenantsId = mvt.GroupeContenantsId.Value;
                                IEnumerable<Guid> listeContenusGroupe = null;
                                // An origin detail uses the group's contents before the movement,
                                // and a destination detail uses them after. For a detail of
                                // neither type the list stays null and the detail is skipped.
                                if (MvtDetailRules.EstMvtDetailOrigine(mvt.TypeMvtDetail)) listeContenusGroupe = mvt.ContenusDuGroupeAvantMvt;
                                else if (MvtDetailRules.EstMvtDetailDestination(mvt.TypeMvtDetail)) listeContenusGroupe = mvt.ContenusDuGroupeApresMvt;
                                // After any earlier failure, the remaining details are skipped.
                                if (brListeInterventionsAvecContenus.IsSuccess && listeContenusGroupe != null)
                                {
                                    BusinessResult<ContenuListe> brContenuGroupe = CreerContenuGroupeContenants(dicoContenusParContenuId, intervention.Dt, interventionCompleteAvecContenus.Contenus, groupeContenantsId, listeContenusGroupe);
                                    brListeInterventionsAvecContenus.Merge(brContenuGroupe);
                                    if (brListeInterventionsAvecContenus.IsSuccess && brContenuGroupe.Value != null)
                                    {
                                        // The virtual contenu's id goes to the before or after
                                        // slot, matching the side chosen above. This changes the
                                        // loaded MvtDetail itself.
                                        if (MvtDetailRules.EstMvtDetailOrigine(mvt.TypeMvtDetail)) mvt.ContenuAvantMvtId = brContenuGroupe.Value.Id;
                                        else if (MvtDetailRules.EstMvtDetailDestination(mvt.TypeMvtDetail)) mvt.ContenuApresMvtId = brContenuGroupe.Value.Id;
                                    }
                                }
                            }
                        }
                    }
                    else if (estOperationSurGroupe)
                    {
                        CreerContenuGroupeOperation(dicoContenusParContenuId, brListeInterventionsAvecContenus, interventionCompleteAvecContenus);
                    }

                    listeContenusAvecIntervention.Add(interventionCompleteAvecContenus);

                }
                if (brListeInterventionsAvecContenus.IsSuccess) brListeInterventionsAvecContenus.Value = listeContenusAvecIntervention;
            }

            return brListeInterventionsAvecContenus;
        }

        /// <summary>
        /// Charger les degustations
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="dicoContenusParContenuId"></param>
        /// <returns></returns>
        public BusinessResult<List<DegustationCahierCave>> ChargerDegustations(DegustationLookupFilter filtre, Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId)
        {
            // Same pattern as the fermentation loader, applied to dégustations. Each dégustation
            // has a single measure group, whose ContenuId is read directly, so a group is expected
            // on every dégustation.
            BusinessResult<List<DegustationCahierCave>> brDegustations = new BusinessResult<List<DegustationCahierCave>>();
            AnalyseService anaService = new AnalyseService();
            var brListeDegustation = anaService.ChargerDegustationsAvecFiltre(filtre);
            brDegustations.Merge(brListeDegustation);
            if (brDegustations.IsSuccess)
            {
                List<DegustationCahierCave> listeDegustationCahierCave = new List<DegustationCahierCave>();
                foreach (Degustation degustation in brListeDegustation.Value)
                {
                    DegustationCahierCave degustationCahierCave = new DegustationCahierCave() { Degustation = degustation };
                    // Only the group's own ContenuId is collected here, not ContenusDuGroupe, so
                    // the list holds zero or one id.
                    List<Guid> listeToutesLesGuidContenus = new List<Guid>();
                    if (degustation.GroupeMesures.ContenuId != null)
                    {
                        listeToutesLesGuidContenus.Add(degustation.GroupeMesures.ContenuId.Value);
                    }


                    if (CahierCaveRules.PossedeContenuManquantDansDicoContenus(dicoContenusParContenuId, degustationCahierCave.Contenus, listeToutesLesGuidContenus.Distinct(), degustation.Dt))
                    {
                        BusinessResult brContenu = new BusinessResult();
                        // The single group is wrapped in a list to reuse the loader that works on
                        // several measure groups.
                        var dgs = new List<GroupeMesures>() { degustation.GroupeMesures };
                        List<ContenuListe> listeContenus = anaService.ChargerContenusListesRelatifsADesGroupesMesures(dgs, degustation.Dt, brContenu);
                        brDegustations.Merge(brContenu);
                        // A failure stops the loop, drops the current dégustation and leaves Value
                        // unassigned.
                        if (!brDegustations.IsSuccess) break;
                        CahierCaveRules.AjouterContenusAuxDictionnaires(dicoContenusParContenuId, degustationCahierCave.Contenus, listeContenus);
                    }



                    listeDegustationCahierCave.Add(degustationCahierCave);
                }
                if (brDegustations.IsSuccess) brDegustations.Value = listeDegustationCahierCave;
            }
            return brDegustations;
        }

        /// <summary>
        /// Creer contenu virtuel pour un groupe d'operation
        /// </summary>
        private static void CreerContenuGroupeOperation(Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId, BusinessResult<List<InterventionCahierCave>> brListeInterventionsAvecContenus, InterventionCahierCave interventionCahierCave)
        {
            // Only operations before the movement are scanned, and within them only details
            // attached to a group of containers.
            foreach (Lanlavik.GC.Cuverie.Interventions.Operation operation in interventionCahierCave.Intervention.OperationsAvantMouvement)
            {
                foreach (OpeDetail operationDetail in operation.Details.Where(od => od.GroupeContenantsId != null))
                {
                    Guid groupeContenantsId = operationDetail.GroupeContenantsId.Value;
                    IEnumerable<Guid> listeContenusGroupe = operationDetail.ContenusDuGroupe;
                    // Errors go into the caller's result, passed in by reference. The loop keeps
                    // running after a failure, but no ContenuId is set for failed details.
                    BusinessResult<ContenuListe> brContenu = CreerContenuGroupeContenants(dicoContenusParContenuId, interventionCahierCave.Intervention.Dt, interventionCahierCave.Contenus, groupeContenantsId, listeContenusGroupe);
                    brListeInterventionsAvecContenus.Merge(brContenu);
                    if (brListeInterventionsAvecContenus.IsSuccess && brContenu.Value != null)
                    {
                        // Points the operation detail at the virtual contenu that stands for the
                        // whole group. This changes the loaded OpeDetail.
                        operationDetail.ContenuId = brContenu.Value.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Creer contenu virtuel pour un groupe contenants a une date donnée
        /// </summary>
        private static BusinessResult<ContenuListe> CreerContenuGroupeContenants(Dictionary<Guid, List<ContenuListe>> dicoTousContenus, DateTime date, Dictionary<Guid, ContenuListe> dicoContenus, Guid groupeContenantId, IEnumerable<Guid> listeContenusGroupeIds)
        {
            // Builds one virtual contenu for a group of containers. It first picks a version of
            // each member contenu, then combines them through ContenuListeRules with the group
            // loaded by id. The result is registered in the item's own dictionary, dicoContenus.
            BusinessResult<ContenuListe> brContenu = new BusinessResult<ContenuListe>();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            foreach (Guid contenuId in listeContenusGroupeIds)
            {
                ContenuListe contenu = null;
                if (dicoTousContenus.ContainsKey(contenuId))
                {
                    // Takes the latest version modified at or before the date. For example,
                    // versions modified on days 5, 10 and 20 with a date of day 12 give the day-10
                    // version. DateModification must have a value, since .Value is read on every
                    // version.
                    contenu = dicoTousContenus[contenuId].Where(c => DateTime.Compare(c.DateModification.Value, date) <= 0).OrderBy(c => c.DateModification).LastOrDefault();
                    if (contenu == null)
                    {
                        // When every version is later than the date, the most recent version
                        // overall is used instead. With the same versions and a date of day 3,
                        // this gives the day-20 version.
                        contenu = dicoTousContenus[contenuId].OrderByDescending(c => c.DateModification).FirstOrDefault();
                    }
                }
                else
                {
                    BusinessResult br;
                    // An id missing from the shared dictionary is loaded from inventory at the
                    // given date. The result is used for this group only and is not added to the
                    // shared dictionary.
                    contenu = new InventaireService().ChargerContenuListe(contenuId, null, null, date, ContenuListeInfosAChargerEnum.EtatCourant, ContenantListeInfosAChargerEnum.Centralisateurs, out br);
                    brContenu.Merge(br);
                }
                // The loop stops at the first failure, or at a null contenu. With a null contenu
                // and no error, the group is still built from the contenus collected so far.
                if (!brContenu.IsSuccess || contenu == null) break;

                listeContenus.Add(contenu);
            }
            BusinessResult brGroupeContenant;
            // The group is loaded even when the loop failed. Its outcome is merged, so a failure
            // from either step skips the creation below.
            GroupeContenants groupe = new GroupeContenantsService().ChargerGroupeContenantsParId(groupeContenantId, out brGroupeContenant);
            brContenu.Merge(brGroupeContenant);
            if (brContenu.IsSuccess)
            {
                brContenu.Value = ContenuListeRules.CreerContenuListePourUnGroupeDeContenants(groupe, listeContenus);
                // Dictionary.Add throws if the virtual contenu's id is already a key, so each
                // group may be registered only once per item.
                dicoContenus.Add(brContenu.Value.Id, brContenu.Value);
            }
            return brContenu;
        }

        private static BusinessResult ChargerEntretiens(List<CahierCaveDetail> listeDetails, CahierCaveFiltre cahierCaveFiltre)
        {
            // Turns entretiens into cellar-book rows. Reference data and contenant labels are
            // fetched only when at least one entretien was found, and an empty result succeeds
            // without adding rows.
            BusinessResult br = new BusinessResult();
            EntretienService serviceEntretien = new EntretienService();
            EntretienFiltre filtre = CahierCaveRules.RemplirEntretienFiltre(cahierCaveFiltre);
            var listeEntretiens = serviceEntretien.ChargerListeEntretien(filtre);
            br.Merge(listeEntretiens);
            if (!br.IsSuccess) return br;
            if (!listeEntretiens.Value.IsNullOrEmpty())
            {
                CuverieDataProviderService providerCuv = new CuverieDataProviderService();
                BusinessResult brDonneesRef;
                // Four reference classes are needed to describe equipment, products, buildings and
                // entretien types.
                var listeClassesIncluses = new List<string>() { "Materiel", "ProduitEntretien", "Batiment", "TypeEntretien" };
                var bDonneesRefCuverie = providerCuv.ChargerDonneesReference(listeClassesIncluses, out brDonneesRef);
                br.Merge(brDonneesRef);
                if (!br.IsSuccess) return br;

                HashSet<Guid> listeContenusId = new HashSet<Guid>();
                HashSet<Guid> listeGroupeContenantsId = new HashSet<Guid>();

                foreach (Entretien e in listeEntretiens.Value)
                {
                    foreach (EntretienContenuGroupeContenant c in e.ContenuGroupeContenant)
                    {
                        // A link with a group of containers is counted as a group even if it also
                        // has a ContenuId. The HashSets keep each id once.
                        if (c.GroupeContenantsId != null) listeGroupeContenantsId.Add(c.GroupeContenantsId.Value);
                        else if (c.ContenuId != null) listeContenusId.Add(c.ContenuId.Value);
                    }
                }

                // Maps contenu ids to contenant codes for the single-contenu links.
                BusinessResult<Dictionary<Guid, string>> brDictionnaireCodesContenants = DonnerLibellesContenantsPourContenuId(listeContenusId);
                br.Merge(brDictionnaireCodesContenants);
                if (!br.IsSuccess) return br;
                // Maps group ids to group codes for the group links.
                BusinessResult<Dictionary<Guid, string>> brDictionnaireCodesContenantsGroupes = DonnerLibellesContenantsPourGroupeContenantsId(listeGroupeContenantsId);
                br.Merge(brDictionnaireCodesContenantsGroupes);
                if (!br.IsSuccess) return br;

                var listeCC = CahierCaveRules.TransformerListeEntretiensEnListeCahierCave(listeEntretiens.Value, bDonneesRefCuverie, brDictionnaireCodesContenants.Value, brDictionnaireCodesContenantsGroupes.Value);
                listeDetails.AddRange(listeCC);
            }
            return br;
    }

        private static BusinessResult<Dictionary<Guid, string>> DonnerLibellesContenantsPourGroupeContenantsId(IEnumerable<Guid> groupeContenantsId)
        {
            // Maps each group of containers to its Code. Value starts as an empty dictionary, so a
            // failure returns an empty map, not a null one.
            BusinessResult<Dictionary<Guid, string>> brCodeContenantsGroupe = new BusinessResult<Dictionary<Guid, string>>();
            brCodeContenantsGroupe.Value = new Dictionary<Guid, string>();
            GroupeContenantsService serviceGroupeContenant = new GroupeContenantsService();
            var listeGroupeContenants = serviceGroupeContenant.ChargerGroupesContenantsParIds(groupeContenantsId);
            brCodeContenantsGroupe.Merge(listeGroupeContenants);
            if (!brCodeContenantsGroupe.IsSuccess) return brCodeContenantsGroupe;
            foreach (GroupeContenants groupe in listeGroupeContenants.Value)
            {
                // Dictionary.Add would throw if the service returned the same group twice.
                brCodeContenantsGroupe.Value.Add(groupe.Id, groupe.Code);
            }
            return brCodeContenantsGroupe;
        }

        private static BusinessResult<Dictionary<Guid, string>> DonnerLibellesContenantsPourContenuId(IEnumerable<Guid> contenusId)
        {
            // Maps each contenu id to the code of its contenant, looked up one contenu at a time.
            // Contenus with no ContenantId are left out of the map.
            BusinessResult<Dictionary<Guid, string>> brCodeContenants = new BusinessResult<Dictionary<Guid, string>>();
            brCodeContenants.Value = new Dictionary<Guid, string>();
            ContenuService contenuService = new ContenuService();
            var listeContenus = contenuService.ChargerListeContenus(contenusId.ToList());
            brCodeContenants.Merge(listeContenus);
            if (!brCodeContenants.IsSuccess) return brCodeContenants;
            ContenantService contenantService = new ContenantService();
            if (!listeContenus.Value.IsNullOrEmpty())
            {
                foreach (Contenu contenu in listeContenus.Value)
                {
                    if (contenu.ContenantId != null)
                    {
                        // The code is added before its own result is merged, so a failed lookup
                        // still leaves an entry. The loop also goes on to the next contenu after a
                        // failure.
                        brCodeContenants.Value.Add(contenu.Id, contenantService.DonnerCodeContenant(contenu.ContenantId.Value, out BusinessResult brCodeContenant));
                        brCodeContenants.Merge(brCodeContenant);
                    }
                }
            }
            return brCodeContenants;
        }
    }
}
