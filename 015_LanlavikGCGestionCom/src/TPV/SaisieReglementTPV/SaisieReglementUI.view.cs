/*
 * Adds view-only values to the payment entry view: change due, a global gap, an input mode, and
 * display values derived from them. When the instance initializes, both monetary properties get a
 * display format from the current currency. A change to RenduMonnaie is checked for a negative
 * value and then recomputes EcartGlobal. The DependOn attributes let the display properties
 * refresh whenever EstFacture, EcartGlobal or ResteDu changes.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Launcher;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Documents.Rules;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.UI.Services;
using Lanlavik.GC.Common.Services;
using UIContracts = Lanlavik.Contracts.UI.Documents.Reglements;
using System.Windows;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
    public partial class SaisieReglementUIView : EntityViewBase<SaisieReglementUI>
    {
        /// <summary>
        /// Each read of DeviseCourante queries the currency service again, so the two formats come
        /// from two separate lookups.
        /// </summary>
        private void SaisieReglementUIViewInstance_Initialized( object sender, EntityInstancePropertyInitializedEventArgs<SaisieReglementUI, SaisieReglementUIView> e )
        {
            RenduMonnaieProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire( DeviseCourante );
            EcartGlobalProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire( DeviseCourante );
        }

        private void RenduMonnaieProperty_Changing( object sender, UpdatablePropertyChangingEventArgs<SaisieReglementUI, SaisieReglementUIView, decimal> e )
        {
            // A negative change amount records an error in the business result, filed under the
            // payment line's Montant property name on this entity and rendered in the UI.
            if ( e.ProposedValue < 0.0M )
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ReglementUIView.MontantProperty.Name].Violations
                    .Add( BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.MontantNegatif ).SetUIViolationRender();

            }
        }

        private void RenduMonnaieProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<SaisieReglementUI, SaisieReglementUIView, decimal> e )
        {
            // Only the first payment line's amount is used, together with the document's total
            // including tax and the new change amount.
            e.EntityView.EcartGlobal = ReglementRules.CalculEcart(e.EntityView.ReglementsUI.FirstOrDefault().Montant, e.EntityView.DocumentUI.MontantTTC, e.CurrentValue);
        }

        public ModeSaisieReglementEnum ModeSaisieReglement
        {
            get { return GetValue( ModeSaisieReglementProperty ); }
            set { SetValue( ModeSaisieReglementProperty, value ); }
        }

        public decimal RenduMonnaie
        {
            get { return GetValue( RenduMonnaieProperty ); }
            set { SetValue( RenduMonnaieProperty, value ); }
        }

        public Decimal? EcartGlobal
        {
            get { return GetValue( EcartGlobalProperty ); }
            set { SetValue( EcartGlobalProperty, value ); }
        }
        
        [DependOn("EstFacture")]
        public RightType RgltPartielRightType
        {
            // Partial payment is editable only for an invoice; otherwise no right at all is
            // granted.
            get { return this.EstFacture.Value ? RightType.Update : RightType.DefinitelyNothing; }
        }

        [DependOn( "EcartGlobal" )]
        public String EcartGlobalFormat
        {
            get { return GetValue( EcartGlobalProperty ).Value.ToString( StringFormatHelperGC.FormatTextMonetaire(DeviseCourante), CultureInfo.CurrentUICulture ); }
        }

        /// <summary>
        /// These properties are declared on the view, not on the entity, unlike the generated
        /// properties of this class.
        /// </summary>
        public static readonly ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, ModeSaisieReglementEnum> ModeSaisieReglementProperty
            = new ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, ModeSaisieReglementEnum>( "ModeSaisieReglement" );

        public static readonly ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, decimal> RenduMonnaieProperty
            = new ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, decimal>( "RenduMonnaie" );

        public static readonly ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, Decimal?> EcartGlobalProperty
            = new ViewValueProperty<SaisieReglementUI, SaisieReglementUIView, Decimal?>( "EcartGlobal" );

        [DependOn("EcartGlobal")]
        public Visibility EcartRgltVisibility
        {
            // A null gap also compares as unequal to zero, so it shows as Visible; Hidden keeps
            // the layout space reserved.
            get { return this.EcartGlobal != 0.0M ? Visibility.Visible : Visibility.Hidden; }
        }

        [DependOn("EcartGlobal")]
        public Decimal? ResteDu
        {
            get {
                // A positive gap yields zero remaining, as the currency-formatted zero parsed back
                // to a decimal; otherwise the gap is negated, e.g. a gap of -12.50 gives 12.50
                // still due, and a null gap gives null.
                if ( this.EcartGlobal > 0.0M )
                    return Convert.ToDecimal( 0.0M.ToString( StringFormatHelperGC.FormatTextMonetaire( this.DeviseCourante ), CultureInfo.InvariantCulture ), CultureInfo.InvariantCulture );
                else
                    return - EcartGlobal;
                
            }
        }

        [DependOn( "ResteDu" )]
        public String ResteDuFormat
        { get { return this.ResteDu.Value.ToString( StringFormatHelperGC.FormatTextMonetaire(DeviseCourante), CultureInfo.CurrentUICulture ); } }

        /// <summary>
        /// Returns null unless the service reports success and supplies a currency; the result goes
        /// to ThrowBusinessResult in either case before returning.
        /// </summary>
        public Devise DeviseCourante
        {
            get
            {
                Devise retour = null;
                var deviseUIService = this.Module.InstanceFor<DeviseUIService>();

                BusinessResult result;
                var devise = deviseUIService.DonnerDeviseCourante(out result);
                if ( result.IsSuccess && devise != null )
                    retour = devise;

                ThrowBusinessResult( result );

                return retour;
            }
        }
    }
}
