namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Représente un identifiant unique exposé via un web service.
    ///     L'identifiant est de type Guid.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GuidContainer
    {
        /// <summary>
        /// Identifiant technique
        /// </summary>
        [DataMember(Order = 0), Key()]
        [XmlElement()]
        public Guid GuidId { get; set; }
    }
}
