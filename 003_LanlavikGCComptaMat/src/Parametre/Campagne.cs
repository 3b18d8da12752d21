/*
 * A campaign record keyed by Guid and tied to one EntrFiscId, with start and end dates and a
 * closed flag. Nothing here checks that DtDebut comes before DtFin.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class Campagne 
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid EntrFiscId { get; set; }

        [DataMember]
        public DateTime DtDebut { get; set; }

        [DataMember]
        public DateTime DtFin { get; set; }

        [DataMember]
        public bool Cloture { get; set; }


    }




}
