using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentDetailHistoriqueInterop"/>.
    /// </summary>
    public class DocumentDetailHistoriqueInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentDetailHistoriqueInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailHistoriqueInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// History entries are kept in the order added, with duplicates allowed; starting empty
        /// lets a new container serialize as an empty array.
        /// </summary>
        private List<DocumentDetailHistoriqueInterop> _items = new List<DocumentDetailHistoriqueInterop>();

        #endregion
    }
}
