using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Repartition remise interop collection container.
    /// </summary>
    public class DocumentRepartitionRemiseInteropCollectionContainer
    {
        #region Attributes

        /// <summary>
        /// Items.
        /// </summary>
        private List<DocumentRepartitionRemiseInterop> _items = new List<DocumentRepartitionRemiseInterop>();


        #endregion

        #region Properties 

        /// <summary>
        /// Gets or sets some DocumentRepartitionRemiseInterop.
        /// </summary>
        [XmlArray]
        public List<DocumentRepartitionRemiseInterop> Items
        {
            // Returns the live list, so callers add items directly. A new container always starts
            // with an empty list.
            get { return _items; }
            // Stores the caller's list itself, not a copy, so later changes to that list show up
            // here. Setting null makes Items return null.
            set { _items = value; }
        }

        #endregion
    }

    /// <summary>
    /// Classe conteneur pour une liste de foire
    /// </summary>
    public class FoireCollectionContainer
    {
        #region Attributes

        /// <summary>
        /// Items
        /// </summary>
        private List<FoireInterop> _items = new List<FoireInterop>();

        #endregion

        #region Properties 
        /// <summary>
        /// Liste des foires
        /// </summary>
        [XmlArray]
        public List<FoireInterop> Items
        {
            get { return _items; }
            // Same as the other containers: keeps the given reference and accepts null.
            set { _items = value; }
        }

        #endregion
    }

    /// <summary>
    /// Classe pour la collection de lignes de d'expedition
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "")]
    public class RecapDetailEditionBonTransportCollectionContainer
    {
        #region Attributes

        /// <summary>
        /// Items
        /// </summary>
        private List<RecapDetailEditionBonTransportInterop> _items = new List<RecapDetailEditionBonTransportInterop>();

        #endregion

        #region Properties
        /// <summary>
        /// Liste des lignes de d'expedition
        /// </summary>
        [XmlArray]
        public List<RecapDetailEditionBonTransportInterop> Items
        {
            get { return _items; }
            // Keeps the given reference and accepts null.
            set { _items = value; }
        }
        #endregion
    }

    /// <summary>
    /// Classe conteneur pour une liste de Societe
    /// </summary>
    public class SocieteInteropCollectionContainer
    {
        #region Attributes

        /// <summary>
        /// Items
        /// </summary>
        private List<SocieteInterop> _items = new List<SocieteInterop>();

        #endregion

        #region Properties 

        /// <summary>
        /// Liste des societes
        /// </summary>
        [XmlArray]
        public List<SocieteInterop> Items
        {
            get { return _items; }
            // Keeps the given reference and accepts null, so readers must allow for a null Items.
            set { _items = value; }
        }

        #endregion
    }
}
