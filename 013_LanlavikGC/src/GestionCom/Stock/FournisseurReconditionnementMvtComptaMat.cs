using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Provider dynamique sur les mouvements comptalité matières et stock produit.
    /// </summary>
    public class FournisseurReconditionnementMvtComptaMat : FournisseurAncetreMvtBase, IReconditionnementRulesDataProvider
    {
        #region  PROPRIETES

        /// <summary>
        /// Libellé pour le titre du mouvement.
        /// </summary>
        public string LibelleTitreMvt
        {
            get;
            set;
        }

        /// <summary>
        /// Reconditionnement à traiter.
        /// </summary>
        public Reconditionnement ReconditionnementATraiter
        {
            // Most provider methods read their dates and ids from this object, so it must be
            // assigned before the provider is used.
            get;
            set;
        }

        /// <summary>
        /// Quantité seuil, utilisée pour le contrôle de stock du produit.
        /// </summary>
        public double? QuantiteSeuil 
        {
            get;
            set;
        }

        /// <summary>
        /// Quantité disponible, utilisée pour le contrôle de stock du produit.
        /// </summary>
        /// <remarks>
        /// Exemple : Stock dispo et Gestion du terrain.
        /// </remarks>
        public double? QuantiteDispo 
        {
            get;
            set;
        }

        #endregion

        #region IResultManuelStockProduitRulesDataProvider Membres

        /// <summary>
        /// Première étape pour contrôler un stock produit.
        /// Renvoie le conditionnement associé au stock produit saisis.
        /// </summary>
        /// <param name="conditionnementId">Id du conditionnement.</param>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Conditionnement> DonnerConditionnement(Guid conditionnementId)
        {
            // The result carries no error when the id is missing, so callers must test Value,
            // which stays null for an unknown packaging id.
            BusinessResult<Conditionnement> result = new BusinessResult<Conditionnement>();
            Conditionnement conditionnement;
            if (this.DicoConditionnement.TryGetValue(conditionnementId, out conditionnement))
            {
                result.Value = conditionnement;
            }

            return result;
        }

        /// <summary>
        /// Renvoie la date de travail.
        /// </summary>
        /// <returns>Un objet date.</returns>
        public DateTime DonnerDateTravail()
        {
            // ReconditionnementATraiter must be set before any of these provider methods is
            // called, since they all read from it without a null check.
            return this.ReconditionnementATraiter.Dt;
        }

        /// <summary>
        /// Renvoie un dépôt selon son id.
        /// </summary>
        /// <param name="depotId">Id du dépôt.</param> 
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Depot> DonnerDepot(Guid depotId)
        {
            BusinessResult<Depot> result = new BusinessResult<Depot>();
            Depot depot;
            // An unknown depot id leaves Value null and adds no error, so a missing depot cannot
            // be told apart from an empty result by IsSuccess alone.
            if (this.DicoDepot.TryGetValue(depotId, out depot))
            {
                result.Value = depot;
            }

            return result;
        }

        /// <summary>
        /// Renvoie l'id du dépot saisis.
        /// </summary>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Guid> DonnerDepotId()
        {
            // The depot id is read straight from the repackaging, so it reflects the entry being
            // processed, not any depot loaded in the dictionaries.
            return new BusinessResult<Guid> { Value = this.ReconditionnementATraiter.DepotId };
        }

        /// <summary>
        /// Renvoie l'id de l'emplacement saisis.
        /// </summary>
        /// <param name="depotId">Id du dépôt.</param>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Guid> DonnerEmplacementId(Guid depotId)
        {
            // The depotId argument is ignored and the location always comes from the repackaging;
            // EmplacementId must be filled, because reading Value on an empty nullable throws
            // InvalidOperationException.
            return new BusinessResult<Guid> { Value = this.ReconditionnementATraiter.EmplacementId.Value };
        }

        /// <summary>
        /// Renvoie l'id de produit saisis.
        /// </summary>
        /// <param name="produitId">Id du produit saisis.</param>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<FamArt> DonnerFamArtPourProduitId(Guid produitId)
        {
            BusinessResult<FamArt> value = new BusinessResult<FamArt>();
            FamArt famArt;
            Produit pdt;
            // A family is returned only when the product is in the dictionary, has a family id,
            // and that family is itself loaded; any missing link leaves Value null with no error.
            if (this.DicoProduit.TryGetValue(produitId, out pdt) &&
                pdt.FamPdtId.HasValue &&
                this.DicoFamArt.TryGetValue(pdt.FamPdtId.Value, out famArt))
            {
                value.Value = famArt;
            }

            return value;
        }

        /// <summary>
        /// Renvoie le produit associé à l'Id passé en paramètre.
        /// </summary>
        /// <param name="produitId">Id du produit saisis.</param>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            BusinessResult<Produit> br = new BusinessResult<Produit>();
            Produit produit;
            // As with the other lookups, an unknown product id gives a successful result whose
            // Value is null.
            if (this.DicoProduit.TryGetValue(produitId, out produit))
            {
                br.Value = produit;
            }
            
            return br;
        }

        /// <summary>
        /// Renvoie l'identifiant de la société, actuellement chargée en session.
        /// </summary>
        /// <returns>Un objet BusinessResult.</returns>
        public BusinessResult<Guid> DonnerSocieteId()
        {
            // The company id comes from the repackaging being processed, so it only matches the
            // session company if the repackaging was built for it.
            return new BusinessResult<Guid> { Value = this.ReconditionnementATraiter.SocieteId };
        }

        /// <summary>
        /// Renvoie la quantité du stock dispo en fonction de l'emplacement choisis.
        /// </summary>
        /// <param name="emplacementId">Id du lieu de stockage (emplacement).</param>
        /// <returns>Objet Value.</returns>
        public double? DonnerStockDisponible(Guid? emplacementId)
        {
            // The location argument is ignored: the quantity is whatever the caller stored in
            // QuantiteDispo, and null if it was never set.
            return this.QuantiteDispo;
        }

        #endregion
    }
}
