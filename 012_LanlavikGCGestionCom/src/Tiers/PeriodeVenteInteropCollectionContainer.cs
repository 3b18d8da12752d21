/*
 * Carries a list of PeriodeVenteInterop so both DataContractSerializer, under an empty namespace,
 * and XmlSerializer can handle it as one array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Entities;


namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract(Namespace = "")]
    public class PeriodeVenteInteropCollectionContainer
    {
        [DataMember]
        [XmlArray]
        public List<PeriodeVenteInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts empty, but the setter may replace it with null.
        /// </summary>
        private List<PeriodeVenteInterop> _items = new List<PeriodeVenteInterop>();
    }
}
