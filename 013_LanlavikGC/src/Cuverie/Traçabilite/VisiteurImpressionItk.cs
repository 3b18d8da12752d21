using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Visitor filled during a traceability walk. Each list keeps insertion order and skips
    /// duplicates, except the fill list, which can repeat an ID seen twice. A new instance starts
    /// with empty collections, so reuse across walks accumulates results.
    /// </summary>
    public class VisiteurImpressionItk : IVisiteurTraçabilite
    {
        private List<Guid> listeMvtIdVendange = new List<Guid>();
        /// <summary>
        /// Liste des ID Mvt des arcs dont le contenu pere est une vendange.
        /// </summary>
        public List<Guid> ListeMvtIdVendange
        {
            get
            {
                return listeMvtIdVendange;
            }
            private set
            {
                listeMvtIdVendange = value;
            }
        }

        private List<Guid> listeMvtIdSorties = new List<Guid>();
        /// <summary>
        /// Liste des ID contenus des arcs dont le type contenu fils est une sortie.
        /// </summary>
        public List<Guid> ListeMvtIdSorties
        {
            get
            {
                return listeMvtIdSorties;
            }
            private set
            {
                listeMvtIdSorties = value;
            }
        }



        private List<Guid> listeOperationContenuId = new List<Guid>();
        /// <summary>
        /// Liste des ID Contenus des arcs au sens descendant dont le contenu fils est une opération simple ou d'assemblage, ainsi que des contenus racines sans père.
        /// </summary>
        public List<Guid> ListeOperationsContenuId
        {
            get
            {
                return listeOperationContenuId;
            }
            private set
            {
                listeOperationContenuId = value;
            }
        }


        private List<Guid> listeContenuIdRemplissage = new List<Guid>();
        /// <summary>
        /// Liste des ID contenu de type contenant qui ont été remplis pendants certaines opérations (cf. TypeOperation)
        /// </summary>
        public List<Guid> ListeContenuIdRemplissage
        {
            get
            {
                return listeContenuIdRemplissage;
            }
            private set
            {
                listeContenuIdRemplissage = value;
            }
        }


        private Dictionary<Guid, ContenantDateDebutDateFin> contenantDateDebutDateFinParContenuId = new Dictionary<Guid, ContenantDateDebutDateFin>();
        /// <summary>
        /// Dictionnaire des contenants et leurs dates début et fin de possession du produit. La clé est l'ID contenu du produit conservé et la valeur est la classe contenant les 3 informations.
        /// </summary>
        public Dictionary<Guid, ContenantDateDebutDateFin> ContenantDateDebutDateFinParContenuId
        {
            get
            {
                return contenantDateDebutDateFinParContenuId;
            }
            private set
            {
                contenantDateDebutDateFinParContenuId = value;
            }
        }


        /// <summary>
        /// Traite le contenu racine du prefixe.
        /// </summary>
        /// <param name="contenuRacine">Le contenu racine du prefixe.</param>
        public void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine)
        {
            Requires.NotNull(contenuRacine, "contenuRacine");

            // A root with no parent arc has no operation feeding it, so it is counted as an
            // operation itself. The Contains check keeps the list free of repeats when several
            // roots share a content.
            if (contenuRacine.ArcsContenusPeres.Count == 0 && !ListeOperationsContenuId.Contains(contenuRacine.Contenu.Id))
            {
                ListeOperationsContenuId.Add(contenuRacine.Contenu.Id);
            }
        }

        /// <summary>
        /// Traite le contenu racine du postfixe.
        /// </summary>
        /// <param name="contenuRacine">Le contenu racine du postfixe.</param>
        public void TraiterContenuRacinePostfixe(ArbreContenu contenuRacine)
        {
            // Nothing to do.
        }

        /// <summary>
        /// Visite un arc du prefixe pour complétion des informations de l'itinéraire technique.
        /// </summary>
        /// <param name="arc">L'arc à visiter.</param>
        /// <param name="infoVisiteur">Les informations du visiteur.</param>
        public void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            // Harvest inputs and operations are only gathered walking downward; outgoing movements
            // only walking upward. Switching the direction of a walk changes which lists get
            // filled.
            if (infoVisiteur.SensParcours == SensParcours.VersFils) // En descendant on a la liste des conteanants, des mouvements de vendange en entrées
            {
                // Si le mouvement pere est une vendange alors on ajoute son ID mouvement à la liste.
                if (arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Vendange
                    || arc.ContenuPere.Contenu.TypeContenu == TypeContenuEnum.VendangeConsolidation)
                {
                    // Keyed on the arc's movement ID, not the content ID, so two arcs of the same
                    // movement add it once.
                    if (!ListeMvtIdVendange.Contains(arc.Arc.MvtId))
                    {
                        ListeMvtIdVendange.Add(arc.Arc.MvtId);
                    }
                }

                // Si le contenu fils est une opération d'assemblage ou simple, il faut ajouter l'ID à la liste.
                if ((arc.ContenuFils.Contenu.TypeContenu == TypeContenuEnum.Assemblage || arc.ContenuFils.Contenu.TypeContenu == TypeContenuEnum.Simple)
                    && !ListeOperationsContenuId.Contains(arc.ContenuFils.Contenu.Id))
                {
                    ListeOperationsContenuId.Add(arc.ContenuFils.Contenu.Id);
                }
            }
            else // Au sens ascendant les arcs donnent la liste des sortie des contenants.
            {
                // Si le contenu fils est une sortie, on ajoute l'ID du contenu fils à la liste.
                if (arc.ContenuFils.Contenu.TypeContenu == TypeContenuEnum.Sortie && !ListeMvtIdSorties.Contains(arc.ContenuFils.Contenu.Id))
                {
                    // This stores the child content ID, not a movement ID, even though the list
                    // name says movement.
                    ListeMvtIdSorties.Add(arc.ContenuFils.Contenu.Id);
                }
            }

            ContenantDateDebutDateFin contenantDateDebutDateFin; //déclaration d'une variable qui contiendra les retours de la mthode TryGetValue()

            //On cherche la date de début et la date de fin, pour chaque contenant, pendant laquelle le contenu fils était dans ce contenant.
            if (infoVisiteur.SensParcours == SensParcours.VersFils //déclenchement de la méthode uniquement dans le sens descendant 
                && ContenantDateDebutDateFinParContenuId.TryGetValue(arc.ContenuFils.Contenu.Id, out contenantDateDebutDateFin) == false)// le contenu fils n'a pas encore été vu == ne contient pas d'information 
            {
                // Le contenant n'a pas encore été traité, on l'ajoute au dictionnaire.
                ContenantDateDebutDateFin nouveauContenantDateDebutDateFin = new ContenantDateDebutDateFin();

                // Ajout des infos à la classe qui ajoutera au Dictionnaire.

                if (!GuidHelper.IsNullOrEmpty(arc.ContenuFils.Contenu.ContenantId))
                {
                    nouveauContenantDateDebutDateFin.ContenantId = (Guid)arc.ContenuFils.Contenu.ContenantId;

                    nouveauContenantDateDebutDateFin.DateDebut = arc.ContenuFils.Contenu.DtCreation;

                    // S'il existe un arc fils au contenu fils courant alors la date fin est la date de création de ce contenu fils.
                    if (arc.ContenuFils.ArcsContenusFils.Count > 0)
                    {
                        // Only the first child arc is used as the end date. With several children,
                        // for example a split into two tanks, the other children's dates are
                        // ignored.
                        nouveauContenantDateDebutDateFin.DateFin = arc.ContenuFils.ArcsContenusFils[0].ContenuFils.Contenu.DtCreation;
                    }
                    // Si il n'y a pas de contenu fils alors la date fin est la date du jour.
                    else
                    {
                        // Content still in the tank has an open period. DateTime.Now makes the
                        // result depend on when the walk runs.
                        nouveauContenantDateDebutDateFin.DateFin = DateTime.Now;
                    }

                    ContenantDateDebutDateFinParContenuId.Add(arc.ContenuFils.Contenu.Id, nouveauContenantDateDebutDateFin);
                }
            }
        }

        /// <summary>
        /// Visite un arc du postfixe pour complétion des informations de l'itinéraire technique.
        /// </summary>
        /// <param name="arc">L'arc à visiter.</param>
        /// <param name="infoVisiteur">Les informations du visiteur.</param>
        public void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur)
        {
            // Nothing to do.
        }

        /// <summary>
        /// Visite le contenu du prefixe.
        /// </summary>
        /// <param name="contenu">Le contenu visité.</param>
        /// <param name="infoVisiteur">L'information du visiteur.</param>
        public void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            Requires.NotNull(contenu, "contenu");
            Requires.NotNull(infoVisiteur, "infoVisiteur");

            // Dans le cas du sens descendant, s'il y a un MvtContent en père. C'est peut être un contenant remplis pendant une opérations particulières.
            if (infoVisiteur.SensParcours == SensParcours.VersFils && contenu.ArcsContenusPeres.Count == 1)
            {
                if (contenu.ArcsContenusPeres[0].ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Vendange ||
                    contenu.ArcsContenusPeres[0].ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Prevision ||
                    contenu.ArcsContenusPeres[0].ContenuPere.Contenu.TypeContenu == TypeContenuEnum.Timbrage ||
                    contenu.ArcsContenusPeres[0].ContenuPere.Contenu.TypeContenu == TypeContenuEnum.VendangeConsolidation)
                {
                    // The child of the parent arc is the visited content itself. No Contains check
                    // here, so a content visited twice is added twice.
                    listeContenuIdRemplissage.Add(contenu.ArcsContenusPeres[0].ContenuFils.Contenu.Id);
                }
            }
        }

        /// <summary>
        /// Visite le contenu du postfixe.
        /// </summary>
        /// <param name="contenu">Le contenu visité.</param>
        /// <param name="infoVisiteur">L'information du visiteur.</param>
        public void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            // Nothing to do.
        }
    }
}
