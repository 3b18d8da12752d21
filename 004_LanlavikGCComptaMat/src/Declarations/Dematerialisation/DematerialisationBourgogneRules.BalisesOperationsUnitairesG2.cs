using Lanlavik.Data;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.ExchangeData;
using Lanlavik.GC.ComptaMat.Operations;
using Lanlavik.GC.ComptaMat.Operations.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Entities;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.ComptaMat.Stock.Entities;
using Lanlavik.GC.ComptaMat.Tiers.Entities;
using System;
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règle de gestion propre à la génèration du flux de demat de CBNBSV
    /// </summary>
    public static partial class DematerialisationBourgogneRules
    {

        #region Méthodes propres à la G2

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 85
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireDRA(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // DRA codes exist only for goods under duty suspension. Any other DetentionDroit
            // yields None.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // For entries the third candidate is null, so that declarant status has no DRA
                // entry code. Exits do have one.
                if (ligne.Sens.Equals(ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Entrée, CodeBaliseEnum.Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Entrée, null);
                }

                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Sortie, CodeBaliseEnum.Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Sortie, CodeBaliseEnum.Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPAMVT_Sortie);
            }

            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 84
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireECOUPAGE(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Blending codes exist only under duty suspension. Duty-paid blending yields None.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_ECO_En_Suspension_de_Droit_EXP, CodeBaliseEnum.Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPA, CodeBaliseEnum.Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPMVT);
            }

            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 83
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireExcedentInventaire(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // An inventory surplus always gets a code. Under suspension it uses the suspended
            // codes; in every other case it falls back to the EDD codes.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_EGP_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_EGP_En_Suspension_de_Droit_EXPA_Sortie, CodeBaliseEnum.Operation_Unitaire_EGP_En_Suspension_de_Droit_EGPA_Sortie);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_EGP_En_EDD, CodeBaliseEnum.Operation_Unitaire_EGP_En_EDD_EXA, CodeBaliseEnum.Operation_Unitaire_EGP_En_EDD_EXAG);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 100
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireManquantInventaire(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // The same suspension split applies to inventory shortages as to surpluses, with MGP
            // codes instead of EGP codes.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_MGP_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_MGP_En_Suspension_de_Droit_EXFS, CodeBaliseEnum.Operation_Unitaire_MGP_En_Suspension_de_Droit_MGFS);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_MGP_En_EDD, CodeBaliseEnum.Operation_Unitaire_MGP_En_EDD_EXC5_EC6S, CodeBaliseEnum.Operation_Unitaire_MGP_En_EDD_MGC5_MC6S);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 92
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireDegustation(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Tasting follows the same suspension split, using indicator 40.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_40_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_40_En_Suspension_de_Droit_EXPM, CodeBaliseEnum.Operation_Unitaire_40_En_Suspension_de_Droit_EXPMVT);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_40_En_EDD, CodeBaliseEnum.Operation_Unitaire_40_En_EDD_EXA, CodeBaliseEnum.Operation_Unitaire_40_En_EDD_EXAGD);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 79 - 80
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourDistillation(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Whether the movement circulates with a movement document chooses the first indicator
            // of the pair, 79. Otherwise the second, 80, is used.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPDistillation, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_80_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_80_En_Suspension_de_Droit_EXPDistillation, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 95 - 134
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduEnvoiDistillation(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // With a movement document the code is indicator 95, otherwise 134. No third-status
            // code exists for either, so null is passed.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_95_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_95_En_Suspension_de_Droit_EXPDistillation, null);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_134_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_134_En_Suspension_de_Droit_EXPDistillation, null);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 75 - 76
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourElaborationVinEffervescent(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // With a movement document the code is indicator 75, otherwise 76.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_75_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_75_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_76_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_76_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 89 - 90
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduEnvoiElaborationVinEffervescents(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // With a movement document the code is indicator 89, otherwise 90.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit_EXPAElaboration);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_90_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_90_En_Suspension_de_Droit_EXPElaboration, null);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 75
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourAutreTravailAFacon(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Returns of other contract work reuse the 75/76 codes of the sparkling-wine
            // elaboration return.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_75_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_75_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_76_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_76_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 89 - 90
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourEnvoiAutreTravailAFacon(DRMBalanceIterationBALAN ligne, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Sending for other contract work reuses the 89/90 codes of the sparkling-wine
            // elaboration send.
            if (EstCirculationAvecTitreMvt(ligne.ModeCircu))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit_EXPAElaboration);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_90_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_90_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_89_En_Suspension_de_Droit_EXPAElaboration);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 74 - 93
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduReceptionTravailAFaconPourUnTiers(bool estVinDeBase, bool estFamilleVCI, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Base wine and the VCI family share the same reception code. The first candidate is
            // null, so the first declarant status has no dedicated code for this case.
            if (estVinDeBase || estFamilleVCI)
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.Operation_Unitaire_TAF_Tiers_Reception_VinDeBase_EXM, null);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.Operation_Unitaire_TAF_Tiers_Reception_EXM, CodeBaliseEnum.Operation_Unitaire_Recolte_Vin_C5_C6S);
            }
        }

        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire de sortie est de l'indicateur 
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourTravailAFaconPourUnTiers(bool estVinEffervescent, bool estFamilleVCI, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Only a declarant with status Entrepositaire gets a code for the return of
            // third-party contract work. Every other status falls through to None.
            if (statutDeclarant == ParametreCst.StatutDeclarantEnum.Entrepositaire)
            {
                // The VCI family is tested before sparkling wine, so a product flagged as both is
                // declared under indicator 38.
                if (estFamilleVCI)
                {
                    return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.Operation_Unitaire_38_En_Suspension_de_Droit_EXM, null);
                }
                else if (estVinEffervescent)
                {
                    return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.Operation_Unitaire_37_En_Suspension_de_Droit_EXM, null);
                }
                else
                {
                    return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.Operation_Unitaire_16_En_Suspension_de_Droit_EXM, null);
                }
            }

            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur suspendu
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconSuspendu(ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estFamilleVCI, bool estVinDeBase, bool estVinEffervescent, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // The nature picks the sub-table. Movement direction is only consulted for the plain
            // and cached third-party natures below. For the others the nature already implies the
            // direction.
            switch (nature)
            {
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_DISTILLATION:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourDistillation(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_ENVOI_DISTILATTION:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduEnvoiDistillation(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_ELABORATION_VIN_EFFERVESCENT:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourElaborationVinEffervescent(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_ENVOI_ELABORATION_VIN_EFFERVESCENT:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduEnvoiElaborationVinEffervescents(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_VINIFICATION:
                    // Vinification returns and sends have a single code each, whatever the
                    // circulation mode.
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_74_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_74_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_74_En_Suspension_de_Droit_EXPAElaboration);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_ENVOI_VINIFICATION:
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_93_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_93_En_Suspension_de_Droit_EXPElaboration, CodeBaliseEnum.Operation_Unitaire_93_En_Suspension_de_Droit_EXMVT);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_AUTRE_TRAVAIL_A_FACON:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourAutreTravailAFacon(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_ENVOI_AUTRE_TRAVAIL_A_FACON:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourEnvoiAutreTravailAFacon(ligne, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_TIERS_INITIAL_OU_EFFECTUEUR:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduReceptionTravailAFaconPourUnTiers(estVinDeBase, estFamilleVCI, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_TIERS_FINAL_OU_REQUERRANT:
                    return DonnerBaliseOperationUnitaireTravailAFaconSuspenduRetourTravailAFaconPourUnTiers(estVinEffervescent, estFamilleVCI, statutDeclarant);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_NORMAL:
                // Both natures share this branch. Entry lines use indicator 80 and exit lines use
                // indicator 134.
                case ParametreCst.MvtComptaMatNature.TravailAFacon_TIERS_FINAL_OU_REQUERANT_AVEC_CACHE://il y a pas de cache pour les sorties en travail à façon
                    if (ParametreCst.MvtComptaMatSens.Entree.GetDataValue().Equals(ligne.Sens, StringComparison.OrdinalIgnoreCase))
                    {
                        return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_80_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_80_En_Suspension_de_Droit_EXPDistillation, null);
                    }
                    else
                    {
                        return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_134_En_Suspension_de_Droit, CodeBaliseEnum.Operation_Unitaire_134_En_Suspension_de_Droit_EXPDistillation, null);
                    }
            }

            // Natures not listed in the switch give None. Callers must treat None as "no unit
            // operation code found".
            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 119
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFaconAcquitte(ParametreCst.MvtComptaMatNature nature, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // All four return natures map to the same three indicator 119 codes. Only the nature
            // set matters here, not which return it is.
            switch (nature)
            {
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_DISTILLATION:
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXM, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXPDGD);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_ELABORATION_VIN_EFFERVESCENT:
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXM, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXPDGD);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_VINIFICATION:
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXM, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXPDGD);
                case ParametreCst.MvtComptaMatNature.TravailAFacon_RETOUR_AUTRE_TRAVAIL_A_FACON:
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXM, CodeBaliseEnum.Operation_Unitaire_119_Cidre_et_alcool_EXPDGD);
            }

            // Outgoing and third-party contract-work natures paid with duty return None.
            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer en fonction de la ligne originale et des des paramètres si l'opération unitaire est de l'indicateur 119
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        private static CodeBaliseEnum DonnerBaliseOperationUnitaireTravailAFacon(ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estFamilleVCI, bool estVinDeBase, bool estVinEffervescent, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Only the Suspendu code goes to the suspended table. Any other value, including
            // unexpected codes, is handled as duty-paid.
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseOperationUnitaireTravailAFaconSuspendu(nature, ligne, estFamilleVCI, estVinDeBase, estVinEffervescent, statutDeclarant);
            }
            else
            {
                // The duty-paid table only knows return natures. Outgoing contract-work natures
                // yield None here.
                return DonnerBaliseOperationUnitaireTravailAFaconAcquitte(nature, statutDeclarant);
            }
        }


        /// <summary>
        /// Cette méthode permet de déterminer si l'indicateur utilisé sera un 118
        /// </summary>
        /// <param name="nature">Nature de l'opération</param>
        /// <param name="ligne">La ligne de découpage</param>
        /// <param name="estVinReserve">Est-ce que le produit est en vin de reserve (issue du paramètre)</param>
        /// <param name="estFamilleVCI">Le produit est-il de la famille des VCI?</param>
        /// <param name="estVinDeBase">Le produit est-il un vin de base</param>
        /// <param name="estVinEffervescent">Le produit est-il un vin éffervescent</param>
        /// <param name="estAlcool">Le produit est-il de la famille des alcools</param>
        /// <returns>La balise à utiliser dans l'opération unitaire</returns>
        public static CodeBaliseEnum DonnerBaliseOperationUnitaireSortie(DRMBalanceIterationBALAN ligne, ParametreCst.MvtComptaMatNature nature, bool estVinReserve, bool estFamilleVCI, bool estVinDeBase, bool estVinEffervescent, bool estAlcool, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            //Verification en amont que la balise qui sera envoyé n'est pas à une exoneration
            if (EstOperationUnitaireExonerationDroits(ligne, statutDeclarant))
                return CodeBaliseEnum.Operation_Unitaire_Exoneration;

            // Within each chain the first test that matches wins. A line can satisfy several
            // predicates, for example an inventory nature that is also a manufacturing nature, so
            // reordering these branches changes which code is emitted. Reserve wine always takes
            // priority over the movement nature.
            if (EstOperationUnitaireReserve(estVinReserve, statutDeclarant))
            {
                return DonnerBaliseOperationUnitaireReserve(ligne, statutDeclarant);
            }
            else
            {
                // The DRA test only looks at the line, not the nature, so it takes precedence over
                // every nature-based rule that follows.
                if (EstOperationUnitaireDRA(ligne))
                {
                    return DonnerBaliseOperationUnitaireDRA(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireDistilleriePD(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireDistilleriePD(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireDocVente(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireDocVente(nature, ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireInventaire(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireManquantInventaire(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireDegustation(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireDegustation(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireTravailAFacon(nature, estAlcool))
                {
                    return DonnerBaliseOperationUnitaireTravailAFacon(nature, ligne, estFamilleVCI, estVinDeBase, estVinEffervescent, statutDeclarant);
                }
                else if (EstOperationUnitairePerteManipulation(nature))
                {
                    return DonnerBaliseOperationUnitairePerte(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireRelogementVente(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireRelogement(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireVCI(nature))
                {
                    // VCI codes are resolved without the declarant status. The same VCI movement
                    // gives the same code for every status.
                    return DonnerBaliseOperationUnitaireVCI(nature, ligne, estFamilleVCI);
                }
                else if (EstOperationUnitaireFabrication(nature, ligne, estAlcool))
                {
                    return DonnerBaliseOperationUnitaireFabrication(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireAccident(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireAccident(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireCadeau(nature, ligne))
                {
                    return DonnerBaliseOperationUnitaireCadeau(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireBailleur(nature))
                {
                    // Lessor movements are likewise resolved without the declarant status.
                    return DonnerBaliseOperationUnitaireBailleur(ligne);
                }
                else if (EstOperationUnitaireContreEcriture(nature))
                {
                    return DonnerBaliseOperationUnitaireContreEcriture(ligne, statutDeclarant);
                }
                else if (EstOperationUnitaireReintegration(nature))
                {
                    return DonnerBaliseOperationUnitaireReintegration(ligne, statutDeclarant);
                }
            }

            // An exit line that matches none of the predicates gets CodeBaliseEnum.None. The entry
            // path never reaches this case because it ends with a fallback.
            return CodeBaliseEnum.None;
        }


        /// <summary>
        /// Cette méthode permet de déterminer si l'indicateur utilisé sera un 110
        /// </summary>
        /// <param name="ligne">La ligne de découpage</param>
        /// <param name="nature">Nature de l'opération</param>
        /// <param name="estVinReserve">Est-ce que le produit est en vin de reserve (issue du paramètre)</param>
        /// <param name="estFamilleVCI">Le produit est-il de la famille des VCI?</param>
        /// <param name="estVinDeBase">Le produit est-il un vin de base</param>
        /// <param name="estVinEffervescent">Le produit est-il un vin éffervescent</param>
        /// <param name="estAlcool">Le produit est-il de la famille des alcools</param>
        /// <returns>La balise à utiliser dans l'opération unitaire</returns>
        public static CodeBaliseEnum DonnerBaliseOperationUnitaireEntree(DRMBalanceIterationBALAN ligne, ParametreCst.MvtComptaMatNature nature, bool estVinReserve, bool estFamilleVCI, bool estVinDeBase, bool estVinEffervescent, bool estAlcool, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // DetentionDroit and Sens are dereferenced further down, so they must also be
            // non-null, not only the line itself.
            Requires.NotNull(ligne, "ligne");

            // The entry chain tests reserve, DRA, blending, inventory and contract work before
            // harvest volumes. Natures matching one of those earlier tests never reach the harvest
            // code.
            if (EstOperationUnitaireReserve(estVinReserve, statutDeclarant))
            {
                return DonnerBaliseOperationUnitaireReserve(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireDRA(ligne))
            {
                return DonnerBaliseOperationUnitaireDRA(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireECOUPAGE(nature))
            {
                return DonnerBaliseOperationUnitaireECOUPAGE(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireInventaire(nature, ligne))
            {
                return DonnerBaliseOperationUnitaireExcedentInventaire(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireTravailAFacon(nature, estAlcool))
            {
                return DonnerBaliseOperationUnitaireTravailAFacon(nature, ligne, estFamilleVCI, estVinDeBase, estVinEffervescent, statutDeclarant);
            }
            else if (EstOperationUnitaireEntreeVolumeProduit(nature, ligne, estVinReserve, statutDeclarant))
            {
                // Harvest entries also take the reserve flag and status into account, in addition
                // to the reserve test above.
                return DonnerBaliseOperationUnitaireRecolte(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireVCI(nature))
            {
                return DonnerBaliseOperationUnitaireVCI(nature, ligne, estFamilleVCI);
            }
            else if (EstOperationUnitaireReintegration(nature, ligne))
            {
                return DonnerBaliseOperationUnitaireReintegration(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireRelogementAchat(nature, ligne))
            {
                return DonnerBaliseOperationUnitaireRelogement(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireManipulation(nature, ligne, estAlcool))
            {
                return DonnerBaliseOperationUnitaireManipulation(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireInventaire(nature, ligne))
            {
                return DonnerBaliseOperationUnitaireInventaire(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireRecolteLies(nature, ligne))
            {
                return DonnerBaliseOperationUnitaireRecolteLies(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireFabrication(nature, ligne, estAlcool))
            {
                return DonnerBaliseOperationUnitaireFabrication(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireDocAchat(nature, ligne, statutDeclarant))
            {
                return DonnerBaliseOperationUnitaireDocAchat(ligne, statutDeclarant);
            }
            else if (EstOperationUnitaireContreEcriture(nature))
            {
                return DonnerBaliseOperationUnitaireContreEcriture(ligne, statutDeclarant);
            }

            //On renvoi alors l'indicateur 110 (en fonction de l'état du produit I/S)
            if (ligne.DetentionDroit.Equals(ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, null, null, CodeBaliseEnum.Operation_Unitaire_Recolte_Stock_acquitte);
            }
            else
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, null, null, CodeBaliseEnum.Operation_Unitaire_Recolte_Vin_C5_C6S);
            }
        }


        /// <summary>
        /// Cette méthode retourne la balise d'Opération unitaire à utilisé, à partir de la ligne et des paramètres nécessaires permettant de déterminer le code
        /// </summary>
        /// <param name="ligne">La ligne view'ing </param>
        /// <param name="nature">La nature du mouvement</param>
        /// <param name="estVinReserve">Est-ce un vin de réserve ?</param>
        /// <param name="estFamilleVCI">Est-ce de la famille des produits VCI ?</param>
        /// <param name="estVinDeBase">Est-ce que c'est un vin de base ?</param>
        /// <param name="estVinEffervescent">Est-ce que c'est un vin effervescent ?</param>
        /// <param name="estAlcool">Est-ce que c'est de l'alcool ?</param>
        /// <returns>La balise à utiliser comme identifiant d'opération unitaire</returns>
        public static CodeBaliseEnum DonnerBaliseOperationUnitaire(DRMBalanceIterationBALAN ligne, ParametreCst.MvtComptaMatNature nature, bool estVinReserve, bool estFamilleVCI, bool estVinDeBase, bool estVinEffervescent, bool estAlcool, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            Requires.NotNull(ligne, "ligne");

            // Any Sens value that is not "Entrée" (compared case-insensitively) is routed to the
            // exit logic. Sens must not be null, because Equals is called on it.
            if (ligne.Sens.Equals(ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DonnerBaliseOperationUnitaireEntree(ligne, nature, estVinReserve, estFamilleVCI, estVinDeBase, estVinEffervescent, estAlcool, statutDeclarant);
            }
            else
            {
                return DonnerBaliseOperationUnitaireSortie(ligne, nature, estVinReserve, estFamilleVCI, estVinDeBase, estVinEffervescent, estAlcool, statutDeclarant);
            }
        }
        #endregion
    }
}
