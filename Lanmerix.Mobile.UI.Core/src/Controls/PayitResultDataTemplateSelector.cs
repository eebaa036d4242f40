/*
 * Picks the DataTemplate for each Payit result view model by its runtime type, so one host can
 * show every result outcome.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Chooses the template for each Payit result view model by its type.
/// </summary>
public class PayitResultDataTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// A property that is left unset stays null, and the selector then returns null for items of
    /// the matching type.
    /// </summary>
    public DataTemplate PayitApprovedTemplate { get; set; }
    public DataTemplate PayitRejectedTemplate { get; set; }
    public DataTemplate PayitPaymentNotProcessedTemplate { get; set; }
    public DataTemplate PayitPaymentStatusUnknownTemplate { get; set; }
    public DataTemplate PayitCustomerAbortedJourneyTemplate { get; set; }
    public DataTemplate PayitTechnicalErrorTemplate { get; set; }
    public DataTemplate PayitOtherErrorTemplate { get; set; }

    /// <summary>
    /// Arms are tested in order, so a subclass of a listed view model takes that type's template;
    /// any other item, including null, gets PayitOtherErrorTemplate.
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => item switch
    {
        PayitApprovedViewModel => PayitApprovedTemplate,
        PayitRejectedViewModel => PayitRejectedTemplate,
        PayitNotProcessedViewModel => PayitPaymentNotProcessedTemplate,
        PayitStatusUnknownViewModel => PayitPaymentStatusUnknownTemplate,
        PayitCustomerAbortedJourneyViewModel => PayitCustomerAbortedJourneyTemplate,
        PayitTechnicalErrorViewModel => PayitTechnicalErrorTemplate,
        _ => PayitOtherErrorTemplate
    };
}
