/*
 * Duration: XmlSerializer writes the unit as the unite attribute and the number as element text,
 * so a Valeur of 3 gives text 3.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class DureeType
	{
		[XmlAttribute("unite")]
		[DataMember()]
		public UniteDureeEnum Unite { get; set; }

		[XmlText()]
		[DataMember()]
		public int Valeur { get; set; }
	}
}
