using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using TypeCapsule = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.TypeCapsule;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Regles propres au Beaujolais relatifs à la DRM demat
    /// </summary>
    public static partial class DematerialisationBeaujolaisRules
    {
        #region GENERALE
        /// <summary>
        /// Donne la categorie fiscale d'une capsule
        /// </summary>
        /// <remarks>
        /// Est appele si la couleur de la capsule n'est pas mousseuse ou tranquille
        /// </remarks>
        /// <param name="iteration">Ligne de balance CAPSU</param>
        /// <returns>La categorie fiscale de la capsule</returns>
        private static FiscaliteCapsule? DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // Les types de capsule A (Plastique)
            // Les types de capsule D (Metal)
            if (String.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue(TypeCapsuleEnum.Plastique), StringComparison.OrdinalIgnoreCase)
                || String.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue(TypeCapsuleEnum.Metal), StringComparison.OrdinalIgnoreCase))
            {
                // Fiscalité catégorie A
                return FiscaliteCapsule.CategorieA;
            }

            // Les types de capsule B (Liege naturel)
            if (String.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue(TypeCapsuleEnum.Bouchon), StringComparison.OrdinalIgnoreCase))
            {
                // Fiscalité catégorie B
                return FiscaliteCapsule.CategorieB;
            }

            // Any capsule type other than plastic, metal or cork gives null, as does a null
            // TypeCapsule. Callers must handle a missing category.
            return null;
        }

        /// <summary>
        /// Donne le type de capsule
        /// </summary>
        /// <param name="iteration">Iteration DRMBalanceIterationCAPSUDemat</param>
        /// <returns>Le type de capsule</returns>
        private static TypeCapsule? DonnerTypeCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // The sparkling check runs before the still check, so a colour matching both is
            // classed as sparkling.
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                return TypeCapsule.Mousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                return TypeCapsule.Tranquille;
            }

            // Null means the colour is neither sparkling nor still. Callers then fall back to the
            // fiscal category.
            return null;
        }

        /// <summary>
        /// Donne true si le mouvement est un mouvement de manipulation
        /// </summary>
        /// <param name="iteration">Ligne de balance</param>
        /// <returns>True si le mouvement est un mouvement de manipulation, false sinon</returns>
        private static bool EstMouvementManipulation(DRMBalanceIterationBALAN iteration)
        {
            // Both manipulation exits and internal manipulation entries count, so this does not
            // tell entries from exits. Nature codes are compared ignoring case.
            return String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ManipulationSortie), StringComparison.OrdinalIgnoreCase)
                   || String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ManipulationInterneSortie), StringComparison.OrdinalIgnoreCase)
                   || String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ManipulationInterneEntree), StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region ENTREES

        /// <summary>
        /// Donne true si c une une entrée SV12
        /// </summary>
        /// <param name="iteration">Ligne de balance</param>
        /// <param name="statutDeclarant">Statut du déclarant</param>
        /// <returns>True si c une une entrée SV12</returns>
        private static bool EstEntreeSV12(DRMBalanceIterationBALAN iteration, StatutDeclarantEnum statutDeclarant)
        {
            // Grape purchases count as SV12 entries only when the declarant is a Detenteur. The
            // same movement for any other status returns false.
            return String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.AchatVendange), StringComparison.OrdinalIgnoreCase)
                   && statutDeclarant == StatutDeclarantEnum.Detenteur;
        }

        #endregion

        #region SORTIES

        /// <summary>
        /// Donne true si l'iteration correspond a une DSA ssi CRD
        /// </summary>
        /// <remarks>
        /// Pour cette definition, on regarde simplement le mode de circulation
        /// </remarks>
        /// <param name="iteration">Ligne de balance</param>
        /// <returns>true si l'iteration correspond a une DSA ssi CRD, false sinon</returns>
        private static bool EstSortieCRD(DRMBalanceIterationBALAN iteration)
        {
            // Either test is enough: a circulation mode of CRDDonneEnregistree, or the shared rule
            // for exits with paid CRD. Only the mode is read directly; the rest is delegated.
            return Object.Equals(iteration.ModeCircu, ModeCirculation.CRDDonneEnregistree)
                || DematerialisationRules.EstDSAAvecCRDAcquittes(iteration);
        }

        /// <summary>
        /// Donne true si l'iteration correspond a une DSA ssi Facture
        /// </summary>
        /// <remarks>
        /// Pour cette definition, on regarde simplement le mode de circulation et le flag sortie taxable
        /// </remarks>
        /// <param name="iteration">Ligne de balance</param>
        /// <returns>true si l'iteration correspond a une DSA ssi Facture, false sinon</returns>
        private static bool EstSortieDSAFacture(DRMBalanceIterationBALAN iteration)
        {
            return (Object.Equals(iteration.ModeCircu, ModeCirculation.AvecVisaCRD)
                    || Object.Equals(iteration.ModeCircu, ModeCirculation.Normal))
                   && String.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                   && !String.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
