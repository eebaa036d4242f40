using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Only template properties are declared here; no template is chosen until OnSelectTemplate is
/// overridden.
/// </summary>
public class PayitResultDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate PayitApprovedTemplate { get; set; }
    public DataTemplate PayitRejectedTemplate { get; set; }
    public DataTemplate PayitPaymentNotProcessedTemplate { get; set; }
    public DataTemplate PayitPaymentStatusUnknownTemplate { get; set; }
    public DataTemplate PayitCustomerAbortedJourneyTemplate { get; set; }
    public DataTemplate PayitTechnicalErrorTemplate { get; set; }
    public DataTemplate PayitOtherErrorTemplate { get; set; }
}
