// Stands in for the touch assembly's list scroll buttons (Lanlavik.Windows.Touch.ListViewButton): up and down buttons
// (template parts PART_BtUp, PART_BtDown) that scroll the list named by AttachedListView, or the list object given in
// AttachedListViewObject (the till ticket switches it between its lists), a page at a time.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Touch
{
    [TemplatePart(Name = "PART_BtUp", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_BtDown", Type = typeof(ButtonBase))]
    public class ListViewButton : Control
    {
        public static readonly DependencyProperty AttachedListViewProperty =
            DependencyProperty.Register("AttachedListView", typeof(string), typeof(ListViewButton));

        /// <summary>The name of the list these buttons scroll, in the same name scope.</summary>
        public string AttachedListView
        {
            get { return (string)GetValue(AttachedListViewProperty); }
            set { SetValue(AttachedListViewProperty, value); }
        }

        public static readonly DependencyProperty AttachedListViewObjectProperty =
            DependencyProperty.Register("AttachedListViewObject", typeof(object), typeof(ListViewButton));

        /// <summary>The list these buttons scroll, given as the object itself (it wins over AttachedListView).</summary>
        public object AttachedListViewObject
        {
            get { return GetValue(AttachedListViewObjectProperty); }
            set { SetValue(AttachedListViewObjectProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var haut = GetTemplateChild("PART_BtUp") as ButtonBase;
            var bas = GetTemplateChild("PART_BtDown") as ButtonBase;
            if (haut != null) haut.Click += (s, e) => { var sv = Defilement(); if (sv != null) sv.PageUp(); };
            if (bas != null) bas.Click += (s, e) => { var sv = Defilement(); if (sv != null) sv.PageDown(); };
        }

        private ScrollViewer Defilement()
        {
            var liste = AttachedListViewObject as DependencyObject ?? (string.IsNullOrEmpty(AttachedListView) ? null : FindName(AttachedListView) as DependencyObject);
            return ExtendedVisualTreeHelper.GetChildByType(typeof(ScrollViewer), liste) as ScrollViewer;
        }
    }
}
