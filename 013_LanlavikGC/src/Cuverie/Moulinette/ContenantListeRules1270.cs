using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Moulinette;

namespace Lanlavik.GC.Cuverie.Moulinette
{
	/// <summary>
	/// Contient des règles métier permettant de traiter une liste de contenants de type <see cref="ContenantListe1270"/>.
	/// </summary>
	public static class ContenantListeRules1270
	{
		#region Méthodes

		/// <summary>Extraire d'une liste de contenants les contenants correspondant aux critères d'un filtre.</summary>
		/// <param name="listeContenants">Liste des contenants dans laquelle effectuer la recherche.</param>
		/// <param name="filtre">Filtre d'accès aux contenants à partir duquel filtrer les contenants de la liste spécifiée.</param>
		/// <returns>Liste des contenants correspondant aux critères d'un filtre.</returns>
		public static IEnumerable<ContenantListe1270> FiltrerListeContenants(IEnumerable<ContenantListe1270> listeContenants, ContenantListeLookupFilter1270 filtre)
		{
			// Both checks use the same filter; because of && the list criteria are only evaluated
			// for containers whose type passes.
			bool RespecteFiltreContenant(ContenantListe1270 contenantListe)
			{
				return RespecteFiltreTypeContenant(contenantListe, filtre) && RespecteFiltreContenantListe(contenantListe, filtre);
			}

			// The Where is deferred, so the filter is read only when the result is enumerated, and
			// later changes to it are seen.
			return listeContenants.Where(contenantListe => RespecteFiltreContenant(contenantListe));
		}

		/// <summary>Vérifier si un contenant de liste correspond aux types de contenants contenus dans un filtre.</summary>
		/// <param name="contenantListe">Contenant liste à tester.</param>
		/// <param name="filtre">Critères de filtre de type de contenants à utiliser pour tester le contenant liste.</param>
		/// <returns>Vrai si le contenant liste est conforme aux types de contenants inclus dans le filtre ; faux sinon.</returns>
		public static bool RespecteFiltreTypeContenant(ContenantListe1270 contenantListe, ContenantListeLookupFilter1270 filtre)
		{
			// The type mask is rebuilt from the filter on every call, once per container when
			// called from FiltrerListeContenants.
			return RespecteFiltreTypeContenant(contenantListe, ContenantListeLookupFilterRules1270.ExtraireTypeContenant(filtre));
		}

		/// <summary>Vérifier si un contenant de liste correspond aux types de contenants contenus dans un filtre.</summary>
		/// <param name="contenantListe">Contenant liste à tester.</param>
		/// <param name="filtreTypeContenant">Critères de filtre de type de contenants à utiliser pour tester le contenant liste.</param>
		/// <returns>Vrai si le contenant liste est conforme aux types de contenants inclus dans le filtre ; faux sinon.</returns>
		public static bool RespecteFiltreTypeContenant(ContenantListe1270 contenantListe, TypeContenantEnum1270 filtreTypeContenant)
		{
			// Passes only when every bit of the container's type is set in the mask; for example,
			// a Barrique container passes a mask of Null | Cuve | Barrique and fails Null | Cuve.
			return (filtreTypeContenant & contenantListe.TypeContenant) == contenantListe.TypeContenant;
		}

		/// <summary>Vérifier si un contenant de liste correspond aux filtres concernant le contenant liste.</summary>
		/// <param name="contenantListe">Contenant liste à tester.</param>
		/// <param name="filtre">Critères de filtre du contenant liste à utiliser pour tester le contenant liste.</param>
		/// <returns>Vrai si le contenant liste est conforme aux critères du contenant liste inclus dans le filtre ; faux sinon.</returns>
		public static bool RespecteFiltreContenantListe(ContenantListe1270 contenantListe, ContenantListeLookupFilter1270 filtre)
		{
			// Criteria are chained with &&, so the first failing one stops evaluation; cheaper
			// checks placed first avoid the later list lookups.
			return FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.EntrepriseId, filtre.EntrepriseId)
				&& FiltreHelperCV.RespecteFiltreListe(contenantListe.EntrepriseId, filtre.Entreprises)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.LieuId, filtre.LieuId)
				&& FiltreHelperCV.RespecteFiltreListe(contenantListe.LieuId, filtre.Lieux)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.BatimentId, filtre.BatimentId)
				&& FiltreHelperCV.RespecteFiltreListe(contenantListe.BatimentId, filtre.Batiments)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.Stockage, filtre.Stockage)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.Vinification, filtre.Vinification)
				&& FiltreHelperCV.RespecteFiltrePlageValeurs(contenantListe.Capacite, filtre.CapaciteMin, filtre.CapaciteMax)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.TypeCuveId, filtre.TypeCuveId)
				&& FiltreHelperCV.RespecteFiltreListe(contenantListe.TypeCuveId, filtre.TypesCuves)
				&& (contenantListe.TypeContenant == TypeContenantEnum1270.PileBarriques || FiltreHelperCV.RespecteFiltreListe(contenantListe.ModeleBarriqueId, filtre.ModelesBarriques))
				&& (filtre.Contenants.Count == 0 || filtre.Contenants.Contains(contenantListe.Id))
				&& (filtre.ContenantsAIgnorer.Count == 0 || !filtre.ContenantsAIgnorer.Contains(contenantListe.Id))
				&& (!filtre.UtilisableEnDatePeriodeDebut.HasValue || !contenantListe.DtReforme.HasValue || DateTime.Compare(contenantListe.DtReforme.Value, filtre.UtilisableEnDatePeriodeDebut.Value) >= 0)
				&& (!filtre.UtilisableEnDatePeriodeFin.HasValue || DateTime.Compare(contenantListe.DtPremUti, filtre.UtilisableEnDatePeriodeFin.Value) <= 0)
				&& (!filtre.DateIntervention.HasValue || !contenantListe.DtReforme.HasValue || DateTime.Compare(contenantListe.DtReforme.Value, filtre.DateIntervention.Value) >= 0)
				&& (filtre.FiltreDetail == null || (contenantListe.Detail != null && RespecteFiltreDetailContenantListe(contenantListe.Detail, filtre.FiltreDetail)));
		}

		/// <summary>Vérifier si un contenant de liste correspond aux filtres concernant le détail du contenant liste.</summary>
		/// <param name="contenantListeDetail">Contenant liste à tester.</param>
		/// <param name="filtre">Critères de filtre du contenant liste à utiliser pour tester le contenant liste.</param>
		/// <returns>Vrai si le contenant liste est conforme aux critères du contenant liste inclus dans le filtre ; faux sinon.</returns>
		private static bool RespecteFiltreDetailContenantListe(ContenantListeDetail1270 contenantListeDetail, ContenantListeDetailLookupFilter1270 filtre)
		{
			// All detail criteria must hold; NbPassagesVins is tested by hand so that a requested
			// count never matches a detail with no count.
			return FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.EtatOrigineId, filtre.EtatOrigineId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.FondBrule, filtre.FondBrule)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.FournisseurId, filtre.FournisseurId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.ModeleCuveId, filtre.ModeleCuveId)
				&& (!filtre.NbPassagesVins.HasValue || (contenantListeDetail.NbPassagesVins.HasValue && contenantListeDetail.NbPassagesVins.Value == filtre.NbPassagesVins.Value))
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.OrigineBoisId, filtre.OrigineBoisId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeBoisId, filtre.TypeBoisId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeChauffeId, filtre.TypeChauffeId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeFroidId, filtre.TypeFroidId)
				&& FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeGrainId, filtre.TypeGrainId);
		}

		/// <summary>Créer un contenant liste à partir d'un groupe de contenants sans les listes de cépages et de vignes provenance.</summary>
		/// <param name="groupe">Groupe de contenants contenant les informations pour la création.</param>
		/// <param name="doitCreerDetailContenantListe">Vrai s'il faut créer le détail du contenant ; faux sinon.</param>
		/// <returns>Contenant liste à partir d'un groupe de contenants de type <see cref="ContenantListe1270"/>.</returns>
		public static ContenantListe1270 CreerContenantListePourUnGroupeDeContenants(GroupeContenants1270 groupe, bool doitCreerDetailContenantListe)
		{
			// Capacity starts at zero because ReprendreInfosContenantsSurUnGroupe adds each
			// member's capacity onto it, including on the forced first call.
			ContenantListe1270 groupeContenantListe = new ContenantListe1270
			{
				Id = groupe.Id,
				Code = groupe.Code,
				Capacite = decimal.Zero,
				EntrepriseId = groupe.EntrepriseId,
				TypeContenant = groupe.TypeContenantId,
			};

			// Without a detail, ReprendreInfosDetailContenantSurUnGroupe never merges any detail
			// field into the group.
			if (doitCreerDetailContenantListe)
			{
				groupeContenantListe.Detail = new ContenantListeDetail1270();
			}

			return groupeContenantListe;
		}

		/// <summary>Vérifier que la liste des contenants correspond à la même entreprise.</summary>
		/// <param name="listeContenants">Liste des contenants à évaluer.</param>
		/// <param name="entrepriseId">Identifiant de la première entreprise, null si objets non homogènes.</param>
		/// <returns><see langword="True"/> si la liste des contenants correspond à la même entreprise.</returns>
		public static bool EstEntrepriseHomogenePourUneListeDeContenants(IEnumerable<ContenantListe1270> listeContenants, out Guid entrepriseId)
		{
			// The Distinct query is deferred and is enumerated twice below, once by Count and once
			// by First.
			IEnumerable<Guid> entreprises = (from contenantListe in listeContenants select contenantListe.EntrepriseId).Distinct();
			// An empty list gives a count of zero and so returns false with Guid.Empty; several
			// companies also return false.
			if (entreprises.Count() == 1)
			{
				entrepriseId = entreprises.First();
				return true;
			}

			entrepriseId = Guid.Empty;
			return false;
		}

		/// <summary>Vérifier que la liste des contenants contient le même lieu.</summary>
		/// <param name="listeContenants">Liste des contenants à évaluer.</param>
		/// <param name="lieuId">Identifiant du lieu commun, Null si pas de lieu ou si lieux différents.</param>
		/// <returns><see langword="True"/> si la liste des contenants contient le même lieu.</returns>
		public static bool EstLieuHomogenePourUneListeDeContenants(IEnumerable<ContenantListe1270> listeContenants, out Guid lieuId)
		{
			// Null counts as a distinct value, so a mix of one place and no place gives two
			// entries and returns false.
			IEnumerable<Guid?> lieux = (from contenantListe in listeContenants select contenantListe.LieuId).Distinct();
			// A list where every container has no place returns false, because the single distinct
			// value has no value.
			if (lieux.Count() == 1 && lieux.First().HasValue)
			{
				lieuId = lieux.First().Value;
				return true;
			}

			lieuId = Guid.Empty;
			return false;
		}

		/// <summary>Reprendre les informations d'un contenant d'un groupe pour remplir les informations du groupe contenant liste.</summary>
		/// <param name="groupeContenantListe">Contenant liste de type groupe avec les informations du groupe à remplir.</param>
		/// <param name="contenantDuGroupe">Contenant liste d'un contenant appartenant au groupe à traiter.</param>
		/// <param name="forcerRepriseInfos">Forcer la reprise des informations des contenants ; RAZ du groupe au premier remplissage.</param>
		public static void ReprendreInfosContenantsSurUnGroupe(ContenantListe1270 groupeContenantListe, ContenantListe1270 contenantDuGroupe, bool forcerRepriseInfos)
		{
			// A null member is skipped entirely, so it neither adds capacity nor clears any shared
			// value.
			if (contenantDuGroupe is not null)
			{
				// Capacity is always summed, even when forcing, so the group total is the sum over
				// all non-null members; for example 50 and 75 give 125.
				groupeContenantListe.Capacite += contenantDuGroupe.Capacite;
				// With forcing, the member's value is copied as-is; otherwise it is kept only
				// while all members share it, and it becomes null at the first difference and
				// stays null after that.
				groupeContenantListe.LieuId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.LieuId, contenantDuGroupe.LieuId) ? contenantDuGroupe.LieuId : null;
				groupeContenantListe.BatimentId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.BatimentId, contenantDuGroupe.BatimentId) ? contenantDuGroupe.BatimentId : null;
				// Without forcing, the result is true only if both values are set and true; a
				// missing value on either side gives false, not null.
				groupeContenantListe.Stockage = forcerRepriseInfos ? contenantDuGroupe.Stockage : groupeContenantListe.Stockage.HasValue && contenantDuGroupe.Stockage.HasValue && groupeContenantListe.Stockage.Value && contenantDuGroupe.Stockage.Value;
				groupeContenantListe.Vinification = forcerRepriseInfos ? contenantDuGroupe.Vinification : groupeContenantListe.Vinification.HasValue && contenantDuGroupe.Vinification.HasValue && groupeContenantListe.Vinification.Value && contenantDuGroupe.Vinification.Value;
				// The group is on a plan only if every member merged so far is on one.
				groupeContenantListe.EstSurUnPlan = forcerRepriseInfos ? contenantDuGroupe.EstSurUnPlan : groupeContenantListe.EstSurUnPlan && contenantDuGroupe.EstSurUnPlan;
				groupeContenantListe.TypeCuveId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.TypeCuveId, contenantDuGroupe.TypeCuveId) ? contenantDuGroupe.TypeCuveId : null;
				groupeContenantListe.ModeleBarriqueId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.ModeleBarriqueId, contenantDuGroupe.ModeleBarriqueId) ? contenantDuGroupe.ModeleBarriqueId : null;
				groupeContenantListe.CondiBtId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.CondiBtId, contenantDuGroupe.CondiBtId) ? contenantDuGroupe.CondiBtId : null;
				// A differing company yields Guid.Empty rather than null, which then fails
				// equality with every later member and stays empty.
				groupeContenantListe.EntrepriseId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.EntrepriseId, contenantDuGroupe.EntrepriseId) ? contenantDuGroupe.EntrepriseId : Guid.Empty;

				// Detail fields are merged only after the main fields, and only if both the group
				// and the member have a detail.
				ReprendreInfosDetailContenantSurUnGroupe(groupeContenantListe, contenantDuGroupe, forcerRepriseInfos);
			}
		}

		/// <summary>Reprendre les informations du détail d'un contenant d'un groupe pour remplir les informations du groupe contenant liste.</summary>
		/// <param name="groupeContenantListe">Contenant liste de type groupe avec les informations du groupe à remplir.</param>
		/// <param name="contenantDuGroupe">Contenant liste d'un contenant appartenant au groupe à traiter.</param>
		/// <param name="forcerRepriseInfos">Forcer la reprise des informations des contenants ; RAZ du groupe au premier remplissage.</param>
		private static void ReprendreInfosDetailContenantSurUnGroupe(ContenantListe1270 groupeContenantListe, ContenantListe1270 contenantDuGroupe, bool forcerRepriseInfos)
		{
			// If either detail is missing, the group detail keeps its previous values for this
			// member.
			if (groupeContenantListe.Detail is not null && contenantDuGroupe.Detail is not null)
			{
				groupeContenantListe.Detail.TypeFroidId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.TypeFroidId, contenantDuGroupe.Detail.TypeFroidId) ? contenantDuGroupe.Detail.TypeFroidId : null;
				groupeContenantListe.Detail.ModeleCuveId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.ModeleCuveId, contenantDuGroupe.Detail.ModeleCuveId) ? contenantDuGroupe.Detail.ModeleCuveId : null;
				groupeContenantListe.Detail.FournisseurId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.FournisseurId, contenantDuGroupe.Detail.FournisseurId) ? contenantDuGroupe.Detail.FournisseurId : null;
				// EtatOrigineId is a string compared with Equals; a mismatch yields string.Empty
				// instead of null.
				groupeContenantListe.Detail.EtatOrigineId = forcerRepriseInfos || Equals(groupeContenantListe.Detail.EtatOrigineId, contenantDuGroupe.Detail.EtatOrigineId) ? contenantDuGroupe.Detail.EtatOrigineId : string.Empty;
				groupeContenantListe.Detail.TypeBoisId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.TypeBoisId, contenantDuGroupe.Detail.TypeBoisId) ? contenantDuGroupe.Detail.TypeBoisId : null;
				groupeContenantListe.Detail.TypeChauffeId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.TypeChauffeId, contenantDuGroupe.Detail.TypeChauffeId) ? contenantDuGroupe.Detail.TypeChauffeId : null;
				groupeContenantListe.Detail.TypeGrainId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.TypeGrainId, contenantDuGroupe.Detail.TypeGrainId) ? contenantDuGroupe.Detail.TypeGrainId : null;
				groupeContenantListe.Detail.OrigineBoisId = forcerRepriseInfos || GuidHelper.IsEqual(groupeContenantListe.Detail.OrigineBoisId, contenantDuGroupe.Detail.OrigineBoisId) ? contenantDuGroupe.Detail.OrigineBoisId : null;
				// Nullable == treats two missing counts as equal, so a null count is kept null; a
				// mismatch with any set count gives null.
				groupeContenantListe.Detail.NbPassagesVins = forcerRepriseInfos || groupeContenantListe.Detail.NbPassagesVins == contenantDuGroupe.Detail.NbPassagesVins ? contenantDuGroupe.Detail.NbPassagesVins : null;
			}
		}

		#endregion
	}
}
