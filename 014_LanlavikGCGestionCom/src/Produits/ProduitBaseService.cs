using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.Common;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de services pour gérer les produits
    /// </summary>
    public class ProduitBaseService : Lanlavik.ServiceModel.ServiceBase, IProduitBaseService
    {
        /// <summary>
        /// Charger le produit de base dont l'Id est passé en paramètre
        /// </summary>
        /// <param name="id">Id du produit de base à charger</param>
        /// <param name="produitBaseChargement">paramètre chargement produit</param>
        /// <param name="br">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="ProduitBase"/>Produit métier de base</returns>
        public ProduitBase ChargerProduitBaseParId(Guid id, ProduitBaseChargementEnum produitBaseChargement, out BusinessResult br)
        {
            // A new result per call; the loading option passed in decides how much of the base
            // product the data layer fills.
            br = new BusinessResult();

            return ProduitBaseDAL.ChargerProduitBaseParId(id, produitBaseChargement, br);
        }

        /// <summary>
        /// Charger les produits de base dont les Ids sont passés en paramètre
        /// </summary>
        /// <param name="listeId">Liste des Ids des produits de base à charger</param>
        /// <param name="filtreCompl">Filtre complementaire</param>
        /// <param name="produitBaseChargement">paramètre chargement produit</param>
        /// <param name="br">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="ProduitBase"/>Produits métier de base</returns>
        public List<ProduitBase> ChargerListeProduitBaseParId(List<Guid> listeId, ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilterCompl filtreCompl, out BusinessResult br)
        {
            // The extra filter is passed through unchanged along with the loading option.
            br = new BusinessResult();

            return ProduitBaseDAL.ChargerListeProduitBaseParId(listeId, produitBaseChargement, filtreCompl, br);
        }

        /// <summary>
        /// Charger la liste d'identifiant des produits à afficher pour les TPV.
        /// </summary>
        /// <param name="filtres">filtre sur le produit</param>
        /// <param name="nombreProduit">Nombre de produit à charger</param>
        /// <returns>Liste d'identifiant de produit</returns>
        public BusinessResult<List<Guid>> ChargerListeIdProduitTPV(ProduitBaseChargementFilter filtres, int nombreProduit)
        {
            // nombreProduit is passed through as the upper bound of ids to return; the result
            // comes from the data layer with its own errors.
            return ProduitBaseDAL.ChargerListeIdProduitTPV(filtres, nombreProduit);
        }

        #region Charge les produits de bases

        /// <summary>
        /// Charge la liste des produits correspondants  à la liste des AppellationId passée en paramètre
        /// </summary>
        /// <param name="listeAppellationINAO">Liste des AppellationINAOId servant à charger les produits</param>
        /// <param name="produitBaseChargement">paramètre chargement produit</param>
        /// <returns>Liste de ProduitBase</returns>
        public static BusinessResult<List<ProduitBase>> ChargerListeProduitSelonAppellationINAO(List<int> listeAppellationINAO, ProduitBaseChargementEnum produitBaseChargement)
        {
            // Static so other services can call it without an instance; INAO appellation ids are
            // ints, not Guids.
            return ProduitBaseDAL.ChargerListeProduitSelonAppellationINAO(listeAppellationINAO, produitBaseChargement);
        }

        #endregion
    }
}
