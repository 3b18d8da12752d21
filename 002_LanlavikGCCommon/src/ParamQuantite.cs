namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.CFGIP.General.Pdv.Entities;
    using Lanlavik.Data;

    /// <summary>
    /// Informations de paramétrage des quantités d'un bien
    /// </summary>
    [DataContract()]
    public class ParamQuantite
    {     
        /// <summary>
        /// Quantite 1
        /// </summary>
        [DataMember(), Key()]
        public Quantite Quantite1 { get; set; }

        /// <summary>
        /// Quantite 2
        /// </summary>
        [DataMember()]
        public Quantite Quantite2 { get; set; }

        /// <summary>
        /// Quantite monétaire
        /// </summary>
        [DataMember()]
        public Quantite QuantiteMonetaire { get; set; }

    }
}
