/*
 * Wraps a PathGeometry and passes its bounds, its point and tangent lookup by length fraction, and
 * the geometry itself straight through to the wrapped instance.
 */
using System.Windows.Media;
using System.Windows;
namespace C1.WPF.Carousel
{
    internal class UnifiedGeometry
    {
        readonly PathGeometry _pathGeometry;

        public UnifiedGeometry(PathGeometry geometry)
        {
            this._pathGeometry = geometry;
        }

        public Rect Bounds
        {
            get
            {
                return _pathGeometry.Bounds;
            }
        }

        /// <summary>
        /// Progress is a fraction of the path's total length, so 0.5 returns the midpoint and its
        /// tangent direction.
        /// </summary>
        public void GetPointAtFractionLength(double progress, out Point point, out Point tangent)
        {
            _pathGeometry.GetPointAtFractionLength(progress, out point, out tangent);
        }

        public PathGeometry PathGeometry
        {
            get
            {
                return _pathGeometry;
            }
        }
    }
}
