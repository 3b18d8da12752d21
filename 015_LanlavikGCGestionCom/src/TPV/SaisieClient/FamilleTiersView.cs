using System;

using System.Collections.Generic;


using System.CodeDom.Compiler;

using Lanlavik.Windows.Data;

using Lanlavik.Windows.Data.PropertyDescription;



using Lanlavik.GC.GestionCom.Tiers;





namespace Lanlavik.GC.GestionCom.TPV.SaisieClient
{
	public class FamilleTiersView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.FamilleTiers>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView> FamilleTiersViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView>();


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> CategorieTarifaireProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("CategorieTarifaire");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CategorieTarifaire
		{
			get
			{
				return GetValue<System.String>(CategorieTarifaireProperty);
			}
			set
			{
				SetValue<System.String>(CategorieTarifaireProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> CodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("Code");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Code
		{
			get
			{
				return GetValue<System.String>(CodeProperty);
			}
			set
			{
				SetValue<System.String>(CodeProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> CompteClientProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("CompteClient");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CompteClient
		{
			get
			{
				return GetValue<System.String>(CompteClientProperty);
			}
			set
			{
				SetValue<System.String>(CompteClientProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> CompteFournisseurProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("CompteFournisseur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CompteFournisseur
		{
			get
			{
				return GetValue<System.String>(CompteFournisseurProperty);
			}
			set
			{
				SetValue<System.String>(CompteFournisseurProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> ComptePrimeurProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("ComptePrimeur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String ComptePrimeur
		{
			get
			{
				return GetValue<System.String>(ComptePrimeurProperty);
			}
			set
			{
				SetValue<System.String>(ComptePrimeurProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> DelaiReglementProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("DelaiReglement");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String DelaiReglement
		{
			get
			{
				return GetValue<System.String>(DelaiReglementProperty);
			}
			set
			{
				SetValue<System.String>(DelaiReglementProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>> DepotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>>("DepotId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> DepotId
		{
			get
			{
				return GetValue<System.Nullable<System.Guid>>(DepotIdProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Guid>>(DepotIdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>> EncoursAutoriseProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>>("EncoursAutorise");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> EncoursAutorise
		{
			get
			{
				return GetValue<System.Nullable<System.Decimal>>(EncoursAutoriseProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Decimal>>(EncoursAutoriseProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Guid> EntreprisesProperty = new EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Guid>("Entreprises");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Collections.Generic.IList<System.Guid> Entreprises
		{
			get
			{
				return GetValue<System.Collections.Generic.IList<System.Guid>>(EntreprisesProperty);
			}
			set
			{
				SetValue<System.Collections.Generic.IList<System.Guid>>(EntreprisesProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> EnvoiAutoEmailProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("EnvoiAutoEmail");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> EnvoiAutoEmail
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(EnvoiAutoEmailProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(EnvoiAutoEmailProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> FamilleClientProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("FamilleClient");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FamilleClient
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(FamilleClientProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(FamilleClientProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> FamilleFournisseurProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("FamilleFournisseur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FamilleFournisseur
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(FamilleFournisseurProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(FamilleFournisseurProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return GetValue<System.Guid>(IdProperty);
			}
			set
			{
				SetValue<System.Guid>(IdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.TiersCst.IdentificationParDefautEnum> IdentificationParDefautProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.TiersCst.IdentificationParDefautEnum>("IdentificationParDefaut");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Tiers.TiersCst.IdentificationParDefautEnum IdentificationParDefaut
		{
			get
			{
				return GetValue<Lanlavik.GC.GestionCom.Tiers.TiersCst.IdentificationParDefautEnum>(IdentificationParDefautProperty);
			}
			set
			{
				SetValue<Lanlavik.GC.GestionCom.Tiers.TiersCst.IdentificationParDefautEnum>(IdentificationParDefautProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> InutilisableProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("Inutilisable");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Inutilisable
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(InutilisableProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(InutilisableProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> LibelleProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("Libelle");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Libelle
		{
			get
			{
				return GetValue<System.String>(LibelleProperty);
			}
			set
			{
				SetValue<System.String>(LibelleProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> ModeReglementProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("ModeReglement");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String ModeReglement
		{
			get
			{
				return GetValue<System.String>(ModeReglementProperty);
			}
			set
			{
				SetValue<System.String>(ModeReglementProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> RadicalCpteClientProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("RadicalCpteClient");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String RadicalCpteClient
		{
			get
			{
				return GetValue<System.String>(RadicalCpteClientProperty);
			}
			set
			{
				SetValue<System.String>(RadicalCpteClientProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> RadicalCpteFournisseurProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("RadicalCpteFournisseur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String RadicalCpteFournisseur
		{
			get
			{
				return GetValue<System.String>(RadicalCpteFournisseurProperty);
			}
			set
			{
				SetValue<System.String>(RadicalCpteFournisseurProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>> RepresentantIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>>("RepresentantId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> RepresentantId
		{
			get
			{
				return GetValue<System.Nullable<System.Guid>>(RepresentantIdProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Guid>>(RepresentantIdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>> RistourneLigneProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>>("RistourneLigne");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> RistourneLigne
		{
			get
			{
				return GetValue<System.Nullable<System.Decimal>>(RistourneLigneProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Decimal>>(RistourneLigneProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>> RistournePiedProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Decimal>>("RistournePied");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> RistournePied
		{
			get
			{
				return GetValue<System.Nullable<System.Decimal>>(RistournePiedProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Decimal>>(RistournePiedProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> SituationTVAIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("SituationTVAId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String SituationTVAId
		{
			get
			{
				return GetValue<System.String>(SituationTVAIdProperty);
			}
			set
			{
				SetValue<System.String>(SituationTVAIdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> TaxesProperty = new EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("Taxes");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Collections.Generic.IList<System.String> Taxes
		{
			get
			{
				return GetValue<System.Collections.Generic.IList<System.String>>(TaxesProperty);
			}
			set
			{
				SetValue<System.Collections.Generic.IList<System.String>>(TaxesProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>> TitreIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>>("TitreId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> TitreId
		{
			get
			{
				return GetValue<System.Nullable<System.Guid>>(TitreIdProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Guid>>(TitreIdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>> TransporteurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Guid>>("TransporteurId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> TransporteurId
		{
			get
			{
				return GetValue<System.Nullable<System.Guid>>(TransporteurIdProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Guid>>(TransporteurIdProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum> TypeFacturationProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>("TypeFacturation");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum TypeFacturation
		{
			get
			{
				return GetValue<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>(TypeFacturationProperty);
			}
			set
			{
				SetValue<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>(TypeFacturationProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> TypeFacturationPortProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("TypeFacturationPort");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String TypeFacturationPort
		{
			get
			{
				return GetValue<System.String>(TypeFacturationPortProperty);
			}
			set
			{
				SetValue<System.String>(TypeFacturationPortProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> TypeRegroupementBLProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("TypeRegroupementBL");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String TypeRegroupementBL
		{
			get
			{
				return GetValue<System.String>(TypeRegroupementBLProperty);
			}
			set
			{
				SetValue<System.String>(TypeRegroupementBLProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> TypeRegroupementCMProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("TypeRegroupementCM");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String TypeRegroupementCM
		{
			get
			{
				return GetValue<System.String>(TypeRegroupementCMProperty);
			}
			set
			{
				SetValue<System.String>(TypeRegroupementCMProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String> TypeRegroupementRSProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.String>("TypeRegroupementRS");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String TypeRegroupementRS
		{
			get
			{
				return GetValue<System.String>(TypeRegroupementRSProperty);
			}
			set
			{
				SetValue<System.String>(TypeRegroupementRSProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> VisibiliteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("Visibilite");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Visibilite
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(VisibiliteProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(VisibiliteProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView> FormesDocumentsProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView>("FormesDocuments");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<FormeDocumentTiersView> FormesDocuments
		{
			get
			{
				return GetValue<Lanlavik.Windows.Data.ListView<FormeDocumentTiersView>>(FormesDocumentsProperty);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>> EstDocCompatibleEDIProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FamilleTiers, FamilleTiersView, System.Nullable<System.Boolean>>("EstDocCompatibleEDI");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> EstDocCompatibleEDI
		{
			get
			{
				return GetValue<System.Nullable<System.Boolean>>(EstDocCompatibleEDIProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Boolean>>(EstDocCompatibleEDIProperty, value);
			}
		}


	}
}
