/*
 * Serializable row for one lot: identity, dates, labels, available quantity and commercialisation
 * type. Only members marked DataMember cross a DataContractSerializer boundary. Depot and
 * Fournisseur lack that attribute, so they exist only within the process.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class LotListe
    {
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Not a DataMember, like Fournisseur below, so it is dropped on serialization and null
        /// after deserialization.
        /// </summary>
        public String Depot { get; set; }

        [DataMember]
        public DateTime? DateCreation { get; set; }
        public String Fournisseur { get; set; }

        [DataMember]
        public String NrLot { get; set; }

        [DataMember]
        public String LibLot { get; set; }

        [DataMember]
        public DateTime? DLC { get; set; }

        [DataMember]
        public DateTime? DLUO { get; set; }

        [DataMember]
        public double? QuantiteDispo { get; set; }

        [DataMember]
        public DateTime? DtTirage { get; set; }

        [DataMember]
        public StockCst.TypeCommercialisation TypeCommercialisation { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }
    }
}
