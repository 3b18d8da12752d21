/*
 * Exposes the two nullable flags of a ProduitParamStockEtLot entity as properties on an
 * EntityViewBase view. Each getter and setter passes a static EntityValueProperty descriptor to
 * the inherited GetValue or SetValue. Each descriptor is named by a string equal to its property
 * name.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
	public class ProduitParamStockEtLotView : EntityViewBase<ProduitParamStockEtLot>
	{
		#region Generated Properties
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView> ProduitParamStockEtLotViewInstance = new EntityInstanceProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView>();
		
		/// <summary>
		/// bool? gives three states: true, false and null. Code reading GestionStockLot has to
		/// handle null itself, because this getter does not map it to false.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? GestionStockLot
		{
			get { return GetValue<bool?>(GestionStockLotProperty); }
			set { SetValue(GestionStockLotProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView, bool?> GestionStockLotProperty = new EntityValueProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView, bool?>("GestionStockLot");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? IndicationLot
		{
			get { return GetValue<bool?>(IndicationLotProperty); }
			set { SetValue(IndicationLotProperty, value); }
		}
		
		/// <summary>
		/// "IndicationLot" matches its property name, as "GestionStockLot" does above. Both
		/// descriptors use bool? as their value type.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView, bool?> IndicationLotProperty = new EntityValueProperty<ProduitParamStockEtLot, ProduitParamStockEtLotView, bool?>("IndicationLot");
		#endregion
	}
}
