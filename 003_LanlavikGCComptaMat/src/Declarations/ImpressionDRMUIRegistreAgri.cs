namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Lanlavik.Common;

	/// <summary>
	/// Représente l'ensemble des informations nécessaires pour l'impression de la DRM agri
	/// </summary>
	[DataContract]
	public class ImpressionDRMUIRegistreAgri
	{
		/// <summary>
		/// Est ce que le PDF du registre d'élaboration vin et mout sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreElaborationAgriEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre ES agri sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreESEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre des pratiques enologiques sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistrePratiqueOenologiqueEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre MEB agri sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreMiseEnBouteilleEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre des produits oenologiques sera généré
		/// </summary>
		[DataMember]
		public bool EstRegistreProduitOenologiqueEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre des entrees agricole sera généré
		/// </summary>
		[DataMember]
		public bool EstEntreeAgriEsp { get; set; }
		/// <summary>
		/// Est ce que le PDF du registre des sorties agricole sera généré
		/// </summary>
		[DataMember]
		public bool EstSortieAgriEsp { get; set; }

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
		/// Non-null on an instance built in code. After deserialisation it holds only what the
		/// message carried, and it is null when the member is missing, because field initialisers
		/// are skipped.
		/// </summary>
		private List<ImpressionDRMUIModeCircu> _listeModeCircu = new List<ImpressionDRMUIModeCircu>();

		/// <summary>
		/// La liste des vins/alcools disponibles
		/// </summary>
		[DataMember]
		public List<ImpressionDRMUIVinAlc> ListeVinAlc
		{
			get { return this._listeVinAlc; }
			// The serializer assigns the received list through this private setter. Other code
			// fills the existing list in place.
			private set { this._listeVinAlc = value; }
		}
		/// <summary>
		/// Same rule as the mode list: non-null until deserialised, possibly null afterwards.
		/// </summary>
		private List<ImpressionDRMUIVinAlc> _listeVinAlc = new List<ImpressionDRMUIVinAlc>();

	}
}
