/*
 * Decides whether tax-holding information is shown, returning a RightType built from a
 * visible/hidden flag. Outside the viticultural software it is always hidden. Otherwise the checks
 * run in order and the first that passes makes it visible: an entity with a declarant status, a
 * capsule payment rule, a wine or alcohol paid at bottling. Failing all of these, the DPolice
 * visibility setting decides. br holds the result of the last service call made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Définit la visiblité détention droit
    /// </summary>
    public static class VisibiliteDetentionDroit
    {
        /// <summary>
        /// Détermine l'affichage d'un renseignement de type detention de droit dans un statut
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="br">Résultat du service</param>
        /// <returns>Visible si l'information doit être affichée</returns>
        public static RightType EstDetentionDroitVisible(IObjectProvider module, out BusinessResult br)
        {
            Requires.NotNull(module, "module");
            // Assigned first so the out parameter is set even when no service is called.
            br = new BusinessResult();
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                IEnumerable<EntrFisc> lList = module.InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerListe(out br);
                // A null list or failed call hides the information; br carries the failure back to
                // the caller.
                if (lList == null || !br.IsSuccess)
                {
                    return RightTypeHelper.VisibilityToRightType(false);
                }

                // One entity with any status other than NonDeclarant is enough.
                if (lList.ToList().Find(ef => ef.StatutDeclarant != ParametreCst.StatutDeclarantEnum.NonDeclarant) != null)
                {
                    return RightTypeHelper.VisibilityToRightType(true);
                }

                foreach (EntrFisc ef in lList)
                {
                    // && binds tighter than ||: (banal capsule used and banal payment on all lots)
                    // or (personal capsule used, personal payment mode set, and banal payment on
                    // all lots).
                    if (ef.CapsBanalUtilisee &&
                            (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.DCapsule, ef) == ParametreCst.ModePaieCapsEnum.EnsembleDesLots)
                        || ef.CapsPersoUtilisee &&
                            (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.DCapsulePerso, ef).HasValue
                             && (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.DCapsule, ef) == ParametreCst.ModePaieCapsEnum.EnsembleDesLots))
                        )
                    {
                        return RightTypeHelper.VisibilityToRightType(true);
                    }
                }
                
                {
                    // Overwrites br; a failure here does not return early but falls through to the
                    // DPolice setting.
                    IEnumerable<VinAlc> lListVinAlc = module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerListeVisible(out br);
                    if (br.IsSuccess && lListVinAlc != null)
                    {
                        if (lListVinAlc.ToList().Find(va => va.EstPaiementMiseBt) != null)
                        {
                            return RightTypeHelper.VisibilityToRightType(true);
                        }
                    }
                }
                return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.DPolice).Visible);
            }
            return RightTypeHelper.VisibilityToRightType(false);
        }
    }
}
