/*
 * Code-behind whose constructor only loads the page's XAML-defined content.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PromiseToPayV2;

public partial class WhatIsAPromisePage : LanmerixContentPage
{
    public WhatIsAPromisePage()
    {
        // Builds the markup's visual tree; without it the page shows nothing.
        InitializeComponent();
    }
}
