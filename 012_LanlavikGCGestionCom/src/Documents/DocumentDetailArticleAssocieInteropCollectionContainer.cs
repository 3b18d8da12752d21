using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentDetailArticleAssocieInterop"/>.
    /// </summary>
    public class DocumentDetailArticleAssocieInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentDetailArticleAssocieInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailArticleAssocieInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Starts empty so callers can append linked items directly; the list keeps insertion order
        /// and duplicates, which XmlSerializer writes out unchanged.
        /// </summary>
        private List<DocumentDetailArticleAssocieInterop> _items = new List<DocumentDetailArticleAssocieInterop>();

        #endregion
    }
}
