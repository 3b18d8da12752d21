/*
 * Record keyed by its string Code, with attributes for both DataContractSerializer and
 * XmlSerializer so that either can write it. It holds text fields, two decimal counts, two flags
 * and a Taux container.
 */
using Lanlavik.Data;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class Devise
    {
        [Key]
		[DataMember]
		[XmlElement]
        public string Code { get; set; }
        [DataMember]
		[XmlElement]
		public string Libelle { get; set; }
        [DataMember]
		[XmlElement]
		public string Symbole { get; set; }
        [DataMember]
		[XmlElement]
		public int NbDecimalesMontants { get; set; }
        [DataMember]
		[XmlElement]
		public int NbDecimalesPrixUnitaires { get; set; }
        [DataMember]
		[XmlElement]
		public bool EstAfficheSymbole { get; set; }
        [DataMember]
		[XmlElement]
		public bool MonnaiePreferentielle { get; set; }

		/// <summary>
		/// The setter is public, which XmlSerializer needs in order to assign this member.
		/// DataContractSerializer skips the initializer, so a payload without Taux leaves it null.
		/// </summary>
		private DeviseTauxCollectionContainer _Taux = new DeviseTauxCollectionContainer();
		[DataMember]
		[XmlElement]
		public DeviseTauxCollectionContainer Taux
		{
			get { return _Taux; }
			set { _Taux = value; }
		}
	}
}
