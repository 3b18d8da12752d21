/*
 * Exposes fourteen numbered fields of a ProduitZonesLibres entity as typed properties on an
 * EntityViewBase view. These are four string ZlList fields, four Double? ZlNum fields, four string
 * ZlAlpha fields and two DateTime? ZlDate fields. Each property reads and writes through the
 * inherited GetValue and SetValue, keyed by a static EntityValueProperty descriptor whose name
 * string equals the property name. A static EntityInstanceProperty is also declared, with no name
 * and no value type. The class adds no logic, so every value passes through unchanged, null
 * included.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Binding to ProduitZonesLibres here fixes the first type argument of all fifteen static
	/// fields. Changing the entity type means changing each of them.
	/// </summary>
	public class ProduitZonesLibresView : EntityViewBase<ProduitZonesLibres>
	{
		#region Generated Properties
		/// <summary>
		/// This is the only static field constructed without a name string. Its type arguments are
		/// the entity and the view alone.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ProduitZonesLibres, ProduitZonesLibresView> ProduitZonesLibresViewInstance = new EntityInstanceProperty<ProduitZonesLibres, ProduitZonesLibresView>();
		
		/// <summary>
		/// ZlList1 to ZlList4 are all string, and this class applies no length or content check to
		/// them.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlList1
		{
			// GetValue<string> matches the string value type declared by ZlList1Property.
			get { return GetValue<string>(ZlList1Property); }
			set { SetValue(ZlList1Property, value); }
		}
		
		/// <summary>
		/// The digit appears in the name string too, so ZlList2Property uses "ZlList2". Adding a
		/// field by copying a block means updating the number in the property name, both field
		/// references, the descriptor field name and the string.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlList1Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlList1");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlList2
		{
			get { return GetValue<string>(ZlList2Property); }
			set { SetValue(ZlList2Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlList2Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlList2");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlList3
		{
			get { return GetValue<string>(ZlList3Property); }
			set { SetValue(ZlList3Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlList3Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlList3");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlList4
		{
			get { return GetValue<string>(ZlList4Property); }
			set { SetValue(ZlList4Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlList4Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlList4");
		
		/// <summary>
		/// ZlNum1 to ZlNum4 are Double?, so each can be null. A number such as 2.5 and the absence
		/// of any value are distinct states that the view passes through as they are.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? ZlNum1
		{
			// This returns whatever GetValue gives for ZlNum1Property, with no rounding or default
			// applied here.
			get { return GetValue<Double?>(ZlNum1Property); }
			// A null assignment reaches SetValue like any other value.
			set { SetValue(ZlNum1Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?> ZlNum1Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?>("ZlNum1");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? ZlNum2
		{
			get { return GetValue<Double?>(ZlNum2Property); }
			set { SetValue(ZlNum2Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?> ZlNum2Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?>("ZlNum2");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? ZlNum3
		{
			get { return GetValue<Double?>(ZlNum3Property); }
			set { SetValue(ZlNum3Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?> ZlNum3Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?>("ZlNum3");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? ZlNum4
		{
			get { return GetValue<Double?>(ZlNum4Property); }
			set { SetValue(ZlNum4Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?> ZlNum4Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, Double?>("ZlNum4");
		
		/// <summary>
		/// ZlAlpha1 to ZlAlpha4 share the string type with ZlList1 to ZlList4. Nothing in this view
		/// treats the two groups differently.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha1
		{
			get { return GetValue<string>(ZlAlpha1Property); }
			set { SetValue(ZlAlpha1Property, value); }
		}
		
		/// <summary>
		/// Like every descriptor here, this field is static readonly, so the instance cannot be
		/// replaced after type initialization.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlAlpha1Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlAlpha1");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha2
		{
			get { return GetValue<string>(ZlAlpha2Property); }
			set { SetValue(ZlAlpha2Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlAlpha2Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlAlpha2");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha3
		{
			get { return GetValue<string>(ZlAlpha3Property); }
			set { SetValue(ZlAlpha3Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlAlpha3Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlAlpha3");
		
		/// <summary>
		/// This is the last of the four string ZlAlpha fields. The ZlDate fields below are the only
		/// DateTime? members in the class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha4
		{
			get { return GetValue<string>(ZlAlpha4Property); }
			set { SetValue(ZlAlpha4Property, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string> ZlAlpha4Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, string>("ZlAlpha4");
		
		/// <summary>
		/// There are only two date fields, ZlDate1 and ZlDate2, against four of each other kind.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? ZlDate1
		{
			// DateTime? keeps null apart from DateTime.MinValue. This getter does not substitute
			// one for the other.
			get { return GetValue<DateTime?>(ZlDate1Property); }
			set { SetValue(ZlDate1Property, value); }
		}
		
		/// <summary>
		/// The third type argument, DateTime?, is the same type the ZlDate1 getter requests from
		/// GetValue.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, DateTime?> ZlDate1Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, DateTime?>("ZlDate1");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? ZlDate2
		{
			get { return GetValue<DateTime?>(ZlDate2Property); }
			set { SetValue(ZlDate2Property, value); }
		}
		
		/// <summary>
		/// This is the last descriptor in the class, and it follows the same rule: its name string
		/// "ZlDate2" equals its property name.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, DateTime?> ZlDate2Property = new EntityValueProperty<ProduitZonesLibres, ProduitZonesLibresView, DateTime?>("ZlDate2");
		#endregion
	}
}
