namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.GestionCom.Produits;

    /// <summary>
    /// Accès BDD pour les mutages
    /// </summary>
    public class MutageTransformationBdd : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimenter la FournisseurMutageMvtComptaMat pour les mutages
        /// </summary>
        /// <param name="listProduitId">La liste des produits identifiants</param>
        /// <param name="listLotId">La listes des numéros de lot</param>
        /// <param name="listeDepotId">La listes des dépots</param>
        /// <param name="listeDepotSociete">La listes des dépots sociétes</param>
        /// <param name="pieceReference">Le numéro de pièce du mouvement</param>
        /// <param name="listeCondiId">La listes des numéros de conditionnement</param>
        /// <param name="listeContenantId">La liste des identifiants des contenants</param>
        /// <returns>Retourne le remplissage des données du fournisseur mvtcomptamat</returns>
        public BusinessResult<FournisseurMutageMvtComptaMat> AlimenterMutageFournisseurDonnees(List<Guid> listProduitId, List<Guid> listLotId, List<Guid> listeDepotId, List<DepotSociete> listeDepotSociete, string pieceReference, List<Guid> listeCondiId, List<Guid> listeContenantId)
        {
            BusinessResult<FournisseurMutageMvtComptaMat> serviceResult = new BusinessResult<FournisseurMutageMvtComptaMat>();
            // The value is set up front, so it is non-null even when loading fails.
            serviceResult.Value = new FournisseurMutageMvtComptaMat();

            BusinessResult gestionErreur = new BusinessResult();
            // Errors are collected in a separate result and then merged, so a failure stays
            // visible while the partly filled object is still returned.
            this.AlimenterFournisseurDonnees(serviceResult.Value, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listeCondiId, null, null, listeContenantId, gestionErreur);
            serviceResult.Merge(gestionErreur);

            return serviceResult;
        }
    }
}
