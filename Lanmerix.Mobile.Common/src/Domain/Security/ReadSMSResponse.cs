/*
 * Reports only whether an SMS message was received.
 */
namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class ReadSMSResponse
    {
        public bool MessageReceived { get; set; }
    }
}
