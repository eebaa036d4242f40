using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Platform.Droid;

namespace Lanmerix.Mobile.Tests.Droid;

/// <summary>The Android head's platform services on the Android stand-in; its Java libraries keep their files in a temporary folder.</summary>
public class PlatformServicesTests
{
    // The device binding fingerprint is salted with the embedded Constants.json's FingerprintSalt64.
    class Constants : BuildConstantsData { public override string ClientId => null; }
    /// <summary>
    /// Declares no members; it only pairs BuildDataJson with the Constants type above for
    /// BuildData.Load.
    /// </summary>
    class Json : BuildDataJson<Constants> { }

    /// <summary>
    /// Runs once, before the first test, so the storage folder and the build data are in place
    /// before any service reads them.
    /// </summary>
    static PlatformServicesTests()
    {
        Environment.SetEnvironmentVariable("ANDROID_STUB_DATA", Directory.CreateTempSubdirectory("android-stub-").FullName);
        BuildData.Load<Json, Constants>();
    }

    /// <summary>
    /// Each call returns a separate instance, so the reads below come from a different object than
    /// the one that wrote the file.
    /// </summary>
    static PersistentStorage Storage() => new(new DefaultMessengerHub(), new SecureStorageCallback(), null, null);

    /// <summary>
    /// A random name for each test keeps the tests apart inside the shared temporary folder.
    /// </summary>
    static string NewFile() => $"{Guid.NewGuid():N}.dat";

    [Fact]
    public async Task Persistent_storage_reads_back_what_was_written_under_the_passphrase_and_refuses_another()
    {
        var file = NewFile();
        var writer = Storage();
        Assert.True(await writer.OpenAsync(file, "passphrase"));
        Assert.True(await writer.PutDataAsync(file, "key", "value"));
        // WriteAsync saves the opened data under the passphrase; until then, the fresh reader
        // below would have nothing to read.
        await writer.WriteAsync(file, "passphrase");

        var reader = Storage();
        await reader.OpenAsync(file, "passphrase");
        Assert.Equal("value", await reader.GetDataAsync<string>(file, "key"));

        var other = Storage();
        // Opening with the wrong passphrase returns null on reads and false on writes, as the next
        // two assertions check.
        await other.OpenAsync(file, "another");
        Assert.Null(await other.GetDataAsync<string>(file, "key"));
        Assert.False(await other.PutDataAsync(file, "key", "changed"));
    }

    [Fact]
    public async Task Persistent_storage_nuke_removes_the_file()
    {
        var file = NewFile();
        var storage = Storage();
        await storage.OpenAsync(file, "passphrase");
        await storage.PutDataAsync(file, "key", "value");
        await storage.WriteAsync(file, "passphrase");
        Assert.True(await storage.StorageFileExists(file));

        await storage.NukeAsync(file);

        Assert.False(await storage.StorageFileExists(file));
        var reader = Storage();
        await reader.OpenAsync(file, "passphrase");
        // After the file is removed, a fresh instance opened with the right passphrase finds
        // nothing under the key.
        Assert.Null(await reader.GetDataAsync<string>(file, "key"));
    }

    [Fact]
    public void The_device_identifier_is_stable()
    {
        var platform = new PlatformService(new DefaultMessengerHub(), null);
        var identifier = platform.DeviceIdentifier;
        // RegistrationStarted is called between the two reads, so the identifier must survive it
        // and must also match a new PlatformService.
        platform.RegistrationStarted();

        Assert.False(string.IsNullOrEmpty(identifier));
        Assert.Equal(identifier, platform.DeviceIdentifier);
        Assert.Equal(identifier, new PlatformService(new DefaultMessengerHub(), null).DeviceIdentifier);
    }

    [Fact]
    public void An_editor_control_reused_for_another_editor_shows_the_keypad_for_that_editor()
    {
        LanmerixKeyboard.Setup(new Android.App.Activity());
        var keypad = LanmerixKeyboard.Instance;
        var renderer = new Lanmerix.Mobile.Platform.Droid.Renderers.EditorRenderer(Android.App.Application.Context);
        var numeric = new Lanmerix.Mobile.UI.Core.Controls.ExtendedEditor { Keyboard = Keyboard.Numeric };
        // The same renderer is bound to a text editor first and then to a numeric one, as happens
        // when a control is reused.
        renderer.SetElement(new Lanmerix.Mobile.UI.Core.Controls.ExtendedEditor { Keyboard = Keyboard.Text });
        renderer.SetElement(numeric);

        renderer.Control.RequestFocus();
        var shown = keypad.KeyboardView.Keyboard;
        // Calling Show directly gives the keypad for numeric, so an unchanged Keyboard instance
        // shows that focusing the control had already shown that same keypad.
        keypad.Show(numeric);

        Assert.Same(keypad.KeyboardView.Keyboard, shown);
    }

    [Theory]
    [InlineData("", -5706)]
    [InlineData("12345678", -4528)]
    public void Security_native_reports_the_sdk_error_code_when_a_call_fails(string activationCode, int errorCode)
    {
        var security = new SecurityNative();

        Assert.False(security.ValidateSRPUserPasswordChecksum(activationCode));
        // After the failed call, LastErrorCode holds the SDK's code for that failure.
        Assert.Equal(errorCode, security.LastErrorCode);
    }
}
