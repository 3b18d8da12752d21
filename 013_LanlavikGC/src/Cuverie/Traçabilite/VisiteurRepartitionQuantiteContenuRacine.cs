using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.DAL;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Entities.Rules;
using Lanlavik.GC.Cuverie.Rules.QT;
using Lanlavik.GC.Cuverie.Rules.Traçabilité;
using IW.Data;
using Lanlavik;
using LanlavikTranslationHelper;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Entities.DomainValues;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Cuverie.Entities.DomainValues;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Works out what share of the root content's quantity is in each ancestor (ascending
    /// traversal) or each descendant (descending traversal), keyed by content id. Pourcentage is a
    /// fraction of the root's initial quantity, where 1 means 100%.
    /// </summary>
    public class VisiteurRepartitionQuantiteContenuRacine : IVisiteurTraçabilite
    {
        /// <summary>
        /// This is the denominator of every Pourcentage. When it is zero, every percentage is zero.
        /// </summary>
        private decimal _quantiteContenuRacine;

        //identifiant du contenu de départ
        private Guid _contenuRacineId = Guid.Empty;

        /// <summary>
        /// Quantités issues des contenus pères dans un contenu racine
        /// </summary>
        public Dictionary<Guid, RepartitionQuantiteContenu> QuantitesIssuesDesContenusParentsDansLeContenuRacine
        {
            get { return _quantitesIssuesDesContenusParentsDansLeContenuRacine; }
        }

        /// <summary>
        /// Quantités issues des contenus pères dans un contenu racine par Arc
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, RepartitionQuantiteContenu>> _quantitesIssuesDesContenusParentsDansContenuRacineParArc = new Dictionary<Guid, Dictionary<Guid, RepartitionQuantiteContenu>>();

        /// <summary>
        /// Quantités issues du contenu racine dans les contenus enfants par Arc
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, RepartitionQuantiteContenu>> _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc = new Dictionary<Guid, Dictionary<Guid, RepartitionQuantiteContenu>>();

        /// <summary>
        /// Quantités issues du contenu de départ dans ses propres contenus enfants
        /// </summary>
        public Dictionary<Guid, RepartitionQuantiteContenu> QuantitesIssuesDuContenuRacineDansLesContenusEnfants
        {
            get { return _quantitesIssuesDuContenuRacineDansLesContenusEnfants; }
        }

        /// <summary>
        /// Arcs déjà visités
        /// </summary>
        private HashSet<ArbreArc> _arcsDejaVisites = new HashSet<ArbreArc>();

        //dictionnaire des contenus remplis partiellement
        private readonly Dictionary<Guid, decimal> _contenusDeltaRemplissage = new Dictionary<Guid, decimal>();

        //dictionnaire de la quantité issue du contenu de départ dans tous les contenus enfant (pères de contenus racines)
        private Dictionary<Guid, RepartitionQuantiteContenu> _quantitesIssuesDesContenusParentsDansLeContenuRacine = new Dictionary<Guid, RepartitionQuantiteContenu>();

        //dictionnaire des quantités issues du contenu racine dans les contenus enfant
        private Dictionary<Guid, RepartitionQuantiteContenu> _quantitesIssuesDuContenuRacineDansLesContenusEnfants = new Dictionary<Guid, RepartitionQuantiteContenu>();

        //dictionnaire entre un Contenu et un VolumeRemplissageITK
        private Dictionary<Guid, VolumeRemplissageITK> _dictionnaireContenuLotVendangeVolumes = new Dictionary<Guid, VolumeRemplissageITK>();

        /// <summary>
        /// Quantité dans chaque contenu depuis le contenu racine
        /// </summary>
        public Dictionary<Guid, VolumeRemplissageITK> DictionnaireContenuLotVendangeVolumes
        {
            get { return _dictionnaireContenuLotVendangeVolumes; }
        }

        /// <summary>
        /// Contenu du delta
        /// </summary>
        public Dictionary<Guid, decimal> ContenusDeltaRemplissage { get { return _contenusDeltaRemplissage; } }

        /// <summary>
        /// Réinitialiser l'état du visiteur
        /// </summary>
        public void Reinitialiser()
        {
            // Reset before tracing another root. Otherwise arcs already seen would be treated as
            // revisits and would zero out their fresh quantity.
            _arcsDejaVisites.Clear();
            _quantitesIssuesDesContenusParentsDansLeContenuRacine.Clear();
            _quantitesIssuesDuContenuRacineDansLesContenusEnfants.Clear();
            _dictionnaireContenuLotVendangeVolumes.Clear();
            _quantitesIssuesDesContenusParentsDansContenuRacineParArc.Clear();
            _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc.Clear();
        }

        /// <summary>
        /// Initialise l'état pour un arbre contenu donné
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
            // The root's entries are added only if absent, so a second root passed without a reset
            // keeps the first root's values.
            Requires.NotNull(contenuRacine, "contenuRacine");

            _quantiteContenuRacine = contenuRacine.Contenu.QuantiteInitiale; //la quantité totale du contenu racine dans le contenu racine est inchangée (100%)
            _contenuRacineId = contenuRacine.Contenu.Id;


            //Alimentation de _quantitesIssuesDesContenusParentsDansLeContenuRacine avec les contenus finaux
            if (!_quantitesIssuesDesContenusParentsDansLeContenuRacine.ContainsKey(contenuRacine.Contenu.Id))
            {
                _quantitesIssuesDesContenusParentsDansLeContenuRacine.Add(contenuRacine.Contenu.Id,
                                                                          new RepartitionQuantiteContenu
                                                                              {
                                                                                  Quantite = _quantiteContenuRacine,
                                                                                  Pourcentage = decimal.One
                                                                              });
            }

            //idem pour _quantitesIssuesDuContenuRacineDansLesContenusEnfants
            if (!_quantitesIssuesDuContenuRacineDansLesContenusEnfants.ContainsKey(contenuRacine.Contenu.Id))
            {
                _quantitesIssuesDuContenuRacineDansLesContenusEnfants.Add(contenuRacine.Contenu.Id,
                                                                          new RepartitionQuantiteContenu
                                                                              {
                                                                                  Quantite = _quantiteContenuRacine,
                                                                                  Pourcentage = decimal.One
                                                                              });
            }
        }

        /// <summary>
        /// Traitement du contenu racine au postfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePostfixe(ArbreContenu contenuRacine)
        {
        }

        /// <summary>
        /// Visiter un arc au préfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            Requires.NotNull(infoVisiteur, "infoVisiteur");
            if (infoVisiteur.SensParcours == SensParcours.VersPere)
            {
                VisiterArcPrefixeParcoursAscendant(arc);
            }
            else
            {
                VisiterArcPrefixeParcoursDescendant(arc);
            }

            // The arc is marked only after processing, so the visit methods see it as visited from
            // its second encounter onward.
            _arcsDejaVisites.Add(arc);
        }

        private decimal DonnerQuantiteIssueDesContenusParentsDansLeContenuRacine(Guid contenuId)
        {
            RepartitionQuantiteContenu repartitionQuantiteContenu;
            if (_quantitesIssuesDesContenusParentsDansLeContenuRacine.TryGetValue(contenuId, out repartitionQuantiteContenu))
            {
                return repartitionQuantiteContenu.Quantite;
            }

            return decimal.Zero;
        }

        private void VisiterArcPrefixeParcoursAscendant(ArbreArc arc)
        {
            //------------------------- Calcul de la quantité totale du pourcentage --------------------------
            //Effectuer le calcul de part, uniquement si la ligne a déjà été visité par un précédent contenu fils
            //On retourne une quantité issue du contenu racine pour la ligne.
            decimal quantiteIssueArcParContenuPereDuContenuRacine = DonnerQuantiteIssueDesContenusParentsDansLeContenuRacine(arc.ContenuPere.Contenu.Id);

            //On a déjà visité cet arc (il a plusieurs fils)
            //On souhaite se baser sur la quantité restante pour cet arc plutot que sur la quantité totale
            if (_arcsDejaVisites.Contains(arc))
            {
                quantiteIssueArcParContenuPereDuContenuRacine = decimal.Zero;

                // Commentaire du 29/04/10 suite à de nombreux bugs liés aux arc/contenus vu plusieurs fois :
                // On ne retire plus la quantité liée aux autres arcs descendants des contenus pères
                // Ce n'est plus nécessaire avec la logique ci-dessus + ce n'est pas ainsi que les quantités liées aux pères des arcs descendants apparaissent dans la liste détaillée
                // On prend en compte die le contenu père possède plusieurs fils pour la répartition des quatités entre ses fils
                if (arc.ContenuPere.ArcsContenusFils.Count > 1)
                {
                    // This sums what the father gave to its other children. The current child's
                    // share is then added below. This relies on the per-arc entry having been
                    // created on the first visit, which happens whenever the father has more than
                    // one child.
                    quantiteIssueArcParContenuPereDuContenuRacine += _quantitesIssuesDesContenusParentsDansContenuRacineParArc[arc.ContenuPere.Contenu.Id]
                                                                        .Where(p => !GuidHelper.IsEqual(p.Key, arc.ContenuFils.Contenu.Id))
                                                                        .Sum(v => v.Value.Quantite);
                }
            }

            //Récupération de la quantité du contenu Père pour le contenu fils
            decimal quantiteIssueContenuFilsParContenuPere = DonnerQuantiteIssueDesContenusParentsDansLeContenuRacine(arc.ContenuFils.Contenu.Id);

            // This is the fraction of the child that comes from the root. It is forced to 1 for
            // the root itself and for a child with zero initial quantity. Example: 300 of a 1000
            // child gives 0.3.
            decimal ratioQuantiteIssueDuContenuPereSurTotalDuContenuFils = !GuidHelper.IsEqual(arc.ContenuFils.Contenu.Id, _contenuRacineId) && arc.ContenuFils.Contenu.QuantiteInitiale > 0 ?
                    quantiteIssueContenuFilsParContenuPere / arc.ContenuFils.Contenu.QuantiteInitiale : 1; //pour les fils Vendange, la quantité est nulle donc on doit utiliser 1 pour avoir la totalité du contenu

            decimal quantiteDuContenuPereAttribueeAuFilsParArcVerse = 0;

            //Contenu de lot de vendange, on la récupère la quantité de la ligne de départ (ligne d'où part le traçage)
            if (arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.LotVendange)
            {
                //ratio entre ce fils et les autres frères
                decimal sommeDesQuantitesVersesParLesArcsFilsDuContenuVendange = arc.ContenuFils.ArcsContenusPeres.Select(item => item.Arc.Quantite).Sum();
                // Example: arcs into the child of 200 and 600, with this arc at 200, give a ratio
                // of 0.25. With a 0.3 fraction and a 1000 child, this father gets 0.3 × 0.25 ×
                // 1000 = 75.
                decimal ratio = sommeDesQuantitesVersesParLesArcsFilsDuContenuVendange > decimal.Zero ? arc.Arc.Quantite / sommeDesQuantitesVersesParLesArcsFilsDuContenuVendange : decimal.Zero;

                //quantité depuis le père
                quantiteDuContenuPereAttribueeAuFilsParArcVerse = ratioQuantiteIssueDuContenuPereSurTotalDuContenuFils * ratio * arc.ContenuFils.Contenu.QuantiteInitiale;
                quantiteIssueArcParContenuPereDuContenuRacine += quantiteDuContenuPereAttribueeAuFilsParArcVerse;
            }
            //Il ne s'agit de l'un des types cités ci dessous
            else if ((arc.ContenuPere.Contenu.TypeContenu & (TypeContenuEnum.AgregatCumul | TypeContenuEnum.Fictif)) == 0)
            {
                //Ratio = Quantité réelle sortant du tank vendange (pour alimenter le contenu racine) / Quantité  totale sortant du tank vendange
                decimal quantiteReelleSortantduTankVendange = arc.Arc.Quantite;

                IEnumerable<ArbreArc> arcsVendangesContenus = arc.ContenuFils.ArcsContenusPeres.Where(farc => EstArcPereTypeContenu(
                    farc,
                    TypeContenuEnum.AgregatCumul | TypeContenuEnum.Fictif));

                // Where returns a sequence, never null, so Any is the check that matters here.
                if (arcsVendangesContenus != null && arcsVendangesContenus.Any())
                {
                    quantiteReelleSortantduTankVendange += arcsVendangesContenus.Sum(a => a.Arc.Quantite);
                }

                //Quantité d'un tank vendange va alimenté le contenu racine
                quantiteDuContenuPereAttribueeAuFilsParArcVerse = ratioQuantiteIssueDuContenuPereSurTotalDuContenuFils * quantiteReelleSortantduTankVendange;
                quantiteIssueArcParContenuPereDuContenuRacine += quantiteDuContenuPereAttribueeAuFilsParArcVerse;
            }

            AlimenterDictionnaireQuantiteIssuesDesContenusParentsDansLeContenuRacine(arc.ContenuPere.Contenu.Id, quantiteIssueArcParContenuPereDuContenuRacine);
            AlimenterDictionnaireContenusPeresAvecPlusieursFils(arc, quantiteDuContenuPereAttribueeAuFilsParArcVerse);
            AlimenterDictionnaireContenuLotVendangeVolumes(arc);
            TypeContenuEnum typeContenu = arc.ContenuPere.Contenu.TypeContenu;
            // Only on the arc's first visit, and only for fathers whose type is made up of these
            // flags alone, the poured quantity is added to the child's QtParentCC. That total
            // later drives the fill fraction.
            if (!arc.EstDejaVisite && (typeContenu & (TypeContenuEnum.CapaciteContenant | TypeContenuEnum.AgregatCumul | TypeContenuEnum.Fictif)) == typeContenu)
            {
                arc.ContenuFils.QtParentCC += arc.Arc.Quantite;
            }
        }

        private static bool EstArcPereTypeContenu(ArbreArc arc, TypeContenuEnum typeContenu)
        {
            TypeContenuEnum typeContenuCourant = arc.ContenuPere.Contenu.TypeContenu;
            // True when every flag of the father's type is inside the given mask. A type of zero
            // also matches.
            return (typeContenuCourant & typeContenu) == typeContenuCourant;
        }

        private void AlimenterDictionnaireQuantiteIssuesDesContenusParentsDansLeContenuRacine(Guid contenuPereId, decimal quantiteIssueContenuPereDansContenuRacine)
        {
            RepartitionQuantiteContenu repartitionQuantiteContenu = null;
            if (!_quantitesIssuesDesContenusParentsDansLeContenuRacine.TryGetValue(contenuPereId, out repartitionQuantiteContenu))
            {
                repartitionQuantiteContenu = new RepartitionQuantiteContenu();
                _quantitesIssuesDesContenusParentsDansLeContenuRacine.Add(contenuPereId, repartitionQuantiteContenu);
            }

            // This overwrites and does not accumulate. Callers pass the full running total for the
            // father.
            repartitionQuantiteContenu.Quantite = quantiteIssueContenuPereDansContenuRacine;
            repartitionQuantiteContenu.Pourcentage = CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(quantiteIssueContenuPereDansContenuRacine);
        }

        /// <summary>
        /// Alimenter le dictionnaire associant un contenu Id à un volume
        /// </summary>
        /// <param name="arc">Arc</param>
        private void AlimenterDictionnaireContenuLotVendangeVolumes(ArbreArc arc)
        {
            //pour la vendange uniquement
            if (arc.ContenuFils.Contenu.TypeContenu == TypeContenuEnum.Vendange || arc.ContenuFils.Contenu.TypeContenu == TypeContenuEnum.VendangeCourante)
            {
                //on recupère le contenu vendange pour prendre comme référence son volume
                decimal volumeTotalRemplissage = arc.ContenuFils.Contenu.QuantiteInitiale;

                //on parcourt les ventilations entrantes du contenu vendange (queue)
                foreach (ArbreArc contenuPere in arc.ContenuFils.ArcsContenusPeres)
                {
                    Guid contenuPereId = contenuPere.ContenuPere.Contenu.Id;
                    VolumeRemplissageITK volumeRemplissage;
                    //on vérifie qu'il n'existe pas déjà
                    //et que la remplissage est final
                    if (!GuidHelper.IsNullOrEmpty(contenuPereId) &&
                        !_dictionnaireContenuLotVendangeVolumes.TryGetValue(contenuPereId, out volumeRemplissage) &&
                        contenuPere.ContenuFils.ArcsContenusFils.Any())
                    {
                        //instanciation du Ventilation RemplissageITK pour remplissage tank (queue)
                        VolumeRemplissageITK volumeRemplissageITK = new VolumeRemplissageITK();
                        volumeRemplissageITK.VolumeTotalRemplissage = volumeTotalRemplissage;
                        volumeRemplissageITK.VolumeLigneDestination = contenuPere.ContenuFils.ArcsContenusFils.First().Arc.Quantite;
                        volumeRemplissageITK.QuantiteTotalRemplissage = contenuPere.Arc.Quantite;
                        volumeRemplissageITK.ContenuVendangeId = contenuPere.Arc.FilsId;
                        _dictionnaireContenuLotVendangeVolumes.Add(contenuPereId, volumeRemplissageITK);
                    }
                }
            }
        }

        private void AlimenterDictionnaireContenusPeresAvecPlusieursFils(ArbreArc arc, decimal quantiteIssueContenuPereParArcCourant)
        {
            // Per-child shares are only needed when the father feeds several children, since that
            // is the case the revisit branch relies on.
            if (arc.ContenuPere.ArcsContenusFils.Count <= 1)
                return;

            if (!_quantitesIssuesDesContenusParentsDansContenuRacineParArc.ContainsKey(arc.ContenuPere.Contenu.Id))
            {
                _quantitesIssuesDesContenusParentsDansContenuRacineParArc.Add(arc.ContenuPere.Contenu.Id, new Dictionary<Guid, RepartitionQuantiteContenu>());
            }


            if (!_quantitesIssuesDesContenusParentsDansContenuRacineParArc[arc.ContenuPere.Contenu.Id].ContainsKey(arc.ContenuFils.Contenu.Id))
            {
                _quantitesIssuesDesContenusParentsDansContenuRacineParArc[arc.ContenuPere.Contenu.Id].Add(arc.ContenuFils.Contenu.Id, new RepartitionQuantiteContenu
                {
                    Quantite = 0,
                    Pourcentage = 0
                });
            }

            _quantitesIssuesDesContenusParentsDansContenuRacineParArc[arc.ContenuPere.Contenu.Id][arc.ContenuFils.Contenu.Id].Quantite = quantiteIssueContenuPereParArcCourant;
            _quantitesIssuesDesContenusParentsDansContenuRacineParArc[arc.ContenuPere.Contenu.Id][arc.ContenuFils.Contenu.Id].Pourcentage = CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(quantiteIssueContenuPereParArcCourant);
        }

        private void VisiterArcPrefixeParcoursDescendant(ArbreArc arc)
        {
            //------------------------- Calcul de la quantité totale du pourcentage --------------------------

            //Effectuer le calcul de part, uniquement si la ligne a déjà été visité par un précédent contenu fils
            //On retourne une quantité issue du contenu racine pour la ligne.
            decimal quantiteIssueDuContenuRacineDansLeContenuFils = _quantitesIssuesDuContenuRacineDansLesContenusEnfants.ContainsKey(arc.ContenuFils.Contenu.Id) ? _quantitesIssuesDuContenuRacineDansLesContenusEnfants[arc.ContenuFils.Contenu.Id].Quantite : decimal.Zero;

            //On a déjà visité cet arc (il a plusieurs fils)
            //On souhaite se baser sur la quantité restante pour cet arc plutot que sur la quantité totale
            if (_arcsDejaVisites.Contains(arc))
            {
                quantiteIssueDuContenuRacineDansLeContenuFils = decimal.Zero;

                // Commentaire du 29/04/10 suite à de nombreux bugs liés aux arc/contenus vu plusieurs fois :
                // On ne retire plus la quantité liée aux autres arcs descendants des contenus pères 
                // Ce n'est plus nécessaire avec la logique ci-dessus + ce n'est pas ainsi que les quantités liées aux pères des arcs descendants apparaissent dans la liste détaillée
                // On prend en compte die le contenu père possède plusieurs fils pour la répartition des quatités entre ses fils
                if (arc.ContenuFils.ArcsContenusPeres.Count > 1)
                {
                    quantiteIssueDuContenuRacineDansLeContenuFils += _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc[arc.ContenuFils.Contenu.Id]
                                                                        .Where(f => !GuidHelper.IsEqual(f.Key, arc.ContenuPere.Contenu.Id))
                                                                        .Sum(v => v.Value.Quantite);
                }
            }

            // Récupération de la quantité du contenu Père pour le contenu fils
            decimal quantiteIssueDuContenuRacineDansLeContenuPere = _quantitesIssuesDuContenuRacineDansLesContenusEnfants.ContainsKey(arc.ContenuPere.Contenu.Id) ? _quantitesIssuesDuContenuRacineDansLesContenusEnfants[arc.ContenuPere.Contenu.Id].Quantite : decimal.Zero;

            //Récupération du total de la quantité du contenu père
            decimal quantiteTotaleDuConteneurPere = IContenuRules.CalculerQuantiteCourante(arc.ContenuPere.Contenu);

            //Quantité de produit du contenu concernée par le lien avec le fils
            decimal quantiteIssueDuContenuRacineDansLeContenuPourCetArc = (quantiteTotaleDuConteneurPere > 0 ? quantiteIssueDuContenuRacineDansLeContenuPere / quantiteTotaleDuConteneurPere : 1) * arc.Arc.Quantite;

            //Ajout à la quantité issue du contenu racine dans le contenu fils déjà traitée 
            quantiteIssueDuContenuRacineDansLeContenuFils += quantiteIssueDuContenuRacineDansLeContenuPourCetArc;

            // Ratio afin de prendre en compte la quantité reçue dans le contenu fils
            decimal ratioQuantiteRecueDansLeFilsSurSaQuantitePresente = decimal.One;

            if (arc.ContenuFils.Contenu.QuantiteInitiale > decimal.Zero)
            {
                ratioQuantiteRecueDansLeFilsSurSaQuantitePresente = IContenuRules.CalculerQuantiteCourante(arc.ContenuFils.Contenu) / arc.ContenuFils.Contenu.QuantiteInitiale;
            }

            // The ratio is capped at 1, so a child whose current quantity is above its initial
            // quantity never increases the root's share.
            if (ratioQuantiteRecueDansLeFilsSurSaQuantitePresente > decimal.One)
            {
                ratioQuantiteRecueDansLeFilsSurSaQuantitePresente = decimal.One;
            }

            //Application du ratio pour prendre en compte seylement la quantité du contenu fils dans le contenu racine
            quantiteIssueDuContenuRacineDansLeContenuFils *= ratioQuantiteRecueDansLeFilsSurSaQuantitePresente;

            //Ajout de la quantité issue du contenu racine dans le contenu fils
            if (_quantitesIssuesDuContenuRacineDansLesContenusEnfants.ContainsKey(arc.ContenuFils.Contenu.Id))
            {
                _quantitesIssuesDuContenuRacineDansLesContenusEnfants[arc.ContenuFils.Contenu.Id].Quantite = quantiteIssueDuContenuRacineDansLeContenuFils;
                _quantitesIssuesDuContenuRacineDansLesContenusEnfants[arc.ContenuFils.Contenu.Id].Pourcentage = CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(quantiteIssueDuContenuRacineDansLeContenuFils);
            }
            else
            {
                _quantitesIssuesDuContenuRacineDansLesContenusEnfants.Add(arc.ContenuFils.Contenu.Id, new RepartitionQuantiteContenu { Quantite = quantiteIssueDuContenuRacineDansLeContenuFils, Pourcentage = CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(quantiteIssueDuContenuRacineDansLeContenuFils) });
            }

            AlimenterDictionnaireContenusFilsAvecPlusieursPeres(arc, quantiteIssueDuContenuRacineDansLeContenuPourCetArc);
        }

        private void AlimenterDictionnaireContenusFilsAvecPlusieursPeres(ArbreArc arc, decimal quantiteIssueDuContenuRacineDansLeContenuFilsPArArcCourant)
        {
            if (arc.ContenuFils.ArcsContenusPeres.Count <= 1)
                return;

            if (!_quantitesIssuesDuContenuRacineDansLesContenusFilsParArc.ContainsKey(arc.ContenuFils.Contenu.Id))
            {
                _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc.Add(arc.ContenuFils.Contenu.Id, new Dictionary<Guid, RepartitionQuantiteContenu>());
            }


            if (!_quantitesIssuesDuContenuRacineDansLesContenusFilsParArc[arc.ContenuFils.Contenu.Id].ContainsKey(arc.ContenuPere.Contenu.Id))
            {
                _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc[arc.ContenuFils.Contenu.Id].Add(arc.ContenuPere.Contenu.Id, new RepartitionQuantiteContenu
                {
                    Quantite = 0,
                    Pourcentage = 0
                });
            }

            _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc[arc.ContenuFils.Contenu.Id][arc.ContenuPere.Contenu.Id].Quantite = quantiteIssueDuContenuRacineDansLeContenuFilsPArArcCourant;
            _quantitesIssuesDuContenuRacineDansLesContenusFilsParArc[arc.ContenuFils.Contenu.Id][arc.ContenuPere.Contenu.Id].Pourcentage = CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(quantiteIssueDuContenuRacineDansLeContenuFilsPArArcCourant);
        }

        /// <summary>
        /// Visiter un arc au postfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
        }

        /// <summary>
        /// Visiter un contenu au préfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
        }
        
        /// <summary>
        /// Visiter un contenu au postfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            Requires.NotNull(contenu, "contenu");

            //si contenu capacité et qu'il n'a pas encore de delta de remplissage, il faut le calculer ici,
            //car on est le seul visiteur qui calculer les quantité sortant d'un contenu ou non
            if (contenu.Contenu.TypeContenu == TypeContenuEnum.CapaciteContenant
                && !_contenusDeltaRemplissage.ContainsKey(contenu.Contenu.Id)
                && contenu.Contenu.QuantiteInitiale != decimal.Zero)
            {
                decimal pourcentageRemplissage =
                    (contenu.Contenu.QuantiteInitiale - contenu.QtParentCC) / contenu.Contenu.QuantiteInitiale;

                if (pourcentageRemplissage > decimal.Zero)
                {
                    _contenusDeltaRemplissage.Add(contenu.Contenu.Id, pourcentageRemplissage);
                }
            }
        }

        private decimal CalculerPourcentageQuantiteContenuSurQuantiteContenuRacine(decimal quantiteContenu)
        {
            return _quantiteContenuRacine > decimal.Zero ? quantiteContenu / _quantiteContenuRacine : decimal.Zero;
        }
    }

    /// <summary>
    /// Classe représentant la répartition de la quantité d'un contenu dans un autre contenu
    /// </summary>
    public class RepartitionQuantiteContenu
    {
        /// <summary>
        /// Quantité
        /// </summary>
        public decimal Quantite { get; set; }

        /// <summary>
        /// Pourcentage
        /// </summary>
        public decimal Pourcentage { get; set; }
    }
}
