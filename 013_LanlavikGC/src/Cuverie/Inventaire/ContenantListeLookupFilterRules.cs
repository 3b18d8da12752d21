/*
 * Sets up and reads the container-type flags of a ContenantListeLookupFilter. Each container type
 * has three booleans: a VPD value, an active flag copied from it, and a Disponible flag. The two
 * initialisers set all three, while DefinirAucunTypeContenant clears only the active flags.
 * ExtraireTypeContenant folds the active flags into one TypeContenantEnum bit mask, and
 * ContenantListeRules tests each container against that mask, so flags must be set before
 * extraction for a choice to take effect.
 */
using System;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>
    /// Règles de gestion pour <see cref="ContenantListeLookupFilter" />
    /// </summary>
    public static class ContenantListeLookupFilterRules
    {
        /// <summary>
        /// Initialiser le filtre
        /// </summary>
        /// <param name="contenantListeLookupFilter">Valeur du filtre</param>
        public static void Initialiser(ContenantListeLookupFilter contenantListeLookupFilter)
        {
            // The VPD flags are written first because the active flags below copy them; reversing
            // the two blocks would copy whatever VPD values the filter held before the call.
            contenantListeLookupFilter.TypeContenantCuveVPD = true;
            contenantListeLookupFilter.TypeContenantBarriqueVPD = true;
            contenantListeLookupFilter.TypeContenantLotBouteilleVPD = true;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD = true;
            contenantListeLookupFilter.TypeContenantGroupeVPD = true;
            contenantListeLookupFilter.TypeContenantPileBarriquesVPD = true;

            // Active flags start equal to the VPD flags, so after this call every type is selected
            // and the one-argument ExtraireTypeContenant adds all six type bits plus LieuElevage.
            contenantListeLookupFilter.TypeContenantCuve = contenantListeLookupFilter.TypeContenantCuveVPD;
            contenantListeLookupFilter.TypeContenantBarrique = contenantListeLookupFilter.TypeContenantBarriqueVPD;
            contenantListeLookupFilter.TypeContenantLotBouteille = contenantListeLookupFilter.TypeContenantLotBouteilleVPD;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD;
            contenantListeLookupFilter.TypeContenantGroupe = contenantListeLookupFilter.TypeContenantGroupeVPD;
            contenantListeLookupFilter.TypeContenantPileBarriques = contenantListeLookupFilter.TypeContenantPileBarriquesVPD;

            // Disponible flags are written to true independently of the selection above, so
            // whether a type is offered does not depend on whether it is selected.
            contenantListeLookupFilter.TypeContenantCuveDisponible = true;
            contenantListeLookupFilter.TypeContenantBarriqueDisponible = true;
            contenantListeLookupFilter.TypeContenantLotBouteilleDisponible = true;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesDisponible = true;
            contenantListeLookupFilter.TypeContenantGroupeDisponible = true;
            contenantListeLookupFilter.TypeContenantPileBarriquesDisponible = true;

            // Unlike InitialiserPourToutVoir, this also makes the place and company choices
            // available and forces Stockage and Vinification to false, which are the values
            // RespecteFiltreContenantListe hands to FiltreHelperCV.RespecteFiltreSiFiltreNonNul.
            contenantListeLookupFilter.LieuxDisponible = true;
            contenantListeLookupFilter.EntreprisesDisponible = true;

            contenantListeLookupFilter.Stockage = false;
            contenantListeLookupFilter.Vinification = false;
        }

        /// <summary>
        /// Initialiser le filtre pour afficher tous les éléments
        /// </summary>
        /// <param name="contenantListeLookupFilter">Valeur du filtre</param>
        public static void InitialiserPourToutVoir(ContenantListeLookupFilter contenantListeLookupFilter)
        {
            // Same three steps as Initialiser, but the place and company availability flags and
            // the Stockage and Vinification values are left as the caller set them.
            contenantListeLookupFilter.TypeContenantCuveVPD = true;
            contenantListeLookupFilter.TypeContenantBarriqueVPD = true;
            contenantListeLookupFilter.TypeContenantLotBouteilleVPD = true;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD = true;
            contenantListeLookupFilter.TypeContenantGroupeVPD = true;
            contenantListeLookupFilter.TypeContenantPileBarriquesVPD = true;

            contenantListeLookupFilter.TypeContenantCuve = contenantListeLookupFilter.TypeContenantCuveVPD;
            contenantListeLookupFilter.TypeContenantBarrique = contenantListeLookupFilter.TypeContenantBarriqueVPD;
            contenantListeLookupFilter.TypeContenantLotBouteille = contenantListeLookupFilter.TypeContenantLotBouteilleVPD;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD;
            contenantListeLookupFilter.TypeContenantGroupe = contenantListeLookupFilter.TypeContenantGroupeVPD;
            contenantListeLookupFilter.TypeContenantPileBarriques = contenantListeLookupFilter.TypeContenantPileBarriquesVPD;

            contenantListeLookupFilter.TypeContenantCuveDisponible = true;
            contenantListeLookupFilter.TypeContenantBarriqueDisponible = true;
            contenantListeLookupFilter.TypeContenantLotBouteilleDisponible = true;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesDisponible = true;
            contenantListeLookupFilter.TypeContenantGroupeDisponible = true;
            contenantListeLookupFilter.TypeContenantPileBarriquesDisponible = true;
        }

        /// <summary>
        /// Défini qu'aucun <see cref="TypeContenantEnum" /> ne doit être trouvé
        /// </summary>
        /// <param name="contenantListeLookupFilter">Valeur du filtre</param>
        public static void DefinirAucunTypeContenant(ContenantListeLookupFilter contenantListeLookupFilter)
        {
            // Only the active flags are cleared; VPD and Disponible flags keep their values. After
            // this call ExtraireTypeContenant returns LieuVinification alone, since every branch
            // falls back to it.
            contenantListeLookupFilter.TypeContenantCuve = false;
            contenantListeLookupFilter.TypeContenantBarrique = false;
            contenantListeLookupFilter.TypeContenantLotBouteille = false;
            contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = false;
            contenantListeLookupFilter.TypeContenantGroupe = false;
            contenantListeLookupFilter.TypeContenantPileBarriques = false;
        }

        /// <summary>
        /// Extraire le type de contenant du filtre
        /// </summary>
        /// <param name="contenantListeLookupFilter">valeur du filtre</param>
        /// <returns>type de contenant</returns>
        public static TypeContenantEnum ExtraireTypeContenant(ContenantListeLookupFilter contenantListeLookupFilter)
        {
            // Passing AucunGroupeContenant means container groups and LieuElevage are kept
            // whenever TypeContenantGroupe is set; ContenantListeRules.RespecteFiltreTypeContenant
            // relies on this overload.
            return ExtraireTypeContenant(contenantListeLookupFilter, FiltreGroupeContenantEnum.AucunGroupeContenant);
        }

        /// <summary>
        /// Extraire le type de contenant du filtre
        /// </summary>
        /// <param name="contenantListeLookupFilter">valeur du filtre</param>
        /// <param name="filtreGroupeContenant">filtre groupe contenant</param>
        /// <returns>type de contenant</returns>
        public static TypeContenantEnum ExtraireTypeContenant(ContenantListeLookupFilter contenantListeLookupFilter, FiltreGroupeContenantEnum filtreGroupeContenant)
        {
            // The mask is built by OR-ing one bit per checked flag onto a seed of
            // LieuVinification, which is also the value OR-ed for an unchecked flag, so
            // LieuVinification is in every result. Example: with Cuve and Barrique checked and the
            // rest unchecked, any group filter gives LieuVinification | Cuve | Barrique.
            TypeContenantEnum valeurRetour = TypeContenantEnum.LieuVinification;
            valeurRetour |= (contenantListeLookupFilter.TypeContenantCuve ? TypeContenantEnum.Cuve : TypeContenantEnum.LieuVinification);
            valeurRetour |= (contenantListeLookupFilter.TypeContenantBarrique ? TypeContenantEnum.Barrique : TypeContenantEnum.LieuVinification);
            valeurRetour |= (contenantListeLookupFilter.TypeContenantPileBarriques ? TypeContenantEnum.PileBarriques : TypeContenantEnum.LieuVinification);
            valeurRetour |= (contenantListeLookupFilter.TypeContenantLotBouteille ? TypeContenantEnum.LotBouteilles : TypeContenantEnum.LieuVinification);
            valeurRetour |= (contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees ? TypeContenantEnum.LotBouteillesDegorgees : TypeContenantEnum.LieuVinification);
            // Container groups are allowed only when no group filter is chosen or when groups are
            // asked for; any other FiltreGroupeContenantEnum value drops GroupeContenants even if
            // TypeContenantGroupe is true.
            valeurRetour |= ((contenantListeLookupFilter.TypeContenantGroupe && (filtreGroupeContenant == FiltreGroupeContenantEnum.AucunGroupeContenant || filtreGroupeContenant == FiltreGroupeContenantEnum.AvecGroupe)) ? TypeContenantEnum.GroupeContenants : TypeContenantEnum.LieuVinification);
            // LieuElevage is added under exactly the same condition as GroupeContenants, so the
            // two are always included or excluded together. With TypeContenantGroupe true and
            // ContenantsSansGroupes, neither is added.
            valeurRetour |= ((contenantListeLookupFilter.TypeContenantGroupe && (filtreGroupeContenant == FiltreGroupeContenantEnum.AucunGroupeContenant || filtreGroupeContenant == FiltreGroupeContenantEnum.AvecGroupe)) ? TypeContenantEnum.LieuElevage : TypeContenantEnum.LieuVinification);
            return valeurRetour;
        }
    }
}
