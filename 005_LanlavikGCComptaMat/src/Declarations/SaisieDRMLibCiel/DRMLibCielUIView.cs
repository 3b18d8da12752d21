/*
 * Edit view for one DRMLibCielUI row. The static constructor sets input lengths, character filters
 * and display formats once for all rows. The instance constructor subscribes handlers to shared
 * static events, and the handlers that act on row data ignore events raised for other views.
 * Changing LibelleFiscal recomputes Degre from the dematerialisation rules, and a Degre outside 0
 * to 100 gets an error. Validation merges the DRMLibCielUIRules checks, which use the
 * DRMDematLibelleFiscal fetched for the current label.
 */
using Lanlavik.Data;
using Lanlavik.Data.CodeDom;
using Lanlavik.Data.Rules;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using System;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
/// <summary>
/// Description de la vue pour la classe DRMLibCielUI. 
/// </summary>

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel
{
    public partial class DRMLibCielUIView : EntityViewBase<DRMLibCielUI>
    {
        /// <summary>
        /// Droit pour gérer le degré selon le libellé fiscal
        /// </summary>
        [DependOn("LibelleFiscal")]
        public RightType DegreRightType
        {
            // Read-only when the dematerialisation rules say the degree for this label cannot be
            // entered.
            get
            {
                return (!Dematerialisation.DematerialisationRules.EstLibelleFiscalDegreSaisissable(LibelleFiscal)).ReadOnlyToRightType();
            }
        }
        [DependOn("LibelleFiscal")]
        public DRMDematLibelleFiscal DRMDematLibelleFiscal
        {
            get
            {
                // Fetched again on each read for the current LibelleFiscal. The outcome of
                // CheckBusinessResult is ignored, so Value is returned even when the lookup fails.
                BusinessResult<DRMDematLibelleFiscal> wResult = Module.InstanceFor<DRMDematLibelleFiscalUIService>(DRMDematLibelleFiscalUIService.DefaultDescription).DonnerElement(LibelleFiscal);
                CheckBusinessResult(wResult);
                return wResult.Value;
            }
        }


        static DRMLibCielUIView()
        {
            // Runs once per type before the first instance exists, so these limits and formats
            // apply to every row. Stock is shown with four decimals and the degree with two.
            LibelleCielSurPortailProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            StockFinMoisPrecedentProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            StockFinMoisPrecedentProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            StockFinMoisPrecedentProperty.FilterCharMode = Windows.Controls.FilterCharMode.OnlyAccepted;
            StockFinMoisPrecedentProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            DegreProperty.FormatText = CommonCst.FormatageTexteGC.DeuxDecimalesVisibles;
            DegreProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            DegreProperty.FilterCharMode = Windows.Controls.FilterCharMode.OnlyAccepted;
        }

        public DRMLibCielUIView()
        {

            // Instance handlers are attached in the constructor and never detached; the events are
            // shared by every row, so each handler acts only on its own view.
            DRMLibCielUIViewInstance.Validating += DRMLibCielUIViewInstance_Validating;

            // This handler does not test the view, but it only sets a filter flag, so repeated
            // calls set the same value.
            DRMDematLibelleFiscalLookupModule.LookupEvents[LibelleFiscalProperty].Initialize += FiltrerLookupLibelleFiscal;
            LibelleFiscalProperty.Changed += LibelleFiscalProperty_Changed;

            // Changing is raised with the proposed value, which lets an out-of-range degree be
            // flagged.
            DegreProperty.Changing += DegreProperty_Changing;
        }

        private void DegreProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DRMLibCielUI, DRMLibCielUIView, double?> e)
        {
            if (e.EntityView != this)
                return;

            // A null value compares false on both sides, so clearing the degree passes. For
            // example, 100 is accepted, while 100.5 or -0.1 adds DegreNonValide.
            if ((e.ProposedValue < 0) || (e.ProposedValue > 100))
            {
                e.BusinessResult.AddError(() => Degre, BusinessErrorKindsCommon.ErreursCommunes.DegreNonValide, BusinessErrorResCommon.ErreursCommunes.DegreNonValide);
            }
        }

        private void LibelleFiscalProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRMLibCielUI, DRMLibCielUIView, string> e)
        {
            if (e.EntityView != this)
                return;
            // Passes 0 and the Estimation container type, and the result replaces any degree
            // already entered.
            double? wNouveauDegre = DematerialisationRules.DonnerDegreDemat(0, LibelleFiscal, 
                ParametreCst.TypeContenant.Estimation.GetDataValue());

            Degre = wNouveauDegre;
        }

        void FiltrerLookupLibelleFiscal(object sender, InitializeLookupModuleEventArgs<DRMDematLibelleFiscalLookupFilter> e)
        {
            // Only this flag is set; other lookup parameters keep their values.
            e.Params.AfficherMatieresPremieres = true;
        }

        void DRMLibCielUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DRMLibCielUI, DRMLibCielUIView> e)
        {
            if (e.EntityView != this)
                return;
            // Checks UpdatingEntity, the pending edits, against the label lookup and merges its
            // errors into the validation result.
            e.BusinessResult.Merge(DRMLibCielUIRules.ControlerDRMLibCielUI(e.EntityView.UpdatingEntity, DRMDematLibelleFiscal));
        }
    }
}
