/*
 * Views a MvtStockMetierDetailContenant entity through the same shape as
 * MvtStockDetailContenantView: a Guid ContenantId, a Guid MvtStockMetierDetailId and a nullable
 * decimal Volume. Each property reads and writes through inherited GetValue and SetValue calls,
 * keyed by a static descriptor that carries the member's name, and no per-instance field stores
 * the values. The descriptors are readonly statics, so every view of this type shares them.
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
	public class MvtStockMetierDetailContenantView : EntityViewBase<MvtStockMetierDetailContenant>
	{
		/// <summary>
		/// Instance descriptor for this entity and view pair; the other descriptors take a name
		/// string, but this one takes none.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView > MvtStockMetierDetailContenantViewInstance = new EntityInstanceProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView>();

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Guid > ContenantIdProperty = new EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Guid >("ContenantId");

		/// <summary>
		/// Named "MvtStockMetierDetailId" to match the property it backs, while the sibling view
		/// uses the key MvtStockDetailId.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Guid > MvtStockMetierDetailIdProperty = new EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Guid >("MvtStockMetierDetailId");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Nullable<decimal> > VolumeProperty = new EntityValueProperty<MvtStockMetierDetailContenant, MvtStockMetierDetailContenantView, System.Nullable<decimal> >("Volume");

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
		public System.Guid  MvtStockMetierDetailId
		{
			get
			{
				return GetValue<System.Guid >(MvtStockMetierDetailIdProperty);
			}
			set
			{
				SetValue<System.Guid >(MvtStockMetierDetailIdProperty, value);
			}
		}

		/// <summary>
		/// Volume may be null, so callers should check HasValue before using Value, because null is
		/// not the same as a zero volume.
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
				// A null value can be set here because the type argument is Nullable<decimal>.
				SetValue<System.Nullable<decimal> >(VolumeProperty, value);
			}
		}

	}
}
