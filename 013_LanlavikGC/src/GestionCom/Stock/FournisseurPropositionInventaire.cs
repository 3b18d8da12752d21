using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Data used to propose a count; every collection is created empty and only filled, never
    /// replaced.
    /// </summary>
    public class FournisseurPropositionInventaire : FournisseurInventaire
    {
        /// <summary>
        /// Liste de la dt de fin de production pour chaque dépot
        /// </summary>
        public Dictionary<Guid, DateTime?> DicoDepotDtFinProduction
        {
            get;
        } = new Dictionary<Guid, DateTime?>();


        /// <summary>
        /// Liste des détails d'inventaire précédent.
        /// </summary>
        public List<InventaireDetail> ListeDetailExistant { get; } = new List<InventaireDetail>();

        /// <summary>
        /// Liste des produits non gérés en stock.
        /// </summary>
        public List<Guid> ListeProduitIdNonGereEnStock { get; } = new List<Guid>();

        /// <summary>
        /// Dictionnaire des résultats stock groupés par produit.
        /// </summary>
        public Dictionary<Guid, List<CalculStockResultat>> DicoResultatParProduit { get; } = new Dictionary<Guid, List<CalculStockResultat>>();

        /// <summary>
        /// Liste des dépôts d'éléboration
        /// </summary>
        public List<DepotSociete> ListeDepotSociete { get; } = new List<DepotSociete>();

    }
}
