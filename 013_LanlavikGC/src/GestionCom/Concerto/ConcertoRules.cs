/*
 * Derives a declaration scenario from a movement's title type, taxation place and destination,
 * then maps an EU nomenclature code to a product type through a caller-supplied dictionary. It
 * also maps a scenario to a movement type, and validates a DCA by picking a scenario-specific rule
 * set. The scenario is the common thread: ExtraireTypeMouvement and ValiderDca both branch on it.
 * The class holds no state, and validation reports its outcome through the BusinessResult passed
 * in.
 */
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.Gamma;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using TypeDestinationEnum = Lanlavik.GC.GestionCom.Documents.TypeDestinationEnum;

namespace Lanlavik.GC.GestionCom.Concerto
{
	public static class ConcertoRules
	{

		/// <summary>
		/// Taxation place codes are compared with string equality, so they must match exactly. A
		/// place other than national, UE or HUE yields null.
		/// </summary>
		public static TypeScenarioConcertoEnum? ExtraireScenarioConcerto(
			ParametreCst.TypeTitreMvtEnum typeTitre, String lieuTaxation, TypeDestinationEnum typeDestination)
		{
			if (lieuTaxation == DocumentCst.LieuTaxationCode.LIEU_TAXATION_NATIONAL)
			{
				// Only Sortie with Vrac destination gives the MI scenario here. For example,
				// Sortie with any other destination is not the blocage entry, so it falls through
				// to VENTE_FR_AQ_0.
				if (typeTitre == ParametreCst.TypeTitreMvtEnum.Sortie && typeDestination == TypeDestinationEnum.Vrac)
					return TypeScenarioConcertoEnum.VENTE_FR_MI_0;

				if (typeTitre != ParametreCst.TypeTitreMvtEnum.EntreeBlocageP058CoupageOuEntreeBlocageTresorerie)
				{
					return TypeScenarioConcertoEnum.VENTE_FR_AQ_0;
				}
				else
				{
					return TypeScenarioConcertoEnum.MUTATION_FR_AQ_0;
				}
			}

			// Outside the national branch the destination is not consulted. In UE, the blocage
			// entry shares the MI scenario with Sortie, and every other title type becomes AQ.
			if (lieuTaxation == DocumentCst.LieuTaxationCode.LIEU_TAXATION_UE)
			{
				if (typeTitre == ParametreCst.TypeTitreMvtEnum.Sortie)
				{
					return TypeScenarioConcertoEnum.VENTE_UE_MI_0;
				}
				else if (typeTitre != ParametreCst.TypeTitreMvtEnum.EntreeBlocageP058CoupageOuEntreeBlocageTresorerie)
				{
					return TypeScenarioConcertoEnum.VENTE_UE_AQ_0;
				}
				else
				{
					return TypeScenarioConcertoEnum.VENTE_UE_MI_0;
				}
			}

			// HUE has no fallback: only Sortie and the blocage entry produce a scenario, and any
			// other title type reaches the null return.
			if (lieuTaxation == DocumentCst.LieuTaxationCode.LIEU_TAXATION_HUE)
			{
				if (typeTitre == ParametreCst.TypeTitreMvtEnum.Sortie)
				{
					return TypeScenarioConcertoEnum.VENTE_EX_MI_0;
				}
				else if (typeTitre == ParametreCst.TypeTitreMvtEnum.EntreeBlocageP058CoupageOuEntreeBlocageTresorerie)
				{
					return TypeScenarioConcertoEnum.VENTE_EX_MI_0;
				}
			}

			return null;
		}

		/// <summary>
		/// Recherchez le Type Produit Concerto correspondant à la nomenclature UE
		/// </summary>
		/// <param name="nomenclatureUE">Nomenclature UE</param>
		/// <param name="dicNomenConcerto">Dictionnaire Nomenclature UE</param>
		/// <returns>Type Produit Concerto</returns>
		public static TypeProduitConcertoEnum? ExtraireTypeProduit(String nomenclatureUE, Dictionary<string, string> dicNomenConcerto)
		{
			string value;
			// A missing key, or a key mapped to null or an empty string, returns null. A null
			// nomenclatureUE makes TryGetValue throw rather than return false.
			if (dicNomenConcerto.TryGetValue(nomenclatureUE, out value) && !String.IsNullOrEmpty(value))
			{
				// Matching ignores case, and the codes are tested in a fixed order. A value equal
				// to none of the five codes still ends in null.
				if (String.Equals(value, TypeProduitConcertoCode.Cognac, StringComparison.OrdinalIgnoreCase))
					return TypeProduitConcertoEnum.Cognac;

				if (String.Equals(value, TypeProduitConcertoCode.Pineau, StringComparison.OrdinalIgnoreCase))
					return TypeProduitConcertoEnum.Pineau;

				if (String.Equals(value, TypeProduitConcertoCode.Armagnac, StringComparison.OrdinalIgnoreCase))
					return TypeProduitConcertoEnum.Armagnac;

				if (String.Equals(value, TypeProduitConcertoCode.FlocGasgogne, StringComparison.OrdinalIgnoreCase))
					return TypeProduitConcertoEnum.FlocGasgogne;

				if (String.Equals(value, TypeProduitConcertoCode.Divers, StringComparison.OrdinalIgnoreCase))
					return TypeProduitConcertoEnum.Divers;
			}

			return null;
		}

		/// <summary>
		/// Retourne le type de mouvement associé au type produit et à un scénario
		/// </summary>
		/// <param name="typeProduitConcerto">Type de produit Concerto</param>
		/// <param name="typeScenario">Type de scénario</param>
		/// <returns>Type mouvement</returns>
		public static TypeMouvementEnum ExtraireTypeMouvement(TypeProduitConcertoEnum typeProduitConcerto,
			TypeScenarioConcertoEnum typeScenario)
		{
			// Divers is the starting value, so any scenario not listed in the switch below maps to
			// Divers. Only the scenario decides the result.
			var typeVente = TypeMouvementEnum.Divers;
			switch (typeScenario)
			{
				case TypeScenarioConcertoEnum.MUTATION_FR_AQ_0:
					typeVente = TypeMouvementEnum.Mutation;
					break;

				case TypeScenarioConcertoEnum.VENTE_EX_MI_0:
				case TypeScenarioConcertoEnum.VENTE_UE_MI_0:
					typeVente = TypeMouvementEnum.MarcheInterieur;
					break;

				case TypeScenarioConcertoEnum.VENTE_FR_AQ_0:
					typeVente = TypeMouvementEnum.Normal;
					break;

				case TypeScenarioConcertoEnum.VENTE_FR_MI_0:
					typeVente = TypeMouvementEnum.Divers;
					break;

				case TypeScenarioConcertoEnum.VENTE_UE_AQ_0:
					typeVente = TypeMouvementEnum.Collectif;
					break;
			}
			return typeVente;
		}


		/// <summary>
		/// Valider un DCA
		/// </summary>
		/// <param name="dca">dca</param>
		/// <param name="br">bussiness result</param>
		/// <returns>résultat</returns>
		public static Boolean ValiderDca(DcaConcerto dca, BusinessResult br)
		{
			DcaConcertoRules rules;

			// Détermination des subtilités de règles à appliquer grâce au scénario déclaratoire
			switch (dca.TypeScenario)
			{
				case TypeScenarioConcertoEnum.VENTE_FR_AQ_0:
					rules = new VenteFrAq0Rules();
					break;
				case TypeScenarioConcertoEnum.VENTE_FR_MI_0:
					rules = new VenteFrMi0Rules();
					break;
				case TypeScenarioConcertoEnum.VENTE_UE_AQ_0:
					rules = new VenteUeAq0Rules();
					break;
				case TypeScenarioConcertoEnum.VENTE_UE_MI_0:
					rules = new VenteUeMi0Rules();
					break;
				case TypeScenarioConcertoEnum.VENTE_EX_MI_0:
					rules = new VenteExMi0Rules();
					break;
				case TypeScenarioConcertoEnum.MUTATION_FR_AQ_0:
					rules = new MutationFrAq0Rules();
					break;
				// Any unlisted scenario value is validated with the VENTE_FR_MI_0 rules.
				default:
					rules = new VenteFrMi0Rules();
					break;
			}

			// The rule set writes its findings into br, and the method returns br.IsSuccess as
			// read after the rules have run.
			rules.ValiderDca(dca, br);

			return br.IsSuccess;
		}

	}
}
