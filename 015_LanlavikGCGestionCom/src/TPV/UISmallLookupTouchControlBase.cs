/*
 * Touch lookup container that, when CustomContent is set, wraps it in a fixed-height lookup
 * control between page-up and page-down buttons, with a cancel button below. On the first Loaded
 * it finds the list inside that content, lets TouchLookupHelper size it and decide button
 * visibility from the item count, and wires both buttons to page the list's scroll viewer. The
 * fields set by UpdateContent and Loaded are shared with the click handler, so CustomContent has
 * to be set before the control loads for paging to work.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// UISmallLookupTouchControlBase
    /// </summary>
    public class UISmallLookupTouchControlBase : Lanlavik.Windows.Controls.UIFormLookupContainerBase
    {                
        /// <summary>
        /// First ExtendedListView found under Content at load time; it stays null until then, and
        /// while it is null clicks do nothing.
        /// </summary>
        private Lanlavik.Windows.Controls.ExtendedListView _list;
        private Lanlavik.Windows.Controls.ExtendedButton xButtonUp;
        private Lanlavik.Windows.Controls.ExtendedButton xButtonDown;

        public UISmallLookupTouchControlBase():base()
        {            
            this.Loaded += new RoutedEventHandler(UISmallLookupTouchControlBase_Loaded);
        }
        #region EnvironnementGraphique

        /// <summary>
        /// Defaults to null; each change to a UIElement value rebuilds Content through the
        /// callback.
        /// </summary>
        public static readonly DependencyProperty CustomContentProperty =
                DependencyProperty.Register("CustomContent", typeof(UIElement), typeof(UISmallLookupTouchControlBase),
                    new UIPropertyMetadata(null, new PropertyChangedCallback(OnCustomContentPropertyChanged)));

        public UIElement CustomContent
        {
            // Reads and writes CustomContentProperty, so setting this property raises
            // OnCustomContentPropertyChanged and builds the layout.
            get { return (UIElement)this.GetValue(CustomContentProperty); }
            set { this.SetValue(CustomContentProperty, value); }
        }

        public static void OnCustomContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UISmallLookupTouchControlBase uiSmallLookupControlBase = d as UISmallLookupTouchControlBase;

            // Null or non-UIElement values are ignored, which leaves the previous layout in place.
            if (e.NewValue is System.Windows.UIElement)
            {
                uiSmallLookupControlBase.UpdateContent(e.NewValue as System.Windows.UIElement);
            }
        }

        void UISmallLookupTouchControlBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes this setup run only once, so reloading the control never adds
            // the click handlers a second time.
            this.Loaded -= new RoutedEventHandler(UISmallLookupTouchControlBase_Loaded);

            // xButtonUp and xButtonDown exist only after UpdateContent has run. Without a custom
            // content, this block is skipped.
            if (this.DataContext is Lanlavik.Windows.Lookups.Internal.ILookupModule && this.Content != null && xButtonUp != null && xButtonDown != null)
            {
                Lanlavik.Windows.Lookups.Internal.ILookupModule module = this.DataContext as Lanlavik.Windows.Lookups.Internal.ILookupModule;

                _list = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetChildByType(typeof(Lanlavik.Windows.Controls.ExtendedListView), this.Content as DependencyObject) as Lanlavik.Windows.Controls.ExtendedListView;

                // With more than five items the helper shows both buttons and fixes the list
                // height at 69 × 5 − 1 = 344; with three items it collapses them and sets 3 × 69 =
                // 207.
                TouchLookupHelper.GestionVisibiliteBtHautBas(module.Items.Count, xButtonUp, xButtonDown, _list);

                // Handlers are attached only when the paging buttons are shown.
                if (xButtonDown.Visibility == Visibility.Visible && xButtonUp.Visibility == Visibility.Visible)
                {
                    // Evenement sur boutons haut/bas
                    xButtonDown.Click += new RoutedEventHandler(XButtonDownOrUp_Click);
                    xButtonUp.Click += new RoutedEventHandler(XButtonDownOrUp_Click);
                }
            }
        }

        void XButtonDownOrUp_Click(object sender, RoutedEventArgs e)
        {
            Lanlavik.Windows.Controls.ExtendedButton xButton = sender as Lanlavik.Windows.Controls.ExtendedButton;

            if (_list != null)
            {
                ScrollViewer sc = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetChildByType(typeof(ScrollViewer), _list as DependencyObject) as ScrollViewer;
                if (sc != null)
                {
                    // Both buttons share this handler and are told apart by the Name given to them
                    // in UpdateContent.
                    switch (xButton.Name)
                    {
                        case "xButtonUp":
                            // PageUp and PageDown scroll by one viewport height of the list.
                            sc.PageUp();
                            break;
                        case "xButtonDown":
                            sc.PageDown();
                            break;
                        default:

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each call builds a fresh lookup control and replaces Content, discarding any previous
        /// layout and buttons.
        /// </summary>
        private void UpdateContent(UIElement ct)
        {
            Lanlavik.Windows.Controls.UIFormLookupControl uIFormLookupControl = new Lanlavik.Windows.Controls.UIFormLookupControl();
            // The filter and details panes are hidden, leaving only the list.
            uIFormLookupControl.FilterVisibility = Visibility.Collapsed;
            uIFormLookupControl.DetailsVisibility = Visibility.Collapsed;
            uIFormLookupControl.IsWideList = false;

            Lanlavik.Windows.Touch.LookupTouch.SetTransparentLookup(uIFormLookupControl, true);

            StackPanel stackPanel = new StackPanel();
            // Equal min and max of 600 pin the panel height; TouchLookupHelper.HauteurLookup also
            // uses 600 for lists of more than five items.
            stackPanel.MinHeight = (double)600;
            stackPanel.MaxHeight = (double)600;

            Image imgUp = new Image();
            // A resource reference resolves the icon by key at run time and follows later changes
            // to that resource.
            imgUp.SetResourceReference(Image.SourceProperty, "IconePrecedentHaut");
            imgUp.Width = 32;
            imgUp.Height = 32;
            xButtonUp = new Lanlavik.Windows.Controls.ExtendedButton()
            {
                Height = 43,
                Width = 300,
                Margin = new System.Windows.Thickness(0, 2, 0, 2),
                Name = "xButtonUp",
                Content = imgUp
            };
            stackPanel.Children.Add(xButtonUp);
            stackPanel.Children.Add(ct);

            Image imgDown = new Image();
            imgDown.SetResourceReference(Image.SourceProperty, "IconeSuivantBas");
            imgDown.Width = 32;
            imgDown.Height = 32;
            xButtonDown = new Lanlavik.Windows.Controls.ExtendedButton()
            {
                Height = 43,
                Width = 300,
                Margin = new System.Windows.Thickness(0, 0, 0, 2),
                Name = "xButtonDown",
                Content = imgDown
            };
            stackPanel.Children.Add(xButtonDown);

            // Ajout bouton annuler
            Lanlavik.Windows.Controls.ExtendedButton xButtonAnnuler = new Lanlavik.Windows.Controls.ExtendedButton()
            {
                Height = 43,
                Width = 125,
                Margin = new System.Windows.Thickness(0, 10, 0, 2),
                Name = "xButtonDown",
                Command = Lanlavik.Windows.Input.UICommands.Cancel
            };
            // IsCancel lets the Escape key trigger this button, in addition to its Cancel command.
            xButtonAnnuler.IsCancel = true;
            xButtonAnnuler.Type = Lanlavik.Windows.Controls.ExtendedButtonType.Cancel;
            stackPanel.Children.Add(xButtonAnnuler);

            uIFormLookupControl.Content = stackPanel;

            // Setting Content here is what lets the Loaded check find a non-null Content.
            Content = uIFormLookupControl;
        }

        #endregion

    }
}
