using System.Runtime.CompilerServices;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Extensions;
using IDispatcher = Microsoft.Maui.Dispatching.IDispatcher;
using Internals = Microsoft.Maui.Controls.Internals;
using Xaml = Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlFilePath("Controls/PaymentCard.xaml")]
public partial class PaymentCard : FormCell
{
}
