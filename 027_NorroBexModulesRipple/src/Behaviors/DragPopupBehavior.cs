/*
 * Lets the user drag a Popup with the left mouse button by shifting its HorizontalOffset and
 * VerticalOffset by how far the pointer moved in screen coordinates. Button-down records the start
 * point and captures the mouse on the popup's Child. Move applies the distance only while the
 * button flag is set, and button-up clears the flag and releases capture. The three handlers are
 * hooked when the behavior is attached and unhooked when it detaches.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NorroBex.Modules.Ripple.Behaviors
{
    /// <summary>
    /// ロードセル計測ポップアップ D&D 移動対応ビヘイビア
    /// </summary>
    public class DragPopupBehavior : Behavior<Popup>
    {
        /// <summary>
        /// True between button-down and button-up; MouseMove does nothing while it is false.
        /// </summary>
        private bool _mouseDown;

        /// <summary>
        /// Last pointer position in screen coordinates; each move adds the difference to the
        /// offsets and then replaces it, so going from (100,50) to (104,47) shifts the popup by
        /// (4,-3).
        /// </summary>
        private Point _oldPosition;
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove += AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;

            base.OnDetaching();
        }

        private void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = false;
            AssociatedObject.Child.ReleaseMouseCapture();
        }

        private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_mouseDown) return;

            // Converted to screen coordinates because the popup itself moves, and a position taken
            // relative to it would shift with every step.
            var newPosition = AssociatedObject.PointToScreen(e.GetPosition(AssociatedObject));
            var move = newPosition - _oldPosition;
            _oldPosition = newPosition;

            AssociatedObject.HorizontalOffset += move.X;
            AssociatedObject.VerticalOffset += move.Y;
        }

        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = true;
            _oldPosition = AssociatedObject.PointToScreen(e.GetPosition(AssociatedObject));
            // Capturing on the Child keeps move and up events arriving when a fast drag leaves the
            // popup's area.
            AssociatedObject.Child.CaptureMouse();
        }
    }
}
