/*
 * Filters ContenantListe rows against a ContenantListeLookupFilter and builds group rows by
 * merging the rows of their member containers. FiltrerListeContenants applies two tests to each
 * row. The type test turns the filter's flags into a TypeContenantEnum mask through
 * ContenantListeLookupFilterRules. The field test chains FiltreHelperCV checks, id lists, dates
 * and an optional detail test. For groups, CreerContenantListePourUnGroupeDeContenants makes a
 * zero-capacity row and ReprendreInfosContenantsSurUnGroupe folds each member into it, summing
 * capacity and keeping a field only while members agree. Two further methods report whether a list
 * shares one company or one place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>
    /// Règles de gestion pour les <see cref="ContenantListe" />
    /// </summary>
    public static class ContenantListeRules
    {
        /// <summary>
        /// Filtrer la liste des contenants
        /// </summary>
        /// <param name="listeContenants">Liste des contenants à filtrer</param>
        /// <param name="filtre">Valeur du filtre</param>
        /// <returns>Contenants filtrés</returns>
        public static IEnumerable<ContenantListe> FiltrerListeContenants(IEnumerable<ContenantListe> listeContenants, ContenantListeLookupFilter filtre)
        {
            // Where is deferred, so nothing is tested until the result is enumerated, and changes
            // made to filtre in between are seen. The type test runs first, and && skips the field
            // test for rows it rejects.
            return listeContenants.Where(contenantListe => RespecteFiltreTypeContenant(contenantListe, filtre) && RespecteFiltreContenantListe(contenantListe, filtre));
        }

        /// <summary>
        /// Teste si le type de contenant respecte le filtre passé en paramètres
        /// </summary>
        /// <param name="contenantListe">Contenant à tester</param>
        /// <param name="filtre">Valeur du filtre</param>
        /// <returns>True si le contenant respecte le filtre</returns>
        public static bool RespecteFiltreTypeContenant(ContenantListe contenantListe, ContenantListeLookupFilter filtre)
        {
            // The mask is rebuilt for every row tested, always with the group filter at
            // AucunGroupeContenant, so group rows pass whenever TypeContenantGroupe is set.
            return RespecteFiltreTypeContenant(contenantListe, ContenantListeLookupFilterRules.ExtraireTypeContenant(filtre));
        }

        /// <summary>
        /// Teste si le type de contenant respecte le filtre passé en paramètres
        /// </summary>
        /// <param name="contenantListe">Contenant à tester</param>
        /// <param name="filtreTypeContenant">Valeur du filtre des types de contenants</param>
        /// <returns>True si le contenant respecte le filtre</returns>
        public static bool RespecteFiltreTypeContenant(ContenantListe contenantListe, TypeContenantEnum filtreTypeContenant)
        {
            // This is a subset test: every bit of the row's type must also be in the mask.
            // Example: for mask Cuve | Barrique and row Cuve, (Cuve | Barrique) & Cuve = Cuve,
            // which equals the row type, so the row passes; a row whose type has a bit outside the
            // mask fails.
            return ((filtreTypeContenant & contenantListe.TypeContenant) == contenantListe.TypeContenant);
        }

        /// <summary>
        /// Teste si le contenant respecte le filtre
        /// </summary>
        /// <param name="contenantListe">Contenant à tester</param>
        /// <param name="filtre">Valeur du filtre</param>
        /// <returns>True si le contenant respecte le filtre</returns>
        public static bool RespecteFiltreContenantListe(ContenantListe contenantListe, ContenantListeLookupFilter filtre)
        {
            // Every condition must hold, and && stops at the first failure. A PileBarriques row
            // skips the barrel model list check. An empty Contenants list means no restriction,
            // and an empty ContenantsAIgnorer list excludes nothing. A row with no DtReforme
            // passes both retirement-date checks; otherwise DtReforme must be on or after both the
            // period start and DateIntervention. DtPremUti must be on or before the period end.
            // Once FiltreDetail is set, a row without Detail is rejected.
            if (FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.EntrepriseId, filtre.EntrepriseId) &&
                FiltreHelperCV.RespecteFiltreListe(contenantListe.EntrepriseId, filtre.Entreprises) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.LieuId, filtre.LieuId) &&
                FiltreHelperCV.RespecteFiltreListe(contenantListe.LieuId, filtre.Lieux) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.BatimentId, filtre.BatimentId) &&
                FiltreHelperCV.RespecteFiltreListe(contenantListe.BatimentId, filtre.Batiments) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.Stockage, filtre.Stockage) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.Vinification, filtre.Vinification) &&
                FiltreHelperCV.RespecteFiltrePlageValeurs(contenantListe.Capacite, filtre.CapaciteMin, filtre.CapaciteMax) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListe.TypeCuveId, filtre.TypeCuveId) &&
                FiltreHelperCV.RespecteFiltreListe(contenantListe.TypeCuveId, filtre.TypesCuves) &&
                (contenantListe.TypeContenant == TypeContenantEnum.PileBarriques || FiltreHelperCV.RespecteFiltreListe(contenantListe.ModeleBarriqueId, filtre.ModelesBarriques)) &&
                (filtre.Contenants.Count == 0 || filtre.Contenants.Contains(contenantListe.Id)) &&
                (filtre.ContenantsAIgnorer.Count == 0 || !filtre.ContenantsAIgnorer.Contains(contenantListe.Id)) &&
                (!filtre.UtilisableEnDatePeriodeDebut.HasValue || !contenantListe.DtReforme.HasValue || DateTime.Compare(contenantListe.DtReforme.Value, filtre.UtilisableEnDatePeriodeDebut.Value) >= 0) &&
                (!filtre.UtilisableEnDatePeriodeFin.HasValue || DateTime.Compare(contenantListe.DtPremUti, filtre.UtilisableEnDatePeriodeFin.Value) <= 0) &&
                (!filtre.DateIntervention.HasValue || !contenantListe.DtReforme.HasValue || DateTime.Compare(contenantListe.DtReforme.Value, filtre.DateIntervention.Value) >= 0) &&
                (filtre.FiltreDetail == null || (contenantListe.Detail != null && RespecteFiltreDetailContenantListe(contenantListe.Detail, filtre.FiltreDetail))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Teste si le détail du contenant respecte le filtre
        /// </summary>
        /// <param name="contenantListeDetail">Valeur du détail</param>
        /// <param name="filtre">Valeur du filtre</param>
        /// <returns>True si le détail respecte les filtres</returns>
        private static bool RespecteFiltreDetailContenantListe(ContenantListeDetail contenantListeDetail, ContenantListeDetailLookupFilter filtre)
        {
            // Every detail field goes through FiltreHelperCV.RespecteFiltreSiFiltreNonNul except
            // NbPassagesVins, which is checked inline. When the filter gives a count, the row must
            // have the same count, and a row with no count fails. Example: filter 2 and row null
            // fails; filter 2 and row 2 passes; a null filter passes any row.
            if (FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.EtatOrigineId, filtre.EtatOrigineId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.FondBrule, filtre.FondBrule) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.FournisseurId, filtre.FournisseurId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.ModeleCuveId, filtre.ModeleCuveId) &&
                (!filtre.NbPassagesVins.HasValue || (contenantListeDetail.NbPassagesVins.HasValue && contenantListeDetail.NbPassagesVins.Value == filtre.NbPassagesVins.Value)) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.OrigineBoisId, filtre.OrigineBoisId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeBoisId, filtre.TypeBoisId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeChauffeId, filtre.TypeChauffeId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeFroidId, filtre.TypeFroidId) &&
                FiltreHelperCV.RespecteFiltreSiFiltreNonNul(contenantListeDetail.TypeGrainId, filtre.TypeGrainId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Créer un contenant en fonction d'un groupe de contenants
        /// </summary>
        /// <param name="groupe">Groupe de contenants</param>
        /// <param name="doitCreerDetailContenantListe">Permet de savoir s'il faut créer le détail du contenant</param>
        /// <returns>Contenant</returns>
        public static ContenantListe CreerContenantListePourUnGroupeDeContenants(GroupeContenants groupe, bool doitCreerDetailContenantListe)
        {
            // Capacite starts at zero because ReprendreInfosContenantsSurUnGroupe adds each
            // member's capacity onto it, and a group with no EntrepriseId gets Guid.Empty. The
            // row's Id is the group's Id, so the Contenants and ContenantsAIgnorer filters match
            // the group itself.
            var contenantListeEntity = new ContenantListe
            {
                Id = groupe.Id,
                Code = groupe.Code,
                Capacite = decimal.Zero,
                EntrepriseId = groupe.EntrepriseId.GetValueOrDefault(),
                TypeContenant = groupe.TypeContenantId
            };

            // Without a Detail, ReprendreInfosDetailContenantSurUnGroupe leaves the group's detail
            // alone, and RespecteFiltreContenantListe rejects the row whenever a FiltreDetail is
            // set.
            if (doitCreerDetailContenantListe)
            {
                contenantListeEntity.Detail = new ContenantListeDetail();
            }

            return contenantListeEntity;
        }

        /// <summary>
        /// Savoir si une liste de contenants est homogène pour l'entreprise
        /// </summary>
        /// <param name="listeContenants">Liste de contenants</param>
        /// <param name="entrepriseId">Entreprise id</param>
        /// <returns>Si tous les contenants de la liste sont sur la même entreprise</returns>
        public static bool EstEntrepriseHomogenePourUneListeDeContenants(IEnumerable<ContenantListe> listeContenants, out Guid entrepriseId)
        {
            // entreprisesIds is a deferred query, so Count and First each enumerate
            // listeContenants again. An empty list gives a count of zero, so the method returns
            // false with Guid.Empty; two companies give a count of two and also return false.
            IEnumerable<Guid> entreprisesIds = listeContenants.Select(contenantListe => contenantListe.EntrepriseId).Distinct();
            if (entreprisesIds.Count() == 1)
            {
                entrepriseId = entreprisesIds.First();
                return true;
            }

            entrepriseId = Guid.Empty;
            return false;
        }

        /// <summary>
        /// Savoir si une liste de contenants est homogène pour le lieu
        /// </summary>
        /// <param name="listeContenants">Liste de contenants</param>
        /// <param name="lieuId">Lieu id</param>
        /// <returns>Si tous les contenants de la liste sont sur le même lieu</returns>
        public static bool EstLieuHomogenePourUneListeDeContenants(IEnumerable<ContenantListe> listeContenants, out Guid lieuId)
        {
            IEnumerable<Guid?> lieuxIds = listeContenants.Select(contenantListe => contenantListe.LieuId).Distinct();
            // Unlike EntrepriseId, LieuId is nullable. If every row has no place, there is one
            // distinct value, null, and the method still returns false with Guid.Empty; a mix of
            // null and one place gives two distinct values and also returns false.
            if (lieuxIds.Count() == 1 && lieuxIds.First().HasValue)
            {
                lieuId = lieuxIds.First().Value;
                return true;
            }

            lieuId = Guid.Empty;
            return false;
        }

        /// <summary>
        /// Reprendre les informations d'un contenant sur un groupe de contenants
        /// </summary>
        /// <param name="groupeContenantListe">Groupe de contenant</param>
        /// <param name="contenantDuGroupe">Contenant du groupe de contenant</param>
        /// <param name="forcerRepriseInfos">Permet de savoir s'il faut forcer la reprise d'information</param>
        public static void ReprendreInfosContenantsSurUnGroupe(ContenantListe groupeContenantListe, ContenantListe contenantDuGroupe, bool forcerRepriseInfos)
        {
            // A null member leaves the group unchanged.
            if (contenantDuGroupe != null)
            {
                // Capacity always accumulates, even when forcerRepriseInfos is set. Example: a
                // group at 0 with members of 50 and 70 ends at 120.
                groupeContenantListe.Capacite += contenantDuGroupe.Capacite;
                // With forcerRepriseInfos, the member's id is copied. Otherwise the group keeps
                // its value only while it equals the member's, as judged by GuidHelper.IsEqual,
                // and drops to null when they differ. Example: group place A and member place A
                // keeps A; a next member at place B sets null. The other id fields below follow
                // the same rule.
                groupeContenantListe.LieuId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.LieuId, contenantDuGroupe.LieuId) ? contenantDuGroupe.LieuId : null;
                groupeContenantListe.BatimentId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.BatimentId, contenantDuGroupe.BatimentId) ? contenantDuGroupe.BatimentId : null;
                // Without forcing, Stockage stays true only when both the group and the member are
                // true; a null on either side or any false gives false, not null. Vinification
                // follows the same rule, and EstSurUnPlan is a plain AND.
                groupeContenantListe.Stockage = forcerRepriseInfos ? contenantDuGroupe.Stockage : ((groupeContenantListe.Stockage != null && contenantDuGroupe.Stockage != null && groupeContenantListe.Stockage.Value && contenantDuGroupe.Stockage.Value) || false);
                groupeContenantListe.Vinification = forcerRepriseInfos ? contenantDuGroupe.Vinification : ((groupeContenantListe.Vinification != null && contenantDuGroupe.Vinification != null && groupeContenantListe.Vinification.Value && contenantDuGroupe.Vinification.Value) || false);
                groupeContenantListe.EstSurUnPlan = forcerRepriseInfos ? contenantDuGroupe.EstSurUnPlan : (groupeContenantListe.EstSurUnPlan && contenantDuGroupe.EstSurUnPlan);
                groupeContenantListe.TypeCuveId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.TypeCuveId, contenantDuGroupe.TypeCuveId) ? contenantDuGroupe.TypeCuveId : null;
                groupeContenantListe.ModeleBarriqueId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.ModeleBarriqueId, contenantDuGroupe.ModeleBarriqueId) ? contenantDuGroupe.ModeleBarriqueId : null;
                groupeContenantListe.CondiBtId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.CondiBtId, contenantDuGroupe.CondiBtId) ? contenantDuGroupe.CondiBtId : null;
                // EntrepriseId is not nullable, so disagreement sets Guid.Empty instead of null.
                groupeContenantListe.EntrepriseId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.EntrepriseId, contenantDuGroupe.EntrepriseId) ? contenantDuGroupe.EntrepriseId : Guid.Empty;

                // The detail merge runs after the main fields, with the same forcing flag.
                ReprendreInfosDetailContenantSurUnGroupe(groupeContenantListe, contenantDuGroupe, forcerRepriseInfos);
            }
        }

        private static void ReprendreInfosDetailContenantSurUnGroupe(ContenantListe groupeContenantListe, ContenantListe contenantDuGroupe, bool forcerRepriseInfos)
        {
            // Skipped when either row lacks a Detail, for example a group created with
            // doitCreerDetailContenantListe set to false.
            if (groupeContenantListe.Detail != null && contenantDuGroupe.Detail != null)
            {
                groupeContenantListe.Detail.TypeFroidId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.TypeFroidId, contenantDuGroupe.Detail.TypeFroidId) ? contenantDuGroupe.Detail.TypeFroidId : null;
                groupeContenantListe.Detail.ModeleCuveId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.ModeleCuveId, contenantDuGroupe.Detail.ModeleCuveId) ? contenantDuGroupe.Detail.ModeleCuveId : null;
                groupeContenantListe.Detail.FournisseurId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.FournisseurId, contenantDuGroupe.Detail.FournisseurId) ? contenantDuGroupe.Detail.FournisseurId : null;
                // EtatOrigineId is a string compared with object.Equals, and disagreement sets
                // string.Empty rather than null.
                groupeContenantListe.Detail.EtatOrigineId = forcerRepriseInfos || Equals(groupeContenantListe.Detail.EtatOrigineId, contenantDuGroupe.Detail.EtatOrigineId) ? contenantDuGroupe.Detail.EtatOrigineId : string.Empty;
                groupeContenantListe.Detail.TypeBoisId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.TypeBoisId, contenantDuGroupe.Detail.TypeBoisId) ? contenantDuGroupe.Detail.TypeBoisId : null;
                groupeContenantListe.Detail.TypeChauffeId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.TypeChauffeId, contenantDuGroupe.Detail.TypeChauffeId) ? contenantDuGroupe.Detail.TypeChauffeId : null;
                groupeContenantListe.Detail.TypeGrainId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.TypeGrainId, contenantDuGroupe.Detail.TypeGrainId) ? contenantDuGroupe.Detail.TypeGrainId : null;
                groupeContenantListe.Detail.OrigineBoisId = forcerRepriseInfos || Lanlavik.GuidHelper.IsEqual(groupeContenantListe.Detail.OrigineBoisId, contenantDuGroupe.Detail.OrigineBoisId) ? contenantDuGroupe.Detail.OrigineBoisId : null;
                // NbPassagesVins uses nullable ==, so two nulls count as equal and null is kept; a
                // null compared with a number gives null.
                groupeContenantListe.Detail.NbPassagesVins = forcerRepriseInfos || groupeContenantListe.Detail.NbPassagesVins == contenantDuGroupe.Detail.NbPassagesVins ? contenantDuGroupe.Detail.NbPassagesVins : null;
            }
        }
    }
}
