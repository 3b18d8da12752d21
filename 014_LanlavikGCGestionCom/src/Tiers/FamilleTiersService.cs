/*
 * Exposes operations on families of tiers; most of them pass straight through to FamilleTiersDAL
 * and return its BusinessResult unchanged. Loading by a list of ids repeats the single-id load and
 * stops at the first failure. Saving one family runs two code checks in a fixed order, then either
 * rejects the family, updates the existing row or inserts a new one. The duplication method loads
 * the current families as a reference and hands both lists to DuplicationParametragesRules. It
 * saves each family that call returns through the same save path and returns the Guid-to-Guid map
 * the call produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémentation du service IFamilleTiersService.
    /// </summary>
    public class FamilleTiersService : Lanlavik.ServiceModel.ServiceBase, IFamilleTiersService
    {
        #region Implémentation IFamilleTiersService

        /// <summary>
        /// Méthode du service IFamilleTiersService.ChargerListeFamilleTiersListe()
        /// <see cref="IFamilleTiersService.ChargerListeFamilleTiersListe()"/>
        /// </summary>
        public BusinessResult<List<FamilleTiersListe>> ChargerListeFamilleTiersListe()
        {
            return FamilleTiersDAL.ChargerListeFamilleTiersListe();
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.ChargerListeFamilleTiers()
        /// <see cref="IFamilleTiersService.ChargerListeFamilleTiers()"/>
        /// </summary>
        public BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiers()
        {
            return FamilleTiersDAL.ChargerListeFamilleTiers();
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.ChargerFamilleTiersParId()
        /// <see cref="IFamilleTiersService.ChargerFamilleTiersParId(Guid)"/>
        /// </summary>
        public BusinessResult<FamilleTiers> ChargerFamilleTiersParId(Guid id)
        {
            return FamilleTiersDAL.ChargerFamilleTiersParId(id);
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.ChargerListeFamilleTiersParId()
        /// <see cref="IFamilleTiersService.ChargerListeFamilleTiersParId(List&lt;Guid&gt;)"/>
        /// </summary>
        public BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiersParId(List<Guid> listeId)
        {
            // The list itself must not be null. An empty list skips the loop and returns the fresh
            // result with an empty list as its Value.
            Requires.NotNull(listeId, "listeId");
            BusinessResult<IEnumerable<FamilleTiers>> result = new BusinessResult<IEnumerable<FamilleTiers>>();
            List<FamilleTiers> listeFamilleTiers = new List<FamilleTiers>();
            foreach (Guid id in listeId)
            {
                // Each id's errors are merged into the shared result. The first failing id ends
                // the loop at once, so Value is never assigned on that path. For ids a, b, c where
                // b fails, c is never loaded and a is dropped.
                BusinessResult<FamilleTiers> resultFamilleTiers = ChargerFamilleTiersParId(id);
                result.Merge(resultFamilleTiers);
                if (!result.IsSuccess)
                {
                    return result;
                }
                // Families are added in input order; an id given twice is loaded twice and appears
                // twice.
                listeFamilleTiers.Add(resultFamilleTiers.Value);
            }

            result.Value = listeFamilleTiers;
            return result;
        }

        /// <summary>
        /// Méthode permettant d'enregsitrer la liste des familles
        /// </summary>
        /// <param name="listeFamilleTiersADupliquer">Liste des familles de tiers à dupliquer</param>
        /// <returns>Le résultat de la sauvegarde</returns>
        internal BusinessResult<Dictionary<Guid, Guid>> SauverListeFamilleTiersPourDuplication(List<FamilleTiers> listeFamilleTiersADupliquer)
        {
            BusinessResult<Dictionary<Guid, Guid>> result = new BusinessResult<Dictionary<Guid, Guid>>();
            // Value starts as an empty map so the caller still gets one when the recoding yields
            // no map or the reference load fails.
            result.Value = new Dictionary<Guid, Guid>();

            //Charge le référence
            var resultReference = ChargerListeFamilleTiers();
            // If the reference list cannot be loaded, nothing is saved and the empty map is
            // returned with the errors.
            result.Merge(resultReference);
            if (!result.IsSuccess)
            {
                return result;
            }
            var listeTiersFamilleTiersReference = resultReference.Value.ToList();            

            // recopie ou recode les autres familles
            Dictionary<Guid, Guid> dicoRecodeFamilleTiers;
            // The call receives the families to duplicate and the reference list. It returns the
            // subset that still has to be saved and fills a Guid-to-Guid map through the out
            // parameter.
            List<FamilleTiers> listeFamilleTiersARecoder = GC.GestionCom.Utilitaires.DuplicationParametragesRules.SupprimerOuRecodierElementsListe<FamilleTiers>(listeFamilleTiersADupliquer, listeTiersFamilleTiersReference, out dicoRecodeFamilleTiers);
            if (dicoRecodeFamilleTiers != null)
                result.Value = dicoRecodeFamilleTiers;

            // A failed save does not stop the loop. The failing family's code is added as an extra
            // error before merging, so the result lists every family that failed while later ones
            // are still saved.
            foreach (FamilleTiers familleTiers in listeFamilleTiersARecoder)
            {
                var resultSauvegarde = SauverFamilleTiers(familleTiers);
                if (!resultSauvegarde.IsSuccess)
                {
                    resultSauvegarde.AddError(GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.FamilleErreurSauvegarde, GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.FamilleErreurSauvegarde, familleTiers.Code);
                }
                result.Merge(resultSauvegarde);
            }

            return result;
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.VerifierExistenceCodeDansFamilleTiers()
        /// <see cref="IFamilleTiersService.VerifierExistenceCodeDansFamilleTiers(string)"/>
        /// </summary>
        public BusinessResult<bool> VerifierExistenceCodeDansFamilleTiers(string code)
        {
            return FamilleTiersDAL.VerifierExistenceCodeDansFamilleTiers(code);
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.VerifierExistenceCodeDansTiers()
        /// <see cref="IFamilleTiersService.VerifierExistenceCodeDansTiers(FamilleTiers)"/>
        /// </summary>
        public BusinessResult<bool> VerifierExistenceCodeDansTiers(FamilleTiers famille)
        {
            return FamilleTiersDAL.VerifierExistenceCodeDansTiers(famille);
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.SauverFamilleTiers()
        /// <see cref="IFamilleTiersService.SauverFamilleTiers(FamilleTiers)"/>
        /// </summary>
        public BusinessResult SauverFamilleTiers(FamilleTiers familleTiers)
        {
            // Order matters below: a code already used by a tiers is rejected first, even when the
            // family itself already exists.
            Requires.NotNull(familleTiers, "familleTiers");
            BusinessResult result = new BusinessResult();

            // Valide le champ Code
            if (VerifierExistenceCodeDansTiers(familleTiers).Value)
            {
                result.AddError(GestionCom.BusinessErrorKindsGestionCom.FamilleTiers.CodeFamilleExisteDansTiers, GestionCom.BusinessErrorResGestionCom.FamilleTiers.CodeFamilleExisteDansTiers, familleTiers.Code);
            }
            else if (VerifierExistenceCodeDansFamilleTiers(familleTiers.Code).Value)
            {
                // En cas de duplication d'une base on peut construire une demo depuis un référence en conservant les codes
                if (FamilleTiersDAL.VerifierExistenceIdDansFamilleTiers(familleTiers.Id).Value)
                {
                    // Same code and an id that already exists means the same family is being saved
                    // again, so it is updated rather than inserted.
                    result.Merge(FamilleTiersDAL.ModifierFamilleTiers(familleTiers));
                }
                else
                {
                    // The code belongs to another family's id, so the save is refused.
                    result.AddError(GestionCom.BusinessErrorKindsGestionCom.FamilleTiers.CodeFamilleExiste, GestionCom.BusinessErrorResGestionCom.FamilleTiers.CodeFamilleExiste);
                }
            }
            else
            {
                // A code unused by both tiers and families leads to an insert.
                result.Merge(FamilleTiersDAL.AjouterFamilleTiers(familleTiers));
            }

            return result;
        }

        /// <summary>
        /// Méthode du service IFamilleTiersService.SupprimerFamilleTiers()
        /// <see cref="IFamilleTiersService.SupprimerFamilleTiers(Guid)"/>
        /// </summary>
        public BusinessResult SupprimerFamilleTiers(Guid id)
        {
            return FamilleTiersDAL.SupprimerFamilleTiers(id);
        }

        #endregion // Implémentation IFamilleTiersService
    }
}
