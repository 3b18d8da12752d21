namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;
	using Lanlavik.Progiciel.Data;

    /// <summary>
    /// Informations spécifiques desquelles découlent les noms d'impression du champ unique de facture et de récapitulatif mensuel
    /// </summary>
    [DataContract()]
    public class ImpressionCommonChampUniqueRG
    {

        /// <summary>
        /// Identifiant de la société
        /// </summary>
        [DataMember()]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Date d'édition
        /// </summary>
        [DataMember()]
        public DateTime? DtEdition { get; set; }
    }
}
