/*
 * Picks a list row template from each bound item's runtime type. Group headers and refreshing
 * placeholders get their own templates, and every other item uses the plain item template.
 */
using Lanmerix.Mobile.UI.Model.Transactions;

namespace Lanmerix.Mobile.UI.Core.Views;

public class TransactionTemplateSelector : DataTemplateSelector
{
    public DataTemplate GroupHeaderTemplate { get; set; }

    public DataTemplate ItemTemplate { get; set; }

    public DataTemplate RefreshingTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        if (item is TransactionListGroupHeader)
        {
            return GroupHeaderTemplate;
        }

        if (item is RefreshingItem)
        {
            return RefreshingTemplate;
        }

        // Any other object, and a null item too, since both type checks fail for null, falls
        // through to the item template.
        return ItemTemplate;
    }
}
