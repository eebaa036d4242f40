/*
 * Wraps a single status string, with no other fields or logic.
 */
namespace Lanmerix.Mobile.Common.Network;

public class StatusReply
{
    public string Status { get; set; }
}
