/*
 * Exposes a ConsultStockRequete entity as typed properties: a single optional sort criterion, a
 * criteria-info reference, three id collections for companies, depots and locations, and a flag
 * for showing zero-stock lots. Each accessor reads or writes through its static descriptor, and
 * the name string given to each descriptor must match the entity property. Only the criterion and
 * the flag have setters; the criteria-info and the three collections are reference properties
 * returned as views, so callers change their contents through the returned view rather than
 * replace them. Unlike ConsultStockParamView, this class subscribes no handlers, so no value here
 * is range-checked or required.
 */
using System;
using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Stock.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	/// <summary>
	/// Not partial and has no static constructor, so every descriptor below is created by its field
	/// initializer alone.
	/// </summary>
	public class ConsultStockRequeteView : EntityViewBase<ConsultStockRequete> 
	{
		/// <summary>
		/// Instance-level descriptor for the whole entity; nothing in this class subscribes to its
		/// events.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConsultStockRequete, ConsultStockRequeteView> ConsultStockRequeteViewInstance = new EntityInstanceProperty<ConsultStockRequete, ConsultStockRequeteView>();

		/// <summary>
		/// Nullable, so leaving the criterion unset is distinct from picking any
		/// ConsultStockCritere value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockRequete, ConsultStockRequeteView, ConsultStockCritere?> ConsultStockCritereProperty = new EntityValueProperty<ConsultStockRequete, ConsultStockRequeteView, ConsultStockCritere?>("ConsultStockCritere");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConsultStockCritere? ConsultStockCritere 
		{
			get { return this.GetValue<ConsultStockCritere?>(ConsultStockCritereProperty); }
			set { this.SetValue<ConsultStockCritere?>(ConsultStockCritereProperty, value); }
		}

		/// <summary>
		/// Reference descriptor tying the ConsultStockCriteresInfo entity to its
		/// ConsultStockCriteresInfoView.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, ConsultStockCriteresInfo, ConsultStockCriteresInfoView> ConsultStockCriteresInfoProperty = new EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, ConsultStockCriteresInfo, ConsultStockCriteresInfoView>("ConsultStockCriteresInfo");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConsultStockCriteresInfoView ConsultStockCriteresInfo 
		{
			// Getter only: the referenced view is obtained through the descriptor and its fields
			// are edited through that view.
			get { return this.GetValue<ConsultStockCriteresInfoView>(ConsultStockCriteresInfoProperty); }
		}

		/// <summary>
		/// The three collection descriptors share one entity type and one view type and differ only
		/// by name, so the name string alone decides which entity property each one reads.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView> ListeSocietesProperty = new EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>("ListeSocietes");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView ListeSocietes 
		{
			// Returns the view over the company id collection; there is no setter, so the
			// selection is changed through this view.
			get { return this.GetValue<Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>(ListeSocietesProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView> ListeDepotsProperty = new EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>("ListeDepots");

		/// <summary>
		/// Same collection view type as ListeSocietes, bound to the depot ids through
		/// ListeDepotsProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView ListeDepots 
		{
			get { return this.GetValue<Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>(ListeDepotsProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView> ListeEmplacementsProperty = new EntityReferenceProperty<ConsultStockRequete, ConsultStockRequeteView, Lanlavik.GC.Common.GuidCollectionContainer, Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>("ListeEmplacements");

		/// <summary>
		/// Same collection view type as ListeSocietes, bound to the location ids through
		/// ListeEmplacementsProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView ListeEmplacements 
		{
			get { return this.GetValue<Lanlavik.GC.GestionCom.Stock.Views.GuidCollectionContainerView>(ListeEmplacementsProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockRequete, ConsultStockRequeteView, Boolean?> AfficherLotsStockZeroProperty = new EntityValueProperty<ConsultStockRequete, ConsultStockRequeteView, Boolean?>("AfficherLotsStockZero");

		/// <summary>
		/// Nullable, so an unset flag is distinct from an explicit false.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? AfficherLotsStockZero 
		{
			get { return this.GetValue<Boolean?>(AfficherLotsStockZeroProperty); }
			set { this.SetValue<Boolean?>(AfficherLotsStockZeroProperty, value); }
		}
	}
}
