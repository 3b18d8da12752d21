/*
 * A serializable set of three allergen flags whose wire names equal the property names, written in
 * the order AU, AE, AM, each false by default.
 */
using Lanlavik.CFGIP.General;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class AllergenesCodeOnLine
	{
		[DataMember(Name = "AU", Order = 1)]
		public bool AU { get; set; } = false;

		[DataMember(Name = "AE", Order = 2)]
		public bool AE { get; set; } = false;
	
		[DataMember(Name = "AM", Order = 3)]
		public bool AM { get; set; } = false;
	}
}
