/*
 * Exposes nine fields of a ProduitComplementInterop entity as typed properties on a view that
 * derives from EntityViewBase. Each property is paired with a static EntityValueProperty
 * descriptor built from a name string. Its getter and setter pass that descriptor to the inherited
 * GetValue or SetValue, and the class declares no backing fields of its own. A static
 * EntityInstanceProperty is also declared, with no name and no value type. No property here
 * checks, converts or computes a value, so every value passes through unchanged, null included.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// The generic argument binds the view to ProduitComplementInterop. Every descriptor below
	/// repeats this entity type and this view type as its first two type arguments.
	/// </summary>
	public class ProduitComplementInteropView : EntityViewBase<ProduitComplementInterop>
	{
		#region Generated Properties
		/// <summary>
		/// This field is static readonly, so it is created once at type initialization and all
		/// instances share it. Unlike the value descriptors, it takes no name string and no value
		/// type.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ProduitComplementInterop, ProduitComplementInteropView> ProduitComplementInteropViewInstance = new EntityInstanceProperty<ProduitComplementInterop, ProduitComplementInteropView>();
		
		/// <summary>
		/// GeneratedCodeAttribute on this and every member records the tool that emitted it. Code
		/// analysis tools usually skip members marked this way.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibLong
		{
			// The type argument string matches the third type argument of LibLongProperty. Every
			// getter in the class keeps its type argument in step with its descriptor in the same
			// way.
			get { return GetValue<string>(LibLongProperty); }
			// The value is forwarded unchanged, null included. No check runs in this class before
			// SetValue.
			set { SetValue(LibLongProperty, value); }
		}
		
		/// <summary>
		/// The name string "LibLong" equals the property name. Each descriptor in the file keeps
		/// this exact match, so renaming a property means changing its string too.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string> LibLongProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string>("LibLong");
		
		/// <summary>
		/// Double? lets PoidsNet hold null as well as any double, so callers have to handle a
		/// missing value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? PoidsNet
		{
			get { return GetValue<Double?>(PoidsNetProperty); }
			set { SetValue(PoidsNetProperty, value); }
		}
		
		/// <summary>
		/// This static field is declared after the property that reads it. It is still initialized
		/// before the getter first touches it, so source order does not matter.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?> PoidsNetProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?>("PoidsNet");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NomenclatureUE
		{
			get { return GetValue<string>(NomenclatureUEProperty); }
			set { SetValue(NomenclatureUEProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string> NomenclatureUEProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string>("NomenclatureUE");
		
		/// <summary>
		/// GTIN is held as a string, so text such as leading zeros is kept as given. This view does
		/// no parsing or format check on it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GTIN
		{
			get { return GetValue<string>(GTINProperty); }
			set { SetValue(GTINProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string> GTINProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string>("GTIN");
		
		/// <summary>
		/// PoidsNetDynamique has its own descriptor and value, separate from PoidsNet. Neither is
		/// computed from the other in this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? PoidsNetDynamique
		{
			get { return GetValue<Double?>(PoidsNetDynamiqueProperty); }
			set { SetValue(PoidsNetDynamiqueProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?> PoidsNetDynamiqueProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?>("PoidsNetDynamique");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? TareDynamique
		{
			get { return GetValue<Double?>(TareDynamiqueProperty); }
			set { SetValue(TareDynamiqueProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?> TareDynamiqueProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?>("TareDynamique");
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? VolumeDynamique
		{
			get { return GetValue<Double?>(VolumeDynamiqueProperty); }
			set { SetValue(VolumeDynamiqueProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?> VolumeDynamiqueProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?>("VolumeDynamique");
		
		/// <summary>
		/// Because SeuilAlerte is Double?, null is a state distinct from 0, and this view does not
		/// turn one into the other.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? SeuilAlerte
		{
			get { return GetValue<Double?>(SeuilAlerteProperty); }
			set { SetValue(SeuilAlerteProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?> SeuilAlerteProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, Double?>("SeuilAlerte");
		
		/// <summary>
		/// SiteWeb is a plain string, and this view does not validate its content.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string SiteWeb
		{
			get { return GetValue<string>(SiteWebProperty); }
			set { SetValue(SiteWebProperty, value); }
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string> SiteWebProperty = new EntityValueProperty<ProduitComplementInterop, ProduitComplementInteropView, string>("SiteWeb");
		#endregion
	}
}
