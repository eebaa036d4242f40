/*
 * Keeps a pending universal-link URI and dispatches it once. It finds the type whose
 * UniversalLinkAttribute path matches the URI's local path, then invokes a generic method marked
 * with UniversalLinkActionAttribute on the view model's base class. After a dispatch the link
 * counts as handled until Reset clears it.
 */
using System.Reflection;

namespace Lanmerix.Mobile.Common;

[AttributeUsage(
    AttributeTargets.Method,
    Inherited = false,
    AllowMultiple = false)]
public sealed class UniversalLinkActionAttribute : Attribute
{
    public UniversalLinkActionAttribute()
    {
    }
}

public class UniversalLinkService
{
    bool actioned = false;

    public Uri UniversalUri { get; set; }

    /// <summary>
    /// This is false once the link has been dispatched, even while UniversalUri is still set.
    /// </summary>
    public bool HasUniversalUri => UniversalUri is not null && !actioned;

    public void Reset()
    {
        UniversalUri = null;
        actioned = false;
    }

    public async Task<bool> ShowUniversalLinkPage(object pageViewModel)
    {
        // Types are searched only in the view model's assembly; SingleOrDefault throws if two
        // types share the path when case is ignored.
        if (HasUniversalUri)
        {
            // grab the class type
            var classType = pageViewModel.GetType().Assembly
                                .GetTypes()
                                .SingleOrDefault(type => UniversalUri.LocalPath.Equals(type
                                                                                            .GetCustomAttribute<UniversalLinkAttribute>()
                                                                                            ?.Path,
                                                                                       StringComparison.OrdinalIgnoreCase));

            if (classType is not null)
            {
                // Only the direct base type is searched, and Single throws unless exactly one
                // non-public instance method there carries the marker.
                var method = pageViewModel.GetType()
                                .BaseType
                                .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                                .Single(a => a.CustomAttributes.Any(__ => __.AttributeType == typeof(UniversalLinkActionAttribute)))
                                .MakeGenericMethod(new[] { classType });

                // This is set before invoking, so a throwing action is not retried.
                actioned = true;

                // The method receives one null argument and must return a Task.
                await (Task)method.Invoke(pageViewModel, new object[1]);
                return true;
            }
        }
        // False means there was no URI, it was already dispatched, or no type matched.
        return false;
    }
}
