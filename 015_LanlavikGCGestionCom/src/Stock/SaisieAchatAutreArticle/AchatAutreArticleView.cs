/*
 * Backs the entry screen for an AchatAutreArticle purchase. It exposes the entity's fields as view
 * properties that are read and written through static property descriptors. It adds flags that
 * decide which controls are enabled. The constructor attaches this instance to shared descriptor
 * and lookup events, so that a new entity gets a default depot, company, working date and TTC
 * purchase type. Validation runs AchatAutreArticleRules.ControlerReception, and a depot change
 * raises a warning once detail lines exist and the new depot manages emplacements. Enablement
 * rests on two questions, whether Details is empty and whether the depot manages emplacements, and
 * the second is answered by the module cast to ISaisieAchatAutreArticleModule.
 */
#region Using Directives

using System;
using Lanlavik.Data;
using Lanlavik.Data.RuleGenerators;
using Lanlavik.GC.GestionCom.EntityRuleBaseData;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Prototype.Systeme;

using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Stock.Internal;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle
{
	///<summary>
	/// UI pour l'achat d'immo
	///</summary>
	///<remarks>
	///REMARKS POUR L'ENTITYVIEW : Ne pas modifier la zone de code suivante. Elle est préservée à chaque génération.
	///À partir de cette classe ./REMARKS POUR L'ENTITYVIEW
	///</remarks>
	public class AchatAutreArticleView : EntityViewBase<AchatAutreArticle>
	{
		///<summary>
		/// Constructeur par défaut de la vue associée à la classe AchatAutreArticle
		///</summary>
		public AchatAutreArticleView()
		{
            // The lookup events, AchatAutreArticleViewInstance and DepotIdProperty are static and
            // shared by every view of this type, so each new view adds its handlers to the same
            // events. The handlers below that receive an EntityView compare it with this and act
            // only on their own view. The lookup key is the detail view's EmplacementIdProperty,
            // so this handler concerns emplacement lookups on detail lines.
            global::Lanlavik.GC.GestionCom.Stock.Lookup.EmplacementLookupModule.LookupEvents[AchatAutreArticleDetailView.EmplacementIdProperty].Initialize += AchatAutreArticleView_Initialize;
            // SetDefaultValues fills a freshly created entity, and Validating runs the reception
            // rules before the entity is accepted.
            AchatAutreArticleViewInstance.SetDefaultValues += AchatAutreArticleViewInstance_SetDefaultValues;
            AchatAutreArticleViewInstance.Validating += AchatAutreArticleViewInstance_Validating;
            // Changing lets the view attach a warning before a new depot value is taken.
            DepotIdProperty.Changing += DepotIdProperty_Changing;
		}
        /// <summary>
        /// The as cast yields null when the owning Module does not implement
        /// ISaisieAchatAutreArticleModule; EmplacementRightType checks for that case before calling
        /// it.
        /// </summary>
        private ISaisieAchatAutreArticleModule ModuleSaisieAchatAutreArticle
        {
            get { return (Module as ISaisieAchatAutreArticleModule); }
        }
        /// <summary>
        /// True when the Details list is missing or has no line; for example 0 lines gives true and
        /// 3 lines give false.
        /// </summary>
        [DependOn("Details.Count")]
        public bool EstDetailsVide
        {
            get { return Details == null || Details.Count == 0; }
        }
        /// <summary>
        /// True when there are no lines or when the module's current depot does not manage
        /// emplacements, so 2 lines with a depot without emplacements still give true.
        /// Short-circuit evaluation means DepotCourantGereEmplacements is asked only when Details
        /// holds at least one line.
        /// </summary>
        [DependOn("Details.Count")]
        public bool EstDetailsVideOuPasDeGestionEmplacement
        {
            get { return Details == null || Details.Count == 0 || !ModuleSaisieAchatAutreArticle.DepotCourantGereEmplacements(); }
        }
        /// <summary>
        /// Its DependOn path points at the flag above, which itself depends on Details.Count, so a
        /// change in the line count reaches this value through the chain.
        /// </summary>
        [DependOn("EstDetailsVideOuPasDeGestionEmplacement")]
        public RightType EstDetailsVideOuPasDeGestionEmplacementRightType
        {
            // GCRightTypeHelper turns the boolean into the RightType used for control enablement.
            get { return Lanlavik.GC.Common.GCRightTypeHelper.IsEnabledToRightType(EstDetailsVideOuPasDeGestionEmplacement); }
        }
        /// <summary>
        /// Same conversion as above, driven only by whether Details is empty and not by the depot.
        /// </summary>
        [DependOn("EstDetailsVide")]
        public RightType EstDetailsVideRightType
        {
            get { return Lanlavik.GC.Common.GCRightTypeHelper.IsEnabledToRightType(EstDetailsVide); }
        }
        /// <summary>
        /// Tied to DepotId rather than to the line count, so it follows the header depot as it
        /// changes.
        /// </summary>
        [DependOn("DepotId")]
        public RightType EmplacementRightType
        {
            // Enabled only when a module of the expected interface is attached and it reports that
            // the depot in DepotId manages emplacements; otherwise None, including when no such
            // module is present.
            get { return ((ModuleSaisieAchatAutreArticle != null && ModuleSaisieAchatAutreArticle.DepotGereEmplacements(DepotId)) ? RightType.Enabled : RightType.None); }
        }
        #region Events

        /// <summary>
        /// When an emplacement lookup initializes on a detail line, the header's depot is copied
        /// into the EmplacementFiltre parameters, so the filter carries the depot chosen on this
        /// purchase.
        /// </summary>
        private void AchatAutreArticleView_Initialize(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            e.Params.DepotId = DepotId;
        }

        private void AchatAutreArticleViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AchatAutreArticle, AchatAutreArticleView> e)
        {
            // The event is shared across all views of this type, so events raised for another view
            // are ignored.
            if (e.EntityView != this)
                return;
            // Asks the depot-company service for the depot and company pair used at application
            // entry.
            var oDepotSocDetailBr = Module.InstanceFor(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            // The business result must pass CheckBusinessResult and a value must come back. If
            // either fails, DepotId and SocieteId keep whatever the new entity already holds,
            // while the date and purchase type below are still set.
            if (CheckBusinessResult(oDepotSocDetailBr) && oDepotSocDetailBr.Value != null)
            {
                // Depot and company are taken from the same pair, so the two stay consistent with
                // each other.
                e.NewEntity.DepotId = oDepotSocDetailBr.Value.DepotId;
                e.NewEntity.SocieteId = oDepotSocDetailBr.Value.SocieteId;
            }
            // The document date defaults to the dossier's working date held in the UI context, not
            // to the system clock.
            e.NewEntity.Dt = Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.DateTravail;
            // New purchases start as TTC; the TypeAchat property exposes and changes this value
            // afterwards.
            e.NewEntity.TypeAchat = GestionCom.Stock.StockCst.AchatAutreArticleTypeAchatEnum.Ttc;
        }

        private void AchatAutreArticleViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AchatAutreArticle, AchatAutreArticleView> e)
        {
            // Shared event, so only validation requests for this view are handled.
            if (e.EntityView != this)
                return;
            // ControlerReception checks UpdatingEntity, the entity carrying the edits in progress,
            // rather than the committed Entity. CheckBusinessResult then reports whatever
            // violations come back on this view.
            var br = AchatAutreArticleRules.ControlerReception(e.EntityView.UpdatingEntity);
            e.EntityView.CheckBusinessResult(br);
        }

        private void DepotIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AchatAutreArticle, AchatAutreArticleView, Guid> e)
        {
            // DepotIdProperty is static, so changes proposed on other views are skipped.
            if (e.EntityView != this)
                return;
            // Uses ProposedValue, the depot about to be set, since DepotId still holds the current
            // one during Changing. For example, two detail lines and a proposed depot that manages
            // emplacements add the warning, while zero lines, or a depot without emplacements, add
            // nothing.
            if (Details.Count > 0 && ModuleSaisieAchatAutreArticle.DepotGereEmplacements(e.ProposedValue))
            {
                // The violation is attached to the DepotId property of this view's entity at
                // Warning level, using the DepotEmplacementNonSaisissable kind and its matching
                // message resource.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DepotId"].Violations.Add(BusinessErrorKindsGestionCom.AchatAutreArticle.DepotEmplacementNonSaisissable, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.AchatAutreArticle.DepotEmplacementNonSaisissable);
            }
        }

        #endregion

		#region REMARKS POUR L'ENTITYVIEW

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>Id</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid Id
		{
			// Values are not kept in fields: each accessor reads or writes through its static
			// descriptor, the same objects whose events the constructor subscribes to.
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>NrPiece</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Int32? NrPiece
		{
			// Nullable, so an entity can exist without a piece number.
			get { return GetValue(NrPieceProperty); }
			set { SetValue(NrPieceProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>Commentaire</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.String Commentaire
		{
			get { return GetValue(CommentaireProperty); }
			set { SetValue(CommentaireProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>DtSysteme</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.DateTime? DtSysteme
		{
			get { return GetValue(DtSystemeProperty); }
			set { SetValue(DtSystemeProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>Dt</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.DateTime? Dt
		{
			// Filled with the dossier's working date by the default-values handler when a new
			// entity is created.
			get { return GetValue(DtProperty); }
			set { SetValue(DtProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>MvtStockId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid MvtStockId
		{
			// Non-nullable, unlike MvtComptaMatId below, which may stay empty.
			get { return GetValue(MvtStockIdProperty); }
			set { SetValue(MvtStockIdProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>MvtComptaMatId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid? MvtComptaMatId
		{
			get { return GetValue(MvtComptaMatIdProperty); }
			set { SetValue(MvtComptaMatIdProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>DepotId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid DepotId
		{
			// Writes go through DepotIdProperty, whose Changing event runs
			// DepotIdProperty_Changing. EmplacementRightType and the emplacement lookup filter
			// both read this value.
			get { return GetValue(DepotIdProperty); }
			set { SetValue(DepotIdProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>SocieteId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid SocieteId
		{
			// Set together with DepotId from the same depot-company pair when a new entity
			// receives its defaults.
			get { return GetValue(SocieteIdProperty); }
			set { SetValue(SocieteIdProperty, value); }
		}

		/// <summary>
		/// Fournit ou définit la valeur de la propriété <c>TypeAchat</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::Lanlavik.GC.GestionCom.Stock.StockCst.AchatAutreArticleTypeAchatEnum TypeAchat
		{
			// Starts at Ttc for every new entity through the default-values handler.
			get { return GetValue(TypeAchatProperty); }
			set { SetValue(TypeAchatProperty, value); }
		}

		/// <summary>
		/// Fournit la liste des valeurs de la propriété relationnelle <c>Details</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::Lanlavik.Windows.Data.ListView<AchatAutreArticleDetailView> Details
		{
			// Read-only: lines are added or removed through the returned ListView. Its Count feeds
			// EstDetailsVide, EstDetailsVideOuPasDeGestionEmplacement and the depot-change
			// warning.
			get { return GetValue(DetailsProperty); }
		}

		/// <summary>
		/// Permet l'accès à l'instance de la vue de l'entité associée à la classe AchatAutreArticleView
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView> AchatAutreArticleViewInstance =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView>();

		/// <summary>
		/// Fournit une description de la propriété <c>Id</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid> IdProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid>("Id");

		/// <summary>
		/// Fournit une description de la propriété <c>NrPiece</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Int32?> NrPieceProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Int32?>("NrPiece");

		/// <summary>
		/// Fournit une description de la propriété <c>Commentaire</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.String> CommentaireProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.String>("Commentaire");

		/// <summary>
		/// Fournit une description de la propriété <c>DtSysteme</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.DateTime?> DtSystemeProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.DateTime?>("DtSysteme");

		/// <summary>
		/// Fournit une description de la propriété <c>Dt</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.DateTime?> DtProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.DateTime?>("Dt");

		/// <summary>
		/// Fournit une description de la propriété <c>MvtStockId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid> MvtStockIdProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid>("MvtStockId");

		/// <summary>
		/// Fournit une description de la propriété <c>MvtComptaMatId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid?> MvtComptaMatIdProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid?>("MvtComptaMatId");

		/// <summary>
		/// Fournit une description de la propriété <c>DepotId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid> DepotIdProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid>("DepotId");

		/// <summary>
		/// Fournit une description de la propriété <c>SocieteId</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid> SocieteIdProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::System.Guid>("SocieteId");

		/// <summary>
		/// Fournit une description de la propriété <c>TypeAchat</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::Lanlavik.GC.GestionCom.Stock.StockCst.AchatAutreArticleTypeAchatEnum> TypeAchatProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::Lanlavik.GC.GestionCom.Stock.StockCst.AchatAutreArticleTypeAchatEnum>("TypeAchat");

		/// <summary>
		/// Fournit une description de la relation <c>Details</c>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticleDetail, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleDetailView> DetailsProperty =  new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticle, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleView, global::Lanlavik.GC.GestionCom.Stock.AchatAutreArticleDetail, global::Lanlavik.GC.GestionCom.Stock.SaisieAchatAutreArticle.AchatAutreArticleDetailView>("Details");

		#endregion
	}
}
