/*
 * Finds whether a unit operation of a wine account already exists in that account, and decides
 * which operation types count as the same or carry an observation.
 * RechercherOperationUnitaireExistante walks the account's unit operations and keeps the first one
 * that matches field by field. For the operation type it accepts either the same type or a
 * stock-at-start type paired with its inventory counterpart, which OperationsInventaireIdentiques
 * decides. The checks of operation type go through EstOperationIdentique, with the declarant
 * status passed down unchanged.
 */
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Dividendes;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Xml.Schema;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        #region Methods

        /// <summary>
        /// Indique si une opération unitaire de DRM est présente dans une liste d'opérations unitaires de DRM.
        /// Vérification de la déclaration seulement et pas de l'éventuelle rectification
        /// </summary>
        /// <param name="operationAComparer">Opération unitaire à comparer</param>
        /// <param name="compteDetention">Compte de détention dans lequel il faut rechercher l'opération unitaire existante</param>
        /// <param name="statutDeclarant">Le statut déclarant de l'entrepôt</param>
        /// <returns>L'opération unitaire si elle trouvée null dans le cas contraire</returns>
        private static DRMDematVinDRMOperationUnitaire RechercherOperationUnitaireExistante(DRMDematVinDRMOperationUnitaire operationAComparer,
                                                                                    DRMDematVinCompte compteDetention,
                                                                                    ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Stays null unless every check below passes for one operation, so a caller gets null
            // both for an empty account and for an account with no match.
            DRMDematVinDRMOperationUnitaire operationVinTrouvee = null;

            // The scan stops at the first match, so if several stored operations meet every
            // criterion, the earliest in the list is returned.
            foreach (DRMDematVinDRMOperationUnitaire operationUnitaire in compteDetention.OperationsUnitaires)
            {
                // The date is tested first as the cheapest filter; only an exact match (CompareTo
                // returning 0) goes on to the other checks.
                if (operationUnitaire.DateOperation.CompareTo(operationAComparer.DateOperation) != 0) continue;

                // A type mismatch is still accepted when one side is a stock-at-start type and the
                // other an inventory type of the matching group. For example, a STOCKDEBBOMB
                // operation can match a stored STOCKINVBOMB operation on the same date.
                bool egalite = operationUnitaire.TypeOperation == operationAComparer.TypeOperation ||
                            OperationsInventaireIdentiques(operationUnitaire.TypeOperation, operationAComparer.TypeOperation, statutDeclarant);

                if (!egalite) continue;

                if (operationUnitaire.Centilisation != operationAComparer.Centilisation) continue;

                // The third argument is passed as true to the product comparison; its effect is
                // decided by EstProduitTypeIdentique.
                if (!EstProduitTypeIdentique(operationUnitaire.Produit, operationAComparer.Produit, true)) continue;

                if (operationUnitaire.ReglesCirculation != operationAComparer.ReglesCirculation) continue;

                // Both operations must agree on whether a supporting document is given before the
                // references are compared.
                if (operationUnitaire.TypeJustificatifSpecified != operationAComparer.TypeJustificatifSpecified) continue;

                // The reference is compared only when a supporting document is given, ignoring
                // case, so "ab12" matches "AB12". When none is given, differing references do not
                // prevent a match.
                if (operationUnitaire.TypeJustificatifSpecified && !string.Equals(operationUnitaire.ReferenceJustificatif, operationAComparer.ReferenceJustificatif, StringComparison.OrdinalIgnoreCase)) continue;

                if (operationUnitaire.DestinationVente != operationAComparer.DestinationVente) continue;

                // string.Equals treats two null countries as equal, and a null and a non-null one
                // as different.
                if (!string.Equals(operationUnitaire.Pays, operationAComparer.Pays, StringComparison.OrdinalIgnoreCase)) continue;

                // String.Compare returns 0 for two nulls or for strings that differ only in case.
                // Any other result, including null against a value, rejects the candidate.
                if (String.Compare(operationUnitaire.Contrat, operationAComparer.Contrat, StringComparison.OrdinalIgnoreCase) != 0) continue;

                if (string.Compare(operationUnitaire.MoisAnneeDepartAcquitte, operationAComparer.MoisAnneeDepartAcquitte, StringComparison.OrdinalIgnoreCase) != 0) continue;

                // Unlike the justificatif and capsule fields, the own-CRD value is compared even
                // when it is flagged as not specified, so a leftover value can block a match.
                if (operationUnitaire.AvecSesPropresCrdSpecified != operationAComparer.AvecSesPropresCrdSpecified) continue;

                if (operationUnitaire.AvecSesPropresCrd != operationAComparer.AvecSesPropresCrd) continue;

                if (operationUnitaire.TypeCapsuleCrdSpecified != operationAComparer.TypeCapsuleCrdSpecified) continue;

                // The capsule type counts only when it is specified on both sides; the previous
                // line already guarantees the flags agree.
                if (operationUnitaire.TypeCapsuleCrdSpecified && operationUnitaire.TypeCapsuleCrd != operationAComparer.TypeCapsuleCrd) continue;

                // Every criterion matched, so this is the stored operation to return and the loop
                // ends.
                operationVinTrouvee = operationUnitaire;
                break;
            }

            return operationVinTrouvee;
        }

        /// <summary>
        /// Indique si l'operation fait partie des operations ou l'observation est utilisée
        /// </summary>
        /// <param name="typeOperation">La typeOperation à tester</param>
        /// <returns>Vrai si l'operation est dans la liste, faux autrement</returns>
        private static bool EstOperationAvecObservation(TypeOperation typeOperation, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Each call tests the type against three candidate types, some of them null, with the
            // declarant status. The || chain short-circuits, so the result is true at the first
            // call that matches and false only if none does.
            return (EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.CONSO, TypeOperation.SUICONSO, TypeOperation.BONIF) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.STOCKINVBOMB, TypeOperation.STOCKINVBOMBMOINS30, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.STOCKDEBBOMB, TypeOperation.STOCKDEBBOMBMOINS30, TypeOperation.STOCKDEBBOMBMOINS60) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.PREMAN, TypeOperation.CONSA, TypeOperation.CONTRAT) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.STOCKDEBBOMBPLUS30, TypeOperation.STOCKDEBBOMBPLUS60, TypeOperation.STOCKDEBBOMBPLUS120) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.STOCKINVBOMBPLUS30, TypeOperation.STOCKINVBOMBPLUS60, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.DETSSC, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.PRISEC, TypeOperation.SUBDISTI) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, null, TypeOperation.DISTI) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.VINTR, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.DETPRING, TypeOperation.PRISPRING, TypeOperation.RECOMPART) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.REUNION, TypeOperation.PRISE, TypeOperation.DETSUSDISTI) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.DETINF, TypeOperation.PRISINF, TypeOperation.IMPEXC) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.EXPORTPAYSTIERS, TypeOperation.COUPAGE, TypeOperation.TIRAGE) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.PERTEPREMB, TypeOperation.STOCKINVBOMBMOINS60) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.RETOUR, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.VINA, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, TypeOperation.MISECONSOMM, null) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.REMVINR, TypeOperation.DEGUSTATION, TypeOperation.ECHANTILLON) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, null, TypeOperation.STOCKINVBOMBPLUS120) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, null, TypeOperation.VOL) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, null, null, TypeOperation.CASSE) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.LIES, TypeOperation.PERTEPREMB, TypeOperation.STOCKINVBOMBMOINS60) ||
                    EstOperationIdentique(statutDeclarant, typeOperation, TypeOperation.REPLI, TypeOperation.PRISEC, TypeOperation.SUBDISTI));
        }

        /// <summary>
        /// Tells whether two different types stand for the same inventory operation: a
        /// stock-at-start type on one side and an inventory type on the other, in either order.
        /// </summary>
        private static bool OperationsInventaireIdentiques(TypeOperation operation1, TypeOperation operation2,
                                                                 ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // operation1 must match the STOCKDEBBOMB triple and operation2 the STOCKINVBOMB
            // triple. The two checks are independent, so nothing here ties a MOINS30 type to a
            // MOINS30 counterpart. The next flag tests the same groups with the operations
            // swapped.
            bool identiqueOperationBombonne = EstOperationIdentique(statutDeclarant, operation1, TypeOperation.STOCKDEBBOMB, TypeOperation.STOCKDEBBOMBMOINS30, TypeOperation.STOCKDEBBOMBMOINS60) &&
                EstOperationIdentique(statutDeclarant, operation2, TypeOperation.STOCKINVBOMB, TypeOperation.STOCKINVBOMBMOINS30, TypeOperation.STOCKINVBOMBMOINS60);

            bool identiqueOperationCuve = EstOperationIdentique(statutDeclarant, operation2, TypeOperation.STOCKDEBBOMB, TypeOperation.STOCKDEBBOMBMOINS30, TypeOperation.STOCKDEBBOMBMOINS60) &&
                EstOperationIdentique(statutDeclarant, operation1, TypeOperation.STOCKINVBOMB, TypeOperation.STOCKINVBOMBMOINS30, TypeOperation.STOCKINVBOMBMOINS60);

            // The PLUS groups are checked only when neither base-group pairing holds. The result
            // of that check then becomes the return value.
            if (!(identiqueOperationBombonne || identiqueOperationCuve))
            {
                // The same pairing as above, using the PLUS30, PLUS60 and PLUS120 stock-at-start
                // and inventory triples, again in both orders.
                bool identiqueOperationBombonneDebutDeclaration = EstOperationIdentique(statutDeclarant, operation1, TypeOperation.STOCKDEBBOMBPLUS30, TypeOperation.STOCKDEBBOMBPLUS60, TypeOperation.STOCKDEBBOMBPLUS120) &&
                    EstOperationIdentique(statutDeclarant, operation2, TypeOperation.STOCKINVBOMBPLUS30, TypeOperation.STOCKINVBOMBPLUS60, TypeOperation.STOCKINVBOMBPLUS120);

                bool identiqueOperationCuveDebutDeclaration = EstOperationIdentique(statutDeclarant, operation2, TypeOperation.STOCKDEBBOMBPLUS30, TypeOperation.STOCKDEBBOMBPLUS60, TypeOperation.STOCKDEBBOMBPLUS120) &&
                EstOperationIdentique(statutDeclarant, operation1, TypeOperation.STOCKINVBOMBPLUS30, TypeOperation.STOCKINVBOMBPLUS60, TypeOperation.STOCKINVBOMBPLUS120);

                return (identiqueOperationBombonneDebutDeclaration || identiqueOperationCuveDebutDeclaration);
            }

            // Reached only when one of the base-group pairings matched, for example STOCKDEBBOMB
            // paired with STOCKINVBOMBMOINS30.
            return true;
        }


        #endregion Methods
    }
}
