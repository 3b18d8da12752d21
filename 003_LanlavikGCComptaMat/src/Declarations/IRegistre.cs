using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// A declaration register with its lines and its version number. TLigne must implement
    /// ILigneRegistre, so every line has an order, a date, a movement and a direction.
    /// </summary>
    public interface IRegistre<TLigne> where TLigne : ILigneRegistre
    {
        /// <summary>
        /// Liste des Ligne de déclaration.
        /// </summary>
        List<TLigne> LigneDeclaration { get; set; }

        /// <summary>
        /// Numéro de version de la DRM
        /// </summary>
        string NumeroVersion { get; set; }
    }
}
