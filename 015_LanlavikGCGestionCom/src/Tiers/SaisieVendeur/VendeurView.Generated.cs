namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    using System.CodeDom.Compiler;
    using Lanlavik.GC.Common;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    
    
    public partial class VendeurView : EntityViewBase<Vendeur>
    {
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Vendeur, VendeurView> VendeurViewInstance = new EntityInstanceProperty<Vendeur, VendeurView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, string> CodeProperty = new EntityValueProperty<Vendeur, VendeurView, string>("Code");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, System.Guid> IdProperty = new EntityValueProperty<Vendeur, VendeurView, System.Guid>("Id");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, System.Nullable<bool>> InutilisableProperty = new EntityValueProperty<Vendeur, VendeurView, System.Nullable<bool>>("Inutilisable");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, System.Nullable<bool>> VisibiliteProperty = new EntityValueProperty<Vendeur, VendeurView, System.Nullable<bool>>("Visibilite");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Vendeur, VendeurView, Email, EmailView> EmailsProperty = new EntityListProperty<Vendeur, VendeurView, Email, EmailView>("Emails");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Vendeur, VendeurView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView> PersonnePhysiqueProperty = new EntityReferenceProperty<Vendeur, VendeurView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>("PersonnePhysique");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Vendeur, VendeurView, RolesTiers, RolesTiersView> GestionRolesTiersProperty = new EntityReferenceProperty<Vendeur, VendeurView, RolesTiers, RolesTiersView>("GestionRolesTiers");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Vendeur, VendeurView, Telephone, TelephoneView> TelephonesProperty = new EntityListProperty<Vendeur, VendeurView, Telephone, TelephoneView>("Telephones");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Inutilisable
        {
            get
            {
                return this.GetValue(InutilisableProperty);
            }
            set
            {
                this.SetValue(InutilisableProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Visibilite
        {
            get
            {
                return this.GetValue(VisibiliteProperty);
            }
            set
            {
                this.SetValue(VisibiliteProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EmailView> Emails
        {
            get
            {
                return this.GetValue(EmailsProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public PersonnePhysiqueView PersonnePhysique
        {
            get
            {
                return this.GetValue(PersonnePhysiqueProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RolesTiersView GestionRolesTiers
        {
            get
            {
                return this.GetValue(GestionRolesTiersProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TelephoneView> Telephones
        {
            get
            {
                return this.GetValue(TelephonesProperty);
            }
        }
    }
}
