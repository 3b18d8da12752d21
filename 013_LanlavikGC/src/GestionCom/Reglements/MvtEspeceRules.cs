using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Classe de règle applicable aux mouvements espèces pour la caisse - en lien avec <see cref="Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece"/>
    /// </summary>
    public static class MvtEspeceRules
    {
        /// <summary>
        /// Contrôle unitaire de l'entité <paramref name="mvtEspece"/>
        /// </summary>
        /// <param name="mvtEspece">Mouvement caisse</param>
        /// <param name="montantSociete">Somme des mouvements pour la société du mouvement caisse en cours de vérification</param>
        /// <returns>Le résultat des erreurs de controles</returns>
        public static BusinessResult ControlerEntiteMvtEspece(TPVMvtEspece mvtEspece, decimal montantSociete)
        {
            BusinessResult bizResult = new BusinessResult();
            // Zero counts as invalid as well as negative amounts.
            if (mvtEspece.Montant <= 0.0M)
            {
                bizResult.AddError(() => mvtEspece.Montant
                 , BusinessErrorKindsGestionCom.MvtEspece.MontantPositif
                 , BusinessErrorResGestionCom.MvtEspece.MontantPositif);
            }
            if (Lanlavik.GuidHelper.IsNullOrEmpty(mvtEspece.SocieteId))
            {
                bizResult.AddError(() => mvtEspece.SocieteId
                 , BusinessErrorKindsGestionCom.MvtEspece.SocieteObligatoire
                 , BusinessErrorResGestionCom.MvtEspece.SocieteObligatoire);
            }
            // A withdrawal may not take the company's till below zero. For example, with 50 in the
            // till, taking out 50 passes and taking out 50.01 fails. Deposits are not limited.
            if (montantSociete - mvtEspece.Montant < 0 && mvtEspece.SensId == ReglementCst.SensMvtEspece.Sortie)
            {
                bizResult.AddError(() => mvtEspece.Montant
                    , BusinessErrorKindsGestionCom.MvtEspece.MontantCaissePositif
                    , BusinessErrorResGestionCom.MvtEspece.MontantCaissePositif);
            }
            // The label is checked only for positive amounts, so an invalid amount gives only the
            // amount error.
            if (mvtEspece.Montant > 0 && mvtEspece.Libelle.IsNullOrEmpty() )
            {
                bizResult.AddError(() => mvtEspece.Libelle
                 , Common.BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire
                 , BusinessErrorResGestionCom.MvtEspece.LibelleObligatoire);

            }
            return bizResult;
        }

        /// <summary>
        /// Contrôle unitaire de l'entité <paramref name="categorieId"/>
        /// </summary>
        /// <param name="categorieId">Id catégorie d'un mouvement</param>
        /// <returns>Le résultat des erreurs de controles</returns>
        public static BusinessResult ControlerCategorieId(Guid categorieId)
        {
            BusinessResult bizResult = new BusinessResult();

            // An empty Guid counts as missing, the same as null.
            if (Lanlavik.GuidHelper.IsNullOrEmpty(categorieId))
            {
                bizResult.AddError(()=> categorieId
                    , Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire
                    , BusinessErrorResGestionCom.MvtEspece.NatureMvtObligatoire);
            }

            return bizResult;
        }
    }
}
