using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Contient les règles métier s'appliquant sur la classe CritereMesure.
    /// </summary>
    public static class CritereMesureRules
    {
        /// <summary>
        /// Initialiser les propritétés d'un critère de mesure qui ne sont pas remplies à la construction.
        /// </summary>
        /// <param name="critereMesureAInitialiser">Critère de mesure à remplir</param>
        public static void Initialiser(CritereMesure critereMesureAInitialiser)
        {
            critereMesureAInitialiser.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Effectuer les contrôles sur les data annotations et règles de gestion des critères de mesure.
        /// </summary>
        /// <param name="critereMesureAControle">Critère de mesure à vérifier</param>
        /// <param name="br">Objet fourni pour conserver les erreurs</param>
        public static void Controler(CritereMesure critereMesureAControle, BusinessResult br)
        {
            // Vérifie la présence du code du critère de mesure.
            if (StringHelperGc.IsNullOrEmptyWithTrim(critereMesureAControle.Code))
            {
                br.EntitiesRef[critereMesureAControle].PropertiesRef["Code"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }

            // Vérifie la présence du libellé du critère de mesure.
            if (StringHelperGc.IsNullOrEmptyWithTrim(critereMesureAControle.Libelle))
            {
                br.EntitiesRef[critereMesureAControle].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
        }

        /// <summary>
        /// Vérifie l'unicité du code d'un critère de mesure.
        /// </summary>
        /// <param name="critereMesureAControler">Critère de mesure à vérifier</param>
        /// <param name="listeCriteresMesures">Liste de critère de mesure</param>
        /// <param name="br">Objet fourni pour conserver les erreurs</param>
        public static void ControlerUniciteCode(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
        {
            // The candidate code is trimmed but the stored codes are not, so a stored code with
            // surrounding spaces never matches. The list has to exclude the criterion being
            // checked, or it will match itself.
            var criteresIds = from critereMesure in listeCriteresMesures
                              where critereMesure.Code.Equals(critereMesureAControler.Code.Trim(), StringComparison.CurrentCultureIgnoreCase)
                              select critereMesure.Id;

            // Any single match is enough for an error; the selected Ids are never read.
            if (criteresIds.Any())
            {
                // The code error reuses the "label already exists" message, passing the untrimmed
                // code as its argument.
                br.EntitiesRef[critereMesureAControler].PropertiesRef["Code"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, critereMesureAControler.Code);
            }
        }

        /// <summary>
        /// Vérifie l'unicité du libellé du critère de mesure.
        /// </summary>
        /// <param name="critereMesureAControler">Critère de mesure à vérifier</param>
        /// <param name="listeCriteresMesures">Liste de critère de mesure</param>
        /// <param name="br">Objet fourni pour conserver les erreurs</param>
        public static void ControlerUniciteLibelle(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
        {
            // The comparison ignores case under the current culture, so "Ph" and "PH" clash. A
            // null stored label throws here.
            var criteresIds = from critereMesure in listeCriteresMesures
                              where critereMesure.Libelle.Equals(critereMesureAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase)
                              select critereMesure.Id;

            if (criteresIds.Any())
            {
                br.EntitiesRef[critereMesureAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, critereMesureAControler.Libelle);
            }
        }

        /// <summary>
        /// Filtrer les critères de mesure selon un filtre
        /// </summary>
        /// <param name="criteresMesures">Liste de critères de mesure à filtrer</param>
        /// <param name="filtre">Filtre </param>
        /// <returns>Liste de critère de mesure filtré</returns>
        public static IEnumerable<CritereMesure> FiltrerCriteresMesures(IEnumerable<CritereMesure> criteresMesures, CritereMesureLookupFilter filtre)
        {
            return from critereMesure in criteresMesures
                   where (filtre.CriteresMesuresAIgnorer.Count == 0 || !filtre.CriteresMesuresAIgnorer.Contains(critereMesure.Id)) &&
                         (!filtre.TypeCritereMesureId.HasValue || (filtre.TypeCritereMesureId.Value & critereMesure.TypeCritereMesureId) == critereMesure.TypeCritereMesureId)
                   select critereMesure;
        }

        /// <summary>
        /// Filtrer les critères de mesure selon une liste de critère de réference le delta doit être renseigné
        /// </summary>
        /// <param name="critereMesureIdsAFiltrer">Critère de mesure à filtrer</param>
        /// <param name="critereMesuresReference">Critères de mesure de réference</param>
        /// <returns>Liste de critère de mesure filtré</returns>
        public static IEnumerable<CritereMesure> DonnerCritereMesuresAyantDeltaParListeDeReference(IEnumerable<Guid> critereMesureIdsAFiltrer, IEnumerable<CritereMesure> critereMesuresReference)
        {
            // Only criteria that are in both lists and have a Delta value are kept. A repeated id
            // returns the same criterion more than once, and ids absent from the reference list
            // are dropped.
            return from c in critereMesuresReference.Join(critereMesureIdsAFiltrer, cm => cm.Id, cmIds => cmIds, (cm, cmIds) => new { cm = cm, cmIds = cmIds }).Where(a => a.cm.Delta.HasValue) select c.cm;
        }

        /// <summary>
        /// Trier une liste d'id de critère par libellé.
        /// </summary>
        /// <param name="critereIdsATrier">Liste de critère à trier</param>
        /// <param name="criteresMesures">Liste de critère</param>
        /// <returns>Liste triée par libellé</returns>
        public static IEnumerable<Guid> TrierCritereIdsParLibelle(IEnumerable<Guid> critereIdsATrier, IEnumerable<CritereMesure> criteresMesures)
        {
            // Ids with no matching criterion are dropped from the result. The sort follows the
            // default comparison of Libelle.
            return (from critere in criteresMesures.Join(critereIdsATrier, critereMesure => critereMesure.Id, critereIdATrier => critereIdATrier, (critereMesure, critereIdATrier) => new { critereMesure = critereMesure, critereIdATrier = critereIdATrier })
                    orderby critere.critereMesure.Libelle
                    select critere.critereIdATrier);
        }
    }
}
