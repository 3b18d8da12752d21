using System;

using Lanlavik.Entities;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Utilities;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.TPV.UIEntities;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAvanceeLigneTicket
{
    public class AvanceeLigneTicketUIView : EntityViewBase<AvanceeLigneTicketUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView> AvanceeLigneTicketUIViewInstance = new EntityInstanceProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid> LotIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid>("LotId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid> EmballageIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid>("EmballageId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid> SocieteIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid>("SocieteId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid> DepotIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid>("DepotId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid?> EmplacementIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid?>("EmplacementId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid> ProduitIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, Guid>("ProduitId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, String> UniteStockIdProperty = new EntityValueProperty<AvanceeLigneTicketUI, AvanceeLigneTicketUIView, String>("UniteStockId");

        public AvanceeLigneTicketUIView()
        {
            UILookupModuleBase<LotLookupModule, LotListe, LotListeView, Guid, LotListeFilter, LotListeFilterView>.LookupEvents[LotIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<LotListeFilter>>(AvanceeLigneTicketUIView_Initialize);
        }
        void AvanceeLigneTicketUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
        
            e.Params.SocieteId = SocieteId;
            e.Params.DepotId = this.DepotId;
            e.Params.EmplacementId = this.EmplacementId;
            e.Params.ProduitId = this.ProduitId;
            e.Params.UniteStockId = this.UniteStockId;
            e.Params.AfficherStockNegatif = false;
            e.Params.AfficherTous = false;
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid LotId
        {
            get { return GetValue<Guid>(LotIdProperty); }
            set { SetValue<Guid>(LotIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid EmballageId
        {
            get { return GetValue<Guid>(EmballageIdProperty); }
            set { SetValue<Guid>(EmballageIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue<Guid>(SocieteIdProperty); }
            set { SetValue<Guid>(SocieteIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue<Guid>(DepotIdProperty); }
            set { SetValue<Guid>(DepotIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return GetValue<Guid?>(EmplacementIdProperty); }
            set { SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return GetValue<Guid>(ProduitIdProperty); }
            set { SetValue<Guid>(ProduitIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String UniteStockId
        {
            get { return GetValue<String>(UniteStockIdProperty); }
            set { SetValue<String>(UniteStockIdProperty, value); }
        }
    }
}
