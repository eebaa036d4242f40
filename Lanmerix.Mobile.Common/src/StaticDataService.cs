using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common;

/// <summary>
/// Small app values kept across runs (the accepted terms version, the mock registration flag),
/// held in one storage file opened with the device fingerprint like the app's other files.
/// SetKeyAsync and the terms setter change memory only; SaveAsync writes the file.
/// </summary>
public class StaticDataService : IStaticDataService, IWritableStaticDataService
{
    private const string Filename = "StaticData.dat";
    private const string Key = "values";
    private const string TermsKey = "LatestTermsAcceptedVersion";

    private readonly IPlatformService platform;
    private readonly IPersistentStorage storage;
    private Dictionary<string, string> values;

    public StaticDataService(IPlatformService platform, IPersistentStorage storage)
    {
        this.platform = platform;
        this.storage = storage;
    }

    public string LatestTermsAcceptedVersion
    {
        get => Values.GetValueOrDefault(TermsKey);
        set => Values[TermsKey] = value;
    }

    /// <summary>
    /// The start reads the terms version synchronously, so the first use loads the file on a pool
    /// thread and waits for it.
    /// </summary>
    private Dictionary<string, string> Values => values ??= Task.Run(ReadAsync).GetAwaiter().GetResult();

    private async Task<Dictionary<string, string>> ReadAsync()
    {
        if (!await storage.OpenAsync(Filename, platform.DeviceFingerprint))
            return new Dictionary<string, string>();
        return await storage.GetDataAsync<Dictionary<string, string>>(Filename, Key) ?? new Dictionary<string, string>();
    }

    public async Task SaveAsync()
    {
        if (await storage.OpenAsync(Filename, platform.DeviceFingerprint) && await storage.PutDataAsync(Filename, Key, Values))
            await storage.WriteAsync(Filename, platform.DeviceFingerprint);
    }

    public Task ClearAsync()
    {
        values = new Dictionary<string, string>();
        return storage.NukeAsync(Filename);
    }

    public Task SetKeyAsync(string key, string value)
    {
        Values[key] = value;
        return Task.CompletedTask;
    }

    public Task<string> GetKeyAsync(string key) => Task.FromResult(Values.GetValueOrDefault(key));
}
