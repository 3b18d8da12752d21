namespace Lanlavik.GC.GestionCom.Stock.SaisieCoupage
{
    #region Using Directives

    using System;
    using Lanlavik.GC.GestionCom.UIEntities;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;

    #endregion


    public class CoupageUIView : EntityViewBase<CoupageUI>
    {
        
        #region Static Declarations.
        
        #region Static Instance Declaration.
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CoupageUI, CoupageUIView> CoupageUIViewInstance = new EntityInstanceProperty<CoupageUI, CoupageUIView>();
        
        #endregion
        
        #region Static Reference Declaration.
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<CoupageUI, CoupageUIView, Lanlavik.GC.GestionCom.Stock.Coupage, CoupageView> CoupageProperty=new EntityReferenceProperty<CoupageUI, CoupageUIView, Lanlavik.GC.GestionCom.Stock.Coupage, CoupageView>("Coupage");
        
        #endregion
        
        #endregion
        
        #region Constructors.
        
        public CoupageUIView() : 
                base()
        {
            CoupageUIViewInstance.SetDefaultValues+= CoupageUIViewInstance_SetDefaultValues;
        }

        void CoupageUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CoupageUI, CoupageUIView> e)
        {
            e.NewEntity.Coupage = new Lanlavik.GC.GestionCom.Stock.Coupage();
        }
        #endregion
        
        #region Reference Properties Mapping.
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CoupageView Coupage
        {
            get
            {
                return this.GetValue<CoupageView>(CoupageProperty);
            }
        }
        #endregion
    }
}
