using System;
using Lanlavik.GC.GestionCom.DOM;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe transformée en Singleton qui permet d'instancier le service d'interop en fonction de la construction de l'application.
    /// </summary>
    public class DelaiReglementInteropServiceProxy
    {
        #region membres privés

        /// <summary>
        /// Instance du service.
        /// </summary>
        private static IDelaiReglementInteropService _instance = new DelaiReglementInteropService();

        #endregion

        /// <summary>
        /// Constructeur privé pour contrôler l'instanciation depuis l'extérieur.
        /// </summary>
        private DelaiReglementInteropServiceProxy() { /* Rien */ }

        /// <summary>
        /// Retourne l'instance unique du service.
        /// </summary>
        public static IDelaiReglementInteropService Instance
        {
            // The instance is created once by the static initialiser and shared by every caller.
            get { return _instance; }
        }
    }
}
