namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.GC.GestionCom.Stock.DAL;

    /// <summary>
    /// Accès BDD pour les mises en bouteille
    /// </summary>
    public class MisesBtVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimenter la FournisseurMisesBtMvtComptaMat pour les mises en bouteilles
        /// </summary>
        /// <param name="exoComptaSocieNegociant">La société avec les exercices tels qu'ils sont configurés pour cette société.</param>
        /// <param name="listProduitId">La liste des produits identifiants.</param>
        /// <param name="listeProduitDerive">La listes des produits dérivés.</param>
        /// <param name="listLotId">La listes des numéros de lot.</param>
        /// <param name="listCondiId">La listes des numéros de conditionnement</param>
        /// <param name="listeEmbalId">La liste des identifiants des emballages.</param>
        /// <param name="listeDepotId">La listes des dépots.</param>
        /// <param name="listeContenantId">La liste des identfiants des contenants.</param>
        /// <param name="depotId">L'identifiant du dépôt.</param>
        /// <param name="societeId">L'identifiant de la société.</param>
        /// <param name="dateMvt">La date du mouvement.</param>
        /// <param name="pieceReference">Le numéro de pièce du mouvement.</param>
        /// <param name="produitVracId">l'identifiant du produit</param>
        /// <param name="libEmbouteilleur">Le libelle de l'embouteilleur.</param>
        /// <param name="produitCuverieObtenuId">L'identifiant du produit obtenu en cuverie.</param>
        /// <param name="gestionErreur">Le contexte d'erreur.</param>
        /// <returns>Retourne le remplissage des données du fournisseur mise en bouteille.</returns>
        public FournisseurMisesBtMvtComptaMat AlimenterMisesBtFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> listProduitId, List<ParametreCst.ProduitDerive> listeProduitDerive, List<Guid> listLotId, List<Guid> listCondiId, List<Guid> listeEmbalId, List<Guid> listeDepotId, List<Guid> listeContenantId, Guid depotId, Guid societeId, DateTime dateMvt, string pieceReference, Guid produitVracId, string libEmbouteilleur, Guid? produitCuverieObtenuId, Lanlavik.Data.BusinessResult gestionErreur)
        {
            Lanlavik.Requires.NotNull(listeEmbalId, "listeEmbalId");
            Lanlavik.Requires.NotNull(gestionErreur, "gestionErreur");

            // Only the accounting periods and the product obtained in the vat are set here;
            // everything else comes from the base loader called next.
            FournisseurMisesBtMvtComptaMat fournisseurDeDonnee = new FournisseurMisesBtMvtComptaMat() { ExoComptaSocieNegociant = exoComptaSocieNegociant, ProduitCuverieObtenuId = produitCuverieObtenuId };            
            // Passes null for the three slots this entry type doesn't use. Errors from the loading
            // go into gestionErreur and are not thrown, so the caller must check IsSuccess.
            this.AlimenterFournisseurDonnees(fournisseurDeDonnee, listProduitId, listeProduitDerive, listLotId, listeDepotId, depotId, societeId, dateMvt, pieceReference, listCondiId, null, null, null, listeContenantId, gestionErreur);
            // The bottler label is set even when loading failed, so the returned object always
            // carries it.
            fournisseurDeDonnee.LibEmbouteilleur = libEmbouteilleur;

            if (gestionErreur.IsSuccess)
            {
                // Looks the bulk product up among the products just loaded. If it was not in
                // listProduitId the lookup gives null and both attachments below are skipped.
                Produit produit = fournisseurDeDonnee.ProduitUtilise(produitVracId);
                // Bulk wine and spirit products get no packaging, so only a non-bulk product can
                // bring in its own packaging.
                if ((produit != null) && (!string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)))
                {
                    // conditionnement joint spécifiquement s'il est associé au produit (et pas du vrac).
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
                    {
                        Conditionnement condi = fournisseurDeDonnee.CondiUtilise(produit.CondiProduitId);
                        // Checking the dictionary first keeps Add from failing on a key that is
                        // already there.
                        if (condi == null) //On ne charge que si il n'est pas deja dans le dico
                        { 
                            // A packaging that cannot be loaded gives null and is just left out.
                            // Any database error is recorded in gestionErreur.
                            condi = ProduitDAL.ChargerConditionnementParId(produit.CondiProduitId.Value, gestionErreur);
                            if (condi != null)
                            {
                                fournisseurDeDonnee.DicoConditionnement.Add(condi.Id, condi);
                            }
                        }
                    }
                }

                // emballage joint spécifiquement s'il est associé au produit
                if ((produit != null) && (!Lanlavik.GuidHelper.IsNullOrEmpty(produit.EmballageId)))
                {
                    // This changes the caller's list in place: the product's packaging is added
                    // once, even if the caller passed it in already. The packaging itself is not
                    // loaded here, so the caller must use the updated list.
                    if (listeEmbalId.IndexOf(produit.EmballageId.Value) == -1)
                    {
                        listeEmbalId.Add(produit.EmballageId.Value);
                    }
                }
            }

            // The returned object is always non-null, even on failure. Success has to be read from
            // gestionErreur.
            return fournisseurDeDonnee;
        }
    }
}
