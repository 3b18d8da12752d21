/*
 * Pairs a common concept from VisibiliteCommunEnum with a flag that says whether it is visible, as
 * a serializable data contract.
 */
namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Informations de visibilité d'un concept commun
    /// </summary>
    [DataContract()]
    public class VisibiliteCommun
    {
        [DataMember()]
        public VisibiliteCommunEnum Concept { get; set; }

        [DataMember()]
        public bool Visible { get; set; }
    }
}
