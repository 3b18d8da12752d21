/*
 * Shows up to nine product characteristic lookups, each paired with a label, and sets them up from
 * characteristic definitions loaded when the control appears. The constructor hooks each lookup's
 * Initialize event, so every lookup filters on its own characteristic code, Carac1 through Carac9.
 * When the control loads, one service call returns the label and visibility flag for every
 * characteristic. The handler then hides or shows each lookup and label pair, copies the label
 * text, and sets the matching DroitCaracN dependency property. Those properties default to Writing
 * and bind two-way, so bound views receive the rights computed at load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels
{
    /// <summary>
    /// Logique d'interaction pour CaracteristiquesProduitControl.xaml
    /// </summary>
    public partial class CaracteristiquesProduitControl : UIControl
    {

        #region Champs
        /// <summary>
        /// Holds the characteristic definitions returned by ChargerListeCaracLib. It is replaced
        /// each time the Loaded handler runs, and only that handler reads it.
        /// </summary>
        private CaracteristiquesLibellePdt _caracteristiques;

        #endregion

        #region Méthodes internes

        /// <summary>
        /// Change la visibilité des composants.
        /// </summary>
        /// <param name="btvConv">Le <see cref="BooleanToVisibilityConverter"/>.</param>
        /// <param name="acomposant1">Le composant 1.</param>
        /// <param name="acomposant2">Le composant 2.</param>
        /// <param name="visible">Vaut vrai si visible.</param>
        private static void ChangerVisibiliteComposants(BooleanToVisibilityConverter btvConv, UIElement acomposant1, UIElement acomposant2, bool visible)
        {
            // The WPF BooleanToVisibilityConverter maps true to Visible and false to Collapsed. A
            // hidden characteristic therefore gives up its layout space instead of leaving a gap.
            // Both elements get the same value, so a lookup and its label always appear or
            // disappear together.
            acomposant1.Visibility = (Visibility)btvConv.Convert(visible, null, null, null);
            acomposant2.Visibility = (Visibility)btvConv.Convert(visible, null, null, null);
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CaracteristiquesProduitControl"/> class.
        /// </summary>
        public CaracteristiquesProduitControl()
        {
            // Must run before the subscriptions below. The xCar1 to xCar9 fields are created from
            // the XAML here, and they are the keys used to look up each lookup's events.
            InitializeComponent();
            // WPF can raise Loaded more than once, for example when the control is removed and
            // re-added to the visual tree. Each time, the characteristics are reloaded and every
            // visibility, label and right is recomputed.
            this.Loaded += CaracteristiquesProduitControl_Loaded;
            // LookupEvents is indexed by the lookup control itself. Each of the nine lookups
            // therefore gets a dedicated handler that runs when its own lookup module initializes.
            // The subscriptions are made once per instance of this control.
            ProduitCaracLookupModule.LookupEvents[xCar1].Initialize += Caracteristiques1ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar2].Initialize += Caracteristiques2ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar3].Initialize += Caracteristiques3ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar4].Initialize += Caracteristiques4ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar5].Initialize += Caracteristiques5ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar6].Initialize += Caracteristiques6ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar7].Initialize += Caracteristiques7ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar8].Initialize += Caracteristiques8ProduitControl_Initialize;
            ProduitCaracLookupModule.LookupEvents[xCar9].Initialize += Caracteristiques9ProduitControl_Initialize;
        }

        /// <summary>
        /// Writes the characteristic code into the lookup filter before the lookup module searches.
        /// The pairing of xCar1 with Carac1 is what ties the first lookup to the first
        /// characteristic. Crossing a subscription with the wrong handler would make a lookup
        /// search another characteristic's values.
        /// </summary>
        void Caracteristiques1ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac1;
        }

        /// <summary>
        /// Same filtering rule for the second lookup. Each handler differs only in the
        /// CompoCodeNotion value it assigns.
        /// </summary>
        void Caracteristiques2ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac2;
        }

        void Caracteristiques3ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac3;
        }

        void Caracteristiques4ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac4;
        }

        void Caracteristiques5ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac5;
        }

        void Caracteristiques6ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac6;
        }

        void Caracteristiques7ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac7;
        }

        void Caracteristiques8ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac8;
        }

        /// <summary>
        /// Last of the nine handlers. Adding a characteristic means adding a handler here, a
        /// subscription in the constructor, a visibility block and a rights line in the Loaded
        /// handler, and a new dependency property with its wrapper.
        /// </summary>
        void Caracteristiques9ProduitControl_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitCaracFilter> e)
        {
            e.Params.Objet = ProduitCst.CompoCodeNotion.Carac9;
        }

        /// <summary>
        /// Runs the whole setup in three steps: load the definitions, apply visibility and labels,
        /// then derive the rights. Nothing else in the control updates these values afterward.
        /// </summary>
        void CaracteristiquesProduitControl_Loaded(object sender, RoutedEventArgs e)
        {
            Lanlavik.Data.BusinessResult bizRes;
            // The definitions come back as the return value. Any business violations are reported
            // through the out BusinessResult rather than by an exception.
            _caracteristiques =
                GC.GestionCom.Interop.CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out bizRes);
            // After showing the errors, the method carries on. The lines below read
            // _caracteristiques and each CaracN, so they need those objects to be present even
            // when violations are reported.
            if (bizRes.HasViolations())
            {
                AffichageErreurs.Afficher(bizRes);
            }

            // One converter instance is shared by all nine visibility updates.
            BooleanToVisibilityConverter btvConv = new BooleanToVisibilityConverter();

            // Example: if Carac1.EstVisible is false, xCar1 and xCar1Lib both become Collapsed.
            // The label text on the next line is still assigned, so it is already in place if the
            // control is reloaded with the characteristic visible.
            ChangerVisibiliteComposants(btvConv, xCar1, xCar1Lib, _caracteristiques.Carac1.EstVisible);
            xCar1Lib.Text = _caracteristiques.Carac1.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar2, xCar2Lib, _caracteristiques.Carac2.EstVisible);
            xCar2Lib.Text = _caracteristiques.Carac2.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar3, xCar3Lib, _caracteristiques.Carac3.EstVisible);
            xCar3Lib.Text = _caracteristiques.Carac3.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar4, xCar4Lib, _caracteristiques.Carac4.EstVisible);
            xCar4Lib.Text = _caracteristiques.Carac4.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar5, xCar5Lib, _caracteristiques.Carac5.EstVisible);
            xCar5Lib.Text = _caracteristiques.Carac5.Libelle;


            // Characteristics 6 to 9 follow the same pattern. The blank line above does not
            // separate two different groups of characteristics.
            ChangerVisibiliteComposants(btvConv, xCar6, xCar6Lib, _caracteristiques.Carac6.EstVisible);
            xCar6Lib.Text = _caracteristiques.Carac6.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar7, xCar7Lib, _caracteristiques.Carac7.EstVisible);
            xCar7Lib.Text = _caracteristiques.Carac7.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar8, xCar8Lib, _caracteristiques.Carac8.EstVisible);
            xCar8Lib.Text = _caracteristiques.Carac8.Libelle;

            ChangerVisibiliteComposants(btvConv, xCar9, xCar9Lib, _caracteristiques.Carac9.EstVisible);
            xCar9Lib.Text = _caracteristiques.Carac9.Libelle;

            // The right is derived from the same EstVisible flag as the visibility: visible gives
            // Writing, hidden gives None. Example: with Carac1 hidden, DroitCarac1 changes from
            // its default Writing to None, and any two-way binding on it receives None.
            DroitCarac1 = _caracteristiques.Carac1.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac2 = _caracteristiques.Carac2.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac3 = _caracteristiques.Carac3.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac4 = _caracteristiques.Carac4.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac5 = _caracteristiques.Carac5.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac6 = _caracteristiques.Carac6.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac7 = _caracteristiques.Carac7.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            DroitCarac8 = _caracteristiques.Carac8.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
            // These assignments run after the visibility updates. Until the first load completes,
            // all nine rights keep their registered default of Writing.
            DroitCarac9 = _caracteristiques.Carac9.EstVisible ? Lanlavik.Rights.RightType.Writing : Lanlavik.Rights.RightType.None;
        }
        #endregion


        /// <summary>
        /// Visibilité de la vue caractéristique 1.
        /// </summary>
        public static readonly DependencyProperty DroitCarac1Property =
            DependencyProperty.Register("DroitCarac1", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 2.
        /// </summary>
        public static readonly DependencyProperty DroitCarac2Property =
            DependencyProperty.Register("DroitCarac2", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 3.
        /// </summary>
        public static readonly DependencyProperty DroitCarac3Property =
            DependencyProperty.Register("DroitCarac3", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 4.
        /// </summary>
        public static readonly DependencyProperty DroitCarac4Property =
            DependencyProperty.Register("DroitCarac4", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 5.
        /// </summary>
        public static readonly DependencyProperty DroitCarac5Property =
            DependencyProperty.Register("DroitCarac5", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 6.
        /// </summary>
        public static readonly DependencyProperty DroitCarac6Property =
            DependencyProperty.Register("DroitCarac6", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 7.
        /// </summary>
        public static readonly DependencyProperty DroitCarac7Property =
            DependencyProperty.Register("DroitCarac7", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 8.
        /// </summary>
        public static readonly DependencyProperty DroitCarac8Property =
            DependencyProperty.Register("DroitCarac8", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Visibilité de la vue caractéristique 9.
        /// </summary>
        public static readonly DependencyProperty DroitCarac9Property =
            DependencyProperty.Register("DroitCarac9", typeof(Rights.RightType), typeof(CaracteristiquesProduitControl),
                                        new FrameworkPropertyMetadata(Rights.RightType.Writing, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 1.
        /// </summary>
        public Rights.RightType DroitCarac1
        {
            // GetValue returns object, so it is cast back to RightType. The stored value is either
            // the registered default, Writing, or whatever the Loaded handler or a binding last
            // set.
            get { return (Rights.RightType)GetValue(DroitCarac1Property); }
            // SetValue goes through the dependency property system, so two-way bindings on
            // DroitCarac1 see changes made by the Loaded handler.
            set { SetValue(DroitCarac1Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 2.
        /// </summary>
        public Rights.RightType DroitCarac2
        {
            get { return (Rights.RightType)GetValue(DroitCarac2Property); }
            set { SetValue(DroitCarac2Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 3.
        /// </summary>
        public Rights.RightType DroitCarac3
        {
            get { return (Rights.RightType)GetValue(DroitCarac3Property); }
            set { SetValue(DroitCarac3Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 4.
        /// </summary>
        public Rights.RightType DroitCarac4
        {
            get { return (Rights.RightType)GetValue(DroitCarac4Property); }
            set { SetValue(DroitCarac4Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 5.
        /// </summary>
        public Rights.RightType DroitCarac5
        {
            get { return (Rights.RightType)GetValue(DroitCarac5Property); }
            set { SetValue(DroitCarac5Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 6.
        /// </summary>
        public Rights.RightType DroitCarac6
        {
            get { return (Rights.RightType)GetValue(DroitCarac6Property); }
            set { SetValue(DroitCarac6Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 7.
        /// </summary>
        public Rights.RightType DroitCarac7
        {
            get { return (Rights.RightType)GetValue(DroitCarac7Property); }
            set { SetValue(DroitCarac7Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 8.
        /// </summary>
        public Rights.RightType DroitCarac8
        {
            get { return (Rights.RightType)GetValue(DroitCarac8Property); }
            set { SetValue(DroitCarac8Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rights.RightType"/>.
        /// Visibilité de la vue caractéristique 9.
        /// </summary>
        public Rights.RightType DroitCarac9
        {
            // Same wrapper pattern as DroitCarac1. The getter casts the stored object back to
            // RightType.
            get { return (Rights.RightType)GetValue(DroitCarac9Property); }
            // Written by the Loaded handler from Carac9.EstVisible. A binding can also write it,
            // since the property binds two-way by default.
            set { SetValue(DroitCarac9Property, value); }
        }
    }
}
