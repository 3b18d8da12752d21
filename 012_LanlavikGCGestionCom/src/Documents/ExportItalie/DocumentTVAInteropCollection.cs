using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente une liste de DocumentTVAInterop.
    /// Provient de Applicative Server pour TRM.
    /// </summary>
    [CollectionDataContract()]
    public class DocumentTVAInteropCollection : List<DocumentTVAInterop>
    {
    }

    /// <summary>
    /// Représente un objet constitué de plusieurs listes d'objet pour export italie.
    /// N'a pas trouvé une solution élégante pour generaliser cet ensemble de liste métier à retourner et proxifier.
    /// Provient de Applicative Server pour TRM.
    /// </summary>
    [DataContract()]
    public class DocumentTVAInteropCollectionContainer
    {
        /// <summary>
        /// Starts with an empty collection for instances built with new. A deserialized container
        /// gets its collection only from the message, null if Items is absent. The public setter
        /// lets callers replace it or set it to null.
        /// </summary>
        private DocumentTVAInteropCollection _items = new DocumentTVAInteropCollection();
        /// <summary>
        /// Récupère ou définit les items de la liste.
        /// </summary>
        [DataMember]
        public DocumentTVAInteropCollection Items { get { return _items; } set { _items = value; } }
    }

}
