/*
 * Carries a treatment report entry's identifier and comment, both as plain strings.
 */
namespace Lanlavik.GC.Common
{
    using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	[DataContract]
	public class TreatmentReportInformationInterop
	{
		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public string Id { get; set; }
	}
}
