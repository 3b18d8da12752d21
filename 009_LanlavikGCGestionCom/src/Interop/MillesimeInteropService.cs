/*
 * Keeps vintages (Millesime records from IMillesimeService) and the product characteristics of the
 * Millesime notion in step, since each vintage is also saved as a characteristic. Sauver turns the
 * caller's added, modified and deleted characteristics into Millesime add, modify and delete
 * lists, checks the characteristic changes, deletes the TPV data of removed vintages, and saves
 * the vintages. Only when the vintages save successfully does it save the characteristics through
 * CompositionCodePdtInteropServiceProxy. Charger merges both stored sources into MillesimeCarac
 * items. CreerMillesimeSiBesoin, also reachable from the native side through CallFromNativeWorld,
 * and CreerMillesimesSiBesoin create missing vintages one at a time through Sauver and then
 * invalidate the cached vintage list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;

using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class MillesimeInteropService : InteropServiceBase, IMillesimeInteropService
    {
        /// <summary>
        /// Every error from every step ends up in businessResult. The added and modified lists are
        /// passed to AffecterIdMillesimeDefinitif, so the caller's items can be changed by this
        /// call.
        /// </summary>
        public void Sauver(IList<MillesimeCarac> listeMillesimesCaracAjoutes,
                        IList<MillesimeCarac> listeMillesimesCaracModifies,
                        IList<MillesimeCarac> listeMillesimesCaracSupprimes,
                        IList<MillesimeCarac> listeMillesimesCaracCourants,
                        List<MillesimeCarac> listeMillesimesExistants,
                        out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            BusinessResult br, brControleCaracs, brSauverMillesimes, brChargerExistants;

            // Snapshots are taken before any processing. They are read only in the failure branch
            // below, where violations are mapped back onto the items as the caller passed them. A
            // null input list leaves its snapshot empty.
            List<MillesimeCarac> millesimesCaracAjoutesMemorisees = new List<MillesimeCarac>();
            List<MillesimeCarac> millesimesCaracModifiesMemorisees = new List<MillesimeCarac>();
            List<MillesimeCarac> millesimesCaracSupprimesMemorisees = new List<MillesimeCarac>();

            if (listeMillesimesCaracAjoutes != null)
            {
                CloneableManager.DeepCopy(listeMillesimesCaracAjoutes, millesimesCaracAjoutesMemorisees);
            }

            if (listeMillesimesCaracModifies != null)
            {
                CloneableManager.DeepCopy(listeMillesimesCaracModifies, millesimesCaracModifiesMemorisees);
            }

            if (listeMillesimesCaracSupprimes != null)
            {
                CloneableManager.DeepCopy(listeMillesimesCaracSupprimes, millesimesCaracSupprimesMemorisees);
            }

            List<Millesime> millesimesAjoutes = new List<Millesime>();
            List<Millesime> millesimesModifies = new List<Millesime>();
            List<Millesime> millesimesSupprimes = new List<Millesime>();
            // With a non-empty current list, the three Millesime lists come from comparing it with
            // the stored vintages. Otherwise, for example when CreerMillesimeSiBesoin passes
            // nulls, the input lists are converted as they are.
            if (listeMillesimesCaracCourants != null && listeMillesimesCaracCourants.Count > 0)
            {
                List<Millesime> composantCouramment = ServiceProviderHelper<IMillesimeService>.Instance.ChargerMillesime(out br);
                businessResult.Merge(br);
                // If loading fails, the three Millesime lists stay empty and businessResult
                // already holds the failure, so the save block below is skipped.
                if (br.IsSuccess && composantCouramment != null)
                {
                    Guid idMillesime;
                    foreach (MillesimeCarac unMillesimeCaracCourant in listeMillesimesCaracCourants)
                    {
                        // An empty code gives an empty id, which sends the item to the id
                        // assignment below instead of the lookup.
                        if (!string.IsNullOrEmpty(unMillesimeCaracCourant.Millesime.Code))
                        {
                            Millesime millesimeCptaMatTrouve = composantCouramment.Where(delegate(Millesime unMillesimeCptaMatExistant)
                            {
                                // The stored vintage is matched by code with a culture-sensitive
                                // comparison, and the first match wins.
                                return String.Compare(unMillesimeCptaMatExistant.Code, unMillesimeCaracCourant.Millesime.Code, StringComparison.CurrentCulture) == 0;
                            }).FirstOrDefault();

                            // A stored vintage is reused only when its code is found and
                            // listeMillesimesExistants also has a characteristic with the same
                            // CodeCaracteristique. Otherwise the item is queued as new and also
                            // appended to the loaded list, so later lookups in this pass and the
                            // comparison loop below can see it. The continue then skips the id
                            // assignment.
                            bool coherenceParadoxSQL = VerifierCoherenceParadoxSQL(unMillesimeCaracCourant, listeMillesimesExistants);
                            if (millesimeCptaMatTrouve != null && coherenceParadoxSQL)
                            {
                                idMillesime = millesimeCptaMatTrouve.Id;
                            }
                            else
                            {
                                MillesimeCaracRules.AjouterMillesimeCaracDansListeMillesimeCptaMat(unMillesimeCaracCourant, millesimesAjoutes);
                                MillesimeCaracRules.AjouterMillesimeCaracDansListeMillesimeCptaMat(unMillesimeCaracCourant, composantCouramment);
                                continue;
                            }
                        }
                        else
                        {
                            idMillesime = Guid.Empty;
                        }

                        // Ids are written back only for an empty id or the CodeSansMillesime code.
                        // A reused vintage with any other code gets no assignment here.
                        if (idMillesime.IsNullOrEmpty() ||
                            String.Compare(unMillesimeCaracCourant.Millesime.Code, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.CurrentCulture) == 0)
                        {
                            // sans millesime ou cas des composants immatriculé
                            MillesimeCaracRules.AffecterIdMillesimeDefinitif(listeMillesimesCaracAjoutes, unMillesimeCaracCourant.Millesime.Code, idMillesime);
                            MillesimeCaracRules.AffecterIdMillesimeDefinitif(listeMillesimesCaracModifies, unMillesimeCaracCourant.Millesime.Code, idMillesime);
                        }
                    }

                    // Each stored vintage, including those appended above, is matched by Id
                    // against the current list. An absent vintage is deleted, and one whose
                    // Visibilite differs is modified. Example: stored {A visible, B visible} and
                    // current {A hidden} give B deleted and A modified.
                    foreach (Millesime item in composantCouramment)
                    {
                        MillesimeCarac composant = listeMillesimesCaracCourants.Where(delegate(MillesimeCarac unMillesimeCaracExistant)
                        {
                            return unMillesimeCaracExistant.Millesime.Id.IsEqual(item.Id);
                        }).FirstOrDefault();

                        if (composant == null)
                        {
                            millesimesSupprimes.Add(item);
                        }
                        else
                        {
                            if (composant.Millesime.Visibilite != item.Visibilite)
                            {
                                MillesimeCaracRules.AjouterMillesimeCaracDansListeMillesimeCptaMat(composant, millesimesModifies);
                            }
                        }
                    }
                }
            }
            else
            {
                MillesimeCaracRules.TransformerListeMillesimeCaracVersListeMillesimeCptaMat(listeMillesimesCaracAjoutes, millesimesAjoutes);

                MillesimeCaracRules.TransformerListeMillesimeCaracVersListeMillesimeCptaMat(listeMillesimesCaracModifies, millesimesModifies);

                MillesimeCaracRules.TransformerListeMillesimeCaracVersListeMillesimeCptaMat(listeMillesimesCaracSupprimes, millesimesSupprimes);
            }

            // un millesime est aussi une caracteristique
            // on sauvegarde donc comme une carac
            if (businessResult.IsSuccess)
            {
                // The same three changes, expressed as ProduitCarac, drive the control, the save
                // and the post-save steps of the characteristic side.
                ProduitCaracContainerInterop millesimesCaracContainer = new ProduitCaracContainerInterop();
                MillesimeCaracRules.TransformerListeMillesimeVersListeProduitCarac(listeMillesimesCaracAjoutes, millesimesCaracContainer.ItemsAjoutes);

                MillesimeCaracRules.TransformerListeMillesimeVersListeProduitCarac(listeMillesimesCaracModifies, millesimesCaracContainer.ItemsModifies);

                MillesimeCaracRules.TransformerListeMillesimeVersListeProduitCarac(listeMillesimesCaracSupprimes, millesimesCaracContainer.ItemsSupprimes);

                // The control result is held back and merged only after the duplicate check below.
                CompositionCodePdtInteropServiceProxy.Instance.ControlerAvantEnregCarac(millesimesCaracContainer, out brControleCaracs);

                // Each stored characteristic code is compared with each added code. The first
                // clash records CodeExisteDeja with that code and returns before the try block. In
                // that case nothing is saved, the finally step does not run, and the load and
                // control results are not merged. Example: stored "19" and added "19" give an
                // error on "19".
                foreach (MillesimeCarac millesimeCaracExistant in Charger(out brChargerExistants))
                {
                    foreach (string codeCarac in listeMillesimesCaracAjoutes.Select(delegate(MillesimeCarac millesimeCaracteristique)
                                                                                        {
                                                                                            return millesimeCaracteristique.CodeCaracteristique;
                                                                                        }))
                    {
                        if (millesimeCaracExistant.CodeCaracteristique == codeCarac)
                        {
                            businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja,
                                                    BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, codeCarac);
                            return;
                        }
                    }
                }

                businessResult.Merge(brChargerExistants);
                businessResult.Merge(brControleCaracs);

                // The finally block runs ApresSauverCarac after the control whether the save
                // succeeds, fails or throws.
                try
                {
                    // The order is: TPV composition data of deleted vintages is removed first,
                    // then the vintages are saved, then the characteristics are saved, and that
                    // last step happens only when the vintage save succeeds.
                    if (brControleCaracs.IsSuccess && brChargerExistants.IsSuccess)
                    {
                        // effacer les infos tpv associées au millesimes
                        businessResult.Merge(ServiceProviderHelper<IParamGenCaisseService>.Instance.SupprimerTPVCompositionCodeParListeIds(
                                                                                                (from mill in millesimesSupprimes select mill.Id).ToList()));

                        ServiceProviderHelper<IMillesimeService>.Instance.SauverMillesimes(millesimesAjoutes, millesimesModifies, millesimesSupprimes, out brSauverMillesimes);
                        if (brSauverMillesimes.IsSuccess)
                        {
                            CompositionCodePdtInteropServiceProxy.Instance.SauverCarac(millesimesCaracContainer, out brControleCaracs);
                            businessResult.Merge(brControleCaracs);
                        }
                        else
                        {
                            #region repasser BusinessResult sur les types métier Produits
                            // When the vintage save fails, its violations are copied as they are.
                            // Each entity reference is then re-attached under the "Millesime"
                            // property of the caller's characteristic, so errors appear on the
                            // MillesimeCarac items rather than on internal Millesime objects.
                            List<Millesime> listeMillesimeCptaMat = new List<Millesime>();
                            listeMillesimeCptaMat.AddRange(millesimesAjoutes);
                            listeMillesimeCptaMat.AddRange(millesimesModifies);
                            listeMillesimeCptaMat.AddRange(millesimesSupprimes);

                            List<MillesimeCarac> listeMillesimeCarac = new List<MillesimeCarac>();
                            listeMillesimeCarac.AddRange(millesimesCaracAjoutesMemorisees);
                            listeMillesimeCarac.AddRange(millesimesCaracModifiesMemorisees);
                            listeMillesimeCarac.AddRange(millesimesCaracSupprimesMemorisees);

                            foreach (BusinessViolation businessViolation in brSauverMillesimes.Violations)
                            {
                                businessResult.Violations.Add(businessViolation);
                            }

                            // Each reference is matched to a queued vintage through
                            // EntityKey.Create. A reference that matches no vintage is dropped.
                            foreach (EntityRef entityRef in brSauverMillesimes.EntitiesRef)
                            {
                                Millesime unMillesime = null;
                                foreach (Millesime millesime in listeMillesimeCptaMat)
                                {
                                    if (EntityKey.Create(millesime).Equals(entityRef.IdEntity))
                                    {
                                        unMillesime = millesime;
                                        break;
                                    }
                                }

                                if (unMillesime != null)
                                {
                                    foreach (MillesimeCarac unMillesimeCarac in listeMillesimeCarac)
                                    {
                                        // Items are matched by Guid, so every snapshot item whose
                                        // Millesime has that Id receives the violations.
                                        if (unMillesimeCarac.Millesime.Id == unMillesime.Id)
                                        {
                                            foreach (PropertyRef propertyRef in entityRef.PropertiesRef)
                                            {
                                                // Property-level violations keep their property name
                                                // under the child vintage, and entity-level
                                                // violations are merged on the child itself.
                                                businessResult.EntitiesRef[unMillesimeCarac].PropertiesRef["Millesime"].EntityChildRef[unMillesime].PropertiesRef[propertyRef.PropertyName].Violations.Merge(propertyRef.Violations);
                                            }
                                            businessResult.EntitiesRef[unMillesimeCarac].PropertiesRef["Millesime"].EntityChildRef[unMillesime].Violations.Merge(entityRef.Violations);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                finally
                {
                    // This step always runs once the try has started, and any error it reports
                    // joins the overall result.
                    CompositionCodePdtInteropServiceProxy.Instance.ApresSauverCarac(out brControleCaracs);
                    businessResult.Merge(brControleCaracs);
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-null item whose CodeCaracteristique equals, by ordinal
        /// string equality, the code of some existing item. For example, "19" is true when the
        /// existing list holds a "19", and false when the list is empty.
        /// </summary>
        private static bool VerifierCoherenceParadoxSQL(MillesimeCarac unMillesime, List<MillesimeCarac> listeMillesimesExistants)
        {

            if (unMillesime != null)
            {
                foreach (MillesimeCarac millesimeCarac in listeMillesimesExistants)
                {
                    if (unMillesime.CodeCaracteristique == millesimeCarac.CodeCaracteristique)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null without loading characteristics when the vintage list is null. When the
        /// vintage list is not null, businessResult is reassigned by the characteristic load, so
        /// the returned result is that load's result.
        /// </summary>
        public List<MillesimeCarac> Charger(out BusinessResult businessResult)
        {
            List<Millesime> listeCptaMat = ServiceProviderHelper<IMillesimeService>.Instance.ChargerMillesime(out businessResult);
            if (listeCptaMat != null)
            {
                List<ProduitCarac> listeCarac = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Millesime,
                                                                                                                                        out businessResult);
                return MillesimeCaracRules.FusionnerListeMillesimeEtListeCaracteristique(listeCptaMat, listeCarac);
            }

            return null;
        }

        /// <summary>
        /// Only the CreerMillesimeSiBesoin command is handled, matched case-insensitively, and its
        /// arguments are taken as the year. On failure the native side receives an empty string and
        /// the violations are shown.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            if (string.Equals(e.Command, "CreerMillesimeSiBesoin", StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<string> brResults = CreerMillesimeSiBesoin(e.Arguments);
                if (brResults.IsSuccess)
                {
                    e.Result = brResults.Value;
                }
                else
                {
                    e.Result = string.Empty;
                    UIBusinessResultHelper.ShowViolations(brResults, false);
                }
            }
        }

        /// <summary>
        /// The year is compared without its first two characters against CodeCaracteristique,
        /// case-insensitively. For example, "2019" is looked up as "19". The stored code is
        /// returned if found; otherwise a new vintage is built from the year and saved, and its
        /// code is returned.
        /// </summary>
        public BusinessResult<string> CreerMillesimeSiBesoin(string annee)
        {
            BusinessResult<string> brResults = new BusinessResult<string>();

            BusinessResult brChargerMillesimes;
            List<MillesimeCarac> millesimes = Charger(out brChargerMillesimes);
            brResults.Merge(brChargerMillesimes);
            if (!brResults.IsSuccess)
            {
                return brResults;
            }

            MillesimeCarac millesimeExistant = millesimes.FirstOrDefault(m => string.Equals(m.CodeCaracteristique, annee.Substring(2), StringComparison.OrdinalIgnoreCase));
            if (millesimeExistant == null)
            {
                MillesimeCarac millesimeNouveau = MillesimeCaracRules.ObtenirMillesimeCaracDepuisAnnee(annee);

                BusinessResult brSave;
                // The other lists are null, so Sauver takes the direct-conversion path with no
                // comparison against stored vintages.
                MillesimeInteropServiceProxy.Instance.Sauver(new List<MillesimeCarac> { millesimeNouveau }, null, null, null, null, out brSave);
                brResults.Merge(brSave);
                if (!brResults.IsSuccess)
                {
                    return brResults;
                }

                // The cached list is invalidated only after a successful save, so the next read
                // reloads it with the new vintage.
                InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription)
                                .MillesimeUIService.InvaliderListe();
                brResults.Value = millesimeNouveau.CodeCaracteristique;
            }
            else
            {
                brResults.Value = millesimeExistant.CodeCaracteristique;
            }

            return brResults;
        }

        /// <summary>
        /// Requested years are deduplicated and compared case-insensitively with Millesime.Code
        /// from the cached UI list. Example: ["2019", "2019", "2020"] with "2020" stored creates
        /// only "2019". The method stops at the first failed save; vintages saved before it remain,
        /// and the list is not invalidated.
        /// </summary>
        public BusinessResult CreerMillesimesSiBesoin(IEnumerable<string> millesimes)
        {
            BusinessResult result = new BusinessResult();
            MillesimeUIService millesimeUS = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription)
                                                    .MillesimeUIService;

            BusinessResult<IEnumerable<Millesime>> brMillesimesDossier = millesimeUS.DonnerListe();
            result.Merge(brMillesimesDossier);
            if (!result.IsSuccess)
            {
                return result;
            }

            List<string> millesimesManquants = millesimes.Distinct().Where(millesime => !brMillesimesDossier.Value.Any(m => string.Equals(m.Code, millesime, StringComparison.OrdinalIgnoreCase))).ToList();
            foreach (string millesime in millesimesManquants)
            {
                MillesimeCarac millesimeNouveau = MillesimeCaracRules.ObtenirMillesimeCaracDepuisAnnee(millesime);

                BusinessResult brSave;
                MillesimeInteropServiceProxy.Instance.Sauver(new List<MillesimeCarac> { millesimeNouveau }, null, null, null, null, out brSave);
                result.Merge(brSave);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            // The list is invalidated only when something was created, which avoids a needless
            // reload.
            if (millesimesManquants.Count > 0)
            {
                millesimeUS.InvaliderListe();
            }

            return result;
        }
    }
}
