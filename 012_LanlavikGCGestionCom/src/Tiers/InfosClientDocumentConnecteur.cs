/*
 * Flat bundle of client details for a document exchanged through a connector. CategorieTarifaire,
 * ModeReglement and SituationTVA travel as strings, and ClientId is the only Guid.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class InfosClientDocumentConnecteur
    {
        [DataMember]
        public string CategorieTarifaire { get; set; }

        [DataMember]
        public string CodeClient { get; set; }

        [DataMember]
        public Guid ClientId { get; set; }

        [DataMember]
        public string ModeReglement { get; set; }

        [DataMember]
        public string SituationTVA { get; set; }
        
        [DataMember]
        public string NomClient { get; set; }

        [DataMember]
        public string PrenomClient { get; set; }
    }
}
