/*
 * Holds a third party's settings for one document type: mail form, paper form, mail template id,
 * copy count, document type and a tools id. Each setting is a registered entity property whose
 * getter and setter go through GetValue and SetValue with a static descriptor built once in the
 * static constructor. Each instance hooks the paper and mail form lookups so their searches are
 * filtered to document forms. The computed FormeDocument and VisibiliteFormeDocument read
 * TypeFormeDocument, and the visibility also uses the third party's type and the modules active in
 * the default folder context.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Lookup;
    using Lanlavik.Windows;
    using System.Windows;

    public class FormeDocumentTiersView : EntityViewBase
    <FormeDocumentTiers>
    {
        /// <summary>
        /// Descriptor for the view instance itself, alongside the per-field value descriptors
        /// below.
        /// </summary>
        public static readonly EntityInstanceProperty<FormeDocumentTiers, FormeDocumentTiersView> FormeDocumentTiersViewInstance;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string> FormMailProperty;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string> FormPapierProperty;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, Guid?> FormModeleMailIdProperty;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, int?> NbExemplairesProperty;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, TiersCst.TypeFormeDocumentEnum> TypeFormeDocumentProperty;
        public static readonly EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, Guid> IdFictifOutilsProperty;

        static FormeDocumentTiersView()
        {
            FormeDocumentTiersViewInstance = new EntityInstanceProperty<FormeDocumentTiers, FormeDocumentTiersView>();
            // Each value descriptor is built with the name of the matching property further down,
            // so renaming a property means changing its string here too.
            FormMailProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string>("FormMail");
            FormPapierProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string>("FormPapier");
            FormModeleMailIdProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, Guid?>("FormModeleMailId");
            NbExemplairesProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, int?>("NbExemplaires");
            TypeFormeDocumentProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, TiersCst.TypeFormeDocumentEnum>("TypeFormeDocument");
            IdFictifOutilsProperty = new EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, Guid>("IdFictifOutils");
            // Bounds the copy count to 0 through 9, so for example 10 falls outside the range
            // declared on the descriptor.
            NbExemplairesProperty.MinValue = 0;
            NbExemplairesProperty.MaxValue = 9;
        }

        /// <summary>
        /// Both lookups share one handler, so the paper and mail form searches always get the same
        /// filter; the subscription is made for every new view.
        /// </summary>
        public FormeDocumentTiersView()
        {
            /// The lookup 'FormPapier' properties are set during the Initialize event handler.
            FormImpressionLookupModule.LookupEvents[FormPapierProperty].Initialize += this.FormeDocumentView_Initialize;

            /// The lookup 'FormMail' properties are set during the Initialize event handler.
            FormImpressionLookupModule.LookupEvents[FormMailProperty].Initialize += this.FormeDocumentView_Initialize;

        }

        /// <summary>
        /// General event handler to initialize the lookup search request parameters.
        /// </summary>
        /// <param name="sender">Lookup module object.</param>
        /// <param name="e">Event parameters.</param>
        private void FormeDocumentView_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            /// Set the constant(s) used in the lookup request
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Doc;
            // Runs when a lookup starts; along with the form type constant above, it asks the
            // search to show the code of each form.
            e.Params.AfficherCode = true;
        }

        /// <summary>
        /// The DependOn attribute ties this text to TypeFormeDocument, so it follows changes of
        /// document type.
        /// </summary>
        [DependOn(nameof(TypeFormeDocument))]
        public string FormeDocument 
        {
            get
            {
                // Turns the current enum value into its resource text rather than showing the raw
                // enum name.
                return EnumHelper.GetResourceString(this.TypeFormeDocument);
            }
        }

        [DependOn(nameof(TypeFormeDocument))]
        public Visibility VisibiliteFormeDocument
        {
            get
            {
                // Only the quote and two order types can be hidden; every other type falls through
                // to Visible.
                switch(this.TypeFormeDocument)
                {
                    case TiersCst.TypeFormeDocumentEnum.Devis:
                        // A quote row shows only when the quote module is active and the third
                        // party is not a supplier, so a supplier gets Collapsed even with the
                        // module on.
                        return Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleDevisActif && TypeTiers != TypeTiersEnum.Fournisseur ? Visibility.Visible : Visibility.Collapsed;
                    case TiersCst.TypeFormeDocumentEnum.BCReserPrimeur:
                        return Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif && TypeTiers != TypeTiersEnum.Fournisseur ? Visibility.Visible : Visibility.Collapsed; 
                    case TiersCst.TypeFormeDocumentEnum.BCSaisonMarche:
                        // This uses OR, unlike the cases above: a supplier sees this row even when
                        // the module is off, and a client sees it only when the module is active.
                        return Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif || TypeTiers == TypeTiersEnum.Fournisseur ? Visibility.Visible : Visibility.Collapsed; 
                    case TiersCst.TypeFormeDocumentEnum.Facture:
                        return Visibility.Visible;
                    default:
                        return Visibility.Visible;
                }
            }
        }

        public Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum TypeTiers
        {
            get
            {
                // Worked out from the owning module on each read, not stored, so the visibility
                // rules above always use the current third party type.
                return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
            }
        }

        public string FormMail
        {
            get { return this.GetValue<string>(FormMailProperty); }
            set { this.SetValue<string>(FormMailProperty, value); }
        }

        public string FormPapier
        {
            get { return this.GetValue<string>(FormPapierProperty); }
            set { this.SetValue<string>(FormPapierProperty, value); }
        }

        public Guid? FormModeleMailId
        {
            get { return this.GetValue<Guid?>(FormModeleMailIdProperty); }
            set { this.SetValue<Guid?>(FormModeleMailIdProperty, value); }
        }

        /// <summary>
        /// Nullable, and checked against the 0 to 9 range set in the static constructor.
        /// </summary>
        public int? NbExemplaires
        {
            get { return this.GetValue<int?>(NbExemplairesProperty); }
            set { this.SetValue<int?>(NbExemplairesProperty, value); }
        }

        public TiersCst.TypeFormeDocumentEnum TypeFormeDocument
        {
            get { return this.GetValue<TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty); }
            set { this.SetValue<TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty, value); }
        }

        /// <summary>
        /// A non-nullable Guid, unlike FormModeleMailId, so it always holds a value.
        /// </summary>
        public Guid IdFictifOutils
        {
            get { return this.GetValue<Guid>(IdFictifOutilsProperty); }
            set { this.SetValue<Guid>(IdFictifOutilsProperty, value); }
        }
    }
}
