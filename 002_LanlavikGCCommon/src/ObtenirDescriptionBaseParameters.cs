/*
 * WCF message contract whose three values all travel as SOAP message headers, not in the body.
 */
using System;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
	[MessageContract]
	public class ObtenirDescriptionBaseParameters
	{
		[MessageHeader]
		public String NomBase { get; set; }

		[MessageHeader]
		public Int32 DomaineId { get; set; }

		[MessageHeader]
		public String DataSource { get; set; }
	}
}
