using System;
using System.Collections.Generic;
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
    /// Gathers the movement ids of every arc left during the traversal. The set removes duplicates
    /// from arcs visited more than once.
    /// </summary>
    public class VisiteurTraçabiliteListeMouvements : IVisiteurTraçabilite
    {
        //liste mouvements
        private HashSet<Guid> _listeMouvements = new HashSet<Guid>();

        /// <summary>
        /// Liste des mouvements
        /// </summary>
        public HashSet<Guid> ListeMouvements { get { return _listeMouvements; } }

        /// <summary>
        /// Traitement du contenu racine au préfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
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
        }

        /// <summary>
        /// Visiter un arc au postfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            // This is collected postfix, so an arc's movement is recorded once its subtree has
            // been visited. Arcs visited more than once add only one id.
            ListeMouvements.Add(arc.Arc.MvtId);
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
        }
    }
}
