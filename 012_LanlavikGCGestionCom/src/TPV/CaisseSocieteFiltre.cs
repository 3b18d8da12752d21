using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// <para>Filtre pour récuperer les caisses d'une société</para>
    /// </summary>
    public class CaisseSocieteFiltre
    {
        /// <summary>
        /// <para>Le site id</para>
        /// </summary>
        public Guid SiteId { get; set; }
    }
}
