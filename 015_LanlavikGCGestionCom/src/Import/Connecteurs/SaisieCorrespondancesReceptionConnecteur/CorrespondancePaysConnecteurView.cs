using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    /// <summary>
    /// Vue sur un élément de la liste de correspondance pays
    /// </summary>
    public class CorrespondancePaysConnecteurView : EntityViewBase<CorrespondancePaysConnecteur>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView> CorrespondancePaysConnecteurViewInstance = new EntityInstanceProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, Guid> IdProperty = new EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, Guid>("ConnecteurId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string> CodeGCProperty = new EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string>("CodeGC");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string> LibelleExterneProperty = new EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string>("LibelleExterne");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string> IdentifiantExterneProperty = new EntityValueProperty<CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView, string>("IdentifiantExterne");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get
            {
                return this.GetValue<System.Guid>(ConnecteurIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ConnecteurIdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeGC
        {
            get
            {
                return this.GetValue<string>(CodeGCProperty);
            }
            set
            {
                this.SetValue<string>(CodeGCProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleExterne
        {
            get
            {
                return this.GetValue<string>(LibelleExterneProperty);
            }
            set
            {
                this.SetValue<string>(LibelleExterneProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string IdentifiantExterne
        {
            get
            {
                return this.GetValue<string>(IdentifiantExterneProperty);
            }
            set
            {
                this.SetValue<string>(IdentifiantExterneProperty, value);
            }
        }
    }
}
