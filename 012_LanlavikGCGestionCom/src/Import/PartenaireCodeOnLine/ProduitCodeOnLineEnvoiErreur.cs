/*
 * One rejected product from a send response: the error name and label, plus the syncId, gtin and
 * name given for that product. SynchronisationId is the field that links it to the item sent.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ProduitCodeOnLineEnvoiErreur
	{
		[DataMember(Name = "errorName")]
		public string NomErreur { get; set; }
		[DataMember(Name = "errorLabel")]
		public string LabelErreur { get; set; }

		[DataMember(Name = "syncId")]
		public Guid SynchronisationId { get; set; }

		[DataMember(Name = "gtin")]
		public string GTIN { get; set; }

		[DataMember(Name = "name")]
		public string Nom { get; set; }
	}
}
