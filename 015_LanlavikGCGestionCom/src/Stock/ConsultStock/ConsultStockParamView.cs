/*
 * Exposes the fields of a ConsultStockParam entity as typed, bindable properties: the stock unit,
 * the list of sort criteria, the calculation mode, column width, two print flags and a digit
 * count. Each property pairs a static descriptor, named by the same string as the entity property,
 * with an instance accessor that reads and writes only through GetValue/SetValue on that
 * descriptor. The static constructor then subscribes the handlers from the other part of this
 * partial class: whole-entity validation, the stock-unit lookup setup, and Changing checks on
 * UniteStockId and NbrChiffres.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Stock.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	public partial class ConsultStockParamView : EntityViewBase<ConsultStockParam> 
	{
		/// <summary>
		/// Instance-level descriptor for the whole entity; its Validating event is where the
		/// required stock-unit check is repeated at validation time.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConsultStockParam, ConsultStockParamView> ConsultStockParamViewInstance = new EntityInstanceProperty<ConsultStockParam, ConsultStockParamView>();

		/// <summary>
		/// The name string must match the entity property; the handlers also address violations by
		/// the literal "UniteStockId", so a rename has to change both.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, string> UniteStockIdProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, string>("UniteStockId");

		/// <summary>
		/// Stock unit id; the static constructor marks it non-nullable, and an empty value is
		/// reported as a business error.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string UniteStockId 
		{
			get { return this.GetValue<string>(UniteStockIdProperty); }
			set { this.SetValue<string>(UniteStockIdProperty, value); }
		}

		/// <summary>
		/// List descriptor for the sort criteria, each item a ConsultStockCritere value rather than
		/// an entity view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ConsultStockParam, ConsultStockParamView, ConsultStockCritere> CriteresTriProperty = new EntityListPrimitiveProperty<ConsultStockParam, ConsultStockParamView, ConsultStockCritere>("CriteresTri");

		/// <summary>
		/// The getter returns the list held for the descriptor, so callers can add or remove
		/// criteria in place as well as replace the whole list.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<ConsultStockCritere> CriteresTri 
		{
			get { return this.GetValue<IList<ConsultStockCritere>>(CriteresTriProperty); }
			set { this.SetValue<IList<ConsultStockCritere>>(CriteresTriProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, ConsultStockModeCalcul> ConsultStockModeCalculProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, ConsultStockModeCalcul>("ConsultStockModeCalcul");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConsultStockModeCalcul ConsultStockModeCalcul 
		{
			get { return this.GetValue<ConsultStockModeCalcul>(ConsultStockModeCalculProperty); }
			set { this.SetValue<ConsultStockModeCalcul>(ConsultStockModeCalculProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, Int32?> LargeurColonnesProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, Int32?>("LargeurColonnes");

		/// <summary>
		/// Nullable, so having no column width is distinct from a width of zero.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? LargeurColonnes 
		{
			get { return this.GetValue<Int32?>(LargeurColonnesProperty); }
			set { this.SetValue<Int32?>(LargeurColonnesProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, Boolean?> ImprimerCommandesCarnetCmdProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, Boolean?>("ImprimerCommandesCarnetCmd");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? ImprimerCommandesCarnetCmd 
		{
			get { return this.GetValue<Boolean?>(ImprimerCommandesCarnetCmdProperty); }
			set { this.SetValue<Boolean?>(ImprimerCommandesCarnetCmdProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, Boolean?> ImprimerReservationsCarnetCmdProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, Boolean?>("ImprimerReservationsCarnetCmd");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? ImprimerReservationsCarnetCmd 
		{
			get { return this.GetValue<Boolean?>(ImprimerReservationsCarnetCmdProperty); }
			set { this.SetValue<Boolean?>(ImprimerReservationsCarnetCmdProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockParam, ConsultStockParamView, Int32?> NbrChiffresProperty = new EntityValueProperty<ConsultStockParam, ConsultStockParamView, Int32?>("NbrChiffres");

		/// <summary>
		/// Values outside 0 to 4 are refused by NbrChiffresProperty_Changing; null is allowed.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? NbrChiffres 
		{
			get { return this.GetValue<Int32?>(NbrChiffresProperty); }
			set { this.SetValue<Int32?>(NbrChiffresProperty, value); }
		}

		/// <summary>
		/// Static field initializers run before this body, so every descriptor already exists when
		/// its events are subscribed; the body runs once per type, so each handler is attached once
		/// whatever the number of views.
		/// </summary>
		static ConsultStockParamView()
		{
			ConsultStockParamViewInstance.Validating += ConsultStockParamViewInstance_Validating;
			// The lookup events are indexed by the UniteStockId descriptor, so the filter preset
			// only touches the stock-unit lookup attached to this property.
			UILookupModuleBase<UniteStockLookupModule, UniteStock, EntityViewBase<UniteStock>, string, UniteStockFiltre, EntityViewBase<UniteStockFiltre>>.LookupEvents[UniteStockIdProperty].Initialize += ConsultStockParamView_Initialize;
			UniteStockIdProperty.IsNullable = false;
			// The Changing check reports an empty value, and the Validating handler repeats it on
			// the entity being updated.
			UniteStockIdProperty.Changing += UniteStockIdProperty_Changing;
			NbrChiffresProperty.Changing += NbrChiffresProperty_Changing;
		}
	}
}
