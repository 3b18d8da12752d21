/*
 * Adds the hand-written behaviour of the stock settings view. The constructor hooks two events:
 * one sets the form-type filter on the print-form lookup, the other shows a warning whenever the
 * PMPA calculation type changes. The right properties then decide whether the valuation fields are
 * writable, read-only or hidden.
 */
using System;
using System.Linq;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Rights;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.SaisieParamStock
{
    using Interop = Lanlavik.GC.GestionCom.Interop; // Lanlavik.GC.GestionCom.Stock.Interop would hide it otherwise
    using Common = Lanlavik.GC.Common;
    public partial class ParamStockView : EntityViewBase<ParamStock>
    {
        public ParamStockView()
        {
            // The handler is added to the lookup module's event table for the print-form property,
            // not to this instance.
            Common.Lookup.FormImpressionLookupModule.LookupEvents[FormImpressionIdProperty].Initialize += ParamStockView_Initialize;
            // TypeCalcPmpaProperty is a static descriptor, so this subscription is on shared
            // state.
            TypeCalcPmpaProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum>>(TypeCalcPmpaProperty_Changed);
        }

        void TypeCalcPmpaProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum> e)
        {
            Lanlavik.Windows.DialogBox.Warning(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.MethodeCalcPmpaAvertissement"));
        }

        /// <summary>
        /// Initialisation du lookup
        /// </summary>
        void ParamStockView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Common.Lookup.FormImpressionLookupFilter> e)
        {
            //pour le choix d'un model d'impression
            e.Params.FormType = CommonCst.TypForm.TypForm_Doc;
        }

        /// <summary>
        /// Droit sur la méthode de calcul du PMPA
        /// </summary>
        [DependOnUICulture, DependOn("ValorisationStock")]
        public RightType MethodeCalcPmpaDroit
        {
            // Visible only in the Spanish application; there, editable only when stock valuation
            // is on.
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                {
                    // A null ValorisationStock compares unequal to true, so it yields ReadOnly.
                    if (ValorisationStock == true)
                        return RightType.Write;
                    else
                        return RightType.ReadOnly;
                }
                else
                    return RightType.Hidden;
            }
        }

        /// <summary>
        /// Droit sur les valo fabrication
        /// </summary>
        [DependOn("ValorisationStock")]
        public RightType ValFabricationDroit
        {
            get
            {
                // Null or false valuation gives ReadOnly; only an explicit true gives Write.
                return ValorisationStock == true ? RightType.Write : RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Static, so every read calls the service again.
        /// </summary>
        public static RightType ValorisationStockDroit
        {
            get
            {
                BusinessResult tousresultat;
                bool whyResult = Interop.ArticleInteropServiceProxy.Instance.ParamCalculMargeSurPMPA(out tousresultat);

                // Violations are shown to the user, but the flag returned by the call still
                // decides the right.
                if (tousresultat.HasViolations())
                {
                    AffichageErreurs.Afficher(tousresultat);
                }

                //si param = prix et non PMPA les calculs marges sont accessibles
                return (whyResult == true) ? RightType.ReadOnly : RightType.Write;
            }
        }
    }
}
