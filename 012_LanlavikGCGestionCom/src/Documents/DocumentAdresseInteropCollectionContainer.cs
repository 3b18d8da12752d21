using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentAdresseInterop"/>.
    /// </summary>
    public class DocumentAdresseInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentAdresseInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentAdresseInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Starts empty so callers can add addresses without a null check and a new container
        /// serializes an empty array; the setter still accepts null.
        /// </summary>
        private List<DocumentAdresseInterop> _items = new List<DocumentAdresseInterop>();

        #endregion
    }
}
