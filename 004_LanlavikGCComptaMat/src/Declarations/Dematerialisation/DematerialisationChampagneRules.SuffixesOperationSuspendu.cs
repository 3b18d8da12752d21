/*
 * Picks, for one balance-iteration movement, the pair of operation suffix and tag code
 * (OperationSuffixe, CodeBaliseEnum) used in the Champagne dematerialised declaration. There are
 * separate tables for cercle entries, loge entries and the two kinds of exit. Each method tests
 * classification predicates in a fixed order and returns the first match, so the order of the
 * checks decides the result when several predicates hold. The loge-entry and appellation-exit
 * methods first check the cases they share, then hand off to a sub-method chosen by whether the
 * iteration is Champagne loge or another Champenoise appellation. Every method ends with the
 * AucunSuffixe/AucuneBalise pair when nothing matches. The two repli branches also rewrite
 * iteration.Observations, so calling them changes the iteration they were given.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;

    using TypeCapsuleEnumParam = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum;

    public static partial class DematerialisationChampagneRules
    {

        /// <summary>
        /// Maps a cercle entry to its suffix and tag. Specific operations are tested first and
        /// EstAutreMouvement comes near the end, so a movement that is both a generic
        /// other-movement and, say, a degorgement gets the degorgement pair. Only the
        /// reserve-cercle check needs the product, which is why produitChampagne is passed in.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesCercleChampagne(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            // Chaptalisation is tested before every other case. It is then split by
            // iteration.EstReserve, so the reserve flag changes the tag only for this operation
            // and for relogement below.
            if (EstChaptalisation(iteration))
            {
                if (iteration.EstReserve)
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleChaptalisationReserve, CodeBaliseEnum.ChampagneEntreeCercleChaptalisationReserve);
                }
                else
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleChaptalisation, CodeBaliseEnum.ChampagneEntreeCercleChaptalisation);
                }
            }

            if (EstDegorgement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleDegorgement, CodeBaliseEnum.ChampagneEntreeCercleDegorgement);
            }

            // The change-of-account check comes before the harvest check, so an iteration matching
            // both reports EntreeCercleChangementDeCompte.
            if (EstMouvementDiversChgtCompte(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleChangementDeCompte, CodeBaliseEnum.ChampagneEntreeCercleChangementDeCompte);
            }

            // Two different predicates produce the same harvest pair. A harvest and a various
            // movement into the reserve cercle for this product cannot be told apart in the
            // output.
            if (EstRecolte(iteration) || EstMouvementDiversCercleReserve(iteration, produitChampagne))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleRecolte, CodeBaliseEnum.ChampagneEntreeCercleRecolte);
            }

            if (EstEntreeTravailAFacon(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleRetourTravailFacon, CodeBaliseEnum.ChampagneEntreeCercleRetourTravailFacon);
            }

            if (EstRemiseCercleVrac(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleRemiseVrac, CodeBaliseEnum.ChampagneEntreeCercleRemiseVrac);
            }

            // A relogement is split by EstChampagneReserve: for example, a reserve iteration gives
            // EntreeCercleRelogement with the EchampagneEntreeCercleRelogement tag, and a
            // non-reserve one gives the reglustrage pair instead.
            if (DematerialisationRules.EstRelogement(iteration))
            {
                if (EstChampagneReserve(iteration))
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleRelogement, CodeBaliseEnum.EchampagneEntreeCercleRelogement);
                }
                else
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleReglustrage, CodeBaliseEnum.ChampagneEntreeCercleReglustrage);
                }
            }

            if (EstEntreeAssemblageChampagneRoseVrac(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleAssemblageChampagneRoseVrac, CodeBaliseEnum.ChampagneEntreeCercleAssemblageChampRose);
            }

            if (EstAchat5Pourcent(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleAchat5Pourcent, CodeBaliseEnum.ChampagneEntreeAchat5Pourcent);
            }

            // Cooperative reintegration is judged from NatureMvt alone, unlike the other checks,
            // which take the whole iteration.
            if (EstReintegrationCooperative(iteration.NatureMvt))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCerclesReintegrationCooperative, CodeBaliseEnum.ChampagneEntreeReintegrationCooperative);
            }

            // In this table the generic other-movement case is reached only after all the specific
            // cercle operations have failed. It then yields the AutresCommentaires pair.
            if (EstAutreMouvement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresCommentaires, CodeBaliseEnum.ChampagneAutresCommentaires);
            }

            // Fallback when no predicate matched; callers receive AucunSuffixe with AucuneBalise
            // rather than null.
            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Maps a loge entry. Four checks apply whatever the product, then the rest is delegated by
        /// product family. Unlike the cercle-entry table, EstAutreMouvement comes first here, so a
        /// generic other-movement takes precedence over every loge-specific classification.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesLoge(DRMBalanceIterationBALAN iteration)
        {
            if (EstAutreMouvement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresCommentaires, CodeBaliseEnum.ChampagneAutresCommentaires);
            }

            if (EstOperationEntreeRetourMarchandise(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreesRetourDeMarchandise, CodeBaliseEnum.ChampagneEntreesRetourDeMarchandise);
            }

            // Relogement in loge always maps to the reglustrage pair; there is no reserve split
            // here, unlike the cercle tables.
            if (DematerialisationRules.EstRelogement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleReglustrage, CodeBaliseEnum.ChampagneEntreeCercleReglustrage);
            }

            if (EstReintegrationCooperative(iteration.NatureMvt))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCerclesReintegrationCooperative, CodeBaliseEnum.ChampagneEntreeReintegrationCooperative);
            }

            // Champagne loge is tested before the other Champenoise appellations, so an iteration
            // matching both takes the Champagne route. The sub-method returns its own fallback, so
            // an unmatched Champagne iteration never reaches the appellation check below.
            if (EstChampagneLoge(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesChampagneLoge(iteration);
            }

            if (EstAutreAppellationChampenoise(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesAutreAppellationChampenoiseLoge(iteration);
            }

            // Reached only when the iteration is neither Champagne loge nor another Champenoise
            // appellation and none of the shared checks matched.
            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Second-level table for Champagne loge entries, reached only from the loge-entry method
        /// after its shared checks have failed.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesChampagneLoge(DRMBalanceIterationBALAN iteration)
        {
            // Bottling maps to the tirage-work pair only when the wine is not commercialisable. A
            // commercialisable bottling skips this branch and falls through the later tests,
            // usually ending on the fallback.
            if (!EstCommercialisable(iteration) && EstMiseBt(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeLogeMiseATirageBouteillesTravail, CodeBaliseEnum.ChampagneEntreeLogeMiseATirageBouteillesTravail);
            }

            // Returns the same EntreeCercleRetourTravailFacon pair as the cercle-entry table, so a
            // return from contract work is tagged identically in cercle and loge.
            if (EstEntreeTravailAFacon(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeCercleRetourTravailFacon, CodeBaliseEnum.ChampagneEntreeCercleRetourTravailFacon);
            }

            if (EstTransvasageSite(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeTransvasage, CodeBaliseEnum.ChampagneEntreeTransvasage);
            }

            if (EstEntreeVersComptePlus15Mois(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeVersComptePlus15Mois, CodeBaliseEnum.ChampagneEntreeVersComptePlus15Mois);
            }

            if (EstEntreeReplacementSuspension(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeReplacementSuspension, CodeBaliseEnum.ChampagneEntreeReplacementSuspension);
            }

            // A repli has no dedicated tag. The localised ObsRepliChampLoge text is passed with
            // the current observations to CompleterObservations, the result is written back onto
            // the iteration, and the generic AutresCommentaires pair is returned. Calling this
            // twice for the same iteration runs that observation step twice.
            if (Lanlavik.GC.ComptaMat.Parametre.MvtComptaMatNatureRules.EstRepli(iteration))
            {
                iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.ObsRepliChampLoge"));
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresCommentaires, CodeBaliseEnum.ChampagneAutresCommentaires);
            }

            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Loge entries for Champenoise appellations other than Champagne. The appellation-specific
        /// contract-work check runs before the bottling check, so a movement matching both is
        /// reported as tirage work for another appellation rather than as a plain bottling.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesAutreAppellationChampenoiseLoge(DRMBalanceIterationBALAN iteration)
        {
            if (EstTravailAFaconAutreAppellationChampenoise(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeLogeMiseATirageBouteillesTravailAutreAppellation, CodeBaliseEnum.ChampagneEntreeLogeMiseATirageBouteillesTravailAutreAppellation);
            }

            if (EstMiseBt(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeLogeMiseEnBouteilles, CodeBaliseEnum.ChampagneEntreeLogeMiseEnBouteilles);
            }

            // Shares the EntreeReplacementSuspension pair with the Champagne loge table, so
            // replacement under suspension is tagged the same for either product family.
            if (EstEntreeReplacementSuspension(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeReplacementSuspension, CodeBaliseEnum.ChampagneEntreeReplacementSuspension);
            }

            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Maps a cercle exit. Exits use the AutresObservations suffix with the
        /// PurPurChampagneAutresObservations tag for other movements, whereas entries use
        /// AutresCommentaires; the two directions must not be mixed when adding cases.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduSortiesCercleChampagne(DRMBalanceIterationBALAN iteration)
        {
            if (EstAutreMouvement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresObservations, CodeBaliseEnum.PurPurChampagneAutresObservations);
            }

            // Losses are tested right after other movements, before declassement or tirage, so a
            // loss that also matches a later predicate is reported as a bottle loss.
            if (EstPerteCercle(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieCercleBouteillePerte, CodeBaliseEnum.ChampagneSortieCercleBouteillePerte);
            }

            if (EstSortieReplisDeclassementChangementAppellation(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortiesDeclassementChangementAppelation, CodeBaliseEnum.ChampagneSortiesDeclassementChangementAppelation);
            }

            if (EstSortieTirage(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieTirage, CodeBaliseEnum.ChampagneSortieTirage);
            }

            if (EstSortieAssemblagePourRose(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieAssemblagePourRose, CodeBaliseEnum.ChampagneSortieAssemblage);
            }

            // As with cercle entries, relogement splits on EstChampagneReserve: a reserve
            // iteration gives SortieRelogement, any other gives SortieReglustrage.
            if (DematerialisationRules.EstRelogement(iteration))
            {
                if (EstChampagneReserve(iteration))
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieRelogement, CodeBaliseEnum.ChampagneSortieRelogement);
                }
                else
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieReglustrage, CodeBaliseEnum.ChampagneSortieReglustrage);
                }
            }

            // Lees from racking split on the reserve test too. A reserve iteration gets
            // SortieLiesSoutiragePourReserve, and that tag name lacks the Champagne prefix used by
            // the others; any other iteration goes to assemblage.
            if (EstSortieLiesSoutirage(iteration))
            {
                if (EstChampagneReserve(iteration))
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLiesSoutiragePourReserve, CodeBaliseEnum.SortieLiesSoutiragePourReserve);
                }
                else
                {
                    return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLiesSoutiragePourAssemblage, CodeBaliseEnum.ChampagneSortieLiesSoutiragePourAssemblage);
                }
            }

            if (EstSortiePourLiqueur(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortiePourLiqueur, CodeBaliseEnum.ChampagneSortiePourLiqueur);
            }

            if (EstSortieTravailAFacon(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieTravailFacon, CodeBaliseEnum.ChampagneSortieTravailFacon);
            }

            if (EstSortieVersCercleDisponible(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieVersCerleDisponible, CodeBaliseEnum.ChampagneSortieVersCerleDisponible);
            }

            // Sale as still wine is the last specific exit checked, so any earlier matching
            // operation takes precedence over it.
            if (EstVenteVinsClairs(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.VenteEnVinsClairs, CodeBaliseEnum.ChampagneVenteEnVinsClairs);
            }

            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Maps exits for Champagne loge and other Champenoise appellations. Shared checks run
        /// first: other movement, breakage, loss, family use or tasting, relogement, contract work
        /// and non-bulk trade sales. Only then is the product-family sub-method chosen.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduSortiesAppellationsChampenoises(DRMBalanceIterationBALAN iteration)
        {
            if (EstAutreMouvement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresObservations, CodeBaliseEnum.PurPurChampagneAutresObservations);
            }

            // Loge breakage is tested before cercle loss. Both give the SortieCercleBouteillePerte
            // suffix but different tags, so only the tag shows which kind of loss it was.
            if (EstPerteCasseLoge(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieCercleBouteillePerte, CodeBaliseEnum.ChampagneSortieLogePerteCasse);
            }

            if (EstPerteCercle(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieCercleBouteillePerte, CodeBaliseEnum.ChampagneSortieCercleBouteillePerte);
            }

            if (EstConsoFamilialeDegustation(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeConsoFamilialeVisiteOuDegustation, CodeBaliseEnum.ChampagneSortieLogeConsoFamilialeVisiteOuDegustation);
            }

            if (DematerialisationRules.EstRelogement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeRelogement, CodeBaliseEnum.ChampagneSortieLogeRelogement);
            }

            if (EstSortieTravailAFacon(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieTravailFacon, CodeBaliseEnum.ChampagneSortieTravailFacon);
            }

            // Only non-bulk trade sales get the cased-bottle trade pair. A bulk trade sale falls
            // through to the product-family sub-methods.
            if (EstVenteNegoce(iteration) && !EstVrac(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.VenteColisEnBouteillesEnNegoce, CodeBaliseEnum.ChampagneVenteColisEnBouteillesNegoce);
            }

            // The same precedence as for loge entries applies: Champagne loge wins over other
            // appellation, and the chosen sub-method's fallback is final.
            if (EstChampagneLoge(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduSortiesChampagneLoge(iteration);
            }

            if (EstAutreAppellationChampenoise(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduSortiesAutreAppellationChampenoise(iteration);
            }

            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

        /// <summary>
        /// Second-level table for Champagne loge exits. Most bottle-release branches also require
        /// EstCommercialisable; transvasage, remise/degorgement, DAE/DAA, the 15-month account exit
        /// and repli do not.
        /// </summary>
        private static System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduSortiesChampagneLoge(DRMBalanceIterationBALAN iteration)
        {
            if (EstSortieSuspendueEncapsulage(iteration) && EstCommercialisable(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseAttirage, CodeBaliseEnum.ChampagneSortieLogeMiseAttirage);
            }

            // A cercle remittance and a degorgement give the same pair, so both are reported as
            // the loge degorgement exit.
            if (EstRemiseCercleSite(iteration) || EstDegorgement(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeDegordordement, CodeBaliseEnum.ChampagneSortieLogeDegordement);
            }

            if (EstTransvasageSite(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeTransvasage, CodeBaliseEnum.ChampagneSortieLogeTransvasage);
            }

            if (EstSortieCRDCollectives(iteration) && EstCommercialisable(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseCrdCollective, CodeBaliseEnum.ChampagneSortieLogeMiseCrdCollective);
            }

            if (EstSortieCRDPersoSuspendu(iteration) && EstCommercialisable(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseCrdPersoSuspendu, CodeBaliseEnum.ChampagneSortieLogeMiseCrdPersoSuspendu);
            }

            // A DAE/DAA exit is accepted whatever the commercialisable state, unlike the
            // neighbouring CRD and DSA branches.
            if (EstSortieDAEDAA(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseEnDAEDAA, CodeBaliseEnum.ChampagneSortieLogeMiseDaeDaa);
            }

            if (EstDSANonCRD(iteration) && EstCommercialisable(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseEnDsaNonCrd, CodeBaliseEnum.ChampagneSortieLogeMiseDsaNonCrd);
            }

            // A DSA exit with CRD is split on TypeCapsule: Cremants or Mousseux gives
            // SortieLogeMiseEnDsaCrd, and Autre is handled by the next branch.
            if (EstSortieDSACRD(iteration) && EstCommercialisable(iteration) && (iteration.TypeCapsule == TypeCapsuleEnumParam.Cremants || iteration.TypeCapsule == TypeCapsuleEnumParam.Mousseux))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseEnDsaCrd, CodeBaliseEnum.ChampagneSortieLogeMiseDsaCrd);
            }

            // The Autre capsule type gets the selon-envoi variant. A commercialisable DSA CRD exit
            // with any other capsule type matches neither branch and continues to the later
            // checks.
            if (EstSortieDSACRD(iteration) && EstCommercialisable(iteration) && iteration.TypeCapsule == TypeCapsuleEnumParam.Autre)
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeMiseEnDsaCrdSelonEnvoiAutre, CodeBaliseEnum.ChampagneSortieLogeMiseDsaCrdSelonEnvoiAutre);
            }

            // Direct sale to the consumer, with no CRD and no movement document, counts only when
            // commercialisable.
            if (EstVenteTaxableNonCRDSansTitreMvt(iteration) && EstCommercialisable(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieLogeVenteDirecteConsommateurEtSansCrdDsaOuMisenDaeDaa, CodeBaliseEnum.ChampagneSortieLogeVentedirecteConsommateursansDaeDAAouDsacrd);
            }

            if (EstSortieVersComptePlus15Mois(iteration))
            {
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieVersComptePlus15Mois, CodeBaliseEnum.ChampagneSortieLogeVersComtePlus15Mois);
            }

            // The same repli observation is appended as in loge entries, using the same resource
            // key, but the exit pair AutresObservations/PurPurChampagneAutresObservations is
            // returned instead of AutresCommentaires.
            if (Lanlavik.GC.ComptaMat.Parametre.MvtComptaMatNatureRules.EstRepli(iteration))
            {
                iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.ObsRepliChampLoge"));
                return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AutresObservations, CodeBaliseEnum.PurPurChampagneAutresObservations);
            }

            // Fallback for Champagne loge exits. Reaching it means no tag is produced, even if the
            // iteration would match a check in another table.
            return new System.Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AucunSuffixe, CodeBaliseEnum.AucuneBalise);
        }

    }
}
