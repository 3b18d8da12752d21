/*
 * Manages each site's general till configuration. It loads each ParamGenCaisse together with its
 * child lists, saves a record and all those lists inside one data-access session, and handles
 * composition codes, cash-movement categories, account checks, disabling, duplication and
 * payment-mode sync. Every loader of full records goes through ChargerListeParamGenCaisseInternal,
 * and duplication and sync save each record through SauverParamGenCaisse. Steps run in sequence
 * only while the merged BusinessResult stays successful, and each session is completed only on
 * success.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamGenCaisseService : ServiceBase, IParamGenCaisseService
    {
        #region ParamGenCaisse

        /// <inheritdoc />
        public BusinessResult<List<ParamGenCaisse>> ChargerListeParamGenCaisse()
        {
            // Null means no site id is given. ChargerParamGenCaisseParSite passes a specific site
            // to the same loader.
            return ChargerListeParamGenCaisseInternal(null);
        }

        /// <inheritdoc />
        public BusinessResult<ParamGenCaisse> ChargerParamGenCaisseParSite(Guid siteId)
        {
            BusinessResult<ParamGenCaisse> resultat = new BusinessResult<ParamGenCaisse>();
            BusinessResult<List<ParamGenCaisse>> resultatFinal = ChargerListeParamGenCaisseInternal(siteId);
            resultat.Merge(resultatFinal);
            if (resultat.IsSuccess)
            {
                // Only the first record for the site is kept. If the list is empty, the result
                // stays successful and Value is the default of FirstOrDefault.
                resultat.Value = resultatFinal.Value.FirstOrDefault();
            }
            return resultat;
        }

        /// <summary>
        /// Loads the records, then fills their child collections in a fixed order: preferred
        /// products, site-company settings, optional barcode descriptions, composition codes and
        /// cash-movement categories. A failing step breaks out of the loop. The failed result is
        /// then returned with earlier records complete, the current one partly filled and later
        /// ones untouched.
        /// </summary>
        private static BusinessResult<List<ParamGenCaisse>> ChargerListeParamGenCaisseInternal(Guid? siteId)
        {
            BusinessResult<List<ParamGenCaisse>> resultat =
                ParamGenCaisseDAL.ChargerListeParamGenCaisse(siteId);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            foreach (var paramGenCaisse in resultat.Value)
            {
                //Charger produits préférentiels
                var brProduitPrefere = ParamGenCaisseDAL.ChargerProduitPreferentiel(paramGenCaisse.Id, paramGenCaisse.SiteId);
                resultat.Merge(brProduitPrefere);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                paramGenCaisse.ProduitsPreferentiels.AddRange(brProduitPrefere.Value);

                //Charger paramètres des sites sociétés
                var brSiteSocie = ParamGenCaisseDAL.ChargerTousTPVSiteSocie();
                resultat.Merge(brSiteSocie);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                paramGenCaisse.ParametresSitesSocietes.AddRange(brSiteSocie.Value);

                // Barcode descriptions are loaded only when the record uses them. Otherwise that
                // collection is left as it was.
                if (paramGenCaisse.EstCodeBarreInfoMultUtilise)
                {
                    //Charger codes barres information multiple preferentiel
                    var brCodeBarreInfoMult =
                        CodeBarreInfoMultService.ChargeListeCodeBarreInfoMultDescriptionParTPVParamGenId(paramGenCaisse.Id, paramGenCaisse.SiteId);
                    resultat.Merge(brCodeBarreInfoMult);
                    if (!resultat.IsSuccess)
                    {
                        break;
                    }
                    paramGenCaisse.CodesBarresInfoMultDescriptions.AddRange(brCodeBarreInfoMult.Value);
                }

                //Charger codes composants
                var brTpvComposantCodes = ParamGenCaisseDAL.ChargerListeTPVCompositionCode(paramGenCaisse.Id, paramGenCaisse.SiteId);
                resultat.Merge(brTpvComposantCodes);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                paramGenCaisse.TPVCompositionsCodes.AddRange(brTpvComposantCodes.Value);
                
                // Categories are loaded by record id and site, like preferred products and
                // composition codes.
                var brListeCategorieMvtEspece = ParamGenCaisseDAL.ChargerListeTPVCategorieMvtEspece(paramGenCaisse.Id,
                    paramGenCaisse.SiteId);
                resultat.Merge(brListeCategorieMvtEspece);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                paramGenCaisse.ListeCategorieMvtEspece.AddRange(brListeCategorieMvtEspece.Value);
            }
            return resultat;
        }

        /// <inheritdoc />
        public BusinessResult SauverParamGenCaisse(ParamGenCaisse paramGenCaisse)
        {
            BusinessResult resultat = new BusinessResult();
            // One session spans the whole save. Each step runs only if every earlier one
            // succeeded, in this order: the record itself, preferred products, site-company
            // settings, barcode descriptions, composition codes, then cash-movement categories.
            using (var scope = new GCDataAccessSession(resultat, typeof(ParamGenCaisseDAL)))
            {
                // A null argument skips every step, so the empty successful result still completes
                // the session.
                if (paramGenCaisse != null)
                {
                    resultat.Merge(ParamGenCaisseDAL.SauverParamGenCaisse(paramGenCaisse));
                    if (resultat.IsSuccess)
                    {
                        resultat.Merge(ParamGenCaisseDAL.SauverProduitsPreferentiels(paramGenCaisse));
                        if (resultat.IsSuccess)
                        {
                            resultat.Merge(ParamGenCaisseDAL.SauverTPVSiteSocie(paramGenCaisse));
                            if (resultat.IsSuccess)
                            {
                                resultat.Merge(SauverCodesBarresInfoMultDescriptionPourParamGenCaisse(paramGenCaisse));
                                if (resultat.IsSuccess)
                                {
                                    resultat.Merge(ParamGenCaisseDAL.SauverListeTPVCompositionCode(paramGenCaisse.TPVCompositionsCodes));
                                    if (resultat.IsSuccess)
                                    {
                                        resultat.Merge(ParamGenCaisseDAL.SauverListeTPVCategorieMvtEspece(
                                            paramGenCaisse.ListeCategorieMvtEspece, paramGenCaisse.Id,
                                            paramGenCaisse.SiteId));
                                    }
                                }
                            }
                        }
                    }
                }
                // Completing the session only on success means any failed step leaves the scope
                // uncompleted.
                if (resultat.IsSuccess)
                {
                    scope.Complete();
                }
            }
            return resultat;
        }

        private static BusinessResult SauverCodesBarresInfoMultDescriptionPourParamGenCaisse(ParamGenCaisse paramGenCaisse)
        {
            // The stored descriptions are replaced wholesale: all descriptions for the record id
            // and site are deleted first. New ones are added only when the current list has
            // entries, so an empty list leaves none stored.
            BusinessResult resultat = CodeBarreInfoMultService.SupprimerCodeBarreInfoMultDescriptionsParTpvParamGenId(paramGenCaisse.Id, paramGenCaisse.SiteId);
            if (resultat.IsSuccess && !paramGenCaisse.CodesBarresInfoMultDescriptions.IsNullOrEmpty())
            {
                resultat.Merge(CodeBarreInfoMultService.AjouterListeCodeBarreInfoMulDescriptionsParTpvParamGenId(paramGenCaisse.CodesBarresInfoMultDescriptions, paramGenCaisse.Id, paramGenCaisse.SiteId));
            }
            return resultat;
        }

        /// <inheritdoc />
        public static BusinessResult SupprimerParamGenCaisseParSiteId(Guid siteId)
        {
            return ParamGenCaisseDAL.SupprimerParamGenCaisseParSiteId(siteId);
        }

        /// <inheritdoc />
        public BusinessResult<bool> ExisteParamGenCaisseUtilisable()
        {
            return ParamGenCaisseDAL.ExisteParamGenCaisseUtilisable();
        }

        #endregion

        #region TPV_SiteSocie

        /// <inheritdoc />
        public BusinessResult<List<SiteSocie>> ChargerTousTPVSiteSocie()
        {
            return ParamGenCaisseDAL.ChargerTousTPVSiteSocie();
        }

        #endregion

        #region TPV_CompositionCode

        /// <inheritdoc />
        public BusinessResult<List<TPVCompositionCode>> ChargerListeTPVCompositionCode()
        {
            // Passes no record id and no site, unlike the per-record call made while loading a
            // full record.
            return ParamGenCaisseDAL.ChargerListeTPVCompositionCode(null, null);
        }

        /// <inheritdoc />
        public static BusinessResult SupprimerTPVCompositionCodeParId(Guid id)
        {
            return ParamGenCaisseDAL.SupprimerTPVCompositionCodeParId(id);
        }

        /// <inheritdoc />
        public static BusinessResult SupprimerTPVCompositionCodeParCode(string code)
        {
            return ParamGenCaisseDAL.SupprimerTPVCompositionCodeParCode(code);
        }

        /// <inheritdoc />
        public BusinessResult SupprimerTPVCompositionCodeParListeIds(List<Guid> listeIds)
        {
            // A null list throws, while an empty list returns an empty successful result.
            if (listeIds == null)
            {
                throw new ArgumentNullException("listeIds");
            }
            BusinessResult br = new BusinessResult();
            // Deletes one id at a time and stops at the first failure. No session is opened here,
            // so deletions made before the failure are not grouped with it.
            foreach (Guid id in listeIds)
            {
                br.Merge(SupprimerTPVCompositionCodeParId(id));
                if (!br.IsSuccess)
                {
                    break;
                }
            }
            return br;
        }

        #endregion

        #region TPVCategorieMvtEspece

        /// <summary>
        /// Keeps only the account codes that no cash-movement category of the billing company uses,
        /// in input order. For example, with codes A and B where only A is used, the result is the
        /// single entry B.
        /// </summary>
        public static BusinessResult<List<string>> ChargerListeCompteNonUtilisePourTPVCategorieMvtEspece(Guid entrepriseFacturanteId, List<string> listeCodeCompte)
        {
            if (listeCodeCompte == null)
            {
                throw new ArgumentNullException("listeCodeCompte");
            }
            BusinessResult<List<string>> resultat = new BusinessResult<List<string>>()
            {
                Value = new List<string>()
            };
            using (var scope = new GCDataAccessSession(resultat, typeof(ParamGenCaisseService)))
            {
                foreach (string codeCompte in listeCodeCompte)
                {
                    var brVerifUtilisation = ParamGenCaisseDAL.EstCompteUtilisePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeCompte);
                    resultat.Merge(brVerifUtilisation);
                    // A failed check stops the loop, and the partly built list is returned with
                    // the failed result; the session is then not completed.
                    if (!resultat.IsSuccess)
                    {
                        break;
                    }
                    if (!brVerifUtilisation.Value)
                    {
                        resultat.Value.Add(codeCompte);
                    }
                }
                if (resultat.IsSuccess)
                {
                    scope.Complete();
                }
            }
            return resultat;
        }

        /// <inheritdoc />
        public static BusinessResult<bool> EstTVAUtiliseePourTPVCategorieMvtEspece(Guid entrepriseFacturanteId, String codeTVA)
        {
            return ParamGenCaisseDAL.EstTVAUtiliseePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeTVA);
        }

        /// <inheritdoc />
        public BusinessResult AjouterTPVCategorieMvtEspecePremierOrdre(TPVCategorieMvtEspece tpvCategorieMvtEspece,
            Guid paramGenCaisseId, Guid siteId)
        {
            if (tpvCategorieMvtEspece == null)
            {
                throw new ArgumentNullException("tpvCategorieMvtEspece");
            }
            BusinessResult br = new BusinessResult();
            // Validation runs before any session is opened, so an invalid category changes
            // nothing.
            br.Merge(ParamGenCaisseRules.ControlerTPVCategorieMvtEspece(tpvCategorieMvtEspece));
            if (br.IsSuccess)
            {
                using (var scope = new GCDataAccessSession(br, typeof(ParamGenCaisseService)))
                {
                    // Existing entries of the same category type and billing company are shifted
                    // by one order first. The new category is saved only if the shift succeeded,
                    // and both steps share one session.
                    br.Merge(ParamGenCaisseDAL.DecalerOrdreUnParCategorieSociete(tpvCategorieMvtEspece.TypeCategorieCaisse,
                        tpvCategorieMvtEspece.EntrepriseFacturanteId, paramGenCaisseId, siteId));
                    if (br.IsSuccess)
                    {
                        br.Merge(ParamGenCaisseDAL.SauverTPVCategorieMvtEspece(tpvCategorieMvtEspece, paramGenCaisseId, siteId));
                    }
                    if (br.IsSuccess)
                    {
                        scope.Complete();
                    }
                }
            }
            return br;
        }

        #endregion

        #region TPVParamMontantEdition

        /// <inheritdoc />
        public BusinessResult<List<TPVParamMontantEdition>> ChargerListeTPVParamMontantEdition()
        {
            return ParamGenCaisseDAL.ChargerListeTPVParamMontantEdition();
        }
        #endregion

        #region ParamGenCaisseListeService

        /// <inheritdoc />
        public BusinessResult<IList<ParamGenCaisseListe>> ChargerListeParamGenCaisseListe()
        {
            // Null site with false loads the whole list. The single-site variant below passes a
            // site with true.
            return ParamGenCaisseDAL.ChargerParamGenCaisseListe(null, false);
        }

        /// <inheritdoc />
        public BusinessResult<ParamGenCaisseListe> ChargerParamGenCaisseListe(Guid siteId)
        {
            BusinessResult<ParamGenCaisseListe> resultat = new BusinessResult<ParamGenCaisseListe>();
            var result = ParamGenCaisseDAL.ChargerParamGenCaisseListe(siteId, true);
            resultat.Merge(result);
            if (resultat.IsSuccess)
            {
                // Keeps only the first entry. If the list is empty, the successful result has the
                // default Value.
                resultat.Value = result.Value.FirstOrDefault();
            }

            return resultat;
        }

        /// <summary>
        /// Rend inutilisable le paramétrage de la caisse mais conserve les mouvements effectués.
        /// </summary>
        /// <param name="paramGenCaisseId">Identifiant du paramétrage.</param>
        /// <param name="siteId">Identifiant du site.</param>
        public BusinessResult RendreParamInutilisable(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            using (var scope = new GCDataAccessSession(result, typeof(ParamGenCaisseService)))
            {
                CaisseService caisseService = new CaisseService();

                // The till status for the site is checked inside the same session as the changes
                // below.
                bool caisseOuverte = caisseService.EstOuverteCaisseParSiteId(siteId, null, out var brEstOuverteCaisse);
                result.Merge(brEstOuverteCaisse);

                if (result.IsSuccess)
                {
                    // An open till adds the CaisseOuverte error and skips both changes, so the
                    // configuration stays usable.
                    if (caisseOuverte)
                    {
                        result.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.CaisseOuverte,
                            BusinessErrorResGestionCom.ParamGenCaisse.CaisseOuverte);
                    }
                    else
                    {
                        // The configuration is marked unusable first, then its preferred products
                        // are deleted. The movements themselves are kept, as the summary states.
                        result.Merge(ParamGenCaisseDAL.RendreParamInutilisable(paramGenCaisseId, siteId));
                        if (result.IsSuccess)
                        {
                            result.Merge(ParamGenCaisseDAL.SupprimerProduitPreferentiel(paramGenCaisseId, siteId));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    scope.Complete();
                }
            }

            return result;
        }

        ///<summary>
        /// Permet de dupliquer un paramétrage de caisse sur des sites distants.
        /// </summary>
        /// <param name="siteOrigineId">Identifiant du site d'origine.</param>
        /// <param name="listeSitesDestination">Si vide, une duplication a lieu sur tous les sites distants.</param>
        public BusinessResult DupliquerParametrage(Guid siteOrigineId, IList<Guid> listeSitesDestination)
        {
            var result = new BusinessResult();

            // All records are loaded, not only the origin's, because the rules also receive the
            // full list to build the copies.
            var paramGenCaissesBr = ChargerListeParamGenCaisseInternal(null);
            result.Merge(paramGenCaissesBr);

            if (!result.IsSuccess)
            {
                return result;
            }

            // The origin is the first record whose SiteId equals siteOrigineId. If none matches,
            // the rules receive null for it.
            var paramGenCaisses = ParamGenCaisseRules.DupliquerParamGenCaisse(
                paramGenCaissesBr.Value.FirstOrDefault(param => Equals(param.SiteId, siteOrigineId)),
                listeSitesDestination, paramGenCaissesBr.Value);

            using (var scope = new GCDataAccessSession(result, typeof(ParamGenCaisseService)))
            {
                // Each copy is saved through SauverParamGenCaisse inside this outer session,
                // stopping at the first failure.
                foreach (var param in paramGenCaisses)
                {
                    result.Merge(SauverParamGenCaisse(param));
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    // The configured sites are counted after the saves within the same session, so
                    // the count includes the new copies.
                    var brCount = ParamGenCaisseDAL.DonnerNbSitesParametres();
                    result.Merge(brCount);

                    if (result.IsSuccess)
                    {
                        // Looks up the licence volume whose code matches the network-till volume
                        // code, ignoring case.
                        var volume = ((InstalledLicenceBase)ServiceContext.Current.InstalledLicence).Volumes.FirstOrDefault(v =>
                            string.Equals(v.Code, CommonCst.Protection2013.Volumetries.TPVReseau,
                                StringComparison.OrdinalIgnoreCase));

                        // When no such volume exists, no limit is checked. With a volume of 5 and
                        // a count of 6, the ExhaustedVolumes error is added and the session is not
                        // completed.
                        if (volume != null && volume.Value < brCount.Value)
                        {
                            result.AddError(FrameworkBusinessErrorKinds.ProtectionRef.ExhaustedVolumes,
                                BusinessErrorResGestionCom.ParamGenCaisse.NombreMaxCaisse, volume.Value);
                        }

                    }
                }

                if (result.IsSuccess)
                {
                    scope.Complete();
                }
            }

            return result;
        }

        public BusinessResult SynchroniserModeReglements(IEnumerable<ModeReglement> modesReglements)
        {
            var result = new BusinessResult();

            // Every record is loaded with its child lists, because a changed record is saved in
            // full.
            var paramGenCaissesBr = ChargerListeParamGenCaisseInternal(null);
            result.Merge(paramGenCaissesBr);

            // Checking the load result here is equivalent to checking result, which held nothing
            // before the merge.
            if (!paramGenCaissesBr.IsSuccess)
            {
                return result;
            }

            var paramGenCaisseService = new ParamGenCaisseService();

            using (var scope = new GCDataAccessSession(result, typeof(ParamGenCaisseService)))
            {
                foreach (var paramGenCaisse in paramGenCaissesBr.Value)
                {
                    // The rules adjust the record against the given payment modes; the record is
                    // saved only when they return true.
                    if (ParamGenCaisseRules.SynchroniserModesReglements(paramGenCaisse,modesReglements))
                    {
                        result.Merge(paramGenCaisseService.SauverParamGenCaisse(paramGenCaisse));
                    }

                    // The first failed save ends the loop, and the session is then left
                    // uncompleted.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }
                if (result.IsSuccess)
                {
                    scope.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
