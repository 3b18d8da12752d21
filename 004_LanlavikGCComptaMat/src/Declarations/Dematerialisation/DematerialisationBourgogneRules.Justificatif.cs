/*
 * Fills in the supporting-document part of a Bourgogne DRM unit operation that is built from a
 * BALAN line. RenseignerJustificatif first asks EstConcerneParJustificatif whether the operation
 * type, checked against the declarant status, needs a supporting document. If it does, the line's
 * circulation mode is mapped to a TypeJustificatif, and DonnerRefeRenceJustificatif is then asked
 * for the reference. Problems found on the way are added to the shared
 * RapportErreurDematerialisation. estControleParametres is passed down so that error reporting and
 * the reference lookup can tell the two callers apart.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System;

    /// <summary>
    /// Classe de gestion de la dématérialisation spécifique à la Bourgogne
    /// </summary>
    public static partial class DematerialisationBourgogneRules
    {
        #region Méthodes privées statiques

        /// <summary>
        /// Renseigner le justificatif
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="ligne">Ligne BALAN</param>
        /// <param name="estControleParametres">Indique si appelé lors d une opération de contrôle du paramétrage (false si appelé depuis import DRM)</param>
        /// <param name="statutDeclarant">Statut du déclarant</param>
        /// <param name="rapportErreur">rapport erreur</param>
        /// <param name="fournisseurDonnees">Fournisseur de données métier pour la dématérialisation</param>
        private static void RenseignerJustificatif(Declarations.Dematerialisation.Bourgogne.DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne, bool estControleParametres, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Operations that are not concerned are left alone: they get no type and no reference,
            // and nothing is added to the error report.
            if (EstConcerneParJustificatif(operation.TypeOperation, statutDeclarant))
            {
                // Every listed mode except Autre sets TypeJustificatif together with its Specified
                // flag. The switch has no default branch, so an unlisted mode falls through
                // without any assignment.
                switch (ligne.ModeCircu)
                {
                    // APETOII maps to DCSD.
                    case Parametre.ParametreCst.ModeCirculation.APETOII:
                        operation.TypeJustificatif = Declarations.Dematerialisation.Bourgogne.TypeJustificatif.DCSD;
                        operation.TypeJustificatifSpecified = true;
                        break;
                    // Acquit maps to DSA, the same type that the error branch of SIMPLE falls back
                    // to.
                    case Parametre.ParametreCst.ModeCirculation.Acquit:
                        operation.TypeJustificatif = Declarations.Dematerialisation.Bourgogne.TypeJustificatif.DSA;
                        operation.TypeJustificatifSpecified = true;
                        break;
                    // DAA and DAC share one case, and both give EAD.
                    case Parametre.ParametreCst.ModeCirculation.DAA:
                    case Parametre.ParametreCst.ModeCirculation.DAC:
                        operation.TypeJustificatif = Declarations.Dematerialisation.Bourgogne.TypeJustificatif.EAD;
                        operation.TypeJustificatifSpecified = true;
                        break;
                    // The result for SIMPLE depends on the operation. The fiscal-deposit group is
                    // reported as an error but still receives a type, and every other concerned
                    // operation becomes Autre.
                    case Parametre.ParametreCst.ModeCirculation.SIMPLE:
                        if (EstOperationIdentique(statutDeclarant, operation.TypeOperation, Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalMadeliNonRuche, Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalMadeliRuche, Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalAcquitsManquantsRuche))
                        {
                            // The error is recorded before the type is set, and the BALAN line is
                            // passed along for context. The last argument is the negation of
                            // estControleParametres, so it is true during a DRM import and false
                            // during a settings check.
                            DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("TypeTitreMvtVide"), !estControleParametres);
                            // DSA is assigned even after the error, so the operation keeps a type
                            // and processing goes on. For example, if EstOperationIdentique
                            // accepts a SIMPLE line with DepotFiscalMadeliRuche for the given
                            // status, the line ends with one report entry and TypeJustificatif set
                            // to DSA.
                            operation.TypeJustificatif = Declarations.Dematerialisation.Bourgogne.TypeJustificatif.DSA;
                        }
                        else
                        {
                            // Any other concerned operation on a SIMPLE line, such as
                            // MouvementInterne, gets Autre and adds no report entry.
                            operation.TypeJustificatif = Declarations.Dematerialisation.Bourgogne.TypeJustificatif.Autre;
                        }
                        // The flag is set after the if/else so that both SIMPLE outcomes are
                        // marked as specified.
                        operation.TypeJustificatifSpecified = true;
                        break; 
                    // Autre assigns nothing, so TypeJustificatif and its Specified flag keep
                    // whatever values they had on entry.
                    case Parametre.ParametreCst.ModeCirculation.Autre:
                        break;
                }

                // ModeCirculation.Autre and any unlisted mode leave TypeJustificatif unset and
                // TypeJustificatifSpecified false, yet the reference is still computed from
                // whatever TypeJustificatif already holds, so DonnerRefeRenceJustificatif must
                // cope with an unspecified type.
                operation.ReferenceJustificatif = DonnerRefeRenceJustificatif(operation.TypeJustificatif, operation.TypeOperation, ligne, estControleParametres, statutDeclarant, rapportErreur, fournisseurDonnees);
                // The reference flag is raised only for a non-empty result. A null or empty string
                // still lands in ReferenceJustificatif, but ReferenceJustificatifSpecified is left
                // unchanged.
                if (!string.IsNullOrEmpty(operation.ReferenceJustificatif))
                {
                    operation.ReferenceJustificatifSpecified = true;
                }
            }
        }

        /// <summary>
        /// Indique si l'operation du fichier DRM est conernée par le justificatif
        /// </summary>
        /// <param name="typeOperation">type d'operation</param>
        /// <param name="statutDeclarant">Statut du déclarant</param>
        private static bool EstConcerneParJustificatif(Declarations.Dematerialisation.Bourgogne.TypeOperation typeOperation, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Because || short-circuits, the method returns true at the first group that
            // EstOperationIdentique accepts, and later groups are not evaluated. Each call lists
            // an operation with its Ruche and BouillsOrdinAnnexe variants in the same slot order,
            // with null in any slot that has no variant in that group. RemanentEnMoins and
            // MiseDebutRetirement are compared directly without the status, so they are accepted
            // whatever the declarant status is. The last four groups leave the first slot null and
            // list only variants.
            return EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeDestilleNonRetourMadeli,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeDestilleNonRetourMadeliRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeDestilleNonRetourMadeliBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.MouvementInterne,
                    null,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ExpeditionDirecte,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ExpeditionDirecteRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ExpeditionDirecteBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeProduitManipule,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeProduitManipuleRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeProduitManipuleBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieProduitManipule,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieProduitManipuleRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieProduitManipuleBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ModificationSoldePrisAnterieurement,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ModificationSoldePrisAnterieurementRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ModificationSoldePrisAnterieurementBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutEvaporation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutEvaporationRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutPlatrage,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutPlatrageRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutVinAuPrealable,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutVinAuPrealableRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutVinAuPrealableBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalMadeliNonRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalMadeliRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DepotFiscalAcquitsManquantsRuche)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.RattachementLiesAuChaiDestinataire,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.RattachementLiesAuChaiDestinataireRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreesVinsConditionnes,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreesVinsConditionnesRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreesVinsProprietesIntracom,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreesVinsProprietesIntracomRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreesVinsProprietesIntracomBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ManquantSaisieFacultative,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.ManquantSaisieFacultativeRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutMutage,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutMutageRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutMutageBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.Delimitation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.EntreeProduitManipuleBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutChaptalisation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutChaptalisationRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutChaptalisationBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DistillationSansGenerationDeRetiresDistilles,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DistillationSansGenerationDeRetiresDistillesRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutElaboration,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutElaborationRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.AjoutElaborationBouillsOrdinAnnexe)
                || typeOperation == Declarations.Dematerialisation.Bourgogne.TypeOperation.RemanentEnMoins
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieVracAutreChai,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieVracAutreChaiRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.SortieVracAutreChaiBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DemandeEnlevementEau,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DemandeEnlevementEauRuche,
                    null)
                || typeOperation == Declarations.Dematerialisation.Bourgogne.TypeOperation.MiseDebutRetirement
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    null,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationBatimentRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationBatimentBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    null,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationMiseEnCircuitCoupageRuche,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationMiseEnCircuitCoupageBouillsOrdinAnnexe)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    null,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DelimitationMiseEnCircuitObsoleteRuche,
                    null)
                || EstOperationIdentique(statutDeclarant, typeOperation,
                    null,
                    null,
                    Declarations.Dematerialisation.Bourgogne.TypeOperation.DemandeEnlevementEauBouillsOrdinAnnexe);
        }

        #endregion Méthodes privées statiques
    }
}
