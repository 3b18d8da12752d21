using System;
using Lanlavik.GC.Cuverie.Moulinette;

namespace Lanlavik.GC.Cuverie.Moulinette
{
	/// <summary>
	/// Contient des règles métier permettant de construire un filtre de type <see cref="ContenantListeLookupFilter1270"/>.
	/// </summary>
	public static class ContenantListeLookupFilterRules1270
	{
		#region Méthodes

		/// <summary>
		/// Initialiser les critères de filtre d'un lookup de sélection d'un contenant dans une liste de contenants.
		/// </summary>
		/// <param name="contenantListeLookupFilter">Filtre d'accès aux contenants à initialiser.</param>
		public static void Initialiser(ContenantListeLookupFilter1270 contenantListeLookupFilter)
		{
			// The VPD flags are set first because the six assignments below copy them into the
			// working type flags, so this order must be kept.
			contenantListeLookupFilter.TypeContenantCuveVPD = true;
			contenantListeLookupFilter.TypeContenantBarriqueVPD = true;
			contenantListeLookupFilter.TypeContenantLotBouteilleVPD = true;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD = true;
			contenantListeLookupFilter.TypeContenantGroupeVPD = true;
			contenantListeLookupFilter.TypeContenantPileBarriquesVPD = true;

			// Each working type flag starts from its VPD counterpart, so changing a VPD default
			// above also changes the types selected at start.
			contenantListeLookupFilter.TypeContenantCuve = contenantListeLookupFilter.TypeContenantCuveVPD;
			contenantListeLookupFilter.TypeContenantBarrique = contenantListeLookupFilter.TypeContenantBarriqueVPD;
			contenantListeLookupFilter.TypeContenantLotBouteille = contenantListeLookupFilter.TypeContenantLotBouteilleVPD;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD;
			contenantListeLookupFilter.TypeContenantGroupe = contenantListeLookupFilter.TypeContenantGroupeVPD;
			contenantListeLookupFilter.TypeContenantPileBarriques = contenantListeLookupFilter.TypeContenantPileBarriquesVPD;

			// Every container type is offered as available in the lookup, so none is hidden from
			// the user at start.
			contenantListeLookupFilter.TypeContenantCuveDisponible = true;
			contenantListeLookupFilter.TypeContenantBarriqueDisponible = true;
			contenantListeLookupFilter.TypeContenantLotBouteilleDisponible = true;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesDisponible = true;
			contenantListeLookupFilter.TypeContenantGroupeDisponible = true;
			contenantListeLookupFilter.TypeContenantPileBarriquesDisponible = true;

			// Place and company criteria are offered as available by default.
			contenantListeLookupFilter.LieuxDisponible = true;
			contenantListeLookupFilter.EntreprisesDisponible = true;

			// Stockage and Vinification are given an explicit false here, unlike
			// InitialiserPourToutVoir, which leaves them and the place and company flags as they
			// were.
			contenantListeLookupFilter.Stockage = false;
			contenantListeLookupFilter.Vinification = false;
		}

		/// <summary>Initialiser les critères de filtre d'un lookup de sélection d'un contenant dans une liste de contenants pour la consultation complète des contenants.</summary>
		/// <param name="contenantListeLookupFilter">Filtre d'accès aux contenants à initialiser.</param>
		/// <remarks>Valeurs par défaut du filtre : Tous les types de contenants, Tous les états de contenant dans les types gérant les états (les cuves, les barriques et les groupes de barriques), Tous les détails de type de contenant disponibles (lieu, Entreprises...).</remarks>
		public static void InitialiserPourToutVoir(ContenantListeLookupFilter1270 contenantListeLookupFilter)
		{
			// Types de contenants
			contenantListeLookupFilter.TypeContenantCuveVPD = true;
			// Same type defaults as Initialiser, with the VPD flags again set before they are
			// copied.
			contenantListeLookupFilter.TypeContenantBarriqueVPD = true;
			contenantListeLookupFilter.TypeContenantLotBouteilleVPD = true;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD = true;
			contenantListeLookupFilter.TypeContenantGroupeVPD = true;
			contenantListeLookupFilter.TypeContenantPileBarriquesVPD = true;

			// The working flags copy the VPD values just set, so every type starts selected.
			contenantListeLookupFilter.TypeContenantCuve = contenantListeLookupFilter.TypeContenantCuveVPD;
			contenantListeLookupFilter.TypeContenantBarrique = contenantListeLookupFilter.TypeContenantBarriqueVPD;
			contenantListeLookupFilter.TypeContenantLotBouteille = contenantListeLookupFilter.TypeContenantLotBouteilleVPD;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesVPD;
			contenantListeLookupFilter.TypeContenantGroupe = contenantListeLookupFilter.TypeContenantGroupeVPD;
			contenantListeLookupFilter.TypeContenantPileBarriques = contenantListeLookupFilter.TypeContenantPileBarriquesVPD;

			// Only the availability of the types is set here; place, company, Stockage and
			// Vinification criteria keep their current values.
			contenantListeLookupFilter.TypeContenantCuveDisponible = true;
			contenantListeLookupFilter.TypeContenantBarriqueDisponible = true;
			contenantListeLookupFilter.TypeContenantLotBouteilleDisponible = true;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgeesDisponible = true;
			contenantListeLookupFilter.TypeContenantGroupeDisponible = true;
			contenantListeLookupFilter.TypeContenantPileBarriquesDisponible = true;
		}

		/// <summary>Réinitialiser la valeur de tous les types de contenants à faux.</summary>
		/// <param name="contenantListeLookupFilter">Filtre d'accès aux contenants</param>
		public static void DefinirAucunTypeContenant(ContenantListeLookupFilter1270 contenantListeLookupFilter)
		{
			// Only the working flags are cleared; the VPD flags and availability flags keep their
			// values, so Initialiser can still restore the defaults from them.
			contenantListeLookupFilter.TypeContenantCuve = false;
			contenantListeLookupFilter.TypeContenantBarrique = false;
			contenantListeLookupFilter.TypeContenantLotBouteille = false;
			contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees = false;
			contenantListeLookupFilter.TypeContenantGroupe = false;
			contenantListeLookupFilter.TypeContenantPileBarriques = false;
		}

		/// <summary>Extraire les types de contenants à prendre en compte sur une demande, à partir d'un filtre de contenant.</summary>
		/// <param name="contenantListeLookupFilter">Critères du filtre à partir duquel extraire les types de contenants.</param>
		/// <returns>Les types de contenants pris en compte par le filtre.</returns>
		public static TypeContenantEnum1270 ExtraireTypeContenant(ContenantListeLookupFilter1270 contenantListeLookupFilter)
		{
			// With FiltreGroupeContenantEnum1270.Aucun, a selected group type adds both Groupe and
			// GroupeBacs to the result.
			return ExtraireTypeContenant(contenantListeLookupFilter, FiltreGroupeContenantEnum1270.Aucun);
		}


		/// <summary>Extraire les types de contenants à prendre en compte sur une demande, à partir d'un filtre de contenant.</summary>
		/// <param name="contenantListeLookupFilter">Critères du filtre à partir duquel extraire les types de contenants.</param>
		/// <param name="filtreGroupeContenant">Filtre sur les types de contenants correspondant à des groupes de contenants à prendre en compte.</param>
		/// <returns>Les types de contenants pris en compte par le filtre.</returns>
		public static TypeContenantEnum1270 ExtraireTypeContenant(ContenantListeLookupFilter1270 contenantListeLookupFilter, FiltreGroupeContenantEnum1270 filtreGroupeContenant)
		{
			// Inclure contenant null en début de retour.
			TypeContenantEnum1270 retour = TypeContenantEnum1270.Null;

			// Enlever les types simple ou avec groupe en fonction du filtre de groupe.
			retour |= contenantListeLookupFilter.TypeContenantCuve ? TypeContenantEnum1270.Cuve : retour;
			// Each selected type ORs its flag into the result; an unselected type ORs the result
			// with itself, which leaves it unchanged.
			retour |= contenantListeLookupFilter.TypeContenantBarrique ? TypeContenantEnum1270.Barrique : retour;
			retour |= contenantListeLookupFilter.TypeContenantPileBarriques ? TypeContenantEnum1270.PileBarriques : retour;
			retour |= contenantListeLookupFilter.TypeContenantLotBouteille ? TypeContenantEnum1270.LotBouteille : retour;
			retour |= contenantListeLookupFilter.TypeContenantLotBouteillesDegorgees ? TypeContenantEnum1270.LotBouteillesDegorgees : retour;
			// Groupe and GroupeBacs are added when the group type is selected, unless the group
			// filter asks for containers without groups.
			retour |= contenantListeLookupFilter.TypeContenantGroupe && filtreGroupeContenant != FiltreGroupeContenantEnum1270.ContenantsSansGroupes ? TypeContenantEnum1270.Groupe : retour;
			retour |= contenantListeLookupFilter.TypeContenantGroupe && filtreGroupeContenant != FiltreGroupeContenantEnum1270.ContenantsSansGroupes ? TypeContenantEnum1270.GroupeBacs : retour;

			// The result always carries the Null flag, whatever the filter holds.
			return retour;
		}

		#endregion
	}
}
