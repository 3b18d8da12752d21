/*
 * Converts between Titre entities and their TitreUI wrappers in both directions, the wrapper
 * carrying the Titre in its Titre property. Single conversions map null to null, and list
 * conversions map element by element, keeping order and putting null entries where an element is
 * null.
 */
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public static class TitreUITransformation
    {
        public static Titre TransformationTitreUIVersTitre(TitreUI titreUI)
        {
            Titre titre = null;
            if (titreUI != null)
            {
                titre = titreUI.Titre;
            }

            return titre;
        }

        public static List<Titre> TransformationListeTitreUIVersListeTitre(List<TitreUI> listeTitresUI)
        {
            List<Titre> resultat = new List<Titre>();
            // A null list is not accepted: foreach over it throws NullReferenceException.
            foreach (TitreUI titreUI in listeTitresUI)
            {
                resultat.Add(TransformationTitreUIVersTitre(titreUI));
            }

            return resultat;
        }

        public static TitreUI TransformationTitreVersTitreUI(Titre titre)
        {
            TitreUI titreUI = null;
            if (titre != null)
            {
                // Each call makes a new wrapper around the same Titre instance.
                titreUI = new TitreUI();
                titreUI.Titre = titre;
            }
            return titreUI;
        }

        public static List<TitreUI> TransformationListeTitreVersListeTitreUI(List<Titre> listeTitres)
        {
            List<TitreUI> resultat = new List<TitreUI>();
            foreach (Titre unTitre in listeTitres)
            {
                resultat.Add(TransformationTitreVersTitreUI(unTitre));
            }

            return resultat;
        }
    }
}
