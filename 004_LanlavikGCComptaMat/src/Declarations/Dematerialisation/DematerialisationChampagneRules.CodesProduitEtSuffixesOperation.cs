/*
 * Derives the Champagne codes used in dematerialised declarations: product codes and operation
 * suffixes from balance iterations, and capsule codes from capsule iterations. Product and capsule
 * codes are built by appending a prefix, then a colour or wine-type part, then a container part.
 * If any step finds no match, the method returns an empty string instead of a partial code.
 * Operation suffixes and their tag value come from a decision tree that tests duty status, then
 * movement direction, then product category, then movement nature. In each chain the first
 * matching predicate wins, and the Inconnu pair is returned when nothing matches. The capsule
 * container lookup is a dictionary built on first use and cached in a static field.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Class de rules de dematérialisation 
    /// </summary>
    public static partial class DematerialisationChampagneRules
    {
        #region DonnerCodeProduitChampagne

        /// <summary>
        /// Donners the code produit cercle champagne.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <returns></returns>
        private static string DonnerCodeProduitCercleChampagne(DRMBalanceIterationBALAN iteration)
        {
            // The circle prefix is shared by all four outcomes. Only the suffix varies, chosen
            // first by the reserve flag and then by colour.
            var codeProduit = DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle;
            // Reserve is tested before colour, so a reserve iteration always gets the reserve
            // suffix, whatever its colour code.
            if (iteration.EstReserve)
            {
                return codeProduit + DRMDematChampagneCst.SuffixeCodeCercle.Reserve;
            }

            // Colour codes are compared ordinally, so they must match exactly, including case.
            // Capsule type codes further down are compared ignoring case.
            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCode.Blanc, StringComparison.Ordinal))
            {
                return codeProduit + DRMDematChampagneCst.SuffixeCodeCercle.Blanc;
            }

            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
            {
                return codeProduit + DRMDematChampagneCst.SuffixeCodeCercle.Rose;
            }

            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal))
            {
                return codeProduit + DRMDematChampagneCst.SuffixeCodeCercle.Rouge;
            }

            // Any other colour, including a null one, yields an empty string rather than the bare
            // prefix.
            return string.Empty;
        }

        /// <summary>
        /// Donners the code produit champagne logé.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <returns></returns>
        private static string DonnerCodeProduitChampagneLoge(DRMBalanceIterationBALAN iteration)
        {
            // The capacity of 11 is only an initial size hint; the builder grows if the appended
            // parts are longer.
            var codeProduitBuilder = new StringBuilder(11);
            // The under-15-months commercialisation type takes precedence over duty status.
            // DetentionDroit is only consulted when that type does not match.
            if (iteration.TypeCommercialisation == TypeCommercialisationEnum.CommercialisationVertMoins15Mois)
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.ChampagneLogeMoins15Mois);
            }
            else if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal))
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.ChampagneLogePlus15MoisSuspendu);
            }
            else if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.ChampagneLogePlus15MoisAcquitte);
            }
            else
            {
                // Neither suspended nor acquitted duty status gives no prefix, so the partly used
                // builder is dropped and an empty code returned.
                return string.Empty;
            }

            //---------------------
            // A - Couleur
            //---------------------
            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCode.Blanc, StringComparison.Ordinal))
            {
                // Only white and rosé have a lodged-Champagne colour part. A red colour, which the
                // circle code accepts, yields an empty code here.
                codeProduitBuilder.Append(DRMDematChampagneCst.CouleurChampagneLoge.Blanc);
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.CouleurChampagneLoge.Rose);
            }
            else
            {
                return string.Empty;
            }


            //---------------------
            //A - Contenant
            //---------------------
            if (EstAutreContenantLogePC(iteration.Centilisation))
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.ContenantChampagneLoge.AutreContenant);
            }
            else if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Bouteille)
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.ContenantChampagneLoge.Bouteille);
            }
            else if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Magnum)
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.ContenantChampagneLoge.Magnum);
            }
            else if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Demie)
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.ContenantChampagneLoge.Demie);
            }
            else if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Quart)
            {
                codeProduitBuilder.Append(DRMDematChampagneCst.ContenantChampagneLoge.Quart);
            }
            else
            {
                return string.Empty;
            }

            // The result is prefix, then colour part, then container part. For example, a
            // suspended white bottle joins the suspended over-15-months prefix, the white colour
            // part and the bottle container part.
            return codeProduitBuilder.ToString();
        }

        #endregion DonnerCodeProduitChampagne

        #region DonnerCodeCapsuleChampenoise

        /// <summary>
        /// Donners the code capsule champenoise.
        /// </summary>
        /// <returns>
        /// The code capsule.
        /// </returns>
        public static string DonnerCodeCapsuleChampenoise(DRMBalanceIterationCAPSUDemat iteration)
        {
            // Rejects a null capsule iteration before any of its fields is read.
            Requires.NotNull(iteration, "iteration");

            //---------------
            // A - Type
            //---------------
            var codeCapsuleBuilder = new StringBuilder(11);
            // The capsule type is compared, ignoring case, with the data values of the enum
            // members. Both collective types, sparkling and non-sparkling, map to the same
            // collective prefix.
            if (string.Equals(iteration.TypeCapsule, ParametreCst.TypeCapsuleEnum.CapsuleCollectiveMousseuse.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(iteration.TypeCapsule, ParametreCst.TypeCapsuleEnum.CapsulesCollectivesNonMousseuse.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                codeCapsuleBuilder.Append(DRMDematChampagneCst.PrefixeCapsules.Collective);
            }
            else if (string.Equals(iteration.TypeCapsule, ParametreCst.TypeCapsuleEnum.CapsulesPersonnaliseesMousseuse.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                codeCapsuleBuilder.Append(DRMDematChampagneCst.PrefixeCapsules.Personnalise);
            }
            else
            {
                // Any other capsule type, including a null one, has no prefix, so no capsule code
                // is produced.
                return string.Empty;
            }

            //---------------
            // B - Couleur
            //---------------
            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.Ordinal))
            {
                codeCapsuleBuilder.Append(DRMDematChampagneCst.TypeVinCapsule.Tranquille);
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.Ordinal))
            {
                codeCapsuleBuilder.Append(DRMDematChampagneCst.TypeVinCapsule.Mousseux);
            }
            else
            {
                return string.Empty;
            }

            //---------------
            // C - Centilisation
            //---------------
            string codeCapsuleCentillisation;
            // TryGetValue sets the out value to null when the key is absent. The check that
            // follows therefore catches both an unknown centilisation and a mapped code that is
            // empty.
            DicoCapsuleContenantCentillisationCode.TryGetValue(iteration.Centilisation, out codeCapsuleCentillisation);

            // A capsule code is only returned when all three parts were found; a missing container
            // part discards the other two.
            if (codeCapsuleCentillisation.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // The final code is type prefix, wine type and container code. For example, a
            // personalised sparkling magnum capsule gives the personalised prefix, then the
            // sparkling part, then the magnum capsule code.
            codeCapsuleBuilder.Append(codeCapsuleCentillisation);

            return codeCapsuleBuilder.ToString();
        }

        /// <summary>
        /// Gets the dico capsule contenant centillisation code.
        /// </summary>
        internal static Dictionary<decimal, string> DicoCapsuleContenantCentillisationCode
        {
            // The dictionary is built on first access and kept in the static field declared at the
            // end of the class. Later reads return that same instance.
            get
            {
                if (_dicoCapsuleContenantCentillisationCode == null)
                {
                    // Each centilisation constant maps to its capsule container code. The
                    // collection initializer calls Add, so two constants with the same decimal
                    // value would throw ArgumentException on first access.
                    _dicoCapsuleContenantCentillisationCode = new Dictionary<decimal, string>()
                    {
                        {DRMDematChampagneCst.ContenantCentilisation.Bouteille , DRMDematChampagneCst.ContenantCapsule.Bouteille},
                        {DRMDematChampagneCst.ContenantCentilisation.Quart , DRMDematChampagneCst.ContenantCapsule.Quart},
                        {DRMDematChampagneCst.ContenantCentilisation.Demie , DRMDematChampagneCst.ContenantCapsule.Demie},
                        {DRMDematChampagneCst.ContenantCentilisation.Magnum , DRMDematChampagneCst.ContenantCapsule.Magnum},
                        {DRMDematChampagneCst.ContenantCentilisation.Jeroboam, DRMDematChampagneCst.ContenantCapsule.Jeroboam},
                        {DRMDematChampagneCst.ContenantCentilisation.Rehoboam , DRMDematChampagneCst.ContenantCapsule.Rehoboam},
                        {DRMDematChampagneCst.ContenantCentilisation.Mathusalem ,DRMDematChampagneCst.ContenantCapsule.Mathusalem},
                        {DRMDematChampagneCst.ContenantCentilisation.Salmanazar , DRMDematChampagneCst.ContenantCapsule.Salmanazar},
                        {DRMDematChampagneCst.ContenantCentilisation.Balthazar ,DRMDematChampagneCst.ContenantCapsule.Balthazar},
                        {DRMDematChampagneCst.ContenantCentilisation.Nabuchodonozor , DRMDematChampagneCst.ContenantCapsule.Nabuchodonozor},
                        {DRMDematChampagneCst.ContenantCentilisation.Salomon ,DRMDematChampagneCst.ContenantCapsule.Salomon},
                        {DRMDematChampagneCst.ContenantCentilisation.Souverain , DRMDematChampagneCst.ContenantCapsule.Souverain},
                        {DRMDematChampagneCst.ContenantCentilisation.Primat , DRMDematChampagneCst.ContenantCapsule.Primat},
                        {DRMDematChampagneCst.ContenantCentilisation.MelchizedecMidas ,DRMDematChampagneCst.ContenantCapsule.MelchizedecMidas},
                        {DRMDematChampagneCst.ContenantCentilisation.Litre ,DRMDematChampagneCst.ContenantCapsule.Litre},
                        {DRMDematChampagneCst.ContenantCentilisation.C50,DRMDematChampagneCst.ContenantCapsule.C50},
                        {DRMDematChampagneCst.ContenantCentilisation.C25 ,DRMDematChampagneCst.ContenantCapsule.C25},
                        {DRMDematChampagneCst.ContenantCentilisation.C187, DRMDematChampagneCst.ContenantCapsule.C187},
                        {DRMDematChampagneCst.ContenantCentilisation.C10 ,DRMDematChampagneCst.ContenantCapsule.C10},
                    };
                }

                // Returns the cached instance, so all capsule lookups share one dictionary.
                return _dicoCapsuleContenantCentillisationCode;
            }
        }
        #endregion

        #region DonnerSuffixeOperationEtBalise

        /// <summary>
        /// Donners the suffixe operation et balise.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <param name="produitChampagne">The produit champagne.</param>
        /// <returns></returns>

        internal static BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> DonnerSuffixeOperationEtBalise(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            // Rejects a null iteration before the duty status is read. The produitChampagne
            // argument is not checked here and is passed on only in the suspended branch.
            Requires.NotNull(iteration, "iteration");

            // Only Value is set on the result. This method adds no messages, whichever branch is
            // taken.
            var result = new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>();
            // Only an exact, case-sensitive match on the acquitted code takes the acquitted path.
            // Every other value, including suspended, unknown or null, goes to the suspended
            // handling.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                result.Value = DonnerSuffixeOperationEtBaliseAcquitte(iteration);
            }
            else
            {
                result.Value = DonnerSuffixeOperationEtBaliseSuspendu(iteration, produitChampagne);
            }

            return result;
        }


        /// <summary>
        /// Donners the suffixe operation et balise suspendu.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <param name="produitChampagne">The produit champagne.</param>
        /// <returns></returns>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspendu(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            // The direction is compared, ignoring case, with the data value of the entry-to-holder
            // direction. Any other direction, including null, is handled as an exit.
            if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.EntreeDetenteur.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntree(iteration, produitChampagne);
            }

            //cas sens = 2
            return DonnerSuffixeOperationEtBaliseSuspenduSortie(iteration);
        }

        /// <summary>
        /// Donners the suffixe operation et balise suspendu sortie.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <returns></returns>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduSortie(DRMBalanceIterationBALAN iteration)
        {
            // Sub-products are checked first. Only when the operation is on rebeches and is also a
            // mutage does it map to the rebeches-mutage exit; any other sub-product exit is
            // reported as rebeches vinification with the lees tag.
            if (EstSousProduit(iteration))
            {
                return EstOperationSurRebeches(iteration) && EstMutage(iteration)
                    ? new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieRebechesMutage, CodeBaliseEnum.v_sr_iu_soustypeproduit_rebeches)
                    : new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.SortieRebechesVinification, CodeBaliseEnum.v_sr_iu_soustypeproduit_lies);
            }

            // Wine for Champagne making, or reserve wine, is tested before lodged products. An
            // iteration matching both predicates takes the circle exit path.
            if (EstVinPourElaborationChampagneOuReserve(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduSortiesCercleChampagne(iteration);
            }

            // Lodged Champagne and other Champagne-area appellations share one exit mapping, in
            // this order after the circle case.
            if (EstChampagneLoge(iteration) || EstAutreAppellationChampenoise(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduSortiesAppellationsChampenoises(iteration);
            }

            // Derived liqueur products have a single exit suffix, with no further test of the
            // movement nature.
            if (EstProduitDeriveLiqueur(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Liqueur, CodeBaliseEnum.v_sr_iu_evenementliqueur_liqueur);
            }

            // Exits matching none of the categories above give the Inconnu suffix and tag rather
            // than failing.
            return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu,CodeBaliseEnum.Inconnu);
        }

        /// <summary>
        /// Donners the suffixe operation et balise suspendu entree.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        /// <param name="produitChampagne">The produit champagne.</param>
        /// <returns></returns>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntree(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            // On entry every sub-product maps to muted rebeches, unlike exits, where the mutage
            // test chooses between two suffixes.
            if (EstSousProduit(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.EntreeRebechesMutees, CodeBaliseEnum.v_er_iu_soustypeproduit_rebeches);
            }

            // This is the only entry branch that needs produitChampagne, which is passed through
            // to the circle handling.
            if (EstVinPourElaborationChampagneOuReserve(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesCercleChampagne(iteration, produitChampagne);
            }

            // Circle entries of other appellations are tested before lodged entries. This keeps
            // the two appellation cases on separate paths, unlike the exit side, which merges
            // them.
            if (EstAutreAppellationChampenoiseCercle(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesCercleAutreAppellationChampenoise(iteration);
            }

            // Lodged Champagne and lodged other appellations share one entry mapping.
            if (EstChampagneLoge(iteration) || EstAutreAppellationChampenoiseLoge(iteration))
            {
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesLoge(iteration);
            }

            if (EstProduitDeriveLiqueur(iteration))
            {
                // Liqueur entries have their own method because only a liqueur-making movement has
                // a known suffix.
                return DonnerSuffixeOperationEtBaliseSuspenduEntreesProduitderiveLiqueur(iteration);
            }

            return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu, CodeBaliseEnum.Inconnu);
        }

        /// <summary>
        /// Donners the suffixe operation et balise suspendu entrees produitderive liqueur.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesProduitderiveLiqueur(DRMBalanceIterationBALAN iteration)
        {
            // Only a movement recognised as liqueur making gets the liqueur-making suffix and
            // entry tag.
            if (EstFabricationLiqueur(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.FabricationLiqueur, CodeBaliseEnum.v_er_iu_evenementliqueur_liqueur);
            }

            // Any other derived-liqueur entry is reported as unknown.
            return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu, CodeBaliseEnum.Inconnu);
        }   

        /// <summary>
        /// Donners the suffixe operation et balise suspendu entrees AAC cercle.
        /// </summary>
        /// <param name="iteration">The iteration.</param>
        private static Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum> DonnerSuffixeOperationEtBaliseSuspenduEntreesCercleAutreAppellationChampenoise(DRMBalanceIterationBALAN iteration)
        {
            // The movement-nature predicates are tried in this fixed order, and the first true one
            // decides. For example, an iteration that is both an other movement and a harvest gets
            // the private-purchase suffix, not the harvest one.
            if(EstAutreMouvement(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.AchatParticulierCercle, CodeBaliseEnum.v_er_iu_natureproduit_autrevinapp);
            }

            if(EstChangementAppellation(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.ChangementAppellationCercle, CodeBaliseEnum.v_er_iu_natureproduit_autrevingcp);
            }

            if(EstRecolte(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.RecolteCercle, CodeBaliseEnum.v_er_iu_natureproduit_autrevinvgp);
            }

            // The relodging test comes from the shared DematerialisationRules class rather than
            // this partial class. It maps to the relodging-purchase suffix with the relodging tag.
            if (DematerialisationRules.EstRelogement(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.RelogementAchatCercle, CodeBaliseEnum.v_er_iu_natureproduit_autrevinrelog);
            }

            if(EstRemiseCercleVrac(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.ReceptionCercle, CodeBaliseEnum.v_er_iu_natureproduit_autrevin);
            }

            // A 5 percent purchase is only reached if none of the earlier natures matched.
            if(EstAchat5Pourcent(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Achat5Pourcent, CodeBaliseEnum.v_er_iu_natureproduit_cpvar);
            }

            if (EstTravailAFaconAutreAppellationChampenoise(iteration))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.TravailFaionAACercle, CodeBaliseEnum.v_er_iu_natureproduit_aaciwt);
            }

            // This predicate receives only the movement nature, not the whole iteration.
            if (EstReintegrationCooperative(iteration.NatureMvt))
            {
                return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.ReintegrationCoop, CodeBaliseEnum.v_er_iu_natureproduit_coop);
            }

            // A circle entry of another appellation whose nature matches none of the predicates
            // ends with the Inconnu pair.
            return new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu, CodeBaliseEnum.Inconnu);
        }


        #endregion

        /// <summary>
        /// Holds the cached capsule container dictionary. It stays null until the
        /// DicoCapsuleContenantCentillisationCode property is first read.
        /// </summary>
        private static Dictionary<decimal, string> _dicoCapsuleContenantCentillisationCode;

    }
}
