/*
 * Wraps a biometric login outcome as a BiometricResult status plus an optional Data string. The
 * shared Cancelled and Error instances cover outcomes that carry no data. FromData sets the status
 * from whether data arrived, and FromBiometricResult wraps any other status.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanmerix.Mobile.Common
{
    public class BiometricLoginResult
    {
        [SuppressMessage("Microsoft.Naming", 
            "CA1720:Identifier contains type name", 
            MessageId = "Error")]

        [SuppressMessage("Microsoft.Naming", 
            "CA1720:Identifier contains type name", 
            MessageId = "Cancelled")]
        public static BiometricLoginResult Cancelled = new BiometricLoginResult
        {
            Result = BiometricResult.Cancelled
        };

        [SuppressMessage("Microsoft.Naming", 
            "CA1720:Identifier contains type name", 
            MessageId = "Error")]
        [SuppressMessage("Microsoft.Naming", 
            "CA1720:Identifier contains type name", 
            MessageId = "Cancelled")]
        public static BiometricLoginResult Error = new BiometricLoginResult
        {
            Result = BiometricResult.Error
        };

        public BiometricResult Result;
        public string Data;

        /// <summary>
        /// Null data gives Error with null Data; any non-null string gives Success and carries that
        /// string.
        /// </summary>
        public static BiometricLoginResult FromData(string data)
        {
            return new BiometricLoginResult
            {
                Result = data == null ? BiometricResult.Error : BiometricResult.Success,
                Data = data
            };
        }

        /// <summary>
        /// Data stays null whatever the status is.
        /// </summary>
        public static BiometricLoginResult FromBiometricResult(BiometricResult result)
        {
            return new BiometricLoginResult {Result = result};
        }
    }
}
