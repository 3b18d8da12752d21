using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service for products. Adds, changes and deletions are saved in one DAL call after the type
    /// change check.
    /// </summary>
    public class ProduitService : Lanlavik.ServiceModel.ServiceBase, IProduitService
    {
        /// <summary>
        /// Récupère la liste de tous les produits.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des produits</returns>
        public List<Produit> ChargerProduits(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();
            // All products, as loaded by the DAL.
            return ProduitDAL.ChargerProduits(br);
        }

        /// <summary>
        /// Enregistre les produits dans la base de données.
        /// </summary>
        /// <param name="produitsAjoutes">Produits à ajouter</param>
        /// <param name="produitsModifies">Produits à modifier</param>
        /// <param name="produitsSupprimesId">Produits à supprimer</param>
        /// <param name="br">br</param>
        public void SauverProduits(IList<Produit> produitsAjoutes, IList<Produit> produitsModifies, IList<Guid> produitsSupprimesId, out BusinessResult br)
        {
            // All three lists are handed to the DAL together. Only the modified products are
            // checked beforehand.
            br = new BusinessResult();

            BusinessResult<bool> brExisteDejaProduitDansContenu = null;
            BusinessResult<Produit> brRecupereProduit = null;

            var contenuService = new Traçabilite.ContenuService();

            // boucle sur les produits à modifier pour vérifier que les produitsModifies n'ont pas de changement de type
            foreach (Produit produit in produitsModifies)
            {
                // on récupère le produit en base
                brRecupereProduit = ProduitDAL.ChargerProduitParProduitId(produit.Id);
                br.Merge(brRecupereProduit);

                if (!br.IsSuccess)
                {
                    // A load failure stops both the check and the save.
                    return;
                }

                //si le produit est en base...
                if (brRecupereProduit.Value != null)
                {
                    // on recupère le type
                    // on vérifie que le type est différent
                    if (!produit.TypeProduitId.Equals(brRecupereProduit.Value.TypeProduitId))
                    {
                        //on vérifie que le produit n'est pas utilisé
                        brExisteDejaProduitDansContenu = contenuService.ExisterContenuPourProduitId(produit.Id);
                        br.Merge(brExisteDejaProduitDansContenu);
                        if (!brExisteDejaProduitDansContenu.IsSuccess)
                        {
                            // A failed usage lookup ends the save. Its error is already merged
                            // into br.
                            return;
                        }
                        if (brExisteDejaProduitDansContenu.Value)
                        {
                            // Errors are collected for every modified product before stopping, so
                            // the caller sees all of them at once.
                            br.AddError(() => produit.TypeProduitId, BusinessErrorKindsCuverie.Produit.ProduitDejaUtilise, BusinessErrorResCuverie.Produit.ProduitDejaUtilise);
                        }
                    }
                }
            }

            if (!br.IsSuccess)
            { 
                // Any type change error blocks the whole save, including the adds and deletions.
                return;
            }

            // on sauve les produits
            ProduitDAL.SauverProduits(produitsAjoutes, produitsModifies, produitsSupprimesId, br);
        }

        /// <summary>
        /// Charger le produit à partir de son Id
        /// </summary>
        /// <param name="produitId">Id du produit à charger.</param>
        /// <returns>Produit si trouvé dans la BD, null sinon</returns>
        public BusinessResult<Produit> ChargerProduitParProduitId(Guid produitId)
        {
            // Appel de la méthode charger produit par Id
            return ProduitDAL.ChargerProduitParProduitId(produitId);
        }
    }
}
