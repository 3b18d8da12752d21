namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Windows.Data; 
	using System.Windows; 
	using System.Windows.Controls; 
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.Windows.Data.PropertyDescription;


	/// <summary>
	/// Description of ValeurZoneLibreTiersView.
	/// </summary>
	public class ValeurZoneLibreTiersView : EntityViewBase<ValeurZoneLibreTiers>
	{ 
  		#region Fields
  		#endregion
  		
  		#region Properties Descriptions
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView> ValeurZoneLibreTiersViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView>();
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.DateTime>> ValeurDateProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.DateTime>>("ValeurDate");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.Guid>> ValeurListeIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.Guid>>("ValeurListeId");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<decimal>> ValeurNumeriqueProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<decimal>>("ValeurNumerique");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, string> ValeurTexteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, string>("ValeurTexte");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.Guid>> TypeZoneLibreIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Nullable<System.Guid>>("TypeZoneLibreId");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum> TypeZoneLibreProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum>("TypeZoneLibre");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, string> LibelleProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, string>("Libelle");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Guid> ZoneLibreIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Guid>("ZoneLibreId");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ValeurZoneLibreTiersView, System.Guid>("IdFictifOutils");
  		#endregion

  		#region Fields
        private DynamicCell _valeurCell;
  		#endregion
  		
  		#region Commands
  		#endregion

  		#region Properties
  		[DependOn("ZoneLibreId")]
  		public DynamicCell ValeurCell
  		{
			get
  			{
                switch (TypeZoneLibre)
                {
                    case TypeZoneLibreTiersEnum.Liste:
                        _valeurCell = new DynamicCell(this, ValeurListeIdProperty.Name, DynamicDataType.Lookup);
                        _valeurCell.LookupKind = Windows.Lookups.LookupKinds.LookupKindsManager.GetKind("GC.GestionCom.ValeurZoneLibreListeListe");
                        Lanlavik.GC.GestionCom.Tiers.Lookup.ValeursZoneLibreListeLookupModule.LookupEvents[_valeurCell].Initialize += ValeurZoneLibreTiersView_Initialize;
                        break;

                    case TypeZoneLibreTiersEnum.Texte:
                        _valeurCell = new DynamicCell(this, ValeurTexteProperty.Name, DynamicDataType.Text);
                        _valeurCell.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
                        break;

                    case TypeZoneLibreTiersEnum.Numerique:
                        _valeurCell = new DynamicCell(this, ValeurNumeriqueProperty.Name, DynamicDataType.Number);
                        _valeurCell.FixedDecimal = true;
                        _valeurCell.FormatText = "0.#####";
                        _valeurCell.MaxLength = CommonCst.TailleDonnees.LIBELLEZONESLIBRESNUMTIERS;
                        break;

                    case TypeZoneLibreTiersEnum.Date:
                        _valeurCell = new DynamicCell(this, ValeurDateProperty.Name, DynamicDataType.Date);
                        break;

                    case TypeZoneLibreTiersEnum.Vide:
                        break;
                }
                return _valeurCell;
  			}
  		}
  		#endregion

  		#region Events Handlers
  		    private void ValeurZoneLibreTiersView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<TiersZoneLibreLookupFilter> e)
            {
                e.Params.ZoneLibreId = ZoneLibreId;
                e.Params.NomZoneLibre = Libelle;
            }
  		#endregion

  		#region Methods
  		#endregion
  		
  		#region Constructor
  		public ValeurZoneLibreTiersView()
  		{
  		}
  		#endregion

		#region Accesseurs

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<DateTime> ValeurDate
		{
			get
			{
				return base.GetValue<System.Nullable<DateTime>>(ValeurDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<DateTime>>(ValeurDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> ValeurListeId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(ValeurListeIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(ValeurListeIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> ValeurNumerique
		{
			get
			{
				return base.GetValue<System.Nullable<decimal>>(ValeurNumeriqueProperty);
			}
			set
			{
				base.SetValue<System.Nullable<decimal>>(ValeurNumeriqueProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ValeurTexte
		{
			get
			{
				return base.GetValue<string>(ValeurTexteProperty);
			}
			set
			{
				base.SetValue<string>(ValeurTexteProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> TypeZoneLibreId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TypeZoneLibreIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TypeZoneLibreIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum TypeZoneLibre
		{
			get
			{
				return base.GetValue<Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum>(TypeZoneLibreProperty);
			}
			set
			{
				base.SetValue<Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum>(TypeZoneLibreProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get
			{
				return base.GetValue<string>(LibelleProperty);
			}
			set
			{
				base.SetValue<string>(LibelleProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ZoneLibreId
		{
			get
			{
				return base.GetValue<System.Guid>(ZoneLibreIdProperty);
			}
			set
			{
				base.SetValue<System.Guid>(ZoneLibreIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils
		{
			get
			{
				return base.GetValue<System.Guid>(IdFictifOutilsProperty);
			}
			set
			{
				base.SetValue<System.Guid>(IdFictifOutilsProperty, value);
			}
		}
		#endregion
	}
}
