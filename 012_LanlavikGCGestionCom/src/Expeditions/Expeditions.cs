/*
 * Defines the data a shipping-notice workflow produces and the naming it uses for the generic
 * print report. AvisExpeditionMailRetour carries a batch mail send's result: the ids of documents
 * sent, the reported anomalies and an overall validity flag. AvisExpeditionRGChampReserve
 * overrides every reserved field name of the shipping-slip base with an "AvisExped"-prefixed name.
 * AvisExpeditionRGIteration exposes that name set and, when the iteration is created, renames each
 * base report field to its shipping-notice counterpart.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	#region AvisExpeditionMailRetour
	/// <summary>
	/// Class métier décrivant le retour de l'envoi d'un mail d'avis d'expédition et les anomalies éventuelles.
	/// </summary>
	[DataContract]
	public class AvisExpeditionMailRetour
	{
		#region Propriétés

		/// <summary>
		/// Liste des identifiants de documents correctement envoyés.
		/// </summary>
		[DataMember]
		public List<Guid> ListeDocumentIdEnvoye { get { return _listeDocumentIdEnvoye; } private set { _listeDocumentIdEnvoye = value; } }
		/// <summary>
		/// Initialized here so a new instance starts with an empty list. On deserialization,
		/// DataContractSerializer skips constructors and field initializers, so the private setter
		/// assigns the received list instead.
		/// </summary>
		private List<Guid> _listeDocumentIdEnvoye = new List<Guid>();

		/// <summary>
		/// Liste des anomalies informatées par le service.
		/// </summary>
		[DataMember]
		public List<string> ListeAnomalies { get { return _listeAnomalies; } private set { _listeAnomalies = value; } }
		/// <summary>
		/// Same pattern as the sent-document list. The list starts empty and only the serializer
		/// replaces it through the private setter.
		/// </summary>
		private List<string> _listeAnomalies = new List<string>();

		/// <summary>
		/// L'envoi global des mails est validé (pour le lot passé à la fonction).
		/// </summary>
		public Boolean EstEnvoiMailValide { get; set; }
		#endregion Propriétés
	}
	#endregion AvisExpeditionMailRetour
	
	#region AvisExpeditionChampReserve
	/// <summary>
	/// Class contenant les champs réserver du rapport générique pour l'impression des avis d'expédition.
	/// </summary>
	public class AvisExpeditionRGChampReserve : BordereauExpeditionBaseRGChampReserve
	{
		#region Propriétés

		// Prévu spécifiquement pour le rapport générique des avis d'expédition.
		public override String CodeArticle { get { return "AvisExpedArtic"; } }
		/// <summary>
		/// Each override returns a fixed report field name. The base-class property of the same
		/// name is the key that CreerIteration uses to find the field to rename.
		/// </summary>
		public override String MemeColis { get { return "AvisExpedMemeColis"; } }
		public override String CondiEmbal { get { return "AvisExpedCondiEmbal"; } }
		public override String VolumeDocument { get { return "AvisExpedVolumeDuDocen"; } }
		public override String PoidsBrutDocument { get { return "AvisExpedPoidsBrutDuDocen"; } }
		public override String PoidsNetDocument { get { return "AvisExpedPoidsNetDuDocen"; } }
		public override String QuantiteDocument { get { return "AvisExpedQteDuDocen"; } }
		public override String QuantiteEq75Document { get { return "AvisExpedEq75DuDocen"; } }
		public override String TypeCirculation { get { return "AvisExpedTypeCirculation"; } }
		public override String EtatFiscal { get { return "AvisExpedEtatFiscal"; } }
		public override String NbLignesDocument { get { return "AvisExpedNbLignes"; } }
		public override String ColisageNbColis { get { return "AvisExpedNbColis"; } }
		public override String ColisageQtParColis { get { return "AvisExpedQtParColis"; } }
		public override String ColisageDetailQte { get { return "AvisExpedQte"; } }
		public override String ColisageDetailVolume { get { return "AvisExpedVolume"; } }
		public override String ColisageDetailQuantiteEq75 { get { return "AvisExpedQuantiteEq75"; } }
		/// <summary>
		/// Returns the same name as ColisCompose below, so both properties resolve to one report
		/// field name.
		/// </summary>
		public override String ArticleCompose { get { return "AvisExpedColisCompose"; } }
		
		/// <summary>
		/// Second group of overrides. CreerIteration renames these in a separate block, in the same
		/// order.
		/// </summary>
		public override String NrDocument { get { return "AvisExpedDocen"; } }
		public override String TypeDocument { get { return "AvisExpedTypDoc"; } }
		public override String TypePortLibelle { get { return "AvisExpedLibTypPort"; } }
		public override String Societe { get { return "AvisExpedSocie"; } }
		public override String Client { get { return "AvisExpedClient"; } }
		public override String Conditionnement { get { return "AvisExpedCondi"; } }
		public override String ConditionnementLibelle { get { return "AvisExpedLibelleCondi"; } }
		public override String Emballage { get { return "AvisExpedEmbal"; } }
		public override String EmballageLibelle { get { return "AvisExpedLibelleEmbal"; } }
		public override string ColisPanache { get { return "AvisExpedColisPanache"; } }
		public override string ColisCompose { get { return "AvisExpedColisCompose"; } }
		public override string BordExpedCapaciteTheorique { get { return "AvisExpedCapaciteTheorique"; } }
		#endregion Propriétés
	}
	#endregion AvisExpeditionChampReserve

	#region AvisExpeditionRGIteration
	/// <summary>
	/// Class regroupant les informations du rapport générique d'impression des avis d'expédition.
	/// </summary>
	public class AvisExpeditionRGIteration : BordereauExpeditionBaseRGIteration
	{
		#region Propriétés

		// Champs réserver propre aux avis d'expédition.
		private BordereauExpeditionBaseRGChampReserve _nomChampRGReserve = null;
		
		// Nom de l'itération spécifique aux avis d'expédition.
		public override String Nom { get { return "AVISEXPEDITIONITERATION"; } }

		/// <summary>
		/// Returns the shipping-notice name set through the base type, so callers read names
		/// through the base members but get the overridden values.
		/// </summary>
		public override BordereauExpeditionBaseRGChampReserve NomChampRGReserve
		{
			get
			{
				// The set is created on the first read and cached, so every later read on this
				// iteration returns the same instance.
				if(this._nomChampRGReserve == null)
				{
					this._nomChampRGReserve = new AvisExpeditionRGChampReserve();
				}
				return this._nomChampRGReserve;
			}
		}
		#endregion Propriétés

		#region Methodes
		/// <summary>
		/// Permet de crééer une itération spécifique du rapport générique pour les avis d'expédition.
		/// </summary>
		protected override void CreerIteration()
		{
			// Base setup runs first, so every DonnerChampRG lookup below happens after the base
			// iteration has built its own fields.
			base.CreerIteration();
			// A plain base instance supplies the generic names that serve as lookup keys for
			// DonnerChampRG.
			BordereauExpeditionBaseRGChampReserve champReserveBase = new BordereauExpeditionBaseRGChampReserve();
			// The derived instance supplies the replacement names. For example, the field found
			// under the base CodeArticle name gets the NomRG "AvisExpedArtic".
			AvisExpeditionRGChampReserve champReserve = new AvisExpeditionRGChampReserve();

			// Affectation de champs réserver spécifiques au avis d'expé avec spécificité du Bordereau.
			DonnerChampRG(champReserveBase.CodeArticle).NomRG = champReserve.CodeArticle;
			// Every line follows one pattern: find the field by its base name, then overwrite its
			// NomRG with the shipping-notice name from the same property.
			DonnerChampRG(champReserveBase.MemeColis).NomRG = champReserve.MemeColis;
			DonnerChampRG(champReserveBase.CondiEmbal).NomRG = champReserve.CondiEmbal;
			DonnerChampRG(champReserveBase.VolumeDocument).NomRG = champReserve.VolumeDocument;
			DonnerChampRG(champReserveBase.PoidsBrutDocument).NomRG = champReserve.PoidsBrutDocument;
			DonnerChampRG(champReserveBase.PoidsNetDocument).NomRG = champReserve.PoidsNetDocument;
			DonnerChampRG(champReserveBase.QuantiteDocument).NomRG = champReserve.QuantiteDocument;
			DonnerChampRG(champReserveBase.QuantiteEq75Document).NomRG = champReserve.QuantiteEq75Document;
			DonnerChampRG(champReserveBase.TypeCirculation).NomRG = champReserve.TypeCirculation;
			DonnerChampRG(champReserveBase.EtatFiscal).NomRG = champReserve.EtatFiscal;
			DonnerChampRG(champReserveBase.NbLignesDocument).NomRG = champReserve.NbLignesDocument;
			DonnerChampRG(champReserveBase.ColisageNbColis).NomRG = champReserve.ColisageNbColis;
			DonnerChampRG(champReserveBase.ColisageQtParColis).NomRG = champReserve.ColisageQtParColis;
			DonnerChampRG(champReserveBase.ColisageDetailQte).NomRG = champReserve.ColisageDetailQte;
			DonnerChampRG(champReserveBase.ColisageDetailVolume).NomRG = champReserve.ColisageDetailVolume;
			DonnerChampRG(champReserveBase.ColisageDetailQuantiteEq75).NomRG = champReserve.ColisageDetailQuantiteEq75;
			DonnerChampRG(champReserveBase.ArticleCompose).NomRG = champReserve.ArticleCompose;

			// Document, customer, company, packaging and mixed-parcel fields are renamed in this
			// block.
			DonnerChampRG(champReserveBase.NrDocument).NomRG = champReserve.NrDocument;
			DonnerChampRG(champReserveBase.TypeDocument).NomRG = champReserve.TypeDocument;
			DonnerChampRG(champReserveBase.TypePortLibelle).NomRG = champReserve.TypePortLibelle;
			DonnerChampRG(champReserveBase.Societe).NomRG = champReserve.Societe;
			DonnerChampRG(champReserveBase.Client).NomRG = champReserve.Client;
			DonnerChampRG(champReserveBase.Conditionnement).NomRG = champReserve.Conditionnement;
			DonnerChampRG(champReserveBase.ConditionnementLibelle).NomRG = champReserve.ConditionnementLibelle;
			DonnerChampRG(champReserveBase.Emballage).NomRG = champReserve.Emballage;
			DonnerChampRG(champReserveBase.EmballageLibelle).NomRG = champReserve.EmballageLibelle;
			DonnerChampRG(champReserveBase.ColisPanache).NomRG = champReserve.ColisPanache;
		}
		#endregion
	}
	#endregion AvisExpeditionRGIteration
}
