namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Client;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.GestionCom.Client;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Lookup;
    using Lanlavik.GC.GestionCom.Rules;
    using Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI;
    using Lanlavik.GC.GestionCom.UIEntities;
    using Lanlavik.GC.UIContracts;
    using Lanlavik.GC.UIContracts.DataContracts;
    using Lanlavik.IP.GC.Tools;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Prototype.CFGIP;
    using Telerik.Windows.Controls;
    using CFGIP.Common.Entities;

    public class RecolteDetailUIView : EntityViewBase<RecolteDetailUI>
    {
        #region RecolteDetailUIViewInstance
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUI, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUIView> RecolteDetailUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUI, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUIView>();
        #endregion
        #region RecolteDetailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUI, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUIView, Lanlavik.GC.GestionCom.Stock.RecolteDetail, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailView> RecolteDetailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUI, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailUIView, Lanlavik.GC.GestionCom.Stock.RecolteDetail, Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailView>("RecolteDetail");
        #endregion
        #region RecolteDetail
        /// <summary>
        /// Gets the RecolteDetail.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailView RecolteDetail
        {
            get
            {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI.RecolteDetailView>(RecolteDetailProperty);
            }
        }
        #endregion
    }
}
