/*
 * Groups the entrées and sorties of suspended wine for one product line, written in that order,
 * next to a dictionary that only the data contract carries.
 */
using System;
using System.Collections.Generic;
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
	public class EchangeInterloireSuspProduitCentilisation
	{

		#region XMLElements
		/// <remarks/>
		[XmlElement("entrees-vin-suspendus", Order = 1)]
		[DataMember]
		public EchangeInterloireSuspEntrees EntreesVinSuspendus
		{
			// Either block left null is omitted from the XML.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sorties-vin-suspendus", Order = 2)]
		[DataMember]
		public EchangeInterloireSuspSorties SortiesVinSuspendus
		{
			get;
			set;
		}

		/// <remarks/>
		[DataMember]
		[XmlIgnore]
		public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> DicBalisesIterationsBALAN
		{
			// XmlIgnore is required because XmlSerializer cannot handle Dictionary types and would
			// fail while building the serializer; adding a null key throws even though the key
			// type is nullable.
			get { return _dicBalisesIterationsBALAN; }
			private set { _dicBalisesIterationsBALAN = value; }
		}
		
		#endregion

		/// <remarks/>
		Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> _dicBalisesIterationsBALAN = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();
	}
}
