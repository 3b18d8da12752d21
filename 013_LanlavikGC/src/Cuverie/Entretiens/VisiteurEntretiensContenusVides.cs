using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    /// <summary>
    /// Visiteur dédié à l'enregistrement des entretiens sur les contenus vides
    /// </summary>
    public class VisiteurEntretiensContenusVides : IVisiteurTraçabilite
    {

        #region Propriétés

        /// <summary>
        /// dictionnaire : Contient les contenus peres vides avec entretien sur chacun de ses conteneurs
        /// <para> clé : Id du contenu </para>
        /// <para> Valeur : Contenu </para>
        /// </summary>
        public Dictionary<Guid, GC.Cuverie.Traçabilite.Contenu> ListeContenusPeresVidesAvecEntretienParContenuId { get { return _listeContenusPeresVidesAvecEntretienParContenuId; } }
        /// <summary>
        /// Keyed by content id. Entries are added only by VisiterContenuPrefixe, at most one per
        /// content.
        /// </summary>
        private Dictionary<Guid, GC.Cuverie.Traçabilite.Contenu> _listeContenusPeresVidesAvecEntretienParContenuId = new Dictionary<Guid, GC.Cuverie.Traçabilite.Contenu>();

        /// <summary>
        /// Information de visite
        /// </summary>
        public BusinessResult Br { get { return _br; } }
        /// <summary>
        /// Collects the messages of every data query made during the visit, including failed ones.
        /// </summary>
        private BusinessResult _br = new BusinessResult();

        #endregion Propriétés

        #region Constructeur

        /// <summary>
        /// Initialise le visiteur d'entretiens `a l'aide des informations
        /// </summary>
        /// <param name="iVisiteurEntretienDataProvider">Accès aux données du visiteur</param>
        public VisiteurEntretiensContenusVides(IVisiteurEntretienDataProvider iVisiteurEntretienDataProvider)
        {
            _visiteurEntretienDataProvider = iVisiteurEntretienDataProvider;
        }

        #endregion Constructeur

        /// <summary>
        /// permet d'accéder à la couche data pour requeter la bdd
        /// </summary>
        private IVisiteurEntretienDataProvider _visiteurEntretienDataProvider;

        #region IVisiteurTraçabilite


        /// <summary>
        /// Only the prefix visit of contents does any work; the root and arc callbacks are left
        /// empty.
        /// </summary>
        public void TraiterContenuRacinePrefixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreContenu contenuRacine)
        {
            // Ne rien faire

        }
        public void TraiterContenuRacinePostfixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreContenu contenuRacine)
        {
            // Ne rien faire

        }
        public void VisiterArcPrefixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreArc arc,
            Lanlavik.GC.Cuverie.Traçabilite.InfoVisiteurTraçabilite infoVisiteur)
        {
            // Ne rien faire

        }
        public void VisiterArcPostfixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreArc arc,
            Lanlavik.GC.Cuverie.Traçabilite.InfoVisiteurTraçabilite infoVisiteur)
        {
            // Ne rien faire

        }

        /// <summary>
        /// Visite préfixe d'un contenu
        /// </summary>
        /// <param name="contenu">le contenu </param>
        /// <param name="infoVisiteur">Info de visite de l'arbre de traçabilité</param>
        public void VisiterContenuPrefixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreContenu contenu,
            Lanlavik.GC.Cuverie.Traçabilite.InfoVisiteurTraçabilite infoVisiteur)
        {
            // The ContainsKey test keeps a content reached through several paths from being
            // queried twice and from making Add throw on a duplicate key. The second test skips a
            // VPD content that has a parent in the same container.
            if (!this._listeContenusPeresVidesAvecEntretienParContenuId.ContainsKey(contenu.Contenu.Id) &&
            !contenu.ArcsContenusPeres.Where(arcPere => contenu.Contenu.TypeContenu == TypeContenuEnum.ContenantVPD && GuidHelper.IsEqual(arcPere.ContenuPere.Contenu.ContenantId, contenu.Contenu.ContenantId)).Select(arcPere => contenu.Contenu.Id).Any())
            {
                BusinessResult<Traçabilite.Contenu> resQueryEqRequestsOuEntretien = _visiteurEntretienDataProvider.DonnerContenuPereVideAvecEntretien(contenu.Contenu);
                // Messages are merged whether or not the query succeeded.
                this._br.Merge(resQueryEqRequestsOuEntretien);

                // A successful query that finds nothing adds no entry.
                if (resQueryEqRequestsOuEntretien.IsSuccess && resQueryEqRequestsOuEntretien.Value != null)
                {
                    this._listeContenusPeresVidesAvecEntretienParContenuId.Add(contenu.Contenu.Id, resQueryEqRequestsOuEntretien.Value);
                }
            }
        }

        /// <summary>
        /// Visite postfixée d'un contenu
        /// </summary>
        /// <param name="contenu">le contenu </param>
        /// <param name="infoVisiteur">Info de visite de l'arbre de traçabilité</param>
        public void VisiterContenuPostfixe(Lanlavik.GC.Cuverie.Traçabilite.ArbreContenu contenu,
            Lanlavik.GC.Cuverie.Traçabilite.InfoVisiteurTraçabilite infoVisiteur)
        {
            // Ne rien faire            
        }
        #endregion IVisiteurTraçabilite
    }
}
