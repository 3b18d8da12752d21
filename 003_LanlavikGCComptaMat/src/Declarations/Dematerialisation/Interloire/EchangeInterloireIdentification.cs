/*
 * Holds three string identifiers that XmlSerializer writes, in this order, as numero-agrement,
 * numero-cvi and numero-siret in the echange-interloire/1.0 namespace; DataContractSerializer
 * carries them as plain members.
 */
using System;
using System.Xml;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Contacts.Interloire;
using Lanlavik.GC.ComptaMat.Declarations.User;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
	/// <remarks/>
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeInterloireIdentification : IEchangeFranceLinkIdentification
	{

		#region XMLElements

		/// <remarks/>
		[XmlElement("numero-agrement", Order = 1)]
		[DataMember]
		public string NumeroAgrement
		{
			// A null identifier is left out of the XML rather than written empty, since IsNullable
			// is not set on the element.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("numero-cvi", Order = 2)]
		[DataMember]
		public string NumeroCVI
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("numero-siret", Order = 3)]
		[DataMember]
		public string NumeroSiret
		{
			get;
			set;
		}
		#endregion
	}
}
