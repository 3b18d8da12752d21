using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.DAL;
using Lanlavik.GC.Cuverie.Establissements;
using Lanlavik.GC.Cuverie.Entities.ListItems;
using Lanlavik.GC.Cuverie.Exceptions;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Interventions.Rapports;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Mouvements;
using Lanlavik.GC.Cuverie.Operations;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Rapports.DAL;
using Lanlavik.GC.Cuverie.Structures;
using Lanlavik.GC.Cuverie.SurchargesUtilisateur;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Parametres;
using Lanlavik.GC.ReportLibrary;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Contract;
using Lanlavik.ServiceModel.Entities;
using Lanlavik.ServiceModel.Security;
using static Lanlavik.StringHelper;
using IW;
using IW.Common.Devises;
using IW.Common.Formatting.Numbers;
using IW.Common.Tracing;
using IW.Fiscalite.Contrats;
using IW.Fiscalite.Entities;
using IW.Fiscalite.Services.Contrats;
using IW.FournituresService;
using IW.GestionCommerciale.Entities;
using IW.Localization;
using IW.MesInterventions.Entities;
using IW.MesInterventions.Services;
using IW.Organisations.Services;
using IW.VTIEntities.Cuverie;
using IW.VTIServices.Cuverie;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonAnalyses = IW.VTIEntities.Cuverie.Analyses;
using CommonStructures = IW.VTIEntities.Cuverie.Structures;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service Cave des Mouvements 
    /// </summary>
    /// <EntityRef>Intervention</EntityRef>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        #region AJOUT

        /// <summary>
        /// Ajoute le mouvement et sa traçabilité
        /// </summary>
        private void AjouterMouvementEtTraçabilite(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, BusinessResult br)
        {
            TraçabiliteService wclTraçabiliteService = new TraçabiliteService();
            ContenuService wclContenuService = new ContenuService();

            BusinessResult wclResultTraçabilite;
            List<Contenu> wclListeContenus;
            List<Arc> wclListeArcs;
            List<Ecart> wclListeEcarts;
            Dictionary<Guid, Guid> wclDictionnaireIdOpEcartParIdConteneurEcart;

            // Transformation d'une intervention en traçabilité (liste de contenus, listes d'arcs)
            TraçabiliteRules.ConvertirInterventionEnTraçabilite(intervention, this, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus,
                out wclListeContenus, out wclListeArcs, out wclListeEcarts, out wclDictionnaireIdOpEcartParIdConteneurEcart, out wclResultTraçabilite);
            br.Merge(wclResultTraçabilite);

            if (!br.IsSuccess)
            {
                return;
            }

            // Arbre généalogique : Règle métier
            var wclContenusPeresIds = wclListeArcs.Select(arc => arc.PereId).Distinct();
            // A parent content that already has descendants cannot take a new movement. One error
            // is recorded per such content, naming its container code, and nothing is written.
            br.Merge(ControlerDescendanceContenusPeres(intervention, wclContenusPeresIds));

            if (!br.IsSuccess)
            {
                return;
            }

            // Supprimer les descriptions ulterieures à la date du mouvement pour les contenus en amont du mouvement (sortie, transfert, apport, mise en bouteilles, ...)
            // qui seront réécrites par la suite
            foreach (Guid wclContenuPereId in wclContenusPeresIds)
            {
                br.Merge(wclContenuService.SupprimerContenusDescriptionsUlterieuresADateParContenuId(wclContenuPereId, intervention.Dt));

                if (!br.IsSuccess)
                {
                    return;
                }
            }

            // Ajout de l'encapsulation de la donnée de l'intervention de mouvement
            AjouterEnteteMouvement(intervention, br);

            if (!br.IsSuccess)
            {
                return;
            }

            // Ajout de la traçabilité
            BusinessResult wclResultTraçabiliteService;
            // The traceability is added only once the genealogy check and the clean-up of later
            // descriptions have both succeeded.
            wclTraçabiliteService.AjouterTraçabilite(wclListeContenus, wclListeArcs, out wclResultTraçabiliteService);
            br.Merge(wclResultTraçabiliteService);

            if (!br.IsSuccess)
            {
                return;
            }

            // Ajout de l'intervention de mouvement
            AjouterDetailMouvement(intervention, br);

            if (!br.IsSuccess)
            {
                return;
            }

            // Traitement apport/remplissage (decomposition en operations remplissage pour chaque lot de vendanges apportees)
            if (object.Equals(CuverieCst.TypeMvt.Remplissage, intervention.TypeMvtId))
            {
                // Récupérer le contenu en amont de remplissage
                Contenu wclContenuRemplissageAmont = wclListeContenus.Find(item => (item.TypeContenu == TypeContenuEnum.RemplissageCuverie));
                AjouterArcsEntreLotsVendangesEtRemplissage(intervention.Remplissage, wclContenuRemplissageAmont, br);

                if (!br.IsSuccess)
                {
                    return;
                }
            }
            else if (object.Equals(CuverieCst.TypeMvt.Apport, intervention.TypeMvtId))
            {
                // Récupérer le contenu en aval d'apport
                Contenu wclContenuApport = wclListeContenus.Find(item => (item.TypeContenu == TypeContenuEnum.ApportCuverie));
                AjouterArcsEntreLotsVendangesEtApport(intervention.Apport, wclContenuApport, br);

                if (!br.IsSuccess)
                {
                    return;
                }
            }

            // Mise a jour des m.i.s pour les eventuels n mvts / n contenus en déclaration d'écart
            EcartService wclEcartService = new EcartService();
            BusinessResult wclResultMiSave;

            // Each gap (écart) is saved with the operation id mapped to its container id. The
            // dictionary indexer throws if a gap has no entry, so the conversion must fill both
            // outputs together.
            foreach (Ecart wclEcart in wclListeEcarts)
            {
                wclEcartService.SauverEcart(wclEcart, Guid.Empty, wclDictionnaireIdOpEcartParIdConteneurEcart[wclEcart.Id], out wclResultMiSave);

                br.Merge(wclResultMiSave);

                if (!br.IsSuccess)
                {
                    return;
                }
            }

            // Runs last, so the operations on descendant contents see the complete movement and
            // its traceability.
            MettreAJourOperationsApresMouvementAvecContenusDescendance(intervention, wclListeContenus, br);
        }

        #region Controler de la descendance des contenus pères
        /// <summary>
        /// Checks each parent content for descendants at the intervention date. The returned result
        /// carries one error per parent that already has descendants.
        /// </summary>
        private BusinessResult ControlerDescendanceContenusPeres(Intervention intervention, IEnumerable<Guid> listePeresIds)
        {
            BusinessResult wclResult = new BusinessResult();
            TraçabiliteService wclTraçabiliteService = new TraçabiliteService();
            InventaireService wclInventaireService = new InventaireService();

            ContenuListeInfosAChargerEnum wclContenuListeInfosAChargerEnum = ContenuListeInfosAChargerEnum.Categorie;
            ContenantListeInfosAChargerEnum wclContenantListeInfosAChargerEnum = ContenantListeInfosAChargerEnum.Categorie;

            foreach (Guid wclContenuId in listePeresIds)
            {
                BusinessResult wclResultIndiquer;
                bool wclDescendance = wclTraçabiliteService.IndiquerSiUnContenuAUneDescendance(wclContenuId, out wclResultIndiquer);
                wclResult.Merge(wclResultIndiquer);

                // A failed lookup ends the loop. Violations already gathered for earlier parents
                // are kept in the result.
                if (!wclResultIndiquer.IsSuccess)
                {
                    break;
                }

                if (wclDescendance)
                {
                    BusinessResult wclResultChargerInformationsContenu;
                    // The content list is loaded at the intervention date only to get the
                    // container code shown in the error message.
                    ContenuListe wclContenuListe = wclInventaireService.ChargerContenuListe(wclContenuId, null, null, intervention.Dt, wclContenuListeInfosAChargerEnum, wclContenantListeInfosAChargerEnum, out wclResultChargerInformationsContenu);
                    wclResult.Merge(wclResultChargerInformationsContenu);

                    if (!wclResultChargerInformationsContenu.IsSuccess)
                    {
                        break;
                    }

                    wclResult.Violations.Add(BusinessErrorKindsCuverie.MvtDetails.ContenuAUneDescendance, BusinessViolationLevel.Error, BusinessErrorResCuverie.MvtDetails.ErreurContenuAUneDescendance, wclContenuListe.ContenantListe.Code);
                }
            }

            return wclResult;
        }

        #endregion

        #endregion

        #region MODIFICATION

        /// <summary>
        /// Modifie le mouvement et sa traçabilité
        /// </summary>
        private void ModifierMouvementEtTraçabilite(Intervention interventionAvantModification, Intervention interventionModifiee, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, BusinessResult br)
        {
            TraçabiliteService wclTraçabiliteService = new TraçabiliteService();
            // The movement id is taken from the intervention before modification, because the
            // stored traceability is still keyed on the old data.
            BusinessResult<Traça> wclResultGetTracaMouvement = wclTraçabiliteService.ChargerTraçabiliteParMouvementId(InterventionRules.DonnerMouvementId(interventionAvantModification));
            br.Merge(wclResultGetTracaMouvement);

            if (!br.IsSuccess)
            {
                return;
            }

            // On recupere les contenus de la traçabilité du mouvement
            List<Contenu> wclListeContenusTracaMouvement = wclResultGetTracaMouvement.Value.Contenus;
            // Traitement apport/remplissage
            // Apport ou remplissage sans destinations => recréer la traçabilité (pas de contenus descriptions en aval)
            if ((object.Equals(CuverieCst.TypeMvt.Remplissage, interventionAvantModification.TypeMvtId) && interventionAvantModification.Remplissage.Destinations.Count == 0)
                || (object.Equals(CuverieCst.TypeMvt.Apport, interventionAvantModification.TypeMvtId) && interventionAvantModification.Apport.Destinations.Count == 0))
            {
                // Apport and remplissage with no destinations have no description contents
                // downstream to carry changes onto, so their traceability is built again from the
                // modified intervention. The returned contents then replace the list loaded for
                // the movement.
                BusinessResult<List<Contenu>> result = CreerTracabilitePourInterventionExistante(interventionModifiee, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus);
                br.Merge(result);

                if (!br.IsSuccess)
                {
                    return;
                }

                wclListeContenusTracaMouvement = result.Value;
            }
            // Modification des destinations en amont => reporter les changements des mvt.d.s sur les contenus descriptions en aval et modifier les arcs concernés
            else
            {

                // Supprimer les descriptions ulterieures à la date du mouvement pour les contenus en amont du mouvement (sortie, transfert, apport, mise en bouteilles, ...)
                // qui seront réécrites par la suite
                br.Merge(SupprimerContenusDescriptionsObsoletesSuiteModificationMouvement(interventionAvantModification, interventionModifiee, wclResultGetTracaMouvement.Value));
                if (!br.IsSuccess)
                {
                    return;
                }

                // Indicateur pour savoir si on doit recalculer les temps de passage
                // 1. Soit car on change la date ou le type d'intervention (donc le temps associé au type ou a l'interpolation de la date aura changé)
                // 2. Soit car on change un quantitatif ou le dénominatif des mvt.d.s (ce qui entrainera indirectement un repercusssion de changement en cascade sur les contenus descriptions)
                bool relancerCalculTempsAttente = false;

                // Repercuter les modifications des mvt.d.s sur les contenus en aval
                RepercuterModificationsMvtDetailsSurLesContenusEnDestination(interventionModifiee, wclResultGetTracaMouvement.Value.Contenus, wclResultGetTracaMouvement.Value.Arcs,
                        dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, br, out relancerCalculTempsAttente);

                if (!br.IsSuccess)
                {
                    return;
                }

                // Recalcul des temps de passages contenus en aval
                if (relancerCalculTempsAttente)
                {
                    // Downstream passage times are recomputed only when the repercussion step asks
                    // for it: a change of date or type, or a change in quantities or naming of the
                    // mvt.d.s that cascades onto the description contents.
                    br.Merge(RecalculerTempsPassage(interventionModifiee, dictionnaireInfosMvtDetailParMvtDetailId));

                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }
            }

            // Modifier le mouvement (encapsulation de l'intervention)
            ModifierMouvement(interventionModifiee, br);

            if (!br.IsSuccess)
            {
                return;
            }

            // Modifier les arcs entre les lots de vendanges et la cuve en cas d'apport / remplissage
            br.Merge(TraiterModificationApportOuRemplissage(interventionModifiee, wclResultGetTracaMouvement.Value.Contenus, wclListeContenusTracaMouvement));

            // Mise a jour des operations de contenus en destination lors de la création, modification ou suppression de l'intervention
            MettreAJourOperationsApresMouvementAvecContenusDescendance(interventionModifiee, wclListeContenusTracaMouvement, br);
        }

        private BusinessResult TraiterModificationApportOuRemplissage(Intervention interventionModifiee, List<Contenu> listeContenusAvantModification, List<Contenu> listeContenusApresModification)
        {
            BusinessResult br = new BusinessResult();

            // Only apport and remplissage carry arcs to harvest lots. For any other type this
            // method returns an empty result.
            if (object.Equals(CuverieCst.TypeMvt.Remplissage, interventionModifiee.TypeMvtId) ||
                object.Equals(CuverieCst.TypeMvt.Apport, interventionModifiee.TypeMvtId))
            {
                // Apport ou remplissage
                Contenu wclContenuAvantModif;
                Contenu wclContenuApresModif;

                // Récupérer le contenu avant et après modification en fonction du type d'intervention
                if (object.Equals(CuverieCst.TypeMvt.Remplissage, interventionModifiee.TypeMvtId))
                {
                    // The before and after lists must each hold exactly the content of this
                    // movement type, or CheckNullRef stops the processing. The same applies on the
                    // apport branch.
                    wclContenuAvantModif = ExceptionHelper.CheckNullRef(listeContenusAvantModification.Find(item => (item.TypeContenu == TypeContenuEnum.RemplissageCuverie)));
                    wclContenuApresModif = ExceptionHelper.CheckNullRef(listeContenusApresModification.Find(item => (item.TypeContenu == TypeContenuEnum.RemplissageCuverie)));
                }
                else
                {
                    wclContenuAvantModif = ExceptionHelper.CheckNullRef(listeContenusAvantModification.Find(item => (item.TypeContenu == TypeContenuEnum.ApportCuverie)));
                    wclContenuApresModif = ExceptionHelper.CheckNullRef(listeContenusApresModification.Find(item => (item.TypeContenu == TypeContenuEnum.ApportCuverie)));
                }

                // Modifier les arcs entre les lots de vendanges et le contenu cuve
                ArcService wclArcService = new ArcService();
                BusinessResult wclResult;

                // The arcs from harvest lots hang on the content as it was before the change. They
                // are removed first and then added again on the content after the change.
                // Reversing the order would delete the new arcs.
                wclArcService.SupprimerArcsRemplissageLotsVendangesParContenuRemplissageId(wclContenuAvantModif.Id, out wclResult);
                br.Merge(wclResult);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // En cas d'apport, on a le cas ou il n'y a plus de mvt.d.s apport (pas de destination) : on supprime le contenu apport en destination
                if (!GuidHelper.IsEqual(wclContenuAvantModif.Id, wclContenuApresModif.Id))
                {
                    BusinessResult wclResultSupprimerContenu;
                    new ContenuService().SupprimerContenuParId(wclContenuAvantModif.Id, out wclResultSupprimerContenu);
                    br.Merge(wclResultSupprimerContenu);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (object.Equals(CuverieCst.TypeMvt.Remplissage, interventionModifiee.TypeMvtId))
                {
                    // The arcs are attached to the content after modification, which is the
                    // rebuilt one when the traceability was recreated.
                    AjouterArcsEntreLotsVendangesEtRemplissage(interventionModifiee.Remplissage, wclContenuApresModif, br);
                }
                else
                {
                    AjouterArcsEntreLotsVendangesEtApport(interventionModifiee.Apport, wclContenuApresModif, br);
                }
            }

            return br;
        }

        #region Supprimer les contenus descriptions obsolètes suite à une modification de mouvement
        /// <summary>
        /// Supprimer les descriptions ulterieures à la date du mouvement pour les contenus en amont du mouvement (sortie, transfert, apport, mise en bouteilles, ...)
        /// qui seront réécrites par la suite
        /// </summary>
        private BusinessResult SupprimerContenusDescriptionsObsoletesSuiteModificationMouvement(Intervention interventionAvantModification, Intervention interventionModifiee, Traça tracaMouvement)
        {
            BusinessResult br = new BusinessResult();
            ContenuService wclContenuService = new ContenuService();

            // On recupere les contenus en amont du mouvement
            if (interventionModifiee.Dt < interventionAvantModification.Dt)
            {
                // Supprimer les descriptions ultérieures à la date du mouvement pour les contenus en amont du mvt
                foreach (Contenu wclContenu in tracaMouvement.Contenus.Where(item => item.ContenuPereId.HasValue))
                {
                    br.Merge(wclContenuService.SupprimerContenusDescriptionsUlterieuresADateParContenuId(wclContenu.Id, interventionModifiee.Dt));

                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }
            else if (interventionModifiee.Dt > interventionAvantModification.Dt)
            {
                // Supprimer les descriptions antérieures à la date du mouvement pour les contenus en amont du mvt
                foreach (Contenu wclContenu in tracaMouvement.Contenus.Where(item => item.ContenuPereId.HasValue))
                {
                    br.Merge(wclContenuService.SupprimerContenusDescriptionsAnterieuresADateParContenuId(wclContenu.Id, interventionModifiee.Dt));

                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }

            return br;
        }
        #endregion

        #region Recréer la traçabilité pour une intervention existante n'ayant pas de traçabilité
        /// <summary>
        /// Recréer la traçabilité pour une intervention existant n'ayant pas de traçabilité
        /// Objectifs : cas d'apport / remplissage avec 0 mvt.d.s, ou cas des interventions d'inventaire
        /// </summary>
        private BusinessResult<List<Contenu>> CreerTracabilitePourInterventionExistante(Intervention intervention, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus)
        {
            var wclResult = new BusinessResult<List<Contenu>>();

            // Récupérer les données
            // - le service de traçabilité
            TraçabiliteService wclTraçabiliteService = new TraçabiliteService();

            // -  Informations sur le contenu pour le client souhaité et le segment dont la date est la plus récente.
            InventaireService wclInventaireService = new InventaireService();

            List<Contenu> wclListeContenus;
            var wclContenuListeInfosAChargerEnum = ContenuListeInfosAChargerEnum.Categorie;
            var wclContenantListeInfosAChargerEnum = ContenantListeInfosAChargerEnum.Categorie;

            // Transformation de l'intervention existante en traçabilité (liste de contenus, listes d'arcs)
            List<Arc> wclListeArcs;
            List<Ecart> wclListeEcarts;
            Dictionary<Guid, Guid> wclDictionnaireIdOpEcartParIdConteneurEcart;

            BusinessResult wclResultTraçabilite;
            TraçabiliteRules.ConvertirInterventionEnTraçabilite(intervention, this, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus,
              out wclListeContenus, out wclListeArcs, out wclListeEcarts, out wclDictionnaireIdOpEcartParIdConteneurEcart, out wclResultTraçabilite);
            wclResult.Merge(wclResultTraçabilite);

            if (!wclResult.IsSuccess)
            {
                return wclResult;
            }

            // The parents are taken from the arcs. With no arcs the descendant check is skipped
            // and the contents are added as they are.
            var wclContenusPeresIds = wclListeArcs.Select(arc => arc.PereId).Distinct();

            // Arbre généalogique : Règle métier
            foreach (Guid wclContenuId in wclContenusPeresIds)
            {
                BusinessResult wclResultIndiquer;
                bool wclDescendance = wclTraçabiliteService.IndiquerSiUnContenuAUneDescendance(wclContenuId, out wclResultIndiquer);
                wclResult.Merge(wclResultIndiquer);

                if (!wclResultIndiquer.IsSuccess)
                {
                    break;
                }

                if (wclDescendance)
                {
                    BusinessResult wclResultChargerInformationsContenu;
                    ContenuListe wclContenuListe = wclInventaireService.ChargerContenuListe(wclContenuId, null, null, intervention.Dt, wclContenuListeInfosAChargerEnum, wclContenantListeInfosAChargerEnum, out wclResultChargerInformationsContenu);
                    wclResult.Merge(wclResultChargerInformationsContenu);

                    if (!wclResultChargerInformationsContenu.IsSuccess)
                    {
                        break;
                    }

                    wclResult.Violations.Add(BusinessErrorKindsCuverie.MvtDetails.ContenuAUneDescendance, BusinessViolationLevel.Error, BusinessErrorResCuverie.MvtDetails.ErreurContenuAUneDescendance, wclContenuListe.ContenantListe.Code);
                }
            }

            if (!wclResult.IsSuccess)
            {
                return wclResult;
            }

            // Ajout de la traçabilité sans modification des cont peres déjà en traçabilité suivant un arc, ni du sous mvt en cours
            BusinessResult wclResultTraçabiliteService;
            // The existing parent contents and the movement being processed are not changed here.
            // Only the new contents and arcs are added.
            wclTraçabiliteService.AjouterTraçabilite(wclListeContenus, wclListeArcs, out wclResultTraçabiliteService);
            wclResult.Merge(wclResultTraçabiliteService);

            // Value is set even when adding the traceability failed, so callers check IsSuccess
            // before using it.
            wclResult.Value = wclListeContenus;
            return wclResult;
        }
        #endregion
        #region Encapsuler l'intervention et la détail
        /// <summary>
        /// Links the movement of the matching sub-entity to the intervention id. The type
        /// comparison ignores case. An unknown type writes nothing and leaves the result unchanged.
        /// </summary>
        private void AjouterEnteteMouvement(Intervention intervention, BusinessResult br)
        {
            string typeMouvement = intervention.TypeMvtId;

            // Apport
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Apport.Id, intervention.Id, br);
            }
            // Assemblage
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Assemblage.Id, intervention.Id, br);
            }
            // Chaptalisation
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Chaptalisation.Id, intervention.Id, br);
            }
            // Degorgement
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Degorgement.Id, intervention.Id, br);
            }
            // EntreeStock
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.EntreeStock.Id, intervention.Id, br);
            }
            // FonteSucre
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.FonteSucre.Id, intervention.Id, br);
            }
            // InventaireDepart
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.InventaireDepart.Id, intervention.Id, br);
            }
            // Perte
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Perte.Id, intervention.Id, br);
            }
            // Remplissage
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Remplissage.Id, intervention.Id, br);
            }
            // Sortie
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Sortie.Id, intervention.Id, br);
            }
            // Transfert
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterMouvement(intervention.Transfert.Id, intervention.Id, br);
            }
            // Mise en bouteilles
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                // Mise en bouteilles uses its own movement id, like the other types.
                Guid wclMouvementId = intervention.MiseBt.Id;
                InterventionDAL.AjouterMouvement(wclMouvementId, intervention.Id, br);
            }
        }

        /// <summary>
        /// Writes the sub-entity detail for the movement type. Some DAL calls fill the result
        /// passed in, while others return a result that is merged. An unknown type writes nothing.
        /// </summary>
        private void AjouterDetailMouvement(Intervention intervention, BusinessResult br)
        {
            string typeMouvement = intervention.TypeMvtId;

            // Apport
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterApport(intervention.Apport, br);
            }
            // Assemblage
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterAssemblage(intervention.Assemblage, br);
            }
            // Chaptalisation
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.AjouterChaptalisation(intervention.Chaptalisation));
            }
            // Degorgement
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.AjouterDegorgement(intervention.Degorgement));
            }
            // EntreeStock
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterEntreeStock(intervention.EntreeStock, br);
            }
            // FonteSucre
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.AjouterFonteSucre(intervention.FonteSucre));
            }
            // InventaireDépart
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterInventaireDepart(intervention.InventaireDepart, br);
            }
            // Perte
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterPerte(intervention.Perte, br);
            }
            // Remplissage
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterRemplissage(intervention.Remplissage, br);
            }
            // Sortie
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterSortie(intervention.Sortie, br);
            }
            // Transfert
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                InterventionDAL.AjouterTransfert(intervention.Transfert, br);
            }
            // Mise en bouteilles
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                br.Merge(InterventionDAL.AjouterMiseEnBouteilles(intervention.MiseBt));
            }
        }
        #endregion
        #endregion
    }
}
