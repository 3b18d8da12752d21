namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteur
{
    using System;
    using System.CodeDom;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class CorrespondanceTiersConnecteurUIView : EntityViewBase<CorrespondanceTiersConnecteurUI>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondanceTiersConnecteurUI,CorrespondanceTiersConnecteurUIView> CorrespondanceTiersConnecteurUIViewInstance = new EntityInstanceProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, System.Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, System.Guid>("ConnecteurId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, CorrespondanceTiersConnecteur, CorrespondanceTiersConnecteurView> CorrespondanceProperty = new EntityReferenceProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView>("Correspondance");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, string> CodeTiersGCProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, string>("CodeTiersGC");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, string> NomProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI,  SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, string>("Nom");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, string> PrenomProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, string>("Prenom");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, string> CodePostalProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, string>("CodePostal");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteurUI, CorrespondanceTiersConnecteurUIView, string> CommuneProperty = new EntityValueProperty<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, string>("Commune");

        public CorrespondanceTiersConnecteurUIView()
            : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get
            {
                return this.GetValue(ConnecteurIdProperty);
            }
            set
            {
                this.SetValue(ConnecteurIdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CorrespondanceTiersConnecteurView Correspondance
        {
            get
            {
                return this.GetValue(CorrespondanceProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiersGC
        {
            get
            {
                return this.GetValue(CodeTiersGCProperty);
            }
            set
            {
                this.SetValue(CodeTiersGCProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get
            {
                return this.GetValue(NomProperty);
            }
            set
            {
                this.SetValue(NomProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get
            {
                return this.GetValue(PrenomProperty);
            }
            set
            {
                this.SetValue(PrenomProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get
            {
                return this.GetValue(CodePostalProperty);
            }
            set
            {
                this.SetValue(CodePostalProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get
            {
                return this.GetValue(CommuneProperty);
            }
            set
            {
                this.SetValue(CommuneProperty, value);
            }
        }
    }
}
