/*
 * Holds the date of a first monthly closing for one billing company and one till.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVDatePremiereClotureMensuelle
    {
        [DataMember()]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember()]
        public Guid CaisseId { get; set; }

        [DataMember()]
        public DateTime DateCloture { get; set; }
    }
}
