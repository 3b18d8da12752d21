/*
 * Holds the quantity total edited in MiseAjourTarifQtGlobaleForm and recomputes it from the
 * parameter's per-line data. ChargementDonnees keeps the parameter as ParamCourant and sums its
 * QuantiteArticle values. Toggling GestionEq75 rebuilds the total either from those quantities or
 * from the Centilisation values converted by StockRules. Validation rejects a negative total, and
 * RecupererQuantite copies the final value into ParamCourant.TotalQuantite. ChargementDonnees has
 * to run before the other two, as both read ParamCourant.
 */
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock;


namespace Lanlavik.GC.GestionCom.TPV
{
    public class MiseAjourTarifQtGlobaleModule : UICustomModule<MiseAjourTarifQtGlobaleParamUI>
    {
        #region Proprietés
        public static readonly EntityInstanceProperty<MiseAjourTarifQtGlobaleModule> MiseAjourTarifQtGlobaleModuleInstance = new EntityInstanceProperty<MiseAjourTarifQtGlobaleModule>();

        public static readonly ViewValueProperty<MiseAjourTarifQtGlobaleModule, bool> GestionEq75Property = new ViewValueProperty<MiseAjourTarifQtGlobaleModule, bool>(nameof(GestionEq75), ViewPropertyOptions.Updatable);

        public static readonly ViewValueProperty<MiseAjourTarifQtGlobaleModule, double?> QuantiteProperty = new ViewValueProperty<MiseAjourTarifQtGlobaleModule, double?>(nameof(Quantite), ViewPropertyOptions.Updatable);

        /// <summary>
        /// Set by ChargementDonnees, then read by the GestionEq75 handler and written through by
        /// RecupererQuantite.
        /// </summary>
        private MiseAjourTarifQtGlobaleParamUI ParamCourant
        { get; set; }

        public bool GestionEq75
        {
            get
            {
                return this.GetValue(GestionEq75Property);
            }
            set
            {
                this.SetValue(GestionEq75Property, value);
            }
        }
        /// <summary>
        /// Reset to 0 before every recomputation in this class, so loading or toggling GestionEq75
        /// never leaves it null.
        /// </summary>
        [DependOn(nameof(GestionEq75))]
        public double? Quantite
        {
            get
            {
                return GetValue(QuantiteProperty);
            }
            set
            {
                SetValue(QuantiteProperty, value);
            }
        }
        public static Visibility VisibiliteEq75
        {
            get
            {
                // Hidden rather than Collapsed, so in WPF the element keeps its layout space when
                // the option is not shown.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }
        #endregion

        #region Constructeur

        public MiseAjourTarifQtGlobaleModule()
            : base(UIModuleBaseOptions.ReadOnly) 
        {
            // Gestion de l'affichage de la quantite totale en fonction de l'option equivalent 75 cl coché ou non
            // Changement de la case a cocher pour partie equivalent 75
            GestionEq75Property.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<MiseAjourTarifQtGlobaleParamUI, MiseAjourTarifQtGlobaleModule, bool>>(GestionEq75Property_Changed);

            // Attaches both handlers to the static property descriptors declared above; the
            // validating one adds an error when the total is negative.
            MiseAjourTarifQtGlobaleModuleInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<MiseAjourTarifQtGlobaleParamUI,MiseAjourTarifQtGlobaleModule>>(MiseAjourTarifQtGlobaleModuleInstance_Validating);
        }
     
        #region Evenements
        

        void MiseAjourTarifQtGlobaleModuleInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MiseAjourTarifQtGlobaleParamUI, MiseAjourTarifQtGlobaleModule> e)
        {
            // A null Quantite compares false with 0 under lifted comparison, so only a negative
            // number produces the QuantiteSupZero error; zero passes.
            if (this.Quantite < 0)
            {
                // The error is filed under QuantiteProperty's name on the edited entity, so it
                // attaches to the quantity field.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Ticket.QuantiteSupZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Ticket.QuantiteSupZero);
            }
        }
        #endregion Evenements


        public void RecupererQuantite()
        {
            // Called from the form on OK; the result lands on the same object that was passed to
            // ChargementDonnees.
            this.ParamCourant.TotalQuantite = this.Quantite;
        }
        public void ChargementDonnees(MiseAjourTarifQtGlobaleParamUI param)
        {
            this.ParamCourant = param;
            // Starting from 0 rather than null keeps the sum non-null, since adding to a null
            // double? would yield null.
            this.Quantite = 0;
            
            foreach (double? QteArticle in this.ParamCourant.QuantiteArticle)
            {                
                // Null lines are skipped; for QuantiteArticle {2, null, 3.5} the total becomes
                // 5.5.
                if (QteArticle != null)
                {
                    this.Quantite = this.Quantite + QteArticle;
                }
            }
        }

        /// <summary>
        /// Action qui se produit suite a la modification du boutton equivalent 75cl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Donnees de l'evenement</param>
        void GestionEq75Property_Changed(object sender, UpdatablePropertyChangedEventArgs<MiseAjourTarifQtGlobaleParamUI, MiseAjourTarifQtGlobaleModule, bool> e)
        {
            // Each toggle rebuilds the total from ParamCourant, discarding any value typed by the
            // user.
            this.Quantite = 0;
            // Si equivalent 75 on convertit la quantite des centilitre en equivalent 75
            if (this.GestionEq75)
            {
                // In this branch each non-null Centilisation value goes through
                // StockRules.ConvVolumeEnLVersEqu75 and is converted to double before being added.
                foreach (decimal? EquivalentCentilitre in this.ParamCourant.Centilisation)
                {
                    if (EquivalentCentilitre != null)
                    {
                        this.Quantite = this.Quantite + System.Convert.ToDouble(StockRules.ConvVolumeEnLVersEqu75(EquivalentCentilitre.Value));
                    }
                }
            }
            else
            {                
                // Same sum as ChargementDonnees, so unticking GestionEq75 restores the loaded
                // total.
                foreach (double? QteArticle in this.ParamCourant.QuantiteArticle)
                {
                    if (QteArticle != null)
                    {
                        this.Quantite = this.Quantite + QteArticle.Value;
                    }
                }
            }
        }
        #endregion
    }
}
