/*
 * Pairs a step-up request ID with a timestamp.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

public class StepUpViewing
{
    public string StepUpRequestId { get; set; }
    public DateTime TimeStamp { get; set; }
}
