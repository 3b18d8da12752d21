using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentDetailInformationInterop"/>.
    /// </summary>
    public class DocumentDetailInformationInteropCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentDetailInformationInterop"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailInformationInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Initialized here so callers can add line information without a null check; the setter
        /// stores the given list as is, null included.
        /// </summary>
        private List<DocumentDetailInformationInterop> _items = new List<DocumentDetailInformationInterop>();

        #endregion
    }
}
