namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;
	using Lanlavik.CFGIP.General.Pdv.Entities;
    using Lanlavik.CFGIP.General.Tiers;


    /// <summary>
    /// Country as exchanged over WCF. Id is the key; the date fields are nullable, so a country
    /// with neither date has no recorded entry into or exit from the European Union.
    /// </summary>
    [DataContract()]
    public class Pays
    {     

        /// <summary>
        /// Code 2 caracteres (SIRET)
        /// </summary>
        [DataMember(), Key()]
        public string Id { get; set; }

        /// <summary>
        /// Libelle pays
        /// </summary>
        [DataMember()]
        public string Libelle { get; set; }

        /// <summary>
        /// Code3 Alpha (SIRET)
        /// </summary>
        [DataMember()]
        public string IdAlpha3 { get; set; }
        
        /// <summary>
        /// Code3 Num (SIRET)
        /// </summary>
        [DataMember()]
        public int IdNum { get; set; }

        /// <summary>
        /// Date d'entrée dans l'Union Européenne
        /// </summary>
        [DataMember()]
        public DateTime? DateEntreeUE { get; set; }

        /// <summary>
        /// Date de sortie de l'Union Européenne
        /// </summary>
        [DataMember()]
        public DateTime? DatesortieUE { get; set; }
    }
}
