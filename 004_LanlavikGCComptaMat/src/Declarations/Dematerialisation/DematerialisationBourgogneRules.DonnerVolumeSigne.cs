/*
 * Turns the volume of one DRM operation into a signed amount for the Bourgogne dematerialised
 * declaration. The outgoing operation types listed in one long test give the volume negated, and
 * every other type gives it unchanged. Most of the test delegates to EstOperationIdentique with
 * the declarant status, while a few types are matched by direct equality whatever the status. The
 * method keeps no state and reads only the operation's TypeOperation and Volume.
 */
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        #region Méthodes Privées

        /// <summary>
        /// The operation must not be null, since both its TypeOperation and Volume are read without
        /// a check. The result depends only on which branch the type falls into, and the volume is
        /// never rounded or bounded.
        /// </summary>
        private static decimal DonnerVolumeSigne(DRMDematVinDRMOperationUnitaire operation, StatutDeclarantEnum statutDeclarant)
        {
            // Each EstOperationIdentique call passes the status, the operation's type and three
            // candidate types in a fixed slot order: the plain name, then the Negociant variant,
            // then the Cooperative variant. A slot holds null where no such variant exists, so
            // SortieDegustation fills only the first slot and SortieElaborationNegociant only the
            // second. SortieEchantillons, SortieAnnulationCooperative, SortieEcartCooperative and
            // SortieEcartNegociant are compared directly instead, so they match under any status.
            // Any type missing from this list, including one newly added to the enum, falls to the
            // positive branch, so a new outgoing type must be added here to be subtracted.
            if (EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVenteFrance, TypeOperation.SortieVenteFranceNegociant, TypeOperation.SortieVenteFranceCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieExport, TypeOperation.SortieExportNegociant, TypeOperation.SortieExportCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieUnionEuropeenne, TypeOperation.SortieUnionEuropeenneNegociant, TypeOperation.SortieUnionEuropeenneCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVrac, TypeOperation.SortieVracNegociant, TypeOperation.SortieVracCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieDistillation, TypeOperation.SortieDistillationNegociant, TypeOperation.SortieDistillationCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieConsommationFamiliale, TypeOperation.SortieConsommationFamilialeNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieDegustation, null, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieLies, TypeOperation.SortieLiesNegociant, null) ||
                operation.TypeOperation == TypeOperation.SortieEchantillons ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVracContrat, TypeOperation.SortieVracContratNegociant, TypeOperation.SortieVracContratCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieUsageIndustriel, TypeOperation.SortieUsageIndustrielNegociant, TypeOperation.SortieUsageIndustrielCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieDestruction, TypeOperation.SortieDestructionNegociant, TypeOperation.SortieDestructionCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieManquants, TypeOperation.SortieManquantsNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieReplacementEntrepot, TypeOperation.SortieReplacementEntrepotNegociant, TypeOperation.SortieReplacementEntrepotCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieCrd, TypeOperation.SortieCrdNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortiePertes, TypeOperation.SortiePertesNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieApportCave, null, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieTransfertChai, TypeOperation.SortieTransfertChaiNegociant, TypeOperation.SortieTransfertChaiCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieRepli, null, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieDeclassement, TypeOperation.SortieDeclassementNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVinaigrerie, TypeOperation.SortieVinaigrerieNegociant, TypeOperation.SortieVinaigrerieCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, TypeOperation.SortieElaborationNegociant, TypeOperation.SortieElaborationCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVci, TypeOperation.SortieVciNegociant, TypeOperation.SortieVciCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciDestruction, null, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciRevendication, TypeOperation.SortieVciRevendicationNegociant, TypeOperation.SortieVciRevendicationCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciComplement, TypeOperation.SortieVciComplementNegociant, TypeOperation.SortieVciComplementCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciSubstitution, TypeOperation.SortieVciSubstitutionNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciRafraichissement, TypeOperation.SortieVciRafraichissementNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciTransfert, TypeOperation.SortieVciTransfertNegociant, TypeOperation.SortieVciTransfertCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.SortieVciPertes, null, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, TypeOperation.SortieMiseEnBouteilleNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, TypeOperation.SortieConditionnementNegociant, null) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, null, TypeOperation.SortieAutreCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, null, TypeOperation.SortieVciAutreCooperative) ||
                EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, TypeOperation.SortieRegularisationNegociant, null) ||
                operation.TypeOperation == TypeOperation.SortieAnnulationCooperative ||
                operation.TypeOperation == TypeOperation.SortieEcartCooperative ||
                operation.TypeOperation == TypeOperation.SortieEcartNegociant)
            {
                // Negation flips the sign of whatever is stored: a SortieExport with a Volume of
                // 12.5 gives -12.5, and a stored -3 would come back as 3.
                return -operation.Volume;
            }
            else
            {
                // Every unmatched type, such as an entry, keeps the stored sign: a Volume of 12.5
                // stays 12.5 and a Volume of 0 stays 0.
                return operation.Volume;
            }
        }

        #endregion Méthodes Privées
    }
}
