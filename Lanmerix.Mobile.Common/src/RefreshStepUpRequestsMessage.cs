namespace Lanmerix.Mobile.Common
{
    /// <summary>
    /// A message that can be sent by other parts of the app to request the step-ups list refresh.
    /// </summary>
    public class RefreshStepUpRequestsMessage
    {
    }
}
