/*
 * Optional start and end dates for selecting history operations. Either bound can be null.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationFiltre
    {
        [DataMember]
        public DateTime? DateDebut { get; set; }

        [DataMember]
        public DateTime? DateFin { get; set; }
    }
}
