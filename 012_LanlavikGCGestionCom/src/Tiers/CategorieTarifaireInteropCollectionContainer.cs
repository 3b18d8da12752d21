using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Liste de CategorieTarifaireInterop
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class CategorieTarifaireInteropCollection : List<CategorieTarifaireInterop>
    {
    }


    /// <summary>
    /// Container permettant de retourner une liste de catégorie tarifaires
    /// </summary>
    [DataContract(Namespace = "")]
    public class CategorieTarifaireInteropCollectionContainer
    {
        /// <summary>
        /// Collection des éléments
        /// </summary>
        [DataMember]
        public CategorieTarifaireInteropCollection Items { get { return _items; } private set { _items = value; } }
        /// <summary>
        /// Starts empty so an empty result serializes as an empty collection. It is not skipped the
        /// way a null member would be.
        /// </summary>
        private CategorieTarifaireInteropCollection _items = new CategorieTarifaireInteropCollection();
    }
}
