/*
 * A templated WPF control that shows a horizontally scrolling list between a left and a right
 * button. ItemTemplate, ItemsSource and IsSynchronizedWithCurrentItem are copied onto the
 * template's list view part when they change. OnApplyTemplate finds the parts and wires both
 * buttons to one click handler. On Loaded, the control shapes the corners of its border and of the
 * button borders from CornerRadiusBorderControl, then locates the ScrollViewer. A click scrolls by
 * a line or a page. When NavigationDynamique is set at load, each scroll change enables a button
 * only while there is room to scroll that way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Interfaces;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Prototype;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Control Simulation frise chronologie
    /// </summary>
    [TemplatePart(Name = ElementBtGauche, Type = typeof(Lanlavik.Windows.Controls.ExtendedButton))]
    [TemplatePart(Name = ElementBtDroite, Type = typeof(Lanlavik.Windows.Controls.ExtendedButton))]
    [TemplatePart(Name = ElementListView, Type = typeof(Lanlavik.Windows.Controls.ExtendedListView))]
    public class FriseControl : Control
    {
        // Nom eléments Controles
        const string ElementBtGauche = "PART_BtGauche";
        const string ElementBtDroite = "PART_BtDroite";
        const string ElementListView = "PART_ListView";
        /// <summary>
        /// Border part whose corner radius is set from CornerRadiusBorderControl when the control
        /// loads.
        /// </summary>
        const string BorderControl = "x_Border_1";

        /// <summary>
        /// Both buttons are set in OnApplyTemplate and stay null until then.
        /// </summary>
        Button _btGauche;
        Button _btDroite;
        Border _borderControl;
        /// <summary>
        /// Found in the Loaded handler, not in OnApplyTemplate, so it is null until the control has
        /// loaded. Before then, clicks and ItemsSource changes do not scroll.
        /// </summary>
        ScrollViewer _scrollViewer;
        #region DPs

        // Accés dynamique de la période affichée
        public static readonly DependencyProperty NavigationDynamiqueProperty =
            DependencyProperty.Register("NavigationDynamique", typeof(bool), typeof(FriseControl),
                new UIPropertyMetadata(false, OnNavigationDynamiqueChanged));

        /// <summary>
        /// Read only when the control loads, to hook the scroll handlers and hide the scrollbar,
        /// and when ItemsSource changes, to reset the offset.
        /// </summary>
        public bool NavigationDynamique
        {
            get { return (bool)GetValue(NavigationDynamiqueProperty); }
            set { SetValue(NavigationDynamiqueProperty, value); }
        }

        private static void OnNavigationDynamiqueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }


        // Rayon d'arrondi des corners
        public static readonly DependencyProperty CornerRadiusBorderControlProperty =
            DependencyProperty.Register("CornerRadiusBorderControl", typeof(CornerRadius), typeof(FriseControl),
                new UIPropertyMetadata(new CornerRadius(0, 0, 0, 0)));

        /// <summary>
        /// Applied once in the Loaded handler. The border part gets the whole radius, the left
        /// button keeps only TopLeft and the right button keeps only TopRight. For example,
        /// (8,8,0,0) gives the left button (8,0,0,0) and the right button (0,8,0,0).
        /// </summary>
        public CornerRadius CornerRadiusBorderControl
        {
            get { return (CornerRadius)GetValue(CornerRadiusBorderControlProperty); }
            set { SetValue(CornerRadiusBorderControlProperty, value); }
        }

        // Mode défilement des datas. Suivant clique boutton on avance défile d'une période ou d'une ligne.
        public static readonly DependencyProperty ModeDefilementScrollViewerProperty =
            DependencyProperty.Register("ModeDefilementScrollViewer", typeof(ModeDefilement), typeof(FriseControl),
                new UIPropertyMetadata(ModeDefilement.Ligne, OnModeDefilementScrollViewerChanged));

        /// <summary>
        /// Read on every click, so a change takes effect on the next click. Ligne scrolls by the
        /// ScrollViewer's line step; any other value scrolls by one viewport width.
        /// </summary>
        public ModeDefilement ModeDefilementScrollViewer
        {
            get { return (ModeDefilement)GetValue(ModeDefilementScrollViewerProperty); }
            set { SetValue(ModeDefilementScrollViewerProperty, value); }
        }

        private static void OnModeDefilementScrollViewerChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate),
                                        typeof(FriseControl),
                                        new UIPropertyMetadata(new DataTemplate(), OnItemTemplatePropertyChanged));

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Copies the new template onto the list view part. GetTemplateChild returns null before
        /// the template is applied, and in that case nothing is copied.
        /// </summary>
        private static void OnItemTemplatePropertyChanged(DependencyObject sender,
                                                          DependencyPropertyChangedEventArgs args)
        {
            FriseControl control = sender as FriseControl;
            if (control != null)
            {
                Lanlavik.Windows.Controls.ExtendedListView lv = control.GetTemplateChild(ElementListView) as Lanlavik.Windows.Controls.ExtendedListView;
                if (lv != null)
                {
                    lv.ItemTemplate = args.NewValue as DataTemplate;
                }
            }
        }



        public static readonly DependencyProperty ItemsSourceProperty =
           DependencyProperty.Register("ItemsSource", typeof(IEnumerable),
                                       typeof(FriseControl),
                                       new UIPropertyMetadata(null, OnItemsSourcePropertychanged));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void OnItemsSourcePropertychanged(DependencyObject sender,
                                                         DependencyPropertyChangedEventArgs args)
        {
            FriseControl control = sender as FriseControl;
            if (control != null)
            {
                Lanlavik.Windows.Controls.ExtendedListView lv = control.GetTemplateChild(ElementListView) as Lanlavik.Windows.Controls.ExtendedListView;
                if (lv != null)
                {
                    lv.ItemsSource = args.NewValue as IEnumerable;
                }

                // Only after load, and with NavigationDynamique on, a new source scrolls back to
                // the left end rather than keeping the previous source's offset.
                if (control._scrollViewer != null && control.NavigationDynamique)
                {
                    // Lorsqu'on valeur source
                    control._scrollViewer.ScrollToLeftEnd();
                }
            }
        }

        public static readonly DependencyProperty IsSynchronizedWithCurrentItemProperty =
            DependencyProperty.Register("IsSynchronizedWithCurrentItem", typeof(bool),
                                        typeof(FriseControl),
                                        new UIPropertyMetadata(true, OnIsSynchronizedWithCurrentItemPropertyChanged));

        public bool IsSynchronizedWithCurrentItem
        {
            get { return (bool)GetValue(IsSynchronizedWithCurrentItemProperty); }
            set { SetValue(IsSynchronizedWithCurrentItemProperty, value); }
        }

        private static void OnIsSynchronizedWithCurrentItemPropertyChanged(DependencyObject sender,
                                                                           DependencyPropertyChangedEventArgs args)
        {
            FriseControl control = sender as FriseControl;
            if (control != null)
            {
                Lanlavik.Windows.Controls.ExtendedListView lv = control.GetTemplateChild(ElementListView) as Lanlavik.Windows.Controls.ExtendedListView;
                if (lv != null)
                {
                    // The list view side is nullable, so the boxed bool is converted with as; a
                    // true or false arrives as a value.
                    lv.IsSynchronizedWithCurrentItem = args.NewValue as bool?;
                }
            }
        }

        #endregion DPs
        /// <summary>
        /// Points the default style key at this type, so WPF applies the style whose template
        /// supplies the PART_ elements.
        /// </summary>
        static FriseControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FriseControl), new FrameworkPropertyMetadata(typeof(FriseControl)));
        }
        // **************************************************************************
        /// <summary>
        /// Control
        /// </summary>
        // **************************************************************************
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _btGauche = this.GetTemplateChild(ElementBtGauche) as Lanlavik.Windows.Controls.ExtendedButton;
            _btDroite = this.GetTemplateChild(ElementBtDroite) as Lanlavik.Windows.Controls.ExtendedButton;
            _borderControl = this.GetTemplateChild(BorderControl) as Border;
            // The parts are used without null checks, so the template must provide both named
            // buttons. One handler serves both buttons and tells them apart by Name, so the
            // template elements must keep the PART_ names.
            _btDroite.Click += new RoutedEventHandler(_bt_Click);
            _btGauche.Click += new RoutedEventHandler(_bt_Click);
            // Border shaping and the ScrollViewer lookup wait for Loaded, so that elements inside
            // the parts' own templates can be found.
            this.Loaded += new RoutedEventHandler(FriseControl_Loaded);

        }

        // **************************************************************************
        /// <summary>
        /// Evenement control chargé
        /// Traitement hors visuel Xaml pour redimensionner les bords des bouttons 
        /// en fonction du rayon control de displayPeriode TemplateChild(BorderControl)
        /// </summary>
        // **************************************************************************
        private void FriseControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Traitment hors visuel Xaml pour redimensionner les bords des bouttons 
            //en fonction du rayon control de displayPeriode;
            if (_borderControl != null)
            {
                _borderControl.CornerRadius = this.CornerRadiusBorderControl;
            }

            // This is the Border found under _btDroite. Its thickness is removed and it keeps only
            // the top-right corner, so it lines up with the control's outer border.
            Border leftButtonBorderControl = ExtendedVisualTreeHelper.GetChildByType(typeof(Border), _btDroite) as Border;
            if (leftButtonBorderControl != null)
            {
                leftButtonBorderControl.BorderThickness = new Thickness(0);
                leftButtonBorderControl.CornerRadius = new CornerRadius(0,
                    CornerRadiusBorderControl.TopRight,
                    0,
                    0);

            }

            // This is the Border found under _btGauche. It keeps only the top-left corner,
            // mirroring the right button.
            Border RightButtonBorderControl = ExtendedVisualTreeHelper.GetChildByType(typeof(Border), _btGauche) as Border;
            if (RightButtonBorderControl != null)
            {
                RightButtonBorderControl.BorderThickness = new Thickness(0);
                RightButtonBorderControl.CornerRadius = new CornerRadius(CornerRadiusBorderControl.TopLeft,
                    0,
                    0,
                    0);
            }

            // recup ScrollViewer
            _scrollViewer = ExtendedVisualTreeHelper.GetChildByType(typeof(ScrollViewer), this) as ScrollViewer;

            if (_scrollViewer != null)
            {
                if (NavigationDynamique)
                {
                    // The ScrollViewer's Loaded and every ScrollChanged recompute which buttons
                    // are enabled. The scrollbar is hidden, so horizontal movement is driven by
                    // the buttons.
                    _scrollViewer.Loaded += new RoutedEventHandler(_scrollViewer_Loaded);
                    _scrollViewer.ScrollChanged += new ScrollChangedEventHandler(_scrollViewer_ScrollChanged);
                    _scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
            }
        }

        void _scrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer scv = sender as ScrollViewer;

            AccessNavigation(scv);
        }

        void _scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scv = sender as ScrollViewer;

            AccessNavigation(scv);

        }

        // **************************************************************************
        /// <summary>
        /// Scroll selon mode  (ligne ou page)
        /// </summary>
        // **************************************************************************
        void _bt_Click(object sender, RoutedEventArgs e)
        {
            Lanlavik.Windows.Controls.ExtendedButton bt = sender as Lanlavik.Windows.Controls.ExtendedButton;

            if (_scrollViewer != null)
            {
                // Name is compared with the PART_ constants; a sender with another name does
                // nothing.
                switch (bt.Name)
                {
                    case ElementBtDroite:
                        if (ModeDefilementScrollViewer == ModeDefilement.Ligne)
                            _scrollViewer.LineRight();
                        else
                            _scrollViewer.PageRight();
                        break;
                    case ElementBtGauche:
                        if (ModeDefilementScrollViewer == ModeDefilement.Ligne)
                            _scrollViewer.LineLeft();
                        else
                            _scrollViewer.PageLeft();
                        break;
                }
            }
        }

        // **************************************************************************
        /// <summary>
        /// Méthodes qui appliquent un état géré par IsEnabled attribut sur les control
        /// boutton et scrollViewer
        /// </summary>
        // **************************************************************************

        private void AccessNavigation(ScrollViewer sv)
        {
            // The left button is enabled only when the offset is above 0, and the right button
            // only while the offset is below ScrollableWidth. With ScrollableWidth 300: at offset
            // 0 left is off and right is on; at offset 300 left is on and right is off. Content
            // narrower than the viewport gives ScrollableWidth 0, so both buttons are off.
            if (sv == null)
                return;

            if (sv.HorizontalOffset > 0)
            {
                _btGauche.IsEnabled = true;
            }
            else
            {
                _btGauche.IsEnabled = false;
            }

            if (sv.HorizontalOffset < sv.ScrollableWidth)
            {
                _btDroite.IsEnabled = true;
            }
            else
            {
                _btDroite.IsEnabled = false;
            }
        }
    }
}
