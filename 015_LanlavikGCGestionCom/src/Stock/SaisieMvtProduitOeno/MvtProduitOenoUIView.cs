using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContracts;
using GC.GestionCom.Entities;
using GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno
{
    public class MvtProduitOenoUIView : EntityViewBase<MvtProduitOenoUI>
    {
        public MvtProduitOenoUIView()
        {
            MvtProduitOenoUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MvtProduitOenoUI, MvtProduitOenoUIView>>(this.MvtProduitOenoUIViewInstance_SetDefaultValues);
        }

        private void MvtProduitOenoUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtProduitOenoUI, MvtProduitOenoUIView> e)
        {
            e.NewEntity.MvtProduitOeno = new MvtProduitOeno();
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return base.GetValue<string>(CommentaireProperty); }
            set { base.SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MvtProduitOenoView MvtProduitOeno
        {
            get { return base.GetValue<MvtProduitOenoView>(MvtProduitOenoProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MvtProduitOenoUI, MvtProduitOenoUIView> MvtProduitOenoUIViewInstance = new EntityInstanceProperty<MvtProduitOenoUI, MvtProduitOenoUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOenoUI, MvtProduitOenoUIView, string> CommentaireProperty = new EntityValueProperty<MvtProduitOenoUI, MvtProduitOenoUIView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOenoUI, MvtProduitOenoUIView, Guid> IdProperty = new EntityValueProperty<MvtProduitOenoUI, MvtProduitOenoUIView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MvtProduitOenoUI, MvtProduitOenoUIView, MvtProduitOeno, MvtProduitOenoView> MvtProduitOenoProperty = new EntityReferenceProperty<MvtProduitOenoUI, MvtProduitOenoUIView, MvtProduitOeno, MvtProduitOenoView>("MvtProduitOeno");
        
    }
}
