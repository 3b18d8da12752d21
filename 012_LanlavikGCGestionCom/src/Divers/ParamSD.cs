/*
 * Data contract carrying a SiteId and an EnvoiParamRecommande flag, which is false unless set.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class ParamSD
    {
        [DataMember]
        public bool EnvoiParamRecommande { get; set; }

        [DataMember]
        public Guid SiteId { get; set; }
    }
}
