/*
 * Carries a period as an integer month and year, written mois then annee.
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
	public class EchangeInterloirePeriode : IEchangeFranceLinkPeriode
	{
		#region XMLElements
		/// <remarks/>
		[XmlElement("mois", Order = 1)]
		[DataMember]
		public int Mois
		{
			// Nothing here checks the range: an unset instance writes 0 for both values, and a
			// month such as 13 is serialized as given.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("annee", Order = 2)]
		[DataMember]
		public int Annee
		{
			get;
			set;
		}
	
		#endregion
	}
}
