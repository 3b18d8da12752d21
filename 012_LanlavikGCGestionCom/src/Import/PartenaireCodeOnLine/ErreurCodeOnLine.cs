/*
 * The error body read from the partner, mapping error, errorLabel and errorName onto properties.
 * Any of the three stays null when the payload omits it.
 */
using Lanlavik.CFGIP.General;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ErreurCodeOnLine
	{
		[DataMember(Name = "error")]
		public string Erreur { get; set; }

		[DataMember(Name = "errorLabel")]
		public string DetailsErreur { get; set; }

		[DataMember(Name = "errorName")]
		public string CodeErreur { get; set; }
	}
}
