/*
 * Time of day as two integer XML attributes, heure and minutes; no range check is made.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class HeureType
	{
		[XmlAttribute("heure")]
		[DataMember()]
		public int Heure { get; set; }

		[XmlAttribute("minutes")]
		[DataMember()]
		public int Minutes { get; set; }
	}
}
