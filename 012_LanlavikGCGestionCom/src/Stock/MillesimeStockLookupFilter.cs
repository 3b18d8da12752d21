using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Filtre utilisé pour les lookups des millésimes des stocks.
    /// </summary>
    public class MillesimeStockLookupFilter
    {
        /// <summary>
        /// Identifiant unique du produit.
        /// </summary>
        public Guid? ProduitId { get; set; }

        /// <summary>
        /// Identifiant unique du depot.
        /// </summary>
        public Guid? DepotId { get; set; }

        /// <summary>
        /// Identifiant unique de la société.
        /// </summary>
        public Guid? SocieteId { get; set; }

        /// <summary>
        ///  Recherche sur les stocks utilisant l'unité de stock spécifiée.
        /// </summary>
        public string UniteStockId { get; set; }

        /// <summary>
        /// Restricts the lookup to stocks with this duty-holding code.
        /// </summary>
        public string DetentionDroitId { get; set; }
    }
}
