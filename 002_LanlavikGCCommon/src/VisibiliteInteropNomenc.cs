namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;

    /// <summary>
    /// Informations sur la visibilité d'un élément de nomenclature
    /// </summary>
    [DataContract(Namespace = "")]
    public class VisibiliteInteropNomenc
    {
        /// <summary>
        /// VisibleClient is a second flag serialized after Visible; the two are set independently.
        /// </summary>
        [DataMember(Order = 0)]
        public bool Visible { get; set; }
        [DataMember(Order = 1)]
        public bool VisibleClient { get; set; }
    }
}
