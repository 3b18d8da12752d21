using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de livraison de clients
    /// </summary>
    public class ClientBaseLivraison
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// Remarque
        /// </summary>
        public string Remarque { get; set; }
    }
}
