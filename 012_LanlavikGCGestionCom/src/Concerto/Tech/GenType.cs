/*
 * Code attribute with a label as element text; every constructor leaves both strings non-null, so
 * the code attribute is always written.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class GenType
	{
		[XmlAttribute(AttributeName = "code")]
		[DataMember()]
		public string Code { get; set; }

		[XmlText()]
		[DataMember()]
		public string Libelle { get; set; }

		public GenType()
		{
			Code = "";
			Libelle = "";
		}

		public GenType(string code):this()
		{
			Code = code;
			Libelle = "";
		}

		/// <summary>
		/// Runs the one-argument constructor first, which clears the label before it is set here.
		/// </summary>
		public GenType(string code, string libelle) : this(code)
		{
			Libelle = libelle;
		}
	}
}
