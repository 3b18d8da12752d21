namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    using System.CodeDom.Compiler;

    using Lanlavik.Data;
    using Lanlavik.Text;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Gets the ParamGenTiersUIView View.
    /// </summary>
    public class ParamGenTiersUIView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI>
    {
        /// <summary>
        /// Gets the ParamGenTiersUIViewInstance instance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView> ParamGenTiersUIViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView>();
        
        /// <summary>
        /// Gets the TiersZoneLibreUIView view instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView> TiersZoneLibreUIProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TiersZoneLibreUIView TiersZoneLibreUI
        {
            get
            {
                return this.GetValue<TiersZoneLibreUIView>(TiersZoneLibreUIProperty);
            }
        }
        /// <summary>
        /// Gets the ParamGenTiersView view instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView, Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView> ParamGenTiersProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamGenTiersView ParamGenTiers
        {
            get
            {
                return this.GetValue<ParamGenTiersView>(ParamGenTiersProperty);
            }
        }

        /// <summary>
        /// Initializes static members of the <see cref="ParamGenTiersUIView"/> class.
        /// </summary>
        static ParamGenTiersUIView()
        {
            TiersZoneLibreUIProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView>("TiersZoneLibreUI");
            ParamGenTiersProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView, Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView>("ParamGenTiers");
            ParamGenTiersUIViewInstance.SetDefaultValues += ParamGenTiersUIViewInstance_SetDefaultValues;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParamGenTiersUIView"/> class.
        /// </summary>
        public ParamGenTiersUIView()
        {
            TiersZoneLibreView.TiersZoneLibreViewInstance.Validating += this.TiersZoneLibreViewInstance_Validating;
        }

            
        /// <summary>
        /// Validations des zones libres.
        /// </summary>
        /// <param name="sender">Source de l'evenement.</param>
        /// <param name="e">EventArg.</param>
        private void TiersZoneLibreViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> e)
        {
            if ((e.EntityView.ParentView as TiersZoneLibreUIView)?.ParentView != this)
            {
                return;
            }

            switch (e.EntityView.UpdatingEntity.TypeZoneLibre)
            {
                case Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum.Alpha:
                    {
                        e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamGenTiersRules.ValiderZonesLibres(e.EntityView.UpdatingEntity, this.UpdatingEntity.TiersZoneLibreUI.TiersZoneLibreAlpha));
                        break;
                    }

                case Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum.Date:
                    {
                        e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamGenTiersRules.ValiderZonesLibres(e.EntityView.UpdatingEntity, this.UpdatingEntity.TiersZoneLibreUI.TiersZoneLibreDate));
                        break;
                    }

                case Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum.Liste:
                    {
                        e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamGenTiersRules.ValiderZonesLibres(e.EntityView.UpdatingEntity, this.UpdatingEntity.TiersZoneLibreUI.TiersZoneLibreListe));
                        break;
                    }

                case Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum.Num:
                    {
                        e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamGenTiersRules.ValiderZonesLibres(e.EntityView.UpdatingEntity, this.UpdatingEntity.TiersZoneLibreUI.TiersZoneLibreNum));
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles the SetDefaultValues event of the ParamGenTiersUIViewInstance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{ParamGenTiersUI, ParamGenTiersUIView}"/> instance containing the event data.</param>
        private static void ParamGenTiersUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUI, ParamGenTiersUIView> e)
        {
            e.NewEntity.ParamGenTiers = new Lanlavik.GC.GestionCom.Tiers.ParamGenTiers();
        }
    }
}
