/*
 * A commune record keyed by an integer Id rather than by its INSEE code. It holds the postal code,
 * department, name, country and an EntrepriseFacturanteId Guid. No Order is given, so members
 * serialize in alphabetical order.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CommuneProduction
    {
        [DataMember]
        public string CodeInsee { get; set; }

        [DataMember]
        public string CodePostal { get; set; }

        [DataMember]
        public string Departement { get; set; }

        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember]
        [Key]
        public int Id { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public string Pays { get; set; }
    }
}
