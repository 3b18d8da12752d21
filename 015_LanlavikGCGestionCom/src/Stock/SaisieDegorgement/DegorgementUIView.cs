using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;  
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    using Stock = Lanlavik.GC.GestionCom.Stock;
    public class DegorgementUIView : EntityViewBase<DegorgementUI>
    {
        public DegorgementUIView()
        {
        }

        static DegorgementUIView()
        {
            DegorgementUIViewInstance.SetDefaultValues += (sender, e) => e.EntityView.DegorgementUIViewInstance_SetDefaultValues(sender, e);
            CommentaireProperty.Changed += (sender, e) => e.EntityView.CommentaireProperty_Changed(sender, e);
        }

        private void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementUI, DegorgementUIView, string> e)
        {
            if (!Degorgement.IsEditing)
                Degorgement.BeginEdit();
            Degorgement.Commentaire = e.CurrentValue;
        }

        private void DegorgementUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegorgementUI, DegorgementUIView> e)
        {
            e.NewEntity.Degorgement = new Lanlavik.GC.GestionCom.Stock.Degorgement();
            e.NewEntity.Degorgement.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            e.NewEntity.Degorgement.SocieteId = InfosDomaine.SocieteId;
            e.NewEntity.Degorgement.DepotId = InfosDomaine.DepotId;

            e.NewEntity.Consommation = DegorgementRules.InitialiserEntiteConsommation(InfosDomaine.SocieteId, InfosDomaine.DepotId);
            e.NewEntity.Consommation.Ligne.Add(DegorgementRules.InitialiserNomencConsoLigne(e.EntityView.Degorgement.Id));
        }

        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult rs;
                var info = (((IObjectProvider)Module).InstanceFor(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out rs));
                CheckBusinessResult(rs);
                return info;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DegorgementView Degorgement
        {
            get { return GetValue<DegorgementView>(DegorgementProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return GetValue<string>(CommentaireProperty); }
            set { SetValue<string>(CommentaireProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get { return GetValue<NomencConsoView>(ConsommationProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DegorgementUI, DegorgementUIView> DegorgementUIViewInstance = new EntityInstanceProperty<DegorgementUI, DegorgementUIView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<DegorgementUI, DegorgementUIView, Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView> DegorgementProperty = new EntityReferenceProperty<DegorgementUI, DegorgementUIView, Stock.Degorgement, DegorgementView>("Degorgement");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DegorgementUI, DegorgementUIView, string> CommentaireProperty = new EntityValueProperty<DegorgementUI, DegorgementUIView, string>("Commentaire");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<DegorgementUI, DegorgementUIView, Stock.NomencConso, NomencConsoView> ConsommationProperty = new EntityReferenceProperty<DegorgementUI, DegorgementUIView, Stock.NomencConso, NomencConsoView>("Consommation");
    }
}
