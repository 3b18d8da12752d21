/*
 * Views a MvtStockDetailContenant entity with three members: ContenantId and MvtStockDetailId as
 * Guids, and Volume as a nullable decimal. Each property forwards to the inherited GetValue and
 * SetValue with its own static descriptor, so reads and writes for a member share one key across
 * all instances. The class has the same shape as MvtStockMetierDetailContenantView and differs in
 * the entity type and in the second identifier.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.Views
{
	/// <summary>
	/// Stereotype : EntityView
	/// </summary>
	public class MvtStockDetailContenantView : EntityViewBase<MvtStockDetailContenant>
	{
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<MvtStockDetailContenant, MvtStockDetailContenantView > MvtStockDetailContenantViewInstance = new EntityInstanceProperty<MvtStockDetailContenant, MvtStockDetailContenantView>();

		/// <summary>
		/// Both Guid descriptors use a non-nullable Guid as the value type, so these identifiers
		/// cannot be null, unlike Volume.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Guid > ContenantIdProperty = new EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Guid >("ContenantId");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Guid > MvtStockDetailIdProperty = new EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Guid >("MvtStockDetailId");

		/// <summary>
		/// Volume is declared as Nullable&lt;decimal&gt;, so the view can hold no value at all,
		/// which is distinct from a volume of 0.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Nullable<decimal> > VolumeProperty = new EntityValueProperty<MvtStockDetailContenant, MvtStockDetailContenantView, System.Nullable<decimal> >("Volume");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Guid  ContenantId
		{
			get
			{
				return GetValue<System.Guid >(ContenantIdProperty);
			}
			set
			{
				SetValue<System.Guid >(ContenantIdProperty, value);
			}
		}

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Guid  MvtStockDetailId
		{
			get
			{
				return GetValue<System.Guid >(MvtStockDetailIdProperty);
			}
			set
			{
				SetValue<System.Guid >(MvtStockDetailIdProperty, value);
			}
		}

		/// <summary>
		/// The getter and setter both pass Nullable&lt;decimal&gt; as the type argument, which
		/// matches the value type declared on VolumeProperty.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Nullable<decimal>  Volume
		{
			get
			{
				return GetValue<System.Nullable<decimal> >(VolumeProperty);
			}
			set
			{
				SetValue<System.Nullable<decimal> >(VolumeProperty, value);
			}
		}

	}
}
