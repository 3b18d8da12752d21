/*
 * Data contract for a tax keyed by its string Code, with a Libelle and two enum classifications,
 * TypeDocumentTaxe and TypeTaxe.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract]
    public class Taxe
	{
		[Lanlavik.Data.KeyAttribute]
        [DataMember]
		public string Code { get; set; }

		[DataMember]
		public string Libelle { get; set; }

		[DataMember]
		public TypeDocumentTaxeEnum TypeDocumentTaxe { get; set; }

		[DataMember]
		public TypeTaxeEnum TypeTaxe { get; set; }
	}
}
