// Missing from the first commit, written from its callers (VisibiliteGestionComUIService, GestionComDroit and the
// screens of parts 005 and 015) and as its GestionCom and common counterparts are: the per-process cache of the ComptaMat
// concepts' visibility, loaded through the GestionCom visibility service. No file shows which ComptaMat concepts a
// family holds: a family preloads none, each concept loads on its first use.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat
{
    public static class VisibiliteComptaMatUIService
    {
        private static readonly List<VisibiliteComptaMat> _listeVisibilite = new List<VisibiliteComptaMat>();

        /// <summary>The concept's visibility, from the cache or else from the service; null when the service fails.</summary>
        public static VisibiliteComptaMat DonnerVisibiliter(VisibiliteComptaMatEnum concept)
        {
            VisibiliteComptaMat visibilite = _listeVisibilite.Find(visi => visi.Concept == concept);
            if (visibilite == null)
            {
                List<VisibiliteGestionCom> listeGestionCom;
                List<VisibiliteComptaMat> listeComptaMat;
                List<VisibiliteCommun> listeCommun;
                BusinessResult br;
                ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerListeVisibilite(
                    new List<VisibiliteGestionComEnum>(), new List<VisibiliteComptaMatEnum> { concept }, new List<VisibiliteCommunEnum>(),
                    out listeGestionCom, out listeComptaMat, out listeCommun, out br);
                if (!br.IsSuccess)
                {
                    AffichageErreurs.Afficher(br);
                }
                else if (listeComptaMat != null)
                {
                    visibilite = listeComptaMat.Find(visi => visi.Concept == concept);
                    AjouterVisibilite(visibilite);
                }
            }
            return visibilite;
        }

        public static bool EstVisibleConcept(VisibiliteComptaMatEnum concept)
        {
            VisibiliteComptaMat visibilite = DonnerVisibiliter(concept);
            return visibilite != null && visibilite.Visible;
        }

        /// <summary>Ignores null and any concept already cached.</summary>
        public static void AjouterVisibilite(VisibiliteComptaMat visibilite)
        {
            if (visibilite != null && _listeVisibilite.Find(visi => visi.Concept == visibilite.Concept) == null)
            {
                _listeVisibilite.Add(visibilite);
            }
        }

        public static void NotifierChangementVisibilite(VisibiliteComptaMatEnum concept)
        {
            _listeVisibilite.RemoveAll(visi => visi.Concept == concept);
        }

        public static void AjouterFamilleConcept(VisibiliteFamilleEnum visibiliteFamilleEnum, List<VisibiliteComptaMatEnum> conceptsComptaMat)
        {
        }

        /// <summary>Loads the family's concepts of the three domains in one call.</summary>
        public static void ChargerListeVisibilite(VisibiliteFamilleEnum visibiliteFamilleEnum)
        {
            GestionCom.VisibiliteGestionComUIService.ChargerListeVisibilite(visibiliteFamilleEnum);
        }

        public static void InvaliderDonnees()
        {
            _listeVisibilite.Clear();
        }
    }
}
