using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Type de facturation dans les lignes d'un documents (côté restauration)
    /// </summary>
    public enum TypeFacturation {
        /// <summary>
        /// Suivant le type de facturation du document.
        /// </summary>
        Defaut = 0,

        /// <summary>
        /// Facturation en TTC.
        /// </summary>
        TTC = 1,

        /// <summary>
        /// Facturation en HT.
        /// </summary>
        HT = 2
    }
}
