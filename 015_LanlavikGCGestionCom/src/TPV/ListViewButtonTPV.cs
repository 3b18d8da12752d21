/*
 * Wires a pair of templated up/down buttons to the ScrollViewer of a list view and scrolls it by
 * line or by page on click. The list can be named through AttachedListView, which binds
 * AttachedListViewObject by element name. Changing that object, or loading the control, finds the
 * ScrollViewer in the visual tree and stores it in _scrollViewer. When NavigationDynamique is true
 * at that moment, the ScrollViewer's Loaded and ScrollChanged events call AccessNavigation, which
 * enables each button only while there is room to scroll in its direction.
 */
using Lanlavik.Windows.Touch;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Media;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// GUI permettant de rattacher les boutons Up et Down à la listView cible
    /// </summary>
    [TemplatePart(Name = ElementBtUp, Type = typeof(ExtendedButton))]
    [TemplatePart(Name = ElementBtDown, Type = typeof(ExtendedButton))]
    public class ListViewButtonTPV : Control
    {  
        /// <summary>
        /// Button Up
        /// </summary>
        private const string ElementBtUp = "PART_BtUp";

        /// <summary>
        /// Button Down
        /// </summary>
        private const string ElementBtDown = "PART_BtDown";

        /// <summary>
        /// Button Up template
        /// </summary>
        private Button _btUp;

        /// <summary>
        /// Button Down template
        /// </summary>
        private Button _btDown;

        /// <summary>
        /// ScrollViewer attaché
        /// </summary>
        private ScrollViewer _scrollViewer;

        #region Properties

        #region NavigationDynamique
        /// <summary>
        /// Navigation dynamique
        /// Indique si les boutons Up et Down doivent ê tre "grisés" lorsque on atteint les extrémités.
        /// </summary>
        public bool NavigationDynamique
        {
            // Read only when the ScrollViewer is looked up, so it must be set before the list is
            // attached or the control is loaded for the greying to take effect.
            get { return (bool)GetValue(NavigationDynamiqueProperty); }
            set { SetValue(NavigationDynamiqueProperty, value); }
        }
        /// <summary>
        /// Property Definition NavigationDynamique
        /// </summary>
        public static readonly DependencyProperty NavigationDynamiqueProperty =
            DependencyProperty.Register("NavigationDynamique",typeof(bool),typeof(ListViewButtonTPV),new UIPropertyMetadata(false));
        #endregion

        #region AttachedListViewObject
        /// <summary>
        /// Object listView attaché
        /// </summary>
        public object AttachedListViewObject
        {
            // Normally filled by the ElementName binding that OnAttachedListViewChanged creates,
            // but it can also be set directly to a list object.
            get { return GetValue(AttachedListViewObjectProperty); }
            set { SetValue(AttachedListViewObjectProperty, value); }
        }
        /// <summary>
        /// Property Definitation AttachedListViewObject
        /// </summary>
        public static readonly DependencyProperty AttachedListViewObjectProperty =
            DependencyProperty.Register("AttachedListViewObject", typeof(object), typeof(ListViewButtonTPV), new UIPropertyMetadata(null, OnAttachedListViewObjectChanged));
        /// <summary>
        /// Only an ExtendedListView is handled here; any other object leaves _scrollViewer
        /// unchanged until ListViewButtonTPV_Loaded does its own lookup.
        /// </summary>
        private static void OnAttachedListViewObjectChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var listViewButton = depObj as ListViewButtonTPV;
            if ( listViewButton != null && e.NewValue != e.OldValue)
            {
                //Determination du composant
                var listView = e.NewValue as ExtendedListView;
                if ( listView != null )
                {
                    // The first ScrollViewer found under the list is the one the buttons drive; if
                    // none is found, the field becomes null and clicks do nothing.
                    listViewButton._scrollViewer = ExtendedVisualTreeHelper.GetChildByType(typeof(ScrollViewer),listView) as ScrollViewer;
                    if ( listViewButton._scrollViewer != null && listViewButton.NavigationDynamique)
                    {
                        listViewButton._scrollViewer.Loaded += listViewButton.ScrollViewer_Loaded;
                        listViewButton._scrollViewer.ScrollChanged += listViewButton.ScrollViewer_ScrollChanged;
                    }

                }
            }
        }
        #endregion

        #region AttachedListView
        /// <summary>
        /// ListView attachée
        /// </summary>
        public string AttachedListView
        {
            get { return (string)GetValue(AttachedListViewProperty); }
            set { SetValue(AttachedListViewProperty, value); }
        }
        /// <summary>
        /// Property Definition AttachedListView
        /// </summary>
        public static readonly DependencyProperty AttachedListViewProperty =
            DependencyProperty.Register("AttachedListView", typeof(string), typeof(ListViewButtonTPV), new UIPropertyMetadata(null, OnAttachedListViewChanged));
        /// <summary>
        /// The old binding is cleared first, so renaming the list or setting a null or empty name
        /// doesn't leave the control tied to the previous element; with no name,
        /// AttachedListViewObject falls back to its default of null.
        /// </summary>
        private static void OnAttachedListViewChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var listViewButton = depObj as ListViewButtonTPV;
            if ( listViewButton != null && e.OldValue != e.NewValue)
            {
                //Supprime l'ancien binding
                BindingOperations.ClearBinding(listViewButton, ListViewButtonTPV.AttachedListViewObjectProperty);

                var attachedNameList = (e.NewValue as string);
                if (!string.IsNullOrEmpty(attachedNameList))
                {
                    // The binding has no path, so its value is the named element itself, which
                    // then triggers OnAttachedListViewObjectChanged.
                    var b = new Binding();
                    b.ElementName = attachedNameList;
                    BindingOperations.SetBinding(listViewButton, ListViewButtonTPV.AttachedListViewObjectProperty, b);
                }
            }
        }
        #endregion

        #region ScrollingMode
        /// <summary>
        /// Mode de scrolling
        /// </summary>
        public ScrollingMode ScrollingMode
        {
            // Defaults to Page.
            get { return (ScrollingMode)GetValue(ScrollingModeProperty); }
            set { SetValue(ScrollingModeProperty, value); }
        }
        /// <summary>
        /// Property Definition ScrollingMode
        /// </summary>
        public static readonly DependencyProperty ScrollingModeProperty =
            DependencyProperty.Register("ScrollingMode", typeof(ScrollingMode), typeof(ListViewButtonTPV), new UIPropertyMetadata(ScrollingMode.Page));
        #endregion

        #endregion

        #region DefaultStyleKey
        /// <summary>
        /// Statisque
        /// </summary>
        static ListViewButtonTPV()
        {
            // The default style key is ListViewButton, not this class, so the control uses that
            // type's template, which must contain PART_BtUp and PART_BtDown as ExtendedButton
            // instances.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListViewButtonTPV), new FrameworkPropertyMetadata(typeof(ListViewButton)));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Contructeur
        /// </summary>
        public ListViewButtonTPV()
        {
            // Subscribed here so that the ScrollViewer lookup is repeated on every Loaded event of
            // the control.
            this.Loaded += ListViewButtonTPV_Loaded;
        }
        #endregion

        #region Methods

        /// <summary>
        /// OnApplyTemplate: récuperer les boutons du template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _btUp = GetTemplateChild(ElementBtUp) as ExtendedButton;
            _btDown = GetTemplateChild(ElementBtDown) as ExtendedButton;

            // Click handlers are attached only when both parts exist and are ExtendedButton
            // instances; if either is missing, neither button scrolls.
            if ( _btUp != null && _btDown != null)
            {
                _btDown.Click += Bt_Click;
                _btUp.Click += Bt_Click;
            }
        }

        /// <summary>
        /// Clique sur un bouton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bt_Click(object sender, RoutedEventArgs e)
        {
            // Uses the stored ScrollViewer, so a click made before any lookup has succeeded does
            // nothing.
            var sv = _scrollViewer;
            var button = sender as ExtendedButton;

            if ( sv != null)
            {
                // The sender's Name is matched against the part names, so the template elements
                // must keep exactly the names PART_BtUp and PART_BtDown.
                var status = button.Name;
                switch(status)
                {
                    case ElementBtUp:
                        // ScrollingMode is read at click time, so changing it takes effect on the
                        // next click; values other than Line and Page scroll nothing.
                        switch (ScrollingMode)
                        {
                            case ScrollingMode.Line :
                                sv.LineUp();
                                break;
                            case ScrollingMode.Page :
                                sv.PageUp();
                                break;
                        }
                        break;
                    case ElementBtDown:
                        switch (ScrollingMode)
                        {
                            case ScrollingMode.Line:
                                sv.LineDown();
                                break;
                            case ScrollingMode.Page:
                                sv.PageDown();
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Contrôle chargé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewButtonTPV_Loaded(object sender, RoutedEventArgs e)
        {
            var thisButtonTPV = sender as ListViewButtonTPV;

            if ( thisButtonTPV != null)
            {
                // A DisplayDataItemsControl is first replaced by the ExtendedListView found
                // beneath it; the result, or any other dependency object, is then searched for an
                // ExtendedListView and that list for its ScrollViewer.
                var liste = thisButtonTPV.AttachedListViewObject as DependencyObject;
                if(liste is DisplayDataItemsControl)
                   liste = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedListView), liste);
                if ( liste != null)
                {
                    var listView = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedListView), liste) as ExtendedListView;
                    thisButtonTPV._scrollViewer = ExtendedVisualTreeHelper.GetChildByType(typeof(ScrollViewer), listView) as ScrollViewer;
                    // This subscription mirrors the one in OnAttachedListViewObjectChanged, and
                    // both paths can run for the same control; AccessNavigation only sets enabled
                    // states, so running it more than once gives the same result.
                    if ( thisButtonTPV._scrollViewer != null && thisButtonTPV.NavigationDynamique)
                    {
                        thisButtonTPV._scrollViewer.Loaded += thisButtonTPV.ScrollViewer_Loaded;
                        thisButtonTPV._scrollViewer.ScrollChanged += thisButtonTPV.ScrollViewer_ScrollChanged;
                    }
                }

            }

        }


        /// <summary>
        /// Scrollviewer chargé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            var sv = sender as ScrollViewer;
            // Sets the initial button states as soon as the ScrollViewer is loaded, before any
            // scrolling has happened.
            AccessNavigation(sv);
        }

        /// <summary>
        /// Scroll bar change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Fires on every offset, extent or viewport change, so the states also follow items
            // being added or removed.
            var sv = sender as ScrollViewer;
            AccessNavigation(sv);
        }

        /// <summary>
        /// Toggle Navigation State
        /// </summary>
        /// <param name="sv"></param>
        public void AccessNavigation(ScrollViewer sv)
        {
            //Si pas de scroller alors on à rien à faire
            if( sv == null)
            {
                return;   
            }

            //Activation du button Up

            if(sv.VerticalOffset > 0)
            {
                // A positive offset means some content is hidden above, so Up stays usable; at
                // offset 0 it is greyed out.
                _btUp.IsEnabled = true;          
            }
            else
            {
                _btUp.IsEnabled = false;
            }

            //Activation du button Down

            if (sv.VerticalOffset < sv.ScrollableHeight)
            {
                // ScrollableHeight is the extent minus the viewport: with an extent of 30 and a
                // viewport of 10 it is 20, so Down is enabled at offset 12 and disabled at offset
                // 20. When the content fits, ScrollableHeight is 0 and both buttons are disabled.
                _btDown.IsEnabled = true;
            }
            else
            {
                _btDown.IsEnabled = false;
            }
        }
        #endregion

    }
}
