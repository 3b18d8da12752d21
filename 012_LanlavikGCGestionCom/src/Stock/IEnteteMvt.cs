using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Entête d'un mouvement de stock
    /// </summary>
    public interface IEnteteMvt
    {
        /// <summary>
        /// Identifiant du mouvement de stock
        /// </summary>
        Guid MvtStockId { get; set; }

        /// <summary>
        /// Numéro de pièce
        /// </summary>
        int NrPiece { get; set; }

        /// <summary>
        /// Commentaire associé
        /// </summary>
        string Commentaire { get; set; }

        /// <summary>
        /// Date du mouvement
        /// </summary>
        DateTime Dt { get; set; }

        /// <summary>
        /// Date système
        /// </summary>
        DateTime DtSysteme { get; set; }
    }
}
