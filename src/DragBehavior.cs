/*
 * Lets a window be moved by pressing the left mouse button anywhere on it, when the behavior is
 * attached to that Window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace ObriRa.Common
{
    public class DragBehavior : Behavior<UIElement>
    {
        Window _parentWindow;

        protected override void OnAttached()
        {
            _parentWindow = AssociatedObject as Window;
            // Attached to anything that isn't a Window, the behavior hooks no handler and does
            // nothing.
            if (_parentWindow == null)
            {
                return;
            }
            AssociatedObject.MouseLeftButtonDown += _associatedObject_MouseLeftButtonDown;
        }
        void _associatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, which holds inside this handler.
            _parentWindow.DragMove();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= _associatedObject_MouseLeftButtonDown;
            _parentWindow = null;
        }
    }
}
