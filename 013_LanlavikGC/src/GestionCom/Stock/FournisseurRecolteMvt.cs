using System;

using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.PersonnesTiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Dao;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe FournisseurRecolteMvt
    /// Utilisé afin de savoir si un mouvement de Fournisseur contient une Récolte à posteriori
    /// </summary>
    public class FournisseurRecolteMvt : FournisseurAncetreMvtBase
    {
        // -------------------------------------------------------
        // Propriétés
        // -------------------------------------------------------
        #region Propriétés

        /// <summary>
        /// Référence de la revendication VCI du millésime
        /// </summary>
        public Guid? RevendicationVCIMillesimeId { get; set; }

        #endregion Propriétés

        // -------------------------------------------------------
        // Constructeurs
        // -------------------------------------------------------
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public FournisseurRecolteMvt() : base() { }

        #endregion Constructeurs
    }
}
