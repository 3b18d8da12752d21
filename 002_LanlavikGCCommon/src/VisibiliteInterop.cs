namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;

    /// <summary>
    /// Informations sur la visibilité d'element de menu
    /// </summary>
    [DataContract(Namespace = "")]
    public class VisibiliteInterop
    {
        /// <summary>
        /// Order 0 fixes this member's position in the serialized message under an empty namespace.
        /// </summary>
        [DataMember(Order = 0)]
        public bool Visible { get; set; }
    }
}
