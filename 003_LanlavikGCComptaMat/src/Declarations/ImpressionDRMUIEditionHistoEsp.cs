namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Paramètres pour l'affichage dans la fenêtre d'impression de l'archivage des documents
	/// </summary>
	[DataContract]
	public class ImpressionDRMUIEditionHistoEsp
	{
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre matière première
		/// </summary>
		[DataMember]
		public bool EstRegistreMatierePremiere {get;set;}
		/// <summary>
		/// archive registre matière première
		/// </summary>
		[DataMember]
		public string ArchiveRegistreMatierePremiere {get;set;}
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre élaboration
		/// </summary>
		[DataMember]
		public bool EstRegistreElaboration {get;set;}
		/// <summary>
		/// archive registre élaboration
		/// </summary>
		[DataMember]
		public string ArchiveRegistreElaboration {get;set;}
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre produit fini
		/// </summary>
		[DataMember]
		public bool EstRegistreProduitFini {get;set;}
		/// <summary>
		/// archive registre produit fini
		/// </summary>
		[DataMember]
		public string ArchiveRegistreProduitFini {get;set;}
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre mise en bouteille
		/// </summary>
		[DataMember]
		public bool EstRegistreMiseEnBouteille {get;set;}
		/// <summary>
		/// Archive registre mise en bouteille
		/// </summary>
		[DataMember]
		public string ArchiveRegistreMiseEnBouteille {get;set;}
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre entrée? sortie
		/// </summary>
		[DataMember]
		public bool EstRegistreES {get;set;}
		/// <summary>
		/// Archive registre es
		/// </summary>
		[DataMember]
		public string ArchiveRegistreES {get;set;}
		/// <summary>
		/// Est ce que dans la procédure IW, on génère le registre pratique oecologique
		/// </summary>
		[DataMember]
		public bool EstRegistrePratOenologique {get;set;}
		/// <summary>
		/// Archive registre pratique oecologique
		/// </summary>
		[DataMember]
		public string ArchiveRegistrePratOenologique {get;set;}
	}
}
