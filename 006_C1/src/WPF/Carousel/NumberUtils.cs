using System;
using System.Windows;

namespace C1.WPF.Carousel
{
    /// <summary>
    /// Provides common functions and values used by controls that perform
    /// calculations on numbers.
    /// </summary>
    internal static class NumberUtils
    {
        // Constants ==========================================================

        /// <summary>
        /// A NaN double.  Used to indicate no limit in desired sizes.
        /// </summary>
        public const double NotSpecifiedDouble = double.NaN;

        /// <summary>
        /// Calculations on numbers that aren't exactly equal may still contain 
        /// round off error.  To account for it these are the equality tolerances.
        /// </summary>
        private const double EqualityVariance = 1e-10;


        // Fields =============================================================

        /// <summary>
        /// A Size with indicating no specific size was given.
        /// </summary>
        private static readonly Size _notSpecifiedSize = new Size(
            double.NaN, double.NaN);


        // Properties =========================================================

        /// <summary>
        /// Gets a size that indicates no specific size was given.
        /// </summary>
        /// <remarks>
        /// This is useful to indicate that there are no constraints
        /// on the size of an element during layout.
        /// </remarks>
        public static Size NotSpecifiedSize
        {
            get { return _notSpecifiedSize; }
        }


        // Methods ============================================================

        public static bool IsSpecifiedDouble(double d)
        {
            // NaN marks "not specified", and infinities are treated the same way. For example, an
            // infinite layout constraint is not a specified size.
            return !double.IsNaN(d) && !double.IsInfinity(d);
        }

        /// <summary>
        /// Determines if two doubles are approximately equal.
        /// </summary>
        /// <param name="d1">A double to compare.</param>
        /// <param name="d2">A double to compare.</param>
        /// <returns>True if they are equal.</returns>
        public static bool ApproxEqual(double d1, double d2)
        {
            // The check is absolute, not relative. For example, 1.00000000001 and 1.0 differ by
            // 1e-11 and compare equal, while 1e-9 and 0 do not. If either value is NaN the result
            // is always false.
            return Math.Abs(d1 - d2) < EqualityVariance;
        }

        /// <summary>
        /// Determines if two doubles are approximately equal or the first is
        /// smaller than the second.
        /// </summary>
        /// <param name="d1">A double to compare.</param>
        /// <param name="d2">A double to compare.</param>
        /// <returns>
        /// True if they are equal or the first is smaller than the second.
        /// </returns>
        public static bool ApproxEqualOrLess(double d1, double d2)
        {
            // The tolerance comes first, so d1 may be slightly greater than d2 and still pass. For
            // example, d1 = d2 + 5e-11 returns true.
            return (ApproxEqual(d1, d2) || d1 < d2);
        }

        /// <summary>
        /// Determines if two doubles are approximately equal or the first is
        /// larger than the second.
        /// </summary>
        /// <param name="d1">A double to compare.</param>
        /// <param name="d2">A double to compare.</param>
        /// <returns>
        /// True if they are equal or the first is larger than the second.
        /// </returns>
        public static bool ApproxEqualOrGreater(double d1, double d2)
        {
            // This mirrors ApproxEqualOrLess, so d1 may be slightly below d2 and still pass.
            return (ApproxEqual(d1, d2) || d1 > d2);
        }

        /// <summary>
        /// Converts a degree to radian
        /// </summary>
        /// <param name="degrees">The angle measured in degrees</param>
        /// <returns>The angle measured in radians</returns>
        public static double DegreeToRadian(double degrees)
        {
            // For example, 180 becomes π and 90 becomes π/2.
            return (degrees * Math.PI / 180.0);
        }
    }
}
