namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteur
{
    using System;
    using System.CodeDom;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class CorrespondanceTiersConnecteurView : EntityViewBase<CorrespondanceTiersConnecteur>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondanceTiersConnecteur, CorrespondanceTiersConnecteurView>  CorrespondanceTiersConnecteurViewInstance = new EntityInstanceProperty<CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView, System.Guid> TiersIdProperty = new EntityValueProperty<CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView, System.Guid>("TiersId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView, string> CodeExterneProperty = new EntityValueProperty<CorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurView, string>("CodeExterne");

        public CorrespondanceTiersConnecteurView()
            : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersId
        {
            get
            {
                return this.GetValue(TiersIdProperty);
            }
            set
            {
                this.SetValue(TiersIdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeExterne
        {
            get
            {
                return this.GetValue(CodeExterneProperty);
            }
            set
            {
                this.SetValue(CodeExterneProperty, value);
            }
        }
    }
}
