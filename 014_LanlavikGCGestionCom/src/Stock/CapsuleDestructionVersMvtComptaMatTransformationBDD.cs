using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Tranformation des CapsuleDestruction en FournisseurCapsuleDestructionMvtComptaMat pour comptamat, il recupere les informations de la BDD
    /// </summary>
    public class CapsuleDestructionVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimente les données nécessaires à la gestion des mouvements comptables,
        /// pour les mouvements de capsule destruction
        /// </summary>
        /// <param name="exoComptaSocieNegociant">Exercice comptable matière de l'opérateur du mouvement</param>
        /// <param name="ListProduitId">Identifiants des produits utilisés</param>
        /// <param name="ListLotId">Identifiants des lots utilisés</param>
        /// <param name="ListCondiId">Identifiants des conditionnements utilisés</param>
        /// <param name="listeEmbalId">Identifiants des emballages utilisés</param>
        /// <param name="DepotId">Id du dépôt de référence pour le mouvement</param>
        /// <param name="SocieteId">Id de la société de référence pour le mouvement</param>
        /// <param name="DateMvt">Date référence du mouvement</param>
        /// <param name="PieceReference">N° de référence du mouvement dans le logiciel d'origine, par exemple numéro de pièce de l'écriture de cave</param>
        /// <param name="produitVracId">Id du produit concerné</param>
        /// <param name="gestionErreur">Erreurs</param>
        /// <returns>Données récupérées</returns>
        public FournisseurCapsuleDestructionMvtComptaMat AlimenterCapsuleDestructionFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, List<Guid> listeEmbalId,
            Guid DepotId, Guid SocieteId, DateTime DateMvt, string PieceReference, Guid produitVracId, BusinessResult gestionErreur)
        {
            // The exercise is set before the base alimentation, so it is already on the provider
            // while that runs.
            FournisseurCapsuleDestructionMvtComptaMat alimentationResultat = new FournisseurCapsuleDestructionMvtComptaMat();
            alimentationResultat.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            List<Guid> noChangeList = new List<Guid>();
            List<Guid> listeDepotId = new List<Guid>();

            // An empty depot id gives an empty depot list. DepotId itself is still passed on
            // unchanged as the reference depot.
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                listeDepotId.Add(DepotId);
            }

            this.AlimenterFournisseurDonnees(alimentationResultat, ListProduitId,
                ListLotId, listeDepotId, DepotId, SocieteId, DateMvt, PieceReference,
                ListCondiId, noChangeList, null, null, null, gestionErreur);

            if (gestionErreur.IsSuccess)
            {
                // Looks up the product that the base alimentation loaded. A null result skips both
                // the packaging and the wrapping steps.
                Produit prod = alimentationResultat.ProduitUtilise(produitVracId);

                // recuperation du conditionnement du produit
                if (prod != null && prod.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC &&
                    !GuidHelper.IsNullOrEmpty(prod.CondiProduitId))
                {
                    Conditionnement prodCondi = alimentationResultat.CondiUtilise(prod.CondiProduitId);
                    // A conditioning already in the provider is not reloaded, and its dictionary
                    // key is not added twice.
                    if (prodCondi == null)
                    {
                        Guid condiId = prod.CondiProduitId.Value;
                        prodCondi = ProduitDAL.ChargerConditionnementParId(condiId, gestionErreur);
                        if (prodCondi != null)
                        {
                            alimentationResultat.DicoConditionnement.Add(prodCondi.Id, prodCondi);
                        }
                    }
                }
                // Recupérer les ID des emballages
                if (prod != null && !GuidHelper.IsNullOrEmpty(prod.EmballageId))
                {
                    // The caller's list is changed in place, and only once per id. It is read
                    // after the base call, so it does not feed this alimentation.
                    if (listeEmbalId.IndexOf(prod.EmballageId.Value) == -1)
                    {
                        listeEmbalId.Add(prod.EmballageId.Value);
                    }
                }
            }

            return alimentationResultat;
        }
    }
}
