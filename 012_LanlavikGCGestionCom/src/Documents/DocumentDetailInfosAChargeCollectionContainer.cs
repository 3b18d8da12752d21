using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Conteneur d'une liste d'objets de type <see cref="DocumentDetailChargementInteropEnum"/>.
    /// </summary>
    public class DocumentDetailInfosAChargeCollectionContainer
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la liste des objets de type <see cref="DocumentDetailChargementInteropEnum"/> que le conteneur contient.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailChargementInteropEnum> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Each enum value is written by its member name; order and duplicate values are kept
        /// exactly as added, never merged or sorted.
        /// </summary>
        private List<DocumentDetailChargementInteropEnum> _items = new List<DocumentDetailChargementInteropEnum>();

        #endregion
    }
}
