// Stands in for the touch assembly's simple-gesture manager (Lanlavik.Windows.Touch.SimpleGestureManager): the attached
// event SimpleGesture, raised on an element when a press and release on it make a tap (moved less than
// MinimumSwipe) or a swipe (its main direction), with the gesture's kind in GestureRoutedEventArgs.TypeGesture.
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    public enum TypeGesture
    {
        SingleTap = 0,
        SwipeLeft = 1,
        SwipeRight = 2,
        SwipeUp = 3,
        SwipeDown = 4
    }

    public class GestureRoutedEventArgs : RoutedEventArgs
    {
        public GestureRoutedEventArgs(RoutedEvent routedEvent, TypeGesture typeGesture) : base(routedEvent)
        {
            TypeGesture = typeGesture;
        }

        public TypeGesture TypeGesture { get; private set; }
    }

    public delegate void GestureRoutedEventHandler(object sender, GestureRoutedEventArgs e);

    public static class SimpleGestureManager
    {
        /// <summary>Distance (in device-independent pixels) under which a press and release is a tap.</summary>
        public const double MinimumSwipe = 30;

        public static readonly RoutedEvent SimpleGestureEvent = EventManager.RegisterRoutedEvent(
            "SimpleGesture", RoutingStrategy.Bubble, typeof(GestureRoutedEventHandler), typeof(SimpleGestureManager));

        private static readonly DependencyProperty DebutProperty =
            DependencyProperty.RegisterAttached("Debut", typeof(Point?), typeof(SimpleGestureManager));

        public static void AddSimpleGestureHandler(DependencyObject d, GestureRoutedEventHandler handler)
        {
            var element = d as UIElement;
            if (element == null) return;
            element.AddHandler(SimpleGestureEvent, handler);
            element.PreviewMouseLeftButtonDown -= Element_Down;
            element.PreviewMouseLeftButtonUp -= Element_Up;
            element.PreviewMouseLeftButtonDown += Element_Down;
            element.PreviewMouseLeftButtonUp += Element_Up;
        }

        public static void RemoveSimpleGestureHandler(DependencyObject d, GestureRoutedEventHandler handler)
        {
            var element = d as UIElement;
            if (element != null) element.RemoveHandler(SimpleGestureEvent, handler);
        }

        private static void Element_Down(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(DebutProperty, e.GetPosition(element));
        }

        private static void Element_Up(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            var debut = (Point?)element.GetValue(DebutProperty);
            element.ClearValue(DebutProperty);
            if (debut == null) return;
            Vector v = e.GetPosition(element) - debut.Value;
            TypeGesture type;
            if (v.Length < MinimumSwipe) type = TypeGesture.SingleTap;
            else if (Math.Abs(v.X) >= Math.Abs(v.Y)) type = v.X < 0 ? TypeGesture.SwipeLeft : TypeGesture.SwipeRight;
            else type = v.Y < 0 ? TypeGesture.SwipeUp : TypeGesture.SwipeDown;
            element.RaiseEvent(new GestureRoutedEventArgs(SimpleGestureEvent, type));
        }
    }
}
