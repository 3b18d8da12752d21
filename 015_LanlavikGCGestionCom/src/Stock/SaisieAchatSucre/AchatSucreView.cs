/*
 * Holds the editing view for a sugar purchase entry (AchatSucre) and adds business behaviour on
 * top of its entity-backed properties. A static constructor builds one descriptor per property,
 * and every typed property reads and writes through its descriptor. The instance constructor hooks
 * handlers onto those shared descriptors and onto the lookup modules. Default values are filled
 * when a new entity is created, and the product key is rebuilt from ProduitId when an entity is
 * loaded. Choosing a product through ProduitKey drives ProduitId, LotId and several cleared
 * fields, and validation checks the product and the chosen supplier through remote UI services.
 */
using System;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Cuverie.Parametres.Lookup;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using System.Windows;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.SaisieAchatSucre
{
	/// <summary>
	/// Vue de AchatSucre.
	/// </summary>
	public class AchatSucreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.AchatSucre>
	{
		
		static AchatSucreView()
		{
			// ProduitKey exists only on the view, not on the AchatSucre entity, so it uses a view
			// value descriptor marked editable; it carries the key picked in the product list
			// lookup, which is then copied into the entity's ProduitId.
			ProduitKeyProperty = new ViewValueProperty<AchatSucreView, Lanlavik.Data.EntityKey>("ProduitKey", ViewPropertyOptions.Editable);
			AchatSucreViewInstance = new EntityInstanceProperty<AchatSucre, AchatSucreView>();
			CommentaireProperty = new EntityValueProperty<AchatSucre, AchatSucreView, string>("Commentaire");
			ContenantIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.Guid>>("ContenantId");
			DepotIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("DepotId");
			DtProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.DateTime>>("Dt");
			DtSystemeProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.DateTime>>("DtSysteme");
			EmplacementIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.Guid>>("EmplacementId");
			FournisseurIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.Guid>>("FournisseurId");
			IdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("Id");
			LotIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<System.Guid>>("LotId");
			MvtComptaMatIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("MvtComptaMatId");
			MvtStockIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("MvtStockId");
			MvtStockNatureIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, string>("MvtStockNatureId");
			NrDaaDsaProperty = new EntityValueProperty<AchatSucre, AchatSucreView, string>("NrDaaDsa");
			NrPieceProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<int>>("NrPiece");
			ProduitIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("ProduitId");
			QuantiteProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Nullable<int>>("Quantite");
			SocieteIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, System.Guid>("SocieteId");
			TypeTitreMvtIdProperty = new EntityValueProperty<AchatSucre, AchatSucreView, string>("TypeTitreMvtId");
			// This must follow the creation of LotIdProperty just above, since it sets the maximum
			// length on that descriptor object.
			LotIdProperty.MaxLength = ProduitCst.TailleDonnees.CodeLotTaille;
		}
		
		/// <summary>
		/// Instance de la propriété AchatSucreViewInstance.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView> AchatSucreViewInstance;
		
		/// <summary>
		/// Valeur de la propriété Commentaire.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire {
			// Each entity property below follows the same pattern: the getter and setter go
			// through the static descriptor, so the base view class handles storage and the
			// Changing and Changed events that the handlers in this class subscribe to.
			get {
				return GetValue<string>(CommentaireProperty);
			}
			set {
				SetValue<string>(CommentaireProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété Commentaire.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, string> CommentaireProperty;
		
		/// <summary>
		/// Valeur de la propriété ContenantId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> ContenantId {
			get {
				return GetValue<System.Nullable<System.Guid>>(ContenantIdProperty);
			}
			set {
				SetValue<System.Nullable<System.Guid>>(ContenantIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété ContenantId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.Guid>> ContenantIdProperty;
		
		/// <summary>
		/// Valeur de la propriété DepotId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId {
			get {
				return GetValue<System.Guid>(DepotIdProperty);
			}
			set {
				SetValue<System.Guid>(DepotIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété DepotId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> DepotIdProperty;
		
		/// <summary>
		/// Valeur de la propriété Dt.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt {
			get {
				return GetValue<System.Nullable<System.DateTime>>(DtProperty);
			}
			set {
				SetValue<System.Nullable<System.DateTime>>(DtProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété Dt.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.DateTime>> DtProperty;
		
		/// <summary>
		/// Valeur de la propriété DtSysteme.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DtSysteme {
			get {
				return GetValue<System.Nullable<System.DateTime>>(DtSystemeProperty);
			}
			set {
				SetValue<System.Nullable<System.DateTime>>(DtSystemeProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété DtSysteme.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.DateTime>> DtSystemeProperty;
		
		/// <summary>
		/// Valeur de la propriété EmplacementId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> EmplacementId {
			get {
				return GetValue<System.Nullable<System.Guid>>(EmplacementIdProperty);
			}
			set {
				SetValue<System.Nullable<System.Guid>>(EmplacementIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété EmplacementId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.Guid>> EmplacementIdProperty;
		
		/// <summary>
		/// Valeur de la propriété FournisseurId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> FournisseurId {
			get {
				return GetValue<System.Nullable<System.Guid>>(FournisseurIdProperty);
			}
			set {
				SetValue<System.Nullable<System.Guid>>(FournisseurIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété FournisseurId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.Guid>> FournisseurIdProperty;
		
		/// <summary>
		/// Valeur de la propriété Id.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id {
			get {
				return GetValue<System.Guid>(IdProperty);
			}
			set {
				SetValue<System.Guid>(IdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété Id.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> IdProperty;
		
		/// <summary>
		/// Valeur de la propriété LotId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> LotId {
			get {
				return GetValue<System.Nullable<System.Guid>>(LotIdProperty);
			}
			set {
				SetValue<System.Nullable<System.Guid>>(LotIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété LotId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<System.Guid>> LotIdProperty;
		
		/// <summary>
		/// Valeur de la propriété MvtComptaMatId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtComptaMatId {
			get {
				return GetValue<System.Guid>(MvtComptaMatIdProperty);
			}
			set {
				SetValue<System.Guid>(MvtComptaMatIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété MvtComptaMatId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> MvtComptaMatIdProperty;
		
		/// <summary>
		/// Valeur de la propriété MvtStockId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtStockId {
			get {
				return GetValue<System.Guid>(MvtStockIdProperty);
			}
			set {
				SetValue<System.Guid>(MvtStockIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété MvtStockId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> MvtStockIdProperty;
		
		/// <summary>
		/// Valeur de la propriété MvtStockNatureId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string MvtStockNatureId {
			get {
				return GetValue<string>(MvtStockNatureIdProperty);
			}
			set {
				SetValue<string>(MvtStockNatureIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété MvtStockNatureId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, string> MvtStockNatureIdProperty;
		
		/// <summary>
		/// Valeur de la propriété NrDaaDsa.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrDaaDsa {
			get {
				return GetValue<string>(NrDaaDsaProperty);
			}
			set {
				SetValue<string>(NrDaaDsaProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété NrDaaDsa.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, string> NrDaaDsaProperty;
		
		/// <summary>
		/// Valeur de la propriété NrPiece.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrPiece {
			get {
				return GetValue<System.Nullable<int>>(NrPieceProperty);
			}
			set {
				SetValue<System.Nullable<int>>(NrPieceProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété NrPiece.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<int>> NrPieceProperty;
		
		/// <summary>
		/// Valeur de la propriété ProduitId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ProduitId {
			get {
				return GetValue<System.Guid>(ProduitIdProperty);
			}
			set {
				SetValue<System.Guid>(ProduitIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété ProduitId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> ProduitIdProperty;
		
		/// <summary>
		/// Valeur de la propriété Quantite.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> Quantite {
			get {
				return GetValue<System.Nullable<int>>(QuantiteProperty);
			}
			set {
				SetValue<System.Nullable<int>>(QuantiteProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété Quantite.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Nullable<int>> QuantiteProperty;
		
		/// <summary>
		/// Valeur de la propriété SocieteId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId {
			get {
				return GetValue<System.Guid>(SocieteIdProperty);
			}
			set {
				SetValue<System.Guid>(SocieteIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété SocieteId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, System.Guid> SocieteIdProperty;
		
		/// <summary>
		/// Valeur de la propriété TypeTitreMvtId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeTitreMvtId {
			get {
				return GetValue<string>(TypeTitreMvtIdProperty);
			}
			set {
				SetValue<string>(TypeTitreMvtIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence de la propriété TypeTitreMvtId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.AchatSucre, AchatSucreView, string> TypeTitreMvtIdProperty;
		
		/// <summary>
		/// Constructeur par défaut. 
		/// </summary>
		public AchatSucreView() {
			// The descriptors are static and shared by every view, while the handlers are instance
			// methods; each new view adds its own handlers to them.
			AchatSucreViewInstance.SetDefaultValues+=AchatSucreViewInstance_SetDefaultValues; 
			AchatSucreViewInstance.Initialized+=AchatSucreViewInstance_Initialized; 
			AchatSucreViewInstance.Validating+=AchatSucreViewInstance_Validating; 
			FournisseurIdProperty.Changing+=FournisseurIdProperty_Changing; 		
			//méthode ajoutée manuellement => début
			LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += LotInteropLookup_Initialize;		
			// The lookup modules expose their events per descriptor, so each line attaches the
			// initializer that fills the filter of one specific lookup: lots for LotId, additional
			// products for ProduitId, and the product list for ProduitKey.
			ProduitAdditionnelLookupModule.LookupEvents[ProduitIdProperty].Initialize += ProduitAdditionnelLookup_Initialize;                
			ProduitListeLookupModule.LookupEvents[ProduitKeyProperty].Initialize += AchatSucreView_LookupProduitInitialize;
			ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;					
			//méthode ajoutée manuellement => fin    
		}
		
		/// <summary>
		/// Modification de produit
		/// </summary>
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AchatSucre, AchatSucreView, EntityKey> e)
		{
			//Valeurs par défaut
			NrDaaDsa = null;
			// The dependent fields are cleared on every product change, including when the key
			// becomes empty, so no value entered for the previous product stays on the new one.
			TypeTitreMvtId = null;
			ContenantId = null;

			// Both a null key and a key whose "Id" is empty count as "no product"; the cast
			// assumes the key's "Id" entry holds a Guid.
			if (e.CurrentValue != null && !GuidHelper.IsNullOrEmpty((Guid)e.CurrentValue["Id"]))
			{
				// ProduitId must be assigned before the article lookup below, because that lookup
				// reads this.ProduitId rather than the key.
				ProduitId = (Guid)e.CurrentValue["Id"];
					
					// The article matching the product provides the default lot; LotId is set only
					// when the call succeeds, returns an article and that article has a non-empty
					// LotId. In every other case LotId is cleared.
					var resultProduit = ((IObjectProvider)Module).InstanceFor<GestionCom.Interop.InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService
						.DonnerElement(this.ProduitId);

				//On récupère l'article correspondant au produit sélectionné
				if (CheckBusinessResult(resultProduit) && resultProduit.Value != null
					&& !GuidHelper.IsNullOrEmpty(resultProduit.Value.LotId))
				{
					LotId = resultProduit.Value.LotId;
				}
				else
					LotId = null;
			}
			else
			{
				// With no product selected, ProduitId falls back to Guid.Empty and the lot is
				// dropped as well, keeping the two consistent.
				ProduitId = Guid.Empty;
				LotId = null;

			}
        }

		/// <summary>
		/// Initialisation du Lookup produits
		/// </summary>
		private void AchatSucreView_LookupProduitInitialize(
			object sender,
			InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter> e)
		{
			// Restricts the product list lookup behind ProduitKey to the Isavigne list type, with
			// the AchatSucre packaging filter and the comptematiere family filter.
			e.Params.TypeProduitListe = Produits.ProduitListeCst.TypeProduitListeEnum.Isavigne;
            e.Params.FiltreTypeConditionnement = Produits.ProduitListeCst.FiltreTypeConditionnement.AchatSucre;
			e.Params.FiltreFamille = Produits.ProduitListeCst.FiltreFamille.comptematiere;
		}
		
		/// <summary>
		/// Initialisation du Lookup ProduitAdditionnel Cuverie
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProduitAdditionnelLookup_Initialize(object sender, InitializeLookupModuleEventArgs<PdtAdditionnelLookupFilter> e)
		{
			// Limits the additional product lookup on ProduitId to items with stock management.
			e.Params.GestionStock = true;
		}
		
		/// <summary>
		/// Initialisation des données
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AchatSucreViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<AchatSucre, AchatSucreView> e)
		{
			//Gère en cas de rechargement
			Produits.ProduitListe p = new Lanlavik.GC.GestionCom.Produits.ProduitListe();
			// Only the Id is filled on the ProduitListe; that is enough to build an EntityKey, so
			// the product lookup points at the loaded entity's ProduitId again after a load or
			// reload.
			p.Id = e.EntityView.ProduitId;
			e.EntityView.ProduitKey = EntityKey.Create(p);
		}
		
		/// <summary>
		/// Initialisation du lookup des lots
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LotInteropLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Produits.LotListeFilter> e)
		{
			// Passes the view's current depot, company, location, product and lot to the lot
			// lookup, so its list matches what is being entered.
			e.Params.DepotId = DepotId;
			e.Params.SocieteId = SocieteId;
			e.Params.EmplacementId = EmplacementId;
			e.Params.ProduitId = ProduitId;
			e.Params.LotId = LotId;

			// When no date has been entered yet, the current machine time is used as the reference
			// creation date.
			e.Params.DateCreation = Dt ?? DateTime.Now;

			//Hack de récupération de l'unité de stock du produit pour affichage des bonnes colonnes de contenance dans la liste
			BusinessResult produitResult;
			// The product's stock unit is read through the product service; the filter keeps its
			// own value unless the call succeeds, a product is returned and UniteStockId is
			// non-empty.
			GestionCom.Produits.Produit produit = ((IObjectProvider)Module).InstanceFor<ProduitDataProvider>(GestionCom.Produits.ProduitDataProvider.DefaultDescription).ProduitUIService
				.DonnerElement(this.ProduitId, out produitResult);
			if (CheckBusinessResult(produitResult) && produit != null && !String.IsNullOrEmpty(produit.UniteStockId))
				e.Params.UniteStockId = produit.UniteStockId;
		}        
		/// <summary>
		/// Controle des propriétés de la vue
		/// </summary>
		private void AchatSucreViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AchatSucre, AchatSucreView> e)
		{
			// Every problem found is gathered into one result and reported once at the end, so the
			// product-loading errors and the rule errors appear together.
			BusinessResult result = new BusinessResult();

			BusinessResult resultProduit;
			// Validation reads the product of UpdatingEntity, the entity being saved, not the
			// view's ProduitId property.
			GestionCom.Produits.Produit produit = ((IObjectProvider)e.EntityView.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService
				.DonnerElement(e.EntityView.UpdatingEntity.ProduitId, out resultProduit);
			result.Merge(resultProduit);

			// The product is passed to the rules even when loading it failed and it is null; the
			// loading error has already been merged above.
			result.Merge(AchatSucreRules.ControlerProduit(e.EntityView.UpdatingEntity, produit));
			

			// Reporting through CheckBusinessResult is how this handler surfaces the violations;
			// nothing else in it rejects the save.
			e.EntityView.CheckBusinessResult(result);
		}
		
		/// <summary>
		/// Initialisation des champs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AchatSucreViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AchatSucre, AchatSucreView> e)
		{
			//#69798 AC1 Récupération des paramètres
			BusinessResult result;
			// Both default identifiers come from the sugar purchase service as out parameters; the
			// first argument is a flag computed from whether the software is viticultural and
			// whether an ERP module is active.
			Guid defaultProduitId;
			Guid? defaultFournisseurId;
			ServiceProviderHelper<IAchatSucreService>.Instance.RecupererParamVisuel(
				ApplicationRules.EstGCSeule(
					UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole,
					UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif),
				out defaultProduitId,
				out defaultFournisseurId,
				out result);
			// If the parameters cannot be read, the errors are shown and the method stops at once,
			// so the new entity then gets no supplier, date, movement nature, company, depot or
			// product defaults.
			if (result.HasViolations())
			{
				AffichageErreurs.Afficher(result);
				return;
			}

			// The default supplier is applied only when one is configured, so a missing setting
			// leaves FournisseurId as it was.
			if (!GuidHelper.IsNullOrEmpty(defaultFournisseurId))
			{
				e.NewEntity.FournisseurId = defaultFournisseurId;
			}
			// The entry date defaults to the folder's working date, and the stock movement nature
			// is always set to the sugar purchase code for a new entity.
			e.NewEntity.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
			e.NewEntity.MvtStockNatureId = StockCst.MvtStockNatureCode.AchatSucre;

			//#69798 AC2 Récupération des paramètres de société et dépôt
			var depotSocieteResult = ((IObjectProvider)Module).InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription)
				.DonnerDepotSocieteEntreeApplication();

			// Company and depot are copied only when the call succeeds, returns a value and that
			// value has a non-empty EntrFiscId; otherwise both keep their current values.
			if (CheckBusinessResult(depotSocieteResult)
				&& depotSocieteResult.Value != null
				&& !GuidHelper.IsNullOrEmpty(depotSocieteResult.Value.EntrFiscId))
			{
				e.NewEntity.SocieteId = depotSocieteResult.Value.SocieteId;
				e.NewEntity.DepotId = depotSocieteResult.Value.DepotId;
			}

			// The default product is applied last; as with the supplier, an empty identifier
			// leaves ProduitId untouched.
			if (!GuidHelper.IsNullOrEmpty(defaultProduitId))
			{
				e.NewEntity.ProduitId = defaultProduitId;
			}
		}
		
		/// <summary>
		/// Contrôle du fournisseur saisi
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FournisseurIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AchatSucre, AchatSucreView, Guid?> e)
		{
			// Editing is started before the proposed supplier is checked.
			this.BeginEdit();
			// Clearing the supplier (null or empty Guid) is accepted without any check; only a
			// real identifier is looked up.
			if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
			{
				BusinessResult fournisseurResult;
				Fournisseur fournisseur = ((IObjectProvider)e.EntityView.Module).InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).FournisseurUIService
					.DonnerElement(e.ProposedValue.Value, out fournisseurResult);
				// Lookup errors are merged into the event's result, which is how a Changing
				// handler reports problems on the proposed value.
				e.BusinessResult.Merge(fournisseurResult);
				// Inutilisable is read only after a successful lookup; a supplier flagged as
				// unusable adds a TiersInutilisable error whose message receives the supplier code
				// as its single argument.
				if (fournisseurResult.IsSuccess && fournisseur.Inutilisable)
				{
					e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Tiers.TiersInutilisable, BusinessErrorResGestionCom.Tiers.FournisseurInutilisable, new object[] { fournisseur.Code });
				}
			}
		}
		
		/// <summary>
		/// Valeur de la propriété "Unite Stock."
		/// </summary>
		[Lanlavik.Data.DependOnAttribute ("ProduitId")]
		public string LibelleUniteStock 
		{ 
			// Computes the stock unit label shown for the current product, and returns an empty
			// string whenever a call fails, no units come back or no rule matches.
			get 
			{
				string uniteStockProduit = string.Empty;

				BusinessResult result;
				// The full list of stock and tank units is loaded first, since both branches below
				// look up their label in it.
				var uniteStockEtCuves = ((IObjectProvider)Module).InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).UniteStockUIService
					.DonnerListeUnitesCuveStock(out result);

				//On vérifie que tout s'est bien passé
				if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(uniteStockEtCuves))
				{
					// A non-null value from the additional product service means the product is
					// linked to the tank side; that decides which of the two branches computes the
					// unit.
					var resultPdtCuve = ((IObjectProvider)Module).InstanceFor<ProduitAdditionnelUIService>(ProduitAdditionnelUIService.DefaultDescription)
						.DonnerElement(this.ProduitId);

					// The additional product result is merged into the unit list result, so one
					// CheckBusinessResult call reports a failure from either call.
					result.Merge(resultPdtCuve);

					//On vérifie que tout s'est bien passé
					if (CheckBusinessResult(result))
					{
						//Si l'article à une liaison avec une cuverie alors c'est une unité de cuverie
						if (resultPdtCuve.Value != null)
						{
							// For a tank-linked product the rules compute the label from the
							// additional product and the loaded unit list.
							uniteStockProduit = AchatSucreRules.CalculUniteStock(resultPdtCuve.Value, uniteStockEtCuves);
						}
						else //Si l'article n'a pas de liaison avec la cuverie alors on affiche son unité de stock
						{
							// Otherwise the product itself is loaded and its derived product type
							// picks the unit code.
							var resultProduit = ((IObjectProvider)Module).InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription)
							.DonnerElement(this.ProduitId);

							if (CheckBusinessResult(resultProduit) && resultProduit.Value != null)
							{
								var uniteId = String.Empty;
								// Only two derived types are mapped: Alcool selects the Volume
								// unit code and MoutConce selects the KG unit code; any other type
								// leaves uniteId empty, and the label stays empty.
								if (String.Equals(resultProduit.Value.ProduitDeriveId, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Alcool)))
								{
									uniteId = StockCst.UniteStockCode.Volume;
								}
								else if (String.Equals(resultProduit.Value.ProduitDeriveId, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MoutConce)))
								{
									uniteId = StockCst.UniteStockCode.KG;
								}
								if (!String.IsNullOrEmpty(uniteId))
								{
									// First expects the chosen code to be present in the loaded
									// list; the label of the first unit with that exact Id is
									// returned.
									uniteStockProduit = uniteStockEtCuves.Where(uniteStockCuve => String.Equals(uniteStockCuve.Id, uniteId)).Select(uniteStockCuve => uniteStockCuve.Libelle).First();
								}
							}
						}
					}
				}
				// Example: with a product not linked to a tank whose derived type is MoutConce,
				// uniteId becomes the KG code and the result is the label of the KG entry in the
				// loaded list.
				return uniteStockProduit;
			} 
		}

		/// <summary>
		/// Référence de la propriété ProduitKey.
		/// </summary>
		public static readonly ViewValueProperty<AchatSucreView, Lanlavik.Data.EntityKey> ProduitKeyProperty;

		/// <summary>
		/// Valeur de la propriété "Produit Key."
		/// </summary>
		public Lanlavik.Data.EntityKey ProduitKey 
		{ 
			get 
			{ 
				// Unlike the entity properties, this value lives only in the view; setting it
				// triggers ProduitKeyProperty_Changed, which pushes the choice into ProduitId and
				// LotId.
				return GetValue(AchatSucreView.ProduitKeyProperty); 
			} 
			set 
			{ 
				SetValue(AchatSucreView.ProduitKeyProperty, value); 
			} 
		}


		/// <summary>
		/// Visibilité de la liste des produits Isacuve
		/// </summary>
		public static Visibility ListeProduitIsacuveRightType
		{
			get
			{
				// The answer depends only on the application and folder contexts, not on the view
				// instance, which is why the property is static.
				if (Lanlavik.GC.Common.ApplicationRules.EstCuveSeule(
					UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif))
				{
					// The Isacuve product list is shown only when the application runs as the
					// tank-only product with the given ERP flag.
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Visibilité de la liste des produits Isavigne
		/// </summary>
		public static Visibility ListeProduitIsavigneRightType
		{
			get
			{
				// Defined as the opposite of the Isacuve visibility, so exactly one of the two
				// product lists is visible at any time.
				if (ListeProduitIsacuveRightType == Visibility.Collapsed)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}
	}
}
