using System;
using System.Windows.Controls;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    public class VendeurView : EntityViewBase<Vendeur>
    {
        public VendeurView()
        {
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
            CodeProperty.CharacterCasing = CharacterCasing.Upper;
            CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
        }

        [DependOn("PersonnePhysique.Description.NomUsage")]
        [DependOn("PersonnePhysique.Prenom")]
        public String NomPrenom
        {
            get
            {
                if (PersonnePhysique != null && PersonnePhysique.UpdatingEntity != null)
                {
                    return PersonnePhysique.Description.NomUsage + " " + PersonnePhysique.Prenom;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        #region ViewModel

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]		
		public static readonly EntityInstanceProperty<Vendeur,VendeurView> VendeurViewInstance = new EntityInstanceProperty<Vendeur,VendeurView>();

		#region Code

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, String> CodeProperty
             = new EntityValueProperty<Vendeur, VendeurView, String>("Code");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String Code
		{
			get
			{
				return GetValue(CodeProperty);
			}
			set
			{
				SetValue(CodeProperty, value);
			}
		}
		#endregion

		#region Id

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, Guid> IdProperty
             = new EntityValueProperty<Vendeur, VendeurView, Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}
		#endregion

		#region Inutilisable

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, Nullable<Boolean>> InutilisableProperty
             = new EntityValueProperty<Vendeur, VendeurView, Nullable<Boolean>>("Inutilisable");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Boolean> Inutilisable
		{
			get
			{
				return GetValue(InutilisableProperty);
			}
			set
			{
				SetValue(InutilisableProperty, value);
			}
		}
		#endregion

		#region Visibilite

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Vendeur, VendeurView, Nullable<Boolean>> VisibiliteProperty
             = new EntityValueProperty<Vendeur, VendeurView, Nullable<Boolean>>("Visibilite");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Boolean> Visibilite
		{
			get
			{
				return GetValue(VisibiliteProperty);
			}
			set
			{
				SetValue(VisibiliteProperty, value);
			}
		}
		#endregion

		#region Emails

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Vendeur, VendeurView, Email, EmailView> EmailsProperty
             = new EntityListProperty<Vendeur, VendeurView, Email, EmailView>("Emails");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<EmailView> Emails
		{
			get
			{
				return GetValue(EmailsProperty);
			}
		}
		#endregion

		#region PersonnePhysique

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Vendeur, VendeurView, PersonnePhysique, PersonnePhysiqueView> PersonnePhysiqueProperty
             = new EntityReferenceProperty<Vendeur, VendeurView, PersonnePhysique, PersonnePhysiqueView>("PersonnePhysique");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public PersonnePhysiqueView PersonnePhysique
		{
			get
			{
				return GetValue(PersonnePhysiqueProperty);
			}
		}
		#endregion

		#region GestionRolesTiers

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Vendeur, VendeurView, RolesTiers, RolesTiersView> GestionRolesTiersProperty
             = new EntityReferenceProperty<Vendeur, VendeurView, RolesTiers, RolesTiersView>("GestionRolesTiers");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RolesTiersView GestionRolesTiers
		{
			get
			{
				return GetValue(GestionRolesTiersProperty);
			}
		}
		#endregion

		#region Telephones

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Vendeur, VendeurView, Telephone, TelephoneView> TelephonesProperty
             = new EntityListProperty<Vendeur, VendeurView, Telephone, TelephoneView>("Telephones");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TelephoneView> Telephones
		{
			get
			{
				return GetValue(TelephonesProperty);
			}
		}
		#endregion

		#endregion
    }
}
