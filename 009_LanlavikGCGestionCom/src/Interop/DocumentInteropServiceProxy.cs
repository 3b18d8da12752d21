using System;
using Lanlavik.GC.GestionCom.DOM;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe transformée en Singleton qui permet d'instancier le service d'interop en fonction de la construction de
    /// l'application.
    /// </summary>
    public sealed class DocumentInteropServiceProxy
    {
        #region membres privés

        /// <summary>
        /// Instance du service.
        /// </summary>
        private static IDocumentInteropService _instance = new DocumentInteropService(true);

        #endregion

        /// <summary>
        /// Constructeur privé pour contrôler l'instanciation depuis l'extérieur.
        /// </summary>
        private DocumentInteropServiceProxy() { /* Rien */ }

        /// <summary>
        /// Retourne l'instance unique du service.
        /// </summary>
        public static IDocumentInteropService Instance
        {
            // The instance is created once by the static initialiser, with true passed to its
            // constructor, and shared by every caller.
            get { return _instance; }
        }
    }
}
