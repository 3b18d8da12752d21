using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet permettant d'identifier un document de façon unique à divers degrés
    /// </summary>
    public class IdentifiantDocument
    {
        /// <summary>
        /// Obtient ou définit le numéro du document
        /// </summary>
        public string NumeroDoc
        {
            // Document number, which on its own may not be unique. CodeClient or ClientId narrow
            // it down.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code client (facultatif)
        /// </summary>
        public string CodeClient
        {
            // Optional. Null or empty when the client is identified by ClientId or not at all.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du client (facultatif)
        /// </summary>
        public Guid ClientId
        {
            // Optional, but a Guid cannot be null, so "not given" is Guid.Empty.
            get;
            set;
        }
    }
}
