namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Classe servant de base aux classes couplant un identifiant et un code utilisateur.
    /// </summary>
    [DataContract]
    public class IdTechniqueCode
    {
        /// <summary>
        /// Identifiant technique.
        /// </summary>
        [DataMember(),Key()]
        public Guid IdTechnique { get; set; }

        /// <summary>
        /// Code utilisateur.
        /// </summary>
        [DataMember()]
        public string Code { get; set; }
    }
}
