using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    /// Visiteur des contenus, arcs pour calculer les mesures historiques calculées pour le contenu racine du parcours de traçabilité effectué
    /// MIA 9.72
    /// </summary>
    public class VisiteurMesureHistoriquesCalculees : IVisiteurTraçabilite
    {
        #region Attributs

        private DateTime _dtDeCalcul;
        private double _pourcentageMinimum;
        private RegroupementMesureHistoriquesLookupFilter _filtreDernieresMesures;
        private IAnalyseRulesDataProvider _analyseService;
        /// <summary>
        /// Content ids are tracked separately for pre-order and post-order, so a content reached by
        /// several paths is handled only once in each pass.
        /// </summary>
        private HashSet<Guid> _listeContenuIdsDejaVisitePostfixe = new HashSet<Guid>();
        private HashSet<Guid> _listeContenuIdsDejaVisitePrefixe = new HashSet<Guid>();

        /// <summary>
        /// Holds the latest measures for each vessel content; post-order processing appends
        /// calculated measures to these same lists.
        /// </summary>
        private Dictionary<Guid, List<MesureHistorique>> _dernieresMesuresParContenu = new Dictionary<Guid, List<MesureHistorique>>();
        private List<MesureHistorique> _mesureHistoriquesCalculeesPourContenuRacine = new List<MesureHistorique>();
        private BusinessResult _br = new BusinessResult();
        #endregion

        #region PROPRIETES

        /// <summary>
        /// Liste des mesures historiques calculées pour le contenu racine
        /// </summary>
        /// <version>MIA 9.71</version>
        public List<MesureHistorique> MesureHistoriquesCalculeesPourContenuRacine
        {
            get { return _mesureHistoriquesCalculeesPourContenuRacine; }
        }

        public BusinessResult Br
        {
            get { return _br; }
        }

        #endregion

        /// <summary>
        /// Constructeur initialisant les membres nécessaires à l'application de la méthode dichotomique basée sur la date
        /// </summary>
        /// <param name="dtDeCalcul">Date de calcul du dernier état de l'analyse pour chaque contenu intermédiaire puis pour le contenu racine</param>
        /// <param name="pourcentageMinimum">Pourcentage à partir duquel on calcule les valeurs de mesures historiques pour le contenu en question</param>
        /// <param name="listeCriteresMesuresIds">Critères de mesures que l'on souhaite calculé</param>
        /// <param name="mesuresAnalyse">Indique si on veut récupérer les mesures d'analyse</param>
        /// <param name="mesuresDegustation">Indique si on veut récupérer les mesures de dégustation</param>
        /// <param name="mesuresFermentation">Indique si on veut récupérer les mesures de fermentation</param>
        /// <param name="iAnalyseRulesDataProvider">Service d'analyse</param>
        public VisiteurMesureHistoriquesCalculees(DateTime dtDeCalcul, double pourcentageMinimum, IEnumerable<Guid> listeCriteresMesuresIds, bool mesuresAnalyse, bool mesuresDegustation, bool mesuresFermentation, IAnalyseRulesDataProvider iAnalyseRulesDataProvider)
        {
            // The filter is built once and shared by every non-root lookup.
            _analyseService = iAnalyseRulesDataProvider;
            _dtDeCalcul = dtDeCalcul;
            _pourcentageMinimum = pourcentageMinimum;
            _filtreDernieresMesures = new RegroupementMesureHistoriquesLookupFilter();
            _filtreDernieresMesures.MesuresAnalyse = mesuresAnalyse;
            _filtreDernieresMesures.MesuresDegustion = mesuresDegustation;
            _filtreDernieresMesures.MesuresFermentation = mesuresFermentation;
            // Delta computation stays off for these lookups.
            _filtreDernieresMesures.CalculerDeltaDepasse = false;
            // With no criteria given, the filter's criteria list is left as it is.
            if (!listeCriteresMesuresIds.IsNullOrEmpty())
            {
                _filtreDernieresMesures.CritereMesureIds.AddRange(listeCriteresMesuresIds);
            }
        }

        #region Implementation IVisiteurTraçabilite

        /// <summary>
        /// Traite le contenuRacine en prefixe
        /// </summary>
        /// <param name="contenuRacine">Contenu à traiter</param>
        /// <version>MIA 9.71</version>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
            //rien à faire
        }
        /// <summary>
        /// Traite le contenuRacine en postfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu à traiter</param>
        /// <version>MIA 9.71</version>
        public void TraiterContenuRacinePostfixe(ArbreContenu contenuRacine)
        {
            // Only calculated measures at or above the minimum percentage are reported for the
            // root; its own measured values are left out.
            if (_dernieresMesuresParContenu.ContainsKey(contenuRacine.Contenu.Id))
            {
                foreach (MesureHistorique mesureHistorique in _dernieresMesuresParContenu[contenuRacine.Contenu.Id])
                {
                    if (mesureHistorique.TypeMesureHistorique == TypeMesureHistoriqueEnum.MesureHistoriqueCalculee && mesureHistorique.Pourcentage >= this._pourcentageMinimum)
                    {
                        // Value must be set here; a calculated measure always gets a value, and
                        // rounding uses the configured number of decimals.
                        mesureHistorique.ValeurNumerique = (double?)(Math.Round(mesureHistorique.ValeurNumerique.Value, CuverieCst.AnalyseDegustationFermentation.NbDecimalesMesureNumerique));
                        mesureHistorique.Pourcentage = Math.Round(mesureHistorique.Pourcentage, CuverieCst.AnalyseDegustationFermentation.NbDecimalesMesureCalculeePourcentage);

                        MesureHistoriquesCalculeesPourContenuRacine.Add(mesureHistorique);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode appelée lorsque l'arc est visité en prefixe
        /// </summary>
        /// <param name="arc">arc à visiter</param>
        /// <param name="infoVisiteur">Information du visiteur permettant de savoir si le parcours doit s'arrêter</param>
        /// <version>MIA 9.71</version>
        public void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {

        }

        /// <summary>
        /// Méthode appelée lorsque l'arc est visité en postfixe
        /// </summary>
        /// <param name="arc">arc à visiter</param>
        /// <param name="infoVisiteur">Information du visiteur permettant de savoir si le parcours doit s'arrêter</param>
        /// <version>MIA 9.71</version>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {

        }

        /// <summary>
        /// Méthode appelée lorsque le contenu est visité en prefixe
        /// </summary>
        /// <param name="contenu">Contenu noeud à visiter</param>
        /// <param name="infoVisiteur">Information du visiteur permettant de savoir si le parcours doit s'arrêter</param>
        /// <version>MIA 9.71</version>
        public void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            if (contenu == null)
            {
                throw new ArgumentNullException("contenu");
            }

            if (infoVisiteur == null)
            {
                throw new ArgumentNullException("infoVisiteur");
            }

            // The flag is reset on each visit so a stop from an earlier node does not carry over.
            infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante = false;
            // HashSet.Add returns false on a repeat visit, which stops going deeper into a content
            // already explored.
            if(_listeContenuIdsDejaVisitePrefixe.Add(contenu.Contenu.Id))
            {
                TraiterContenuPrefixe(contenu, infoVisiteur.ContenuRacine.Contenu.Id.IsEqual(contenu.Contenu.Id)); 
            }
            else
            {
                infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante = true;
            }
            
            // Once a data error has been recorded, the traversal stops going deeper.
            if (!Br.IsSuccess)
            {
                infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante = true;
            }
        }

        /// <summary>
        /// Méthode appelée lorsque le contenu est visité en postfixe
        /// </summary>
        /// <param name="contenu">Contenu noeud à visiter</param>
        /// <param name="infoVisiteur">Information du visiteur permettant de savoir si le parcours doit s'arrêter</param>
        /// <version>MIA 9.71</version>
        public void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante = false;
            // Post-order work runs once per content, so calculated measures are never added twice.
            if (_listeContenuIdsDejaVisitePostfixe.Add(contenu.Contenu.Id))
            {
                TraiterContenuPostfixe(contenu); 
            }
            else
            {
                infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante = true;
            }
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Permet de traiter le contenu en prefixe
        /// </summary>
        /// <param name="contenu">Contenu à traiter</param>
        /// <param name="estContenuRacine">Indique si le contenu est celui de la racine</param>
        /// <version>MIA 9.71</version>
        private void TraiterContenuPrefixe(ArbreContenu contenu, bool estContenuRacine)
        {
            BusinessResult br;
            List<Guid> contenuIds = new List<Guid>();

            // Only vessel contents (Cuve, Bac, Canon) are looked up; other types get no entry in
            // the dictionary.
            if (contenu.Contenu.TypeContenu == TypeContenuEnum.Cuve ||
                contenu.Contenu.TypeContenu == TypeContenuEnum.Bac
                || contenu.Contenu.TypeContenu == TypeContenuEnum.Canon)
            {
                contenuIds.Add(contenu.Contenu.Id);
                IEnumerable<RegroupementMesureHistoriques> listeRegroupementsMesureHistoriques;
                // Intermediate contents use their latest measures with no end date.
                if (!estContenuRacine)
                {
                    //on veut récupérer les dernières valeurs des mesures du filtre jusqu'à maintenant
                    listeRegroupementsMesureHistoriques = this._analyseService.DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(contenuIds, _filtreDernieresMesures, false, out br);
                }
                else
                {
                    // The filter is deep-copied so the end date for the root does not leak into
                    // the shared filter used by other nodes.
                    RegroupementMesureHistoriquesLookupFilter filtreDateDeCalcul = new RegroupementMesureHistoriquesLookupFilter();
                    CloneableManager.DeepCopy(this._filtreDernieresMesures, filtreDateDeCalcul);
                    filtreDateDeCalcul.DtFin = _dtDeCalcul;

                    //Si c'est l'état de l'analyse du contenu racine on veut récupérer les dernières valeurs des mesures du filtre pour la date de calcul, c'est à dire valeur la dernière valeur de la collection pour tous les couples contenuId-critereMesure dont le date du regroupement est antérieure à la date de calcul
                    listeRegroupementsMesureHistoriques = this._analyseService.DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(contenuIds, filtreDateDeCalcul, true, out br);
                }
                // Errors build up in the visitor's result, and processing of this content stops on
                // failure.
                Br.Merge(br);
                if (!Br.IsSuccess)
                {
                    //on quitte
                    return;
                }

                if (!listeRegroupementsMesureHistoriques.IsNullOrEmpty())
                {
                    // Only the first grouping is used, since the lookup is for a single content
                    // id.
                    _dernieresMesuresParContenu.Add(contenu.Contenu.Id, listeRegroupementsMesureHistoriques.First().MesureHistoriques);
                }
                else
                {
                    // An empty list is still stored so post-order processing can look up this
                    // content without a missing key.
                    _dernieresMesuresParContenu.Add(contenu.Contenu.Id, new List<MesureHistorique>());
                }
            }
        }

        /// <summary>
        /// Permet de traiter le contenu en postfixe
        /// </summary>
        /// <param name="contenu">Contenu à visiter en postfixe</param>
        /// <version>MIA 9.71</version>
        private void TraiterContenuPostfixe(ArbreContenu contenu)
        {
            List<MesureHistorique> dernieresMesuresHistoriques;
            List<Guid> contenuIds = new List<Guid>();
            Dictionary<Guid, List<ValeurVolumeConcerne>> mesuresCalculees = new Dictionary<Guid, List<ValeurVolumeConcerne>>();//liste des valeurs pour chaque critere de mesures

            // Estimates are calculated only for Cuve contents; Bac and Canon keep just their own
            // measures.
            if (contenu.Contenu.TypeContenu == TypeContenuEnum.Cuve)
            {
                // Despite its name, this holds the criteria ids the vat already has measured, and
                // those criteria are not estimated from parents.
                if (this._dernieresMesuresParContenu[contenu.Contenu.Id].Count > 0)
                {
                    // This depends on pre-order having stored an entry for this vat; a missing key
                    // would throw.
                    contenuIds = this._dernieresMesuresParContenu[contenu.Contenu.Id].Select(mh => mh.CritereMesureId).ToList();
                }

                foreach (ArbreArc arc in contenu.ArcsContenusPeres)
                {
                    //ids des contenu ayant pour type Cuve, Bac, Canon
                    if (arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Cuve ||
                       arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Bac
                       || arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Canon)
                    {
                        // Parents not in the dictionary or with no measures add nothing. Because
                        // post-order has already run on them, their own calculated values are
                        // included too.
                        if (this._dernieresMesuresParContenu.TryGetValue(arc.Arc.PereId, out dernieresMesuresHistoriques) && dernieresMesuresHistoriques.Count > 0)
                        {
                            foreach (MesureHistorique mesureHistorique in dernieresMesuresHistoriques)
                            {
                                // Measures without a numeric value, such as placeholders, are left
                                // out of the weighting.
                                if (mesureHistorique.ValeurNumerique.HasValue)
                                {
                                    if (contenuIds.IsNullOrEmpty() || !contenuIds.Contains(mesureHistorique.CritereMesureId))
                                    {
                                        // Each parent adds its value weighted by the volume moved
                                        // along the arc and by its confidence percentage.
                                        ValeurVolumeConcerne valeurVolumeConcerne = new ValeurVolumeConcerne
                                        {
                                            Pourcentage = mesureHistorique.Pourcentage,
                                            Valeur = mesureHistorique.ValeurNumerique.Value,
                                            VolumeConcerne = arc.Arc.Quantite//Pareil que dans sp_contenu
                                        };

                                        if (mesuresCalculees.ContainsKey(mesureHistorique.CritereMesureId))
                                        {
                                            mesuresCalculees[mesureHistorique.CritereMesureId].Add(valeurVolumeConcerne);
                                        }
                                        else
                                        {
                                            List<ValeurVolumeConcerne> listeValeursVolumesConcernes = new List<ValeurVolumeConcerne>();
                                            listeValeursVolumesConcernes.Add(valeurVolumeConcerne);

                                            mesuresCalculees.Add(mesureHistorique.CritereMesureId, listeValeursVolumesConcernes);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Even with no parent contributions this is called; an empty dictionary adds
                // nothing.
                AjouterMesuresCalculeesAuDernieresMesuresDuContenu(contenu.Contenu, mesuresCalculees);
            }
        }

        /// <summary>
        /// Méthode permettant de calculer et d'ajouter les mesures calculées aux dernieres mesures du contenu
        /// </summary>
        /// <param name="contenu">Contenu auquel on veut ajouter les mesures calculées</param>
        /// <param name="mesuresCalculees">Mesures que l'on veut ajouter au dernières mesures historiques du contenu</param>
        /// <version>MIA 9.71</version>
        private void AjouterMesuresCalculeesAuDernieresMesuresDuContenu(Contenu contenu, Dictionary<Guid, List<ValeurVolumeConcerne>> mesuresCalculees)
        {
            double sommeVolumeConcernes;
            MesureHistorique mesureHistoriqueCalculee;
            // The percentage is relative to the vat's initial quantity, not to the total volume
            // transferred.
            double total = Convert.ToDouble(contenu.QuantiteInitiale);
            
            foreach (KeyValuePair<Guid, List<ValeurVolumeConcerne>> mesuresCalculeesPourCriteresMesures in mesuresCalculees)
            {
                //Construction de l'objet
                mesureHistoriqueCalculee = new MesureHistorique();
                mesureHistoriqueCalculee.CritereMesureId = mesuresCalculeesPourCriteresMesures.Key;
                mesureHistoriqueCalculee.TypeMesureHistorique = TypeMesureHistoriqueEnum.MesureHistoriqueCalculee;//normalement c'est le seul type! Des mesures factices ne doivent pas y être à ce stade
                // The denominator is the volume from parents that have this criterion, weighted
                // by their percentage as the numerator is. If it is zero, the division gives NaN
                // or infinity.
                sommeVolumeConcernes = mesuresCalculeesPourCriteresMesures.Value.Sum(vlc => Convert.ToDouble(vlc.VolumeConcerne) * vlc.Pourcentage);//Dénominateur

                //Calcul de la valeur numérique de la mesure calculée
                mesureHistoriqueCalculee.ValeurNumerique = mesuresCalculeesPourCriteresMesures.Value.Sum(vlc => Convert.ToDouble(vlc.VolumeConcerne) * vlc.Pourcentage * vlc.Valeur) / sommeVolumeConcernes;//Numérateur


                //Calcul du pourcentage de la mesure calculée
                if (Convert.ToDouble(mesuresCalculeesPourCriteresMesures.Value.Where(vlc => vlc.Pourcentage == 1).Sum(vlc => vlc.VolumeConcerne)) >= total)//Si on trouve une valeur de pourcentage = 1 sur les derniers états des contenus parents dont la somme des volumes est >= au volume initial du contenu, on met le pourcentage de la mesure à 1 (<=> 100%). La somme des volumes pourrait être légèrement différente à cause des arrondis. Pourquoi somme>= ? Car le calcul serait faux sinon.
                {
                    mesureHistoriqueCalculee.Pourcentage = 1;
                }
                else//Sinon on prend le cas normal
                {
                    // Example: for the volumes above and an initial quantity of 200, (100×1 +
                    // 50×0.5) / 200 = 0.625. If the initial quantity is zero, the division gives
                    // infinity or NaN.
                    mesureHistoriqueCalculee.Pourcentage = mesuresCalculeesPourCriteresMesures.Value.Sum(vlc => Convert.ToDouble(vlc.VolumeConcerne) * vlc.Pourcentage) / total;//NUM/total
                }

                //Ajout aux dernieres mesures
                this._dernieresMesuresParContenu[contenu.Id].Add(mesureHistoriqueCalculee);
            }
        }
        #endregion
    }
}
