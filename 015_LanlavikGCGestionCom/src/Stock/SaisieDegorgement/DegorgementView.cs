/*
 * Describes, as static property descriptors, the values of a screen built over a Degorgement
 * entity, plus one command descriptor wired to the static handler
 * OuvrirSaisieConversionDoseCommandProperty_Execute. Two families coexist: ViewValueProperty
 * fields keyed with nameof on members of this partial class, whose generic arguments name no
 * entity type, and generated Entity*Property fields keyed by Degorgement field names as string
 * literals, whose reference and list kinds also name a nested view type for the child entity.
 * Every descriptor field is static and readonly, so one set serves all DegorgementView instances.
 * The static constructor then sets ranges and display formats on a few of them.
 */
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// Class containing all the properties of the 'Degorgement' entity.
    /// </summary>
    public partial class DegorgementView : EntityViewBase<Degorgement>, IDegorgementView
    {
        #region Commandes
        /// <summary>
        /// Commande pour ouvrir la saisie de conversion de dose.
        /// </summary>
        public static readonly ViewCommandProperty<DegorgementView> OuvrirSaisieConversionDoseCommandProperty = new ViewCommandProperty<DegorgementView>("OuvrirSaisieConversionDoseCommand", OuvrirSaisieConversionDoseCommandProperty_Execute);
        #endregion

        /// <summary>
        /// Registered through nameof, so the key string always matches the member name in this
        /// partial class and follows it through a rename; the generated descriptors further down
        /// use string literals, which a rename leaves behind.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, string> TermeCuveeProperty = new ViewValueProperty<DegorgementView, string>(nameof(TermeCuvee));

        /// <summary>
        /// Nullable, so the view can hold no count at all, distinct from a count of zero; unlike
        /// NbBouteillesProperty, it gets no bounds in the static constructor.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, int?> NbBouteillesDisponibleProperty = new ViewValueProperty<DegorgementView, int?>(nameof(NbBouteillesDisponible));

        /// <summary>
        /// Non-nullable and created with ViewPropertyOptions.ViewOnly, one of two descriptors here
        /// carrying that option, the other being EstTravailSurNonCommercialisableProperty. The
        /// static constructor bounds it to 0..999999, one digit fewer than the 0..9999999 allowed
        /// for NbBouteillesProperty, so a value of 1000000 lies outside this range while it still
        /// fits the bottle count.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, int> NbBouteillesPertesProperty = new ViewValueProperty<DegorgementView, int>(nameof(NbBouteillesPertes), ViewPropertyOptions.ViewOnly);

        /// <summary>
        /// Its display pattern ###0.#### is set in the static constructor, so, under .NET custom
        /// numeric formatting, 2.5 shows as 2.5 and 1.23456 as 1.2346; no minimum or maximum is set
        /// for it.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, decimal?> VolumeADegorgeProperty = new ViewValueProperty<DegorgementView, decimal?>(nameof(VolumeADegorge));

        /// <summary>
        /// Typed as the WPF Visibility enum, so a control's Visibility can bind to it with no
        /// converter; of its three values, Hidden keeps the element's layout space while Collapsed
        /// gives it up.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, Visibility> LiqueurVisibilityProperty = new ViewValueProperty<DegorgementView, Visibility>(nameof(LiqueurVisibility));

        /// <summary>
        /// Same Visibility type as LiqueurVisibilityProperty but a separate descriptor, so the two
        /// can take different values, for example one Visible and the other Collapsed.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, Visibility> MCRVisibilityProperty = new ViewValueProperty<DegorgementView, Visibility>(nameof(MCRVisibility));

        /// <summary>
        /// Nullable decimal that the static constructor leaves alone, unlike DoseProperty and
        /// VolumeADegorgeProperty, so it gets neither a range nor a format pattern there.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, decimal?> VolumeLiqueurMCRProperty = new ViewValueProperty<DegorgementView, decimal?>(nameof(VolumeLiqueurMCR));

        /// <summary>
        /// Non-nullable, unlike most of the value descriptors around it, so reading it yields a
        /// TypeAdditionEnum value and never null.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, TypeAdditionEnum> TypeAdditionProperty = new ViewValueProperty<DegorgementView, TypeAdditionEnum>(nameof(TypeAddition));
        private bool _estDoseDejaActualise = false;
        private bool _estVolumeLiqueurMCRDejaActualise = false;
        private bool _estListeDetailReinitialise = false;

        /// <summary>
        /// Plain non-nullable bool held on the view rather than on an entity field, so its state is
        /// always true or false.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, bool> ExpanderBVDEstOuvertProperty = new ViewValueProperty<DegorgementView, bool>(nameof(ExpanderBVDEstOuvert));

        /// <summary>
        /// Declared the same way as ExpanderBVDEstOuvertProperty but as its own descriptor, so each
        /// of the two flags can change without the other.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, bool> ExpanderRetourDoseuseEstOuvertProperty = new ViewValueProperty<DegorgementView, bool>(nameof(ExpanderRetourDoseuseEstOuvert));

        /// <summary>
        /// String descriptor registered by nameof like the others; none of the static constructor's
        /// limits or formats touch it.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, string> LibelleVolumeDoseProperty = new ViewValueProperty<DegorgementView, string>(nameof(LibelleVolumeDose));

        /// <summary>
        /// Pairs by name with VolumeADegorgeProperty, which gets a display format in the static
        /// constructor, while this label string gets none.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, string> LibelleVolumeADegorgeProperty = new ViewValueProperty<DegorgementView, string>(nameof(LibelleVolumeADegorge));

        /// <summary>
        /// Second descriptor built with ViewPropertyOptions.ViewOnly; as a non-nullable bool it
        /// always holds true or false.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementView, bool> EstTravailSurNonCommercialisableProperty = new ViewValueProperty<DegorgementView, bool>(nameof(EstTravailSurNonCommercialisable), ViewPropertyOptions.ViewOnly);

        /// <summary>
        /// Instance property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView> DegorgementViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView>();

        /// <summary>
        /// Value property of the 'AppliOrigineSaisie' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.Common.ERPApplicationEnum> AppliOrigineSaisieProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.Common.ERPApplicationEnum>( "AppliOrigineSaisie" );

        /// <summary>
        /// Value property of the 'Id' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid>( "Id" );

        /// <summary>
        /// Value property of the 'MvtComptaMatId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>> MvtComptaMatIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>>( "MvtComptaMatId" );

        /// <summary>
        /// Value property of the 'SocieteId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid> SocieteIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid>( "SocieteId" );

        /// <summary>
        /// Value property of the 'DepotId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid> DepotIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid>( "DepotId" );

        /// <summary>
        /// Value property of the 'EmplacementId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>> EmplacementIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>>( "EmplacementId" );

        /// <summary>
        /// Value property of the 'Commentaire' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, string> CommentaireProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, string>( "Commentaire" );

        /// <summary>
        /// Value property of the 'CuveId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>> CuveIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.Guid>>( "CuveId" );

        /// <summary>
        /// Value property of the 'NbBouteilles' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<int>> NbBouteillesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<int>>( "NbBouteilles" );

        /// <summary>
        /// Value property of the 'Dose' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<decimal>> DoseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<decimal>>( "Dose" );

        /// <summary>
        /// Value property of the 'VolumePerte' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<decimal>> VolumePerteProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<decimal>>( "VolumePerte" );

        /// <summary>
        /// Value property of the 'MvtStockId' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid> MvtStockIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Guid>( "MvtStockId" );

        /// <summary>
        /// Value property of the 'NrPiece' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<int>> NrPieceProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<int>>( "NrPiece" );

        /// <summary>
        /// Value property of the 'Dt' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.DateTime>> DtProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.DateTime>>( "Dt" );

        /// <summary>
        /// Value property of the 'DtSysteme' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.DateTime>> DtSystemeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<System.DateTime>>( "DtSysteme" );

        /// <summary>
        /// Reference property of the 'DegorgementBVDLies' reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementBVDLies, DegorgementBVDLiesView> DegorgementBVDLiesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementBVDLies, DegorgementBVDLiesView>( "DegorgementBVDLies" );

        /// <summary>
        /// Reference property of the 'DegorgementRetourDoseuse' reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, DegorgementRetourDoseuseView> DegorgementRetourDoseuseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, DegorgementRetourDoseuseView>( "DegorgementRetourDoseuse" );

        /// <summary>
        /// Reference property of the 'DegorgementDestination' reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementDestination, DegorgementDestinationView> DegorgementDestinationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementDestination, DegorgementDestinationView>( "DegorgementDestination" );

        /// <summary>
        /// Reference property of the 'ListeDegorgementLiqueurMCRDetail' list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView> ListeDegorgementLiqueurMCRDetailProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Stock.DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView>( "ListeDegorgementLiqueurMCRDetail" );

        /// <summary>
        /// Reference property of the 'Produit' reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>( "Produit" );

        /// <summary>
        /// Value property of the 'PMPAProduitUtilise' field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<double>> PMPAProduitUtiliseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Degorgement, DegorgementView, System.Nullable<double>>( "PMPAProduitUtilise" );

        /// <summary>
        /// Static constructor.
        /// </summary>
        static DegorgementView()
        {
            // C# runs the static field initializers in declaration order before this body, so
            // every descriptor touched here already exists. Dose is limited to 0 through
            // 9999.9999; for example, 10000 lies above the maximum.
            DoseProperty.MinValue = (global::System.Int32)0;
            DoseProperty.MaxValue = (global::System.Double)9999.9999;
            // The bottle count runs from 0 to 9999999, seven digits; a negative count such as -1
            // falls below the minimum.
            NbBouteillesProperty.MinValue = (global::System.Int32)0;
            NbBouteillesProperty.MaxValue = (global::System.Int32)9999999;
            // Losses get one digit fewer than the bottle count, 0 to 999999, so 1000000 exceeds
            // this range while it would still fit NbBouteilles.
            NbBouteillesPertesProperty.MinValue = (global::System.Int32)0;
            NbBouteillesPertesProperty.MaxValue = (global::System.Int32)999999;
            // Dose gets both fixed flags and a format pattern; VolumeADegorge below receives the
            // same three settings.
            DoseProperty.FixedInteger = true;
            DoseProperty.FixedDecimal = true;
            // Read as a .NET custom numeric format, #####0.#### keeps at least one integer digit
            // and at most four decimals, rounding beyond that: 0.5 shows as 0.5, 12 as 12 with no
            // decimal point, and 1.23456 as 1.2346. The leading # placeholders do not cap the
            // integer part, so 9999.9999, the top of the range above, prints in full.
            DoseProperty.FormatText = "#####0.####";
            VolumeADegorgeProperty.FixedInteger = true;
            VolumeADegorgeProperty.FixedDecimal = true;
            // Differs from the Dose pattern only in having fewer leading # placeholders; under
            // .NET custom numeric formatting, a # before the 0 neither pads nor limits digits, so
            // both patterns print a given number the same way, for instance 123456.7 as 123456.7.
            VolumeADegorgeProperty.FormatText = "###0.####";
            // PMPAProduitUtilise is the only double-typed field here. Its length, character set
            // and four-decimal format come from shared CommonCst constants rather than literals,
            // so changing one of those constants changes this field too.
            PMPAProduitUtiliseProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.PMPATAILLE;
            PMPAProduitUtiliseProperty.FilterChar = global::Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            // The Include mode applies to the character set assigned on the line above; the
            // contents of that set are defined in CommonCst, not here.
            PMPAProduitUtiliseProperty.FilterCharMode = global::Lanlavik.Windows.Controls.FilterCharMode.Include;
            PMPAProduitUtiliseProperty.FormatText = global::Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            // Only FixedDecimal is set here, not FixedInteger as for Dose and VolumeADegorge.
            PMPAProduitUtiliseProperty.FixedDecimal = true;
        }
    }
}
