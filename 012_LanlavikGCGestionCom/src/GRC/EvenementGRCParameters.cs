/*
 * Request message for GRC event operations, carrying an event id, a dashboard filter, a tiers type
 * and a date range, each sent as a WCF message header.
 */
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    [MessageContract]
    [DataContract]
    public class EvenementGRCParameters : ParametersBase
    {
        #region Id evenement [DataMember]
        [MessageHeader]
        [DataMember]
        public Guid EvenementId { get; set; }
        #endregion

        #region Filtre pour le tableau de bord GRC [DataMember]
        [MessageHeader]
        [DataMember]
        public FiltreTableauBordGRC Filtre { get; set; }
        #endregion

        #region Type des tiers concernés par la requête [DataMember]
        [MessageHeader]
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }
        #endregion

        #region DateDebut [DataMember]
        /// <summary>
        /// DateDebut and DateFin are non-nullable, so an unset bound travels as DateTime.MinValue
        /// rather than being absent; FiltreTableauBordGRC has its own nullable dates.
        /// </summary>
        [MessageHeader]
        [DataMember]
        public DateTime DateDebut { get; set; }
        #endregion

        #region DateFin [DataMember]
        [MessageHeader]
        [DataMember]
        public DateTime DateFin { get; set; }
        #endregion
    }
}
