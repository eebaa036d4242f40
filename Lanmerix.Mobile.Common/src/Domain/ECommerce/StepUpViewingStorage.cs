/*
 * Keeps a list of viewed step-up request ids under one key in one storage file, opened with the
 * device fingerprint as passphrase. Reads and writes run on a background task. A failed open gives
 * an empty list on read and skips a write. Exceptions in either method are caught and reported by
 * broadcasting a FirebaseMessage. Each write drops entries older than the housekeeping window
 * before appending the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BuildData = Lanmerix.Mobile.Common.BuildData;

namespace Lanmerix.Mobile.Common.Domain.ECommerce;

public class StepUpViewingStorage : IStepUpViewingStorage
{
    private readonly IPlatformService platform;
    private readonly IPersistentStorage storage;
    private readonly IMessengerHub messenger;

    /// <summary>
    /// The whole list lives under this single key of this one file.
    /// </summary>
    private const string Filename = "StepUpViewings.dat";
    private const string Key = "viewings";

    public StepUpViewingStorage(IPlatformService platform, IPersistentStorage storage, IMessengerHub messenger)
    {
        this.platform = platform;
        this.storage = storage;
        this.messenger = messenger;
    }

    public async Task<List<StepUpViewing>> ReadAsync()
    {
        try
        {
            return await Task.Run(async () =>
            {
                if (!await this.storage.OpenAsync(Filename, this.platform.DeviceFingerprint).ConfigureAwait(false))
                {
                    return new List<StepUpViewing>();
                }

                var viewings = await this.storage.GetDataAsync<List<StepUpViewing>>(Filename, Key).ConfigureAwait(false);
                // A null result is treated as an empty list.
                viewings ??= new List<StepUpViewing>();
                return viewings;
            });
        }
        catch (Exception)
        {
            await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "StepUpReadAsyncFailure" });
            return new List<StepUpViewing>();
        }
    }

    public async Task WriteAsync(string stepUpRequestId)
    {
        try
        {
            await Task.Run(async () =>
            {
                var fingerPrint = this.platform.DeviceFingerprint;
                var now = DateTime.UtcNow;
                // Truncated to midnight UTC so the cutoff falls on a day boundary: with
                // ECommerceHousekeepingDays = 30 on 31 January, expiry is 1 January 00:00.
                now = now.Date;
                var expiry = now.AddDays(-BuildData.Instance.Constants.ECommerceHousekeepingDays);

                if (await this.storage.OpenAsync(Filename, fingerPrint).ConfigureAwait(false))
                {
                    var viewings = await this.storage.GetDataAsync<List<StepUpViewing>>(Filename, Key).ConfigureAwait(false);
                    viewings ??= new List<StepUpViewing>();
                    // Only entries stamped strictly after expiry are kept.
                    var housekeptViewings = viewings.Where(x => x.TimeStamp > expiry).ToList();
                    // The new entry keeps the full current time, not the truncated date.
                    housekeptViewings.Add(new StepUpViewing { StepUpRequestId = stepUpRequestId, TimeStamp = DateTime.UtcNow });
                    if (await this.storage.PutDataAsync(Filename, Key, housekeptViewings).ConfigureAwait(false))
                    {
                        // The file is saved only when PutDataAsync reports success.
                        await this.storage.WriteAsync(Filename, fingerPrint).ConfigureAwait(false);
                    }
                }
            });
        }
        catch (Exception)
        {
            await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "StepUpWriteAsyncFailure" });
        }
    }

    /// <summary>
    /// There is no try/catch here, so exceptions from storage reach the caller.
    /// </summary>
    public Task NukeAsync()
    {
        return Task.Run(async () =>
        {
            if (await this.storage.OpenAsync(Filename, this.platform.DeviceFingerprint).ConfigureAwait(false))
            {
                await this.storage.NukeAsync(Filename).ConfigureAwait(false);
            }
        });
    }
}
