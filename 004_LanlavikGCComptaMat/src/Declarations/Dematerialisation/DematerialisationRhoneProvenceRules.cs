/*
 * Maps wine and alcohol products, capsules, derived products and stock movements to the codes and
 * labels of the Rhone Provence dematerialised DRM, and reads the web service's CSV reply into an
 * error report. Product mapping starts at DonnerDRMDematVinAlcActualys, which asks the data
 * provider for a P5 catalogue entry by INAO code. When that finds nothing,
 * DonnerDRMDematVinAlcActualysHorsCatalogue searches for generic matches, and VCI entries may then
 * get a place name inserted into their label. Movement classification starts at
 * DonnerTypeMouvementVinAlc or DonnerTypeMouvementProduitsDerives, which branch on holding regime
 * and direction, then run ordered predicate chains where the first match wins. Besides returning a
 * movement type, these chains write CodeBalise, and sometimes Observations, onto the iteration
 * passed in. The only shared state is a lazily built list of fiscal labels read by
 * EstCodeINAOObligatoire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RhoneProvence;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Static rules with no instance state; apart from the cached label list, every method works
    /// only on its parameters, and those receiving an iteration may modify it.
    /// </summary>
    public static class DematerialisationRhoneProvenceRules
    {
        #region private _listeLibelleFiscauxCodeINAOObligatoire
        /// <summary>
        /// Backing cache for ListeLibelleFiscauxCodeINAOObligatoire: null until the first call to
        /// EstCodeINAOObligatoire, then kept for the life of the process and never reset.
        /// </summary>
        private static List<string> _listeLibelleFiscauxCodeINAOObligatoire;
        #endregion

        #region public DonnerDRMDematVinAlcActualys(typeContenant, vinAlc, fournisseurDonnees)
        /// <summary>
        /// Donne la meilleure dégradation possible de l'apellation VinAlc en DRMDematActualysCst pour dématérialiser la DRM suivant VAL-VCI-CdR-NG-C-5-DVE-20150601 du 03/07/2015.
        /// </summary>
        /// <param name="typeContenant">Type de conteneur associé à la balise..</param>
        /// <param name="vinAlc">Objet désignant un produit.</param>
        /// <param name="fournisseurDonnees">Fournisseur de donnée à utiliser</param>
        /// <returns>Code INAO retrouvé</returns>
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(string typeContenant, VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Both the product and the provider must be non-null; typeContenant is only passed to
            // String.Equals, which accepts null and then simply fails the Citerne comparison.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // Starts empty; each branch below either merges provider results into it or replaces
            // it outright with another result.
            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();
            // The catalogue path runs only when the fiscal label is one identified by INAO code
            // and a code is actually filled in; otherwise the product is looked up as an other
            // product by its fiscal label.
            if (DematerialisationActualysRules.EstVinAlcIdentifieParCodeINAO(vinAlc.DematLibelleFiscal) && !String.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                // Exact lookup of the product's own INAO code in the P5 portal catalogue.
                BusinessResult<DRMDematVinAlcActualys> resultInao = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.P5, vinAlc.DematCodeINAO);
                result.Merge(resultInao);
                // No catalogue entry: result is replaced by the out-of-catalogue search, so the
                // messages merged from the failed lookup just above are not carried into what is
                // returned.
                if (resultInao.Value == null)
                {
                    result = DonnerDRMDematVinAlcActualysHorsCatalogue(vinAlc, fournisseurDonnees);
                }
                else
                {
                    // Copied before modifying, so that the Complement and LibelleComplet changes
                    // below land on a private object and not on the instance the provider
                    // returned.
                    result.Value = CloneableManager.DeepCopy(resultInao.Value);

                    // VCI products may need a place name put into their label; the VCI method's
                    // value always replaces the copy, even when nothing changed, since that method
                    // starts from its own deep copy.
                    if (vinAlc.EstFamilleVCI)
                    {
                        BusinessResult<DRMDematVinAlcActualys> resultVCI = DonnerDRMDematVinAlcActualysVCI(vinAlc.Libelle, result.Value, fournisseurDonnees);
                        result.Merge(resultVCI);
                        result.Value = resultVCI.Value;
                    }

                    // Codes beginning with '4' keep the Complement from the catalogue entry; every
                    // other code gets the product's CertificationVinAlcId as Complement.
                    if (!vinAlc.DematCodeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Value.Complement = vinAlc.CertificationVinAlcId;
                    }
                }
            }
            else
            {
                string libelleFiscal;
                // Alcohol-context products held in the Citerne container type are declared under
                // the raw-material spirits label given by VinAlcRules instead of their own fiscal
                // label; all other cases use DematLibelleFiscal unchanged.
                if (DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc.DematLibelleFiscal) && String.Equals(typeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase))
                {
                    libelleFiscal = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                }
                else
                {
                    libelleFiscal = vinAlc.DematLibelleFiscal;
                }

                // Lookup by fiscal label among the other products of the P5 catalogue; the
                // provider result is returned as is, including a null Value.
                result = fournisseurDonnees.DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat.P5, libelleFiscal);
            }

            return result;
        }
        #endregion

        #region public DonnerDRMDematVinAlcActualysHorsCatalogue(vinAlc, fournisseurDonnees)
        /// <summary>
        /// Obtient le code dématéralisé pour un produit selon la norme VAL-VCI-DDV-C.5-DVE-20140328.
        /// </summary>
        /// <remarks>Un produit est considéré comme hors catalogue quand il est déclaré comme tel ou quand ni son id fiscal ni son nom INAO ne sont trouvables dans la liste du catalogue dématérialisé. 
        /// În ces deux cas il convient de rechercher des corresppondances génériques.</remarks>
        /// <param name="vinAlc">Vin ou alcool issu du paramétrage</param>
        /// <param name="fournisseurDonnees">Fournisseur de donnée à utiliser</param>
        /// <returns>Code dématérialisé trouvé</returns>
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualysHorsCatalogue(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // DematCodeINAO must be non-null as well, because StartsWith is called on it directly;
            // DonnerDRMDematVinAlcActualys only calls this method after checking the code is not
            // empty.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // Collects the messages of every lookup; its Value is set at most once, either by the
            // early return in the '3' branch or at the end.
            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();
            
            // Starts with a null Value so that, when neither prefix branch runs, the final block
            // goes on to the variant lookup.
            BusinessResult<DRMDematVinAlcActualys> resultGeneriqueInao = new BusinessResult<DRMDematVinAlcActualys>();

            string codeINAO = vinAlc.DematCodeINAO;
            // Codes starting with '4' are replaced by the generic code that
            // DonnerCodeINAOPourVinSansIG builds from the product, then looked up; a found entry
            // is deep-copied at the end of the method.
            if (codeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
            {
                codeINAO = DematerialisationActualysRules.DonnerCodeINAOPourVinSansIG(vinAlc);
                resultGeneriqueInao = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.P5, codeINAO);
                result.Merge(resultGeneriqueInao);
            }
            else if (codeINAO.StartsWith("3", StringComparison.OrdinalIgnoreCase) && vinAlc.SeparerVinCepageComptaMat)
            {
                // Codes starting with '3' for products with SeparerVinCepageComptaMat set:
                // DonnerCodeINAOCommencePar gives a broader code or category, and an empty answer
                // skips straight to the variant lookup.
                string codeINAOOuCategorie = DematerialisationActualysRules.DonnerCodeINAOCommencePar(vinAlc.DematCodeINAO);

                if (!String.IsNullOrEmpty(codeINAOOuCategorie))
                {
                    resultGeneriqueInao = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.P5, codeINAOOuCategorie);
                    result.Merge(resultGeneriqueInao);
                    if (resultGeneriqueInao.Value != null)
                    {
                        // A found generic entry is copied and ' Autre' appended to its full label;
                        // the early return skips both the variant lookup and the final copy.
                        result.Value = CloneableManager.DeepCopy(resultGeneriqueInao.Value);
                        result.Value.LibelleComplet += " Autre";
                        return result;
                    }
                }
            }

            // Reached when no generic entry was found: neither prefix matched, the '3' branch got
            // an empty code or an empty lookup, or the '4' lookup came back with no value.
            if (resultGeneriqueInao.Value == null)
            {
                // Variant information is fetched for the product's original INAO code, not for the
                // generic code computed in the '4' branch.
                BusinessResult<DRMDematCodeINAO> resultInfoVarianteInao = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);
                result.Merge(resultInfoVarianteInao);

                if (resultInfoVarianteInao.Value != null)
                {
                    // Builds a minimal entry whose Id is the fiscal label and whose Complement is
                    // the variant label, leaving other properties at their defaults; if the
                    // variant is unknown too, Value stays null.
                    result.Value = new DRMDematVinAlcActualys()
                        {
                            Id = vinAlc.DematLibelleFiscal,
                            Complement = resultInfoVarianteInao.Value.Libelle
                        };
                }
            }
            else
            {
                // Generic entry from the '4' branch: copied so that callers can change it without
                // touching the provider's object.
                result.Value = CloneableManager.DeepCopy(resultGeneriqueInao.Value);
            }

            return result;
        }
        #endregion

        #region private DonnerDRMDematVinAlcActualysVCI(libelleVinAlc, drmDematVinAlcActualys, fournisseurDonnees)
        /// <summary>
        /// Ra interne : Donne le véritable nom du lieu, dans le cas général (élément "A" déjà renseigné dans la DRM), on cherche le lieu parmi la liste des éléments "A".
        /// Dans le cas particulier où @DematLibelleFiscal = "VCI CDR NG" on cherche le lieu parmi la deuxième liste "VCI CDR NG avec lieu".
        /// </summary>
        /// <param name="libelleVinAlc">Libelle calculé du contenu</param>
        /// <param name="drmDematVinAlcActualys">Element actualys de type VinAlc</param>
        /// <param name="fournisseurDonnees">Fournisseur de donnée à utiliser</param>
        /// <returns>Résultat Métier</returns>
        private static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualysVCI(string libelleVinAlc, DRMDematVinAlcActualys drmDematVinAlcActualys, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<DRMDematVinAlcActualys> drmDematVinAlcActualysFinalResult = new BusinessResult<DRMDematVinAlcActualys>();
            // Works on a deep copy so the caller's entry is never modified; when no rule below
            // applies, this copy is returned unchanged.
            drmDematVinAlcActualysFinalResult.Value = CloneableManager.DeepCopy(drmDematVinAlcActualys);

            // Only the entry whose Id is exactly VciCdrAvecNG, compared ordinally and
            // case-sensitively, is reworked; every other VCI entry passes through as the copy.
            if (String.Equals(drmDematVinAlcActualys.Id, DRMDematRhoneProvenceCst.CodeINAO.VciCdrAvecNG, StringComparison.Ordinal))
            {
                // Place names are tested in the listed order and the first one found anywhere in
                // libelleVinAlc, ignoring case, wins; reordering these branches changes which
                // place is chosen when a label contains several names.
                if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.CHU, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    // The place name and a space are inserted six characters before the end of the
                    // catalogue label: for a 20-character label the insertion index is 14, so the
                    // last six characters stay at the end. A label shorter than six characters
                    // makes Insert throw.
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.CHU + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.GAD, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.GAD + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.LAU, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.LAU + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.MAS, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.MAS + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.PLA, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.PLA + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.PUY, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.PUY + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.ROX, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.ROX + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.ROC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.ROC + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.RLV, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.RLV + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SAB, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SAB + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.STG, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.STG + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.STM, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.STM + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SPV, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SPV + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SEG, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SEG + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SIG, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SIG + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.VAL, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.VAL + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.VIS, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.VIS + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.STA, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.STA + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SCE, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SCE + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.SLR, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.SLR + " ");
                }
                else if (libelleVinAlc.IndexOf(DRMDematRhoneProvenceCst.LibelleLieu.VLR, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    drmDematVinAlcActualysFinalResult.Value.LibelleComplet = drmDematVinAlcActualys.LibelleComplet.Insert(drmDematVinAlcActualys.LibelleComplet.Length - 6, DRMDematRhoneProvenceCst.LibelleLieu.VLR + " ");
                }
                else
                {
                    // No known place name in the product label: the entry is swapped for the
                    // catalogue entry VciCdrSansNG.
                    BusinessResult<DRMDematVinAlcActualys> resultInao;
                    resultInao = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.P5, DRMDematRhoneProvenceCst.CodeINAO.VciCdrSansNG);
                    drmDematVinAlcActualysFinalResult.Merge(resultInao);
                    // Swapped only if the merged result still reports success and a value came
                    // back; otherwise the unchanged copy of the original entry is returned
                    // together with the provider messages.
                    if (drmDematVinAlcActualysFinalResult.IsSuccess && resultInao.Value != null)
                    {
                        drmDematVinAlcActualysFinalResult.Value = CloneableManager.DeepCopy(resultInao.Value);
                    }
                }
            }

            return drmDematVinAlcActualysFinalResult;
        }
        #endregion

        #region public DonnerCategorieFiscaleCapsule(iteration)
        /// <summary>
        /// Ra interne : Donne la catégorie fiscale de la capsule à utiliser suivant REF-MSIRIS-FM-C-5-DVE-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Catégorie fiscale de la capsule.</returns>
        public static string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Empty string when the colour matches no capsule family; tests run in the order
            // sparkling, still, intermediate product, so a colour accepted by several predicates
            // takes the first.
            string result = string.Empty;
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                result = DRMDematRhoneProvenceCst.CategorieFiscaleCapsule.Mousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                result = DRMDematRhoneProvenceCst.CategorieFiscaleCapsule.Tranquille;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleProduitIntermediaire(iteration.Couleur))
            {
                result = DRMDematRhoneProvenceCst.CategorieFiscaleCapsule.Pi;
            }
            return result;
        }
        #endregion

        #region public DonnerCentilisationCapsule(iteration)
        /// <summary>
        /// Ra interne : Donne Centilisation de la capsule à utiliser suivant REF-MSIRIS-FM-C-5-DVE-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Centilisation de la capsule.</returns>
        public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");
            string result = string.Empty;
            // Converted once to double and compared exactly, so a known constant is chosen only
            // when the converted value equals the literal.
            double centilisation = System.Convert.ToDouble(iteration.Centilisation);

            // Only Normal and BagInBox packaging are mapped; any other packaging type returns the
            // empty string.
            if (iteration.TypeConditionnement == TypeConditionnementEnum.Normal)
            {
                if (centilisation == 0.1)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_10;
                }
                else if (centilisation == 0.125)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_12_5;
                }
                else if (centilisation == 0.1875)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_18_7;
                }
                else if (centilisation == 0.2)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_20;
                }
                else if (centilisation == 0.25)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_25;
                }
                else if (centilisation == 0.35)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_35;
                }
                else if (centilisation == 0.375)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_37_5;
                }
                else if (centilisation == 0.5)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_50;
                }
                else if (centilisation == 0.62)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_62;
                }
                else if (centilisation == 0.7)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_70;
                }
                else if (centilisation == 0.75)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_75;
                }
                else if (centilisation == 1)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_100;
                }
                else if (centilisation == 1.5)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_150;
                }
                else if (centilisation == 1.75)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_175;
                }
                else if (centilisation == 2)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.CL_200;
                }
                else
                {
                    // Unlisted size: the label is built from the value times 100, so a
                    // centilisation of 3 gives 'CL_300'. ToString uses the current culture, so a
                    // fractional product would carry that culture's decimal separator.
                    result = "CL_" + (centilisation * 100).ToString();
                }
            }
            else if (iteration.TypeConditionnement == TypeConditionnementEnum.BagInBox)
            {
                // Bag-in-box sizes have their own table; a value listed only for Normal packaging,
                // such as 0.75, is not matched here.
                if (centilisation == 2.25)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_225;
                }
                else if (centilisation == 3)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_300;
                }
                else if (centilisation == 4)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_400;
                }
                else if (centilisation == 5)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_500;
                }
                else if (centilisation == 8)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_800;
                }
                else if (centilisation == 10)
                {
                    result = DRMDematRhoneProvenceCst.CentilisationCapsule.BIB_1000;
                }
                else
                {
                    // Same fallback rule for bag-in-box: a centilisation of 6 gives 'BIB_600'.
                    result = "BIB_" + (centilisation * 100).ToString();
                }
            }

            return result;
        }
        #endregion

        #region public DonnerCertificationProduitDerive(produitDerive)
        /// <summary>
        /// Ra interne : Donne la certification d'une balise produit dérivé longue.
        /// Suivant la norme REF-ACTUALYS-LM
        /// </summary>
        /// <param name="produitDerive">Libellé du produit dérivé</param>
        /// <returns>Valeur pour le champs</returns>
        public static string DonnerCertificationProduitDerive(string produitDerive)
        {
            // Comparisons ignore case; DRA, PAE and PAEV all share the LIE certification, and any
            // other value, including null, yields the empty string.
            string result = string.Empty;
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DRA), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAE), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAEV), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.Certification.LIE;
            }
            return result;
        }
        #endregion

        #region public DonnerGenreProduitDerive(produitDerive)
        /// <summary>
        /// Ra interne : Donne le genre d'une balise produit dérivé longue.
        /// Suivant la norme REF-ACTUALYS-LM
        /// </summary>
        /// <param name="produitDerive">Libellé du produit dérivé</param>
        /// <returns>Valeur pour le champs</returns>
        public static string DonnerGenreProduitDerive(string produitDerive)
        {
            string result = string.Empty;
            // DRA maps to Genre.Lies, PAE and PAEV to Genre.Tranquille; any other value, including
            // null, yields the empty string.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DRA), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.Genre.Lies;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAE), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAEV), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.Genre.Tranquille;
            }

            return result;
        }
        #endregion

        #region public DonnerAppellationProduitDerive(produitDerive)
        /// <summary>
        /// Ra interne : Donne l'appellation d'une balise produit dérivé longue.
        /// Suivant la norme REF-ACTUALYS-LM
        /// </summary>
        /// <param name="produitDerive">Libellé du produit dérivé</param>
        /// <returns>Valeur pour le champs</returns>
        public static string DonnerAppellationProduitDerive(string produitDerive)
        {
            string result = string.Empty;
            // Only PAE and PAEV carry an appellation, the PAE constant; DRA and every other value
            // give the empty string.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAE), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAEV), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.PAE;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Ra interne : Donne la couleur d'une balise produit dérivé longue.
        /// Suivant la norme REF-ACTUALYS-LM
        /// </summary>
        /// <returns>Valeur pour le champs</returns>
        public static string DonnerCouleurProduitDerive()
        {
            // Takes no product and returns the empty string whatever the derived product is.
            return string.Empty;
        }

        #region public DonnerLibelleCompletProduitDerive(produitDerive)
        /// <summary>
        /// Ra interne : Donne le libellé complet d'une balise produit dérivé longue.
        /// Suivant la norme REF-ACTUALYS-LM
        /// </summary>
        /// <param name="produitDerive">Libellé du produit dérivé</param>
        /// <returns>Valeur pour le champs</returns>
        public static string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            string result = string.Empty;
            // DRA gets LibelleComplet.LIE while PAE and PAEV get LibelleComplet.DRA; any other
            // value gives the empty string.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DRA), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.LibelleComplet.LIE;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAE), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PAEV), StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematRhoneProvenceCst.LibelleComplet.DRA;
            }
            return result;
        }
        #endregion

        #region public DonnerTypeMouvementVinAlc(iteration)
        /// <summary>
        /// Ra interne : Donne le type de mouvement du vin à utiliser pour l'itération suivant REF-ACTUALYS-FM-C-5-DVE-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Type de mouvement pour le mouvement du vin.</returns>
        public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // DetentionDroit equal to Suspendu, ignoring case, selects the suspended chains; any
            // other value, including null, is handled as duty-paid.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Within each regime the direction is read by comparing Sens with the Entree and
                // Sortie data values; each chain called here also writes CodeBalise on the
                // iteration.
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeSuspVinAlc(iteration);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieSuspVinAlc(iteration);
                }
            }
            else
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeAcqVinAlc(iteration);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieAcqVinAlc(iteration);
                }
            }

            // Sens matching neither direction: nothing is classified and CodeBalise keeps whatever
            // value it had.
            return string.Empty;
        }
        #endregion

        #region public DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte)
        /// <summary>
        /// Ra interne : Donne le type de mouvement des produits dérivés à utiliser pour l'itération suivant VinAlcDemPro-CdR-NG-C-4-ACTUALYS-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <param name="estMvtRecolte">Paramètre permettant de savoir si on est en train d'appliquer la règle métier pour des mouvements de celui de Récolte.</param>
        /// <returns>Type de mouvement des produits dérivés à utiliser pour l'itération.</returns>
        public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            // Same regime and direction split as DonnerTypeMouvementVinAlc, but here each branch
            // sets CodeBalise itself; estMvtRecolte is only passed on to EstEntreeRecolteLiesDRA.
            Requires.NotNull(iteration, "iteration");
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    // Harvest lees entries are checked before lees losses, so a movement
                    // satisfying both predicates is reported as Recolte.
                    if (DematerialisationActualysRules.EstEntreeRecolteLiesDRA(iteration, estMvtRecolte))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Recolte;
                        return DRMDematActualysCst.TypeMouvement.Recolte;
                    }
                    else if (MvtComptaMatNatureRules.EstPerteLies(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeDeclassement;
                        return DRMDematActualysCst.TypeMouvement.Declassement;
                    }
                    else
                    {
                        // Unrecognised suspended entry: CodeBalise becomes Inconnu and the empty
                        // type is returned, the same convention the wine chains use.
                        iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                        return string.Empty;
                    }
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    // Under suspension only MouvementDivers exits are classified; they are
                    // declared as destruction with the ObsEnvoiDistillerie observation and type
                    // Autres.
                    if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MouvementDivers), StringComparison.OrdinalIgnoreCase))
                    {
                        iteration.Observations = DRMDematRhoneProvenceCst.ObsEnvoiDistillerie;
                        iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Destruction;
                        return DRMDematActualysCst.TypeMouvement.Autres;
                    }
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                        return string.Empty;
                    }
                }
            }
            else
            {
                // Outside suspension every derived-product entry and exit is declared as Autres
                // with the duty-paid balise codes, whatever its nature.
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeAutresDroitsAcquittes;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieAutresDroitsAcquittes;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
            }

            // Sens matching neither direction leaves CodeBalise untouched.
            return string.Empty;
        }
        #endregion

        #region private DonnerTypeMvtEntreeSuspVinAlc(iteration)
        /// <summary>
        /// Ra interne : Donne le type de mouvement du vin à utiliser pour l'itération pour des mouvements d'entrée de détention suspendu suivant REF-ACTUALYS-FM-C-5-DVE-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Type de mouvement pour le mouvement d'entrée de détention suspendu du vin.</returns>
        private static string DonnerTypeMvtEntreeSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Ordered chain: the first matching predicate sets CodeBalise and returns, so later
            // checks never run; moving a branch changes the result for movements that match
            // several predicates.
            if (EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Achats;
                return DRMDematActualysCst.TypeMouvement.Achat;
            }
            else if (DematerialisationActualysRules.EstRecolteAchat5PRevendication(iteration) ||
                     DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
            {
                // Movements accepted by EstRecolteAchat5PRevendication or EstMiseBtDecondiBtAlcool
                // are both declared as Recolte.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Recolte;
                return DRMDematActualysCst.TypeMouvement.Recolte;
            }
            else if (DematerialisationActualysRules.EstRepliChgtCompte(iteration))
            {
                // Repli with change of account is checked before EstDeclassement, so a movement
                // passing both is declared as Repli.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeRepli;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeDeclassement;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }
            else if (EstManipulation(iteration))
            {
                // EstManipulation accepts Coupage, Assemblage and miscellaneous manipulations; it
                // is placed after the declassement check.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Manipulation;
                return DRMDematActualysCst.TypeMouvement.EntreeManipulation;
            }
            else if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeVCI;
                return DRMDematActualysCst.TypeMouvement.VCI;
            }
            else if (MvtComptaMatNatureRules.EstRelogement(iteration) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // Relogement entries, whether of relogement nature or entered as a miscellaneous
                // movement, are declared with type Mouvement.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeRelogement;
                return DRMDematActualysCst.TypeMouvement.Mouvement;
            }
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeEmbouteillage;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeDistillation;
                return DRMDematActualysCst.TypeMouvement.Distillation;
            }
            else if (DematerialisationActualysRules.EstEntreeTravailAFaconHorsEmbouDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeTravailAFacon;
                // Contract work other than bottling and distillation comes after the two specific
                // contract-work checks, which take precedence.
                return DRMDematActualysCst.TypeMouvement.Travail;
            }
            else if (DematerialisationActualysRules.EstReintegrationAvecCompensation(iteration))
            {
                // Reintegration with compensation is declared with type CRD and the Replacement
                // balise; reintegration without compensation is normally caught earlier by
                // EstAchat.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Replacement;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Excedents;
                // Customs inventory entries use the Rhone Provence TypeMouvement.Excedent constant
                // rather than the common Actualys one.
                return DRMDematRhoneProvenceCst.TypeMouvement.Excedent;
            }
            else
            {
                // No predicate matched: Inconnu marks the line as unclassified and the empty type
                // is returned.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
        }

        private static bool EstAchat(DRMBalanceIterationBALAN iteration)
        {
            // Since && binds tighter than ||, a plain purchase always qualifies; a reintegration
            // qualifies only without compensation and when it is either not a relogement or a
            // relogement entered as a miscellaneous movement.
            return MvtComptaMatNatureRules.EstAchat(iteration) ||
                   (MvtComptaMatNatureRules.EstReintegration(iteration) &&
                    !iteration.AvecCompensation) &&
                   (!MvtComptaMatNatureRules.EstRelogement(iteration) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration));
        }

        public static bool EstManipulation(DRMBalanceIterationBALAN iteration)
        {
            // Public and null-checked, unlike the private predicates; true for the Coupage or
            // Assemblage natures, compared ignoring case, or for a nature that
            // EstMouvementDiversManipulation accepts.
            Requires.NotNull(iteration, "iteration");
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Coupage), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Assemblage), StringComparison.OrdinalIgnoreCase) ||
                   MvtComptaMatNatureRules.EstMouvementDiversManipulation(iteration.NatureMvt);
        }

        private static bool EstSortieAutres(DRMBalanceIterationBALAN iteration)
        {
            // Exits declared as internal other movements: alcohol bottling or unbottling, or a
            // miscellaneous manipulation nature.
            return DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration) || MvtComptaMatNatureRules.EstMouvementDiversManipulation(iteration.NatureMvt);
        }
        #endregion

        #region private DonnerTypeMvtSortieSuspVinAlc(iteration)
        /// <summary>
        /// Ra interne : Donne le type de mouvement du vin à utiliser pour l'itération pour des mouvements de sortie de détention suspendu suivant REF-ACTUALYS-FM-C-5-DVE-20150601.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Type de mouvement pour le mouvement de sortie de détention suspendu du vin.</returns>
        private static string DonnerTypeMvtSortieSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // DAA exits are split further by DonnerTypeMvtSortieSuspDAA; relogements, destructions
            // and business-entered exits with a movement title are excluded by EstSortieDAA and
            // continue down this chain.
            if (EstSortieDAA(iteration))
            {
                return DonnerTypeMvtSortieSuspDAA(iteration);
            }
            else if (EstVenteFacture(iteration))
            {
                // Invoiced sales are checked before the CRD predicates, which only accept
                // paper-mode exits under CRD.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_VenteFacture;
                return DRMDematActualysCst.TypeMouvement.Factures;
            }
            else if (EstVenteFranceCRD(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_VenteFranceCRD;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (EstVenteFranceCRDAcquitte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_VenteFranceCRDAcquittes;
                return DRMDematActualysCst.TypeMouvement.CRDAcquittes;
            }
            else if (EstDegustation(iteration) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                // EstDegustation exits entered as business exits with a movement title are not
                // declared here and continue down the chain.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Degustation;
                return DRMDematActualysCst.TypeMouvement.Consommation;
            }
            else if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
            {
                // Customs inventory losses are checked before declassement and repli, so they win
                // when several predicates match.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Pertes;
                return DRMDematActualysCst.TypeMouvement.Pertes;
            }
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieDeclassement;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }
            else if (DematerialisationActualysRules.EstRepliChgtCompte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieRepli;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }
            else if (EstSortieMutage(iteration))
            {
                // Coupage exits are declared as Mutage; this check runs before EstSortieAutres, so
                // it decides when both would match.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Mutage;
                return DRMDematActualysCst.TypeMouvement.Mutage;
            }
            else if (MvtComptaMatNatureRules.EstSortieMouvementVCI(iteration))
            {
                // VCI exits that are destructions carry the ObsDestructionVCI observation and are
                // declared as Autres; all other VCI exits use the VCI type.
                if (MvtComptaMatNatureRules.EstDestructionVCI(iteration))
                {
                    iteration.Observations = DRMDematRhoneProvenceCst.ObsDestructionVCI;
                    iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Destruction;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
                else 
                {
                    iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieVCI;
                    return DRMDematActualysCst.TypeMouvement.VCI;
                }
            }
            else if (EstSortieAutres(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Autres;
                return DRMDematActualysCst.TypeMouvement.AutresInterne;
            }
            else if ((MvtComptaMatNatureRules.EstRelogement(iteration) && string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Transfert), StringComparison.OrdinalIgnoreCase)) ||
                      MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // An exit counts as relogement when it is both a relogement and of Transfert
                // nature, or a relogement entered as a miscellaneous movement.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieRelogement;
                return DRMDematActualysCst.TypeMouvement.Mouvement;
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieDistillation;
                return DRMDematActualysCst.TypeMouvement.Distillation;
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieEmbouteillage;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }
            else if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbouDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieTravailAFacon;
                return DRMDematActualysCst.TypeMouvement.Travail;
            }
            else if (EstDestruction(iteration))
            {
                // Destruction writes the ObsEnvoiDistillerie text onto the iteration before
                // returning Autres; DAA destructions reach this point because EstSortieDAA
                // excludes them.
                iteration.Observations = DRMDematRhoneProvenceCst.ObsEnvoiDistillerie;
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Destruction;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
            else if (MvtComptaMatNatureRules.EstPerteLies(iteration))
            {
                // Lees losses are the last case before the iteration is marked Inconnu.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Lies;
                return DRMDematActualysCst.TypeMouvement.Lies;
            }
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
        }

        private static string DonnerTypeMvtSortieSuspDAA(DRMBalanceIterationBALAN iteration)
        {
            // A DAA exit with no taxation country or a French one and a purchase contract number
            // is a bulk sale; being first, it means a Citerne exit to France under contract is
            // VenteVrac and not VracExport.
            if (EstSortieVrac(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_Vrac;
                return DRMDematActualysCst.TypeMouvement.VenteVrac;
            }
            else if (EstVenteExport(iteration))
            {
                // Export covers non-taxable DAA exits outside a Citerne; Citerne exits fail it and
                // reach VracExport, while taxable non-bulk exits outside a Citerne match nothing
                // and end as Inconnu.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_VenteExport;
                return DRMDematActualysCst.TypeMouvement.Export;
            }
            else if (EstVenteVracExport(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_VracExport;
                return DRMDematActualysCst.TypeMouvement.VracExport;
            }
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
        }

        private static bool EstSortieDAA(DRMBalanceIterationBALAN iteration)
        {
            // True for AvecAcquittementDAA exits unless they are relogements of either kind,
            // destructions, or business-entered exits with a movement title.
            return iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDAA && 
                   !MvtComptaMatNatureRules.EstRelogement(iteration) &&
                   !MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration) &&
                   !EstDestruction(iteration) &&
                   !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration);
        }

        private static bool EstSortieVrac(DRMBalanceIterationBALAN iteration)
        {
            if (iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDAA)
            {
                // The taxation country counts as France when IsNullOrEmptyWithTrim reports it
                // empty or PaysRules recognises a French ISO code; a bulk sale also needs a
                // contract number that IsNullOrEmptyWithTrim does not report empty.
                if (iteration.PaysTaxation.IsNullOrEmptyWithTrim() || PaysRules.EstCodeIsoFrance(iteration.PaysTaxation))
                {
	                return !iteration.NrContratAchat.IsNullOrEmptyWithTrim();
                }
            }
            return false;
        }

        private static bool EstVenteExport(DRMBalanceIterationBALAN iteration)
        {
            // Any SortieTaxable other than CODE_OUI, including null, counts as non-taxable here.
            return iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDAA &&
                   !string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
                   !EstVenteVracExport(iteration);
        }

        private static bool EstVenteVracExport(DRMBalanceIterationBALAN iteration)
        {
            // Any DAA exit in the Citerne container type, regardless of country or taxation.
            return iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDAA &&
                   string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstVenteFacture(DRMBalanceIterationBALAN iteration)
        {
            // Only taxable exits, SortieTaxable equal to CODE_OUI: always in SansAcquittementDAA
            // mode, and in ModeLogeCrdaMesureAnticipee mode only when the fiscal state is not
            // SousCRD.
            if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                if (iteration.ModeCircu == ParametreCst.ModeCirculation.SansAcquittementDAA)
                {
                    return true;
                }
                else if (iteration.ModeCircu == ParametreCst.ModeCirculation.ModeLogeCrdaMesureAnticipee &&
                        !String.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private static bool EstVenteFranceCRD(DRMBalanceIterationBALAN iteration)
        {
            // Paper-mode exit that is taxable and under CRD; its non-taxable counterpart is
            // EstVenteFranceCRDAcquitte.
            return iteration.ModeCircu == ParametreCst.ModeCirculation.ModeLogePapier &&
                   string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstVenteFranceCRDAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // Either a non-taxable paper-mode exit under CRD or a DSA exit that
            // EstDSAAvecCRDAcquittes accepts; in both cases the nature must be Achat or Transfert
            // and the exit must not satisfy EstDegustation.
            if (((iteration.ModeCircu == ParametreCst.ModeCirculation.ModeLogePapier &&
                 !String.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
                 String.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))) ||
                 DematerialisationRules.EstDSAAvecCRDAcquittes(iteration))
            {
                if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Achat), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Transfert), StringComparison.OrdinalIgnoreCase))
                {
                    return !EstDegustation(iteration);
                }
            }
            return false;
        }

        private static bool EstSortieMutage(DRMBalanceIterationBALAN iteration)
        {
            // Tests the Coupage nature, ignoring case, the same value EstManipulation accepts for
            // entries.
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Coupage), StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstDestruction(DRMBalanceIterationBALAN iteration)
        {
            // Distillation natures, or DAA exits whose Distillerie field equals CODE_OUI, ignoring
            // case.
            return MvtComptaMatNatureRules.EstDistillation(iteration) ||
                   (iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDAA && 
                    string.Equals(iteration.Distillerie, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase));
        }

        private static bool EstDegustation(DRMBalanceIterationBALAN iteration)
        {
            // A DSA exit counts only when SortieTaxable is CODE_NON, ignoring case; an empty or
            // null value does not qualify.
            return MvtComptaMatNatureRules.EstDegustationConsoFam(iteration) ||
                   (iteration.ModeCircu == ParametreCst.ModeCirculation.AvecAcquittementDSA && 
                    string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region private DonnerTypeMvtEntreeAcqVinAlc(iteration)
        /// <summary>
        /// Ra interne : Donne le type de mouvement du vin à utiliser pour l'itération pour des mouvements d'entrée d'acquit.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Type de mouvement pour le mouvement du vin.</returns>
        private static string DonnerTypeMvtEntreeAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Duty-paid entries: purchases first, then relogements entered as miscellaneous
            // movements, then everything else.
            if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_AchatsDroitsAcquittes;
                return DRMDematActualysCst.TypeMouvement.Achat;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // Relogements entered as miscellaneous movements are left unclassified for
                // duty-paid stock, with Inconnu and the empty type.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
            else
            {
                // Every other duty-paid entry is declared as Autres.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_EntreeAutresDroitsAcquittes;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
        }
        #endregion

        #region private DonnerTypeMvtSortieAcqVinAlc(iteration)
        /// <summary>
        /// Ra interne : Donne le type de mouvement du vin à utiliser pour l'itération pour des mouvements de sortie d'acquit.
        /// </summary>
        /// <param name="iteration">La ligne de balise en cours.</param>
        /// <returns>Type de mouvement pour le mouvement du vin.</returns>
        private static string DonnerTypeMvtSortieAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Sales are checked before reintegrations, so a movement satisfying both is declared
            // with type CRD.
            if (MvtComptaMatNatureRules.EstVente(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_CRD;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_ReplacementDroitsAcquittes;
                return DRMDematActualysCst.TypeMouvement.Replacement;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // As for entries, relogements entered as miscellaneous movements are not declared
                // for duty-paid stock.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
            else
            {
                // Every other duty-paid exit is declared as Autres.
                iteration.CodeBalise = CodeBaliseEnum.RhoneProvence_SortieAutresDroitsAcquittes;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
        }
        #endregion

        #region public AlimenterRapportErreurWSRhoneProvence(fichierCSV, rapportErreur)
        /// <summary>
        /// Méthode Métier : Alimente le rapport d'erreur métier à partir du fichier de résultat du WebService Rhone Provence.
        /// </summary>
        /// <param name="fichierCSV">Fichier CSV de la DRM dématérialisée.</param>
        /// <param name="rapportErreur">Rapport d'erreur métier.</param>
        /// <returns>Retourne le URL d'accès de la déclaration déposée.</returns>
        public static string AlimenterRapportErreurWSRhoneProvence(CSVDataReader fichierCSV, RapportErreurDematerialisation rapportErreur)
        {
            Requires.NotNull(fichierCSV, "fichierCSV");
            Requires.NotNull(rapportErreur, "rapportErreur");

            // Stays empty when no success row is read; with several success rows, the last one
            // read wins.
            string urlDRMDeposee = string.Empty;

            while (fichierCSV.Read())
            {
                // Column 0 gives the row kind; rows of any other kind are skipped, and success
                // rows hold the deposit URL in column 3.
                string[] ligne = fichierCSV.Fields;
                if (string.Equals(ligne[0], DRMDematRhoneProvenceCst.WebService.LigneSucces, StringComparison.OrdinalIgnoreCase))
                {
                    urlDRMDeposee = ligne[3];
                }
                else if (string.Equals(ligne[0], DRMDematRhoneProvenceCst.WebService.LigneErreur, StringComparison.OrdinalIgnoreCase))
                {
                    ErreurDematerialisation erreur = new ErreurDematerialisation();
                    // Error rows need at least five fields, indexes 0 to 4, or the indexing below
                    // throws IndexOutOfRangeException.
                    string reference = ligne[2];
                    if (!reference.IsNullOrEmptyWithTrim())
                    {
                        // Column 2 is parsed with the current culture and shifted by one, so '4'
                        // becomes 'Ligne n°5'; a non-numeric value makes Convert.ToInt32 throw,
                        // and a blank one leaves Reference unset.
                        erreur.Reference = String.Format(System.Globalization.CultureInfo.CurrentCulture, "Ligne n°{0}", (Convert.ToInt32(reference, System.Globalization.CultureInfo.CurrentCulture) + 1));
                    }
                    // Every error read from the reply is marked blocking.
                    erreur.Bloquant = true;
                    // The reason joins column 1 and column 4 with ' - ', then adds ' : ' and
                    // column 5 when a sixth field exists; for 'a', 'b' and 'c' in those columns
                    // the reason is 'a - b : c'. Fields after the sixth are ignored.
                    erreur.RaisonRejet = ligne[1] + " - " + ligne[4];
                    if (ligne.Count() > 5)
                    {
                        erreur.RaisonRejet += " : " + ligne[5];
                    }
                    rapportErreur.Erreurs.Add(erreur);
                }
            }

            return urlDRMDeposee;
        }
        #endregion

        #region GF-4808

        /// <summary>
        /// Détermine si le code INAO passé en paramètre est obligatoire pour ce vin/alcool
        /// </summary>
        /// <param name="libelleFiscal">Le vin ou l'alcool</param>
        /// <returns>True si le code INAO passé en paramètre est obligatoire</returns>
        public static bool EstCodeINAOObligatoire(string libelleFiscal)
        {
            // Si le libellé fiscal du vin/alcool ne fait pas partie de la liste des vins/alcools dont le code INAO est obligatoire
            if (!ListeLibelleFiscauxCodeINAOObligatoire.Contains(libelleFiscal))
            {
                // Le code INAO n'est pas obligatoire
                return false;
            }

            // Reached only when the label is in the list; List.Contains uses ordinal,
            // case-sensitive string equality, so a label differing only by case, or null, gives
            // false.
            return true;
        }

        /// <summary>
        /// Holds the fiscal labels for which EstCodeINAOObligatoire returns true; ten constants
        /// from VinAlcLibelleFiscauxCst.
        /// </summary>
        private static List<string> ListeLibelleFiscauxCodeINAOObligatoire
        {
            get
            {
                // Built on first read and reused after; the check is not synchronised, so
                // concurrent first reads may each build an identical list, and the last assignment
                // is kept.
                if (_listeLibelleFiscauxCodeINAOObligatoire == null)
                {
                    _listeLibelleFiscauxCodeINAOObligatoire = 
                        new List<string>()
                        {
                            VinAlcLibelleFiscauxCst.VMIGAOP,
                            VinAlcLibelleFiscauxCst.VMIGIGP,
                            VinAlcLibelleFiscauxCst.VMSANSIGAUTRES,
                            VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE,
                            VinAlcLibelleFiscauxCst.VTIGAOP,
                            VinAlcLibelleFiscauxCst.VTIGIGP,
                            VinAlcLibelleFiscauxCst.VTSANSIGAUTRES,
                            VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE,
                            VinAlcLibelleFiscauxCst.VDNVDLAOPINF18,
                            VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18
                        };
                }

                // Returns the shared instance, so any caller that modified the list would change
                // the answer for every later call.
                return _listeLibelleFiscauxCodeINAOObligatoire;
            }
        }

        #endregion
    }
}
