/*
 * Classifies a DRM balance line into a pair of an operation suffix and an XML tag code for the
 * Champagne dematerialised declaration. It also derives the stock unit and quantity of a line,
 * decides whether a product or capsule counts as Champagne, and escapes XML special characters.
 * DonnerSuffixeOperationEtBaliseAcquitte routes a line by its direction to an entry classifier or
 * an exit classifier. Each classifier runs a chain of predicates in a fixed order, and the first
 * match wins. When nothing matches, the result is the pair (None, Inconnu). Some predicates write
 * to iteration.Observations, but they only do so on the branch that returns true, so only the
 * chosen classification changes the line.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMDematChampagneCst;
using Lanlavik.Tools.IW;
using Lanlavik.Data.I18n;
using System.Xml.Schema;

using LanlavikBusinessErrorKinds = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
using LanlavikBusinessErrorRes = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat;
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    #region DematerialisationCHAMPAGNERules class

    public static partial class DematerialisationChampagneRules
    {
        /// <summary>
        /// Classifies an exit under suspension for other Champagne appellations. The checks run in
        /// order and the first match returns, so a line that is both an encapsulation exit and a
        /// bulk tirage exit is reported as encapsulation. Reordering these tests changes how
        /// overlapping lines are declared.
        /// </summary>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduSortiesAutreAppellationChampenoise(DRMBalanceIterationBALAN iteration)
        {
            if (EstSortieSuspendueEncapsulage(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorSusEncAutAppChaCH, CodeBaliseEnum.CHAOperation);
            }
            // Only non-bulk lines can be put back "en cercle". The tirage branch below is the
            // opposite case and requires bulk.
            if (EstRemiseEnCercle(iteration) && !EstVrac(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorEnCerAutAppChaCH, CodeBaliseEnum.CH_x005F_Operation__x0028_EnCercle_x0029_);
            }
            if (EstSortieTirage(iteration) && EstVrac(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorTirVraAutAppChaCH, CodeBaliseEnum.CH_x005F_Operation__x0028_Tirage_x0029_);
            }
            // Collective CRD exits do not use one fixed suffix. The suffix depends on the
            // product's appellation code, so a second lookup picks it.
            if (EstSortieCRDCollectives(iteration))
            {
                return DonnerSuffixeSortieCRDCollectivesAutreAppellationsChampenoises(iteration);
            }
            if (EstSortieCRDPersoSuspendu(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorCRDSusAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorCRDPerSec_x0029_);
            }
            if (EstSortieDAEDAA(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorDeDAeDAAAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorDAeDAAAppChaElaSec_x0029_);
            }
            if (EstDSANonCRD(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorDeDSAAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorDSAAppChaElaSec_x0029_);
            }
            if (EstSortieDSACRD(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorDSACRDAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorDSAAppChaCRDElaSec_x0029_);
            }
            if (EstVenteTaxableNonCRDSansTitreMvt(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.VTNTsSeTitreMvtAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorVenTXNCRDSTTitMvt_x0029_);
            }
            if (EstVenteVinsClairs(iteration) && EstVrac(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.VteVracAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorVenVraDegDis_x0029_);
            }
            if (EstSortieLiesSoutirage(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorLiesSouAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorLigSout_x0029_);
            }

            return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.None, CodeBaliseEnum.Inconnu);
        }

        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeSortieCRDCollectivesAutreAppellationsChampenoises(DRMBalanceIterationBALAN iteration)
        {
            // Looks up the exit suffix for the line's appellation code. A blank code or a code
            // missing from the dictionary gives the same (None, Inconnu) sentinel as an unmatched
            // line. Callers therefore cannot tell the two cases apart.
            var codeAutresAppellations = DonnerCodeAutresAppellationsChampenoises(iteration);
            DRMDematChampagneCst.OperationSuffixe suffixeCodeOperation;
            if (!string.IsNullOrWhiteSpace(codeAutresAppellations) &&
               DRMDematChampagneCst.DicoProduitCodeOperationSortieCRDCollectives.TryGetValue(codeAutresAppellations, out suffixeCodeOperation))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(suffixeCodeOperation, CodeBaliseEnum.SorCRDColAutreAppChaCH);
            }

            return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.None, CodeBaliseEnum.Inconnu);
        }

        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // Sens is compared, ignoring case, with the data value of the Entree enum member. Any
            // other value, including null, is treated as an exit.
            if (string.Equals(iteration.Sens, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
            {
                return DonnerSuffixeOperationEtBaliseAcquitteEntree(iteration);
            }

            return DonnerSuffixeOperationAcquitteSortie(iteration);
        }

        /// <summary>
        /// Classifies a duty-paid exit. The predicates run in order and the first match returns.
        /// Breakage and family consumption or tasting are checked before relocation and the
        /// non-taxable CRD uses.
        /// </summary>
        private static Tuple<OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationAcquitteSortie(DRMBalanceIterationBALAN iteration)
        {
            if (EstPerteCasse(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.PerCasAutAppChaCH, CodeBaliseEnum.CH_x005F_Operation__x0028_PerteCass_x0029_);
            }

            if (EstConsoFamilialeDegustation(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.ConFamDegAutAppChaCH, CodeBaliseEnum.CH_x005F_CodeOperation__x0028_ConsFam_x002F_Deg_x0029_);
            }

            if (EstSortieReplacementSuspension(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.RepSusAutAppChaCH, CodeBaliseEnum.CH_x005F_CodeOperation_x0028_RempSusp_x0029_);
            }

            if (EstSortieLogement(iteration))
            {

                // The reference document number is copied into Observations only when no
                // observation exists. An observation the user entered is kept as it is.
                if (string.IsNullOrWhiteSpace(iteration.Observations))
                {
                    iteration.Observations = iteration.ReferencePiece;
                }

                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.RelSerSeuAutAppChaCH, CodeBaliseEnum.CH_x005F_CodeOperation__x0028_Relogement_x0029_);
            }

            // This branch reuses the SorCRDSus suffix also returned for personalised CRD exits
            // under suspension, but with its own tag.
            if (EstSortieCRDNonTaxable(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.SorCRDSusAutAppChaCH, CodeBaliseEnum.CHAOperation_x0028_SorCRDNTax_x0029_);
            }

            if (EstAutreMouvement(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.AutreMvtAutAppChaCH, CodeBaliseEnum.OperationSortieAutre);
            }

            return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.None, CodeBaliseEnum.Inconnu);
        }

        /// <summary>
        /// True only for a non-bulk line whose fiscal state is SousCRD and whose nature is one of
        /// five non-taxable or own-use natures. All comparisons ignore case.
        /// </summary>
        private static bool EstSortieCRDNonTaxable(DRMBalanceIterationBALAN iteration)
        {
            return
                !EstVrac(iteration) &&
                string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
                (
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Utilisation_interne_non_taxable), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Utilisation_experimentation), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Utilisation_personnelle_non_taxable), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Autre_usage), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Manquant_destruction_usage_familial), StringComparison.OrdinalIgnoreCase)
                );
        }

        private static bool EstAutreMouvement(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Autre_mouvement), StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstRecolte(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Recolte), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for an "other movement" line on reserve stock whose Champagne product code starts
        /// with the Cercle prefix. produitChampagne and its CodeChampagne must not be null, because
        /// StartsWith is called on the code.
        /// </summary>
        private static bool EstMouvementDiversCercleReserve(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            return EstAutreMouvement(iteration) &&
                   iteration.EstReserve &&
                   produitChampagne.CodeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches family consumption or tasting lines that are not flagged taxable. Any
        /// SortieTaxable value other than CODE_OUI, including null, counts as non-taxable. On a
        /// match, a blank Observations is filled from ReferencePiece before the method returns
        /// true.
        /// </summary>
        private static bool EstConsoFamilialeDegustation(DRMBalanceIterationBALAN iteration)
        {
            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Consommation_familiale), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Degustation), StringComparison.OrdinalIgnoreCase))
            {
                if (!string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrWhiteSpace(iteration.Observations))
                    {
                        iteration.Observations = iteration.ReferencePiece;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Classifies a duty-paid entry. The relocation flag is tested first, so a line with
        /// Relogement set is reported as a relocation whatever its nature. The classification falls
        /// back to (None, Inconnu).
        /// </summary>
        private static Tuple<OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseAcquitteEntree(DRMBalanceIterationBALAN iteration)
        {
            if (EstOperationEntreeAcqRelogement(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.ReleEntSAutAppChaCH, CodeBaliseEnum.OperationEntreeRelogement);
            }

            if (EstOperationEntreeRetourMarchandise(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.RetMarAutAppChaCH, CodeBaliseEnum.OperationEntreeRetMar);
            }

            if (EstOperationEntreeAcqEncapsulage(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.AcqEncAutAppChaCH, CodeBaliseEnum.OperationEntreeEncapsulage);
            }

            if (EstOperationEntreeAcqAutre(iteration))
            {
                return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.AcqAutAppChaCH, CodeBaliseEnum.OperationEntreeAutre);
            }

            return new Tuple<OperationSuffixe, CodeBaliseEnum>(OperationSuffixe.None, CodeBaliseEnum.Inconnu);
        }

        /// <summary>
        /// An "other movement" nature matches without side effects. A cooperative purchase entry
        /// also matches, and it appends the localised reintegration text to the existing
        /// observations through CompleterObservations.
        /// </summary>
        private static bool EstOperationEntreeAcqAutre(DRMBalanceIterationBALAN iteration)
        {
            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Autre_mouvement), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Entree_coop_achat), StringComparison.OrdinalIgnoreCase))
            {
                iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.ObsReintCoopAcq"));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches on one nature only, Entree_pertes_sinistres_destruction, compared without case.
        /// </summary>
        private static bool EstOperationEntreeAcqEncapsulage(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Entree_pertes_sinistres_destruction), StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstOperationEntreeRetourMarchandise(DRMBalanceIterationBALAN iteration)
        {
            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Retour_premise_degustation), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Retour_marchandise), StringComparison.OrdinalIgnoreCase))
            {
                // Returns of goods or of tasting stock are kept out of this class when
                // DematerialisationRules sees them as relocations or as replacements under
                // suspension. Such lines fall through to later checks or to the default.
                if (!DematerialisationRules.EstRelogement(iteration) && !EstEntreeReplacementSuspension(iteration))
                {
                    if (string.IsNullOrWhiteSpace(iteration.Observations))
                    {
                        iteration.Observations = iteration.ReferencePiece;
                    }
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Reads only the Relogement flag, compared with CODE_OUI without case. Null or any other
        /// value gives false.
        /// </summary>
        private static bool EstOperationEntreeAcqRelogement(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds the operation code by joining the product code and the suffix's data value with
        /// an underscore. For example, product P and suffix value S give "P_S". A null codeProduit
        /// yields a code that starts with the underscore.
        /// </summary>
        internal static string DonnerCodeOperation(string codeProduit, DRMDematChampagneCst.OperationSuffixe suffixeOperation)
        {
            return codeProduit + "_" + EnumHelper.GetDataValue(suffixeOperation);
        }

        /// <summary>
        /// Picks the stock unit from the movement type. A bulk purchase uses 75 cl bottle
        /// equivalents for a non-standard container size, litres for a quart, and bottles for the
        /// bottle, magnum and half sizes. A non-bulk purchase uses litres, in-progress stock uses
        /// litres, and sales use bottles. Any other type yields a TypeMvtInconnu error and leaves
        /// Value at its default.
        /// </summary>
        internal static BusinessResult<UniteStock> DonnerUniteStock(ParametreCst.MvtComptaMatType typeMvtId,
                                                                    ParametreCst.TypeContenant typeContenantId,
                                                                    decimal centilisation)
        {
            var resultat = new BusinessResult<UniteStock>();

            if (typeMvtId == ParametreCst.MvtComptaMatType.Achat)
            {
                if (typeContenantId == ParametreCst.TypeContenant.Bulk)
                {
                    // EstAutreContenantLogePC is false for a quart. A quart bulk purchase
                    // therefore reaches the Quart test below and is counted in litres rather than
                    // in bottle equivalents.
                    if (EstAutreContenantLogePC(centilisation))
                    {
                        //En cas d'un stock avec contenant, nous devons récupérer le nombre de bouteilles 75 équivalent. Nous utiliserons ces colonnes afin de stocker l'équivalence.
                        resultat.Value = UniteStock.BouteilleEquivalente75;
                    }
                    else if (centilisation == ContenantCentilisation.Quart)
                    {
                        resultat.Value = UniteStock.Litre;
                    }
                    else
                    {
                        resultat.Value = UniteStock.Bouteille;
                    }
                }
                else
                {
                    resultat.Value = UniteStock.Litre;
                }
            }
            else if (typeMvtId == ParametreCst.MvtComptaMatType.EnCours)
            {
                resultat.Value = UniteStock.Litre;
            }
            else if (typeMvtId == ParametreCst.MvtComptaMatType.Vente)
            {
                resultat.Value = UniteStock.Bouteille;
            }
            else
            {
                // The error is formatted with the unknown type id and added only if that kind is
                // not already present on the result.
                if (!resultat.HasViolations(LanlavikBusinessErrorKinds.DRMDematerialiseeChampagne.TypeMvtInconnu))
                {
                    resultat.AddError(LanlavikBusinessErrorKinds.DRMDematerialiseeChampagne.TypeMvtInconnu, LanlavikBusinessErrorRes.DRMDematerialiseeChampagne.TypeMvtInconnuFmt, typeMvtId);
                }
                return resultat;
            }

            return resultat;
        }

        /// <summary>
        /// Converts a line into the quantity to declare, in the unit chosen by DonnerUniteStock. An
        /// error from that call is merged and returned at once, and Value keeps its default of
        /// zero.
        /// </summary>
        internal static BusinessResult<decimal> DonnerPCQuantite(decimal volumeEffectif,
                                                                 decimal quantite,
                                                                 ParametreCst.MvtComptaMatType typeMvtId,
                                                                 ParametreCst.TypeContenant typeContenantId,
                                                                 decimal centilisation)
        {
            var resultat = new BusinessResult<decimal>();

            var uniteStockResultat = DonnerUniteStock(typeMvtId, typeContenantId, centilisation);
            resultat.Merge(uniteStockResultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            switch (uniteStockResultat.Value)
            {
                case UniteStock.Litre:
                    resultat.Value = volumeEffectif;
                    break;
                case UniteStock.Bouteille:
                    // Purchases count bottles from the volume. For example, volumeEffectif 75 with
                    // centilisation 75 gives 75 × 100 / 75 = 100 bottles. A zero centilisation
                    // skips the division and leaves Value at zero.
                    if (typeMvtId == ParametreCst.MvtComptaMatType.Achat)
                    {
                        if (centilisation != decimal.Zero)
                        {
                            resultat.Value = volumeEffectif * 100 / centilisation;
                        }
                    }
                    else
                    {
                        // Sales and other non-purchase types take the recorded quantite as is,
                        // without any volume conversion.
                        resultat.Value = Convert.ToDecimal(quantite);
                    }
                    break;
                case UniteStock.BouteilleEquivalente75:
                    // The 75 cl equivalent count is delegated to DonnerEquivalent75, with the
                    // volume passed as litres.
                    resultat.Value = DonnerEquivalent75(volumeEffectif, centilisation, UniteStock.Litre);
                    break;
                // A unit with no case here leaves Value at zero.
                default:
                    break;
            }

            return resultat;

        }

        /// <summary>
        /// True for any centilisation that is not one of the four standard sizes: bottle, magnum,
        /// half or quart.
        /// </summary>
        private static bool EstAutreContenantLogePC(decimal centilisation)
        {
            return centilisation != DRMDematChampagneCst.ContenantCentilisation.Bouteille &&
                   centilisation != DRMDematChampagneCst.ContenantCentilisation.Magnum &&
                   centilisation != DRMDematChampagneCst.ContenantCentilisation.Demie &&
                   centilisation != DRMDematChampagneCst.ContenantCentilisation.Quart;
        }

        /// <summary>
        /// Decides whether a line counts as a Champagne product. For in-progress stock, it is true
        /// unless the product is ProduitDeLaVigneEnCours. For purchases, it loads the VinAlc
        /// through the data provider, so VinAlcId must have a value. A failed lookup or a missing
        /// appellation returns early with Value false. Any other movement type also gives false.
        /// </summary>
        internal static BusinessResult<bool> EstProduitChampenoisDRM(DRMBalanceIterationBALAN iteration, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            if (string.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.EnCours), StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.ProduitCode, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.ProduitDeLaVigneEnCours), StringComparison.OrdinalIgnoreCase))
                {
                    resultat.Value = false;
                }
                else
                {
                    resultat.Value = true;
                }
            }
            else if (string.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Achat), StringComparison.OrdinalIgnoreCase))
            {
                //Récupération de vinAlc de la ligne
                var vinAlcResultat = fournisseurDonnees.DonnerVinAlc(iteration.VinAlcId.Value);
                resultat.Merge(vinAlcResultat);
                if (!resultat.IsSuccess || !vinAlcResultat.Value.InaoAppelationId.HasValue)
                {
                    return resultat;
                }

                resultat.Value = EstVinAlcProduitChampenois(vinAlcResultat.Value);
            }

            return resultat;
        }

        /// <summary>
        /// A VinAlc counts as Champagne when its INAO appellation matches any of four rules:
        /// Champagne, wine for Champagne making, Coteaux Champenois or Rosé des Riceys. A missing
        /// appellation gives false, and a null vinAlc is rejected by Requires.NotNull.
        /// </summary>
        public static bool EstVinAlcProduitChampenois(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");

            if (vinAlc.InaoAppelationId.HasValue)
            {
                return VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.Value) ||
                VinAlcRules.EstVinDestineElaborationChampagne(vinAlc.InaoAppelationId.Value) ||
                VinAlcRules.EstCoteauxChampenois(vinAlc.InaoAppelationId.Value) ||
                VinAlcRules.EstRosesDeRiceys(vinAlc.InaoAppelationId.Value);
            }

            return false;
        }

        /// <summary>
        /// A capsule counts as Champagne when its colour code is green or green sparkling, compared
        /// without case.
        /// </summary>
        internal static bool EstCapsuleProduitChampenoisDRM(DRMBalanceIterationCAPSUDemat iteration)
        {
            return string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Null or empty text is returned unchanged. Otherwise each regex match is replaced by its
        /// entry in the correspondence table, so the table's keys must cover every text the regex
        /// can match.
        /// </summary>
        internal static string RemplacerCaracteresSpeciauxXML(string texte)
        {
            if (texte.IsNullOrEmpty())
            {
                return texte;
            }

            return _regexCarSpeciauxXMLARemplacer.Replace(texte, delegate (Match m) { return ParametreCst.ParametreRegistreCave.CorrespondanceCarSpeciauxXMLARemplacer[m.Value]; });
        }
    }

    #endregion
}
