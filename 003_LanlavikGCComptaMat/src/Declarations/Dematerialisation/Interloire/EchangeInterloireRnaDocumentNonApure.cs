using System;
using System.Xml;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Contacts.Interloire;
using Lanlavik.GC.ComptaMat.Declarations.User;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
	/// <summary>
	/// Représente un DAA ou DAE non apuré
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	public class EchangeInterloireRnaDocumentNonApure : IEchangeRnaDocumentNonApure
	{	
		#region XMLElements
		
		/// <summary>
		/// Numéro du DAA ou DAE non apuré
		/// </summary>
		[XmlElement("numero-daa-dae", Order = 1)]
		[DataMember]
		public String NumeroDaaDae
		{
			// Written as the "numero-daa-dae" element, first of three in the fixed order set by
			// the Order values.
			get;
			set;
		}
	
		/// <summary>
		/// Date de l'envoi du DAA ou DAE à l'entrepositaire agrée
		/// </summary>
		[XmlElement("date-envoi", Order = 2, DataType = "date")]
		[DataMember]
		public DateTime DateEnvoi
		{
			// DataType "date" makes XmlSerializer write only the date part, so any time of day on
			// this value is dropped from the XML.
			get;
			set;
		}
		
		/// <summary>
		/// Numéro d'accise de l'entrepositaire agréé destinataire du DAA ou DAE
		/// </summary>
		[XmlElement("numero-accise-destinataire", Order = 3)]
		[DataMember]
		public String NumeroAcciseDestinataire
		{
			// Third element; a null value leaves the element out of the XML.
			get;
			set;
		}
		#endregion
	}
}
