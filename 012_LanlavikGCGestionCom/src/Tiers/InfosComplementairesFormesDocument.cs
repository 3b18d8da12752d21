/*
 * Pairs a LangageId string with a flag marking a document form as EDI-compatible.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class InfosComplementairesFormesDocument
    {
        [DataMember]
        public string LangageId { get; set; }

        [DataMember]
        public bool EstDocCompatibleEDI { get; set; }
    }
}
