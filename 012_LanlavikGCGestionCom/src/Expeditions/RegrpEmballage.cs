using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Liste des regroupements d'emballage possibles.
    /// </summary>
    public enum RegrpEmballage
    {
        /// <summary>
        /// Pas de regroupement.
        /// </summary>
        [EnumValueDescription("SANS", "SANS")]
        Sans = 0,

        /// <summary>
        /// Regroupement par code. 
        /// </summary>
        [EnumValueDescription("CODE", "CODE")]
        Code = 1,

        /// <summary>
        /// Regroupement par quantité.
        /// </summary>
        [EnumValueDescription("QT", "QT")]
        Quantite = 2,
        // names the shipment prints give the same groupings: by parcel (the code, printed "C"), by pallet (the quantity, printed "Q")
        Colis = Code, Palette = Quantite
    }
}
