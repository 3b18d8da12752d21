using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles métier de la dégustation fabrications spéciales (DegustFam)
    /// </summary>
    public static class DegustFamRules
    {
        /// <summary>
        /// Controle l'entité DegustFam
        /// </summary>
        /// <param name="entiteAValider">Entité à valider</param>
        /// <returns>Retourne les erreurs de l'entité à valider</returns>
        public static BusinessResult ControlerDegustFam(DegustFam entiteAValider)
        {
            // Collects every failing rule instead of stopping at the first, so the caller receives
            // all header errors in one pass.
            BusinessResult resultat = new BusinessResult();

            // Requires
            Lanlavik.Requires.NotNull(entiteAValider, nameof(entiteAValider));

            // Vérifie si le champ Depot est spécifié
            if (entiteAValider.DepotId == Guid.Empty)
            {
                // An empty Guid means no depot was chosen; the error is attached to DepotId so it
                // can be shown beside that field.
                resultat.AddError<Guid>(() => entiteAValider.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            // Vérifie si la société est spécifié
            if (entiteAValider.SocieteId == Guid.Empty)
            {
                resultat.AddError<Guid>(() => entiteAValider.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            // Vérifie si le champ Date est spécifié
            if (Lanlavik.DateHelper.IsEqualTo(entiteAValider.Dt, DateTime.MinValue, DateComparisonType.SqlServerStrict) || entiteAValider.Dt.Equals(0))
            {
                // A date equal to DateTime.MinValue under strict SQL Server comparison counts as
                // unset and is reported as missing.
                resultat.AddError<DateTime>(() => entiteAValider.Dt, BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            // Vérifie si des détails existent
            if (entiteAValider.Details.Count == 0)
            {
                // A withdrawal without any lines is rejected; Details must not be null here, since
                // Count is read directly.
                resultat.AddError<List<DegustFamDetail>>(() => entiteAValider.Details, BusinessErrorKindsGestionCom.DegustFam.DetailObligatoire, BusinessErrorResGestionCom.DegustFam.DetailObligatoire);
            }

            return resultat;
        }

        /// <summary>
        /// Controle l'entité DegustFamDetail
        /// </summary>
        /// <param name="entiteAValider">Entité à valider</param>
        /// <param name="produitEstAlcoolFort">Booléen indiquant si le produit associé est un alcool fort</param>
        /// <param name="depotGereEmplacement">Booléen indiquant si le depot associé gère les emplacements</param>
        /// <param name="produitGereEmplacement">Booléen indiquant si le produit associé gère les emplacements</param>
        /// <param name="produitEstVrac">Booléen indiquant si le produit associé est du vrac</param>
        /// <param name="vinALcEstSansCapsuleCRD">Booléen indiquant si le vin acquitté est sans capsule CRD</param>
        /// <param name="gestionErreur">Objet Resultat</param>
        public static void ControlerDegustFamDetail(DegustFamDetail entiteAValider,
                                                    bool produitEstAlcoolFort,
                                                    bool depotGereEmplacement,
                                                    bool produitGereEmplacement,
                                                    bool produitEstVrac,
                                                    bool vinALcEstSansCapsuleCRD,
                                                    BusinessResult gestionErreur)
        {
            // Vérifie si le degré du produit est spécifié dans le cas où il s'agit d'un alcool
            if ((produitEstAlcoolFort == true) && ((entiteAValider?.ProduitDetail?.Degre ?? 0.00) == 0.00))
            {
                // A missing detail or a missing ProduitDetail is treated as degree 0, so a strong
                // spirit with no product detail is still flagged rather than throwing.
                gestionErreur.EntitiesRef[entiteAValider]
                    .PropertiesRef["Degre"]
                    .Violations
                    .Add(BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
            }

            // L'emplacement est obligatoire si le depot et le produit gère les emplacements
            if ((depotGereEmplacement == true) && (produitGereEmplacement == true) && entiteAValider.EmpltId.IsNullOrEmpty())
            {
                // The location is required only when both the depot and the product manage
                // locations; if either does not, EmpltId may stay empty.
                gestionErreur.EntitiesRef[entiteAValider]
                    .PropertiesRef["EmpltId"]
                    .Violations
                    .Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
            }

            //Le volume est obligatoire pour un produit en vrac
            //Le nombre de bouteille est obligatoire pour un produit conditionné
            if ((produitEstVrac == true) && (entiteAValider.Volume == 0))
            {
                // Bulk products are checked on volume and packaged products on bottle count;
                // exactly one of the two checks applies to a line.
                gestionErreur.EntitiesRef[entiteAValider]
                    .PropertiesRef["Volume"]
                    .Violations
                    .Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }
            else if ((produitEstVrac == false) && (entiteAValider.NbBouteilles == null || entiteAValider.NbBouteilles == 0))
            {
                // A null bottle count is treated the same as zero.
                gestionErreur.EntitiesRef[entiteAValider]
                    .PropertiesRef["NbBouteilles"]
                    .Violations
                    .Add(BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }

            // Vérifie si la capsule est spécifié
            if ((entiteAValider.PaiementDroit == true)
             && (produitEstVrac == false)
             && (vinALcEstSansCapsuleCRD == false)
             && (produitEstAlcoolFort == false)
             && (String.Compare(entiteAValider.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) == 0)
             && (entiteAValider.CapsuleId.IsNullOrEmpty())
             && (entiteAValider.EstCRDTiers == false))
            {
                // A capsule is required only when all of these hold: duty is paid, the product is
                // packaged, it is not a duty-paid wine sold without a CRD capsule, it is not a
                // strong spirit, it is held under suspended duty, and the third-party CRD box is
                // unchecked.
                gestionErreur.EntitiesRef[entiteAValider]
                    .PropertiesRef["CapsuleId"]
                    .Violations
                    .Add(BusinessErrorKindsGestionCom.DegustFam.CapsuObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.DegustFam.CapsuObligatoire);
            }

            // A line cannot carry its own capsule and also be marked as a third-party CRD; both
            // together are rejected.
            if (!entiteAValider.CapsuleId.IsNullOrEmpty() && (entiteAValider.EstCRDTiers == true))
            {
                gestionErreur.AddError<Boolean>(() => entiteAValider.EstCRDTiers,
                                                BusinessErrorKindsGestionCom.DegustFam.CapsuleEtCRDTiersIncompatible,
                                                BusinessErrorResGestionCom.DegustFam.CapsuleEtCRDTiersIncompatible);
            }

            // Here the suspended-duty code is compared case-sensitively, unlike the capsule check
            // above, which ignores case.
            if (entiteAValider.TypeSortie == StockCst.DegustFamTypeSortie.ProduitFini 
                && entiteAValider.PaiementDroit == false 
                && entiteAValider.ProduitDetail.DetentionDroitId == ParametreCst.DetentionDroitCode.Suspendu
                && entiteAValider.EstCRDTiers == true)
            {
                // A finished-product withdrawal held under suspended duty with no duty payment
                // cannot be marked as a third-party CRD.
                gestionErreur.AddError<Boolean>(() => entiteAValider.EstCRDTiers,
                                                BusinessErrorKindsGestionCom.DegustFam.CRDTiersEnSuspensionNonTaxable,
                                                BusinessErrorResGestionCom.DegustFam.CRDTiersEnSuspensionNonTaxable);
            }
        }

        /// <summary>
        /// Permet de savoir si l'entité DegustFamDetail implique un paiement des droits suite au traitement de
        /// déguistation.
        /// </summary>
        /// <param name="typeSortie">Type de sortie de produit de la déguistation</param>
        /// <param name="detentionDroitId">Id du type de détention en droit du produit</param>
        /// <param name="entrepotFiscal">Entrepot fiscal associé au depot</param>
        /// <param name="capsule">Capsule utilié pour la déguistation</param>
        /// <param name="estCRDTiers">Booléen indiquant si CRD tiers est coché</param>
        /// <returns>Booléen indiquant si la logique des traitement fiscaux déclenche un paiement des droits d'accises</returns>
        public static Boolean EstDetailAvecPaiementDroit(StockCst.DegustFamTypeSortie typeSortie,
                                                         String detentionDroitId,
                                                         EntrFisc entrepotFiscal,
                                                         Capsule capsule,
                                                         Boolean estCRDTiers)
        {
            // Theoriquement on sort la requête grâce à cette condition
            if ((typeSortie == StockCst.DegustFamTypeSortie.MatiereSeche)
             || (Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatRules.EstMouvementEnSuspensionDeDroits(detentionDroitId) == false)
             || (entrepotFiscal == null))
            {
                // Dry materials, duty that is not suspended, and a depot with no tax warehouse
                // never trigger a duty payment.
                return false;
            }

            // Dans le cas où l'utilisateur à entré une nouvelle capsule on tente une requête sur la capsule
            if (capsule != null)
            {
                // A capsule entered on the line takes precedence over the third-party CRD flag.
                // Duty is paid only if the warehouse's payment mode for that capsule type is duty
                // payment.
                return EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, entrepotFiscal) == Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.PaiementDroit;
            }

            // With no capsule, the third-party CRD flag alone decides whether duty is paid.
            return estCRDTiers;
        }

        /// <summary>
        /// Permet d'initialiser l'entité DegustFamDetail à travers certaines propriétés
        /// </summary>
        /// <param name="degustFamDetail">Détail d'une dégusation fabrications spéciales à initialiser</param>
        /// <param name="degustFamId">Identifiant technique du détail d'une dégusation fabrications spéciales</param>
        /// <param name="typeSortie">Type de sorite du détail d'une dégustation</param>
        /// <param name="emplacement">Emplacement par défaut (peut être null)</param>
        public static void InitialiserDegustFamDetail(DegustFamDetail degustFamDetail, Guid degustFamId, StockCst.DegustFamTypeSortie typeSortie, EmplacementDepotDefaut emplacement)
        {
            //Requires
            Lanlavik.Requires.NotNull(degustFamDetail, nameof(degustFamDetail));

            // Each call assigns a fresh identifier, so re-initialising an existing line gives it a
            // new identity.
            degustFamDetail.Id = Guid.NewGuid();

            //On récupère le guid de l'entité parente.
            degustFamDetail.DegustFamId = degustFamId;

            //On récupère le type de sortie.
            degustFamDetail.TypeSortie = typeSortie;

            //Par défaut le paiement des droits est décochée.
            degustFamDetail.PaiementDroit = false;

            // The default location applies only when it is bound to a depot; otherwise any
            // previous EmpltId is cleared.
            if (emplacement != null && !emplacement.DepotId.IsNullOrEmpty())
            {
                degustFamDetail.EmpltId = emplacement.EmplacementId;
            }
            else
            {
                degustFamDetail.EmpltId = null;
            }
        }

        /// <summary>
        /// Contrôles associés à la capsule
        /// </summary>
        /// <param name="detail">Détail dégustation fabrications spéciales</param>
        /// <param name="capsuleUtilise">Capsule utilisée du détail</param>
        /// <param name="condiLoge">Condi logé ou non</param>
        public static BusinessResult ControlerCapsule(DegustFamDetail detail, Capsule capsuleUtilise, Boolean condiLoge)
        {
            Lanlavik.Requires.NotNull(detail, nameof(detail));
            Lanlavik.Requires.NotNull(capsuleUtilise, nameof(capsuleUtilise));

            BusinessResult gestionErreurs = new BusinessResult();

            // Duty-paid and non-duty-paid products share the rule that CRD or NEUTRA capsules
            // require packed (logé) goods. Only duty-paid products also reject NEUTRA capsules on
            // packed goods, so NEUTRA is always an error there.
            if (String.Equals(detail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                if (CapsuleRules.EstCapsuleCRD(capsuleUtilise.TypeDeCapsule))
                {
                    if (!condiLoge)
                    {
                        gestionErreurs.AddError<Guid?>(() => detail.CapsuleId, BusinessErrorKindsGestionCom.DegustFam.CapsVracIncompatible, BusinessErrorResGestionCom.DegustFam.CapsVracIncompatible);
                    }
                }
                else if (capsuleUtilise.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Neutre)
                {
                    // Au plus une des deux conditions suivantes est vérifiée (risque d'erreurs ou d'avertissements).
                    if (condiLoge)
                    {
                        // Condi logés & capsules NEUTRA incompatibles
                        gestionErreurs.AddError<Guid?>(() => detail.CapsuleId, BusinessErrorKindsGestionCom.DegustFam.CapsNeutAcquitIncompatible, BusinessErrorResGestionCom.DegustFam.CapsNeutAcquitIncompatible);
                    }
                    else
                    {
                        // Condi en vrac & capsules NEUTRA incompatibles
                        gestionErreurs.AddError<Guid?>(() => detail.CapsuleId, BusinessErrorKindsGestionCom.DegustFam.CapsVracIncompatible, BusinessErrorResGestionCom.DegustFam.CapsVracIncompatible);
                    }
                }
            }
            else
            {
                // Under any holding other than duty-paid, a capsule type that is neither CRD nor
                // NEUTRA raises no error.
                if (CapsuleRules.EstCapsuleCRD(capsuleUtilise.TypeDeCapsule))
                {
                    if (!condiLoge)
                    {
                        gestionErreurs.AddError<Guid?>(() => detail.CapsuleId, BusinessErrorKindsGestionCom.DegustFam.CapsVracIncompatible, BusinessErrorResGestionCom.DegustFam.CapsVracIncompatible);
                    }
                }
                else if (capsuleUtilise.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Neutre)
                {
                    if (!condiLoge)
                    {
                        gestionErreurs.AddError<Guid?>(() => detail.CapsuleId, BusinessErrorKindsGestionCom.DegustFam.CapsVracIncompatible, BusinessErrorResGestionCom.DegustFam.CapsVracIncompatible);
                    }
                }
            }

            // An empty result means the capsule is accepted for this line.
            return gestionErreurs;
        }
    }
}
