/*
 * Serializable data contract carrying the Socie, Site and TypDoc strings and the DtDoc date, with
 * no XML namespace.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;
    using System.Runtime.Serialization;

	[DataContract ( Namespace = "" )]
	public class ParamCtrlCptDocumentEntite
	{
		/// <summary>
		/// Order values 0 to 3 fix the serialized element sequence, so changing them changes the
		/// message layout.
		/// </summary>
		[DataMember ( Order = 0 )]
		public string Socie { get; set; }
		[DataMember ( Order = 1 )]
		public string Site { get; set; }
		[DataMember ( Order = 2 )]
		public string TypDoc { get; set; }
		[DataMember ( Order = 3 )]
		public DateTime DtDoc { get; set; }
	}
}
