using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Newtonsoft.Json;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Model;
using Microsoft.Maui.Controls.Shapes;
using Result = Lanmerix.Mobile.UI.Common.Result;


namespace Lanmerix.Mobile.UI.Core.Transactions;

public partial class TransactionPage : LanmerixContentPage
{
}
