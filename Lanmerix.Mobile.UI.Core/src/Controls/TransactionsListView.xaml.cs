/*
 * Code-behind for a list control built from compiled XAML on top of ExtendedListView.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Views;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransactionsListView : ExtendedListView
{
    public TransactionsListView()
    {
        // Builds the XAML-declared content, so code using its named elements must run after this.
        InitializeComponent();
    }
}
