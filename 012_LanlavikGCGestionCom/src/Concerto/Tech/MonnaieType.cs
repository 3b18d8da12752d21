/*
 * Currency written as a codeMonnaie attribute with its label as element text; the parameterless
 * constructor sets nothing, so both start null.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class MonnaieType
	{
		[XmlAttribute("codeMonnaie")]
		[DataMember()]
		public string Code { get; set; }

		[XmlText()]
		[DataMember()]
		public string Libelle { get; set; }

		public MonnaieType()
		{

		}

		public MonnaieType(string code, string libelle) : this()
		{
			Code = code;
			Libelle = libelle;
		}
	}
}
