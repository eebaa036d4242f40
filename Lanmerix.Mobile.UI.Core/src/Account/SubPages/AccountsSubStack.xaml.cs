/*
 * A StackLayout whose children come from its paired XAML, built during construction.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Account.SubPages;

public partial class AccountsSubStack : StackLayout {
    public AccountsSubStack() {
        // Named XAML elements stay null until this call has run.
        InitializeComponent();
    }
}
