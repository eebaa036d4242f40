// Stand-in for _Microsoft.Android.Resource.Designer.Resource, the resource class the .NET Android
// build generates; binding libraries derive their Resource class from it.
namespace _Microsoft.Android.Resource.Designer;

public partial class Resource
{
}
