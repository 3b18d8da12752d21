/*
 * Keeps two enum choices of the stock-parameter wizard view in step with boolean flags on the
 * module's current item. On initialization each choice is derived from those flags. When a choice
 * changes, its handler writes the matching flag combination back, and the tirage bouché choice
 * also updates the module's CocherPasGestStockTirBou. Validation hands three of the view's own
 * flags and the business result to ParamStockRules.ControlerGestionTireBouche. Every handler hangs
 * off a shared static descriptor, so each one first checks e.EntityView and acts only for its own
 * view.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieAssistantParamStock
{
    // BT33938
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class ParamStockView : EntityViewBase<ParamStock>
    {      
        #region Propriétés

        /// <summary>
        /// Choice with no generated entity counterpart: it is read from CapsStockPhyAppo and
        /// CapsStockPhyLivVte in the Initialized handler and written back to them in the Changed
        /// handler.
        /// </summary>
        public static readonly ViewValueProperty<ParamStock, ParamStockView, StockCst.TypeCapsStockPhyEnum> TypeCapsStockPhyProperty =
            new ViewValueProperty<ParamStock, ParamStockView, StockCst.TypeCapsStockPhyEnum>("TypeCapsStockPhy", ViewPropertyOptions.IsOnlyForUpdatable);

        // Propriété pour l'overcontrôle des CAPS
        public StockCst.TypeCapsStockPhyEnum TypeCapsStockPhy
        {
            get { return this.GetValue<StockCst.TypeCapsStockPhyEnum>(TypeCapsStockPhyProperty); }
            set { this.SetValue<StockCst.TypeCapsStockPhyEnum>(TypeCapsStockPhyProperty, value); }
        }

        /// <summary>
        /// Choice derived from AutoStockVinCondiCuvee, UtilArtGererStockTirBou and the module's
        /// CocherPasGestStockTirBou, and written back to them when it changes.
        /// </summary>
        public static readonly ViewValueProperty<ParamStock, ParamStockView, StockCst.TypeGestStockTirBouEnum> TypeGestStockTirBouProperty =
            new ViewValueProperty<ParamStock, ParamStockView, StockCst.TypeGestStockTirBouEnum>("TypeGestStockTirBou", ViewPropertyOptions.IsOnlyForUpdatable); 
                
        public StockCst.TypeGestStockTirBouEnum TypeGestStockTirBou
        {
            get { return this.GetValue<StockCst.TypeGestStockTirBouEnum>(TypeGestStockTirBouProperty); }
            set { this.SetValue<StockCst.TypeGestStockTirBouEnum>(TypeGestStockTirBouProperty, value); }
        }

        #endregion 

        #region Initialisation

        /// <summary>
        /// The handlers are attached to static property descriptors, so each new view adds another
        /// subscription to the same shared events; each handler acts only for its own view.
        /// </summary>
        public ParamStockView () : base()
        {
            ParamStockViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<ParamStock, ParamStockView>>(ParamStockViewInstance_Validating);
            TypeCapsStockPhyProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeCapsStockPhyEnum>>(TypeCapsStockPhyProperty_Changed);
            TypeGestStockTirBouProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeGestStockTirBouEnum>>(TypeGestStockTirBouProperty_Changed);
            ParamStockViewInstance.Initialized += this.ParamStockViewInstance_Initialized;
        }

        /// <summary>
        /// The flags read here must be non-null, since .Value on an empty Nullable&lt;bool&gt;
        /// throws. If CapsStockPhyAppo and CapsStockPhyLivVte are both true, AppoAvecMouv wins. If
        /// both are false, TypeCapsStockPhy keeps its current value.
        /// </summary>
        private void ParamStockViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ParamStock, ParamStockView> e)
        {
            // Every view receives this shared event, and returning early stops one view from
            // overwriting another view's choices.
            if (e.EntityView != this)
                return;
            // Les valeurs des propriétés booléennes sont modifées par le pattern MVVM au cours de il est complété.
            // Il faut pouvoir calculer les valeurs des propriétés de choix avant le chargement de l'accueil.

            if (this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyAppo.Value)
            {
                this.TypeCapsStockPhy = StockCst.TypeCapsStockPhyEnum.AppoAvecMouv;
            }
            else if (this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyLivVte.Value)
            {
                this.TypeCapsStockPhy = StockCst.TypeCapsStockPhyEnum.LivrVtUniquement;
            }
            
            // Idem pour TypeGestStockTirBou.

            if( this.ModuleAssistantParamStock.CurrentItem.AutoStockVinCondiCuvee.Value) 
            {
                this.TypeGestStockTirBou = StockCst.TypeGestStockTirBouEnum.GestConditionnements;
            }
            else if( this.ModuleAssistantParamStock.CurrentItem.UtilArtGererStockTirBou.Value )
            {
                this.TypeGestStockTirBou = StockCst.TypeGestStockTirBouEnum.GestArticlesTirBou;
            }
            else if(this.ModuleAssistantParamStock.CocherPasGestStockTirBou)
            {
                this.TypeGestStockTirBou = StockCst.TypeGestStockTirBouEnum.AucunTirBou;
            }


        }

        /// <summary>
        /// The two management modes set GestStockTirBou to true and make the two detail flags
        /// mutually exclusive, while AucunTirBou clears all three. Any other value changes nothing.
        /// </summary>
        private void TypeGestStockTirBouProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeGestStockTirBouEnum> e)
        {
            if (e.EntityView != this)
                return;
            switch (e.CurrentValue)
            {
                case StockCst.TypeGestStockTirBouEnum.GestConditionnements :    
                    this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou = true;
                    this.ModuleAssistantParamStock.CurrentItem.AutoStockVinCondiCuvee = true;
                    this.ModuleAssistantParamStock.CurrentItem.UtilArtGererStockTirBou = false;
                    // CocherPasGestStockTirBou is read back as the negation of the flag just set,
                    // so here it becomes false.
                    this.ModuleAssistantParamStock.CocherPasGestStockTirBou = !this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou.Value;

                    break;
                case StockCst.TypeGestStockTirBouEnum.GestArticlesTirBou:    
                    this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou = true;
                    this.ModuleAssistantParamStock.CurrentItem.UtilArtGererStockTirBou = true;
                    this.ModuleAssistantParamStock.CurrentItem.AutoStockVinCondiCuvee = false;
                    this.ModuleAssistantParamStock.CocherPasGestStockTirBou = !this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou.Value;

                    break;
                case StockCst.TypeGestStockTirBouEnum.AucunTirBou:
                    this.ModuleAssistantParamStock.CurrentItem.AutoStockVinCondiCuvee = false;
                    this.ModuleAssistantParamStock.CurrentItem.UtilArtGererStockTirBou = false;
                    // GestStockTirBou is cleared before the negation below reads it, so
                    // CocherPasGestStockTirBou becomes true in this case only.
                    this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou = false;
                    this.ModuleAssistantParamStock.CocherPasGestStockTirBou = !this.ModuleAssistantParamStock.CurrentItem.GestStockTirBou.Value;

                    break;
                default:
                    break;
            }
        }

        // Overcontrôle des CAPS
        private void TypeCapsStockPhyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeCapsStockPhyEnum> e)
        {
            if (e.EntityView != this)
                return;
            // The two CAPS flags are always set as an exclusive pair, so one is true and the other
            // false. Any other enum value leaves both untouched.
            switch (e.CurrentValue)
            {
                case StockCst.TypeCapsStockPhyEnum.AppoAvecMouv:
                    this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyAppo = true;
                    this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyLivVte = false;

                    break;
                case StockCst.TypeCapsStockPhyEnum.LivrVtUniquement:
                    this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyAppo = false;
                    this.ModuleAssistantParamStock.CurrentItem.CapsStockPhyLivVte = true;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The rule is checked against this view's own GestStockTirBou, AutoStockVinCondiCuvee and
        /// UtilArtGererStockTirBou, not the current item's, and its findings go into
        /// e.BusinessResult. All three must be non-null for .Value to succeed.
        /// </summary>
        private void ParamStockViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamStock, ParamStockView> e)
        {
            if (e.EntityView != this)
                return;
            ParamStockRules.ControlerGestionTireBouche(this.GestStockTirBou.Value, this.AutoStockVinCondiCuvee.Value, this.UtilArtGererStockTirBou.Value, e.BusinessResult);
        }

        #endregion

        /// <summary>
        /// The as-cast yields null when Module is not a SaisieAssistantParamStockModule. Every
        /// handler above dereferences it, so the view must belong to that module type before any
        /// event fires.
        /// </summary>
        private SaisieAssistantParamStockModule ModuleAssistantParamStock
        {
            get { return (this.Module as SaisieAssistantParamStockModule); }
        }
    }
}
