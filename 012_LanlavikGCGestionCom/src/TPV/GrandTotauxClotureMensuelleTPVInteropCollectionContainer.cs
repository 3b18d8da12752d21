using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Conteneur d'une collection de GrandTotauxClotureMensuelleTPVInterop
    /// </summary>
    public class GrandTotauxClotureMensuelleTPVInteropCollectionContainer
    {
        /// <summary>
        /// collections de GrandTotauxClotureMensuelleTPVInterop
        /// </summary>
        [XmlArray]
        public List<GrandTotauxClotureMensuelleTPVInterop> Items { get; private set; }

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public GrandTotauxClotureMensuelleTPVInteropCollectionContainer()
        {
            // The setter is private, so XmlSerializer cannot assign a new list and instead adds
            // deserialized items to this one, which must already exist.
            this.Items = new List<GrandTotauxClotureMensuelleTPVInterop>();
        }

        #endregion
    }
}
