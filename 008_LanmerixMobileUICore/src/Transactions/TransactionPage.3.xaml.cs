using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Newtonsoft.Json;
using Lanmerix.Mobile.Common.Utils;
using Lanmerix.Mobile.UI.Common;
using Lanmerix.Mobile.UI.Common.Extensions;
using Lanmerix.Mobile.UI.Common.LogonService;
using Lanmerix.Mobile.UI.Common.Services.SecureRouting;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Core.Faqs;
using Lanmerix.Mobile.UI.Core.Products;
using Lanmerix.Mobile.UI.Core.Support;
using Lanmerix.Mobile.UI.Core.Utility;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Models.CRMFramework;
using Lanmerix.Mobile.UI.Model.Models.Login;
using Lanmerix.Mobile.UI.Model.Models.Statement;
using Lanmerix.Mobile.UI.Model.Models.WhatsApp;
using Microsoft.Maui.Controls.Shapes;
using Lanmerix.Mobile.UI.Model.Models.OfflineAccounts;
using Result = Lanmerix.Mobile.UI.Common.Result;


namespace Lanmerix.Mobile.UI.Core.Transactions;

public partial class TransactionPage : LanmerixContentPage
{
}
