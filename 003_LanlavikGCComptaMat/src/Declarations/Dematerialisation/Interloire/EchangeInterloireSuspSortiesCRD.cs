/*
 * One CRD exit entry: a decimal volume and a fiscality string, written volume-sortie-crd then
 * fiscalite-crd and listed under SortieCRD.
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
	public class EchangeInterloireSuspSortiesCRD
	{
		#region XMLElements

		/// <remarks/>
		[XmlElement("volume-sortie-crd", Order = 1)]
		[DataMember]
		public decimal VolumeSortieCRD
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("fiscalite-crd", Order = 2)]
		[DataMember]
		public string FiscaliteCRD
		{
			// A null FiscaliteCRD is omitted; the volume has no flag and is always written.
			get;
			set;
		}

		#endregion
	}
}
