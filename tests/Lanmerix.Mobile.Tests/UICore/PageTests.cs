using System.Reflection;
using Lanmerix.Mobile.UI.Core;
using Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.Tests.UICore;

[Collection("App")]
public class PageTests(AppHost host)
{
    /// <summary>Every page, view, cell and dictionary written in XAML inflates with the app's resources.</summary>
    [Fact]
    public void Every_XAML_type_can_be_created()
    {
        // Only concrete types with a parameterless constructor can be made by
        // Activator.CreateInstance, and App itself is left out.
        var types = typeof(App).Assembly.GetTypes()
            .Where(t => t.GetCustomAttribute<XamlFilePathAttribute>() != null && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(App))
            .ToList();
        // Each failure is collected rather than thrown, so one run lists every type that fails to
        // inflate.
        var failures = host.Ui.Invoke(() => types.Select(type =>
        {
            // Activator wraps a constructor's exception in a TargetInvocationException, so the
            // inner message is the one the XAML load raised.
            try { Activator.CreateInstance(type); return null; }
            catch (Exception e) { return $"{type.Name}: {(e.InnerException ?? e).Message}"; }
        }).Where(f => f != null).ToList());

        // This guards against the filter silently matching too few types.
        Assert.True(types.Count > 150, $"{types.Count} XAML types");
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }
}
