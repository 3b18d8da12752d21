namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.Common;
    using static Lanlavik.Requires;


    /// <summary>
    /// Règle de la nature des mouvements d'échange avec l'extérieur.
    /// </summary>
    internal static class MvtComptaMatNatureRules
    {
        #region Méthodes publiques

        /// <summary>
        /// Retourne true pour une nature de mouvement 5P (déclaration préalable) de type récolte.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement 5P récolte ; sinon false</returns>
        internal static bool EstRecolteAchat5P(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Harvest and alcohol-strength purchases are both reported as 5P harvest movements, so
            // either nature returns true.
            return EstRecolte(iteration.NatureMvt) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.AchatPouvoirAlcool);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de déclassement.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de déclassement ; sinon false</returns>
        internal static bool EstDeclassement(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Declassement);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de report ou repli.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de report ou repli; sinon false</returns>
        internal static bool EstRepli(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Repli);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de déclassement ou de report ou repli.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de déclassement ou de report ou repli; sinon false</returns>
        internal static bool EstDeclassementRepli(DRMBalanceIterationBALAN iteration)
        {
            // Each half checks for null itself, so this composite needs no check of its own.
            return EstDeclassement(iteration) || EstRepli(iteration);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de dégustation OU de consommation familiale
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de dégustation ou de consommation familiale; sinon false</returns>
        internal static bool EstDegustationConsoFam(DRMBalanceIterationBALAN iteration)
        {
            return EstDegustation(iteration) || EstConsoFamiliale(iteration);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement qui a la valeur "Dégustation" et dans le cas d'un circuit de circulation
        /// "Général" elle sera comptabilisée sur la ligne 31.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement qui a la valeur "Dégustation" et dans le cas d'un circuit de circulation
        /// "Général" elle sera comptabilisée sur la ligne 31; sinon false</returns>
        internal static bool EstDegustation(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Tasting counts only when the taxable-exit flag is the "no" code; a taxable tasting
            // is not reported here.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Degustation) && iteration.SortieTaxable.VautCodeNon();
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de consommation familiale.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de consommation familiale; sinon false</returns>
        internal static bool EstConsoFamiliale(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.ConsoFamiliale);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'inventaire douane.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'inventaire douane; sinon false</returns>
        internal static bool EstInventaireDouane(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireDouane);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'inventaire ou de perte douane (inclut les types "*Perte" et "*PerteDouane").
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'inventaire ou de perte douane ; sinon false</returns>
        internal static bool EstInventairePerteDouane(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // This also includes plain customs inventory, so a caller testing this does not need
            // to test EstInventaireDouane as well.
            return EstInventaireDouane(iteration) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventairePerteDouane) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireDouanePerte);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de réintégration.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de réintégration ; sinon false</returns>
        internal static bool EstReintegration(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Reintegration after handling counts the same as plain reintegration.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Reintegration) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.ReintegrationManipulation);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type TOUS (entrée travail à façon).
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type TOUS ; sinon false</returns>
        internal static bool EstEntreeTravailAFacon(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Both contract work and account-change entries are accepted for both the bottling and
            // distillery profiles, four natures in all.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeChangementCompteEmbou) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeTravailAFaconDistil) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeChangementCompteDistil) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeTravailAFaconEmbou);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'entrée travail à façon dans le cas du profil embouteillage.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'entrée travail à façon dans le cas du profil embouteillage; sinon false</returns>
        internal static bool EstEntreeTravailAFaconEmbou(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeTravailAFaconEmbou);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'entrée travail à façon dans le cas du profil distillerie.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'entrée travail à façon dans le cas du profil distillerie; sinon false</returns>
        internal static bool EstEntreeTravailAFaconDistil(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EntreeTravailAFaconDistil);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de sortie travail à façon.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de sortie travail à façon; sinon false</returns>
        internal static bool EstSortieTravailAFacon(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // This mirrors the entry test: four exit natures, for contract work and account
            // change, bottling and distillery.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieChangementCompteEmbou) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieTravailAFaconDistil) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieChangementCompteDistil) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieTravailAFaconEmbou);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de sortie travail à façon dans le cas du profil embouteillage.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de sortie travail à façon dans le cas du profil embouteillage; sinon false</returns>
        internal static bool EstSortieTravailAFaconEmbou(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieTravailAFaconEmbou);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de sortie travail à façon dans le cas du profil distillerie.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de sortie travail à façon dans le cas du profil distillerie; sinon false</returns>
        internal static bool EstSortieTravailAFaconDistil(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.SortieTravailAFaconDistil);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de relogement de VCI.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de de relogement de VCI; sinon false</returns>
        internal static bool EstRelogement(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Rehousing is decided from the duty-paid circulation mode and the rehousing flag, not
            // from the nature; compare EstRelogementSaisiDansMouvementDivers, which tests the
            // nature.
            return object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Acquit) && iteration.Relogement.VautCodeOui();
        }

        /// <summary>
        /// Retourne true si le relogement est saisi dans un mouvement diver
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour un relogement saisi dans un mouvement diver; sinon false</returns>
        internal static bool EstRelogementSaisiDansMouvementDivers(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Relogement);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'achat.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement achat; sinon false</returns>
        internal static bool EstAchat(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // VCI purchases count as purchases.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Achat) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.AchatVCI);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de vraie vente.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de vraie vente; sinon false</returns>
        internal static bool EstVente(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Sales treated as sales count as real sales.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Vente) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.VenteAssimilee);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'entrée ou d'évaporation
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'entrée ou de création ; sinon false</returns>
        internal static bool EstEntreeMouvementVCI(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // EvaporationCreation is also accepted by EstSortieMouvementVCI, so one movement of
            // that nature can match both entry and exit.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EvaporationCreation) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireVCIAchat) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.AchatMousseuxEpargne);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de sortie ou de destruction
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de sortie ou de destruction; sinon false</returns>
        internal static bool EstSortieMouvementVCI(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Destruction also matches EstDestructionVCI.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.EvaporationCreation) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Destruction);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de perte lies.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de perte lies; sinon false</returns>
        internal static bool EstPerteLies(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Perte);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de changement de compte.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de changement de compte; sinon false</returns>
        internal static bool EstChangementCompte(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.ChgntCpte);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de destruction de VCI.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de destruction de VCI; sinon false</returns>
        internal static bool EstDestructionVCI(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Destruction);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de distillation.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de distillation; sinon false</returns>
        internal static bool EstDistillation(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Distil);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type perte (inclut les mutage perte et coupage perte).
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type perte ; sinon false</returns>
        internal static bool EstPerte(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Plain loss is part of this list, so the linked-loss nature matches both EstPerte and
            // EstPerteLies.
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Perte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.ApourtBoisDeChauffePerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireVCIPerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.MutagePerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireNonDouanePerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.CoupagePerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.InventaireDouanePerte) || iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.AnalysePerte);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type perte non lies (hors perte lies).
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de perte hors perte lies ; sinon false</returns>
        internal static bool EstPerteHorsPerteLies(DRMBalanceIterationBALAN iteration)
        {
            // Linked losses are removed, so this is true for the seven other loss natures only.
            return EstPerte(iteration) && !EstPerteLies(iteration);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement dont le code est CP_DIVERSMANIPULATION_LEVURE ou CP_DIVERSMANIPULATION_ACIDE.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de divers manipulation ; sinon false</returns>
        internal static bool EstMouvementDiversManipulation(string nature)
        {
            // These string overloads make no null check; what happens on null rests on
            // IsDataValueEqual.
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.DiversManipulation);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de récolte.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de récolte; sinon false</returns>
        internal static bool EstRecolte(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Recolte);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement 5P de fabrication.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement 5P fabrication; sinon false</returns>
        internal static bool EstFabrication(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Fabrication);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de mouvements divers bailleurs.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de mouvements divers bailleurs; sinon false</returns>
        internal static bool EstMouvementDiversBailleur(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.MouvementsDiverses);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type de mutage.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type mutage; sinon false</returns>
        internal static bool EstMutage(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Mutage);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type de réduction titre.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type réduction titre; sinon false</returns>
        internal static bool EstReduction(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.ReductionTitre);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type coupage/ Dé-Coupage.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type coupage/ Dé-Coupage; sinon false</returns>
        internal static bool EstCoupage(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Coupage);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type revendication.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type revendication; sinon false</returns>
        internal static bool EstRevendication(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Revendication);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement de type tirage de liqueur.
        /// </summary>
        /// <param name="nature">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement de type tirage de liqueur; sinon false</returns>
        internal static bool EstTirageLiqueur(string nature)
        {
            return nature.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Tirage);
        }

        /// <summary>
        /// Retourne true pour une nature de mouvement d'apposition.
        /// </summary>
        /// <param name="iteration">Nature de mouvement</param>
        /// <returns>true pour une nature de mouvement d'apposition; sinon false</returns>
        internal static bool EstApposition(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Manipulation);
        }
        #endregion
    }
}
