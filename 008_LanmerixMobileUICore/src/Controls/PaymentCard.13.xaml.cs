using System.Runtime.CompilerServices;
using Lanmerix.Mobile.Common.Data;
using Lanmerix.Mobile.Common.Exceptions;
using Lanmerix.Mobile.UI.App.Interfaces;
using Lanmerix.Mobile.UI.App.Services;
using Lanmerix.Mobile.UI.Common.Data;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Core.Popup;
using Lanmerix.Mobile.UI.Model.Exceptions;
using Lanmerix.Mobile.UI.Model.Repository.Setting.Entity.Cache;
using IDispatcher = Microsoft.Maui.Dispatching.IDispatcher;
using Internals = Microsoft.Maui.Controls.Internals;
using Xaml = Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlFilePath("Controls/PaymentCard.xaml")]
public partial class PaymentCard : FormCell
{
}
