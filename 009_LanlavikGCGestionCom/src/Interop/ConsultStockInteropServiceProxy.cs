using System;
using Lanlavik.GC.GestionCom.DOM;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe transformée en Singleton qui permet d'instancier le service d'interop en fonction de la construction de l'application.
    /// </summary>
    public sealed class ConsultStockInteropServiceProxy
    {
        #region membres privés.

        /// <summary>
        /// Instance du service.
        /// </summary>
        private static IConsultStockInteropService _instance = new ConsultStockInteropService();

        #endregion membres privés.

        /// <summary>
        /// Constructeur privé pour contrôler l'instanciation depuis l'extérieur.
        /// </summary>
        private ConsultStockInteropServiceProxy() { /* Rien */ }

        /// <summary>
        /// Retourne l'instance unique du service.
        /// </summary>
        public static IConsultStockInteropService Instance
        {
            // The instance is created once by the static initialiser and shared by every caller.
            get { return _instance; }
        }
    }
}
