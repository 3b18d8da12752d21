using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
	public class PeriodeGRCView : EntityViewBase<PeriodeGRC>
	{
        static PeriodeGRCView()
        {
            DetailProperty.MaxLength = 3000;
            CoutRevientProperty.FixedDecimal = true;
            CoutRevientProperty.MaxValue = 9999999.99;
            CoutRevientProperty.FormatText = CommonCst.FormatageTexteGC.DeuxDecimalesVisibles;

            PeriodeGRCViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<PeriodeGRC, PeriodeGRCView>>(
                delegate(object sender, EntityInstancePropertyValidatingEventArgs<PeriodeGRC, PeriodeGRCView> e)
                {
                    Lanlavik.Data.BusinessResult resultat = PeriodeGRCRules.Valider(e.EntityView.UpdatingEntity);
                    e.EntityView.CheckBusinessResult(resultat);
                });
        }

		[Lanlavik.Data.DependOn("ListeFoireSalonId")]
		public string InformationsFoiresEtSalons
		{
			get
			{
				string resultat = String.Empty;
				foreach (Guid foire in this.ListeFoireSalonId)
				{
					var resultFoire = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.TiersDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<Lanlavik.GC.GestionCom.Tiers.TiersDataProvider, Lanlavik.GC.GestionCom.Tiers.TiersRequetesCache>.DefaultDescription).FoireUIService.DonnerElement(foire);
					if (CheckBusinessResult(resultFoire)) {
						resultat = resultat.CompleteStringWithSeparator(resultFoire.Value.Libelle," - ");
					}
				}
				return resultat;
			}
		}

		[Lanlavik.Data.DependOn("ListePieceJointeId.Count")]
		public string IntituleBtPieceJointe
		{
			get
			{
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.DescriptionGRCControl.PieceJointe", this.ListePieceJointeId.Count);
			}
		}


		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView> PeriodeGRCViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.Decimal>> CoutRevientProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.Decimal>>("CoutRevient");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.DateTime>> DateDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.DateTime>>("DateDebut");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.DateTime>> DateFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Nullable<System.DateTime>>("DateFin");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.String> DetailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.String>("Detail");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.String> LibellePeriodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.String>("LibellePeriode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid> ListeFoireSalonIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid>("ListeFoireSalonId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid> ListePieceJointeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, System.Guid>("ListePieceJointeId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView> CoutsRevientProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.GRC.PeriodeGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.PeriodeGRCView, Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView>("CoutsRevient");

		#region Public Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> CoutRevient
		{
			get { return base.GetValue<System.Nullable<System.Decimal>>(CoutRevientProperty); }
			set { base.SetValue<System.Nullable<System.Decimal>>(CoutRevientProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateDebut
		{
			get { return base.GetValue<System.Nullable<System.DateTime>>(DateDebutProperty); }
			set { base.SetValue<System.Nullable<System.DateTime>>(DateDebutProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateFin
		{
			get { return base.GetValue<System.Nullable<System.DateTime>>(DateFinProperty); }
			set { base.SetValue<System.Nullable<System.DateTime>>(DateFinProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Detail
		{
			get { return base.GetValue<System.String>(DetailProperty); }
			set { base.SetValue<System.String>(DetailProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return base.GetValue<System.Guid>(IdProperty); }
			set { base.SetValue<System.Guid>(IdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibellePeriode
		{
			get { return base.GetValue<System.String>(LibellePeriodeProperty); }
			set { base.SetValue<System.String>(LibellePeriodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeFoireSalonId
		{
			get { return base.GetValue<IList<Guid>>(ListeFoireSalonIdProperty); }
			set { base.SetValue<IList<Guid>>(ListeFoireSalonIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListePieceJointeId
		{
			get { return base.GetValue<IList<Guid>>(ListePieceJointeIdProperty); }
			set { base.SetValue<IList<Guid>>(ListePieceJointeIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<CoutRevientGRCView> CoutsRevient
		{
			get { return base.GetValue<Lanlavik.Windows.Data.ListView<CoutRevientGRCView>>(CoutsRevientProperty); }
		}

		#endregion

	}

}
