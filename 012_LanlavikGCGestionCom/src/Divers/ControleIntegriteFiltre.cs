/*
 * Data contract holding a DtDebut and DtFin date range and a SocieteId; nothing here checks that
 * DtDebut comes before DtFin.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class ControleIntegriteFiltre
    {
        [DataMember]
        public DateTime DtDebut { get; set; }
        [DataMember]
        public DateTime DtFin { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
    }
}
