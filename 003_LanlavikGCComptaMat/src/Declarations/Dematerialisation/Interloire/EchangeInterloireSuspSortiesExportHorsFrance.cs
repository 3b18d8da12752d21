/*
 * One export exit: a decimal volume and a destination country, written volume-export then pays and
 * listed under SortieExportHorsFrance.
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
	public class EchangeInterloireSuspSortiesExportHorsFrance
	{
		#region XMLElements

		/// <remarks/>
		[XmlElement("volume-export", Order = 1)]
		[DataMember]
		public decimal VolumeExport
		{
			get;
			set;
		}

		/// <summary>
		/// Pays is a free string; a null value omits the pays element.
		/// </summary>
		[XmlElement("pays", Order = 2)]
		[DataMember]
		public string Pays
		{
			get;
			set;
		}
		#endregion
	}
}
