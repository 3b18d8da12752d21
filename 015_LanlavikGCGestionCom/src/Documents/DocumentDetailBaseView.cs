using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Parametrage;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public class DocumentDetailBaseView : EntityViewBase<DocumentDetailBase>
    {
		#region Static

		public static readonly ViewValueProperty<DocumentDetailBaseView, DocumentChargementEnum> DocumentChargementProperty = new ViewValueProperty<DocumentDetailBaseView, DocumentChargementEnum>("DocumentChargement");
		public static readonly ViewValueProperty<DocumentDetailBaseView, DocumentDetailChargementEnum> DocumentDetailChargementProperty = new ViewValueProperty<DocumentDetailBaseView,DocumentDetailChargementEnum>("DocumentDetailChargement");

		#endregion

		#region Constructors

		public DocumentDetailBaseView()
		{
		}

        public void InitialisationDonnees(DocumentChargementParams documentChargementParams)
        {
			DocumentChargement = documentChargementParams.DocumentChargementEnum;
			DocumentDetailChargement = documentChargementParams.DocumentDetailChargementEnum;
			_documentCourant = Module.InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(Entity.DocumentId, documentChargementParams.DocumentChargementEnum, documentChargementParams.DocumentDetailChargementEnum, out var businessResult);
			if (!businessResult.IsSuccess)
			{
				ThrowBusinessResult(businessResult);
			}
		}

		#endregion

		#region Variables

		DocumentBase _documentCourant;
		bool ClientFlag = false;
		Client _clientTiersFacture = null;
		Client _clientTiersLivre = null;

		#endregion

		#region Properties

		[DependOn(nameof(DocumentId))]
		public String TypeDocument
		{
			get
			{
				if (!DocumentId.IsNullOrEmpty())
				{
					return EnumHelper.GetDataValue(DocumentCourant.TypeDocument);
				}
				return String.Empty;
			}
		}

		[DependOn(nameof(DocumentId))]
		public String NumeroDocument
		{
			get
			{
				if (DocumentCourant != null)
				{
					return DocumentCourant.NrDocument;
				}
				return String.Empty;
			}
		}

		[DependOn(nameof(DocumentId))]
		public String SocieteDocument
		{
			get
			{
				if (DocumentCourant != null)
				{
					var societeId = DocumentCourant.SocieteId;
					var entrepriseFacturante = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(DocumentCourant.SocieteId, out var businessResult);
					if (businessResult.IsSuccess && entrepriseFacturante != null)
					{
						return EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
					}
					ThrowBusinessResult(businessResult);
				}
				return string.Empty;
			}
		}

		[DependOn(nameof(DocumentId))]
		public String CodeTiersLivre
		{
			get
			{
				if (ClientTiersLivre != null && ClientTiersLivre.Code != null)
				{
					return _clientTiersLivre.Code;
				}
				return String.Empty;
			}
		}
		[DependOn(nameof(DocumentId))]
		public String AdresseTiersLivre
		{
			get
			{
				if (ClientTiersLivre != null && ClientTiersLivre.AdrFact != null)
				{
					return AdressePostaleRules.AdresseVilleCp(_clientTiersLivre.AdrFact);
				}
				return String.Empty;
			}
		}

		[DependOn(nameof(DocumentId))]
		public String CodeTiersFacture
		{
			get
			{
				if (ClientTiersFacture != null && ClientTiersFacture.Code != null)
				{
					return _clientTiersFacture.Code;
				}
				return String.Empty;
			}
		}
		[DependOn(nameof(DocumentId))]
		public String AdresseTiersFacture
		{
			get
			{
				if (ClientTiersFacture != null && ClientTiersFacture.AdrFact != null)
				{
					return AdressePostaleRules.AdresseVilleCp(_clientTiersFacture.AdrFact);
				}
				return String.Empty;
			}
		}

		#endregion

		#region Input properties

		public DocumentChargementEnum DocumentChargement
		{
			get { return GetValue(DocumentChargementProperty); }
			set { SetValue(DocumentChargementProperty, value); }
		}

		public DocumentDetailChargementEnum DocumentDetailChargement
		{
			get { return GetValue(DocumentDetailChargementProperty); }
			set { SetValue(DocumentDetailChargementProperty, value); }
		}

		#endregion

		#region Output properties

		public DocumentBase DocumentCourant
        {
            get
            {
                if (_documentCourant != null && _documentCourant.Id.IsEqual(DocumentId))
                {
					return _documentCourant;
				}
				_documentCourant = Module.InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(Entity.DocumentId, DocumentChargement, DocumentDetailChargement, out var businessResult);
				if (businessResult.IsSuccess && _documentCourant != null)
				{
					return _documentCourant;
				}
				ThrowBusinessResult(businessResult);
				return null;
            }
        }

        public Client ClientTiersFacture
        {
			get
			{
				if (_clientTiersFacture != null && DocumentCourant != null && DocumentCourant.DocumentTiers != null && _clientTiersFacture.Id.Equals(DocumentCourant.DocumentTiers.TiersId))	
				{
					return _clientTiersFacture;
				}
				//Pour eviter l' appel du service 2 fois
				if (DocumentCourant != null  && DocumentCourant.DocumentTiers != null && !DocumentCourant.DocumentTiers.TiersId.IsNullOrEmpty())
				{
					if (_clientTiersLivre != null)
					{
						if (_clientTiersLivre.Id.Equals(_documentCourant.DocumentTiers.TiersId) && ClientFlag==false)
						{
							ClientFlag = true;
							_clientTiersFacture = _clientTiersLivre;
							ClientFlag = false;
							return _clientTiersFacture;
						}
					}
					_clientTiersFacture = Module.InstanceFor<ClientUIService>().DonnerElement(DocumentCourant.DocumentTiers.TiersId, out var businessResult);
					if (businessResult.IsSuccess && _clientTiersFacture!=null)
					{
						return _clientTiersFacture;
					}
					ThrowBusinessResult(businessResult);
				}
				return null;
			}
        }

		public Client ClientTiersLivre
		{
			get
			{
				if (_clientTiersLivre != null && DocumentCourant != null && DocumentCourant.DocumentTiers != null && DocumentCourant.DocumentTiers.TiersLivreId != null && _clientTiersLivre.Id.Equals(DocumentCourant.DocumentTiers.TiersLivreId.Value))
				{
					return _clientTiersLivre;
				}
				if (DocumentCourant != null && DocumentCourant.DocumentTiers != null )
				{
					if (DocumentCourant.DocumentTiers.TiersLivreId!=null)
					{
						if (_clientTiersFacture != null)
						{
							var documentId = _clientTiersFacture.Id;
							if (documentId.Equals(_documentCourant.DocumentTiers.TiersLivreId.Value) && ClientFlag==false)
							{
								ClientFlag = true;
								_clientTiersLivre = _clientTiersFacture;
								ClientFlag = false;
								return _clientTiersLivre;
							}
						}
						_clientTiersLivre = Module.InstanceFor<ClientUIService>().DonnerElement(DocumentCourant.DocumentTiers.TiersLivreId.Value, out var businessResult);
						if (businessResult.IsSuccess && _clientTiersLivre!=null)
						{
							return _clientTiersLivre;
						}
						ThrowBusinessResult(businessResult);
					}
				}
				return null;
			}

		}
		#endregion

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityInstanceProperty<DocumentDetailBase, DocumentDetailBaseView> DocumentDetailBaseViewInstance = new        EntityInstanceProperty<DocumentDetailBase, DocumentDetailBaseView>();		

		#region Public Entity properties

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Guid> IdProperty = new        EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Guid>("Id");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get {return GetValue(IdProperty);}
			set {SetValue(IdProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentCst.TypeDocumentDetailEnum> TypeLigneProperty = new        EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentCst.TypeDocumentDetailEnum>("TypeLigne");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentCst.TypeDocumentDetailEnum TypeLigne
		{
			get {return GetValue(TypeLigneProperty);}
			set {SetValue(TypeLigneProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Int32?> NrLigneProperty = new        EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Int32?>("NrLigne");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Int32? NrLigne
		{
			get {return GetValue(NrLigneProperty);}
			set {SetValue(NrLigneProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.DateTime?> DtLivraisonProperty = new        EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.DateTime?>("DtLivraison");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.DateTime? DtLivraison
		{
			get {return GetValue(DtLivraisonProperty);}
			set {SetValue(DtLivraisonProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Guid> DocumentIdProperty = new        EntityValueProperty<DocumentDetailBase, DocumentDetailBaseView, System.Guid>("DocumentId");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DocumentId
		{
			get {return GetValue(DocumentIdProperty);}
			set {SetValue(DocumentIdProperty, value);}
		}	
		

		#endregion

		#region Public references
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailSynthese, DocumentDetailSyntheseView> DocumentDetailSyntheseProperty = new        EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailSynthese, DocumentDetailSyntheseView>("DocumentDetailSynthese");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentDetailSyntheseView DocumentDetailSynthese
		{
			get {return GetValue(DocumentDetailSyntheseProperty);}
		}
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailInformation, DocumentDetailInformationView> DocumentDetailInformationProperty = new        EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailInformation, DocumentDetailInformationView>("DocumentDetailInformation");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentDetailInformationView DocumentDetailInformation
		{
			get {return GetValue(DocumentDetailInformationProperty);}
		}
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView> DocumentDetailStockComptaMatProperty = new        EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView>("DocumentDetailStockComptaMat");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentDetailStockComptaMatView DocumentDetailStockComptaMat
		{
			get {return GetValue(DocumentDetailStockComptaMatProperty);}
		}
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailHistorique, DocumentDetailHistoriqueView> DocumentDetailHistoriqueProperty = new        EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailHistorique, DocumentDetailHistoriqueView>("DocumentDetailHistorique");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentDetailHistoriqueView DocumentDetailHistorique
		{
			get {return GetValue(DocumentDetailHistoriqueProperty);}
		}
		

		#endregion

		#region Public lists
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityListProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailArticleAssocie, DocumentDetailArticleAssocieView> ArticlesAssociesProperty = new        EntityListProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailArticleAssocie, DocumentDetailArticleAssocieView>("ArticlesAssocies");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<DocumentDetailArticleAssocieView> ArticlesAssocies
		{
			get {return GetValue(ArticlesAssociesProperty);}
		}
		

		#endregion
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailStockProduit, DocumentDetailStockProduitView> ProduitProperty = 
	      new EntityReferenceProperty<DocumentDetailBase, DocumentDetailBaseView, DocumentDetailStockProduit, DocumentDetailStockProduitView>("Produit");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentDetailStockProduitView Produit
		{
			get { return GetValue(ProduitProperty); }
		}

	   
   }
}
