namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Rules;

    /// <summary>
    /// Classe de transformation de la chaptalisation vers la comptabilité matière
    /// </summary>
    public class ChaptalisationVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Permet d'alimenter les données liées à la chaptalisation et de ses manipulations ultérieures dans la classe fournisseur de données de comptabilité matière.
        /// </summary>
        /// <param name="exoComptaSocieNegociant">L'exercice comptable matiere de la société.</param>
        /// <param name="ListProduitId">La liste des ids des produits.</param>
        /// <param name="ListLotId">La liste des ids des lots</param>
        /// <param name="ListCondiId">La liste des ids des conditionnements</param>
        /// <param name="listeEmbalId">La liste des embalages.</param>
        /// <param name="DepotId">L'id du dépot concerné.</param>
        /// <param name="SocieteId">L'id de la société.</param>
        /// <param name="DateMvt">La date de l'opération concernée.</param>
        /// <param name="PieceReference">La référence de l'opération concernée.</param>
        /// <param name="produitVracId">Le produit pour déterminer le conditionnement.</param>
        /// <param name="gestionErreur">Gestion des erreurs</param>
        /// <returns>Fournisseur de données de compta matière alimentés</returns>
        public FournisseurChaptalisationMvtComptaMat AlimenterChaptalisationFournisseurDonnees(
                        ExoComptaMat exoComptaSocieNegociant,
                        List<Guid> ListProduitId,
                        List<Guid> ListLotId,
                        List<Guid> ListCondiId,
                        List<Guid> listeEmbalId,
                        Guid DepotId,
                        Guid SocieteId,
                        DateTime DateMvt,
                        string PieceReference,
                        Guid produitVracId,
                        BusinessResult gestionErreur)
        {
            Requires.NotNull(gestionErreur, "gestionErreur");
            Requires.NotNull(listeEmbalId, "listeEmbalId");
            var fournisseurDonnees = new FournisseurChaptalisationMvtComptaMat();

            fournisseurDonnees.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            List<Guid> listeVendeId = new List<Guid>();
            // An empty depot id is not added, leaving the seller list empty.
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                listeVendeId.Add(DepotId);
            }

            // The null arguments leave the optional data sources of the base loader unused for
            // chaptalisation.
            this.AlimenterFournisseurDonnees(fournisseurDonnees, ListProduitId, ListLotId, listeVendeId, DepotId, SocieteId, DateMvt, PieceReference, ListCondiId, null, null, null, null, gestionErreur);

            if (gestionErreur.IsSuccess)
            {
                // The product used to pick packaging is the chaptalisation product passed in as
                // produitVracId.
                var produit = fournisseurDonnees.ProduitUtilise(produitVracId);
#pragma warning disable CA1062 // Valider les arguments des méthodes publiques
                // Only products that are not bulk wine or alcohol and that have their own
                // packaging need that packaging loaded.
                if (produit != null && !string.Equals(produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) && !GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
#pragma warning restore CA1062 // Valider les arguments des méthodes publiques
                {
                    // The packaging is loaded from the database only when it is not already in the
                    // dictionary, which avoids a duplicate key on Add.
                    var condiProduit = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
                    if (condiProduit == null)
                    {
                        // on charge le condi rattaché au produit
                        condiProduit = Produits.DAL.ProduitDAL.ChargerConditionnementParId(produit.CondiProduitId.Value, gestionErreur);
                        if (condiProduit != null)
                        {
                            fournisseurDonnees.DicoConditionnement.Add(condiProduit.Id, condiProduit);
                        }
                    }
                }

                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
                {
                    // The caller's list is modified in place, with the product packaging added
                    // once.
                    if (listeEmbalId.IndexOf(produit.EmballageId.Value) == -1)
                    {
                        listeEmbalId.Add(produit.EmballageId.Value);
                    }
                }
            }

            return fournisseurDonnees;
        }
    }
}
