/*
 * Carries the table code that DonneesRefGAMMALookupModule uses to keep only matching reference
 * data.
 */
#region using directives

using System;
using System.Runtime.Serialization;
using Lanlavik.Data.Criteria;

#endregion

namespace Lanlavik.GC.GestionCom.Documents.Lookup
{
	[DataContract]
	public class DonneesRefGAMMALookupFilter 
	{
		#region Properties

		[DataMember]
		public string CodeTable { get; set; }

		#endregion
	}
}
