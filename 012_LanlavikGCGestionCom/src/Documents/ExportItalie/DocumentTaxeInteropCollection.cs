using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente une liste de DocumentTaxeInterop.
    /// Provient de Applicative Server pour TRM.
    /// </summary>
    [CollectionDataContract()]
    public class DocumentTaxeInteropCollection : List<DocumentTaxeInterop>
    {
    }

    /// <summary>
    /// Représente un objet constitué de plusieurs listes d'objet pour export italie.
    /// N'a pas trouvé une solution élégante pour generaliser cet ensemble de liste métier à retourner et proxifier.
    /// Provient de Applicative Server pour TRM.
    /// </summary>
    [DataContract()]
    public class DocumentTaxeInteropCollectionContainer
    {
        /// <summary>
        /// The container starts with an empty collection so items can be added at once. When
        /// deserialized, the collection comes only from the message and is null if Items is absent.
        /// The public setter also allows a caller to replace it or set it to null.
        /// </summary>
        private DocumentTaxeInteropCollection _items = new DocumentTaxeInteropCollection();
        /// <summary>
        /// Récupère ou définit les items de la liste.
        /// </summary>
        [DataMember]
        public DocumentTaxeInteropCollection Items { get { return _items; } set { _items = value; } }
    }

}
