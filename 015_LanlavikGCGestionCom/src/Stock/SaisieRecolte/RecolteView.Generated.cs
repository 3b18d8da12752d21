/*
 * Describes the Recolte record to the view layer and routes every field read and write through
 * shared descriptors. The static constructor builds one descriptor per entity field (scalar
 * values, the Details child list, the Millesime reference, and the whole-instance descriptor) and
 * adds limits to the two lees/rebêches volumes. The instance constructor then hooks this view's
 * handlers, defined in the other part of the class, onto events of those descriptors and of the
 * detail and millesime descriptors. Each instance property is a thin GetValue/SetValue pair keyed
 * by its descriptor, so setting one runs whatever Changing and Changed handlers are attached.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Markup;
	using System.Xml.Serialization;
	using Lanlavik.Data;
	using Lanlavik.Data.Expressions;
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Resources;
	using Lanlavik.Resources.Services;
	using Lanlavik.Rights;
	using Lanlavik.Rights.Services;
	using Lanlavik.Rights.Internal;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.DependencyInjection;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Threading;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.Common.Rights;
	using Lanlavik.GC.Common.UIAnnotations.DataAnnotations;
	using Lanlavik.GC.Contracts;	
	using Lanlavik.GC.ComptaMat.Parametre;	
    using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.GestionCom.Produits;
    /// <summary>Cette classe décrit la vue associée a l'entité Recolte.</summary>
	public partial class RecolteView
	{

		#region Constructeurs/Destructeurs

		/// <summary>Crée une nouvelle instance de la classe RecolteView.</summary>
		static RecolteView()
		{			
			// The whole-instance descriptor is the one whose SetDefaultValues, Validating and
			// Initialized events the instance constructor subscribes to. It is a static field, so
			// these events are shared by every RecolteView rather than owned by one view.
			RecolteViewInstance = new EntityInstanceProperty<Recolte, RecolteView>();
			// Each value descriptor is keyed by the property name string and typed by its value.
			// Nullable types (Dt, TotalLies, MillesimeId, NrPiece, DtSysteme, VolumeRebeches) can
			// hold no value, while the Guid keys always hold one, possibly Guid.Empty.
			IdProperty = new EntityValueProperty<Recolte, RecolteView, System.Guid>("Id");
			DtProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<System.DateTime>>("Dt");
			CommentaireProperty = new EntityValueProperty<Recolte, RecolteView, string>("Commentaire");
			TotalLiesProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<decimal>>("TotalLies");
			DepotIdProperty = new EntityValueProperty<Recolte, RecolteView, System.Guid>("DepotId");
			SocieteIdProperty = new EntityValueProperty<Recolte, RecolteView, System.Guid>("SocieteId");
			MouvementStockIdProperty = new EntityValueProperty<Recolte, RecolteView, System.Guid>("MouvementStockId");
			UniteVolProperty = new EntityValueProperty<Recolte, RecolteView, StockCst.UnitesVolEnum>("UniteVol");
			MillesimeIdProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<System.Guid>>("MillesimeId");
			NrPieceProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<int>>("NrPiece");
			DtSystemeProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<System.DateTime>>("DtSysteme");
			MvtComptaMatIdProperty = new EntityValueProperty<Recolte, RecolteView, System.Guid>("MvtComptaMatId");
			// The list descriptor ties Recolte to its RecolteDetail children, exposed as
			// RecolteDetailView items. Every total and loop over this.Details in the class goes
			// through it, and its CurrentItemChange event drives InfoDetailVisible.
			DetailsProperty = new EntityListProperty<Recolte, RecolteView, RecolteDetail, RecolteDetailView>("Details");
			// The Millesime reference is kept alongside the separate MillesimeId key.
			// AffecterMillesime sets both from the same list entry so that they point at the same
			// millesime.
			MillesimeProperty = new EntityReferenceProperty<Recolte, RecolteView, Millesime, MillesimeView>("Millesime");
			VolumeRebechesProperty = new EntityValueProperty<Recolte, RecolteView, System.Nullable<decimal>>("VolumeRebeches");	
			
			// A zero minimum rejects negative rebêches volumes at descriptor level. TotalLies gets
			// no MinValue here; its negative check is done by hand in TotalLiesProperty_Changing
			// instead.
			VolumeRebechesProperty.MinValue = 0;
			VolumeRebechesProperty.FixedDecimal = true;
			// Both volume fields take their maximum length from the shared VOLUMES size constant,
			// so widening that constant widens both inputs together.
			VolumeRebechesProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
			TotalLiesProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
			// FixedDecimal for TotalLies is set here once and again by every instance constructor.
			// Because the descriptor is static, each assignment writes the same shared setting.
			TotalLiesProperty.FixedDecimal = true;
		}

		/// <summary>Crée une nouvelle instance de la classe RecolteView.</summary>
		public RecolteView()
		{
			// Every subscription below adds a handler to a static descriptor's event. As a result,
			// each view ever constructed receives events raised for any other view, which is why
			// RecolteViewInstance_Validating first checks that e.EntityView is this instance.
			RecolteViewInstance.SetDefaultValues += this.RecolteViewInstance_SetDefaultValues;
			// This hooks the millesime descriptor rather than this view's own. Any new Millesime
			// created through it takes this view's MillesimeId as its Id, or Guid.Empty when
			// MillesimeId is null.
			MillesimeView.MillesimeViewInstance.SetDefaultValues += this.MillesimeViewInstance_SetDefaultValues;
			// Changing handlers run before the proposed value is stored. They can veto it by
			// adding an error violation to e.BusinessResult or by setting e.CancelValue, as
			// DtProperty_Changing and TotalLiesProperty_Changing do.
			DtProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Recolte, RecolteView, Nullable<DateTime>>>(this.DtProperty_Changing);
			TotalLiesProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Recolte, RecolteView, Nullable<decimal>>>(this.TotalLiesProperty_Changing);
			// Changed handlers run after the value is stored. Changing Dt may lead to
			// AffecterMillesime, which sets MillesimeId and in turn fires
			// MillesimeIdProperty_Changed on the details.
			DtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Nullable<DateTime>>>(this.DtProperty_Changed);
			MillesimeIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Nullable<System.Guid>>>(this.MillesimeIdProperty_Changed);
			// Validation first checks the date against the open campaign and the current DRM, then
			// applies the RecolteRules checks when no child detail is in error.
			RecolteViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Recolte, RecolteView>>(this.RecolteViewInstance_Validating);
			// Initialization sets DateLimiDeclarRecolte, which DtProperty_Changing compares
			// against. Before it runs, the limit is default(DateTime), which is day 1 of month 1.
			RecolteViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<Recolte, RecolteView>>(this.RecolteViewInstance_Initialized);
			// A unit change rescales each detail's VolVCIARepartir by 100 or by 0.01 depending on
			// the new unit.
			UniteVolProperty.Changed += this.UniteVolProperty_Changed;
			TotalLiesProperty.FixedDecimal = true;
			// Selecting a detail whose wine has GestionVCI opens the detail row panel through
			// InfoDetailVisible.
			DetailsProperty.CurrentItemChange += this.DetailsProperty_CurrentItemChange;
			// When the region manages harvested kilograms, each initialised detail gets
			// NbKgRecoltes computed from its VolRecolte.
			RecolteDetailView.RecolteDetailViewInstance.Initialized += RecolteDetailViewInstance_Initialized;
		}

		#endregion Constructeurs/Destructeurs

		#region Champs/propriétés statiques
        
		/// <summary>Décrit la propriété InfoDetailVisible.</summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Recolte, RecolteView, System.Boolean> InfoDetailVisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Recolte, RecolteView, System.Boolean>("InfoDetailVisible");
		/// <summary>Décrit la propriété ForcerEdition.</summary>
		public static readonly ViewValueProperty<RecolteView, System.Int32> ForcerEditionProperty = new ViewValueProperty<RecolteView, System.Int32>("ForcerEdition", ViewPropertyOptions.NotifyChanges);
		/// <summary>Décrit la commande associée à la propriété ActualiserVolEnCaveMutage.</summary>
		public static readonly ViewCommandProperty<RecolteView> ActualiserVolEnCaveMutageCommandProperty = new ViewCommandProperty<RecolteView>("ActualiserVolEnCaveMutageCommand", new EventHandler<ViewCommandExecutedEventArgs<RecolteView>>(ActualiserVolEnCaveMutageCommandProperty_Execute));

		/// <summary>Décrit la propriété Recolte.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Recolte, RecolteView> RecolteViewInstance;

		/// <summary>Décrit la propriété Id.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Guid> IdProperty;
		/// <summary>Décrit la propriété Dt.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<System.DateTime>> DtProperty;
		/// <summary>Décrit la propriété Commentaire.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, string> CommentaireProperty;
		/// <summary>Décrit la propriété TotalLies.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<decimal>> TotalLiesProperty;
		/// <summary>Décrit la propriété DepotId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Guid> DepotIdProperty;
		/// <summary>Décrit la propriété SocieteId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Guid> SocieteIdProperty;
		/// <summary>Décrit la propriété MouvementStockId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Guid> MouvementStockIdProperty;
		/// <summary>Décrit la propriété UniteVol.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, StockCst.UnitesVolEnum> UniteVolProperty;
		/// <summary>Décrit la propriété MillesimeId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<System.Guid>> MillesimeIdProperty;
		/// <summary>Décrit la propriété NrPiece.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<System.Int32>> NrPieceProperty;
		/// <summary>Décrit la propriété DtSysteme.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<System.DateTime>> DtSystemeProperty;
		/// <summary>Décrit la propriété MvtComptaMatId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Guid> MvtComptaMatIdProperty;
		/// <summary>Décrit la propriété Details.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Recolte, RecolteView, RecolteDetail, RecolteDetailView> DetailsProperty;
		/// <summary>Décrit la propriété Millesime.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Recolte, RecolteView, Millesime, MillesimeView> MillesimeProperty;
		/// <summary>Décrit la propriété VolumeRebeches.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Recolte, RecolteView, System.Nullable<decimal>> VolumeRebechesProperty;
		#endregion Champs/propriétés statiques

		#region Implémentation des propriétés
		/// <summary>
		/// Stored on the view only, not on the entity. DetailGridVisibilityMode and
		/// ExpanderLibelleToolTip depend on it. Among this class's handlers, only
		/// RecolteViewInstance_Initialized can set it back to false; the CurrentItemChange handler
		/// and DeplierExpanderInfoDetail only set it true.
		/// </summary>
		public System.Boolean InfoDetailVisible
		{
			get { return this.GetValue(InfoDetailVisibleProperty); }
			set { this.SetValue(InfoDetailVisibleProperty, value); }
		}

		/// <summary>
		/// A view-only integer declared with the NotifyChanges option; it has no entity field
		/// behind it.
		/// </summary>
		public System.Int32 ForcerEdition
		{
			get { return this.GetValue(ForcerEditionProperty); }
			set { this.SetValue(ForcerEditionProperty, value); }
		}
		/// <summary>Obtient la commande associée à la propriété ActualiserVolEnCaveMutage.</summary>
		public ViewCommand ActualiserVolEnCaveMutageCommand
		{
			// The command comes from its descriptor, which calls the static
			// ActualiserVolEnCaveMutageCommandProperty_Execute with this view as e.EntityView.
			// There is no setter.
			get { return this.GetValue(ActualiserVolEnCaveMutageCommandProperty); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété Id.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété Dt.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt
		{
			// Assigning a date goes through DtProperty_Changing, which may prompt and reject a
			// date after the declaration limit. Then DtProperty_Changed runs, which may create or
			// assign the millesime for the harvest year.
			get { return this.GetValue(DtProperty); }
			set { this.SetValue(DtProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété Commentaire.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire
		{
			get { return this.GetValue(CommentaireProperty); }
			set { this.SetValue(CommentaireProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété TotalLies.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> TotalLies
		{
			// Assigning the lees total may prompt to reset per-detail lees, or cancel the new
			// value, in TotalLiesProperty_Changing.
			get { return this.GetValue(TotalLiesProperty); }
			set { this.SetValue(TotalLiesProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété DepotId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
		{
			// Together with SocieteId, this key selects the fiscal warehouse and regional
			// parameters behind the coefficient, Champagne and grid-editability properties.
			get { return this.GetValue(DepotIdProperty); }
			set { this.SetValue(DepotIdProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété SocieteId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId
		{
			// The company key passed to the campaign and DRM checks and to the mutage lookup.
			get { return this.GetValue(SocieteIdProperty); }
			set { this.SetValue(SocieteIdProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété MouvementStockId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MouvementStockId
		{
			get { return this.GetValue(MouvementStockIdProperty); }
			set { this.SetValue(MouvementStockIdProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété UniteVol.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockCst.UnitesVolEnum UniteVol
		{
			// Changing the unit triggers UniteVolProperty_Changed and refreshes LibelleUnite.
			get { return this.GetValue(UniteVolProperty); }
			set { this.SetValue(UniteVolProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété MillesimeId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> MillesimeId
		{
			// A change flips each detail's manipulation flags and recomputes its unit price.
			get { return this.GetValue(MillesimeIdProperty); }
			set { this.SetValue(MillesimeIdProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété NrPiece.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrPiece
		{
			// NrPieceLibelle shows this number only when it is greater than zero.
			get { return this.GetValue(NrPieceProperty); }
			set { this.SetValue(NrPieceProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété DtSysteme.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DtSysteme
		{
			get { return this.GetValue(DtSystemeProperty); }
			set { this.SetValue(DtSystemeProperty, value); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété MvtComptaMatId.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtComptaMatId
		{
			get { return this.GetValue(MvtComptaMatIdProperty); }
			set { this.SetValue(MvtComptaMatIdProperty, value); }
		}
		/// <summary>Obtient  la valeur de la propriété Details.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<RecolteDetailView> Details
		{
			// Read-only; the child list is owned by DetailsProperty, and callers add or edit items
			// through the returned ListView.
			get { return this.GetValue(DetailsProperty); }
		}
		/// <summary>Obtient  la valeur de la propriété Millesime.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public MillesimeView Millesime
		{
			// Read-only reference view; AffecterMillesime edits its Id, Code and Visibilite in
			// place inside BeginEdit/EndEdit.
			get { return this.GetValue(MillesimeProperty); }
		}
		/// <summary>Obtient ou définit la valeur de la propriété VolumeRebeches.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<decimal> VolumeRebeches
		{
			// Negative values are refused by the descriptor's MinValue of 0 set in the static
			// constructor.
			get { return this.GetValue(VolumeRebechesProperty); }
			set { this.SetValue(VolumeRebechesProperty, value); }
		}
	#endregion Implémentation des propriétés
	}
} 
