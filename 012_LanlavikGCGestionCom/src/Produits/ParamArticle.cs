/*
 * Serializable record keyed by an integer Code, carrying one string setting, SituationTVA.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class ParamArticle
    {
        [DataMember, Key]
        public int Code { get; set; }
        [DataMember]
        public string SituationTVA { get; set; }
    }
}
