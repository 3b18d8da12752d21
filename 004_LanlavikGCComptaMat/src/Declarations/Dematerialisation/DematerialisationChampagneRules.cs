/*
 * Classifies a single DRMBalanceIterationBALAN movement line into the regrouping categories of the
 * Champagne dematerialised declaration, each predicate returning true when the line belongs to its
 * category. The predicates compare the line's nature, direction, circulation mode, fiscal state,
 * taxable flag, container, colour, appellation, capsule type and reserve flag against parameter
 * codes, mostly with case-insensitive comparisons against GetDataValue results. Broader categories
 * are built by combining narrower predicates with helpers from DematerialisationRules,
 * MvtComptaMatNatureRules, VinAlcRules and PaysRules. Every method reads only the line or code
 * passed in and keeps no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;


namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Régles métier pour la dématérialisation des données Champagne.
    /// </summary>
    public static partial class DematerialisationChampagneRules
    {
        /// <summary>
        /// True only for an account transfer going out; the static string.Equals is used, so a null
        /// NatureMvt or Sens gives false instead of throwing.
        /// </summary>
        private static bool EstSortieVersComptePlus15Mois(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertCompte.GetDataValue(), StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(iteration.Sens, MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Mirror of the outgoing test with the entry direction, so a given transfer line matches
        /// at most one of the two as long as the entry and exit codes differ.
        /// </summary>
        private static bool EstEntreeVersComptePlus15Mois(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertCompte.GetDataValue(), StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Unpacking of a bulk line, bulk meaning a BOX container as tested by EstVrac.
        /// </summary>
        private static bool EstRemiseCercleVrac(DRMBalanceIterationBALAN iteration)
        {
            return EstVrac(iteration) && EstDeconditionnement(iteration);
        }


        /// <summary>
        /// Same unpacking test but for non-bulk lines, so an unpacking line falls into exactly one
        /// of this predicate and EstRemiseCercleVrac.
        /// </summary>
        private static bool EstRemiseEnCercle(DRMBalanceIterationBALAN iteration)
        {
            return EstDeconditionnement(iteration) && !EstVrac(iteration);
        }


        private static bool EstFabricationLiqueur(DRMBalanceIterationBALAN iteration)
        {
            // Starts false so that a nature outside the three liqueur natures, or a product that
            // is not liqueur, yields false.
            bool ret = false;

            // First gate: the nature must be liqueur intake, manufacturing entry or the misc
            // liqueur-manufacturing entry.
            if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.LiqPrise.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, MvtComptaMatNature.Fabricationentree.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, MvtComptaMatNature.DiversEntreeFabricLiqueur.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // Second gate: the line must concern the liqueur derived product.
                if (EstProduitDeriveLiqueur(iteration))
                {
                    // Last gate is the direction, e.g. a LiqPrise line on liqueur with the exit
                    // direction still returns false.
                    ret = string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase);
                }
            }

            return ret;
        }


        private static bool EstChangementAppellation(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // Only Coteaux Champenois lines can count as an appellation change; any other
            // appellation returns false without looking at the nature.
            if (EstCoteauxChampenois(iteration))
            {
                // Either a misc account change or a repli nature qualifies.
                ret = EstMouvementDiversChgtCompte(iteration) || MvtComptaMatNatureRules.EstRepli(iteration);
            }

            return ret;
        }


        private static bool EstSortieReplisDeclassementChangementAppellation(DRMBalanceIterationBALAN iteration)
        {
            // Déclassement or repli, or a misc account change, on non-reserve stock; a reserve
            // line is excluded even when the nature matches.
            return (MvtComptaMatNatureRules.EstDeclassementRepli(iteration) || EstMouvementDiversChgtCompte(iteration)) && !iteration.EstReserve;
        }


        //Entrée par coupage ou assemblage de champagne Rosé Vrac
        private static bool EstEntreeAssemblageChampagneRoseVrac(DRMBalanceIterationBALAN iteration)
        {
            // Coupage or assemblage, and the line must be both bulk and rosé champagne; a bottled
            // rosé assemblage does not qualify.
            return (EstCoupage(iteration) || DematerialisationRules.EstAssemblage(iteration)) &&
                    EstVrac(iteration) && EstChampagneRose(iteration);
        }


        private static bool EstVenteVinsClairs(DRMBalanceIterationBALAN iteration)
        {
            // Any nature qualifies once the mode is Perso and the line is not a relogement, so
            // every line matching EstVenteNegoce also matches this predicate.
            return iteration.ModeCircu == ModeCirculation.Perso && !DematerialisationRules.EstRelogement(iteration);
        }


        private static bool EstVenteNegoce(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // Same gate as EstVenteVinsClairs; lines failing it return false.
            if (iteration.ModeCircu == ModeCirculation.Perso &&
                !DematerialisationRules.EstRelogement(iteration))
            {
                // Since && binds tighter than ||, this reads as (VentUE with an empty or French
                // taxation country) or Transfertnicteme with any country; e.g. VentUE with no
                // country gives true, VentUE with a foreign country gives false and is left to
                // EstSortieDAEDAA.
                ret = string.Equals(iteration.NatureMvt, MvtComptaMatNature.VentUE.GetDataValue(), StringComparison.OrdinalIgnoreCase) &&
                                    (string.IsNullOrEmpty(iteration.PaysTaxation) || PaysRules.EstCodeIsoFrance(iteration.PaysTaxation)) ||

                      string.Equals(iteration.NatureMvt, MvtComptaMatNature.Transfertnicteme.GetDataValue(), StringComparison.OrdinalIgnoreCase);
            }

            return ret;
        }


        /// <summary>
        /// Récupération d'une ligne de regroupement 
        /// Pour les sorties vers DSA (Dossier simplifié d'accompagnement) des vins en CRD.
        /// </summary>
        /// <param name="iteration">Ligne de redistribution 52 selon l'iteration</param>
        /// <returns>True si la ligne appartient au regroupement</returns>
        private static bool EstSortieDSACRD(DRMBalanceIterationBALAN iteration)
        {
            // Requires CRDP circulation and the SousCRD fiscal state together.
            return iteration.ModeCircu == ModeCirculation.CRDP &&
                   string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Récupération d'une ligne de regroupement
        /// Pour les sorties vers DSA (Dossier simplifié d'accompagnement) des vins non en CRD permanent.
        /// </summary>
        /// <param name="iteration">Ligne de redistribution 52 selon l'iteration</param>
        /// <returns>True si la ligne appartient au regroupement</returns>
        private static bool EstDSANonCRD(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // All four conditions are needed: CRDP mode, taxable exit, fiscal state other than
            // SousCRD, and one of the sale natures; the fiscal-state condition keeps it disjoint
            // from EstSortieDSACRD.
            if (iteration.ModeCircu == ModeCirculation.CRDP &&
                string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
                EstSortieVente(iteration.NatureMvt))
            {
                ret = true;
            }

            return ret;
        }


        private static bool EstSortieVente(string natureMvt)
        {
            // Sale natures for these tests are the five listed here: VentUE, TransfertA,
            // VentAutreFranceNicDom, VentNic and Transfertnic.
            return string.Equals(natureMvt, MvtComptaMatNature.VentUE.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.TransfertA.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.VentAutreFranceNicDom.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.VentNic.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.Transfertnic.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstVenteTaxableNonCRDSansTitreMvt(DRMBalanceIterationBALAN iteration)
        {
            // Same conditions as EstDSANonCRD except that the circulation mode must be Empotage
            // instead of CRDP.
            return !string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
                   iteration.ModeCircu == ModeCirculation.Empotage &&
                   string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
                   EstSortieVente(iteration.NatureMvt);
        }



        private static bool EstSortieTravailAFacon(DRMBalanceIterationBALAN iteration)
        {
            // Delegates unchanged to the parameter-level rule.
            return Lanlavik.GC.ComptaMat.Parametre.MvtComptaMatNatureRules.EstSortieTravailAFacon(iteration);
        }


        //Récupération d'une ligne de regroupement d'entrées Travail a facon
        private static bool EstEntreeTravailAFacon(DRMBalanceIterationBALAN iteration)
        {
            // This line-based overload accepts three natures, fewer than the string overload
            // below.
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransAutreApp.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.NatureMvt, MvtComptaMatNature.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.NatureMvt, MvtComptaMatNature.Autre.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstEntreeTravailAFacon(string natureMvt)
        {
            // The string overload also accepts GardeChezCeluiProprietaire and TransAutreSite, so a
            // line can match this one while failing the line-based overload.
            return string.Equals(natureMvt, MvtComptaMatNature.GardeChezCeluiProprietaire.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.TransAutreApp.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.TransAutreSite.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(natureMvt, MvtComptaMatNature.Autre.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstTravailAFaconAutreAppellationChampenoise(DRMBalanceIterationBALAN iteration)
        {
            // Subset of the line-based entry test: only TransAutreApp or Autre.
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransAutreApp.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.NatureMvt, MvtComptaMatNature.Autre.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstSortieDAEDAA(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // Perso mode, and the line must be neither a non-reserve relogement nor a négoce sale,
            // so DAE/DAA exits and négoce sales stay disjoint.
            if (iteration.ModeCircu == ModeCirculation.Perso &&
                !EstSortieLogement(iteration) && !EstVenteNegoce(iteration))
            {
                // Export, export DOM, VentNic, Transfertnic and TransfertA qualify on nature
                // alone.
                ret = string.Equals(iteration.NatureMvt, MvtComptaMatNature.ExportDom.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                      string.Equals(iteration.NatureMvt, MvtComptaMatNature.Transfertnic.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                      string.Equals(iteration.NatureMvt, MvtComptaMatNature.Export.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                      string.Equals(iteration.NatureMvt, MvtComptaMatNature.VentNic.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                      (string.Equals(iteration.NatureMvt, MvtComptaMatNature.VentUE.GetDataValue(), StringComparison.OrdinalIgnoreCase) && iteration.PaysTaxation != null && !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation)) ||
                      string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertA.GetDataValue(), StringComparison.OrdinalIgnoreCase);
            }

            return ret;
        }


        private static bool EstSortieCRDPersoSuspendu(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // Outer gate: the wine must be under CRD and the exit taxable.
            if (string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                //#39715
                if (iteration.TypeCapsule != null && (ParametreCst.TypeCapsuleEnum.Personnalisee == iteration.TypeCapsule) &&
                    iteration.ModeCircu == ModeCirculation.CRD &&
                    (string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertSite.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, MvtComptaMatNature.VentUE.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertA.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, MvtComptaMatNature.ServAlaMachine.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
                {
                    // A line that also matches the DSA CRD regrouping is excluded here.
                    ret = !EstSortieDSACRD(iteration);
                }
            }

            return ret;
        }


        private static bool EstSortieCRDCollectives(DRMBalanceIterationBALAN iteration)
        {
            bool ret = false;

            // Outer gate: under CRD with a collective capsule, either the site-level or the
            // general collective type.
            if (string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
                iteration.TypeCapsule != null && (iteration.TypeCapsule == ParametreCst.TypeCapsuleEnum.CollecSite || (iteration.TypeCapsule == ParametreCst.TypeCapsuleEnum.Collect)))
            {
                // Inner gate: non-taxable exit in CRD mode with a site transfer, VentUE or
                // TransfertA nature.
                if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase) && iteration.ModeCircu == ModeCirculation.CRD &&
                    (string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertSite.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, MvtComptaMatNature.VentUE.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfertA.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
                {
                    // A line that also matches the DAE/DAA regrouping is excluded here.
                    ret = !EstSortieDAEDAA(iteration);
                }
            }

            return ret;
        }


        private static bool EstSortiePourLiqueur(DRMBalanceIterationBALAN iteration)
        {
            // Wine intended for Champagne elaboration, used in a sugar-melting operation, and
            // white; a rosé or red line does not count.
            return VinAlcRules.EstVinDestineElaborationChampagne(iteration.InaoAppellationCode) &&
                   EstFonteSucre(iteration) &&
                   string.Equals(iteration.Couleur, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstSortieLogement(DRMBalanceIterationBALAN iteration)
        {
            // Relogement of non-reserve stock only; reserve relogements are not treated as exits.
            return DematerialisationRules.EstRelogement(iteration) && !iteration.EstReserve;
        }


        private static bool EstSortieLiesSoutirage(DRMBalanceIterationBALAN iteration)
        {
            return Lanlavik.GC.ComptaMat.Parametre.MvtComptaMatNatureRules.EstPerteLies(iteration);
        }


        private static bool EstSortieAssemblagePourRose(DRMBalanceIterationBALAN iteration)
        {
            // Coupage or assemblage of white or red wine, the counterpart on the exit side of the
            // rosé bulk assemblage entry.
            return (EstCoupage(iteration) || DematerialisationRules.EstAssemblage(iteration)) &&
                        (string.Equals(iteration.Couleur, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(iteration.Couleur, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase));
        }


        private static bool EstTransvasageSite(DRMBalanceIterationBALAN iteration)
        {
            // Reconditioning counts as a site transfer only for finished, non-bulk Champagne.
            return EstChampagneLoge(iteration) && EstReconditionnement(iteration);
        }


        private static bool EstReconditionnement(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.Reconditionnement.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Récupération d'une ligne de regroupement
        /// Sortie en tirage
        /// </summary>
        /// <param name="iteration">Ligne de redistribution 52 selon l'iteration</param>
        /// <returns>True si la ligne appartient au regroupement</returns>
        private static bool EstSortieTirage(DRMBalanceIterationBALAN iteration)
        {
            // Bottling is grouped with tirage, so either nature qualifies.
            return EstTirage(iteration) || EstMiseBt(iteration);
        }


        private static bool EstRemiseCercleSite(DRMBalanceIterationBALAN iteration)
        {
            // Unpacking of finished, non-bulk Champagne; EstRemiseEnCercle already excludes bulk.
            return EstChampagneLoge(iteration) && EstRemiseEnCercle(iteration);
        }


        private static bool EstSortieVersCercleDisponible(DRMBalanceIterationBALAN iteration)
        {
            // A misc account change counts here only for reserve wine intended for Champagne.
            return EstChampagneReserve(iteration) && EstMouvementDiversChgtCompte(iteration);
        }


        private static bool EstSortieReplacementSuspension(DRMBalanceIterationBALAN iteration)
        {
            // Exit side accepts both natures with no further condition.
            return string.Equals(iteration.NatureMvt, MvtComptaMatNature.RepliSus.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(iteration.NatureMvt, MvtComptaMatNature.DiversSortieModShSus.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstEntreeReplacementSuspension(DRMBalanceIterationBALAN iteration)
        {
            // Entry side accepts the same two natures but also requires AvecCompensation, so every
            // line matching it also matches EstSortieReplacementSuspension.
            return iteration.AvecCompensation &&
                    (string.Equals(iteration.NatureMvt, MvtComptaMatNature.RepliSus.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, MvtComptaMatNature.DiversSortieModShSus.GetDataValue(), StringComparison.OrdinalIgnoreCase));
        }

        private static bool EstSortieSuspendueEncapsulage(DRMBalanceIterationBALAN iteration)
        {
            // Encapsulation exits are exactly the apposition lines.
            return EstApposition(iteration);
        }


        private static bool EstCodeChampagneSousProduit(string codeChampagne)
        {
            // The code must not be null, since StartsWith is called on it; the match ignores case.
            return codeChampagne.StartsWith(DRMDematChampagneCst.CodesProduitsDerives.ProduitDerivePrefixe,
                StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstCodeChampagneCapsule(string codeChampagne)
        {
            // Matches either the collective or the personalised capsule prefix.
            return codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCapsules.Collective, StringComparison.OrdinalIgnoreCase) ||
                   codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCapsules.Personnalise, StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstProduitDerive(DRMBalanceIterationBALAN ligne)
        {
            // Static comparison ignoring case, so a null TypeMvtProduit gives false.
            return string.Equals(ligne.TypeMvtProduit, MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstVinAlc(DRMBalanceIterationBALAN ligne)
        {
            // Unlike EstProduitDerive, this comparison is case-sensitive and is called on
            // TypeMvtProduit itself, which therefore must not be null.
            return ligne.TypeMvtProduit.Equals(MvtComptaMatType.Vinaic.GetDataValue(), StringComparison.Ordinal);
        }


        private static bool EstOperationSurRebeches(DRMBalanceIterationBALAN ligne)
        {
            // Derived product line whose product is the non-alcoholic rebêches.
            return string.Equals(ligne.TypeMvtProduit, MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(ligne.ProduitDerive, ProduitDerive.RebechesNonAlc.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstVrac(DRMBalanceIterationBALAN ligne)
        {
            // Bulk is identified solely by the BOX container type.
            return string.Equals(ligne.TypeContenant, TypeContenant.BOX.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstChampagneRose(DRMBalanceIterationBALAN ligne)
        {
            // Accepts both Champagne and wine for Champagne elaboration, provided the colour is
            // rosé.
            return EstChampagne(ligne) && string.Equals(ligne.Couleur, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase);
        }


        private static bool EstChampagneReserve(DRMBalanceIterationBALAN iteration)
        {
            // Reserve wine counts only if its appellation is one intended for Champagne
            // elaboration.
            return VinAlcRules.EstVinDestineElaborationChampagne(iteration.InaoAppellationCode) && iteration.EstReserve;
        }


        private static bool EstChampagne(DRMBalanceIterationBALAN ligne)
        {
            // Broader appellation test than EstChampagneLoge, which uses VinAlcRules.EstChampagne.
            return VinAlcRules.EstChampagneOuPourElaborationChampagne(ligne.InaoAppellationCode);
        }


        private static bool EstChampagneLoge(DRMBalanceIterationBALAN iteration)
        {
            // Finished Champagne appellation in a non-BOX container.
            return VinAlcRules.EstChampagne(iteration.InaoAppellationCode) && !EstVrac(iteration);
        }


        private static bool EstAutreAppellationChampenoiseCercle(DRMBalanceIterationBALAN iteration)
        {
            // Coteaux Champenois or Rosé des Riceys in bulk.
            return EstAutreAppellationChampenoise(iteration) && EstVrac(iteration);
        }


        private static bool EstAutreAppellationChampenoiseLoge(DRMBalanceIterationBALAN iteration)
        {
            // Same appellations in a non-bulk container; with EstAutreAppellationChampenoiseCercle
            // it splits these lines in two.
            return EstAutreAppellationChampenoise(iteration) && !EstVrac(iteration);
        }


        private static bool EstVinPourElaborationChampagneOuReserve(DRMBalanceIterationBALAN iteration)
        {
            // Requires bulk first, then either an elaboration appellation or reserve wine for
            // Champagne.
            return EstVrac(iteration) && (VinAlcRules.EstVinDestineElaborationChampagne(iteration.InaoAppellationCode) ||
                                            EstChampagneReserve(iteration));
        }


        private static bool EstAutreAppellationChampenoise(DRMBalanceIterationBALAN iteration)
        {
            // The other Champagne appellations handled here are Coteaux Champenois and Rosé des
            // Riceys.
            return EstCoteauxChampenois(iteration) || EstRosesRiceys(iteration);
        }



        private static bool EstCoteauxChampenois(DRMBalanceIterationBALAN ligne)
        {
            return VinAlcRules.EstCoteauxChampenois(ligne.InaoAppellationCode);
        }


        private static bool EstRosesRiceys(DRMBalanceIterationBALAN ligne)
        {
            return VinAlcRules.EstRosesDeRiceys(ligne.InaoAppellationCode);
        }
    }

}
