using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enumération des responsabilités contact
    /// </summary>
    [Flags]
    public enum ResponsabiliteContactEnum
    {
        /// <summary>
        /// Responsable livraisons
        /// </summary>
        ResponsableLivraison = 1,

        /// <summary>
        /// Responsable des factures, contact points litiges 
        /// (pour les pharmacies)
        /// </summary>
        ResponsableFacturation = 2
    }
}
