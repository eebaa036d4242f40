/*
 * Exercises MockSecurityProvider's mock passcodes, activation code and attempt counting, and
 * PasscodeService's saving and loading, with hand-written fakes in place of the session, API and
 * storage. The provider gets a Session that records each account passed to DevLoginAsync, and an
 * API fake whose Login returns a Reply built from loginError; its other dependencies are null.
 * PasscodeService gets a real messenger hub, an in-memory storage that enforces passphrases, and a
 * platform fake that answers only the device fingerprint.
 */
using System.Reflection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Tests.Common;

public class MockSecurityProviderTests
{
    readonly List<string> logins = new();
    /// <summary>
    /// Null makes Login succeed; otherwise it names the error of a failing Reply. The API fake
    /// reads it when Login is called, not when the provider is built.
    /// </summary>
    string? loginError;

    // DefaultSessionService needs BuildData (the embedded Constants.json) loaded, so a session fake records the login.
    MockSecurityProvider Provider() => new(new Session(logins),
        Fake.Of<ILanmerixApi>(m => m.Name == "Login" ? Task.FromResult<IApiResult<LoginDetails>>(new Reply(loginError)) : null),
        null, null, null, null, null);

    [Theory]
    [InlineData("11111", "1")]
    [InlineData("11115", "5")]
    [InlineData("11119", "9")]
    public async Task Passcode_1111_and_a_fifth_digit_logs_in_to_that_mock_account_and_resets_attempts(string passcode, string account)
    {
        var provider = Provider();
        // A try with 22222 comes first, so that 5 remaining after the good passcode shows a reset
        // rather than an untouched counter.
        await provider.PerformLoginAsync("22222", PinEntryMethod.Manual);

        Assert.Equal(SecurityLoginResult.OK, await provider.PerformLoginAsync(passcode, PinEntryMethod.Manual));
        Assert.Equal([account], logins);
        Assert.Equal(5, await provider.GetAttemptsRemaining(SecurityItem.Login));
    }

    /// <summary>
    /// Wrong passcodes give NotValid and 99999 gives TooWeak. With 11111 the Login error name
    /// decides: AccountBlackListed and UserRevoked give the two blacklist results, and any other
    /// name gives NotValid.
    /// </summary>
    [Theory]
    [InlineData("11112", null, SecurityValidatePinResult.OK)]
    [InlineData("99999", null, SecurityValidatePinResult.TooWeak)]
    [InlineData("21111", null, SecurityValidatePinResult.NotValid)]
    [InlineData("", null, SecurityValidatePinResult.NotValid)]
    [InlineData("11111", "AccountBlackListed", SecurityValidatePinResult.AccountBlacklisted)]
    [InlineData("11111", "UserRevoked", SecurityValidatePinResult.DeviceBlacklisted)]
    [InlineData("11111", "Other", SecurityValidatePinResult.NotValid)]
    public async Task ValidatePin_accepts_1111_refuses_weak_and_wrong_passcodes_and_reports_blacklisting(string passcode, string? error, SecurityValidatePinResult expected)
    {
        loginError = error;

        Assert.Equal(expected, await Provider().ValidatePin(passcode, PinEntryMethod.Manual));
    }

    [Theory]
    [InlineData("19270000", false)]
    [InlineData("12345678", true)]
    [InlineData("00000000", true)]
    public async Task Activation_code_19270000_is_refused_and_any_other_accepted(string code, bool accepted)
    {
        Assert.Equal(accepted, await Provider().ValidateActivationCode(code));
    }

    [Theory]
    [InlineData(SecurityItem.Login)]
    [InlineData(SecurityItem.ActivationCode)]
    public async Task Each_refused_try_counts_until_none_remain(SecurityItem item)
    {
        var provider = Provider();

        // Six refusals against a limit of 5: attempts made keeps counting up to 6, while remaining
        // stops at 0, as Math.Max(0, 5 - 6) gives.
        for (int tries = 1; tries <= 6; tries++)
        {
            if (item == SecurityItem.Login)
            {
                Assert.Equal(SecurityLoginResult.InvalidPin, await provider.PerformLoginAsync("21111", PinEntryMethod.Manual));
            }
            else
            {
                Assert.False(await provider.ValidateActivationCode("19270000"));
            }
            Assert.Equal(tries, await provider.GetAttemptsMade(item));
            Assert.Equal(Math.Max(0, 5 - tries), await provider.GetAttemptsRemaining(item));
        }
        // No refused try may reach DevLoginAsync.
        Assert.Empty(logins);
    }

    class Session(List<string> logins) : ISessionService
    {
        public string Login => logins.LastOrDefault();
        public Task DevLoginAsync(ILanmerixApi api, string login)
        {
            logins.Add(login);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A null error name gives a 200 reply with an empty LoginDetails; any name gives a 400 with an
    /// ApiError carrying that name.
    /// </summary>
    record Reply(string? ErrorName) : IApiResult<LoginDetails>
    {
        public int? StatusCode => ErrorName is null ? 200 : 400;
        public bool HasResponse => ErrorName is null;
        public LoginDetails Response => HasResponse ? new LoginDetails() : null;
        public bool IsApiResult => HasResponse;
        public ResultStatus Status => HasResponse ? ResultStatus.ApiResult : ResultStatus.ApiError;
        public ApiError Error => HasResponse ? null : new ApiError { ErrorName = ErrorName };
        public DateTime TimeStamp => DateTime.Now;
    }
}

public class PasscodeServiceTests
{
    readonly MemoryStorage storage = new();
    readonly DefaultMessengerHub hub = new();
    /// <summary>
    /// The fingerprint comes from the DeviceFingerprint getter, which reaches the proxy as
    /// get_DeviceFingerprint; every other member answers null.
    /// </summary>
    PasscodeService Service() => new(hub, storage, Fake.Of<IPlatformService>(m => m.Name == "get_DeviceFingerprint" ? "fingerprint" : null));

    /// <summary>
    /// A null passphrase means the device fingerprint on both save and load, so fingerprint and
    /// null are interchangeable. A wrong passphrase loads null instead of throwing.
    /// </summary>
    [Theory]
    [InlineData("secret", "secret", "12345")]
    [InlineData(null, "fingerprint", "12345")]
    [InlineData("fingerprint", null, "12345")]
    [InlineData("secret", null, null)]
    public async Task A_saved_passcode_replaces_the_last_and_opens_with_its_passphrase_or_by_default_the_device_fingerprint(string? saveWith, string? loadWith, string? expected)
    {
        var service = Service();
        // The first passcode is saved under another passphrase, so each case passes only if the
        // second save replaces both the value and the passphrase.
        await service.SavePasscodeAsync("54321", "old");

        await service.SavePasscodeAsync("12345", saveWith);

        Assert.True(await service.HasPasscodeStoredAsync());
        Assert.Equal(expected, await service.LoadPasscodeAsync(loadWith));
    }

    [Fact]
    public async Task A_fingerprint_change_clears_the_passcode()
    {
        var service = Service();
        await service.SavePasscodeAsync("12345", null);

        await hub.BroadcastAsync(new FingerprintsChangedMessage());

        Assert.False(await service.HasPasscodeStoredAsync());
        Assert.Null(await service.LoadPasscodeAsync(null));
    }

    // Each open reads the written file again and needs the passphrase it was written with.
    class MemoryStorage : PersistentStorageBase
    {
        /// <summary>
        /// Holds the last written content and its passphrase for each file, kept apart from the
        /// base's storageFiles, which holds only the currently opened copy.
        /// </summary>
        readonly Dictionary<string, (string Passphrase, Dictionary<string, string> Data)> written = new();

        Dictionary<string, string> Opened(string file) => (Dictionary<string, string>)storageFiles[file];

        /// <summary>
        /// Each open first drops the opened copy. A file never written opens empty under any
        /// passphrase; a written file opens only with the same passphrase, and otherwise it stays
        /// closed, so reads give default.
        /// </summary>
        protected override Task<bool> OpenImplAsync(string file, string passphrase)
        {
            storageFiles.Remove(file);
            var ok = !written.TryGetValue(file, out var w) || w.Passphrase == passphrase;
            if (ok)
            {
                // When nothing was written, w is the default tuple and its Data is null, hence the
                // empty dictionary.
                storageFiles[file] = new Dictionary<string, string>(w.Data ?? new());
            }
            return Task.FromResult(ok);
        }

        protected override Task NukeImplAsync(string file)
        {
            written.Remove(file);
            storageFiles.Remove(file);
            return Task.CompletedTask;
        }

        protected override Task<T> GetDataImplAsync<T>(string file, string key) =>
            Task.FromResult(storageFiles.ContainsKey(file) && Opened(file).TryGetValue(key, out var v) ? Deserialise<T>(v) : default);

        /// <summary>
        /// Opened throws for a file that is not currently open, so removes and puts need a
        /// successful open first.
        /// </summary>
        protected override Task RemoveDataImplAsync(string file, string key) => Task.FromResult(Opened(file).Remove(key));

        protected override Task<bool> PutDataImplAsync<T>(string file, string key, T data)
        {
            Opened(file)[key] = Serialise(data);
            return Task.FromResult(true);
        }

        protected override Task WriteImplAsync(string file, string passphrase)
        {
            // This is a copy, so puts after this write change nothing stored until the next write.
            written[file] = (passphrase, new Dictionary<string, string>(Opened(file)));
            return Task.CompletedTask;
        }

        protected override Task<bool> StorageFileExistsImplAsync(string file) => Task.FromResult(written.ContainsKey(file));
    }
}

// Answers an interface's calls from one function of the called method (null for the rest).
public class Fake : DispatchProxy
{
    Func<MethodInfo, object> answer;

    public static T Of<T>(Func<MethodInfo, object> answer)
    {
        // DispatchProxy builds a type that derives from Fake and implements T, so T must be an
        // interface, and the cast through object reaches the answer field.
        var fake = Create<T, Fake>();
        ((Fake)(object)fake).answer = answer;
        return fake;
    }

    protected override object Invoke(MethodInfo method, object[] args) => answer(method);
}
