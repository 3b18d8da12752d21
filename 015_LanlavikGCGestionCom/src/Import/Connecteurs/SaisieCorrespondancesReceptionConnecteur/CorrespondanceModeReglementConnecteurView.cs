using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    /// <summary>
    /// Vue sur un élément de la liste de correspondance modes de règlement
    /// </summary>
    public class CorrespondanceModeReglementConnecteurView : EntityViewBase<CorrespondanceModeReglementConnecteur>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView> CorrespondanceModeReglementConnecteurViewInstance = new EntityInstanceProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, Guid> IdProperty = new EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, Guid>("ConnecteurId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string> CodeGCProperty = new EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string>("CodeGC");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string> LibelleExterneProperty = new EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string>("LibelleExterne");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string> IdentifiantExterneProperty = new EntityValueProperty<CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView, string>("IdentifiantExterne");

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
