using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Supplies the data read while turning a count into a stock movement.
    /// </summary>
    public class FournisseurInventaire : FournisseurAncetreMvtBase
    {

        /// <summary>
        /// Propriété : Libellé de l'inventaire
        /// </summary>
        public String LibInventaire { get; set; }

        /// <summary>
        /// Liste le stock par degré
        /// </summary>
        public List<CalculStockResultat> ListeStockParDegre { get; set; }


        /// <summary>
        /// Property
        /// </summary>
        public bool ContextePurge { get; set; }

    }
}
