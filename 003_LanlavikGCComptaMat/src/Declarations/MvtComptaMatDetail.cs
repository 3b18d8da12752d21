namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Lanlavik.Common;
	using Lanlavik.Data;
	using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

	/// <summary>
	/// Classe de persistance d'MvtComptaMatDetail
	/// </summary>
	[DataContract]
	[KnownType(typeof(AideDRMDematDetail))]
	public class MvtComptaMatDetail
	{
		#region Public
		/// <summary>
		/// Identifiant
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Clef étrangère d'EntrFisc
		/// </summary>
		[DataMember]
		public Guid EntrFiscId { get; set; }

		/// <summary>
		/// Clef étrangère de Campagne
		/// </summary>
		[DataMember]
		public Nullable<Guid> CampagneId { get; set; }

		/// <summary>
		/// Clef étrangère de DRM
		/// </summary>
		[DataMember]
		public Nullable<Guid> DRMId { get; set; }

		/// <summary>
		/// Identifiant du regitre
		/// </summary>
		[DataMember]
		public string RegistreId { get; set; }

		/// <summary>
		/// Type du mouvement
		/// </summary>
		[DataMember]
		public string TypeMvtId { get; set; }

		/// <summary>
		/// Nature du mouvement compta mat
		/// </summary>
		[DataMember]
		public string MvtComptaMatNatureId { get; set; }

		/// <summary>
		/// NrBordRetiraison
		/// </summary>
		[DataMember]
		public string NrBordRetiraison { get; set; }

		/// <summary>
		/// Réference
		/// </summary>
		[DataMember]
		public string Reference { get; set; }

		/// <summary>
		/// Numéro contrat achat
		/// </summary>
		[DataMember]
		public string NrContratAchat { get; set; }

		/// <summary>
		/// Id de vin/alcool
		/// </summary>
		[DataMember]
		public Nullable<Guid> VinAlcId { get; set; }

		/// <summary>
		/// Code de dérivé
		/// </summary>
		[DataMember]
		public string ProduitDeriveId { get; set; }

		/// <summary>
		/// Quantité
		/// </summary>
		[DataMember]
		public double Quantite { get; set; }

		/// <summary>
		/// Id de sens de mouvement
		/// </summary>
		[DataMember]
		public string MvtComptaMatSensId { get; set; }

		/// <summary>
		/// Centilisation
		/// </summary>
		[DataMember]
		public decimal Centilisation { get; set; }

		/// <summary>
		/// Id de type de contenant
		/// </summary>
		[DataMember]
		public string TypeContenantId { get; set; }

		/// <summary>
		/// Degré
		/// </summary>
		[DataMember]
		public double Degre { get; set; }

		/// <summary>
		/// Id du millsime
		/// </summary>
		[DataMember]
		public Nullable<Guid> MillesimeId { get; set; }

		/// <summary>
		/// Type capsule
		/// </summary>
		[DataMember]
		public string TypeCapsuleId { get; set; }

		/// <summary>
		/// Couleur capsule
		/// </summary>
		[DataMember]
		public string CouleurCapsuleId { get; set; }

		/// <summary>
		/// Numéro de lot de l'embouteillage
		/// </summary>
		[DataMember]
		public string NrLot { get; set; }

		/// <summary>
		/// Prix du produit vendu
		/// </summary>
		[DataMember]
		public Nullable<decimal> PrixVente { get; set; }

		/// <summary>
		/// Id du pays
		/// </summary>
		[DataMember]
		public string PaysId { get; set; }

		/// <summary>
		/// Id de l'état fiscal des loge
		/// </summary>
		[DataMember]
		public string EtatFiscalLogeId { get; set; }

		/// <summary>
		/// Id de la contre marque droit de detention
		/// </summary>
		[DataMember]
		public string DetentionDroitId { get; set; }

		/// <summary>
		/// Reference de la pièce annéxe au mvt (facture/DAA/DSA)
		/// </summary>
		[DataMember]
		public string ReferencePieceAnnexe { get; set; }

		/// <summary>
		/// Compteur douane
		/// </summary>
		[DataMember]
		public Nullable<int> CompteurDouane { get; set; }

		/// <summary>
		/// Détermine si le vin est taxable ou non
		/// </summary>
		[DataMember]
		public Nullable<bool> ForcerTaxable { get; set; }

		/// <summary>
		/// Id du détail d'un autre mouvement compta mat si le mouvement est issu d'un mouvement pouvant être re-géré via l'ASC.
		/// </summary>
		[DataMember]
		public Nullable<Guid> TitreMvtDetailId { get; set; }

		/// <summary>
		/// Identifiant de la catégorie de produit destiné à l'assemblage et déclaré sur la dont la quantité est imposable
		/// </summary>
		[DataMember]
		public string CategPdtImposableId { get; set; }

		/// <summary>
		/// Date du systeme
		/// </summary>
		[DataMember]
		public DateTime Dt { get; set; }

		/// <summary>
		/// Volume
		/// </summary>
		[DataMember]
		public decimal Volume { get; set; }

		/// <summary>
		/// Clef étrangère d'mvtcomptamat
		/// </summary>
		[DataMember]
		public Guid MvtComptaMatId { get; set; }

		/// <summary>
		/// Le mouvement a eu lieu à une fin de campagne
		/// </summary>
		[DataMember]
		public bool FinCampagne { get; set; }

		/// <summary>
		/// Clef étrangère de Produit
		/// </summary>
		[DataMember]
		public Guid? ProduitId { get; set; }

		/// <summary>
		/// Mouvement parent
		/// </summary>
		[DataMember]
		public MvtComptaMat MvtComptaMat { get; set; }

		/// <summary>
		/// TitreMvtRegistre correspondant.
		/// </summary>
		[DataMember]
		public Lanlavik.GC.ComptaMat.Parametre.TitreMvtRegistre TitreMvtRegistre { get; set; }

		/// <summary>
		/// VinAlc correspondant.
		/// </summary>
		[DataMember]
		public Lanlavik.GC.ComptaMat.Parametre.VinAlc VinAlc { get; set; }

		/// <summary>
		/// Type du titre de mouvement
		/// </summary>
		[DataMember]
		public string TypeTitreMvtId { get; set; }

		/// <summary>
		/// Liqueur de cuve
		/// </summary>
		[DataMember]
		public string LiqueurCuve { get; set; }
		
		/// <summary>
		/// Ajout tag MCR.
		/// </summary>
		[DataMember]
		public string MCRLib { get; set; }

		/// <summary>
		/// Quantité liqueur MCR.
		/// </summary>
		[DataMember]
		public decimal? QuantiteLiqueurMCR { get; set; }

		/// <summary>
		/// Détail parent pour le MCR (regroupement).
		/// </summary>
		[DataMember]
		public Guid? ParentMvtComptaMatDetailId { get; set; }

		/// <summary>
		/// Les dérivés alcooliques composant un contenant
		/// </summary>
		[DataMember]
		public List<MvtComptaMatDetail> ListeMvtComptaMatDetails { get; set; }

		/// <summary>
		/// Les contenants virtuels du ou des dérivés alcooliques composant 
		/// </summary>
		[DataMember]
		public List<Guid> ListeContenantId
		{
			// ListeMvtComptaMatDetails nests details of this same type, each with its own
			// ListeContenantId, so collecting every container id means recursing through it. With
			// default serializer settings a detail must not sit in its own nested list. It also
			// must not back-reference a parent movement whose Details contain it, or serialisation
			// throws on the cycle.
			get { return this._listeContenantId; }
			// Private so only the serializer assigns it. Other code changes the contents in place.
			private set { this._listeContenantId = value; }
		}
		/// <summary>
		/// Unlike ListeMvtComptaMatDetails, which has a public setter and no initialiser, this list
		/// is always created with an instance built in code. Callers can therefore Add to it
		/// without a null check. DataContractSerializer does not run field initialisers, so on a
		/// deserialised detail it holds only what the message carried, and it is null when the
		/// member is absent. Test for null there. The list accepts duplicate ids and keeps
		/// insertion order.
		/// </summary>
		private List<Guid> _listeContenantId = new List<Guid>();

		/// <summary>
		/// Informations sur les différents contenants affectés pour générer un quantité ou volume  
		/// </summary>
		[DataMember]
		public string InfoContenants { get; set; }

		/// <summary>
		/// Type du mouvement titré
		/// </summary>
		[DataMember]
		public DeclarationCst.TypeMvtRegistreEnum? TypeMvtRegistreId { get; set; }
		
		/// <summary>
		/// Détail de cuverie lié
		/// </summary>
		[DataMember]
		public MvtComptaMatDetailCuverie MvtComptaMatDetailCuverie { get; set; }

		/// <summary>
		/// Clef étrangère de MiseBt
		/// </summary>
		[DataMember]
		public Guid MiseBtId { get; set; }

		/// <summary>
		/// Type du conditionnement
		/// </summary>
		[DataMember]
		public TypeConditionnementEnum? TypeConditionnementId { get; set; }

		/// <summary>
		/// Code de la balise principale (cas de la dématérialisation)
		/// </summary>
		[DataMember]
		public CodeBaliseEnum? CodeBalise { get; set; }

		/// <summary>
		/// Code de la balise secondaire (cas de la dématérialisation)
		/// </summary>
		[DataMember]
		public CodeBaliseEnum? CodeBalise2 { get; set; }

		/// <summary>
		///  Est ce que le vin est taxable (=1) ou exonéré (=2) de droit d'accise
		/// </summary>
		[DataMember]
		public string EstTaxable { get; set; }

		/// <summary>
		/// Ordre de tri pour la prévisualisation ou l'impression d'un document
		/// </summary>
		[DataMember]
		public int OrdreTri { get; set; }

		/// <summary>
		/// Est de type retour relogement
		/// </summary>
		[DataMember]
		public bool EstRetourRelogement { get; set; }

		/// <summary>
		/// Le mois de la déclaration (Si ce mvt est un début de mois ou une fin de mois pour le CRD Tiers)
		/// </summary>
		[DataMember]
		public DateTime? MoisDeclaration { get; set; }

		/// <summary>
		/// Détermine si le mouvement concerne le CRD Tiers
		/// </summary>
		[DataMember]
		public bool EstCRDTiers { get; set; }

		/// <summary>
		/// TypeCommercialisation en Corse
		/// </summary>
		[DataMember]
		public TypeCommercialisationEnum TypeCommercialisation { get; set; }
		#endregion		
	}
}
