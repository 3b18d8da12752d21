namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Lanlavik.Common;

	/// <summary>
	/// Représente la classe de paramètre pour impression de la DRM
	/// </summary>
	[DataContract]
	public class ImpressionDRMUIParametre
	{
		/// <summary>
		/// DRM définitive
		/// </summary>
		[DataMember]
		public bool Definitive { get; set; }
		/// <summary>
		/// Identifiant de l'EF
		/// </summary>
		[DataMember]
		public Guid EntrFiscId { get; set; }
		/// <summary>
		/// La BdC à utiliser
		/// </summary>
		[DataMember]
		public string FormBalanceDeclarant { get; set; }
		/// <summary>
		/// La BdC des mouvements douane
		/// </summary>
		[DataMember]
		public string FormBalanceDouane { get; set; }
		/// <summary>
		/// La BdC des mouvements coopérative
		/// </summary>
		[DataMember]
		public string FormBalanceInterprof1 { get; set; }
		/// <summary>
		/// La BdC des mouvements négoce
		/// </summary>
		[DataMember]
		public string FormBalanceInterprof2 { get; set; }
		/// <summary>
		/// La feuille de liquidation...
		/// </summary>
		[DataMember]
		public string FormLiquidation { get; set; }
		/// <summary>
		/// Le registre ES
		/// </summary>
		[DataMember]
		public string FormRegistreES { get; set; }
		/// <summary>
		/// Les listes de DAA/DSA
		/// </summary>
		[DataMember]
		public string FormListeDAADSA { get; set; }
		/// <summary>
		/// Le registre d'embouteillage
		/// </summary>
		[DataMember]
		public string FormRegistreEmbou{get;set;}
		/// <summary>
		/// Le registre des DRM non apurés
		/// </summary>
		[DataMember]
		public string FormNonApure { get; set; }
		/// <summary>
		/// Le registre des droits de détention
		/// </summary>
		[DataMember]
		public string FormRegistreDetention { get; set; }
		/// <summary>
		/// Le registre des manipulations
		/// </summary>
		[DataMember]
		public string FormRegistreManip { get; set; }
		/// <summary>
		/// Le récapitulatif vin doux naturel pour les DRM agri
		/// </summary>
		[DataMember]
		public string FormANIVIN { get; set;}
		/// <summary>
		/// Le liste des types de vin pour les registres
		/// </summary>
		[DataMember]
		public List<ImpressionDRMUIVinAlcElt> VinAlcTri
		{
			get { return this._vinAlcTri; }
			// Private, so only the serializer assigns this list. Other code must change the
			// existing list in place rather than swap in a new one.
			private set { this._vinAlcTri = value; }
		}
		/// <summary>
		/// Starts as an empty, non-null list on an instance built in code, so callers can Add
		/// without a null check. DataContractSerializer skips constructors and field initialisers
		/// when it deserialises. On the receiving side the list is only what the message carried,
		/// and it is null when the member is absent.
		/// </summary>
		private List<ImpressionDRMUIVinAlcElt> _vinAlcTri = new List<ImpressionDRMUIVinAlcElt>();
	}
}
