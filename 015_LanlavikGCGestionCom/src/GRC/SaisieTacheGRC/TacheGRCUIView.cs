namespace Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC
{
    using System;
    using System.Text;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.GC.GestionCom.GRC.UIRules;
    using Lanlavik.GC.GestionCom.GRC.Views;
    using System.Windows.Media;
    using Lanlavik.Rights;
    using System.Globalization;
    using Lanlavik;
    using EnumerableHelper = Lanlavik.Data.EnumerableHelper;

    /// <summary>
    /// Entity view for the TacheGRCUI entity. 
    /// </summary>
    public class TacheGRCUIView : EntityViewBase<TacheGRCUI>
	{
        #region PropertyByName

        #region AdresseCourte

        /// <summary>
        /// Property on AdresseCourte
        /// </summary>
		public readonly static ViewBase<TacheGRCUI>.ViewValueProperty<TacheGRCUIView, string> AdresseCourteProperty = new ViewBase<TacheGRCUI>.ViewValueProperty<TacheGRCUIView, string>("AdresseCourte");

        #region Comments
        /// <summary>
        /// Accesseur sur AdresseCourte
        /// </summary>
        #endregion
        public string AdresseCourte
        {
            get
            {
                return base.GetValue(TacheGRCUIView.AdresseCourteProperty);
            }

            set
            {
                base.SetValue(TacheGRCUIView.AdresseCourteProperty, value);
            }
        }
        #endregion
        #endregion
        #region ConcatenationWithPropertyByName

        #region ResumeTache
        /// <summary>
        /// Accesseur sur ResumeTache
        /// </summary>
        [DependOn("Tache.DtEcheance")]
        [DependOn("AdresseCourte")]
        public string ResumeTache
        {
            get
            {
                return GRCUIRules.ResumeTache(this.Tache.DtEcheance.Value, this.AdresseCourte);
            }
        }
        #endregion

        #region CouleurAvancement
        /// <summary>
        /// Accesseur sur CouleurAvancement
        /// </summary>
        /// <summary>Property dependencies</summary>
		[DependOn("Tache.EtatAvancement")]
        public SolidColorBrush CouleurAvancement
        {
            get
            {
                switch (this.Tache.EtatAvancement)
                {
                    case 0:
                        return new SolidColorBrush(Colors.Red);
                    case 25:
                        return new SolidColorBrush(Colors.OrangeRed);
                    case 50:
                        return new SolidColorBrush(Colors.Orange);
                    case 75:
                        return new SolidColorBrush(Colors.Olive);
                    case 100:
                        return new SolidColorBrush(Colors.Green);
                    default:
                        return new SolidColorBrush(Colors.Red);
                }
            }
        }
        #endregion

        #region DroitDateFin
        /// <summary>
        /// Accesseur sur DroitDateFin
        /// </summary>
        /// <summary>Property dependencies</summary>
		[DependOn("Tache.EstTermine")]
        public RightType DroitDateFin
        {
            get
            {
                if (this.Tache.EstTermine.Value)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.ReadAndWrite;
                }
            }
        }
        #endregion

        #region PourcentageEtatAvancement
        /// <summary>
        /// Accesseur sur PourcentageEtatAvancement
        /// </summary>
        /// <summary>Property dependencies</summary>
		[DependOn("Tache.EtatAvancement")]
        public string PourcentageEtatAvancement
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTacheGRCForm.PourcentageEtatAvancement", this.Tache.EtatAvancement.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
        #endregion

        #region CliFourEtDate
        /// <summary>
        /// Accesseur sur CliFourEtDate
        /// </summary>
        /// <summary>Property dependencies</summary>
		[DependOn("Tache.TypeTiers")]
        public string CliFourEtDate
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.CliFourEtDate", this.Tache.IntituleCliFour);
            }
        }
        #endregion

        #endregion
        #region MappedEntityProperty

        #region TacheGRCUIViewInstance
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUI, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUIView> TacheGRCUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUI, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUIView>();
        #endregion
        #region Tache
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUI, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUIView, Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView> TacheProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUI, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCUIView, Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView>("Tache");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TacheGRCView Tache
        {
            get
            {
                return this.GetValue(TacheProperty);
            }
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>Constructeur statique</summary>
        static TacheGRCUIView()
		{	
			TacheGRCUIView.TacheGRCUIViewInstance.Validating += TacheGRCUIViewInstance_Validating;
            TacheGRCView.EstTermineProperty.Changed += EstTermineProperty_Changed;
            TacheGRCView.EtatAvancementProperty.Changed += EtatAvancementProperty_Changed;
        }

        /// <summary>Constructeur d'instance</summary>
		public TacheGRCUIView()
		{
			// Abonnements
			EvenementGRCView<TacheGRC>.ListeTiersIdProperty.CurrentItemChange += ListeTiersIdProperty_CurrentItemChange;
		}

        /// <summary>Le tiers courant a changé</summary>
		private void ListeTiersIdProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<PrimitiveView<Guid>> e)
		{
			if (e.NewCurrentItem != null)
			{
                BusinessResult<string> vAdresseCourteResult = GRCUIRules.ChargerAdresseCourteEtDroitLookup<TacheGRC>(this.Tache, e.NewCurrentItem.Value, base.Module);

				if (this.CheckBusinessResult(vAdresseCourteResult))
				{
					this.AdresseCourte = vAdresseCourteResult.Value;
				}
			}
		}

        private static void TacheGRCUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TacheGRCUI, TacheGRCUIView> e)
        {
            // Valide que la liste de collaborateur n'est pas vide
            if (EnumerableHelper.IsNullOrEmpty(e.EntityView.Tache.ListeCollaborateurId))
            {
                BusinessResult vResult = new BusinessResult();
                vResult.AddError(() => e.EntityView.Tache.ListeCollaborateurId, BusinessErrorKindsGestionCom.GestionRelationClient.CollaborateurObligatoire, BusinessErrorResGestionCom.GestionRelationClient.CollaborateurObligatoire);
                e.Handled = true; //On sait déjà que ce bloc ne sera pas appelé par les autres blocs donc on peut bloker immédiatement
                e.EntityView.CheckBusinessResult(vResult);
            }
        }

        private static void EtatAvancementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TacheGRC, TacheGRCView, int?> e)
        {
            if (e.CurrentValue >= 100)
            {
                e.EntityView.EstTermine = true;
            }
            else
            {
                e.EntityView.EstTermine = false;
            }
        }

        private static void EstTermineProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TacheGRC, TacheGRCView, bool?> e)
        {
            if (e.CurrentValue.Value)
            {
                // Tache terminée -> on met l'état d'avancement à 100%
                e.EntityView.EtatAvancement = 100;
                e.EntityView.DtFin = DateTime.Now;
            }
            else
            {
                // Tache non terminée -> on met l'état d'avancement à 0% s'il était à 100%
                if (e.EntityView.EtatAvancement >= 100)
                {
                    e.EntityView.EtatAvancement = 0;
                }
                e.EntityView.DtFin = null;
            }
        }
        #endregion
    }
}
