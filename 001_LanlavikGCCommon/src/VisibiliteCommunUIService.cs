using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Rights;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Process-wide cache of menu visibility by concept. Entries stay until they are removed by
    /// concept or the whole cache is cleared.
    /// </summary>
    public static class VisibiliteCommunUIService
    {
        #region Variable generale

        private static List<VisibiliteCommun> _listeVisibilite = new List<VisibiliteCommun>();

        #endregion

        /// <summary>
        /// Méthode permettant de récupérer une visibilité du menu pour le concept donnée.
        /// </summary>
        /// <param name="concept">Concept dont on souhaite connaître l'état de la visibilité.</param>
        /// <returns>
        /// L'object VisibiliteCommun concernée voir null en cas d'erreur.
        /// </returns>
        public static VisibiliteCommun DonnerVisibiliter(VisibiliteCommunEnum concept)
        {
            BusinessResult result;

            VisibiliteCommun visibilite = null;

            // Cache hit: the service is not called.
            visibilite = _listeVisibilite.Find(visi => visi.Concept == concept);

            if (visibilite == null)
            {
                visibilite = ServiceProviderHelper<IVisibiliteCommunService>.Instance.ChargerVisibilite(concept, out result);

                // Only a result without violations is cached. After an error the errors are shown
                // and whatever the service returned is handed back uncached, so the next call asks
                // the service again.
                if (result.HasViolations() == false)
                {
                    _listeVisibilite.Add(visibilite);
                }
                else
                {
                    AffichageErreurs.Afficher(result);
                }

            }

            return visibilite;
        }

        /// <summary>
        /// Méthode qui permet à l'utilisateur de notifier la liste des visibilitées à jour.
        /// Elle supprime les visibilités du concept passé en paramètre de la liste de celles déja en mémoire.
        /// </summary>
        /// <param name="concept">Concept à supprimer.</param>
        public static void NotifierChangementVisibilite(VisibiliteCommunEnum concept)
        {
            // Removing the entry makes the next DonnerVisibiliter reload that concept from the
            // service.
            _listeVisibilite.RemoveAll(visi => visi.Concept == concept);
        }

        /// <summary>
        /// Méthode permettant de connaitre la visibilité d'un concept.
        /// </summary>
        /// <param name="concept">Concept que l'on veux connaitre.</param>
        /// <returns>True si le concept est visible.</returns>
        public static bool EstVisibleConcept(VisibiliteCommunEnum concept)
        {
            // Uses the cached entry when there is one, otherwise loads it through
            // DonnerVisibiliter.
            VisibiliteCommun visibilite = DonnerVisibiliter(concept);
            return visibilite != null && visibilite.Visible;
        }

        /// <summary>
        /// Méthode permettant de connaitre le droit associé aux visibilités.
        /// </summary>
        /// <param name="concept">Concept que l'on veux connaitre.</param>
        /// <returns>Le type de droit associée. (None or Read)</returns>
        public static RightType DonnerDroitConcept(VisibiliteCommunEnum concept)
        {
            // Only two rights come out of this: None for a hidden concept and Read for a visible
            // one.
            VisibiliteCommun visibilite = DonnerVisibiliter(concept);
            if (visibilite == null || !visibilite.Visible)
            {
                return RightType.None;
            }

            return RightType.Read;
        }

        /// <summary>
        /// Méthode permet d'ajouter une visibilité à la liste des visibilitées.
        /// </summary>
        /// <param name="visibilite">Objet VisibiliteCommun à ajouter a la liste.</param>
        public static void AjouterVisibilite(VisibiliteCommun visibilite)
        {
            // Null is ignored and the first entry for a concept is kept, so a reload never
            // replaces an existing visibility. Call NotifierChangementVisibilite first to refresh
            // one.
            if (visibilite != null)
            {
                if (_listeVisibilite.Find(visi => visi.Concept == visibilite.Concept) == null)
                {
                    _listeVisibilite.Add(visibilite);
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter les concepts demandés en fonction de leur famille.
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille des concepts.</param>
        /// <param name="conceptsCommun">Liste des concepts.</param>
        public static void AjouterFamilleConcept(VisibiliteFamilleEnum visibiliteFamilleEnum, List<VisibiliteCommunEnum> conceptsCommun)
        {
            // Flag test, so a combined family that includes Base also adds Cordees. It is added
            // even if the list already holds it.
            if ((visibiliteFamilleEnum & VisibiliteFamilleEnum.Base) == VisibiliteFamilleEnum.Base)
            {
                conceptsCommun.Add(VisibiliteCommunEnum.Cordees);
            }
        }

        /// <summary>
        /// Méthode pour charger toute une famille de concepts de visibilité.
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille de concepts.</param>
        public static void ChargerListeVisibilite(VisibiliteFamilleEnum visibiliteFamilleEnum)
        {
            // Starts from an empty list, so only the concepts of the family are requested.
            List<VisibiliteCommunEnum> listeConceptMenu = new List<VisibiliteCommunEnum>();

            ChargerListeVisibilite(visibiliteFamilleEnum, listeConceptMenu);
        }

        /// <summary>
        /// Méthode pour charger une liste de concepts de visbilite.
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille de concepts.</param>
        /// <param name="conceptsCommun">Liste de concepts.</param>
        public static void ChargerListeVisibilite(VisibiliteFamilleEnum visibiliteFamilleEnum, List<VisibiliteCommunEnum> conceptsCommun)
        {
            List<VisibiliteCommun> listeChargee = null;

            AjouterFamilleConcept(visibiliteFamilleEnum, conceptsCommun);

            // The service fills listeChargee through ref. It may stay null, and nothing is added
            // then.
            ServiceProviderHelper<IVisibiliteCommunService>.Instance.ChargerListeVisibilite(conceptsCommun, ref listeChargee);
            if (listeChargee != null)
            {
                foreach (VisibiliteCommun visi in listeChargee)
                {
                    AjouterVisibilite(visi);
                }
            }
        }

        /// <summary>
        /// Clears every concept, so each one is fetched again on next use.
        /// </summary>
        public static void InvaliderDonnees()
        {
            _listeVisibilite.Clear();
        }
    }
}
