/*
 * Records the Guid of the billing company that the account is tied to, next to its own key, which
 * is generated for each instance.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineIdentification
    {
        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember]
        [Key]
        public Guid IdFictifOutils { get; set; } = Guid.NewGuid();
    }
}
