/*
 * Maps a value linearly from one range to another, clamped to the ends of the output range.
 */
namespace Lanmerix.Mobile.Common
{
    public class Interpolator
    {
        /// <summary>
        /// Example: Map(15, 10, 20, 0, 100) gives delta 0.5 and returns 50, while an input of 5
        /// gives a negative delta and returns 0.
        /// </summary>
        public double Map(double input, double inputMin, double inputMax, double outputMin, double outputMax)
        {
            var inputRange = inputMax - inputMin;
            var outputRange = outputMax - outputMin;
            var delta = (input - inputMin) / inputRange;

            if (delta < 0)
                return outputMin;

            if (delta > 1)
                return outputMax;

            return (outputRange * delta) + outputMin;
        }
    }
}
