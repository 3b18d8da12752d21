/*
 * Label written as element text, with an optional code attribute; no constructor sets a default,
 * so an unset code stays null and XmlSerializer omits the attribute.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class GenNoCodeType
	{
		[XmlAttribute(AttributeName = "code")]
		[DataMember()]
		public string Code { get; set; }

		[XmlText()]
		[DataMember()]
		public string Libelle { get; set; }

		public GenNoCodeType()
		{

		}

		public GenNoCodeType(string libelle):this()
		{
			Libelle = libelle;
		}

		public GenNoCodeType(string libelle, string code) : this()
		{
			Code = code;
			Libelle = libelle;
		}
	}
}
