using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentBaseInterop"/>.
    /// </summary>
    public class DocumentBaseInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentBaseInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentBaseInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Initialized here rather than in a constructor, so a deserialized container holds an
        /// empty list when the XML array has no items.
        /// </summary>
        private List<DocumentBaseInterop> _items = new List<DocumentBaseInterop>();

        #endregion
    }
}
