namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

    /// <summary>
    /// Représente les paramètres d'un domaine se rapportant aux documents
    /// </summary>
    [DataContract(Namespace = "")]
    public class ParametresDocuments
    {
        /// <summary>
        /// Indique s'il faut afficher les avertissements de stock
        /// </summary>
        [DataMember(Order = 0)]
        public bool AfficherAvertissementsStock { get; set; }
    }
}
