using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Info de localisation du stock
    /// </summary>
    public interface ILocalisationStock
    {
        /// <summary>
        /// Identifiant du dépot
        /// </summary>
        Guid DepotId { get; set; }

        /// <summary>
        /// Identifiant de la société du dépot
        /// </summary>
        Guid SocieteId { get; set; }

        /// <summary>
        /// Identifiant de l'emplacement du stock (null si vrac)
        /// </summary>
        Guid? EmplacementId { get; set; }
    }
}
