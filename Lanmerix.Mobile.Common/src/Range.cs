/*
 * Linear interpolation between Start and End by a fraction from 0 to 1.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    /// <summary>
    /// A range of values.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Start of the range.
        /// </summary>
        public double Start { get; }

        /// <summary>
        /// End of the range.
        /// </summary>
        public double End { get; }

        public Range(double start, double end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// For example Start 10, End 20 and fraction 0.25 give 12.5; an End below Start gives a
        /// decreasing scale. Fractions outside 0 to 1 throw.
        /// </summary>
        public double GetValue(double percentFraction)
        {
            if (percentFraction < 0.0 || percentFraction > 1.0)
            {
                throw new ArgumentOutOfRangeException("percentFraction", "percentFraction must be between 0.0 and 1.0");
            }

            return Convert(0d, 1d, Start, End, percentFraction);
        }

        /// <summary>
        /// Maps a value from one range onto another; with oldMin 0 and oldMax 1 it reduces to
        /// newMin + value × (newMax − newMin).
        /// </summary>
        private static double Convert(double oldMin, double oldMax, double newMin, double newMax, double value)
        {
            return (((value - oldMin) / (oldMax - oldMin)) * (newMax - newMin)) + newMin;
        }
    }
}
