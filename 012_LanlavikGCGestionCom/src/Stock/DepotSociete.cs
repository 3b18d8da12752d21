/*
 * Links one depot to one company, with an optional tax-entry id and a flag plus number for a
 * separate excise number at the shipping place.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class DepotSociete
    {
        private Guid _depotId;

        /// <summary>
        /// Both DepotId and SocieteId carry Key, so the pair together identifies a row.
        /// </summary>
        [Key]
        [DataMember]
        public Guid DepotId
        {
            get { return _depotId; }
            set { _depotId = value; }
        }

        [Key]
        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid? EntrFiscId { get; set; }

        [DataMember]
        public bool NrAcciseDifferent { get; set; }

        [DataMember]
        public string NrAcciseLieuExpe { get; set; }
    }
}
