using System;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Interface pour transfert StockCommercialisable sur le serveur
    /// </summary>
    public interface ISaisieTransfertStockCommercialisable
    {
        /// <summary>
        /// Exporter le grille dans Excel
        /// </summary>
        void ExporterDansExcel();

        /// <summary>
        /// Exporter le grille dans press-papiers
        /// </summary>
        void ExporterDansPressePapiers();

        /// <summary>
        /// Imprimer la grille
        /// </summary>
        void Imprimer();
    }
}
