/*
 * A page whose constructor only loads its XAML-defined layout through InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.CreditLimit;

public partial class CreditLimitDecreasePage : LanmerixContentPage
{
	public CreditLimitDecreasePage()
	{
        InitializeComponent();
    }
}
