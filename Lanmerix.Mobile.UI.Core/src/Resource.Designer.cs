#pragma warning disable CS1591

namespace Lanmerix.Mobile.UI.Core {
    public class Resource : _Microsoft.Android.Resource.Designer.Resource {
        public Resource() {
        }
    }
}
#pragma warning restore CS1591
