using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentChargementInteropEnum"/>.
    /// </summary>
    public class DocumentInfosAChargeCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentChargementInteropEnum"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentChargementInteropEnum> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Starts empty so a new container serializes an empty array; assigning null through the
        /// setter leaves Items null for every later reader.
        /// </summary>
        private List<DocumentChargementInteropEnum> _items = new List<DocumentChargementInteropEnum>();

        #endregion
    }
}
