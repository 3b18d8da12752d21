/*
 * Competent authority sent to Concerto: its code is written as an XML attribute, and its name and
 * its address (an AdresseType) are written as child elements.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
	[DataContract()]
	public class AutoriteCompConcerto
	{
		[XmlAttribute("code")]
		[DataMember()]
		public string Code { get; set; }

		[DataMember()]
		public string Nom { get; set; }

		[DataMember()]
		public Tech.AdresseType Adresse { get; set; }
	}
}
