using System.Diagnostics;

namespace Lanmerix.Mobile.Tests.Jobs;

/// <summary>
/// One phone (its data folder) with the app on it, used as a person would: each Run starts the
/// program (stubs/Device), types the commands, quits, and gives back the last screen it printed.
/// </summary>
public sealed class Phone : IDisposable
{
    public string Data { get; } = Directory.CreateTempSubdirectory("phone-").FullName;

    public string Transcript { get; private set; }

    /// <summary>What a person answers on a fresh device before the terms: the app's location notice and Android's dialog, the app's phone-state page and Android's dialog.</summary>
    public static readonly string[] Permissions = ["tap Continue", "tap Allow", "tap Continue", "tap Allow"];

    /// <summary>What a person does to register a fresh device (permissions, terms, phone, activation code, passcode 11111, fingerprint login left off, card check).</summary>
    public static readonly string[] Registration =
    [
        .. Permissions, "tap Accept", "tap Register", "type Mobile number 07700900123", "tap Next", "type Activation code 12345678", "tap Next",
        "tap Continue", .. Enumerable.Repeat("tap 1", 10), "tap Next",
        "type Card number 4111111111111111", "type Security code 123", "tap Next", "type DD/MM/YYYY 01/01/1980", "tap Next",
        "tap *********567", "type Activation code 123456", "tap Next", "tap Apply my increase.", "tap Next", "tap Continue", "tap Close",
    ];

    static readonly Lazy<Phone> registered = new(() =>
    {
        var phone = new Phone();
        phone.Run(Registration);
        return phone;
    });

    /// <summary>A device registered once (per test run), then copied: each test gets its own.</summary>
    public static Phone Registered() => CopyOf(registered.Value);

    /// <summary>Logging in: the passcode's digits on the keypad.</summary>
    public static string[] LogIn(string passcode) => passcode.Select(digit => $"tap {digit}").ToArray();

    /// <summary>A copy of another phone's data: the same device, as it was left.</summary>
    public static Phone CopyOf(Phone other)
    {
        var phone = new Phone();
        foreach (var file in Directory.EnumerateFiles(other.Data, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(phone.Data, Path.GetRelativePath(other.Data, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        return phone;
    }

    public string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Device.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["ANDROID_STUB_DATA"] = Data;
        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEndAsync();
        var errors = process.StandardError.ReadToEndAsync();
        foreach (var command in commands.Append("quit"))
            process.StandardInput.WriteLine(command);
        process.StandardInput.Close();
        if (!process.WaitForExit(180_000))
            process.Kill(true);
        Transcript = output.Result + errors.Result;

        // A command the screen could not take fails the run, with what the phone showed.
        var refused = Transcript.Split('\n').FirstOrDefault(l => l.StartsWith("tap: no ") || l.StartsWith("type: no ") || l.StartsWith("drag: no ") || l.StartsWith("hold: no ") || l.StartsWith("go: no ") || l.StartsWith("! error"));
        Assert.True(refused is null, $"{refused}\n{Transcript}");
        var screens = output.Result.Split("\n> ");
        return screens[^2];
    }

    public void Dispose() => Directory.Delete(Data, true);
}
