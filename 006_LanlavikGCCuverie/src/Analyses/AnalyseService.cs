using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    /// Classe pour le service des analyses
    /// </summary>
    public class AnalyseService : ServiceBase, IAnalyseService, IAnalyseRulesDataProvider
    {
        #region Méthodes publics
        /// <summary>
        /// Charger une analyse par son identifiant. En fonction du paramètre analyseInfosACharger, les données correspondantes seront retournées
        /// </summary>
        /// <param name="analyseId">Identifiant de l'analyse à charger</param>
        /// <param name="analyseInfosACharger">Informations a charger</param>
        /// <param name="contenusListes">Contenus Listes Relatifs à l'analyse</param>
        /// <param name="critereMesureIds">Liste des identifiants des critères de mesures utilisés pour cette analyse</param>
        /// <param name="groupesMesuresMesuresADeltaPrecedentes">Dictionnaire des mesures qui ont des critères ayant le drapeau 'A delta' et dont une mesure est dans l'analyse, les valeurs de GroupeMesures ont toujours un AnalyseId</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <returns>L'analyse si trouvée sinon null</returns>
        public Analyse ChargerAnalyseParId(Guid analyseId, AnalyseInfosAChargerEnum analyseInfosACharger, out List<ContenuListe> contenusListes, out List<Guid> critereMesureIds, out List<GroupeMesures> groupesMesuresMesuresADeltaPrecedentes, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            var analyse = default(Analyse);
            critereMesureIds = new List<Guid>();
            contenusListes = new List<ContenuListe>();
            groupesMesuresMesuresADeltaPrecedentes = new List<GroupeMesures>();
            var listeCritereMesureIdFromMesures = new List<Guid>();

            // Without the Metadonnees flag nothing is loaded, so the method returns null and every
            // other flag is ignored.
            if ((analyseInfosACharger & AnalyseInfosAChargerEnum.Metadonnees) == AnalyseInfosAChargerEnum.Metadonnees)
            {
                analyse = AnalyseDAL.ChargerAnalyseParId(analyseId, analyseInfosACharger, br);
            }

            if (br.IsNotSuccess)
            {
                return analyse;
            }

            if (analyse != null)
            {
                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.CritereMesureIds) == AnalyseInfosAChargerEnum.CritereMesureIds ||
                    (analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes) == AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes)
                {
                    // Critère ids are loaded once when either flag needs them. The delta lookup
                    // reuses the same list.
                    listeCritereMesureIdFromMesures = AnalyseDAL.DonnerCritereMesureIdsParAnalyseId(analyse.Id, true, br);
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.CritereMesureIds) == AnalyseInfosAChargerEnum.CritereMesureIds)
                {
                    critereMesureIds = listeCritereMesureIdFromMesures.ToList();
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.ContenusListes) == AnalyseInfosAChargerEnum.ContenusListes)
                {
                    contenusListes = ChargerContenusListesRelatifsADesGroupesMesures(analyse.GroupesMesures, analyse.DtEchantillon, br);

                    if (br.IsNotSuccess)
                    {
                        return analyse;
                    }
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes) == AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes)
                {
                    groupesMesuresMesuresADeltaPrecedentes = DonnerGroupesMesuresMesuresADeltaPrecedentesParGroupesMesuresCriteresMesuresIds(analyse.GroupesMesures, listeCritereMesureIdFromMesures, true, br);
                    if (br.IsNotSuccess)
                    {
                        return analyse;
                    }

                    foreach (var groupe in groupesMesuresMesuresADeltaPrecedentes)
                    {
                        // Each returned groupe is stamped with this analyse's id, as the
                        // documented contract of this out value requires.
                        groupe.AnalyseId = analyse.Id;
                    }
                }
            }

            return analyse;
        }

        /// <summary>
        /// Charger une fermentation par son identifiant. En fonction du paramètre analyseInfosACharger, les données correspondantes seront retournées
        /// </summary>
        /// <param name="fermentationId">Identifiant de la fermentation à charger</param>
        /// <param name="analyseInfosACharger">Informations a charger</param>
        /// <param name="contenusListes">Contenus Listes Relatifs à l'analyse</param>
        /// <param name="critereMesureIds">Liste des identifiants des critères de mesures utilisés pour cette analyse</param>
        /// <param name="groupesMesuresMesuresADeltaPrecedentes">Dictionnaire des mesures qui ont des critères ayant le drapeau 'A delta' et dont une mesure est dans l'analyse, les valeurs de GroupeMesures ont toujours un AnalyseId</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <returns>L'analyse si trouvée sinon null</returns>
        public Fermentation ChargerFermentationParId(Guid fermentationId, AnalyseInfosAChargerEnum analyseInfosACharger, out List<ContenuListe> contenusListes, out List<Guid> critereMesureIds, out List<GroupeMesures> groupesMesuresMesuresADeltaPrecedentes, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            var fermentation = default(Fermentation);
            critereMesureIds = new List<Guid>();
            contenusListes = new List<ContenuListe>();
            groupesMesuresMesuresADeltaPrecedentes = new List<GroupeMesures>();
            var listeCritereMesureIdFromMesures = new List<Guid>();

            if ((analyseInfosACharger & AnalyseInfosAChargerEnum.Metadonnees) == AnalyseInfosAChargerEnum.Metadonnees)
            {
                fermentation = AnalyseDAL.ChargerFermentationParId(fermentationId, analyseInfosACharger, br);
            }

            if (br.IsNotSuccess)
            {
                return fermentation;
            }

            if (fermentation != null)
            {
                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.CritereMesureIds) == AnalyseInfosAChargerEnum.CritereMesureIds ||
                    (analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes) == AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes)
                {
                    listeCritereMesureIdFromMesures = AnalyseDAL.DonnerCritereMesureIdsParFermentationId(fermentation.Id, true, br);
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.CritereMesureIds) == AnalyseInfosAChargerEnum.CritereMesureIds)
                {
                    critereMesureIds = listeCritereMesureIdFromMesures.ToList();
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.ContenusListes) == AnalyseInfosAChargerEnum.ContenusListes)
                {
                    contenusListes = ChargerContenusListesRelatifsADesGroupesMesures(fermentation.GroupesMesures, fermentation.Dt, br);

                    if (br.IsNotSuccess)
                    {
                        return fermentation;
                    }
                }

                if ((analyseInfosACharger & AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes) == AnalyseInfosAChargerEnum.GroupesMesuresMesuresADeltaPrecedentes)
                {
                    groupesMesuresMesuresADeltaPrecedentes = DonnerGroupesMesuresMesuresADeltaPrecedentesParGroupesMesuresCriteresMesuresIds(fermentation.GroupesMesures, listeCritereMesureIdFromMesures, true, br);
                    if (br.IsNotSuccess)
                    {
                        return fermentation;
                    }

                    foreach (var groupe in groupesMesuresMesuresADeltaPrecedentes)
                    {
                        // Each returned groupe is stamped with this fermentation's id for the same
                        // reason as in the analyse overload.
                        groupe.FermentationId = fermentation.Id;
                    }
                }
            }

            return fermentation;
        }

        /// <summary>
        /// Charger une degustation par son identifiant.
        /// </summary>
        /// <param name="degustationId">Identifiant de la degustation à charger</param>
        /// <param name="contenuListe">Sortie du contenu list correspondant à la degustation</param>
        /// <returns>La degustation avec son identifiant ou null sinon</returns>
        public BusinessResult<Degustation> ChargerDegustationParId(Guid degustationId, out ContenuListe contenuListe)
        {
            contenuListe = new ContenuListe();
            var br = DegustationDAL.ChargerDegustationParId(degustationId);

            if (br.IsNotSuccess)
            {
                return br;
            }

            if (br.Value != null)
            {
                BusinessResult b;
                var inventaireService = new InventaireService();
                // The contenu liste is loaded at the dégustation date so it reflects the container
                // at that moment.
                contenuListe = inventaireService.ChargerContenuListe(br.Value.GroupeMesures.ContenuId, null, null, br.Value.Dt, Inventaire.ContenuListeInfosAChargerEnum.Metadonnees, Inventaire.ContenantListeInfosAChargerEnum.Groupe, out b);
                br.Merge(b);
            }

            return br;
        }

        /// <summary>
        /// Charger les informations de degustation en liste
        /// </summary>
        /// <param name="degustationId">Identifiant de la degustation à charger</param>
        /// <returns>La degustation avec son identifiant ou null sinon</returns>
        public BusinessResult<DegustationListe> ChargerDegustationListeParId(Guid degustationId)
        {
            return DegustationDAL.ChargerDegustationListeParId(degustationId);
        }

        /// <summary>
        /// Charger la derniere dégustation parmis une liste de contenus, en spécifiant éventuellement une date
        /// </summary>
        /// <param name="listeContenuIds">Le propriétaire de la dégustation choisie</param>
        /// <param name="enDate">La date à examiner, peut être nulle pour prendre la dernière dégustation sans conditions de dates</param>
        /// <returns>La dégustation choisie, null si aucune correspond</returns>
        public BusinessResult<Degustation> ChargerDerniereDegustationParContenuIds(List<Guid> listeContenuIds, DateTime? enDate)
        {
            return DegustationDAL.ChargerDerniereDegustationParContenuIds(listeContenuIds, enDate);
        }

        /// <summary>
        /// Charger une liste d'analyses avec un filtre donné. En fonction du paramètre analyseInfosACharger, les données correspondantes seront retournées
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer</param>
        /// <param name="analyseInfosACharger">Les informations à charger avec l'analyse</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <returns>Une liste d'analyses chargée avec le filtre et les informations correspondants</returns>
        public List<Analyse> ChargerAnalysesAvecFiltre(AnalyseLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, out Lanlavik.Data.BusinessResult br)
        {
            if (!filtre.Contenants.IsNullOrEmpty())
            {
                var groupeService = new GroupeContenantsService();
                var groupes = groupeService.ChargerGroupesContenants(out br);

                if (br.IsNotSuccess)
                {
                    return null;
                }

                var listGroupes = GroupeContenantsRules.TransformerGroupesEnDicoGroupes(groupes);

                // A copy is iterated because matching entries are removed from Contenants inside
                // the loop.
                foreach (var elt in filtre.Contenants.ToList())
                {
                    // Ids that are container groups are moved from Contenants to GroupesContenants
                    // so the DAL filters them as groups.
                    if (listGroupes.ContainsKey(elt))
                    {
                        filtre.GroupesContenants.Add(elt);
                        filtre.Contenants.Remove(elt);
                    }
                }
            }
            else
            {
                // br is assigned only on this path or by the group service above, since it is an
                // out parameter.
                br = new Lanlavik.Data.BusinessResult();
            }

            return AnalyseDAL.ChargerAnalysesAvecFiltre(filtre, analyseInfosACharger, br);
        }

        /// <summary>
        /// Charger une liste de Fermentation avec un filtre donné. En fonction du paramètre analyseInfosACharger, les données correspondantes seront retournées
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer</param>
        /// <param name="analyseInfosACharger">Les informations à charger avec l'analyse</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <returns>Une liste d'Fermentation chargée avec le filtre et les informations correspondants</returns>
        public List<Fermentation> ChargerFermentationsAvecFiltre(FermentationLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            return AnalyseDAL.ChargerFermentationsAvecFiltre(filtre, analyseInfosACharger, br);
        }

        /// <summary>
        /// Charger une liste de dégustations selon le filtre passé en argument
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer</param>
        /// <returns>BusinessResult contenant une liste de dégustation chargée avec le filtre</returns>
        public BusinessResult<List<Degustation>> ChargerDegustationsAvecFiltre(DegustationLookupFilter filtre)
        {
            return DegustationDAL.ChargerDegustationsAvecFiltre(filtre);
        }

        /// <summary>
        /// Charger une liste d'informations de dégustation selon le filtre passé en argument
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer</param>
        /// <param name="contenuListes">Renvoie le contenu liste associé</param>
        /// <returns>Une liste de dégustation chargée avec le filtre</returns>
        public BusinessResult<List<DegustationListe>> ChargerDegustationListesAvecFiltre(DegustationLookupFilter filtre, out List<ContenuListe> contenuListes)
        {
            contenuListes = new List<ContenuListe>();
            var br = DegustationDAL.ChargerDegustationListesAvecFiltre(filtre);

            if (br.IsNotSuccess)
            {
                return br;
            }

            if (br.Value.IsNotNullOrEmpty())
            {
                BusinessResult b;
                var inventaireService = new InventaireService();
                foreach (var degust in br.Value)
                {
                    // One contenu liste is loaded per dégustation, in the same order, and loading
                    // stops at the first error.
                    contenuListes.Add(inventaireService.ChargerContenuListe(degust.ContenuId, null, null, degust.Dt, Inventaire.ContenuListeInfosAChargerEnum.Metadonnees, Inventaire.ContenantListeInfosAChargerEnum.Groupe, out b));
                    br.Merge(b);
                    if (br.IsNotSuccess)
                    {
                        return br;
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Sauver une analyse c'est à dire si elle n'existe pas on la crée sinon on la met à jour.
        /// </summary>
        /// <param name="analyse">Analyse a sauver</param>
        /// <param name="stadesContenu">Liste des stades de contenu à sauver</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        public void SauverAnalyse(Analyse analyse, List<StadeContenu> stadesContenu, out Lanlavik.Data.BusinessResult br)
        {
            var interventionService = new InterventionService();
            // The sample-date check is skipped when the first groupe belongs to a lot vendange.
            // Only GroupesMesures[0] decides, so the list must not be empty.
            if (!analyse.GroupesMesures[0].LotVendangeId.HasValue)
            {
                br = ControlerDate(analyse);
            }
            else
            {
                br = new Lanlavik.Data.BusinessResult();
            }

            if (br.IsNotSuccess)
            {
                return;
            }

            // The RCA module flag is read before the session opens and then passed to the
            // stock-accounting degree update.
            var estConcerneParModuleRcaBr = ProtectionService.EstConcerneParModuleRCA();

            br.Merge(estConcerneParModuleRcaBr);

            if (br.IsNotSuccess)
            {
                return;
            }

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                // Update is tried first. A false return with no error means no row exists yet, so
                // the analyse is inserted instead.
                var success = AnalyseDAL.ModifierAnalyse(analyse, br);

                if (br.IsNotSuccess)
                {
                    return;
                }

                if (!success)
                {
                    AnalyseDAL.AjouterAnalyse(analyse, br);

                    if (br.IsNotSuccess)
                    {
                        return;
                    }
                }

                // The stock-accounting degrees are recomputed from the saved analyse inside the
                // same session. A failure there leaves the session incomplete.
                br.Merge(interventionService.MettreAJourDegreMvtComptaMatDetailDepuisAnalyse(analyse, estConcerneParModuleRcaBr.Value));

                if (br.IsNotSuccess)
                {
                    return;
                }

                if (stadesContenu.IsNotNullOrEmpty())
                {
                    var stadeContenuService = new StadeContenuService();
                    br.Merge(stadeContenuService.SauverStadesContenus(stadesContenu));

                    if (br.IsNotSuccess)
                    {
                        return;
                    }
                }

                session.Complete();
            }
        }

        /// <summary>
        /// Sauver plusieurs analyses, c'est à dire si elles n'existent pas on les crée sinon on les met à jour.
        /// </summary>
        /// <param name="analyses">Liste d'analyses à sauver</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        public void SauverAnalyses(List<Analyse> analyses, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                foreach (Analyse analyse in analyses)
                {
                    BusinessResult innerBr;
                    // Each analyse runs its own date check and session inside this outer session.
                    // No stade contenu is saved on this path.
                    this.SauverAnalyse(analyse, null, out innerBr);
                    br.Merge(innerBr);

                    if (br.IsNotSuccess)
                    {
                        return;
                    }
                }

                session.Complete();
            }
        }

        /// <summary>
        /// Sauver une fermentation c'est à dire si elle n'existe pas on la crée sinon on la met à jour.
        /// </summary>
        /// <param name="fermentation">La fermentation à sauver</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <param name="stadesContenu">Liste des stades de contenu à sauver</param>
        public void SauverFermentation(Fermentation fermentation, List<StadeContenu> stadesContenu, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                // Uniqueness is checked before writing, so a duplicate date, heure and contenu
                // aborts the whole save.
                var resultatControleUnicite = ControlerUniciteGroupeMesuresFermentation(fermentation.GroupesMesures);

                br.Merge(resultatControleUnicite);

                if (br.IsNotSuccess)
                {
                    return;
                }

                var success = AnalyseDAL.ModifierFermentation(fermentation, br);

                if (br.IsNotSuccess)
                {
                    return;
                }

                if (!success)
                {
                    AnalyseDAL.AjouterFermentation(fermentation, br);

                    if (br.IsNotSuccess)
                    {
                        return;
                    }
                }

                if (stadesContenu.IsNotNullOrEmpty())
                {
                    var stadeContenuService = new StadeContenuService();
                    br.Merge(stadeContenuService.SauverStadesContenus(stadesContenu));

                    if (br.IsNotSuccess)
                    {
                        return;
                    }
                }

                session.Complete();
            }
        }

        /// <summary>
        /// Sauver une dégustation c'est à dire si elle n'existe pas on la crée sinon on la met à jour. 
        /// </summary>
        /// <param name="degustation">Degustation a sauver</param>
        /// <param name="stadesContenu">Liste des stades de contenu à sauver</param>
        /// <returns>Résultat de l'action</returns>
        public BusinessResult SauverDegustation(Degustation degustation, List<StadeContenu> stadesContenu)
        {
            var br = new Lanlavik.Data.BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                var modifier = DegustationDAL.ModifierDegustation(degustation);

                br.Merge(modifier);

                if (br.IsNotSuccess)
                {
                    return br;
                }

                // False from the update means the dégustation does not exist yet, so it is added.
                // That result replaces br.
                if (!modifier.Value)
                {
                    br = DegustationDAL.AjouterDegustation(degustation);

                    if (br.IsNotSuccess)
                    {
                        return br;
                    }
                }

                br.Merge(SauverStadesContenu(stadesContenu));

                if (br.IsNotSuccess)
                {
                    return br;
                }

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Sauver tout ou une liste de stades de contenu
        /// </summary>
        /// <param name="stadesContenu">Liste des stades de contenu à sauver</param>
        /// <returns>Résultat de l'action</returns>
        private static BusinessResult SauverStadesContenu(List<StadeContenu> stadesContenu)
        {
            var br = new Lanlavik.Data.BusinessResult();

            // A null or empty list saves nothing and returns an empty result.
            if (stadesContenu.IsNotNullOrEmpty())
            {
                var stadeContenuService = new StadeContenuService();
                br = stadeContenuService.SauverStadesContenus(stadesContenu);
            }

            return br;
        }

        /// <summary>
        /// Supprimer la métaanalyse liée à un mouvement pour un contenu
        /// </summary>
        /// <param name="analyseId">Identifiant de l'analyse si pour un contenu</param>
        /// <param name="interventionId">Identifiant de l'intervention si pour un contenu</param>
        /// <returns>Retourne le résultat de l'action</returns>
        public BusinessResult SupprimerAnalyseSurIntervention(Guid analyseId, Guid interventionId)
        {
            var br = new BusinessResult();
            var interventionService = new InterventionService();
            var estConcerneParModuleRcaBr = ProtectionService.EstConcerneParModuleRCA();

            br.Merge(estConcerneParModuleRcaBr);

            if (br.IsNotSuccess)
            {
                return br;
            }

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                BusinessResult resultatDeSuppression;

                // On supprime l'analyse
                this.SupprimerAnalyseParId(analyseId, out resultatDeSuppression);
                br.Merge(resultatDeSuppression);

                if (br.IsSuccess)
                {
                    // On met à jour l'intervention
                    List<ContenuListe> contenus;
                    var intervention = interventionService.ChargerInterventionParId(interventionId, Interventions.InterventionInfosAChargerEnum.Metadonnees, out contenus, out resultatDeSuppression);
                    br.Merge(resultatDeSuppression);

                    if (br.IsSuccess && intervention != null)
                    {
                        br.Merge(InterventionService.MettreAJourDegreMvtComptaMatDetail(intervention, null, estConcerneParModuleRcaBr.Value));
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer une méta-analyse par son identificateur
        /// </summary>
        /// <param name="analyseId">Identificateur de l'analyse de la méta-analyse à supprimer</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        public void SupprimerAnalyseParId(Guid analyseId, out Lanlavik.Data.BusinessResult br)
        {
            var interventionService = new InterventionService();

            br = new Lanlavik.Data.BusinessResult();
            // The analyse is loaded before deletion because its measures are needed afterwards to
            // recompute the stock-accounting degrees.
            var analyse = AnalyseDAL.ChargerAnalyseParId(analyseId, AnalyseInfosAChargerEnum.Metadonnees | AnalyseInfosAChargerEnum.Mesures | AnalyseInfosAChargerEnum.ContenusListes | AnalyseInfosAChargerEnum.CritereMesureIds, br);

            if (br.IsSuccess && analyse != null)
            {
                var estConcerneParModuleRcaBr = ProtectionService.EstConcerneParModuleRCA();

                br.Merge(estConcerneParModuleRcaBr);

                if (br.IsNotSuccess)
                {
                    return;
                }

                // Deletion and degree update run in this order so that the update sees the analyse
                // as it was before removal.
                AnalyseDAL.SupprimerAnalyseParId(analyseId, br);
                br.Merge(interventionService.MettreAJourDegreMvtComptaMatDetailDepuisAnalyse(analyse, estConcerneParModuleRcaBr.Value));
            }
        }

        /// <summary>
        /// Supprimer une liste de méta-analyse par leurs identificateurs
        /// </summary>
        /// <param name="analysesIdsASupprimer">Liste d'Identificateurs des analyses des méta-analyses à supprimer</param>
        public BusinessResult SupprimerAnalysesParIds(List<Guid> analysesIdsASupprimer)
        {
            var br = new Lanlavik.Data.BusinessResult();
            var brPourBoucle = new Lanlavik.Data.BusinessResult();
            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                foreach (Guid analyseId in analysesIdsASupprimer)
                {
                    // After the first failure the remaining ids are skipped and the session is not
                    // completed.
                    if (br.IsSuccess)
                    {
                        AnalyseDAL.SupprimerAnalyseParId(analyseId, brPourBoucle);
                        br.Merge(brPourBoucle);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer les meta-analyse par leur identificateur de lot vendange
        /// </summary>
        /// <param name="lotVendangeId">Identificateur du lot vendange des méta-analyses à supprimer</param>
        /// <returns>Résultat de l'action</returns>
        public BusinessResult SupprimerAnalysesParLotVendangeId(Guid lotVendangeId)
        {
            var br = new Lanlavik.Data.BusinessResult();
            var brPourBoucle = new Lanlavik.Data.BusinessResult();

            var listeAnalyses = AnalyseDAL.DonnerAnalysesIdsParLotVendangeId(lotVendangeId);

            br.Merge(listeAnalyses);

            // No session is opened when the lot vendange has no analyses.
            if (br.IsSuccess && !listeAnalyses.Value.IsNullOrEmpty())
            {
                using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
                {
                    foreach (var idAnalyse in listeAnalyses.Value)
                    {
                        if (br.IsSuccess)
                        {
                            AnalyseDAL.SupprimerAnalyseParId(idAnalyse, brPourBoucle);
                            br.Merge(brPourBoucle);
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer une méta-analyse par l'identificateur du mvt de remplissage du contenu associé à la méta-analyse
        /// </summary>
        /// <param name="remplissageId">Identificateur du mvt de remplissage du contenu associé à la méta-analyse à supprimer</param>
        public static BusinessResult SupprimerAnalyseParRemplissageId(Guid remplissageId)
        {
            return AnalyseDAL.SupprimerAnalyseParMouvementId(remplissageId);
        }

        /// <summary>
        /// Supprimer une dégustation par l'identifiant donné
        /// </summary>
        /// <param name="degustationId">Identifiant de la dégustation à supprimer</param>
        /// <returns>Le résultat de l'action</returns>
        public BusinessResult SupprimerDegustationParId(Guid degustationId)
        {
            return DegustationDAL.SupprimerDegustationParId(degustationId);
        }

        /// <summary>
        /// Supprimer une fermentation par son identifiant.
        /// </summary>
        /// <param name="fermentationId">Identifiant de la fermentation à supprimer.</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        public void SupprimerFermentationParId(Guid fermentationId, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            AnalyseDAL.SupprimerFermentationParId(fermentationId, br);
        }

        /// <summary>
        /// Charger la liste des groupes de mesures de fermentation par contenu
        /// </summary>
        /// <param name="contenuId">L'identifiant du contenu</param>
        /// <param name="contenuListe">Contenu liste correspondant au contenu</param>
        /// <param name="stadeContenus">Stades de contenu correspondants aux dates des groupes de mesures</param>
        /// <returns>Les groupes de mesures de fermentation contenu liste et le stade à la date de mesure</returns>
        public BusinessResult<List<GroupeMesures>> ChargerGroupesMesuresFermentationsParContenuId(Guid contenuId, out ContenuListe contenuListe, out List<StadeContenu> stadeContenus)
        {
            contenuListe = null;
            stadeContenus = new List<StadeContenu>();

            var stadeContenuService = new StadeContenuService();

            BusinessResult<StadeContenu> brStadeContenu;

            // Several groupes can share the same date and time. The stade is loaded only once per
            // distinct Dt.
            var datesSeenStadeContenu = new HashSet<DateTime>();

            var br = AnalyseDAL.ChargerGroupesMesuresFermentationsParContenuId(contenuId);

            var brContenuListeToGroupes = new BusinessResult();

            // Comme plusieurs mesures peuvent avoir une date/heure identique, tant que le stade contenu n'a pas été chargé on continue
            foreach (var groupe in br.Value)
            {
                // The contenu liste is taken from the first groupe only, since all groupes here
                // belong to the same contenu.
                if (contenuListe == null)
                {
                    // One groupe gives one contenu liste. First() assumes the inventory service
                    // returns at least one.
                    contenuListe = ChargerContenusListesRelatifsADesGroupesMesures(new List<GroupeMesures> { groupe }, groupe.Dt, brContenuListeToGroupes).First();

                    br.Merge(brContenuListeToGroupes);

                    if (br.IsNotSuccess)
                    {
                        return br;
                    }
                }

                if (!datesSeenStadeContenu.Contains(groupe.Dt))
                {
                    brStadeContenu = stadeContenuService.ChargerStadeContenuADateParContenuId(groupe.Dt, groupe.ContenuId.Value);
                    br.Merge(brStadeContenu);

                    if (br.IsNotSuccess)
                    {
                        return br;
                    }

                    if (brStadeContenu.Value != null)
                    {
                        // The stade's Dt is overwritten with the groupe date so the caller can
                        // pair each stade with its groupes.
                        brStadeContenu.Value.Dt = groupe.Dt;

                        stadeContenus.Add(brStadeContenu.Value);
                    }

                    datesSeenStadeContenu.Add(groupe.Dt);
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer toutes les références à un contenu dans les analyses, fermentations et dégustations
        /// </summary>
        /// <param name="contenuId">L'identifiant du contenu</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        public void SupprimerTouteReferenceAuContenuParContenuId(Guid contenuId, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            AnalyseDAL.SupprimerTouteReferenceAuContenuParContenuId(contenuId, br);
        }

        #endregion

        #region Méthodes privés

        /// <summary>
        /// De mesures historiques avec des champs "A delta" retourne les denières dernières, avant leur date
        /// </summary>
        /// <param name="groupesMesures">Les mesures historiques à tester</param>
        /// <param name="criteresMesuresIds">Les critères de mesures des mesures historiques à tester</param>
        /// <param name="inclureContenusAscendantsSignificatifs">S'il faut inclure les contenus ascendants significatifs des contenus des mesure historiques à tester</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>Le regroupement de mesure calculée avec le drapeau "A delta" ou null si aucune mesure calculée suffisante pour la liste de contenu est trouvée</returns>
        public List<GroupeMesures> DonnerGroupesMesuresMesuresPrecedentesParGroupesMesuresCriteresMesuresIds(IEnumerable<GroupeMesures> groupesMesures, IEnumerable<Guid> criteresMesuresIds, bool inclureContenusAscendantsSignificatifs, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
            var resultat = new List<GroupeMesures>();

            foreach (var groupeMesure in groupesMesures)
            {
                var listeContenuIdsRepresentantMemeContenu = new List<Guid>();
                // A groupe tied to a GroupeContenantsId is filtered by that group id. The list of
                // contenu ids stays empty in that case.
                if (groupeMesure.GroupeContenantsId == null)
                {
                    listeContenuIdsRepresentantMemeContenu = DonnerListeContenuIdsRepresentantMemeContenu(groupeMesure.ContenuId.Value, inclureContenusAscendantsSignificatifs, br);

                    if (br.IsNotSuccess)
                    {
                        return resultat;
                    }
                }

                var filtre = new DonnerMesureFiltre()
                                     {
                                         Date = groupeMesure.Dt,
                                         Heure = groupeMesure.Heure,
                                         GroupeContenantsId = groupeMesure.GroupeContenantsId
                                     };

                filtre.CritereMesureIds.AddRange(criteresMesuresIds);
                filtre.ContenuIds.AddRange(listeContenuIdsRepresentantMemeContenu);
                // The filter keeps to the same kind of mesure as the groupe: analyse or
                // fermentation.
                filtre.MesureAnalyse = groupeMesure.AnalyseId != null;
                filtre.MesureFermentation = groupeMesure.FermentationId != null;
                
                // An groupe already stored would find itself as its own latest reading. In that
                // case the reading before it is fetched, while a new groupe takes the latest one
                // at its date and time.
                var estGroupeMesureId = AnalyseDAL.ExisterGroupeMesureParId(groupeMesure.Id, br);

                if (br.IsNotSuccess)
                {
                    return resultat;
                }
                
                IEnumerable<Mesure> enumerableMesures;

                if (estGroupeMesureId)
                {
                    enumerableMesures = AnalyseDAL.DonnerAvantDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(filtre, br);
                }
                else
                {
                    enumerableMesures = AnalyseDAL.DonnerDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(filtre, br);
                }

                if (br.IsNotSuccess)
                {
                    return resultat;
                }

                listeContenuIdsRepresentantMemeContenu.Clear();

                // Remplissage de la liste des groupe résultats
                if (!enumerableMesures.IsNullOrEmpty())
                {
                    // Only groupes that have an earlier reading are returned, carrying the source
                    // groupe's id, date and heure so the caller can pair them.
                    var groupeResultat = new GroupeMesures
                                             {
                                                 ContenuId = groupeMesure.ContenuId,
                                                 Dt = groupeMesure.Dt,
                                                 Heure = groupeMesure.Heure,
                                                 Id = groupeMesure.Id
                                             };

                    groupeResultat.ContenusDuGroupe.AddRange(groupeMesure.ContenusDuGroupe);

                    groupeResultat.Mesures.AddRange(enumerableMesures);

                    resultat.Add(groupeResultat);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charger toutes les listes de contenu relatifs à un groupe de mesures
        /// </summary>
        /// <param name="groupesMesures">Groupes de mesures pour lesquelles on veut charger contenus listes</param>
        /// <param name="dtMetaAnalyse">La date de la méta-analyse</param>
        /// <param name="br">BusinessResult contenant les éventuelles erreurs de la méthode</param>
        /// <returns>Les contenus listes</returns>
        internal List<ContenuListe> ChargerContenusListesRelatifsADesGroupesMesures(List<GroupeMesures> groupesMesures, DateTime dtMetaAnalyse, Lanlavik.Data.BusinessResult br)
        {
            var inventaireService = new InventaireService();
            Lanlavik.Data.BusinessResult b;
            var resultat = inventaireService.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(groupesMesures.Cast<IEntiteAvecContenuEtGroupe>(), dtMetaAnalyse, out b);
            br.Merge(b);
            return resultat;
        }

        /// <summary>
        /// De mesures historiques avec des champs "A delta" retourne les denières dernières, avant leur date
        /// </summary>
        /// <param name="groupesMesures">Les mesures historiques à tester</param>
        /// <param name="criteresMesuresIds">Les critères de mesures des mesures historiques à tester</param>
        /// <param name="inclureContenusAscendantsSignificatifs">S'il faut inclure les contenus ascendants significatifs des contenus des mesure historiques à tester</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>Le regroupement de mesure calculée avec le drapeau "A delta" ou null si aucune mesure calculée suffisante pour la liste de contenu est trouvée</returns>
        private List<GroupeMesures> DonnerGroupesMesuresMesuresADeltaPrecedentesParGroupesMesuresCriteresMesuresIds(IEnumerable<GroupeMesures> groupesMesures, IEnumerable<Guid> criteresMesuresIds, bool inclureContenusAscendantsSignificatifs, Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<GroupeMesures>();

            var critereMesureService = new CritereMesureService();
            BusinessResult resultCritereMesureDelta;
            // Only critères flagged "A delta" are kept. With none, the history search is skipped
            // and an empty list is returned.
            var listeCriteresMesuresIdsADelta = critereMesureService.DonnerCriteresAnalytiquesADelta(criteresMesuresIds, out resultCritereMesureDelta).Select(cm => cm.Id);
            br.Merge(resultCritereMesureDelta);

            if (br.IsNotSuccess)
            {
                return resultat;
            }

            if (!listeCriteresMesuresIdsADelta.IsNullOrEmpty())
            {
                BusinessResult b;
                resultat = DonnerGroupesMesuresMesuresPrecedentesParGroupesMesuresCriteresMesuresIds(groupesMesures, listeCriteresMesuresIdsADelta, inclureContenusAscendantsSignificatifs, out b);
                br.Merge(b);
            }

            return resultat;
        }

        /// <summary>
        /// Sauver une liste de groupe de mesures de fermentation : les ajoute si ils n'existent pas, les met a jour sinon
        /// </summary> 
        /// <param name="groupesMesuresAjoutes">Liste des groupes de mesures modifiés ou ajoutés à sauver</param>
        /// <param name="groupesMesuresModifies">Liste des groupes de mesures modifiés à sauver</param>
        /// <param name="idsGroupesMesuresSupprimes">Liste des ids de groupes de mesures à supprimer</param>
        /// <param name="stadesContenu">Liste des stades de contenu à sauver</param>
        /// <returns>Résultat de l'action</returns>
        public BusinessResult SauverGroupesMesuresFermentation(List<GroupeMesures> groupesMesuresAjoutes, List<GroupeMesures> groupesMesuresModifies, List<Guid> idsGroupesMesuresSupprimes, List<StadeContenu> stadesContenu)
        {
            var br = new Lanlavik.Data.BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                // Each loop stops at the first failed result. The session is completed only when
                // every step succeeded.
                foreach (var groupe in groupesMesuresModifies)
                {
                    if (br.IsSuccess)
                    {
                        var brCourant = new BusinessResult();

                        var fermentation = AnalyseDAL.ChargerFermentationParId(groupe.FermentationId.Value, AnalyseInfosAChargerEnum.Metadonnees, brCourant);
                        br.Merge(brCourant);

                        if (br.IsNotSuccess)
                        {
                            return br;
                        }

                        // A groupe whose date no longer matches its fermentation is not updated in
                        // place. It is queued for deletion and for re-adding, so it lands in a
                        // fermentation of the right date. This loop must run before the deletion
                        // and addition loops so that those loops see the queued entries.
                        if (fermentation.Dt != groupe.Dt)
                        {
                            // Si la date du groupe de mesure est modifié alors on le sauve comme si c'était un nouveau groupe de mesure
                            idsGroupesMesuresSupprimes.Add(groupe.Id);
                            groupesMesuresAjoutes.Add(groupe);
                        }
                        else
                        {
                            // Sinon on le supprime et le met à jour
                            AnalyseDAL.SupprimerGroupeMesuresParId(groupe.Id, brCourant);
                            br.Merge(brCourant);

                            if (br.IsSuccess)
                            {
                                AnalyseDAL.AjouterGroupeMesures(groupe, brCourant);
                            }

                            br.Merge(brCourant);
                        }
                    }
                    else
                    {
                        return br;
                    }
                }

                foreach (var id in idsGroupesMesuresSupprimes)
                {
                    if (br.IsSuccess)
                    {
                        var brCourant = new BusinessResult();

                        var nombreGroupeMesureMesureFermentation = AnalyseDAL.DonnerNombreGroupesMesuresFermentationParIdGroupeMesure(id);
                        br.Merge(nombreGroupeMesureMesureFermentation);

                        if (br.IsSuccess)
                        {
                            // When the groupe is the last one of its fermentation, the whole
                            // fermentation is deleted rather than left without measures.
                            if (nombreGroupeMesureMesureFermentation.Value <= 1)
                            {
                                var fermentationId = AnalyseDAL.DonnerFermentationIdParGroupeMesureId(id);
                                br.Merge(fermentationId);

                                if (br.IsSuccess)
                                {
                                    AnalyseDAL.SupprimerFermentationParId(fermentationId.Value, brCourant);
                                    br.Merge(brCourant);
                                }
                            }
                            else
                            {
                                AnalyseDAL.SupprimerGroupeMesuresParId(id, brCourant);
                                br.Merge(brCourant);
                            }
                        }
                    }
                    else
                    {
                        return br;
                    }
                }

                // Uniqueness on date, heure and contenu is checked only after deletions. A groupe
                // moved to a new date, whose old row was just removed, then does not collide with
                // itself.
                var resultatControleUnicite = ControlerUniciteGroupeMesuresFermentation(groupesMesuresAjoutes);

                br.Merge(resultatControleUnicite);

                if (br.IsNotSuccess)
                {
                    return br;
                }

                foreach (var groupe in groupesMesuresAjoutes)
                {
                    if (br.IsSuccess)
                    {
                        var brCourant = new BusinessResult();
                        AnalyseDAL.AjouterFermentationParGroupeMesures(groupe, brCourant);
                        br.Merge(brCourant);
                    }
                    else
                    {
                        return br;
                    }
                }

                // Unlike the other save methods, an empty non-null list is still passed to the
                // stade service here.
                if (stadesContenu != null)
                {
                    var stadeContenuService = new StadeContenuService();
                    br.Merge(stadeContenuService.SauverStadesContenus(stadesContenu));

                    if (br.IsNotSuccess)
                    {
                        return br;
                    }
                }

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Contrôler l'unicité des groupes de mesures de fermentation (par rapport au couple date, heure, contenu)
        /// </summary>
        /// <param name="groupesMesures">Liste des groupes de mesures à controler</param>
        /// <returns>Résultat de l'action de contrôle</returns>
        private static BusinessResult ControlerUniciteGroupeMesuresFermentation(List<GroupeMesures> groupesMesures)
        {
            // The result is built as BusinessResult<bool> but is used only for its errors.
            BusinessResult br = new BusinessResult<bool>();

            foreach (var groupe in groupesMesures)
            {
                // Groupes with no ContenuId are not checked for uniqueness.
                if (groupe.ContenuId.HasValue)
                {
                    var r = AnalyseDAL.ExisteGroupeMesureFermentationParContenuIdDateEtHeure(groupe);

                    br.Merge(r);

                    if (br.IsNotSuccess)
                    {
                        return br;
                    }

                    if (r.Value)
                    {
                        var inventaireService = new InventaireService();

                        BusinessResult resultatContenuListe;

                        var contenuListe = inventaireService.ChargerContenuListe(groupe.ContenuId, groupe.GroupeContenantsId, groupe.ContenusDuGroupe, groupe.Dt, ContenuListeInfosAChargerEnum.Metadonnees, ContenantListeInfosAChargerEnum.Groupe, out resultatContenuListe);

                        br.Merge(resultatContenuListe);

                        if (br.IsNotSuccess)
                        {
                            return br;
                        }

                        // The error message includes the hour only when the groupe has one.
                        if (groupe.Heure != null)
                        {
                            br.AddError(BusinessErrorKindsCuverie.GroupeMesures.GroupeDoitEtreUniqueParDateEtHeure, BusinessErrorResCuverie.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeure, new object[] { contenuListe.ContenantListe.Code, groupe.Dt.ToShortDateString(), groupe.Heure.Value.TimeOfDay });
                        }
                        else
                        {
                            br.AddError(BusinessErrorKindsCuverie.GroupeMesures.GroupeDoitEtreUniqueParDateEtHeureNulle, BusinessErrorResCuverie.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeureNulle, new object[] { contenuListe.ContenantListe.Code, groupe.Dt.ToShortDateString() });
                        }

                        // Stops at the first duplicate, so only one conflict is reported.
                        return br;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Donner la liste des RegroupementMesureHistorique correspondant aux dernières mesures pour les listes de Contenu id données 
        /// </summary>
        /// <param name="contenuIds">Les ids des contenus dont on cherche les mesures historiques</param>
        /// <param name="filtre">Filtre des RegroupementMesureHistorique</param>
        /// <param name="inclureContenusAscendantsSignificatifs">S'il faut inclure les contenus ascendants significatifs des contenus listes</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>La liste des RegroupementMesureHistorique correspondant aux dernières mesures pour les listes de Contenu id données</returns>
        public List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(IEnumerable<Guid> contenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<RegroupementMesureHistoriques>();
            br = new Lanlavik.Data.BusinessResult();
            RegroupementMesureHistoriques groupeResultat;
            List<Guid> listeContenuIdsRepresentantMemeContenu;
            // The delta flag is only computed when a filter asks for it. Later steps then need
            // filtre.DtFin to have a value.
            var calculerDelta = filtre != null && filtre.CalculerDeltaDepasse;
            Dictionary<Guid, Mesure> dicoCriterePourMesure = null;
            Mesure mesureAnterieure;
            Dictionary<Guid, Lanlavik.GC.Cuverie.Parametres.CritereMesure> dicoCriteresDeltas = null;

            if (calculerDelta)
            {
                var critereMesureService = new CritereMesureService();
                BusinessResult crtereMesureBr;
                dicoCriteresDeltas = critereMesureService.DonnerCriteresAnalytiquesADelta(filtre.CritereMesureIds, out crtereMesureBr).ToDictionary(cm => cm.Id);
                br.Merge(crtereMesureBr);

                if (br.IsNotSuccess)
                {
                    return resultat;
                }
            }

            foreach (var contenuId in contenuIds)
            {
                // When a percentage is given in the filter, it is passed as is. Otherwise the
                // general setting is used.
                if (filtre != null && filtre.PourcentageSignificatif.HasValue)
                {
                    listeContenuIdsRepresentantMemeContenu = DonnerListeContenuIdsRepresentantMemeContenu(contenuId, inclureContenusAscendantsSignificatifs, filtre.PourcentageSignificatif.Value, br);
                }
                else
                {
                    listeContenuIdsRepresentantMemeContenu = DonnerListeContenuIdsRepresentantMemeContenu(contenuId, inclureContenusAscendantsSignificatifs, br);
                }

                if (br.IsNotSuccess)
                {
                    return resultat;
                }

                groupeResultat = AnalyseDAL.DonnerRegroupementMesureHistoriquesDernieresMesuresParContenuIdsEtFiltre(listeContenuIdsRepresentantMemeContenu, contenuId, filtre, br);

                // Remplissage de la liste des groupe résultats
                if (groupeResultat.MesureHistoriques.Count > 0)
                {
                    // Traitement du drapeau deltaDepasse
                    if (!groupeResultat.MesureHistoriques.IsNullOrEmpty() &&
                        calculerDelta &&
                        !dicoCriteresDeltas.IsNullOrEmpty())
                    {
                        var dernieresMesures = new DonnerMesureFiltre();
                        // The reading before the end of the filter period serves as the reference
                        // for the delta.
                        dernieresMesures.Date = filtre.DtFin.Value;
                        dernieresMesures.Heure = null;
                        dernieresMesures.MesureAnalyse = filtre.MesuresAnalyse;
                        dernieresMesures.MesureFermentation = filtre.MesuresFermentation;
                        dernieresMesures.CritereMesureIds.AddRange(dicoCriteresDeltas.Values.Select(cm => cm.Id));
                        dernieresMesures.ContenuIds.AddRange(listeContenuIdsRepresentantMemeContenu);

                        // ToDictionary assumes at most one earlier mesure per critère. A duplicate
                        // CritereMesureId would throw.
                        dicoCriterePourMesure = AnalyseDAL.DonnerAvantDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(dernieresMesures, br).ToDictionary(me => me.CritereMesureId);

                        if (br.IsNotSuccess)
                        {
                            return resultat;
                        }

                        foreach (var mesureHistorique in groupeResultat.MesureHistoriques)
                        {
                            // Mesures without a numeric value, or without an earlier reading, keep
                            // their DeltaDepasse unchanged.
                            if (mesureHistorique.ValeurNumerique.HasValue && dicoCriterePourMesure.TryGetValue(mesureHistorique.CritereMesureId, out mesureAnterieure))
                            {
                                if (mesureAnterieure.ValeurNumerique.HasValue)
                                {
                                    // Flagged when the absolute change from the earlier reading
                                    // exceeds the critère delta, for example 4.0 to 4.8 with delta
                                    // 0.5.
                                    mesureHistorique.DeltaDepasse = Math.Abs(mesureAnterieure.ValeurNumerique.Value - mesureHistorique.ValeurNumerique.Value) > dicoCriteresDeltas[mesureHistorique.CritereMesureId].Delta.Value;
                                }
                            }
                        }
                    }

                    resultat.Add(groupeResultat);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Générer des RegroupementMesureHistorique de contenu parent homogène à un contenu avec des mesures calculées
        /// </summary>
        /// <param name="contenuIds">Les ids de contenus des mesures historiques qui demandent des calculs</param>
        /// <param name="dtDeCalcul">La date de calcul</param>
        /// <param name="pourcentageMinimum">Le pourcentage significatif</param>
        /// <param name="listeCriteresMesuresIds">La liste des critères de mesure</param>
        /// <param name="mesuresAnalyse">True s'il faut sélectionner les mesures calculables d'analyse</param>
        /// <param name="mesuresDegustation">True s'il faut sélectionner les mesures calculables de dégustations</param>
        /// <param name="mesuresFermentation">True s'il faut sélectionner les mesures calculables de fermentations</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>Une liste de RegroupementMesureHistorique de contenu parent homogène à un contenu avec des mesures calculées ou null s'il n'y en a aucun</returns>
        public List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesMesuresCalculeesParContenuIds(IEnumerable<Guid> contenuIds, DateTime dtDeCalcul, double pourcentageMinimum, IEnumerable<Guid> listeCriteresMesuresIds, bool mesuresAnalyse, bool mesuresDegustation, bool mesuresFermentation, out Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<RegroupementMesureHistoriques>();
            br = new Lanlavik.Data.BusinessResult();

            RegroupementMesureHistoriques groupeResultat;
            VisiteurMesureHistoriquesCalculees visitor;
            BusinessResult<Traça> brTraça;

            var traceabiliteService = new TraçabiliteService();
            var critereMesureService = new CritereMesureService();

            BusinessResult b;
            var critereMesureLookupFilter = new CritereMesureLookupFilter();

            // Analyse and fermentation both use analytique critères. Dégustation adds the
            // dégustatoire type by combining the flags.
            if (mesuresAnalyse || mesuresFermentation)
            {
                critereMesureLookupFilter.TypeMesureId = TypeMesureEnum.Analytique;
            }

            if (mesuresDegustation)
            {
                if (critereMesureLookupFilter.TypeMesureId.HasValue)
                {
                    critereMesureLookupFilter.TypeMesureId |= TypeMesureEnum.Degustatoire;
                }
                else
                {
                    critereMesureLookupFilter.TypeMesureId = TypeMesureEnum.Degustatoire;
                }
            }

            var criteresMesures = critereMesureService.ChargerCriteresMesuresAvecFiltre(critereMesureLookupFilter, out b);
            br.Merge(b);

            if (br.IsNotSuccess)
            {
                return resultat;
            }

            // Only critères marked calculable are kept. A caller list further narrows them, while
            // an empty caller list keeps them all.
            var listeCriteresCalculables = criteresMesures.Where(cm => cm.EstCalculable.HasValue && cm.EstCalculable.Value).Select(cm => cm.Id);
            IEnumerable<Guid> listeCriteresFinale;

            if (listeCriteresMesuresIds.IsNullOrEmpty())
            {
                listeCriteresFinale = listeCriteresCalculables;
            }
            else
            {
                listeCriteresFinale = listeCriteresCalculables.Intersect(listeCriteresMesuresIds);
            }

            if (!listeCriteresFinale.IsNullOrEmpty())
            {
                foreach (var contenuId in contenuIds)
                {
                    brTraça = traceabiliteService.ChargerAscendanceComplete(contenuId);
                    br.Merge(brTraça);

                    if (br.IsNotSuccess)
                    {
                        return resultat;
                    }

                    // First() requires the ascendance to contain the requested contenu itself.
                    var contenuADete = brTraça.Value.Contenus.First(cl => cl.Id.IsEqual(contenuId));

                    // Contenus with no current quantity are skipped and get no calculated
                    // measures.
                    if (contenuADete.CalculerQuantiteCourante() > 0)
                    {
                        var arbre = TraçabiliteRules.ConstruireArbre(contenuADete, brTraça.Value.Contenus, brTraça.Value.Arcs);

                        visitor = new VisiteurMesureHistoriquesCalculees(dtDeCalcul, pourcentageMinimum, listeCriteresFinale, mesuresAnalyse, mesuresDegustation, mesuresFermentation, this);

                        // The tree is walked downward from the contenu, and the visitor collects
                        // values computed from its parents.
                        TraçabiliteRules.ParcourirArbreEnProfondeur(visitor, arbre, SensParcours.Descendant);

                        br.Merge(visitor.Br);

                        if (br.IsNotSuccess)
                        {
                            return resultat;
                        }

                        // Remplissage de la liste des groupe résultats
                        if (visitor.MesureHistoriquesCalculeesPourContenuRacine.Count > 0)
                        {
                            groupeResultat = new RegroupementMesureHistoriques();
                            groupeResultat.ContenuId = contenuId;
                            groupeResultat.MesureHistoriques.AddRange(visitor.MesureHistoriquesCalculeesPourContenuRacine);
                            resultat.Add(groupeResultat);
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Donner la liste des RegroupementMesureHistorique pour une liste de content Id et un filtre
        /// </summary>
        /// <param name="listeContenuIds">Les ids des contenus dont on cherche les mesures historiques</param>
        /// <param name="filtre">Filtre des RegroupementMesureHistorique</param>
        /// <param name="inclureContenusAscendantsSignificatifs">S'il faut inclure les contenus ascendants significatifs des contenus listes</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>La liste des RegroupementMesureHistorique pour une liste de content Id et un filtre</returns>
        public List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(IEnumerable<Guid> listeContenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out  Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<RegroupementMesureHistoriques>();
            br = new Lanlavik.Data.BusinessResult();

            var dicoCorrespondanceContenuMvtTransfo = new Dictionary<Guid, List<Guid>>();
            var arcService = new ArcService();
            var listeContenusFinale = new List<Guid>();

            if (inclureContenusAscendantsSignificatifs)
            {
                foreach (var contenuId in listeContenuIds)
                {
                    var listeContenuIdsRepresentantMemeContenu = DonnerListeContenuIdsRepresentantMemeContenu(contenuId, inclureContenusAscendantsSignificatifs, br);

                    if (br.IsNotSuccess)
                    {
                        return resultat;
                    }

                    // More than one id means significant ascendants exist and are queried
                    // together, with results reassigned to the original contenu. A lone id joins
                    // the single batch query below.
                    if (listeContenuIdsRepresentantMemeContenu.Count > 1)
                    {
                        var groupeResultat = AnalyseDAL.DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(listeContenuIdsRepresentantMemeContenu, filtre, br);

                        if (br.IsNotSuccess)
                        {
                            return resultat;
                        }

                        foreach (var regroupe in groupeResultat)
                        {
                            regroupe.ContenuId = contenuId;
                            resultat.Add(regroupe);
                        }

                        if (filtre != null && filtre.CalculerDeltaDepasse)
                        {
                            br = CalculDeltaDepassePourRegroupementsMesuresHistorique(resultat, filtre, inclureContenusAscendantsSignificatifs);

                            if (br.IsNotSuccess)
                            {
                                return resultat;
                            }
                        }
                    }
                    else
                    {
                        listeContenusFinale.AddRange(listeContenuIdsRepresentantMemeContenu);
                    }
                }
            }
            else
            {
                listeContenusFinale.AddRange(listeContenuIds);

                // Gestion des arcs de mouvement de transfo
                foreach (var contenuId in listeContenuIds)
                {
                    var innerBr = arcService.ChargerContenuIdPereDeTypeMvtPourContenuId(contenuId);
                    br.Merge(innerBr);

                    if (br.IsNotSuccess)
                    {
                        return resultat;
                    }

                    // A transformation parent found through a movement arc is queried too. Its
                    // results are later copied to each contenu that came from it.
                    if (innerBr.Value.IsNotEmpty())
                    {
                        listeContenusFinale.Add(innerBr.Value);

                        List<Guid> listeContenusTransfo;
                        // On associe à chaque contenu d'où on ajoute un parent pour le contenu le contenu initial
                        // Facilite la duplication des mesures historiques pour le contenu mouvementé
                        if (dicoCorrespondanceContenuMvtTransfo.TryGetValue(innerBr.Value, out listeContenusTransfo))
                        {
                            listeContenusTransfo.Add(contenuId);
                        }
                        else
                        {
                            listeContenusTransfo = new List<Guid>();
                            listeContenusTransfo.Add(contenuId);
                            dicoCorrespondanceContenuMvtTransfo.Add(innerBr.Value, listeContenusTransfo);
                        }
                    }
                }
            }

            if (listeContenusFinale.Count > 0)
            {
                resultat.AddRange(AnalyseDAL.DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(listeContenusFinale, filtre, br));

                if (br.IsNotSuccess)
                {
                    return resultat;
                }

                if (filtre != null && filtre.CalculerDeltaDepasse)
                {
                    br = CalculDeltaDepassePourRegroupementsMesuresHistorique(resultat, filtre, inclureContenusAscendantsSignificatifs);

                    if (br.IsNotSuccess)
                    {
                        return resultat;
                    }
                }
            }

            // Copying runs after the delta calculation, so the copies keep the flags already
            // computed on the parent's measures.
            br.Merge(DupliquerRegroupementMesureHistoriquesPourContenuMvt(resultat, dicoCorrespondanceContenuMvtTransfo));

            // Nettoyage des résultats
            resultat.RemoveAll(gr => gr.MesureHistoriques.Count == 0);

            return resultat;
        }

        /// <summary>
        /// Duplique les regroupements mesures historiques pour les contenus intermédiaires pour pouvoir comparer les mesures des mouvements à la date
        /// </summary>
        /// <param name="listeRegroupementsMesuresHistorique">La liste des RegroupementMesureHistorique</param>
        /// <param name="dicoCorrespondanceContenuMvt">Le dictionnaire faisant le lien entre les contenus où l'on a cherché d'origine les RegroupementMesureHistorique de mesures et le contenus intermédiaires pour les mesures de mouvement</param>
        private static BusinessResult DupliquerRegroupementMesureHistoriquesPourContenuMvt(List<RegroupementMesureHistoriques> listeRegroupementsMesuresHistorique, Dictionary<Guid, List<Guid>> dicoCorrespondanceContenuMvt)
        {
            var br = new Lanlavik.Data.BusinessResult();
            var contenuService = new ContenuService();
            RegroupementMesureHistoriques regroupementClone;

            // Iterates backwards because clones are appended to the end and the current item is
            // removed at i. Appended clones sit above i and are never revisited, and the removal
            // does not shift indices still to be visited.
            for (var i = listeRegroupementsMesuresHistorique.Count - 1; i >= 0; i--)
            {
                BusinessResult innerBr;
                var contenuCourant = contenuService.ChargerContenu(listeRegroupementsMesuresHistorique[i].ContenuId.Value, listeRegroupementsMesuresHistorique[i].Dt.Value, out innerBr);

                br.Merge(innerBr);

                if (br.IsSuccess && contenuCourant != null)
                {
                    if ((contenuCourant.TypeContenu == Traçabilite.TypeContenuEnum.LotVendange || contenuCourant.TypeContenu == Traçabilite.TypeContenuEnum.Stockage) &&
                        dicoCorrespondanceContenuMvt.ContainsKey(contenuCourant.Id))
                    {
                        // Content of type LotVendange or Stockage is looked up in the dictionary
                        // by its id. Only contenus found as a key, added by the transformation-arc
                        // step, are copied.
                        foreach (var contenuApresMvt in dicoCorrespondanceContenuMvt[contenuCourant.Id].ToList())
                        {
                            // Each contenu that came out of the movement gets its own deep copy
                            // with both ContenuId and ContenuIdMesure repointed. The copy can then
                            // be compared at the movement date without sharing state with the
                            // source.
                            regroupementClone = listeRegroupementsMesuresHistorique[i].DeepCopy();
                            regroupementClone.ContenuId = contenuApresMvt;
                            regroupementClone.ContenuIdMesure = contenuApresMvt;

                            listeRegroupementsMesuresHistorique.Add(regroupementClone);
                        }

                        // On supprime le regroupement mesures destiné au contenu de sortie
                        listeRegroupementsMesuresHistorique.Remove(listeRegroupementsMesuresHistorique[i]);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Calcule le delta dépasse pour une liste de RegroupementMesureHistorique donnée en paramètre
        /// </summary>
        /// <param name="regroupementsMesuresHistoriques">La liste des RegroupementMesureHistorique</param>
        /// <param name="filtre">Le filtre retour</param>
        /// <param name="inclureContenusAscendantsSignificatifs">Indique s'il faut traiter les mesures des contenus ascendants significatifs</param>
        private static BusinessResult CalculDeltaDepassePourRegroupementsMesuresHistorique(List<RegroupementMesureHistoriques> regroupementsMesuresHistoriques, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs)
        {
            var critereMesureService = new CritereMesureService();
            BusinessResult crtereMesureBr;
            var dicoCriteresDeltas = critereMesureService.DonnerCriteresAnalytiquesADelta(filtre.CritereMesureIds, out crtereMesureBr).ToDictionary(cm => cm.Id);

            if (crtereMesureBr.IsNotSuccess || dicoCriteresDeltas.IsNullOrEmpty())
            {
                return crtereMesureBr;
            }

            var groupeParContenuPuisMesure = new Dictionary<Guid, Dictionary<Guid, List<MesureHistorique>>>();

            foreach (var regroupement in regroupementsMesuresHistoriques)
            {
                if (!groupeParContenuPuisMesure.ContainsKey(regroupement.ContenuId.Value))
                {
                    groupeParContenuPuisMesure.Add(regroupement.ContenuId.Value, new Dictionary<Guid, List<MesureHistorique>>());
                }

                foreach (var mesure in regroupement.MesureHistoriques)
                {
                    if (mesure.ValeurNumerique.HasValue && dicoCriteresDeltas.ContainsKey(mesure.CritereMesureId))
                    {
                        if (!groupeParContenuPuisMesure[regroupement.ContenuId.Value].ContainsKey(mesure.CritereMesureId))
                        {
                            groupeParContenuPuisMesure[regroupement.ContenuId.Value].Add(mesure.CritereMesureId, new List<MesureHistorique>());
                        }

                        groupeParContenuPuisMesure[regroupement.ContenuId.Value][mesure.CritereMesureId].Add(mesure);
                    }
                }
            }

            foreach (var cleVal in groupeParContenuPuisMesure)
            {
                var dernieresMesures = new DonnerMesureFiltre();
                // Both start at DateTime.MaxValue so the first mesure of any critère is always
                // earlier and replaces them. The later Heure.Value access relies on Heure never
                // being null here.
                dernieresMesures.Date = DateTime.MaxValue;
                dernieresMesures.Heure = DateTime.MaxValue;
                dernieresMesures.MesureAnalyse = filtre.MesuresAnalyse;
                dernieresMesures.MesureFermentation = filtre.MesuresFermentation;

                var listeContenuIdsRepresentantMemeContenu = DonnerListeContenuIdsRepresentantMemeContenu(cleVal.Key, true, crtereMesureBr);

                if (crtereMesureBr.IsNotSuccess)
                {
                    return crtereMesureBr;
                }

                dernieresMesures.ContenuIds.AddRange(listeContenuIdsRepresentantMemeContenu);

                if (!cleVal.Value.IsNullOrEmpty())
                {
                    // Dans cette boucle on trie chaque ensemble des mesures représentant le même critere/contenu selon la date
                    // Si la date est supérieure à 1, on aura donc la mesure antérieure puis la mesure courante et ainsi de suite
                    // On compare ensuite les valeurs des mesures entre elles en fonction du mode de calcul
                    foreach (var mesureSurUncritere in cleVal.Value.Values)
                    {
                        var sorter = new ComparerMesureHistoriqueParDateEtHeure();
                        // The list must be sorted by date and time before the pairwise comparison.
                        // Otherwise "previous" would mean insertion order.
                        mesureSurUncritere.Sort(sorter);

                        // Walks from the newest mesure down to index 1 and compares each with the
                        // one just before it. Index 0 has no predecessor in the list, so its flag
                        // is set further down from the parents' earlier reading. That step happens
                        // only when ascendants are not included.
                        for (var indiceMesure = mesureSurUncritere.Count - 1; indiceMesure > 0; indiceMesure--)
                        {
                            // Example: previous 12.5, current 13.1, critère delta 0.5. The gap is
                            // 0.6 and 0.6 > 0.5, so DeltaDepasse is true. A gap exactly equal to
                            // the delta stays false.
                            mesureSurUncritere[indiceMesure].DeltaDepasse = Math.Abs(mesureSurUncritere[indiceMesure - 1].ValeurNumerique.Value - mesureSurUncritere[indiceMesure].ValeurNumerique.Value) > dicoCriteresDeltas[mesureSurUncritere[indiceMesure].CritereMesureId].Delta.Value;
                        }

                        if (!inclureContenusAscendantsSignificatifs)
                        {
                            // Récupération des dernières mesures antérieures sur les contenus ascendants
                            // Si la date de la mesure ascendante plus ancienne est avant la date de 
                            // la dernière mesure du filtre alors on fais une recherche à cette date
                            if (mesureSurUncritere.First().Dt.Value.Date < dernieresMesures.Date.Date)
                            {
                                dernieresMesures.Date = mesureSurUncritere.First().Dt.Value;
                                dernieresMesures.Heure = mesureSurUncritere.First().Heure ?? DateTime.MinValue;
                            }
                            else if (mesureSurUncritere.First().Dt.Value.Date.Equals(dernieresMesures.Date.Date) &&
                                (mesureSurUncritere.First().Heure ?? DateTime.MinValue).TimeOfDay < dernieresMesures.Heure.Value.TimeOfDay)
                            {
                                dernieresMesures.Heure = mesureSurUncritere.First().Heure ?? DateTime.MinValue;
                            }

                            dernieresMesures.CritereMesureIds.Add(mesureSurUncritere.First().CritereMesureId);
                        }
                    }

                    if (!inclureContenusAscendantsSignificatifs)
                    {
                        // On décrémente d'une seconde pour avoir la mesure "d'avant" comparée au Delta
                        dernieresMesures.Date = dernieresMesures.Date.Date.Add(dernieresMesures.Heure.Value.TimeOfDay).AddSeconds(-1).Date;
                        // Same one-second step as the line above, keeping only the time of day.
                        // This way Date and Heure always describe the same instant.
                        dernieresMesures.Heure = HeureHelper.ConvertirHeureEnDateTime(dernieresMesures.Date.Date.Add(dernieresMesures.Heure.Value.TimeOfDay).AddSeconds(-1).TimeOfDay);
                        var mesureAnterieure = AnalyseDAL.DonnerDenieresMesuresADateEtHeurePourListeContenuIdEtListeCritereId(dernieresMesures, crtereMesureBr).ToDictionary(me => me.CritereMesureId);

                        if (crtereMesureBr.IsNotSuccess)
                        {
                            return crtereMesureBr;
                        }

                        // Comparons les dernières valeurs des parents avec le déeasse pour ajouter le deltaDepasse
                        foreach (var mesureAnterieurPeresMemeContenu in mesureAnterieure)
                        {
                            // After the sort, First() is the earliest mesure for that critère. It
                            // is the one compared with the parents' last reading before it.
                            var mesureCouranteParentsMemeContenu = cleVal.Value[mesureAnterieurPeresMemeContenu.Key].First();
                            mesureCouranteParentsMemeContenu.DeltaDepasse = Math.Abs(mesureAnterieurPeresMemeContenu.Value.ValeurNumerique.Value - mesureCouranteParentsMemeContenu.ValeurNumerique.Value) > dicoCriteresDeltas[mesureAnterieurPeresMemeContenu.Key].Delta.Value;
                        }
                    }
                }
            }

            return crtereMesureBr;
        }

        /// <summary>
        /// Donner la liste des ids de contenus qui sont identiques au contenu id passé en paramètre donnant ainsi mesures pour bien comparer les mesures historiques
        /// </summary>
        /// <param name="contenuId">L'id du contenu origine</param>
        /// <param name="inclureContenusAscendantsHomogenes">S'il faut chercher les contenus ascendants significatifs représentant le même contenu</param>
        /// <param name="pourcentageSignificatif">Le pourcentage minimum pour considérer le contenu comme significatif</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>La liste des ids de contenus qui sont identiques au contenu id passé en paramètre, la liste contient obligatoirement le contenu origine</returns>
        private static List<Guid> DonnerListeContenuIdsRepresentantMemeContenu(Guid contenuId, bool inclureContenusAscendantsHomogenes, decimal pourcentageSignificatif, Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<Guid>();
            BusinessResult b;
            var tracaService = new TraçabiliteService();

            if (inclureContenusAscendantsHomogenes)
            {
                resultat = tracaService.DonnerContenusAscendantsHomogene(contenuId, pourcentageSignificatif, true, out b).Select(cont => cont.Id).ToList();
                br.Merge(b);
            }
            else
            {
                // Without ascendants the list holds only the contenu itself, so it is never empty
                // on success.
                resultat.Add(contenuId);
            }

            return resultat;
        }

        /// <summary>
        /// Donner la liste des ids de contenus qui sont identiques au contenu id passé en paramètre donnant ainsi mesures pour bien comparer les mesures historiques
        /// </summary>
        /// <param name="contenuId">L'id du contenu origine</param>
        /// <param name="inclureContenusAscendantsHomogenes">S'il faut chercher les contenus ascendants significatifs représentant le même contenu</param>
        /// <param name="br">Le business result de sortie</param>
        /// <returns>La liste des ids de contenus qui sont identiques au contenu id passé en paramètre, la liste contient obligatoirement le contenu origine</returns>
        private static List<Guid> DonnerListeContenuIdsRepresentantMemeContenu(Guid contenuId, bool inclureContenusAscendantsHomogenes, Lanlavik.Data.BusinessResult br)
        {
            var resultat = new List<Guid>();
            BusinessResult b;
            var tracaService = new TraçabiliteService();

            if (inclureContenusAscendantsHomogenes)
            {   
                var paramGeneralService = new ParamGeneralService();
                BusinessResult resultatParamGeneral;
                var paramGeneral = paramGeneralService.ChargerParamGeneral(out resultatParamGeneral);

                br.Merge(resultatParamGeneral);

                if (br.IsNotSuccess)
                {
                    return resultat;
                }

                var pourcentageSignificatif = paramGeneral.PourcentageSignificatif;

                // The general setting is a percentage and is divided by 100, for example 30
                // becomes 0.3. The other overload passes its value unchanged.
                resultat = tracaService.DonnerContenusAscendantsHomogene(contenuId, pourcentageSignificatif / 100, true, out b).Select(cont => cont.Id).ToList();
                br.Merge(b);
            }
            else
            {
                resultat.Add(contenuId);
            }

            return resultat;
        }

        /// <summary>
        /// Contrôler la date de l'analyse pour la date de la méta-analyse
        /// </summary>
        /// <param name="analyse">L'analyse à controler</param>
        /// <returns>Résultat du controle</returns>
        private static BusinessResult ControlerDate(Analyse analyse)
        {
            var br = new Lanlavik.Data.BusinessResult();

            var traceabiliteService = new TraçabiliteService();
            var listeContenuIds = new List<Guid>();
            for (int i = 0; i <= analyse.GroupesMesures.Count - 1; i++)
            {
                // A groupe with no ContenusDuGroupe uses its own ContenuId, which must then have a
                // value. Otherwise every contenu of the group is checked.
                if (analyse.GroupesMesures[i].ContenusDuGroupe.Count == 0)
                {
                    listeContenuIds.Add(analyse.GroupesMesures[i].ContenuId.Value);
                }
                else
                {
                    for (int j = 0; j <= analyse.GroupesMesures[i].ContenusDuGroupe.Count - 1; j++)
                    {
                        listeContenuIds.Add(analyse.GroupesMesures[i].ContenusDuGroupe[j]);
                    }
                }
            }

            var dateVidagePlusAncien = traceabiliteService.DonnerDateVidagePlusAncienne(listeContenuIds);
            br.Merge(dateVidagePlusAncien);

            if (br.IsNotSuccess)
            {
                return br;
            }

            var dtVidage = dateVidagePlusAncien.Value;

            var resultatDommentairePlusRecent = traceabiliteService.DonnerDateCreationPlusRecente(listeContenuIds);
            br.Merge(resultatDommentairePlusRecent);

            if (br.IsNotSuccess)
            {
                return br;
            }

            var dtRemplissage = resultatDommentairePlusRecent.Value;

            // The sample date must lie between the most recent creation of the contenus and their
            // earliest emptying. Example: filled on day 3 and emptied on day 10, a sample on day
            // 11 fails the first test and one on day 2 fails the second.
            if (dtVidage < analyse.DtEchantillon)
            {
                br.AddError<Analyse>(() => analyse, BusinessErrorKindsCuverie.Analyses.DtAnalysePosterieurDtVidageContenu, "Cuverie.Analyses.SaisieMetaAnalyseUI.DtAnalysePosterieurDtVidage", dtVidage.Date.ToShortDateString());
            }
            else if (dtRemplissage > analyse.DtEchantillon)
            {
                br.AddError<Analyse>(() => analyse, BusinessErrorKindsCuverie.Analyses.DtAnalyseAnterieurDtRemplissageContenu, "Cuverie.Analyses.SaisieMetaAnalyseUI.DtAnalyseAnterieurDtRemplissage", dtRemplissage.Date.ToShortDateString());
                return br;
            }

            return br;
        }

        /// <summary>
        /// Charger une analyse par mvt id.
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        /// <returns>L'analyse</returns>
        public BusinessResult<Analyse> ChargerAnalyseParMvtId(Guid mvtId)
        {
            var br = new Lanlavik.Data.BusinessResult<Analyse>();

            using (var session = new GCDataAccessSession(br, typeof(AnalyseService)))
            {
                // On cherche le idAnalyse
                var resultatAnalyseId = DonnerAnalyseIdParMvtId(mvtId);

                br.Merge(resultatAnalyseId);

                if (br.IsNotSuccess)
                {
                    return br;
                }

                var estConcerneParModuleRcaBr = ProtectionService.EstConcerneParModuleRCA();
                br.Merge(estConcerneParModuleRcaBr);

                if (br.IsNotSuccess)
                {
                    return br;
                }

                // On cherche l'analyse à l'aide de son id
                List<ContenuListe> contenusListes;
                List<Guid> critereMesureIds;
                List<GroupeMesures> groupesMesuresMesuresADeltaPrecedentes;
                BusinessResult resultatAnalyse;
                // Only metadata and measures are loaded. The other out values stay empty.
                var analyse = ChargerAnalyseParId(resultatAnalyseId.Value, AnalyseInfosAChargerEnum.Metadonnees | AnalyseInfosAChargerEnum.Mesures, out contenusListes, out critereMesureIds, out groupesMesuresMesuresADeltaPrecedentes, out resultatAnalyse);
                br.Value = analyse;
                br.Merge(resultatAnalyse);

                // On cherche l'intervention du mouvement associé à l'analyse
                List<ContenuListe> contenus;
                var interventionService = new InterventionService();
                var intervention = interventionService.ChargerInterventionParMouvementId(mvtId, InterventionInfosAChargerEnum.Metadonnees, out contenus, out resultatAnalyse);
                br.Merge(resultatAnalyse);

                // The intervention's degrees are updated with the found analyse inside the
                // session, which is completed only on success.
                if (br.IsSuccess && intervention != null)
                {
                    // Mise à jour du rca detail pour le mouvement
                    br.Merge(InterventionService.MettreAJourDegreMvtComptaMatDetail(intervention, analyse, estConcerneParModuleRcaBr.Value));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Donner l'analyse id par mouvement id.
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        /// <returns>L'id de l'analyse</returns>
        private static BusinessResult<Guid> DonnerAnalyseIdParMvtId(Guid mvtId)
        {
            return AnalyseDAL.DonnerAnalyseIdParMvtId(mvtId);
        }

        /// <summary>
        /// Donner le numéro d'intervention pour un id d'analyse
        /// </summary>
        /// <param name="analyseId">id de l'analyse</param>
        /// <returns>le numéro d'intervention</returns>
        public BusinessResult<int?> DonnerNrInterventionPourAnalyseId(Guid analyseId)
        {
            return AnalyseDAL.DonnerNrInterventionPourAnalyseId(analyseId);
        }

        #endregion
    }
}
