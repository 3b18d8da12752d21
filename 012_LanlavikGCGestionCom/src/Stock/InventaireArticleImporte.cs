/*
 * Holds one imported inventory line as a WCF data contract: several codes, a line number, a
 * counted quantity and two optional dates. Members serialize under their own property names, so
 * renaming a property changes the wire format.
 */
using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class InventaireArticleImporte
    {
        [DataMember]
        public string ArticleCode { get; set; }
        [DataMember]
        public DateTime? DateCreationLot { get; set; }
        [DataMember]
        public DateTime? DateInventaire { get; set; }
        [DataMember]
        public string DepotCode { get; set; }
        [DataMember]
        public string Millesime { get; set; }
        [DataMember]
        public int NumeroLigne { get; set; }
        [DataMember]
        public string NumeroLot { get; set; }
        [DataMember]
        public double QtConstatee { get; set; }
        [DataMember]
        public string SocieteCode { get; set; }
    }
}
