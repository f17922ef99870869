using System;
using System.Windows;

namespace SolroTro
{
    /// <summary>Provides a small helper class for raising routed events.</summary>
    public static class RoutedEventHelper
    {
        /// <summary>Raises an event directly on an object that is either a <see cref="T:UIElement" /> or a
        /// <see cref="T:ContentElement" />.</summary>
        /// <param name="target">The object that actually originates the event. The event is raised directly on this object.</param><param name="args">The invocation data for the event being invoked.</param>
        internal static void RaiseEvent(DependencyObject target, System.Windows.RoutedEventArgs args)
        {
            // Only UIElement and ContentElement expose RaiseEvent. Any other DependencyObject, or
            // null, matches neither check, so the event is not raised and no error occurs.
            if (target is System.Windows.UIElement)
                (target as System.Windows.UIElement).RaiseEvent(args);
            
            else if (target is System.Windows.ContentElement)
               (target as System.Windows.ContentElement).RaiseEvent(args);
        }

        /// <summary>Adds a handler for the specified routed event.</summary>
        /// <param name="element">The element that is the set when the event handler is invoked.</param>
        /// <param name="routedEvent">The routed event to attach the handler to.</param>
        /// <param name="handler">The handler specification.</param>
        public static void AddHandler(DependencyObject element, RoutedEvent routedEvent, Delegate handler)
        {
            // The handler must match the routed event's handler type, or WPF throws. Elements of
            // other types, or null, get no handler and raise no error.
            if (element is System.Windows.UIElement)
                (element as System.Windows.UIElement).AddHandler(routedEvent, handler);
            
            else if (element is System.Windows.ContentElement)
                (element as System.Windows.ContentElement).AddHandler(routedEvent, handler);
        }

        /// <summary>Removes the routed event handler for the specified routed event.</summary>
        /// <param name="element">The element that has the routed event handler to remove.</param>
        /// <param name="routedEvent">The routed event to remove.</param>
        /// <param name="handler">The handler to remove.</param>
        public static void RemoveHandler(DependencyObject element, RoutedEvent routedEvent, Delegate handler)
        {
            // Pass the same delegate that was added. Removing a handler that was never attached,
            // or using another element type, does nothing.
            if (element is System.Windows.UIElement)
                (element as System.Windows.UIElement).RemoveHandler(routedEvent, handler);
            
            else if (element is System.Windows.ContentElement)
               (element as System.Windows.ContentElement).RemoveHandler(routedEvent, handler);
        }
    }
}
