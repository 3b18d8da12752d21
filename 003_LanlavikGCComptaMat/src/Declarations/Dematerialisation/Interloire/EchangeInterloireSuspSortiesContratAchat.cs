/*
 * One exit under contract: a decimal volume and a contract number, written volume-sortie-contrat
 * then numero-contrat and listed under SortieContratITL.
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
	public class EchangeInterloireSuspSortiesContratAchat
	{
		#region XMLElements
		/// <remarks/>
		[XmlElement("volume-sortie-contrat", Order = 1)]
		[DataMember]
		public decimal VolumeSortieContrat
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("numero-contrat", Order = 2)]
		[DataMember]
		public string NumeroContrat
		{
			// A null contract number is left out of the XML, while the volume is always written,
			// as 0 when unset.
			get;
			set;
		}
		#endregion
	}
}
