using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Proxy pour l'UI gérée dans les assemblies .Net pour le template 
    /// Document
    /// </summary>
    public sealed class DocumentInteropUIManagerProxy
    {
        /// <summary>
        /// Created eagerly when the type is first used, so every caller shares this one manager.
        /// </summary>
        private static IDocumentInteropUIManager _instance = new DocumentInteropUIManager(true);

        /// <summary>
        /// Private so the proxy is reached only through Instance.
        /// </summary>
        private DocumentInteropUIManagerProxy()
        {
        }

        /// <summary>
        /// Instance unique du gestionnaire d'interopérabilité UI des documents
        /// </summary>
        public static IDocumentInteropUIManager Instance
        {
            get { return _instance; }
        }
    }
}
