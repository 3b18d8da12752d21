using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe qui peut servir de boîte à outils pour aider à la construction d'un FournisseurAchatCinqPourcentTransformationBdd
    /// (par exemple, à partir des valeurs de la BD).
    /// </summary>
    public class AchatCinqPourcentTransformationBdd : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimenter le conteneur de données pour la transformation en client stock (objets externes dans la BD).
        /// </summary>
        /// <param name="listProduitId">Les ids des produits qui seront utilisés.</param>
        /// <param name="listLotId">Les ids des lots qui seront utilisés (vide = tous).</param>
        /// <param name="listeDepotId">Les ids des dépôts qui seront utilisés (vide = tous).</param>
        /// <param name="listeDepotSociete">Les ids des DepotSociete rattachés aux mouvements concernés.</param>
        /// <param name="pieceReference">Référence à mettre dans le champ Pièce du client stock.</param>
        /// <param name="listeCondiId">La liste des conditionnements qui seront utilisés (vide = aucun).</param>
        /// <param name="listeContenantId">La liste des contenants qui seront utilisés (vide = aucun).</param>
        /// <returns>BusinessResult&amp;lt;FournisseurAchatCinqPourcentMvtComptaMat&amp;gt;.</returns>
        public BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> AlimenterAchatCinqPourcentFournisseurDonnees(
                                                                                List<Guid> listProduitId,
                                                                                List<Guid> listLotId,
                                                                                List<Guid> listeDepotId,
                                                                                List<DepotSociete> listeDepotSociete,
                                                                                string pieceReference,
                                                                                List<Guid> listeCondiId,
                                                                                List<Guid> listeContenantId)
        {
            // Value is created up front, so callers get a non-null container even when the filling
            // fails.
            BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> fournisseurResult = new BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> ()
            {
                Value = new FournisseurAchatCinqPourcentMvtComptaMat()
            };

            BusinessResult check = new BusinessResult();
            // The base-class filler takes more lists than this overload exposes. The two extra
            // slots are passed as null, and the contents are left for the base class to interpret.
            this.AlimenterFournisseurDonnees(fournisseurResult.Value, listProduitId, listLotId, listeDepotId,
                listeDepotSociete, pieceReference, listeCondiId, null, null, listeContenantId, check);
            // Failures from the filling are merged, and the partly filled Value is still returned,
            // so callers must check IsSuccess before using it.
            fournisseurResult.Merge(check);

            return fournisseurResult;
        }
    }
}
