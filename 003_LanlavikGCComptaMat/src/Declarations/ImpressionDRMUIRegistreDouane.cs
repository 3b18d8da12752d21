namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Lanlavik.Common;

	/// <summary>
	/// Représente l'ensemble des informations nécessaires pour l'impression de la DRM douane
	/// </summary>
	[DataContract]
	public class ImpressionDRMUIRegistreDouane
	{
		/// <summary>
		/// Est ce que le PDF du registre matière première sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreMatierePremiereEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre d'élaboration sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreElaborationDouaneEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du regitre Produit fini sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreProduitFiniEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF des entrée AD sera généré
		/// </summary>
		[DataMember]
		public bool EstEntreeDouaneEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF des sorties AD sera géneré
		/// </summary>
		[DataMember]
		public bool EstSortieDouaneEsp { get; set; }

		/// <summary>
		/// La liste des mode de circulation disponibles
		/// </summary>
		[DataMember]
		public List<ImpressionDRMUIModeCircu> ListeModeCircu
		{
			get { return this._listeModeCircu; }
			private set { this._listeModeCircu = value; }
		}
		/// <summary>
		/// Starts empty and non-null for an instance built in code. A deserialised instance gets
		/// only what the message carried, and null when the member is absent, since initialisers do
		/// not run.
		/// </summary>
		private List<ImpressionDRMUIModeCircu> _listeModeCircu = new List<ImpressionDRMUIModeCircu>();

		/// <summary>
		/// La liste des vins/alcools disponibles
		/// </summary>
		[DataMember]
		public List<ImpressionDRMUIVinAlc> ListeVinAlc
		{
			get { return this._listeVinAlc; }
			private set { this._listeVinAlc = value; }
		}
		/// <summary>
		/// Same rule as the mode list. Fill it in place and leave the private setter to the
		/// serializer.
		/// </summary>
		private List<ImpressionDRMUIVinAlc> _listeVinAlc = new List<ImpressionDRMUIVinAlc>();

	}
}
