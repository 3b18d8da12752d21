using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentDetailBaseInterop"/>.
    /// </summary>
    public class DocumentDetailBaseInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentDetailBaseInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailBaseInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Initialized here so Items is non-null until something assigns null; callers that replace
        /// the list share it, since the setter does not copy.
        /// </summary>
        private List<DocumentDetailBaseInterop> _items = new List<DocumentDetailBaseInterop>();

        #endregion
    }
}
