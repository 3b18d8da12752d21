/*
 * Wraps a DroitsTaxesDouane entity for editing, with static descriptors for its fields and for its
 * Taux list of DroitsTaxesDouaneTauxView rows. The static constructor creates the descriptors,
 * caps CodeDouane at 10 characters and hooks handlers for default values, initialization, date
 * changes and validation. Dt is an optional end-of-application date driven by a checkbox.
 * CocheDateFinApplication reads its state from Dt and, when set, fills or clears Dt, while
 * DtFinApplicationRightType grants edit rights on the date only when the box is ticked. Validation
 * hands the entity rules to DroitsTaxesDouaneRules and adds a required-date check that depends on
 * the box.
 */
using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Globalization;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.ComptaMat.Parametre.SaisieDroitsTaxesDouane
{
	public class DroitsTaxesDouaneView : EntityViewBase<DroitsTaxesDouane>
	{
		#region [Fields Definition]

			public static readonly EntityInstanceProperty<DroitsTaxesDouane, DroitsTaxesDouaneView> DroitsTaxesDouaneViewInstance;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, Guid> IdProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string> CommentaireProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string> CodeDouaneProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, DateTime?> DtProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string> DroitsTaxesDouaneTypeIdProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string> CategPdtImposableIdProperty;
			/// <summary>
			/// This list descriptor binds the Taux collection to DroitsTaxesDouaneTauxView, so each
			/// rate row carries that class's own rules.
			/// </summary>
			public static readonly EntityListProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView> TauxProperty;
		#endregion /[Fields Definition]



		#region [Constructeur]
		/// <summary>
		/// Descriptors are built before any handler is attached, and the handlers are static,
		/// serving every instance.
		/// </summary>
		static DroitsTaxesDouaneView()
		{
			DroitsTaxesDouaneViewInstance = new EntityInstanceProperty<DroitsTaxesDouane, DroitsTaxesDouaneView>();
			IdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, Guid>("Id");
			CommentaireProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string>("Commentaire");
			CodeDouaneProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string>("CodeDouane");
			DtProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, DateTime?>("Dt");
			DroitsTaxesDouaneTypeIdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string>("DroitsTaxesDouaneTypeId");
			CategPdtImposableIdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, string>("CategPdtImposableId");
			TauxProperty = new EntityListProperty<DroitsTaxesDouane, DroitsTaxesDouaneView, DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView>("Taux");

            CodeDouaneProperty.MaxLength = 10;

			DtProperty.Changing += DtProperty_Changing;

			

			DroitsTaxesDouaneViewInstance.Validating += DroitsTaxesDouaneViewInstance_Validating;
			DroitsTaxesDouaneViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView>>(DroitsTaxesDouaneViewInstance_Initialized);
			DroitsTaxesDouaneViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView>>(DroitsTaxesDouaneViewInstance_SetDefaultValues);
		}

		/// <summary>
		/// Records whether the entity arrived with an end date. The CocheDateFinApplication setter
		/// uses this flag to keep such a date when the box is unticked.
		/// </summary>
		static void DroitsTaxesDouaneViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView> e)
		{
			if (e.EntityView.Dt.HasValue)
				e.EntityView.dateRenseignee = true;
			else
				e.EntityView.dateRenseignee = false;
		}

		/// <summary>
		/// Clears earlier violations on Dt whenever the date changes, so a DateObligatoire raised
		/// by a previous validation does not linger after a date is entered.
		/// </summary>
		static void DtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView, DateTime?> e)
		{
			DtProperty.ClearViolations(e.EntityView);           
		}

		static void DroitsTaxesDouaneViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView> e)
		{
            // Each new entity gets a fresh Guid, so it has its own Id from creation.
            e.NewEntity.Id = Guid.NewGuid();            
		}
		#endregion /[Constructeur]

		#region [Rules]

		static void DroitsTaxesDouaneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView> e)
		{
			// The shared entity rules run first and the box-dependent date check follows, both
			// writing into the same BusinessResult.
			DroitsTaxesDouaneRules.ValiderEntiteDroitsTaxesDouane(e.EntityView.UpdatingEntity, e.BusinessResult);
			// This reads the backing field, which holds the box state as last read or written
			// through CocheDateFinApplication, not a value freshly computed from Dt.
			if (e.EntityView._cocheDtFinApplication)
			{
				// A ticked box with no date is a fatal DateObligatoire on Dt; with the box
				// unticked, a null Dt is accepted.
				if (!e.EntityView.Dt.HasValue)
					e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["Dt"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.FatalError, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
			}
		}
		#endregion /[Rules]

		#region [Attributes Tools]
        
		/// <summary>
		/// Set only in Initialized: true when the loaded entity already had a Dt.
		/// </summary>
		private bool dateRenseignee { get; set; }

        private bool _cocheDtFinApplication;

        [DependOn("Dt")]
        [DependOn("Id")]
        public bool CocheDateFinApplication
        {
            // The getter derives the box from Dt alone and keeps the backing field in step: a null
            // Dt gives false, and any date gives true.
            get
            {
                if (!Dt.HasValue)
                {
                    _cocheDtFinApplication = false;                    
                    return false;
                }
                else
                {
                    _cocheDtFinApplication = true;
                    return true;
                }                    
            }
            set
            {
                // Acts only on a real change of state; setting the same value again does nothing
                // and raises no events.
                if (value != _cocheDtFinApplication)
                {
                    if (value == true)
                    {
                        // Ticking the box with no date fills in today's date, so the box has a
                        // date to show at once.
                        if(!Dt.HasValue)
                            Dt = DateTime.Today;
                    }
                    else
                    {
                        // Unticking clears Dt only for an entity that had no date when loaded. For
                        // one loaded with a date, Dt is kept, so the getter still reports true
                        // afterwards.
                        if(Dt.HasValue && this.dateRenseignee == false)
                            Dt = null;
                    }

                    _cocheDtFinApplication = value;
                    // Both names are raised because the box and the date field can change
                    // together.
                    this.RaisePropertyChanged("CocheDateFinApplication");
                    this.RaisePropertyChanged("Dt");
                }
            }
        }

        [DependOn("CocheDateFinApplication")]
        [DependOn("Dt")]
        public RightType DtFinApplicationRightType
        {
            get
            {
                // The result depends only on the box: ticked gives ModificationAccess whether or
                // not Dt is set, and unticked gives NoAccess.
                if (Dt.HasValue && CocheDateFinApplication)
                    return RightType.ModificationAccess;
                else if (CocheDateFinApplication)
                    return RightType.ModificationAccess;
                else
                    return RightType.NoAccess;
            }
        }

		#endregion /[Attributes Tools]
        


		#region [Proprietes Exposees]

		///<summary>
		///Obtient ou définit un identifiant unique.
		///</summary>
		///<returns>Une valeur <see cref="Guid"/>.</returns>
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}
		///<summary>
		///Obtient ou définit un commentaire pour les droits et taxes à paramétrer.
		///</summary>
		///<returns>Une valeur <see cref="string"/>.</returns>
		///<remarks>Attribut à null autorisé.</remarks>
		public string Commentaire
		{
			get { return GetValue(CommentaireProperty); }
			set { this.SetValue(CommentaireProperty, value); }
		}
		///<summary>
		///Obtient ou définit un code douane.
		///</summary>
		///<returns>Une valeur <see cref="string"/>.</returns>
		public string CodeDouane
		{
			get { return GetValue(CodeDouaneProperty); }
			set { this.SetValue(CodeDouaneProperty, value); }
		}
		///<summary>
		///Obtient ou définit la date de fin d'application de ces taxes douane.
		///</summary>
		///<returns>Une valeur <see cref="DateTime"/>.</returns>
		///<remarks>Attribut à null autorisé.</remarks>
		public DateTime? Dt
		{
			get { return GetValue(DtProperty); }
			set { this.SetValue(DtProperty, value); }
		}
        
		///<summary>
		///Obtient ou définit le type de droit ou taxe douaniere.
		///</summary>
		///<returns>Une valeur <see cref="string"/>.</returns>
		public string DroitsTaxesDouaneTypeId
		{
			get { return GetValue(DroitsTaxesDouaneTypeIdProperty); }
			set { this.SetValue(DroitsTaxesDouaneTypeIdProperty, value); }
		}
		///<summary>
		///Obtient ou définit la Categorie de produit Imposable correspondant
		///</summary>
		///<returns>Une valeur <see cref="string"/>.</returns>
		///<remarks>Attribut à null autorisé.</remarks>
		public string CategPdtImposableId
		{
			get { return GetValue(CategPdtImposableIdProperty); }
			set { this.SetValue(CategPdtImposableIdProperty, value); }
		}
		///<summary>
		///Obtient les éléments composant la liste TauxView.
		///</summary>
		///<returns>Une valeur <see cref="ListView&lt;DroitsTaxesDouaneTauxView&gt;"/>.</returns>
		public Lanlavik.Windows.Data.ListView<DroitsTaxesDouaneTauxView> Taux
		{
			// This is the only accessor, so callers cannot assign a new list through this
			// property.
			get { return this.GetValue(TauxProperty); }
		}
		#endregion /[Proprietes Exposees]
	}
}
