/*
 * Makes the generated Android resource IDs available as Resource in this namespace.
 */
namespace Lanmerix.Mobile.Platform.Droid
{
    public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
    {
    }
}
