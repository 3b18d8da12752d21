/*
 * Groups product characteristic entries into three lists of added, modified and removed items in
 * one serializable object. Setting Namespace to empty keeps its elements out of any XML namespace.
 */
using System;

#pragma warning disable 1591


namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de données associées aux caractéristiques produits
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class ProduitCaracContainerInterop
    {

        /// <summary>
        /// The setters are private, so only the data-contract serializer replaces a list; other
        /// code adds to the list the getter returns.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<ProduitCarac> ItemsAjoutes
        {
            get { return _itemsAjoutes; }
            private set { _itemsAjoutes = value; }
        }
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<ProduitCarac> ItemsModifies
        {
            get { return _itemsModifies; }
            private set { _itemsModifies = value; }
        }
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<ProduitCarac> ItemsSupprimes
        {
            get { return _itemsSupprimes; }
            private set { _itemsSupprimes = value; }
        }

        /// <summary>
        /// Each list starts empty on construction, so a new container can be filled directly.
        /// </summary>
        private System.Collections.Generic.List<ProduitCarac> _itemsAjoutes = new System.Collections.Generic.List<ProduitCarac>();
        private System.Collections.Generic.List<ProduitCarac> _itemsModifies = new System.Collections.Generic.List<ProduitCarac>();
        private System.Collections.Generic.List<ProduitCarac> _itemsSupprimes = new System.Collections.Generic.List<ProduitCarac>();
    }
}
#pragma warning restore 1591
