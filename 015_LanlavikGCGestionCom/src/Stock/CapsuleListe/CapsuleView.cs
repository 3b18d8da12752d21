using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Stock.CapsuleListe
{
	public class CapsuleView : EntityViewBase<Capsule>
	{
		public bool EstModifiable
		{
			get
			{
				return base.GetValue(CapsuleView.EstModifiableProperty);
			}
			set
			{
				base.SetValue(CapsuleView.EstModifiableProperty, value);
			}
		}

		public static readonly ViewValueProperty<Capsule, CapsuleView, bool> EstModifiableProperty = new ViewValueProperty<Capsule, CapsuleView, bool>("EstModifiable");

		[DependOn("EstModifiable")]
		public RightType CheckBoxCellRightType
		{
			get
			{
				if (this.EstModifiable)
				{
					return RightType.Writable;
				}
				return RightType.ReadOnly;
			}
		}

		public bool Selection
		{
			get
			{
				return base.GetValue(CapsuleView.SelectionProperty);
			}
			set
			{
				base.SetValue(CapsuleView.SelectionProperty, value);
			}
		}

		public static readonly ViewValueProperty<Capsule, CapsuleView, bool> SelectionProperty = new ViewValueProperty<Capsule, CapsuleView, bool>("Selection");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Capsule, CapsuleView> CapsuleViewInstance = new EntityInstanceProperty<Capsule, CapsuleView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? AVis
		{
			get
			{
				return base.GetValue(CapsuleView.AVisProperty);
			}
			set
			{
				base.SetValue(CapsuleView.AVisProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, bool?> AVisProperty = new EntityValueProperty<Capsule, CapsuleView, bool?>("AVis");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
				return base.GetValue(CapsuleView.CodeProperty);
			}
			set
			{
				base.SetValue(CapsuleView.CodeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, string> CodeProperty = new EntityValueProperty<Capsule, CapsuleView, string>("Code");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CouleurCapsuleId
		{
			get
			{
				return base.GetValue(CapsuleView.CouleurCapsuleIdProperty);
			}
			set
			{
				base.SetValue(CapsuleView.CouleurCapsuleIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, string> CouleurCapsuleIdProperty = new EntityValueProperty<Capsule, CapsuleView, string>("CouleurCapsuleId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstBib
		{
			get
			{
				return base.GetValue(CapsuleView.EstBibProperty);
			}
			set
			{
				base.SetValue(CapsuleView.EstBibProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, bool?> EstBibProperty = new EntityValueProperty<Capsule, CapsuleView, bool?>("EstBib");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? GestionStockLot
		{
			get
			{
				return base.GetValue(CapsuleView.GestionStockLotProperty);
			}
			set
			{
				base.SetValue(CapsuleView.GestionStockLotProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, bool?> GestionStockLotProperty = new EntityValueProperty<Capsule, CapsuleView, bool?>("GestionStockLot");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return base.GetValue(CapsuleView.IdProperty);
			}
			set
			{
				base.SetValue(CapsuleView.IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, Guid> IdProperty = new EntityValueProperty<Capsule, CapsuleView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? IndicationLot
		{
			get
			{
				return base.GetValue(CapsuleView.IndicationLotProperty);
			}
			set
			{
				base.SetValue(CapsuleView.IndicationLotProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, bool?> IndicationLotProperty = new EntityValueProperty<Capsule, CapsuleView, bool?>("IndicationLot");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? Inutilisable
		{
			get
			{
				return base.GetValue(CapsuleView.InutilisableProperty);
			}
			set
			{
				base.SetValue(CapsuleView.InutilisableProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, bool?> InutilisableProperty = new EntityValueProperty<Capsule, CapsuleView, bool?>("Inutilisable");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibCourt
		{
			get
			{
				return base.GetValue(CapsuleView.LibCourtProperty);
			}
			set
			{
				base.SetValue(CapsuleView.LibCourtProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, string> LibCourtProperty = new EntityValueProperty<Capsule, CapsuleView, string>("LibCourt");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.TypeCapsuleEnum TypeDeCapsule
		{
			get
			{
				return base.GetValue(CapsuleView.TypeDeCapsuleProperty);
			}
			set
			{
				base.SetValue(CapsuleView.TypeDeCapsuleProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, ParametreCst.TypeCapsuleEnum> TypeDeCapsuleProperty = new EntityValueProperty<Capsule, CapsuleView, ParametreCst.TypeCapsuleEnum>("TypeDeCapsule");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Volume
		{
			get
			{
				return base.GetValue(CapsuleView.VolumeProperty);
			}
			set
			{
				base.SetValue(CapsuleView.VolumeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Capsule, CapsuleView, decimal?> VolumeProperty = new EntityValueProperty<Capsule, CapsuleView, decimal?>("Volume");
	}
}
