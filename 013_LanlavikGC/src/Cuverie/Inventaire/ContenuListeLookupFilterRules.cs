/*
 * Prepares the fill-state and display options of a ContenuListeLookupFilter and reads the fill
 * states back as one TypeRemplissageEnum mask. As for container types, each fill state has a VPD
 * value, an active flag copied from it, and a Disponible flag. Both initialisers select every fill
 * state but differ in how groups and barrel stacks are shown.
 * DefinirTypesRemplissagesPourUnTypeMvtDetail narrows the fill states according to the operation
 * type.
 */
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>
    /// Règles de gestion pour <see cref="ContenuListeLookupFilter" />
    /// </summary>
    public static class ContenuListeLookupFilterRules
    {
        /// <summary>
        /// Initialiser le filtre
        /// </summary>
        /// <param name="contenuListeLookupFilter">Valeur du filtre</param>
        public static void Initialiser(ContenuListeLookupFilter contenuListeLookupFilter)
        {
            // VPD values come first because the active flags below copy them.
            contenuListeLookupFilter.TypeRemplissageVideVPD = true;
            contenuListeLookupFilter.TypeRemplissageEnVidangeVPD = true;
            contenuListeLookupFilter.TypeRemplissagePleinVPD = true;

            contenuListeLookupFilter.TypeRemplissageVide = contenuListeLookupFilter.TypeRemplissageVideVPD;
            contenuListeLookupFilter.TypeRemplissageEnVidange = contenuListeLookupFilter.TypeRemplissageEnVidangeVPD;
            contenuListeLookupFilter.TypeRemplissagePlein = contenuListeLookupFilter.TypeRemplissagePleinVPD;

            contenuListeLookupFilter.TypeRemplissageVideDisponible = true;
            contenuListeLookupFilter.TypeRemplissageEnVidangeDisponible = true;
            contenuListeLookupFilter.TypeRemplissagePleinDisponible = true;

            // Unlike InitialiserPourToutVoir, this also makes the vintage, product family and
            // product choices available.
            contenuListeLookupFilter.MillesimesDisponible = true;
            contenuListeLookupFilter.FamPdtsDisponible = true;
            contenuListeLookupFilter.ProduitsDisponible = true;

            contenuListeLookupFilter.FiltreGroupeContenantDisponible = true;
            // AucunGroupeContenant is the value
            // ContenantListeLookupFilterRules.ExtraireTypeContenant treats as no group
            // restriction, whereas InitialiserPourToutVoir starts from ContenantsSansGroupes.
            contenuListeLookupFilter.FiltreGroupeContenant = FiltreGroupeContenantEnum.AucunGroupeContenant;

            // Barrel stacks start at AucunePileBarrique here, against BarriquesSansPiles in
            // InitialiserPourToutVoir; all three stack-content inclusions are switched on below.
            contenuListeLookupFilter.FiltrePileBarriques = FiltrePileBarriquesEnum.AucunePileBarrique;

            contenuListeLookupFilter.MasquerContenuAvecProduitMout = false;

            contenuListeLookupFilter.IntegrerContenusPleinsPilesBarriques = true;
            contenuListeLookupFilter.IntegrerContenusVidesPilesBarriques = true;
            contenuListeLookupFilter.IntegrerContenusVidesPilesBarriquesPleines = true;

            contenuListeLookupFilter.FiltrePileBarriquesDisponible = true;

            // The time-of-passage filter is created only when missing, so calling an initialiser
            // again keeps an existing one with its settings.
            if (contenuListeLookupFilter.TempsPassagesFiltre == null)
            {
                contenuListeLookupFilter.TempsPassagesFiltre = new TempsPassageLookupFilter();
            }
        }

        /// <summary>
        /// Initialiser le filtre pour afficher tous les éléments
        /// </summary>
        /// <param name="contenuListeLookupFilter">Valeur du filtre</param>
        public static void InitialiserPourToutVoir(ContenuListeLookupFilter contenuListeLookupFilter)
        {
            contenuListeLookupFilter.TypeRemplissageVideVPD = true;
            contenuListeLookupFilter.TypeRemplissageEnVidangeVPD = true;
            contenuListeLookupFilter.TypeRemplissagePleinVPD = true;

            contenuListeLookupFilter.TypeRemplissageVide = contenuListeLookupFilter.TypeRemplissageVideVPD;
            contenuListeLookupFilter.TypeRemplissageEnVidange = contenuListeLookupFilter.TypeRemplissageEnVidangeVPD;
            contenuListeLookupFilter.TypeRemplissagePlein = contenuListeLookupFilter.TypeRemplissagePleinVPD;

            contenuListeLookupFilter.TypeRemplissageVideDisponible = true;
            contenuListeLookupFilter.TypeRemplissageEnVidangeDisponible = true;
            contenuListeLookupFilter.TypeRemplissagePleinDisponible = true;

            // Cet élément là n'est pas défini comme VPD car il n'est pas un filtre appliqué au chargement de l'élément
            // Mais plutôt un filtre permettant de choisir quels éléments afficher (uniquement les contenants, les lots, les groupes de contenants ou tous)
            // Donc on applique au start up les contenants sans les groupes
            contenuListeLookupFilter.FiltreGroupeContenantDisponible = true;
            contenuListeLookupFilter.FiltreGroupeContenant = FiltreGroupeContenantEnum.ContenantsSansGroupes;

            contenuListeLookupFilter.FiltrePileBarriques = FiltrePileBarriquesEnum.BarriquesSansPiles;
            contenuListeLookupFilter.FiltrePileBarriquesDisponible = true;

            // Only this initialiser sets ContenusAyantUneDescendance; Initialiser leaves it as it
            // was.
            contenuListeLookupFilter.ContenusAyantUneDescendance = true;

            contenuListeLookupFilter.MasquerContenuAvecProduitMout = false;

            contenuListeLookupFilter.IntegrerContenusPleinsPilesBarriques = true;
            contenuListeLookupFilter.IntegrerContenusVidesPilesBarriques = true;
            contenuListeLookupFilter.IntegrerContenusVidesPilesBarriquesPleines = true;

            contenuListeLookupFilter.FiltrePileBarriquesDisponible = true;

            if (contenuListeLookupFilter.TempsPassagesFiltre == null)
            {
                contenuListeLookupFilter.TempsPassagesFiltre = new TempsPassageLookupFilter();
            }
        }

        /// <summary>
        /// Extraire le type de remplissage du filtre
        /// </summary>
        /// <param name="contenuListeLookupFilter">valeur du filtre</param>
        /// <returns>type de remplissage</returns>
        public static TypeRemplissageEnum ExtraireTypeRemplissage(ContenuListeLookupFilter contenuListeLookupFilter)
        {
            // Same pattern as the container-type mask: Inconnu seeds the result and is OR-ed for
            // each unchecked state. Example: with Vide and Plein checked and EnVidange not, the
            // result is Inconnu | Vide | Plein.
            TypeRemplissageEnum valeurRetour = TypeRemplissageEnum.Inconnu;
            valeurRetour |= (contenuListeLookupFilter.TypeRemplissageVide ? TypeRemplissageEnum.Vide : TypeRemplissageEnum.Inconnu);
            valeurRetour |= (contenuListeLookupFilter.TypeRemplissageEnVidange ? TypeRemplissageEnum.EnVidange : TypeRemplissageEnum.Inconnu);
            valeurRetour |= (contenuListeLookupFilter.TypeRemplissagePlein ? TypeRemplissageEnum.Plein : TypeRemplissageEnum.Inconnu);
            return valeurRetour;
        }

        /// <summary>
        /// Calcul les types de remplissage dispos pour un type de détail mvt et définit à true vide ou plein en fct des paramètres
        /// </summary>
        /// <param name="contenuListeLookupFilter">valeur du filtre</param>
        /// <param name="typeMvtDetail">type d'opération</param>
        /// <param name="typeMvtId">type de mouvement</param>
        public static void DefinirTypesRemplissagesPourUnTypeMvtDetail(ContenuListeLookupFilter contenuListeLookupFilter, TypeMvtDetailEnum typeMvtDetail, string typeMvtId)
        {
            // The filter is checked for null before any flag is written.
            Lanlavik.Requires.NotNull(contenuListeLookupFilter, "contenuListeLookupFilter");

            // Empty containers are selected, offered and allowed with maintenance only for a
            // Remplissage. Containers being emptied are always selected, and full ones only for a
            // Vidange. Example: Remplissage gives Vide and EnVidange, so ExtraireTypeRemplissage
            // returns Inconnu | Vide | EnVidange; any other operation type leaves only EnVidange.
            contenuListeLookupFilter.TypeRemplissageVideVPD = (typeMvtDetail == TypeMvtDetailEnum.Remplissage);
            contenuListeLookupFilter.TypeRemplissageVide = contenuListeLookupFilter.TypeRemplissageVideVPD;
            contenuListeLookupFilter.TypeRemplissageVideDisponible = contenuListeLookupFilter.TypeRemplissageVideVPD;
            contenuListeLookupFilter.TypeRemplissageVideAvecEntretien = contenuListeLookupFilter.TypeRemplissageVideVPD;
            contenuListeLookupFilter.TypeRemplissageEnVidangeVPD = true;
            contenuListeLookupFilter.TypeRemplissageEnVidange = contenuListeLookupFilter.TypeRemplissageEnVidangeVPD;
            contenuListeLookupFilter.TypeRemplissagePleinVPD = (typeMvtDetail == TypeMvtDetailEnum.Vidange);
            contenuListeLookupFilter.TypeRemplissagePlein = contenuListeLookupFilter.TypeRemplissagePleinVPD;

            // Unlike Vide, whose Disponible flag follows the operation, EnVidange and Plein stay
            // available whatever the operation.
            contenuListeLookupFilter.TypeRemplissageEnVidangeDisponible = true;
            contenuListeLookupFilter.TypeRemplissagePleinDisponible = true;

            // Barrel-stack contents follow the same split: full ones are included for Vidange,
            // empty ones for Remplissage, and neither for other operation types.
            // IntegrerContenusVidesPilesBarriquesPleines is left untouched.
            contenuListeLookupFilter.IntegrerContenusPleinsPilesBarriques = (typeMvtDetail == TypeMvtDetailEnum.Vidange);
            contenuListeLookupFilter.IntegrerContenusVidesPilesBarriques = (typeMvtDetail == TypeMvtDetailEnum.Remplissage);

            // Only a Remplissage within a Transfert turns on empty bottle lots; in every other
            // case VoirLotsBouteillesVides keeps its previous value rather than being reset.
            if (CuverieCst.TypeMvt.Transfert.Equals(typeMvtId) && typeMvtDetail == TypeMvtDetailEnum.Remplissage)
            {
                contenuListeLookupFilter.VoirLotsBouteillesVides = true;
            }
        }
    }
}
