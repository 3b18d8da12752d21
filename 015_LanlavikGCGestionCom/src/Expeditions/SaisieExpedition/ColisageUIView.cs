using System;
using System.Linq;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Rights;
using System.Globalization;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
	using Client = Lanlavik.GC.GestionCom.Tiers.Client; // the namespace Lanlavik.GC.GestionCom.Client would hide it otherwise
	public partial class ColisageUIView : EntityViewBase<ColisageUI>
	{
		#region EntityPropertyDescription static fields

		public static readonly ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid> TiersLivreIdProperty =
			new ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid>("TiersLivreId");

		public static readonly ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid> TransporteurIdProperty =
			new ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid>("TransporteurId");

		public static readonly ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid> TiersIdProperty =
			new ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, Guid>("TiersId");

		#endregion

		private DocumentBase _documentCourant;
		private ProduitBase _produitCourant;

		public static readonly ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, System.Windows.Media.Brush> CouleurFondLigneProperty =
			new ViewBase<ColisageUI>.ViewValueProperty<ColisageUIView, System.Windows.Media.Brush>("CouleurFondLigne", ViewPropertyOptions.None);

		#region constructeur

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ColisageUIView() : base()
		{
			DocumentIdProperty.Changed += DocumentIdProperty_Changed;
			ColisageUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ColisageUI, ColisageUIView>>(this.ColisageUIViewInstance_Initialized);
			NrDebutProperty.Changed += NrDebutProperty_Changed;
			LibSubstProperty.Changed += LibSubstProperty_Changed;
		}

		#endregion

		#region méthodes internes

		/// <summary>
		/// Lors du Changed de LibSubstProperty, on est en colisage manuel
		/// </summary>
		private void LibSubstProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColisageUI, ColisageUIView, string> e)
		{
			e.EntityView.EstColisageManuel = true;
		}

		/// <summary>
		/// Lors du Changed du nr de début, on prérempli automatiquement le nr de fin
		/// </summary>
		private void NrDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColisageUI, ColisageUIView, int?> e)
		{
			e.EntityView.EstColisageManuel = true;
			e.EntityView.NrFin = e.CurrentValue + e.EntityView.NbColis - 1;
		}

		private void ColisageUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ColisageUI, ColisageUIView> e)
		{
			this.MajIds(e.EntityView.DocumentId);
		}

		/// <summary>
		/// Met à jours les identifiants souhaités en fonction du Document
		/// </summary>
		/// <param name="docId">Identifiant du DocumentBase passé en paramètre</param>
		private void MajIds(Guid docId)
		{			
			if (!GuidHelper.IsNullOrEmpty(docId) && this.Module != null)
			{
				BusinessResult result;
				DocumentBase docCourant = ((IObjectProvider)Module).InstanceFor<DocumentUIService>(UIAncServiceCacheBase<DocumentUIService, Guid, DocumentBase>.DefaultDescription).DonnerDocumentBaseParId(docId, DocumentChargementEnum.INFOS_DOCUMENT_EN_ENTETE, DocumentDetailChargementEnum.AUCUN, out result);
				this.ThrowBusinessResult(result);

				if (docCourant != null && docCourant.DocumentTiers != null)
				{
					this.TiersId = docCourant.DocumentTiers.TiersId;

					if (docCourant.DocumentTiers.TiersLivreId.HasValue)
					{
						this.TiersLivreId = docCourant.DocumentTiers.TiersLivreId.Value;
					}

					if (docCourant.DocumentTiers.TransporteurId.HasValue)
					{
						this.TransporteurId = docCourant.DocumentTiers.TransporteurId.Value;
					}
				}
			}

		}

		/// <summary>
		/// Lors du Changed de DocumentIdProperty, on met à jour les identifiants souhaités
		/// </summary>
		private void DocumentIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColisageUI, ColisageUIView, Guid> e)
		{
			this.MajIds(e.EntityView.DocumentId);
		}

		/// <summary>
		/// Permet de récupérer l'identifiant du tiers au niveau du libelle du tiers livré
		/// </summary>
		public Guid TiersLivreId
		{
			get { return this.GetValue(TiersLivreIdProperty); }
			set { this.SetValue(TiersLivreIdProperty, value); }
		}

		/// <summary>
		/// Permet de récupérer l'identifiant du tiers au niveau du libelle du transporteur
		/// </summary>
		public Guid TransporteurId
		{
			get { return this.GetValue(TransporteurIdProperty); }
			set { this.SetValue(TransporteurIdProperty, value); }
		}
		/// <summary>
		/// Permet de récupérer l'identifiant du tiers au niveau du libelle du tiers document
		/// </summary>
		public Guid TiersId
		{
			get { return this.GetValue(TiersIdProperty); }
			set { this.SetValue(TiersIdProperty, value); }
		}
		/// <summary>
		/// Type de droits pour la saisie des lignes de colisage
		/// </summary>
		[DependOn("EstPremiereLigneColisage")]
		public RightType LigneColisageRightType
		{
			get
			{

				if (EstPremiereLigneColisage.HasValue)
				{
					if (EstPremiereLigneColisage.Value)
					{
						return RightType.FULL;
					}
				}
				return RightType.READ;
			}
		}

		/// <summary>
		/// Code du produit
		/// </summary>
		[DependOn("ProduitCourant.Id")]
		public string ProduitCode
		{
			get
			{
				string result = string.Empty;
				if (this.ProduitId.HasValue && this.Module != null && this.ProduitCourant != null)
				{
					result = ProduitCourant.Code;
				}

				return result;
			}
		}

		/// <summary>
		/// Code du produit court
		/// </summary>
		[DependOn("ProduitCourant.Id")]
		public string ProduitCodeCourt
		{
			get
			{
				string result = string.Empty;
				if (this.ProduitId.HasValue && this.Module != null && this.ProduitCourant != null)
				{
					result = ProduitCourant.ProduitIdentification.CodeCourt;
				}

				return result;
			}
		}

		/// <summary>
		/// Code de l'emballage
		/// </summary>
		[DependOn("EmballageId")]
		public string EmballageCode
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(EmballageId) && this.Module != null)
				{
					BusinessResult res;
					ProduitBase emballage = ((IObjectProvider)Module).InstanceFor<ProduitBaseUIService>(UIAncServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase>.DefaultDescription).DonnerProduitBaseInfosParId(EmballageId, ProduitBaseChargementEnum.AUCUN, out res);
					this.ThrowBusinessResult(res);
					if (emballage != null)
					{
						result = emballage.Code;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Libellé de l'emballage
		/// </summary>
		[DependOn("EmballageId")]
		public string EmballageLibelle
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(EmballageId) && this.Module != null)
				{
					BusinessResult res;
					ProduitBase emballage = ((IObjectProvider)Module).InstanceFor<ProduitBaseUIService>(UIAncServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase>.DefaultDescription).DonnerProduitBaseInfosParId(EmballageId, ProduitBaseChargementEnum.AUCUN, out res);
					this.ThrowBusinessResult(res);
					if (emballage != null)
					{
						result = emballage.LibCourt;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Libellé du produit
		/// </summary>
		[DependOn("ProduitCourant.Id")]
		public string ProduitLibelle
		{
			get
			{
				string result = string.Empty;
				if (this.ProduitId.HasValue && this.Module != null && this.ProduitCourant != null)
				{
					result = ProduitCourant.LibCourt;
				}

				return result;
			}
		}

		/// <summary>
		/// Contenu du colis
		/// </summary>
		[DependOn("ProduitLibelle")]
		[DependOn("QtParColis")]
		public string Contenu
		{
			get { return ExpeditionRules.RenvoyerLibelleColis(this.QtParColis, null, null, this.ProduitLibelle, CultureInfo.CurrentUICulture); }
		}

		/// <summary>
		/// Type de droits correspondant au contenu d'une ligne de panachage
		/// </summary>
		[DependOn("EstPremiereLigneColisage")]
		public RightType EstLignePanachageRightType
		{
			get
			{
				if (EstPremiereLigneColisage.HasValue)
				{
					if (!(EstPremiereLigneColisage.Value))
					{
						return RightType.READ;
					}
				}
				return RightType.HIDDEN;
			}
		}
		/// <summary>
		/// Type de droits correspondant à la saisie du premier numéro de colis
		/// </summary>
		[DependOn("EstPremiereLigneColisage")]
		public RightType NrDebutRightType
		{
			get
			{
				if (EstPremiereLigneColisage.HasValue)
				{
					if (EstPremiereLigneColisage.Value)
					{
						return RightType.FULL;
					}
				}
				return RightType.READ;
			}
		}
		/// <summary>
		/// Type de droits correspondant au bouton permettant de voir les SSCC
		/// </summary>
		[DependOn("EstPremiereLigneColisage")]
		public RightType BoutonVoirSSCCRightType
		{
			get
			{
				if (EstPremiereLigneColisage.HasValue)
				{
					if (EstPremiereLigneColisage.Value)
					{
						return RightType.FULL;
					}
				}
				return RightType.READ;
			}
		}

		/// <summary>
		/// Numéro du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string NrDocument
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(this.DocumentId) && this.DocumentCourant != null)
				{
					result = this.DocumentCourant.NrDocument;
				}

				return result;
			}
		}

		/// <summary>
		/// Type du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TypeDocument
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(this.DocumentId) && this.DocumentCourant != null)
				{
					result = this.DocumentCourant.TypeDocument.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>();
				}

				return result;
			}
		}

		/// <summary>
		/// Code du transporteur
		/// </summary>
		[DependOn("TransporteurId")]
		public string TransporteurCode
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(this.TransporteurId) && this.Module != null)
				{
					BusinessResult res;
					Lanlavik.GC.GestionCom.Tiers.Tiers transporteur = ((IObjectProvider)Module).InstanceFor<TiersUIService>(UIAncServiceCacheBase<TiersUIService, Guid, Lanlavik.GC.GestionCom.Tiers.Tiers>.DefaultDescription).DonnerElement(TransporteurId, out res);
					this.ThrowBusinessResult(res);
					if (transporteur != null)
					{
						result = transporteur.Code;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Code postal du tiers livré
		/// </summary>
		[DependOn("TiersLivreId")]
		public string TiersLivreCP
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseLivraison != null && this.DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseLivraison.AdressePostale.CodePostal;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Ville du tiers livré
		/// </summary>
		[DependOn("TiersLivreId")]
		public string TiersLivreVille
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseLivraison != null && this.DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseLivraison.AdressePostale.Ville;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Nom du tiers Livré
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersLivreNom
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseLivraison != null && this.DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					return (this.DocumentCourant.AdresseLivraison.AdressePostale.Nom + " " + this.DocumentCourant.AdresseLivraison.AdressePostale.Prenom).Trim();
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Code du tiers livré
		/// </summary>
		[DependOn("TiersLivreId")]
		public string TiersLivreCode
		{
			get
			{
				if (this.Module != null && this.DocumentCourant != null && this.DocumentCourant.DocumentTiers != null)
				{
					if (this.DocumentCourant.DocumentTiers.TiersLivreId.HasValue)
					{
						BusinessResult result;
						Client tiersLivre = ((IObjectProvider)Module).InstanceFor<ClientUIService>(UIAncServiceCacheBase<ClientUIService, Guid, Client>.DefaultDescription).DonnerElement(this.DocumentCourant.DocumentTiers.TiersLivreId.Value, out result);
						this.ThrowBusinessResult(result);

						if (tiersLivre != null)
						{
							return tiersLivre.Code;
						}
					}
				}

				return string.Empty;
			}
		}


		/// <summary>
		/// Libellé du pays du tiers Livré
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersLivreLibellePays
		{
			get
			{
				string result = string.Empty;

				if (Module != null && DocumentCourant != null && DocumentCourant.AdresseLivraison != null && DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					BusinessResult res;

					Lanlavik.GC.Common.Pays pays = ((IObjectProvider)Module).InstanceFor<PaysUIService>(UIAncServiceCacheBase<PaysUIService, string, Lanlavik.GC.Common.Pays>.DefaultDescription).DonnerPaysParCodeIso(DocumentCourant.AdresseLivraison.AdressePostale.Pays, out res);

					if (res.IsSuccess && pays != null)
					{
						result = pays.Libelle;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Code du pays du tiers Livré
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersLivreCodePays
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseLivraison != null && this.DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseLivraison.AdressePostale.Pays;
				}
				else
				{
					return string.Empty;
				}

			}
		}
		/// <summary>
		/// Adresse du tiers Livré
		/// </summary>
		[DependOn("TiersLivreId")]
		public string TiersLivreAdresse
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseLivraison != null && this.DocumentCourant.AdresseLivraison.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseLivraison.AdressePostale.Libelle;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Code du tiers du document
		/// </summary>
		[DependOn("TiersId")]
		public string TiersDocCode
		{
			get
			{
				if (this.Module != null && this.DocumentCourant != null && this.DocumentCourant.DocumentTiers != null)
				{
					if (this.DocumentCourant.DocumentTiers.TiersLivreId.HasValue)
					{
						BusinessResult result;
						Client tiersLivre = ((IObjectProvider)Module).InstanceFor<ClientUIService>(UIAncServiceCacheBase<ClientUIService, Guid, Client>.DefaultDescription).DonnerElement(this.DocumentCourant.DocumentTiers.TiersId, out result);
						this.ThrowBusinessResult(result);

						if (tiersLivre != null)
						{
							return tiersLivre.Code;
						}
					}
				}

				return string.Empty;
			}
		}
		/// <summary>
		/// Nom du tiers du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersDocNom
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseFacturation != null && this.DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					return (this.DocumentCourant.AdresseFacturation.AdressePostale.Nom + " " + this.DocumentCourant.AdresseFacturation.AdressePostale.Prenom).Trim();
				}
				else
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Ville du tiers du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersDocVille
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseFacturation != null && this.DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseFacturation.AdressePostale.Ville;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Code postal du tiers du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersDocCP
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseFacturation != null && this.DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseFacturation.AdressePostale.CodePostal;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Libellé du pays du tiers du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersDocLibellePays
		{
			get
			{
				string result = string.Empty;

				if (Module != null && DocumentCourant != null && DocumentCourant.AdresseFacturation != null && DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					BusinessResult res;

					Lanlavik.GC.Common.Pays pays = ((IObjectProvider)Module).InstanceFor<PaysUIService>(UIAncServiceCacheBase<PaysUIService, string, Lanlavik.GC.Common.Pays>.DefaultDescription).DonnerPaysParCodeIso(DocumentCourant.AdresseFacturation.AdressePostale.Pays, out res);

					if (res.IsSuccess && pays != null)
					{
						result = pays.Libelle;
					}
				}

				return result;
			}
		}
		/// <summary>
		/// Code du pays du tiers du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string TiersDocCodePays
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseFacturation != null && this.DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseFacturation.AdressePostale.Pays;
				}
				else
				{
					return string.Empty;
				}

			}
		}
		/// <summary>
		/// Adresse du tiers du document
		/// </summary>
		[DependOn("TiersId")]
		public string TiersDocAdresse
		{
			get
			{
				if (this.DocumentCourant != null && this.DocumentCourant.AdresseFacturation != null && this.DocumentCourant.AdresseFacturation.AdressePostale != null)
				{
					return this.DocumentCourant.AdresseFacturation.AdressePostale.Libelle;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Code de la société du document
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string SocieteDoc
		{
			get
			{
				if (this.Module != null && DocumentCourant != null)
				{
					BusinessResult result;

					EntrepriseFacturante societe =
						((IObjectProvider)this.Module).InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription).DonnerElement(DocumentCourant.SocieteId, out result);

					if (result.IsSuccess && societe != null)
					{
						return societe.Dossier.Code;
					}
					else
					{
						this.ThrowBusinessResult(result);
						return string.Empty;
					}
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Nom de l'icône correspondant au type du produit
		/// </summary>
		[DependOn("ProduitCourant.Id")]
		[DependOn("EstPremiereLigneColisage")]
		public string IconeTypeProduit
		{
			get
			{
				string iconeTypeProduit = string.Empty;

				if (this.Module != null && !GuidHelper.IsNullOrEmpty(this.ProduitId))
				{
					if (this.EstPremiereLigneColisage.Value && this.ProduitCourant != null)
					{
						if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COMMERCIALISABLE)
						{
							iconeTypeProduit = Lanlavik.Runtime.InteropServices.NativeIcons.BitmapToVectorial(UIContextBase<InfosDossierUIContext>.DefaultContext.NomIconeArticle);

						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COLIS_COMPOSE)
						{
							iconeTypeProduit = "IconePanierCompose";

						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.ArticleLigne)
						{
							iconeTypeProduit = "IconeCommentaire";

						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE)
						{
							iconeTypeProduit = "IconeCapsuleFiscale";

						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.EMBALLAGE)
						{
							iconeTypeProduit = "IconeCarton";

						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CONDITIONNEMENT)
						{
							if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
							{
								iconeTypeProduit = "IconeBouteilleNeutre";
							}
							else
							{
								iconeTypeProduit = "IconeSachetVide";
							}
						}
						else if (this.ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PALETTE)
						{
							iconeTypeProduit = "IconePalette";
						}
						else
						{
							iconeTypeProduit = "";
						}

					}
				}
				return iconeTypeProduit;

			}
		}

		/// <summary>
		/// Permet de récupérer le document courant associé au colis
		/// </summary>
		[DependOn("DocumentId")]
		public DocumentBase DocumentCourant
		{
			get
			{
				if (this.Module != null && !GuidHelper.IsNullOrEmpty(this.DocumentId))
				{
					if (this._documentCourant != null && GuidHelper.IsEqual(this._documentCourant.Id, this.DocumentId))
					{
						return this._documentCourant;
					}

					BusinessResult result;
					DocumentChargementEnum chargement = DocumentChargementEnum.INFOS_ENTETE_AVEC_INFOS_COMPLEMENTAIRES
					                                    & ~DocumentChargementEnum.LIENS_COMMANDES;
					
					this._documentCourant = ((IObjectProvider)Module).InstanceFor<DocumentUIService>(UIAncServiceCacheBase<DocumentUIService, Guid, DocumentBase>.DefaultDescription).DonnerDocumentBaseParId(this.DocumentId, chargement, DocumentDetailChargementEnum.AUCUN, out result);
					this.ThrowBusinessResult(result);
					return this._documentCourant;
				}
				return null;
			}
		}

		/// <summary>
		/// Permet de récupérer le produit courant associé au colis
		/// </summary>
		[DependOn("ProduitId")]
		public ProduitBase ProduitCourant
		{
			get
			{
				if (this.Module != null)
				{
					if (this.ProduitId.HasValue)
					{
						if (this._produitCourant != null && GuidHelper.IsEqual(this._produitCourant.Id, this.ProduitId))
						{
							return this._produitCourant;
						}

						BusinessResult result;
						ProduitBaseChargementEnum chargement = ProduitBaseChargementEnum.INFOS_IDENTIFICATION_PRODUIT_BASE | ProduitBaseChargementEnum.INFOS_PROPRIETES_ARTICLE;
						this._produitCourant = ((IObjectProvider)Module).InstanceFor<ProduitBaseUIService>(UIAncServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase>.DefaultDescription).DonnerProduitBaseInfosParId(this.ProduitId.Value, chargement, out result);
						this.ThrowBusinessResult(result);
						return this._produitCourant;

					}
				}
				return null;
			}
		}

		/// <summary>
		/// Numéro du lot
		/// </summary>
		[DependOn("LotId")]
		public string CodeLot
		{
			get
			{
				string result = string.Empty;

				if (this.Module != null && !GuidHelper.IsNullOrEmpty(LotId))
				{
					BusinessResult res;
					Lot lot = ((IObjectProvider)Module).InstanceFor<LotUIService>(UIAncServiceCacheBase<LotUIService, Guid, Lot>.DefaultDescription).DonnerElement(LotId.Value, out res);
					this.ThrowBusinessResult(res);
					if (lot != null)
					{
						result = lot.NrLot;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Quantité équivalent 75cl
		/// </summary>
		[DependOn("QuantiteEq75")]
		[DependOn("NbColis")]
		[DependOn("Quantite")]
		public decimal? Equiv75
		{
			get
			{
				if (QuantiteEq75 == null)
				{
					return null;
				}

				if (this.NbColis > 0 && this.NbColis != null)
				{
					return QuantiteEq75 * (decimal?)NbColis;
				}
				if (this.Quantite > 0 && this.Quantite != null)
				{
					if (this.QtParColis > 0 && this.QtParColis != null)
					{
						decimal? result = QuantiteEq75;
						decimal nbcoli = System.Convert.ToDecimal(this.Quantite / this.QtParColis, System.Globalization.CultureInfo.CurrentUICulture);

						if (result == null)
						{
							return result;
						}

						return result * nbcoli;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Designation longue de la ligne du document
		/// </summary>
		[DependOn("DocDetailId")]
		public string DesLongLigneDoc
		{
			get
			{
				string result = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(DocDetailId) && DocumentCourant != null && DocumentCourant.Lignes != null)
				{
					DocumentDetailBase ligneDoc = DocumentCourant.Lignes.Find(d => Object.Equals(d.Id, this.DocDetailId));
					if (ligneDoc != null && ligneDoc.DocumentDetailInformation != null)
					{
						result = ligneDoc.DocumentDetailInformation.DesignationLongueLigne;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Poids brut total
		/// </summary>
		[DependOn("NbColisRestants")]
		[DependOn("NbColisRestantsParent")]
		[DependOn("PoidsBrut")]
		public double PoidsBrutTotal
		{
			get
			{
				if (this.PoidsBrut != null)
				{
					if (this.TareEmballage != null)
					{
						if ((this.NbColisRestants != null) && ((this.EstPremiereLigneColisage != null) && (this.EstPremiereLigneColisage == true)))
						{
							return (((double)this.PoidsBrut + Convert.ToDouble(this.TareEmballage)) * (double)this.NbColisRestants);
						}
						else if (NbColisRestantsParent != null)
						{
							return ((double)this.PoidsBrut * (double)this.NbColisRestantsParent);
						}
					}

				}
				return 0;
			}
		}

		/// <summary>
		/// Quantité colisé en 75cl
		/// </summary>
		[DependOn("NbColisRestants")]
		[DependOn("NbColisRestantsParent")]
		[DependOn("QuantiteEq75")]
		public double Equiv75ColisNonPal
		{
			get
			{
				if (this.QuantiteEq75 != null)
				{

					if ((this.NbColisRestants != null) && ((this.EstPremiereLigneColisage != null) && (this.EstPremiereLigneColisage == true)))
					{

						return Convert.ToDouble(this.QuantiteEq75) * (double)this.NbColisRestants;
					}
					else if (this.NbColisRestantsParent != null)
					{
						return Convert.ToDouble(this.QuantiteEq75) * (double)this.NbColisRestantsParent;

					}
				}
				return 0;
			}
		}

		/// <summary>
		/// Type de droits correspondant au bouton voir SSCC
		/// </summary>
		[DependOn("ColisIdentites.Count")]
		public RightType BoutonSSCCRightType
		{
			get
			{
				if (this.ColisIdentites.Count > 1)
				{
					return RightType.FULL;
				}
				else
				{
					return RightType.READ;
				}
			}
		}


		/// <summary>
		/// Visibilité du texte SSCC
		/// </summary>
		[DependOn("ColisIdentites.Count")]
		public Visibility TexteSSCCVisibility
		{
			get
			{
				if (this.ColisIdentites.Count == 1)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}


		/// <summary>
		/// Premier Nr SSCC affiché
		/// </summary>
		[DependOn("TexteSSCCVisibility")]
		[DependOn("DocumentCourant.Id")]
		public string PremierNrSSCC
		{
			get
			{
				if (this.TexteSSCCVisibility == Visibility.Visible)
				{
					BusinessResult result;
					var paramEDI = ((IObjectProvider)Module).InstanceFor<ParamEDISocieteUIService>(UIAncServiceCacheBase<ParamEDISocieteUIService, Guid, ParamEDISociete>.DefaultDescription).DonnerElementParSocieteId(this.DocumentCourant.SocieteId, out result);
					this.ThrowBusinessResult(result);

					if (paramEDI != null && ColisIdentites.Any())
					{
						return SSCCRules.DonnerNrSSCC(paramEDI, ColisIdentites.First().SSCC);
					}
					else
					{
						return string.Empty;
					}

				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Liste des numeros sscc sous la forme nrSSCC1,nrSSCC2, ...
		/// </summary>
		[DependOn("DocumentCourant.Id")]
		public string NrSSCCPourCopie
		{
			get
			{
				BusinessResult result;
				var paramEDI = ((IObjectProvider)Module).InstanceFor<ParamEDISocieteUIService>(UIAncServiceCacheBase<ParamEDISocieteUIService, Guid, ParamEDISociete>.DefaultDescription).DonnerElementParSocieteId(this.DocumentCourant.SocieteId, out result);
				this.ThrowBusinessResult(result);

				if (paramEDI != null && ColisIdentites.Any())
				{
					string chaineSSCC = string.Empty;
					foreach (var colisIdentite in ColisIdentites)
					{
						if (!string.IsNullOrEmpty(chaineSSCC))
						{
							chaineSSCC += ",";
						}
						chaineSSCC += SSCCRules.DonnerNrSSCC(paramEDI, colisIdentite.SSCC);
					}

					return chaineSSCC;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		#endregion

		#region EntityPropertyDescription accessors

		/// <summary>
		/// Couleur de fond permettant de repérer les lignes de panachage
		/// </summary>
		public System.Windows.Media.Brush CouleurFondLigne
		{
			get { return this.GetValue(CouleurFondLigneProperty); }
			set { this.SetValue(CouleurFondLigneProperty, value); }
		}
#pragma warning disable 436

		#region Properties

		/// <summary>
		/// Instance of ColisageUI that the current view represent.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ColisageUI, ColisageUIView> ColisageUIViewInstance =
			new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ColisageUI, ColisageUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> IdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> ColisageIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("ColisageId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> ColisageDetailIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("ColisageDetailId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>> DocDetailIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>>("DocDetailId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> DocumentIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("DocumentId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NbColisProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NbColis");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>> ProduitIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>>("ProduitId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>> LotIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<Guid>>("LotId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>> QtParColisProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>>("QtParColis");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string> LibSubstProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string>("LibSubst");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NrDebutProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NrDebut");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NrFinProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NrFin");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> EmballageIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("EmballageId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>> EstPremiereLigneColisageProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>>("EstPremiereLigneColisage");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> PoidLigneProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("PoidLigne");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NbColisRestantsProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NbColisRestants");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>> QuantiteProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>>("Quantite");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>> PoidsBrutProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>>("PoidsBrut");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>> PoidsNetProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>>("PoidsNet");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>> FaitPartieDePanachageProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>>("FaitPartieDePanachage");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> ExpeditionIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("ExpeditionId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid> ConditionnementIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, Guid>("ConditionnementId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string> GTINProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string>("GTIN");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string> SSCCProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, string>("SSCC");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>> EstModifiableProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>>("EstModifiable");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>> EstColisageManuelProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<bool>>("EstColisageManuel");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, RegrpCondi> RegrpCondiProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, RegrpCondi>("RegrpCondi");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, RegrpEmballage> RegrpEmballageProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, RegrpEmballage>("RegrpEmballage");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ColisageUI, ColisageUIView, ColisIdentite, ColisIdentiteView> ColisIdentitesProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ColisageUI, ColisageUIView, ColisIdentite, ColisIdentiteView>("ColisIdentites");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>> VolumeProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>>("Volume");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>> QuantiteEq75Property =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>>("QuantiteEq75");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<DateTime>> DLUOProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<DateTime>>("DLUO");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<DateTime>> DLCProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<DateTime>>("DLC");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> LibarIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("LibarId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> ArtAssEnIdProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("ArtAssEnId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>> CapaciteProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<double>>("Capacite");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NrOrdreProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NrOrdre");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>> NbColisRestantsParentProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<int>>("NbColisRestantsParent");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>> TareEmballageProperty =
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ColisageUI, ColisageUIView, System.Nullable<decimal>>("TareEmballage");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		static ColisageUIView()
		{
			#region On the <ColisageUIView> type.

			// Specific formattings.
			QtParColisProperty.FormatText = "#0.00";
			QuantiteEq75Property.FormatText = "#0.00";

			#endregion

		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ColisageId
		{
			get { return this.GetValue(ColisageIdProperty); }
			set { this.SetValue(ColisageIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ColisageDetailId
		{
			get { return this.GetValue(ColisageDetailIdProperty); }
			set { this.SetValue(ColisageDetailIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<Guid> DocDetailId
		{
			get { return this.GetValue(DocDetailIdProperty); }
			set { this.SetValue(DocDetailIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DocumentId
		{
			get { return this.GetValue(DocumentIdProperty); }
			set { this.SetValue(DocumentIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NbColis
		{
			get { return this.GetValue(NbColisProperty); }
			set { this.SetValue(NbColisProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<Guid> ProduitId
		{
			get { return this.GetValue(ProduitIdProperty); }
			set { this.SetValue(ProduitIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<Guid> LotId
		{
			get { return this.GetValue(LotIdProperty); }
			set { this.SetValue(LotIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> QtParColis
		{
			get { return this.GetValue(QtParColisProperty); }
			set { this.SetValue(QtParColisProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibSubst
		{
			get { return this.GetValue(LibSubstProperty); }
			set { this.SetValue(LibSubstProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrDebut
		{
			get { return this.GetValue(NrDebutProperty); }
			set { this.SetValue(NrDebutProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrFin
		{
			get { return this.GetValue(NrFinProperty); }
			set { this.SetValue(NrFinProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid EmballageId
		{
			get { return this.GetValue(EmballageIdProperty); }
			set { this.SetValue(EmballageIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstPremiereLigneColisage
		{
			get { return this.GetValue(EstPremiereLigneColisageProperty); }
			set { this.SetValue(EstPremiereLigneColisageProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> PoidLigne
		{
			get { return this.GetValue(PoidLigneProperty); }
			set { this.SetValue(PoidLigneProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NbColisRestants
		{
			get { return this.GetValue(NbColisRestantsProperty); }
			set { this.SetValue(NbColisRestantsProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Quantite
		{
			get { return this.GetValue(QuantiteProperty); }
			set { this.SetValue(QuantiteProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> PoidsBrut
		{
			get { return this.GetValue(PoidsBrutProperty); }
			set { this.SetValue(PoidsBrutProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> PoidsNet
		{
			get { return this.GetValue(PoidsNetProperty); }
			set { this.SetValue(PoidsNetProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> FaitPartieDePanachage
		{
			get { return this.GetValue(FaitPartieDePanachageProperty); }
			set { this.SetValue(FaitPartieDePanachageProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ExpeditionId
		{
			get { return this.GetValue(ExpeditionIdProperty); }
			set { this.SetValue(ExpeditionIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ConditionnementId
		{
			get { return this.GetValue(ConditionnementIdProperty); }
			set { this.SetValue(ConditionnementIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GTIN
		{
			get { return this.GetValue(GTINProperty); }
			set { this.SetValue(GTINProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string SSCC
		{
			get { return this.GetValue(SSCCProperty); }
			set { this.SetValue(SSCCProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstModifiable
		{
			get { return this.GetValue(EstModifiableProperty); }
			set { this.SetValue(EstModifiableProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstColisageManuel
		{
			get { return this.GetValue(EstColisageManuelProperty); }
			set { this.SetValue(EstColisageManuelProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RegrpCondi RegrpCondi
		{
			get { return this.GetValue(RegrpCondiProperty); }
			set { this.SetValue(RegrpCondiProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RegrpEmballage RegrpEmballage
		{
			get { return this.GetValue(RegrpEmballageProperty); }
			set { this.SetValue(RegrpEmballageProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<ColisIdentiteView> ColisIdentites
		{
			get { return this.GetValue(ColisIdentitesProperty); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> Volume
		{
			get { return this.GetValue(VolumeProperty); }
			set { this.SetValue(VolumeProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> QuantiteEq75
		{
			get { return this.GetValue(QuantiteEq75Property); }
			set { this.SetValue(QuantiteEq75Property, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<DateTime> DLUO
		{
			get { return this.GetValue(DLUOProperty); }
			set { this.SetValue(DLUOProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<DateTime> DLC
		{
			get { return this.GetValue(DLCProperty); }
			set { this.SetValue(DLCProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> LibarId
		{
			get { return this.GetValue(LibarIdProperty); }
			set { this.SetValue(LibarIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ArtAssEnId
		{
			get { return this.GetValue(ArtAssEnIdProperty); }
			set { this.SetValue(ArtAssEnIdProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Capacite
		{
			get { return this.GetValue(CapaciteProperty); }
			set { this.SetValue(CapaciteProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrOrdre
		{
			get { return this.GetValue(NrOrdreProperty); }
			set { this.SetValue(NrOrdreProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NbColisRestantsParent
		{
			get { return this.GetValue(NbColisRestantsParentProperty); }
			set { this.SetValue(NbColisRestantsParentProperty, value); }
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> TareEmballage
		{
			get { return this.GetValue(TareEmballageProperty); }
			set { this.SetValue(TareEmballageProperty, value); }
		}

		#endregion

#pragma warning restore 436

		#endregion
	}
}
