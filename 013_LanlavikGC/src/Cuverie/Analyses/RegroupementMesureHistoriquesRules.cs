using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier sur le regroupement de mesures historiques.
    ///  </summary>
    /// <version>MIA 9.71</version> 
    public static class RegroupementMesureHistoriquesRules
    {
        /// <summary>
        /// Donne les ids des critères de mesures associés aux mesures historiques manipulées par les regroupements de mesures historiques
        /// </summary>
        /// <param name="listeRegroupementsMesureHistoriques">Liste des regroupements de mesures historiques passées en paramètres</param>
        /// <returns>Liste des identifiants des critères de mesures manipulés par les regroupements de mesures historiques</returns>
        /// <version>MIA 9.71</version>
        public static IEnumerable<Guid> DonnerCritereMesureIdsManipulesParRegroupementsMesureHistoriques(IEnumerable<RegroupementMesureHistoriques> listeRegroupementsMesureHistoriques)
        {
            // A HashSet removes duplicate criteria across groupings; empty or null measure lists
            // are skipped.
            HashSet<Guid> critereMesureIds = new HashSet<Guid>();
            foreach (RegroupementMesureHistoriques regroupementMesureHistoriques in listeRegroupementsMesureHistoriques)
            {
                if (!(regroupementMesureHistoriques.MesureHistoriques.IsNullOrEmpty()))
                {
                    foreach (MesureHistorique mesureHistorique in regroupementMesureHistoriques.MesureHistoriques)
                    {
                        critereMesureIds.Add(mesureHistorique.CritereMesureId);
                    }
                }
            }
            return critereMesureIds;
        }

        
        /// <summary>
        /// Ajoute dans chaque regroupement des mesures factice (i.e. dont la valeur est égale à null) pour les critères n'ayant pas de valeurs pour ce regroupement
        /// </summary>
        /// <param name="listeRegroupementsMesureHistoriques">Liste des regroupements de mesures historiques dont on veut ajouter les mesures factices</param>
        /// <param name="listeOrdonneCritereMesureIds">Liste des critères de mesures que l'on veut utiliser pour ajouter les mesures factices</param>
        /// <returns>Liste des regroupements de mesures historiques avec ajout des mesures factices</returns>
        /// <version>MIA 9.71</version>  
        public static IEnumerable<RegroupementMesureHistoriques> DonnerListeRegroupementsMesureHistoriquesAvecMesuresFactices(IEnumerable<RegroupementMesureHistoriques> listeRegroupementsMesureHistoriques, SortedList<int, Guid> listeOrdonneCritereMesureIds)
        {
            List<RegroupementMesureHistoriques> listeRegroupementsMesureHistoriquesAvecMesuresFactices = new List<RegroupementMesureHistoriques>();
            RegroupementMesureHistoriques regroupementMesureHistoriquesCopie;
            MesureHistorique mesureHistoriqueTrouvee;
            foreach (RegroupementMesureHistoriques regroupementMesureHistorique in listeRegroupementsMesureHistoriques)
            {
                // Each grouping is copied rather than changed in place, so the input groupings
                // keep their own measure lists.
                regroupementMesureHistoriquesCopie = new RegroupementMesureHistoriques
                {
                    ContenuId = regroupementMesureHistorique.ContenuId,
                    GroupeContenantsId = regroupementMesureHistorique.GroupeContenantsId,
                    ProfilMesureId = regroupementMesureHistorique.ProfilMesureId,
                    Dt = regroupementMesureHistorique.Dt,
                    Heure = regroupementMesureHistorique.Heure,
                    DtEchantillonAnalyse = regroupementMesureHistorique.DtEchantillonAnalyse,
                    DtFermentation = regroupementMesureHistorique.DtFermentation,
                    DtResultatAnalyse = regroupementMesureHistorique.DtResultatAnalyse,
                    PrestataireId = regroupementMesureHistorique.PrestataireId,
                    CollaborateurId = regroupementMesureHistorique.CollaborateurId,
                    Observations =regroupementMesureHistorique.Observations
                };
                // The contents list is shared element by element, not deep-copied.
                regroupementMesureHistoriquesCopie.ContenusDuGroupe.AddRange(regroupementMesureHistorique.ContenusDuGroupe);
                // Measures are added in the key order of the SortedList, so every copy has one
                // entry per criterion in the same order.
                foreach(KeyValuePair<int, Guid> critereMesureId in listeOrdonneCritereMesureIds)
                {   
                    // When a grouping has several measures for the same criterion, only the first
                    // is kept.
                    mesureHistoriqueTrouvee = regroupementMesureHistorique.MesureHistoriques.FirstOrDefault(mesuHisto => mesuHisto.CritereMesureId.IsEqual(critereMesureId.Value));
                   
                    // A missing criterion gets a placeholder measure of type Factice with no
                    // value.
                    if(mesureHistoriqueTrouvee == null)
                    {   
                        mesureHistoriqueTrouvee = new MesureHistorique();
                        mesureHistoriqueTrouvee.TypeMesureHistorique = TypeMesureHistoriqueEnum.Factice;
                        mesureHistoriqueTrouvee.CritereMesureId = critereMesureId.Value; 
                    }
                    // Measures whose criterion is not in the list are dropped from the copy.
                    regroupementMesureHistoriquesCopie.MesureHistoriques.Add(mesureHistoriqueTrouvee);           
                }
                listeRegroupementsMesureHistoriquesAvecMesuresFactices.Add(regroupementMesureHistoriquesCopie);
            }
            return listeRegroupementsMesureHistoriquesAvecMesuresFactices;
        }
           
        
        /// <summary>
        /// Permet de fusionner les regroupements de mesures historiques et de gérer les conflits des mesures en prenant la plus récente 
        /// </summary>
        /// <param name="listesListesRegroupementMesureHistoriquesAFusionner">Listes de listes de regroupements de mesures historiques à fusionner</param>
        /// <returns>Liste des regroupements de mesures historiques fusionnés</returns>
        /// <version>MIA 9.71</version> 
        public static List<RegroupementMesureHistoriques> FusionnerListesRegroupementMesureHistoriquesParContenuId(List<List<RegroupementMesureHistoriques>> listesListesRegroupementMesureHistoriquesAFusionner)
        {
            // Groupings are keyed by ContenuId.Value, so a grouping with no ContenuId throws.
            Dictionary<Guid, RegroupementMesureHistoriques> listeRegroupementsMesureHistoriquesParcontenu = new Dictionary<Guid, RegroupementMesureHistoriques>();
            RegroupementMesureHistoriques regroupementMesureHistoriquesTrouve;
            foreach (IEnumerable<RegroupementMesureHistoriques> listeRegroupementsMesureHistoriques in listesListesRegroupementMesureHistoriquesAFusionner)
            {
                if (!listeRegroupementsMesureHistoriques.IsNullOrEmpty())
                {
                    // The first non-empty list becomes the dictionary; ToDictionary throws if that
                    // list holds the same content twice.
                    if (listeRegroupementsMesureHistoriquesParcontenu.IsNullOrEmpty())
                    {                                   
                        // The grouping objects from the first list are reused, so later merges
                        // change them in place.
                        listeRegroupementsMesureHistoriquesParcontenu = listeRegroupementsMesureHistoriques.ToDictionary(rmh => rmh.ContenuId.Value);
                    }
                    else
                    {
                        foreach (RegroupementMesureHistoriques regroupementMesureHistoriques in listeRegroupementsMesureHistoriques)
                        {
                            // Later lists add their measures to the grouping already stored for
                            // the same content, and their other fields are ignored.
                            if (listeRegroupementsMesureHistoriquesParcontenu.TryGetValue(regroupementMesureHistoriques.ContenuId.Value, out regroupementMesureHistoriquesTrouve))
                            {
                                // Measures are appended, not replaced, so duplicates per criterion
                                // remain and list order decides which one a later lookup finds.
                                regroupementMesureHistoriquesTrouve.MesureHistoriques.AddRange(regroupementMesureHistoriques.MesureHistoriques); 
                                // on ajoute tout de même à la fin car si on a une mesure factice, cette dernière n'est pas écrasée par la fusion et on a pour chaque regroupement toutes les mesures
                            }
                            else
                            {
                                // A content not seen before is added with its own grouping object.
                                listeRegroupementsMesureHistoriquesParcontenu.Add(regroupementMesureHistoriques.ContenuId.Value, regroupementMesureHistoriques);
                            }
                        }                    
                    }
                }
            }
            // The order of the returned list follows the dictionary and is not guaranteed.
            return listeRegroupementsMesureHistoriquesParcontenu.Values.ToList();
        }
    }
}
