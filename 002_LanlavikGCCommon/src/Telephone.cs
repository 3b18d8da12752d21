namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;
	using Lanlavik.CFGIP.General.Tiers;


    /// <summary>
    /// Phone entry keyed by Id. The three Defaut flags are independent of one another, so one
    /// number can be the default for fax, landline and mobile at the same time; TypeTelephoneId may
    /// be null.
    /// </summary>
    [DataContract()]
    public class Telephone
    {
        /// <summary>
        /// Indique si par défaut pour Fax
        /// </summary>
        [DataMember()]
        public bool DefautFax { get; set; }

        /// <summary>
        /// Indique si par défaut pour Téléphone
        /// </summary>
        [DataMember()]
        public bool DefautFixe { get; set; }

        /// <summary>
        /// Indique si par défaut pour Mobile
        /// </summary>
        [DataMember()]
        public bool DefautMobile { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        [DataMember()]
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro de téléphone
        /// </summary>
        [DataMember()]
        public string Numero { get; set; }

        /// <summary>
        /// Type de téléphone
        /// </summary>
        [DataMember()]
        public Guid? TypeTelephoneId { get; set; }
    }
}
