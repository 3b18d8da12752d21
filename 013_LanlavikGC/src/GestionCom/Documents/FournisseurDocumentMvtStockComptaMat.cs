using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Holds the data preloaded for a document's stock and excise movements; the lookups below only
    /// search these lists.
    /// </summary>
    public class FournisseurDocumentMvtStockComptaMat : FournisseurAncetreMvtBase
    {
        public List<Palette>                    ListePaletteUtilisee             { get; set; }
        public List<AssociationProduit>         ListeAssociationProduit          { get; set; }
        public List<AssociationProduitEntrFisc> ListeAssociationProduitEntrFisc  { get; set; }
        public Guid                             CondiVracId                      { get; set; }
        public bool                             IgnorerComptaMat                 { get; set; }

        public class AssociationProduit
        {
            public Guid     ProduitId       { get; set; }
            public Guid?    ProduitVracId   { get; set; }
            public Guid?    ProduitDeriveId { get; set; }
        }

        public class AssociationProduitEntrFisc
        {
            public Guid     ProduitId             { get; set; }
            public Guid     EntrFiscId            { get; set; }
            public string   DetentionDroitIdDefaut { get; set; }
        }

        /// <summary>
        /// Recupere l'objet Palette dans la liste des palettes indexée par palletteId
        /// </summary>
        /// <param name="PaletteId">PaletteId</param>
        /// <returns>Objet Palette</returns>
        public Palette PaletteUtilisee(Guid? PaletteId)
        {
            // A null id returns null without reading the list; any other id requires
            // ListePaletteUtilisee to be set.
            if (PaletteId.HasValue)
            {
                return ListePaletteUtilisee.Find(palette => GuidHelper.IsEqual(palette.Id, PaletteId));
            }

            return null;
        }

        /// <summary>
        /// Recupere le Produit 
        /// </summary>
        /// <param name="ProduitId">l'id du produit base demandé</param>
        /// <returns>l'objet Produit de base</returns>
        public Produit ProduitVracUtilise(Guid ProduitId)
        {
            // Returns the bulk product of the first association whose ProduitId matches; null when
            // there is none.
            AssociationProduit association = this.ListeAssociationProduit.Find(p => GuidHelper.IsEqual(p.ProduitId, ProduitId));
            if (association != null)
            {
                return ProduitUtilise(association.ProduitVracId);
            }

            return null;
        }

        /// <summary>
        /// Recupere le Produit 
        /// </summary>
        /// <param name="ProduitId">l'id du produit base demandé</param>
        /// <returns>l'objet Produit de base</returns>
        public Produit ProduitDeriveUtilise(Guid ProduitId)
        {
            AssociationProduit association = this.ListeAssociationProduit.Find(p => GuidHelper.IsEqual(p.ProduitId, ProduitId));
            // An empty derived id is treated like a missing one, and null is returned.
            if (association != null && !GuidHelper.IsNullOrEmpty(association.ProduitDeriveId))
            {
                return ProduitUtilise(association.ProduitDeriveId.Value);
            }

            return null;
        }

        /// <summary>
        /// Recupere la détention droit du produit dans un entrepot fiscal
        /// </summary>
        /// <param name="ProduitId">ProduitId</param>
        /// <param name="EntrFiscId">EntrFiscId</param>
        /// <returns>le code de la détention droit</returns>
        public string DetentionDroitIdDefaut(Guid ProduitId, Guid EntrFiscId)
        {
            // The match needs both the product and the fiscal warehouse; only the first matching
            // entry is used.
            AssociationProduitEntrFisc association = this.ListeAssociationProduitEntrFisc.Find(p => GuidHelper.IsEqual(p.ProduitId, ProduitId)
                                                                                             && GuidHelper.IsEqual(p.EntrFiscId, EntrFiscId));
            if (association != null)
            {
                return association.DetentionDroitIdDefaut;
            }

            // With no association the result is an empty string, not null.
            return "";
        }

    }
}
