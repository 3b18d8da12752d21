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
    /// Collects the ancestor contents whose contribution to a visited content reaches a percentage
    /// of that content's initial quantity. While at most one significant source is found per
    /// content, it also collects the homogeneous ones. State accumulates across calls and is never
    /// cleared, so use a new instance for each trace.
    /// </summary>
    public class VisiteurContenusAscendantsSignificatifs : IVisiteurTraçabilite
    {
        private decimal _pourcentageVolumeInferieurIgnore;
        private bool _unSeulContenuParGroupeContenants;

        /// <summary>
        /// The sets below hold the results. The two id sets act as quick caches that keep a content
        /// from being reclassified.
        /// </summary>
        private HashSet<Contenu> _contenusSignificatifs = new HashSet<Contenu>(); //liste contenus significatifs
        /// <summary>
        /// This flag is one-way. Once set to false, no later content is added to the homogeneous
        /// set, and only TraiterContenuRacinePrefixe sets it back to true.
        /// </summary>
        private bool _calculerContenuHomogene = true; //flag calcul contenu homogene
        private HashSet<Contenu> _contenusHomogenes = new HashSet<Contenu>(); //liste contenus homogènes

        private HashSet<System.Guid> _contenusSignificatifsId = new HashSet<Guid>();    //liste contenus significatifs - cache d'accès rapide
        private HashSet<Guid> _contenusNonSignificatifsId = new HashSet<Guid>();        //liste contenus non significatifs - cache d'accès rapide

        /// <summary>
        /// Liste des contenus significatifs
        /// </summary>
        public List<Contenu> ContenusSignificatifs { get { return _contenusSignificatifs.ToList(); } }

        /// <summary>
        /// Liste des contenus homogènes
        /// </summary>
        public List<Contenu> ContenusHomogenes { get { return _contenusHomogenes.ToList(); } }

        /// <summary>
        /// Constructeur
        /// </summary>
        public VisiteurContenusAscendantsSignificatifs()
        {
            // With a zero percentage the threshold is zero, so every father arc with a
            // non-negative quantity counts as significant.
            _pourcentageVolumeInferieurIgnore = decimal.Zero;
            _unSeulContenuParGroupeContenants = false;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pourcentageVolumeInferieurIgnore">Pourcentage de volume en-dessous duquel le contenu est considéré comme non significatif</param>
        /// <param name="unSeulContenuParGroupeContenants">Spécifie si un seul contenu est retourné par groupe de contenants</param>
        public VisiteurContenusAscendantsSignificatifs(decimal pourcentageVolumeInferieurIgnore, bool unSeulContenuParGroupeContenants)
        {
            _pourcentageVolumeInferieurIgnore = pourcentageVolumeInferieurIgnore;
            _unSeulContenuParGroupeContenants = unSeulContenuParGroupeContenants;
        }

        /// <summary>
        /// Traitement du contenu racine au préfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
            // The root always counts as both significant and homogeneous. Its id is recorded
            // first, so it is never marked non-significant later.
            _calculerContenuHomogene = true;        //si contenu racine est au moins significatif, alors il est homogène
            _contenusSignificatifsId.Add(contenuRacine.Contenu.Id);
            _contenusSignificatifs.Add(contenuRacine.Contenu);
            _contenusHomogenes.Add(contenuRacine.Contenu);
        }

        /// <summary>
        /// Visiter un contenu au préfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            int significants = 0;
            List<Contenu> contenusVerifies = new List<Contenu>();
            Dictionary<System.Guid, decimal> quantiteContenus = new Dictionary<System.Guid, decimal>();
            Dictionary<System.Guid, List<Contenu>> contenusParGroup = new Dictionary<System.Guid, List<Contenu>>();
            
            // A content already judged non-significant passes that status on to its fathers
            // without counting quantities, unless a father has already been found significant
            // elsewhere.
            if (_contenusNonSignificatifsId.Contains(contenu.Contenu.Id))
            {
                //le contenu peut ne pas être significatif sur un autre chemin, donc on propage flag non significatif
                foreach (var arc in contenu.ArcsContenusPeres)
                {
                    //on ne retire pas un contenu déjà considéré significatif par le backward
                    if (!_contenusSignificatifsId.Contains(arc.ContenuPere.Contenu.Id))
                    {
                        _contenusNonSignificatifsId.Add(arc.ContenuPere.Contenu.Id);
                    }
                }

                return;
            }

            //calcul quantité non significative pour ce contenu
            decimal quantiteNonSignificative = contenu.Contenu.QuantiteInitiale * _pourcentageVolumeInferieurIgnore;

            //on passe en revue tous les contenus pères
            foreach (var arcPere in contenu.ArcsContenusPeres)
            {
                //vérif arc contenant le groupe
                if (!GuidHelper.IsNullOrEmpty(arcPere.Arc.GroupeContenuPereId))
                {
                    //quantité totale du groupe
                    if (quantiteContenus.ContainsKey(arcPere.Arc.GroupeContenuPereId.Value))
                    {
                        // The group total sums the arc quantities of its fathers, just as
                        // ungrouped fathers are tested on the arc quantity.
                        quantiteContenus[arcPere.Arc.GroupeContenuPereId.Value] += arcPere.Arc.Quantite;
                    }
                    else
                    {
                        quantiteContenus[arcPere.Arc.GroupeContenuPereId.Value] = arcPere.Arc.Quantite;
                    }

                    //contenus du groupe
                    if (!contenusParGroup.ContainsKey(arcPere.Arc.GroupeContenuPereId.Value))
                    {
                        contenusParGroup[arcPere.Arc.GroupeContenuPereId.Value] = new List<Contenu>();
                    }

                    contenusParGroup[arcPere.Arc.GroupeContenuPereId.Value].Add(arcPere.ContenuPere.Contenu);
                }
                else
                {
                    // The test is inclusive: an arc exactly equal to the threshold is significant.
                    if (quantiteNonSignificative <= arcPere.Arc.Quantite)
                    {
                        contenusVerifies.Add(arcPere.ContenuPere.Contenu);
                        significants++;
                    }
                    else if (!_contenusSignificatifsId.Contains(arcPere.ContenuPere.Contenu.Id))
                    {
                        _contenusNonSignificatifsId.Add(arcPere.ContenuPere.Contenu.Id);
                    }
                }
            }

            //vérifier les contenus des groupes
            foreach (var groupe in quantiteContenus)
            {
                // A significant group counts as a single source for the homogeneity test, whatever
                // number of contents it holds.
                if (quantiteNonSignificative <= groupe.Value)
                {
                    //le groupe de contenus père représente au moins une part de volume alimentant significatif,
                    //on considère tous les contenus du groupe comme significatifs
                    if (_unSeulContenuParGroupeContenants)
                    {
                        // With this option, only the first content of the group, in father-arc
                        // order, is kept.
                        contenusVerifies.Add(contenusParGroup[groupe.Key].First());
                    }
                    else
                    {
                        foreach (Contenu contenu2 in contenusParGroup[groupe.Key])
                        {
                            contenusVerifies.Add(contenu2);
                        }
                    }
                    
                    significants++;
                }
                else
                {
                    //aucun contenu du groupe n'est significatif
                    foreach (var contenu2 in contenusParGroup[groupe.Key])
                    {
                        // A content already known as significant keeps that status even when it is
                        // reached through a non-significant group.
                        if (!_contenusSignificatifsId.Contains(contenu2.Id))
                        {
                            _contenusNonSignificatifsId.Add(contenu2.Id);
                        }
                    }
                }
            }

            //plus d'un contenu significatif, on peut arrêter là
            if (significants > 1)
            {
                _calculerContenuHomogene = false;
            }

            //ajout des contenus significatifs
            foreach (var contenuSignificatif in contenusVerifies)
            {
                // If a content is significant on any path, that overrides an earlier
                // non-significant mark.
                _contenusNonSignificatifsId.Remove(contenuSignificatif.Id);
                _contenusSignificatifsId.Add(contenuSignificatif.Id);
                _contenusSignificatifs.Add(contenuSignificatif);

                if (_calculerContenuHomogene)
                {
                    _contenusHomogenes.Add(contenuSignificatif);
                }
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
        /// Visiter un contenu au postfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
        }

        /// <summary>
        /// Visiter un arc au préfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
        }

        /// <summary>
        /// Visiter un arc au postfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
        }
    }
}
