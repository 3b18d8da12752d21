using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// </summary>
    public interface IReplicationTableInteropService
    {
        /// <summary>
        /// Méthode permettant de répliquer les tables en fonction du param. .
        /// </summary>
        /// <param name="tablesARepliquer">
        /// tables à repliquer
        /// les codes sont les constantes qui sont dans l'interop (publiés dans git : GC.Web\Connecteurs\Common\Interop\Changelog)
        /// </param>
        bool RepliquerTablesParadox(IEnumerable<string> tablesARepliquer);

        /// <summary>
        /// Méthode permettant de répliquer les tables en fonct,ion du param. .
        /// </summary>
        /// <param name="tablesARepliquer">
        /// tables à repliquer
        /// les codes sont les constantes qui sont dans l'interop (publiés dans git : GC.Web\Connecteurs\Common\Interop\Changelog)
        /// </param>
        bool RepliquerTablesParadox(ReplicationTableInteropEnum tablesARepliquer);
    }
}
