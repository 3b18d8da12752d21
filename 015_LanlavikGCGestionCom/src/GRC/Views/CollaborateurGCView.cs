// *****************************************************************************
// This is a machine generated class: DO NOT MODIFY this file manually.
//
// Generator: Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator
// Version: 10.66.26.0
// *****************************************************************************
namespace Lanlavik.GC.GestionCom.GRC.Views {
    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Entity;
    using Lanlavik.Core;
    using Lanlavik.Data;
    
    
    public class CollaborateurGCView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC> {
        
        [DependOn("PersonnePhysique.Description.Titre")]
        [DependOn("PersonnePhysique.Prenom")]
        [DependOn("PersonnePhysique.Description.NomUsage")]
        public string TitrePrenomNom
        {
            get
            {
                if (this.PersonnePhysique == null || this.PersonnePhysique.Description == null)
                {
                    return string.Empty;
                }

                var result = Lanlavik.GC.GestionCom.Tiers.PersonnePhysiqueRules.ObtenirTitrePrenomNom(this.PersonnePhysique.Description.Titre, this.PersonnePhysique.Prenom, this.PersonnePhysique.Description.NomUsage, new Lanlavik.CFGIP.General.Parametres.Tiers.ParametresTiersBusinessDataProvider().LireTitre);

                if (this.CheckBusinessResult(result))
                {
                    return result.Value;
                }

                return string.Empty;
            }
        }

        [DependOn("Code")]
        [DependOn("PersonnePhysique.Prenom")]
        [DependOn("PersonnePhysique.Description.NomUsage")]
        public string CodePrenomNom
        {
            get
            {
                if (this.PersonnePhysique == null || this.PersonnePhysique.Description == null)
                {
                    return string.Empty;
                }

                return Lanlavik.GC.GestionCom.Tiers.CollaborateurGCRules.DonnerCodePrenomNom(this.Entity);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView> CollaborateurGCViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, string> CodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, string>("Code");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<decimal>> CoutRevientProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<decimal>>("CoutRevient");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.CommonCst.DroitSaisieCollaborateurEnum> DroitSaisieProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.CommonCst.DroitSaisieCollaborateurEnum>("DroitSaisie");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<System.Guid>> FonctionCollaborateurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<System.Guid>>("FonctionCollaborateurId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>> InutilisableProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>>("Inutilisable");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, string> MotDePasseProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, string>("MotDePasse");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Guid> RolesIdsProperty = new EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Guid>("RolesIds");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>> UtilisateurCOProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>>("UtilisateurCO");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>> UtilisateurGCProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>>("UtilisateurGC");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<System.Guid>> UtilisateurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<System.Guid>>("UtilisateurId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>> VisibiliteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, System.Nullable<bool>>("Visibilite");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.GestionCom.Tiers.RolesTiers, Lanlavik.GC.GestionCom.Tiers.RolesTiersView> GestionRolesTiersProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.GestionCom.Tiers.RolesTiers, Lanlavik.GC.GestionCom.Tiers.RolesTiersView>("GestionRolesTiers");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView> PersonnePhysiqueProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>("PersonnePhysique");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC, CollaborateurGCView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code {
            get {
                return base.GetValue<string>(CodeProperty);
            }
            set {
                base.SetValue<string>(CodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> CoutRevient {
            get {
                return base.GetValue<System.Nullable<decimal>>(CoutRevientProperty);
            }
            set {
                base.SetValue<System.Nullable<decimal>>(CoutRevientProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.CommonCst.DroitSaisieCollaborateurEnum DroitSaisie {
            get {
                return base.GetValue<Lanlavik.GC.Common.CommonCst.DroitSaisieCollaborateurEnum>(DroitSaisieProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.Common.CommonCst.DroitSaisieCollaborateurEnum>(DroitSaisieProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FonctionCollaborateurId {
            get {
                return base.GetValue<System.Nullable<System.Guid>>(FonctionCollaborateurIdProperty);
            }
            set {
                base.SetValue<System.Nullable<System.Guid>>(FonctionCollaborateurIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Inutilisable {
            get {
                return base.GetValue<System.Nullable<bool>>(InutilisableProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(InutilisableProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MotDePasse {
            get {
                return base.GetValue<string>(MotDePasseProperty);
            }
            set {
                base.SetValue<string>(MotDePasseProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> RolesIds {
            get {
                return base.GetValue<System.Collections.Generic.IList<System.Guid>>(RolesIdsProperty);
            }
            set {
                base.SetValue<System.Collections.Generic.IList<System.Guid>>(RolesIdsProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> UtilisateurCO {
            get {
                return base.GetValue<System.Nullable<bool>>(UtilisateurCOProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(UtilisateurCOProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> UtilisateurGC {
            get {
                return base.GetValue<System.Nullable<bool>>(UtilisateurGCProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(UtilisateurGCProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> UtilisateurId {
            get {
                return base.GetValue<System.Nullable<System.Guid>>(UtilisateurIdProperty);
            }
            set {
                base.SetValue<System.Nullable<System.Guid>>(UtilisateurIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Visibilite {
            get {
                return base.GetValue<System.Nullable<bool>>(VisibiliteProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(VisibiliteProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.RolesTiersView GestionRolesTiers {
            get {
                return base.GetValue<Lanlavik.GC.GestionCom.Tiers.RolesTiersView>(GestionRolesTiersProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView PersonnePhysique {
            get {
                return base.GetValue<Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>(PersonnePhysiqueProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails {
            get {
                return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView>>(EmailsProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones {
            get {
                return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView>>(TelephonesProperty);
            }
        }
    }
}
