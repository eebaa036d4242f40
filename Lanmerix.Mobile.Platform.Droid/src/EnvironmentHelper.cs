using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Hosting;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Makes the app's configuration and host environment visible to the process as environment
/// variables (a configuration section separator ':' becomes '__', as .NET reads them back).
/// </summary>
public class EnvironmentHelper
{
    private readonly IConfiguration configuration;
    private readonly MauiHostEnvironment environment;

    public EnvironmentHelper(IConfiguration configuration, MauiHostEnvironment environment)
    {
        this.configuration = configuration;
        this.environment = environment;
    }

    public void SetEnvironmentVariables()
    {
        Environment.SetEnvironmentVariable("DOTNET_ENVIRONMENT", environment.EnvironmentName);
        foreach (var (key, value) in configuration.AsEnumerable())
            if (value != null)
                Environment.SetEnvironmentVariable(key.Replace(":", "__"), value);
    }
}
