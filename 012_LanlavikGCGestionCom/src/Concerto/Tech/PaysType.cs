/*
 * Country written as a codePays attribute, label text and an optional subDivision attribute. The
 * constructors chain, so the three-argument form sets code and label through the two-argument one
 * and adds only the subdivision; when it is null, the attribute is left out of the XML.
 */
using Lanlavik.Data;
using Lanlavik.GC.Gamma;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class PaysType
	{
		[XmlAttribute(AttributeName = "codePays")]
		[DataMember()]
		[DonneeRefGamma("TAB_M02")]
		public string Code { get; set; }

		[XmlText()]
		[DataMember()]
		public string Libelle { get; set; }

		[XmlAttribute(AttributeName = "subDivision")]
		[DataMember()]
		public string SubDivision { get; set; }

		public PaysType()
		{

		}

		public PaysType(string code, string libelle) : this()
		{
			Code = code;
			Libelle = libelle;
		}

		public PaysType(string code, string libelle, string subDivision) : this(code, libelle)
		{
			SubDivision = subDivision;
		}
	}
}
