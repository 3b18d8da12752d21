using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Entité représentant l'entête du reconditionnement.
	/// </summary>
	[DataContract]
	public class Reconditionnement : IEnteteMvt
	{
		#region Atributs
		/// <summary>
		/// Id du client.
		/// </summary>
		[DataMember]
		public Nullable<Guid> ClientId { get; set; }

		/// <summary>
		/// Commentaire
		/// </summary>
		[DataMember]
		public string Commentaire { get; set; }

		/// <summary>
		/// Id du dépot
		/// </summary>
		[DataMember]
		public Guid DepotId { get; set; }

		/// <summary>
		/// Date du reconditionnement.
		/// </summary>
		[DataMember]
		public DateTime Dt { get; set; }

		/// <summary>
		/// Date système
		/// </summary>
		[DataMember]
		public DateTime DtSysteme { get; set; }

		/// <summary>
		/// Id de l'emplacement
		/// </summary>
		[DataMember]
		public Nullable<Guid> EmplacementId { get; set; }

		/// <summary>
		/// Indicateur de redressement des conditionnements en stock.
		/// </summary>
		[DataMember]
		public bool EstCondiRemisEnStock { get; set; }

		/// <summary>
		/// Id du reconditionnement.
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Id du lot en stock lié aux condi remis en stock
		/// </summary>
		[DataMember]
		public Nullable<Guid> LotCondiEnStockId { get; set; }

		/// <summary>
		/// Id du mouvement de compta matière du reconditionnement.
		/// Généré en fonction du paramétrage du paramètres généraux.
		/// </summary>
		[DataMember]
		public Guid MvtComptaMatId { get; set; }

		/// <summary>
		/// Id du mouvement de stock du reconditionnement.
		/// </summary>
		[DataMember]
		public Guid MvtStockId { get; set; }

		/// <summary>
		/// Id de la convention de condi client affectée au mouvement de reconditionnement
		/// </summary>
		[DataMember]
		public Nullable<Guid> NomenclatureId { get; set; }

		/// <summary>
		/// Numero pièce.
		/// </summary>
		[DataMember]
		public int NrPiece { get; set; }

		/// <summary>
		/// Prix unitaire du produit.
		/// </summary>
		[DataMember]
		public double PrixUnitaire { get; set; }

		/// <summary>
		/// Nombre de bouteille remises en stock.
		/// </summary>
		[DataMember]
		public int QuantiteDestination { get; set; }

		/// <summary>
		/// Quantité de produits perdues (casse...)
		/// </summary>
		[DataMember]
		public int QuantitePerdueOrigine { get; set; }

		/// <summary>
		/// Nombre de bouteille à remetre en stock (à renseigner)
		/// Nécessaire pour le calcul de QteDispo si le referentiel entrainement est paramétré
		/// </summary>
		[DataMember]
		public int QuantiteReelleOrigine { get; set; }

		/// <summary>
		/// Quantité de bouteilles remises en stock qui n'ont pas été consommées lors du reconditionnement
		/// </summary>
		[DataMember]
		public int QuantiteRemiseEnStock { get; set; }

		/// <summary>
		/// Nombre de bouteille théorique à dispo dans le contenant
		/// </summary>
		[DataMember]
		public int QuantiteTheoriqueOrigine { get; set; }

		/// <summary>
		/// Id de la société.
		/// </summary>
		[DataMember]
		public Guid SocieteId { get; set; }

		/// <summary>
		/// Field initialiser is skipped when deserialising, so this can arrive as null.
		/// </summary>
		List<ReconditionnementFourniture> _listeReconditionnementFourniture = new List<ReconditionnementFourniture>();
		/// <summary>
		/// Liste des fournitures.
		/// </summary>
		[DataMember]
		public List<ReconditionnementFourniture> ListeReconditionnementFourniture
		{
			get
			{
				return _listeReconditionnementFourniture;
			}
			private set
			{
				_listeReconditionnementFourniture = value;
			}
		}

		/// <summary>
		/// Starts as a new StockProduit for local callers, but deserialisation skips the
		/// initialiser and leaves it null when absent. The public setter can also set null.
		/// </summary>
		StockProduit _produitDestination = new StockProduit();
		/// <summary>
		/// Contient les info du produit de destination
		/// </summary>
		[DataMember]
		public StockProduit ProduitDestination
		{
			get
			{
				return _produitDestination;
			}
			set
			{
				_produitDestination = value;
			}
		}

		/// <summary>
		/// Same as ProduitDestination: not null when built locally, possibly null after
		/// deserialisation.
		/// </summary>
		StockProduit _produitOrigine = new StockProduit();
		/// <summary>
		/// Contient les infos du produit d'origine.
		/// </summary>
		[DataMember]
		public StockProduit ProduitOrigine
		{
			get
			{
				return _produitOrigine;
			}
			set
			{
				_produitOrigine = value;
			}
		}
		#endregion Attributs
	}

	/// <summary>
	/// A message contract: Id travels as a SOAP header, not in the body.
	/// </summary>
	[MessageContract]
	public class ReconditionnementChargerParameters : ParametersBase
	{
		[MessageHeader]
		public Guid Id { get; set; }
	}
}
