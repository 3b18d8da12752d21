using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Divers
{
    public class ControleIntegriteFiltreView : EntityViewBase<ControleIntegriteFiltre>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView> ControleIntegriteFiltreViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>> DtDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>>("DtDebut");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>> DtFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>>("DtFin");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Guid> SocieteIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Guid>("SocieteId");

        static ControleIntegriteFiltreView()
        {
            ControleIntegriteFiltreViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView>>(ControleIntegriteFiltreViewInstance_Validating);
            DtDebutProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>>>(DtDebutProperty_Changing);
            DtFinProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>>>(DtFinProperty_Changing);
        }

        private static void ControleIntegriteFiltreViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView> e)
        {
            if (Lanlavik.DateHelper.IsGreaterThan(e.EntityView.UpdatingEntity.DtDebut, e.EntityView.UpdatingEntity.DtFin, Lanlavik.DateComparisonType.Date))
            {
                e.BusinessResult.AddError<Nullable<DateTime>>(() => e.EntityView.DtDebut, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.DateFinDoitEtreSupDateDebut);
            }

            if (Lanlavik.DateHelper.IsLessThan(e.EntityView.UpdatingEntity.DtFin, e.EntityView.UpdatingEntity.DtDebut, Lanlavik.DateComparisonType.Date))
            {
                e.BusinessResult.AddError<Nullable<DateTime>>(() => e.EntityView.DtFin, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.DateFinDoitEtreSupDateDebut);
            }

        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> DtDebut
        {
            get
            {
                return GetValue<Nullable<System.DateTime>>(DtDebutProperty);
            }
            set
            {
                SetValue(DtDebutProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> DtFin
        {
            get
            {
                return GetValue<Nullable<System.DateTime>>(DtFinProperty);
            }
            set
            {
                SetValue(DtFinProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
            get
            {
                return GetValue<System.Guid>(SocieteIdProperty);
            }
            set
            {
                SetValue(SocieteIdProperty, value);
            }
        }

        private static void DtDebutProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>> e)
        {
            if (Lanlavik.DateHelper.IsGreaterThan(e.ProposedValue, e.EntityView.DtFin, Lanlavik.DateComparisonType.Date))
            {
                BusinessResult businessResult = new BusinessResult();
                businessResult.AddError<Nullable<DateTime>>(() => e.EntityView.DtDebut, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.DateFinDoitEtreSupDateDebut);
                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        private static void DtFinProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltre, Lanlavik.GC.GestionCom.Divers.ControleIntegriteFiltreView, System.Nullable<System.DateTime>> e)
        {
            if (Lanlavik.DateHelper.IsLessThan(e.ProposedValue, e.EntityView.DtDebut, Lanlavik.DateComparisonType.Date))
            {
                BusinessResult businessResult = new BusinessResult();
                businessResult.AddError<Nullable<DateTime>>(() => e.EntityView.DtFin, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.DateFinDoitEtreSupDateDebut);
                e.EntityView.CheckBusinessResult(businessResult);
            }
        }
    }
}
