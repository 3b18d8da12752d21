using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse
{


	public class TPVJourneeCaisseView : EntityViewBase<TPVJourneeCaisse>
	{
		public TPVJourneeCaisseView()
		{
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TPVJourneeCaisse, TPVJourneeCaisseView> TPVJourneeCaisseViewInstance = new EntityInstanceProperty<TPVJourneeCaisse, TPVJourneeCaisseView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid> IdProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return base.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				base.SetValue(IdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid?> SiteIdProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid?>("SiteId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid? SiteId
		{
			get
			{
				return base.GetValue<System.Guid?>(SiteIdProperty);
			}
			set
			{
				base.SetValue(SiteIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid> CaisseIdProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid>("CaisseId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid CaisseId
		{
			get
			{
				return base.GetValue<System.Guid>(CaisseIdProperty);
			}
			set
			{
				base.SetValue(CaisseIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid> CollaborateurIdCloProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid>("CollaborateurIdClo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid CollaborateurIdClo
		{
			get
			{
				return base.GetValue<System.Guid>(CollaborateurIdCloProperty);
			}
			set
			{
				base.SetValue(CollaborateurIdCloProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid> CollaborateurIdOuvProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Guid>("CollaborateurIdOuv");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid CollaborateurIdOuv
		{
			get
			{
				return base.GetValue<System.Guid>(CollaborateurIdOuvProperty);
			}
			set
			{
				base.SetValue(CollaborateurIdOuvProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.DateTime?> DtProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.DateTime?>("Dt");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.DateTime? Dt
		{
			get
			{
				return base.GetValue<System.DateTime?>(DtProperty);
			}
			set
			{
				base.SetValue(DtProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Boolean?> EstOuverteProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, System.Boolean?>("EstOuverte");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Boolean? EstOuverte
		{
			get
			{
				return base.GetValue<System.Boolean?>(EstOuverteProperty);
			}
			set
			{
				base.SetValue(EstOuverteProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, EtatSynchro> EtatSynchroIdProperty = new EntityValueProperty<TPVJourneeCaisse, TPVJourneeCaisseView, EtatSynchro>("EtatSynchroId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public EtatSynchro EtatSynchroId
		{
			get
			{
				return base.GetValue<EtatSynchro>(EtatSynchroIdProperty);
			}
			set
			{
				base.SetValue(EtatSynchroIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<TPVJourneeCaisse, TPVJourneeCaisseView, TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView> ListeJourneeCaisseSocieteProperty = new EntityListProperty<TPVJourneeCaisse, TPVJourneeCaisseView, TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView>("ListeJourneeCaisseSociete");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TPVJourneeCaisseSocieteView> ListeJourneeCaisseSociete
		{
			get
			{
				return base.GetValue<ListView<TPVJourneeCaisseSocieteView>>(ListeJourneeCaisseSocieteProperty);
			}
		}
	}


	public class TPVJourneeCaisseSocieteView : EntityViewBase<TPVJourneeCaisseSociete>
	{
		public TPVJourneeCaisseSocieteView()
		{
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView> TPVJourneeCaisseSocieteViewInstance = new EntityInstanceProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid> CaisseIdProperty = new EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid>("CaisseId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid CaisseId
		{
			get
			{
				return base.GetValue<System.Guid>(CaisseIdProperty);
			}
			set
			{
				base.SetValue(CaisseIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid> SocieteIdProperty = new EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid>("SocieteId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId
		{
			get
			{
				return base.GetValue<System.Guid>(SocieteIdProperty);
			}
			set
			{
				base.SetValue(SocieteIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid> JourneeCaisseIdProperty = new EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Guid>("JourneeCaisseId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid JourneeCaisseId
		{
			get
			{
				return base.GetValue<System.Guid>(JourneeCaisseIdProperty);
			}
			set
			{
				base.SetValue(JourneeCaisseIdProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, EntrepriseFacturante, EntrepriseFacturanteView> SocieteProperty = new EntityReferenceProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, EntrepriseFacturante, EntrepriseFacturanteView>("Societe");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public EntrepriseFacturanteView Societe
		{
			get
			{
				return base.GetValue<EntrepriseFacturanteView>(SocieteProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, TPVMvtEspece, TPVMvtEspeceView> ListeMvtEspeceProperty = new EntityListProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, TPVMvtEspece, TPVMvtEspeceView>("ListeMvtEspece");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TPVMvtEspeceView> ListeMvtEspece
		{
			get
			{
				return base.GetValue<ListView<TPVMvtEspeceView>>(ListeMvtEspeceProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Decimal?> MtOuvertureTheoriqueProperty = new EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Decimal?>("MtOuvertureTheorique");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Decimal? MtOuvertureTheorique
		{
			get
			{
				return base.GetValue<System.Decimal?>(MtOuvertureTheoriqueProperty);
			}
			set
			{
				base.SetValue(MtOuvertureTheoriqueProperty, value );
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Decimal?> MtClotureConstateProperty = new EntityValueProperty<TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView, System.Decimal?>("MtClotureConstate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Decimal? MtClotureConstate
		{
			get
			{
				return base.GetValue<System.Decimal?>(MtClotureConstateProperty);
			}
			set
			{
				base.SetValue(MtClotureConstateProperty, value );
			}
		}
	}


}
