using System;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant les données nécessaires au calcul d'un mouvement de cave vin ou d'un mouvement de cave négoce.
    /// Les mouvements de cave sont à la fois des mouvements de stock et des mouvements comptables matières.
    /// </summary>
    public class FournisseurMvtDiversMvt : FournisseurAncetreMvtBase
    {
        /// <summary>
        /// Title label for the movement; nothing in this class reads it, so its use lies with the
        /// callers.
        /// </summary>
        public string LibelleTitreMvt { get; set; }
    }
}
