/*
 * Adds behaviour to the tax parameter view. A change of TypeTaxe clears the RIT and CPR codes,
 * LibelleTaxe looks up the label of CodeTaxe, and the RIT and CPR lookups are shown or hidden
 * according to TypeTaxe. DependOn ties each computed property to the stored value it reads.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    using System;
    using System.Windows;
    using Lanlavik.Windows.Data;
    using static Lanlavik.Windows.Controls.Lookup;
    using Lanlavik.Data;
    using Lanlavik.Windows.Lookup;
    using Lanlavik.Exceptions;
    using Lanlavik.Windows;
    using Lanlavik.ComponentModel;
    using static Lanlavik.ApplicationResources;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Threading;
    using Lanlavik.Windows.Wizard;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class ParamDocItalieTaxeView : EntityViewBase<ParamDocItalieTaxe>
    {
        /// <summary>
        /// Hooks the static TypeTaxe property's Changed event once for all instances; the
        /// handler acts only through e.EntityView.
        /// </summary>
        static ParamDocItalieTaxeView()
        {
            TypeTaxeProperty.Changed += TypeTaxeProperty_Changed;
        }

        /// <summary>
        /// Starts an edit when none is open, then clears both dependent codes, so a type change
        /// never keeps a code chosen for the previous type.
        /// </summary>
        private static void TypeTaxeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeTaxeEnum?> e)
        {
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
            }

            e.EntityView.TypeCodeRIT = default(ITATypeCodeRITEnum?);
            e.EntityView.TypeCodeCPR = default(ITATypeCodeCPREnum?);
        }

        [DependOn("CodeTaxe")]
        public string LibelleTaxe
        {
            get
            {
                Lanlavik.GC.GestionCom.Documents.Taxe taxe = null;

                BusinessResult businessResult;

                // The label comes from the tax service lookup by CodeTaxe, with the outcome
                // returned through businessResult.
                taxe = ((TaxeUIService)this.Module.InstanceFor<TaxeUIService>()).DonnerElement(this.CodeTaxe, out businessResult);

                if (this.CheckBusinessResult(businessResult))
                {
                    return taxe.Libelle;
                }

                // Reached when the check fails, giving an empty label instead of reading from the
                // result.
                return string.Empty;
            }
        }

        [DependOn("TypeTaxe")]
        public Visibility VisibilityLookupCodeRIT
        {
            get
            {
                // A null TypeTaxe hides the RIT lookup; otherwise the rule decides.
                return this.BoolToVisibility(this.TypeTaxe != null && ParamsDocItalieRules.EstTaxeRitenuta(this.TypeTaxe.Value));
            }
        }

        [DependOn("TypeTaxe")]
        public Visibility VisibilityLookupCodeCPR
        {
            get
            {
                // The nullable comparison is false for null, so the CPR lookup shows only for the
                // Cassa type.
                return this.BoolToVisibility(this.TypeTaxe == ITATypeTaxeEnum.Cassa);
            }
        }
    }
}
