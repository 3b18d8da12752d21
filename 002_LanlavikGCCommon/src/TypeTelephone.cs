namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	using Lanlavik.Data;
	using Lanlavik.CFGIP.General.Tiers;

	/// <summary>
	/// Informations unitaires d'un type de téléphone
	/// </summary>
	[DataContract()]
	public class TypeTelephone : ICodeLibelle
	{
		/// <summary>
		/// Code
		/// </summary>
		[DataMember()]
		public string Code { get; set; }

		/// <summary>
		/// Id
		/// </summary>
		[DataMember(), Key()]
		public Guid Id { get; set; }
        
		/// <summary>
		/// Libelle
		/// </summary>
		[DataMember()]
		public string Libelle { get; set; }
	}
}
