/*
 * Rules for container groups. Controler records a missing Code, EntrepriseId or LieuId into the
 * caller's BusinessResult. Initialiser sets a new Id and types the object as GroupeContenants.
 * Duplication deep-copies into a new object, and a helper indexes a list of groups by Id.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class GroupeContenantsRules
	{
		/// <summary>
		/// Controle si groupe de contenants respecte les régles de gestion
		/// </summary>
		public static void Controler(GroupeContenants groupeContenantsAControle, BusinessResult br)
		{
			// Code is trimmed before the emptiness test. The three checks are independent, so a
			// group missing all three fields gets three violations.
			if (StringHelperGc.IsNullOrEmptyWithTrim(groupeContenantsAControle.Code))
			{
				br.EntitiesRef[groupeContenantsAControle].PropertiesRef["Code"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
			}
			if (GuidHelper.IsNullOrEmpty(groupeContenantsAControle.EntrepriseId))
			{
				br.EntitiesRef[groupeContenantsAControle].PropertiesRef["EntrepriseId"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.ErreursCommunesCV.EntrepriseObligatoire);
			}
			if (GuidHelper.IsNullOrEmpty(groupeContenantsAControle.LieuId))
			{
				br.EntitiesRef[groupeContenantsAControle].PropertiesRef["LieuId"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.ErreursCommunesCV.LieuObligatoire);
			}
		}

		public static GroupeContenants DupliquerEntiteGroupeContenants(GroupeContenants groupeContenantsADupliquer)
		{
			GroupeContenants groupeContenantsDuplique = new GroupeContenants();
			CloneableManager.DeepCopy(groupeContenantsADupliquer, groupeContenantsDuplique);
			return groupeContenantsDuplique;
		}

		public static void Initialiser(GroupeContenants groupeContenantsAInitialiser)
		{
			groupeContenantsAInitialiser.Id = Guid.NewGuid();
			// The type is set here rather than left to the caller, so every initialised group
			// carries TypeContenantEnum.GroupeContenants.
			groupeContenantsAInitialiser.TypeContenantId = TypeContenantEnum.GroupeContenants;
		}

		/// <summary>
		/// Transforme une liste de groupes de contenants en un dictionnaire 
		/// </summary>
		public static Dictionary<Guid, GroupeContenants> TransformerGroupesEnDicoGroupes(List<GroupeContenants> listeGroupeContenants)
		{
			Dictionary<Guid, GroupeContenants> dictionaryGroupes = new Dictionary<Guid, GroupeContenants>();
			foreach (GroupeContenants groupe in listeGroupeContenants)
			{
				// Dictionary.Add throws ArgumentException on a repeated Id, so two groups sharing
				// an Id make the whole conversion fail. An empty list gives an empty dictionary.
				dictionaryGroupes.Add(groupe.Id, groupe);
			}

			return dictionaryGroupes;
		}
	}
}
