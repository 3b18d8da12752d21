/*
 * Fills one unit operation of the Bourgogne dematerialised wine declaration from a balance line
 * (DRMBalanceIterationBALAN). It sets CRD capsule data, circulation rules, observations and the
 * reference of the supporting document. Each optional value is paired with a ...Specified flag
 * that must be set to true for XmlSerializer to write the element. Rule violations are added to
 * the RapportErreurDematerialisation instead of being thrown, and `!estControleParametres` is
 * forwarded with each one. RenseignerCapsuleCRD calls RenseignerOperationTypeCapsuleCrd, and
 * DonnerRefeRenceJustificatif gets titles through DonnerRefTitre, which uses
 * EstCirculationAvecTitreMvt and the data provider.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
    using Lanlavik.GC.Common;
    using System;
    using System.Globalization;
    using System.Xml.Serialization;
    using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;

    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Picks one of three candidate tag codes from the declarant status and returns
        /// CodeBaliseEnum.NONE when the chosen candidate is null. For example, a Negociant with a
        /// null negociant code gets NONE even when a recoltant code is given.
        /// </summary>
        private static CodeBaliseEnum DonnerBaliseUnitaireRNV(StatutDeclarantEnum statutDeclarant, CodeBaliseEnum? codeBaliseRecoltant, CodeBaliseEnum? codeBaliseNegociantVinificateur = null, CodeBaliseEnum? codeBaliseNegociant = null)
        {
            if (statutDeclarant == StatutDeclarantEnum.Negociant)
            {
                // Only the negociant code is consulted for this status, and the cast unwraps the
                // nullable once it is known to be non-null.
                return codeBaliseNegociant == null ? CodeBaliseEnum.NONE : (CodeBaliseEnum)codeBaliseNegociant;
            }

            if (statutDeclarant == StatutDeclarantEnum.NegociantVinificateur)
            {
                return codeBaliseNegociantVinificateur == null ? CodeBaliseEnum.NONE : (CodeBaliseEnum)codeBaliseNegociantVinificateur;
            }

            // Any status other than the two negociant ones, not only the recoltant status, falls
            // through to the recoltant code.
            return codeBaliseRecoltant == null ? CodeBaliseEnum.NONE : (CodeBaliseEnum)codeBaliseRecoltant;
        }

        /// <summary>
        /// Maps the line's capsule type onto the XML capsule type, then reports an error when a
        /// Negociant ends up with a Belge or Française capsule.
        /// </summary>
        private static void RenseignerOperationTypeCapsuleCrd(DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant, bool estControleParametres, RapportErreurDematerialisation rapportErreur)
        {
            // Guards against a null line before `TypeCapsule` is dereferenced.
            Requires.NotNull(ligne, "ligne");

            // `.Value` requires `TypeCapsule` to be non-null, which RenseignerCapsuleCRD checks
            // before calling. A capsule type other than these three leaves
            // `operation.TypeCapsuleCrd` at its previous value, and the negociant check below then
            // tests that value.
            if (ligne.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Belge)
            {
                operation.TypeCapsuleCrd = Dematerialisation.Bourgogne.TypeCapsuleCrd.Belge;
            }
            else if (ligne.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Francaise)
            {
                operation.TypeCapsuleCrd = Dematerialisation.Bourgogne.TypeCapsuleCrd.Française;
            }
            else if (ligne.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Douane)
            {
                operation.TypeCapsuleCrd = Dematerialisation.Bourgogne.TypeCapsuleCrd.Douane;
            }

            // Contrôle spécifique au négociant  : On ne peut pas vérifier l'identitée des capsules à l'origine avec la méthode de collecte actuelle.
            if (statutDeclarant == StatutDeclarantEnum.Negociant)
            {
                // dans le cas où le lot sortant correspond à une capsule CRD individuelle le type de capsule ne peut pas être Belge ou Française (Seul le type Douane est acceptée).
                if (operation.TypeCapsuleCrd == Dematerialisation.Bourgogne.TypeCapsuleCrd.Belge || operation.TypeCapsuleCrd == Dematerialisation.Bourgogne.TypeCapsuleCrd.Française)
                {
                    // The error is only recorded, so the operation keeps the Belge or Française
                    // type and processing continues.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(
                        ligne,
                        rapportErreur,
                        ObtenirRessourceErreur("CapsuleCollectiveNegociantInterdite"),
                        !estControleParametres);
                }
            }
        }

        /// <summary>
        /// Decides whether the operation involves CRD capsules, whether it uses its own CRDs, and,
        /// for FFS/CFS direct-export operations, how many capsules were supplied and their
        /// centilisation.
        /// </summary>
        private static void RenseignerCapsuleCRD(DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant, bool estControleParametres, RapportErreurDematerialisation rapportErreur)
        {
            // Duty-paid (Acquitte) lines leave the method before any field is set, so
            // CapsuleCrdSpecified stays unchanged and the capsule elements are not written.
            if (string.Equals(ligne.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // FFS and CFS direct-export operations start with AvecSesPropresCrd = 0 and the flag
            // set. Further down this becomes 1 when the line carries a capsule type.
            if (EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBOUTEILLESFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBag_in_boxFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockFINEENVRACFFSAvecExportDirectParle)
                || EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBouteillesCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBag_in_boxCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneVracCFSAvecExportDirectParle))
            {
                operation.AvecSesPropresCrd = 0;
                operation.AvecSesPropresCrdSpecified = true;
            }

            // These two flags are reused only in the condition below. The later block recomputes
            // the same two tests inline.
            bool estOracleManuelFFS = EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBOUTEILLESFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBag_in_boxFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockFINEENVRACFFSAvecExportDirectParle);
            bool estOracleManuelCFS = EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBouteillesCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBag_in_boxCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneVracCFSAvecExportDirectParle);
            // `&&` binds tighter than `||`, so the test reads as "(bottle or bag-in-box and under
            // CRD) or FFS or CFS or ERAC". An FFS vrac operation therefore enters this block even
            // when it is not under CRD.
            if ((operation.Conditionnement == Dematerialisation.Bourgogne.Conditionnement.BOUTEILLE || operation.Conditionnement == Dematerialisation.Bourgogne.Conditionnement.Bag_in_box)
            && string.Equals(ligne.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) || (estOracleManuelFFS || estOracleManuelCFS || EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, Dematerialisation.Bourgogne.TypeOperation.AgreementRecoltantERAC)))
            {
                // An ERAC operation with third-party CRDs only sets AvecSesPropresCrd = 0.
                // CapsuleCrd is not assigned in this branch and keeps whatever value it already
                // had.
                if (EstOperationIdentique(
                    statutDeclarant, operation.TypeOperation, null, Dematerialisation.Bourgogne.TypeOperation.AgreementRecoltantERAC)
                    && (ligne.EstCRDTiers))
                {
                    operation.AvecSesPropresCrd = 0; 
                    operation.AvecSesPropresCrdSpecified = true;
                }
                else if (string.Equals(ligne.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    // Example: a bottle line whose EtatFiscal matches SousCRD in any letter case
                    // gets CapsuleCrd = 1.
                    operation.CapsuleCrd = 1;
                }
                else
                {
                    // Cas du vin en vrac (CapsuleCrd = 0) 
                    operation.CapsuleCrd = 0;
                }

                // Without a capsule type on the line, neither TypeCapsuleCrd nor the capsule
                // supply fields are filled.
                if (ligne.TypeCapsule != null)
                {
                    RenseignerOperationTypeCapsuleCrd(operation, ligne, statutDeclarant, estControleParametres, rapportErreur);

                    // l'élement XML AvecSesPropresCrd Indique si les capsules proviennent des stocks ou sont fournis par le destinataire.
                    // Cas de Travail à façon 

                    operation.TypeCapsuleCrdSpecified = true;

                    // Same FFS/CFS test as above. Here it applies only when a capsule type exists.
                    if (EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBOUTEILLESFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockBag_in_boxFFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockFINEENVRACFFSAvecExportDirectParle)
                           || EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBouteillesCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneBag_in_boxCFSAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.AgreementExpediteurEnvoiConditionneVracCFSAvecExportDirectParle))
                    {
                        // Replaces the 0 set earlier for the same operations.
                        // AvecSesPropresCrdSpecified is already true from that earlier step.
                        operation.AvecSesPropresCrd = 1;

                        // Quand on est dans le cas d'un fournisseurs de capsules
                        operation.NbCapsulesFournies = Convert.ToInt32(ligne.TravailAFaconNbCapsules);
                        // The supplied capsule count comes from the line's
                        // TravailAFaconNbCapsules, converted to int.
                        operation.NbCapsulesFourniesSpecified = true;

                        // The centilisation is copied unchanged from the line's capsule
                        // centilisation.
                        operation.Centilisation = ligne.TravailAFaconCentilisationCapsule;
                        operation.CentilisationSpecified = true;
                    }
                }
            }
            else
            {
                // Tous les autres cas, CapsuleCrd => non
                operation.CapsuleCrd = 0;
            }

            // Reached by every non-Acquitte path, so CapsuleCrd is always written for those lines,
            // including the ERAC branch that did not assign it.
            operation.CapsuleCrdSpecified = true;
        }

        /// <summary>
        /// Sets the circulation rule only when a supporting-document type has been specified and it
        /// is None or Ricard. In every other case ReglesCirculation is left untouched and
        /// unflagged.
        /// </summary>
        private static void RenseignerRegleCirculation(DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne)
        {
            if (operation.TypeJustificatifSpecified)
            {
                if (operation.TypeJustificatif == TypeJustificatif.None || operation.TypeJustificatif == TypeJustificatif.Ricard)
                {
                    // A case-insensitive match with CommonCst.CODE_OUI gives rule A. Any other
                    // value, including null, gives rule B.
                    if (string.Equals(ligne.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                    {
                        operation.ReglesCirculation = ReglesCirculation.A;
                    }
                    else
                    {
                        operation.ReglesCirculation = ReglesCirculation.B;
                    }

                    operation.ReglesCirculationSpecified = true;
                }
            }
        }

        /// <summary>
        /// Appends an observation for operation types that require one. A null line is skipped
        /// entirely.
        /// </summary>
        private static void RenseignerObservation(DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne, bool estControleParametres, StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur)
        {
            // pas de ligne de mouvement dans le cas des crds
            if (ligne != null)
            {
                // When EstOperationAvecObservation is false, nothing is appended and no error is
                // raised, even if the line has observations.
                if (EstOperationAvecObservation(operation.TypeOperation, statutDeclarant))
                {
                    if (!string.IsNullOrEmpty(ligne.Observations))
                    {
                        // The line's own observations are merged into any observation already on
                        // the operation rather than replacing it.
                        operation.Observation = DematerialisationRules.CompleterObservations(operation.Observation, ligne.Observations);
                    }
                    else if (EstOperationIdentique(statutDeclarant, operation.TypeOperation, Dematerialisation.Bourgogne.TypeOperation.MouvementInterneZone1, Dematerialisation.Bourgogne.TypeOperation.ConditionnementPrefiltreEnEntrepot, Dematerialisation.Bourgogne.TypeOperation.MouvementInterneAvecInterruptionDeSC))
                    {
                        // For these three internal-movement types, a missing observation is
                        // replaced by a formatted text carrying the line's ReferencePiece. The
                        // text is formatted with the current culture.
                        operation.Observation = DematerialisationRules.CompleterObservations(
                            operation.Observation,
                            string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                ObtenirRessourceErreur("ObservationRetourAcquitteFmt"),
                                ligne.ReferencePiece));
                    }
                    else
                    {
                        // Any other operation type that requires an observation but has none is
                        // reported as an error.
                        DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(
                            ligne,
                            rapportErreur,
                            ObtenirRessourceErreur("ObservationObligatoire"),
                            !estControleParametres);
                    }
                }
            }
        }

        /// <summary>
        /// True only for the three circulation modes that travel with a movement title.
        /// </summary>
        private static bool EstCirculationAvecTitreMvt(ModeCirculation modeCircu)
        {
            return modeCircu == ModeCirculation.AccompagneTitreMvt
                   || modeCircu == ModeCirculation.ReprendSortieEuropeAvecTitreMvt
                   || modeCircu == ModeCirculation.ListeOrangeAvecTitreMvt;
        }

        /// <summary>
        /// Returns the movement-title reference for a line. For most cases this is the line's
        /// RefTitre, and only certain natures under title-bearing modes ask the data provider
        /// instead.
        /// </summary>
        private static BusinessResult<string> DonnerRefTitre(DRMBalanceIterationBALAN ligne, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                // Nature codes are compared case-insensitively with the data values of the enum
                // members.
                if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.MiseSC), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.SortiePourAutoconsommation), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.AcquittementMinor), StringComparison.OrdinalIgnoreCase))
                {
                    // These natures use the title stored on the line, which is the same result as
                    // the fallback below. They are listed so they never reach the provider branch.
                    return new BusinessResult<string> { Value = ligne.RefTitre };
                }
                else if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LibralisationParDistillation), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LibralisationParVinaigre), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LibralisationParBrulage), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LibralisationParEthanolFDS), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LibralisationParEthanolEDS), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ElaborationConformeAHygiene), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ElaborationNonConformeAHygiene), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.IrrigationDefriche), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.IrrigationRetiree), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeAutresMatieresLieesParalcolVomiEnCoursDeTransfo), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeAutresMatieresLieesParalcolVersEnCoursDeTransfo), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeasDESAPporte), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeasDESAPorteBIOUKAMERIQUE), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.MiseSCParallcolVin), StringComparison.OrdinalIgnoreCase))
                {
                    // For these natures the title comes from the data provider, looked up by
                    // circulation mode and piece reference. Its BusinessResult is returned as is.
                    return fournisseurDonnees.DonnerTitreMvtSaisieMetier(ligne.ModeCircu, ligne.ReferencePiece);
                }
            }

            // Lines whose mode carries no title, or whose nature is in neither list, fall back to
            // RefTitre.
            return new BusinessResult<string> { Value = ligne.RefTitre };
        }

        /// <summary>
        /// Returns the supporting-document reference to write, or string.Empty. When a required
        /// title is missing, it also records an error.
        /// </summary>
        private static string DonnerRefeRenceJustificatif(TypeJustificatif typeJustificatif, TypeOperation typeOperation, DRMBalanceIterationBALAN ligne, bool estControleParametres, StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // For these two direct-export vrac operations a title is required whatever the
            // supporting-document type is, so CC and Ricard are also checked here.
            if (EstOperationIdentique(statutDeclarant, typeOperation, null, Dematerialisation.Bourgogne.TypeOperation.EntreeProduitsViniculesSurStockFINEENVRACAvecExportDirectParle, Dematerialisation.Bourgogne.TypeOperation.MiseDuVinEnStockFINEENVRACAvecExportDirectParle))
            {
                BusinessResult<string> retRefTitre = DonnerRefTitre(ligne, fournisseurDonnees);
                // Only the result's Value is read. A null or empty Value counts as a missing
                // title.
                if (!string.IsNullOrEmpty(retRefTitre.Value))
                {
                    return retRefTitre.Value;
                }
                else
                {
                    // After this error the method still goes on to return string.Empty.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("NumeroTitreMvtVide"), !estControleParametres);
                }
            }
            else if (typeJustificatif != Dematerialisation.Bourgogne.TypeJustificatif.CC && typeJustificatif != Dematerialisation.Bourgogne.TypeJustificatif.Ricard)
            {
                // For other operations, a non-empty title is preferred whenever the supporting
                // document is neither CC nor Ricard.
                BusinessResult<string> retRefTitre = DonnerRefTitre(ligne, fournisseurDonnees);
                if (!string.IsNullOrEmpty(retRefTitre.Value))
                {
                    return retRefTitre.Value;
                }
                else if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.SortiePourAutoconsommation), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeDSA), StringComparison.OrdinalIgnoreCase)
                        || EstOperationIdentique(statutDeclarant, typeOperation, null, Dematerialisation.Bourgogne.TypeOperation.ExpeditionVinEnVracSansTransit, Dematerialisation.Bourgogne.TypeOperation.ExpeditionVinEnVracSansTransitParle)
                        || EstOperationIdentique(statutDeclarant, typeOperation, null, Dematerialisation.Bourgogne.TypeOperation.AgreementRecoltantERAC)
                        || EstOperationIdentique(statutDeclarant, typeOperation, null, Dematerialisation.Bourgogne.TypeOperation.RemanentDansExploitationInitialisation, Dematerialisation.Bourgogne.TypeOperation.EntreeProduitsViniculesSurStockFinEnVracSansExportDirectParle))
                {
                    // Self-consumption and DSA-entry natures, and the listed operation types, fall
                    // back to the piece reference, which is returned without checking that it is
                    // non-empty.
                    return ligne.ReferencePiece;
                }
                else
                {
                    // No title and no permitted fallback: the error is recorded, and the method
                    // returns string.Empty.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("NumeroTitreMvtVide"), !estControleParametres);
                }
            }

            // Dans le cas ou le type de justif est : Ricard ou Certificat de conditionnement -> On ne veut pas que se champ soit renseigné
            return string.Empty;
        }
    }
}
