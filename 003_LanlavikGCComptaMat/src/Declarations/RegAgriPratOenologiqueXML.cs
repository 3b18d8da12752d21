namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using Lanlavik.Common;
	using Lanlavik.GC.ComptaMat.Declarations;

	/// <summary>
	/// Classe dédiée au isagrid.xml du registre de pratiques oenologique des agricoles pour la génération PDF
	/// </summary>
	[DataContract]
	[XmlRoot("RegistreAgriPratiqueOenologique", IsNullable = false)]
	public class RegAgriPratOenologiqueXML : IRegistre<RegLigneAgriPratOenologiqueXML>
	{
		/// <summary>
		/// Date de déclaration utilisée pour 
		/// </summary>
		[DataMember]
		public DateTime DateDeclaration { get; set; }
		
		/// <summary>
		/// Numero de version du XML généré par ComptaMat
		/// </summary>
		[DataMember]
		public string NumeroVersion { get; set; }

		/// <summary>
		/// Tableau de donné significatif de la partie tabulaire de l'impression du registre(remarque on peut aussi utilise un objet de classe - ce qui est mieux)
		/// </summary>
		[DataMember]
		[XmlArray("Lignes")]
		public List<RegLigneAgriPratOenologiqueXML> LigneDeclaration { get; set; }

		/// <summary>
		/// Informations générales du relevé Iw.
		/// </summary>
		[DataMember]
		public RegEnTeteXML EnTete { get; set; }
	}
}
