/*
 * Wraps a list of TarifZoneGeographiqueInterop entries in one object that XmlSerializer writes as
 * a single XML array.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public class TarifZoneGeographiqueInteropCollectionContainer
	{
	  [XmlArray]
		public List<TarifZoneGeographiqueInterop> Items
		{
			get { return _items; }
			set { _items = value; }
		}
		
        /// <summary>
        /// Starts empty, so Items is non-null unless the setter assigns null.
        /// </summary>
        private List<TarifZoneGeographiqueInterop> _items = new List<TarifZoneGeographiqueInterop>();
	}
}
