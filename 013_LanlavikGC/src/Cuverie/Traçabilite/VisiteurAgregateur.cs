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
    /// Visiteur agrégeant la logique de plusieurs autres visiteurs
    /// </summary>
    public class VisiteurAgregateur : IVisiteurTraçabilite
    {
        /// <summary>
        /// The list is created once and exposed without a setter, so callers add child visitors to
        /// it. Each event is forwarded to them in list order.
        /// </summary>
        private List<IVisiteurTraçabilite> _visiteurs = new List<IVisiteurTraçabilite>();

        /// <summary>
        /// Visiteurs
        /// </summary>
        public List<IVisiteurTraçabilite> Visiteurs
        {
            get { return _visiteurs; }
        }

        /// <summary>
        /// Traitement du contenu racine au préfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
            // Children run in insertion order. If one visitor reads state that another writes
            // during the same event, the writer has to be added first.
            foreach (var visiteur in Visiteurs)
            {
                visiteur.TraiterContenuRacinePrefixe(contenuRacine);
            }
        }

        /// <summary>
        /// Traitement du contenu racine au postfixe
        /// </summary>
        /// <param name="contenuRacine">Contenu racine</param>
        public void TraiterContenuRacinePostfixe(ArbreContenu contenuRacine)
        {
            foreach (var visiteur in Visiteurs)
            {
                visiteur.TraiterContenuRacinePostfixe(contenuRacine);
            }
        }

        /// <summary>
        /// Visiter un arc au préfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            foreach (var visiteur in Visiteurs)
            {
                visiteur.VisiterArcPrefixe(arc, infoVisiteur);
            }
        }

        /// <summary>
        /// Visiter un arc au postfixe
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            foreach (var visiteur in Visiteurs)
            {
                visiteur.VisiterArcPostfixe(arc, infoVisiteur);
            }
        }

        /// <summary>
        /// Visiter un contenu au préfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            foreach (var visiteur in Visiteurs)
            {
                visiteur.VisiterContenuPrefixe(contenu, infoVisiteur);
            }
        }

        /// <summary>
        /// Visiter un contenu au postfixe
        /// </summary>
        /// <param name="contenu">Contenu</param>
        /// <param name="infoVisiteur">Informations visiteur</param>
        public void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            // An exception thrown by one child stops the loop, so later children never receive
            // this event.
            foreach (var visiteur in Visiteurs)
            {
                visiteur.VisiterContenuPostfixe(contenu, infoVisiteur);
            }
        }
    }
}
